using UnityEngine;

/// <summary>
/// Sits on the spin wheel: getvalues gives the multiplier of the part (8 parts of 45 degrees) its
/// z rotation points at. The part values are set in the scene.
/// </summary>
public class Calc : MonoBehaviour {

	public static Calc obj;
	public float[] values = new float[8];

	void Awake () {
		obj = this;
	}

	public float getvalues () {
		return values [(int)(transform.eulerAngles.z / 45f) % 8];
	}
}
