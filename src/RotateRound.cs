/*
 * Spins the object 8 degrees about z each frame while enabled, so its speed follows the frame
 * rate.
 */
using UnityEngine;

public class RotateRound : MonoBehaviour {
	private bool isEnable;
	void OnEnable()
	{
		isEnable=true;
	}
		void OnDisable()
	{
		isEnable=false;
	}
	void Update () {
		if(isEnable)
		transform.Rotate(new Vector3(0,0,8));


	}
	
}
