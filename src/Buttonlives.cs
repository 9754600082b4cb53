using UnityEngine;

/// <summary>
/// The map's lives button: opens the lives page.
/// </summary>
public class Buttonlives : MonoBehaviour {
	public static Buttonlives obj;

	void Awake () {
		obj = this;
	}

	public void ShowLifepage () {
		GetMoreLifeAnim.obj.ShowLifePage ();
	}
}
