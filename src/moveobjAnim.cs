/*
 * Swings the object along its local x between its start position minus and plus moveDiff, taking
 * `time` seconds for each leg at linear speed.
 */
using UnityEngine;


public class moveobjAnim : MonoBehaviour {

	public float time;
	public float moveDiff;

	Vector3 pos;
	// Use this for initialization
	void Start () {
		pos = gameObject.transform.localPosition;
		move1();
	}
	/// <summary>
	/// move1 and move2 each schedule the other after `time` seconds, so the swing repeats.
	/// </summary>
	void move1(){
		Invoke("move2",time);
		iTween.MoveTo (gameObject, iTween.Hash ("x", pos.x-moveDiff,"time",time,"islocal",true,"easetype",iTween.EaseType.linear));

	}
	void move2(){
		Invoke("move1",time);
		iTween.MoveTo (gameObject, iTween.Hash ("x", pos.x+moveDiff,"time",time,"islocal",true,"easetype",iTween.EaseType.linear));
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
