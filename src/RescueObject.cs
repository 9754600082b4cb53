/*
 * Pauses the Animator for two seconds each time RescueEnd is called, then re-enables it.
 */
using UnityEngine;

public class RescueObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void RescueEnd()
	{
		GetComponent<Animator>().enabled = false;
		Invoke("PlayAfter",2f);
	}
	void PlayAfter()
	{
		GetComponent<Animator>().enabled = true;
	}
}
