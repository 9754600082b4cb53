/*
 * Forwards a click on this object, tagged with IamA, to the FXToggle found on "Sound Buttons" at
 * Awake; without that component, clicks are ignored.
 */
using UnityEngine;

public class FXTracker : MonoBehaviour {
	public soundButtonType IamA;
	private FXToggle myMaster;
	private bool isScriptBroken = false;
	
	void OnMouseUpAsButton(){
		if (!isScriptBroken){
			myMaster.slaveClick(IamA);
		}
	}
	void Awake () {
		GameObject soundButtons = GameObject.Find("Sound Buttons");
		myMaster = soundButtons != null ? soundButtons.GetComponent<FXToggle>() : null;
		if (myMaster == null){
			Debug.Log("You changed the \"Sound Button\" game object! revise the FXTracker script!");
			isScriptBroken = true;
		}
	}
}
