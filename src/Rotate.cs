using UnityEngine;

public class Rotate : MonoBehaviour {
	public bool X;
	public bool Y;
	public bool Z;
	public float Speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each enabled axis turns by Speed degrees per second. Separate Rotate calls compound when
		// several axes are enabled.
		if(X)
			transform.Rotate(Speed*Time.deltaTime, 0, 0);
		if(Y)
			transform.Rotate(0,Speed*Time.deltaTime, 0);
		if(Z)
			transform.Rotate(0, 0,Speed*Time.deltaTime);

	}
}
