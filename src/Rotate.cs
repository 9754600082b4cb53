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
			transform.Rotate(Speed*Time.deltaTime, transform.rotation.y, transform.rotation.z);
		if(Y)
			transform.Rotate(transform.rotation.x,Speed*Time.deltaTime, transform.rotation.z);
		if(Z)
			transform.Rotate(transform.rotation.x, transform.rotation.y,Speed*Time.deltaTime);

	}
}
