using UnityEngine;

/// <summary>
/// Sits on the lives board; BoardAnim shrinks the board away.
/// </summary>
public class Closeit : MonoBehaviour {

	public void BoardAnim () {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "easetype", iTween.EaseType.easeInBack));
	}
}
