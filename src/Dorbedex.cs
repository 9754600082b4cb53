using UnityEngine;

public class Dorbedex : MonoBehaviour {
	public float speed = 0.05f;
	// Update is called once per frame
	void Update () {
	// Y is clamped to 7..11 before this frame's move, so input can push it past a bound for one
	// frame until the next frame snaps it back.
	if(transform.position.y <= 7.0f)
		{
			transform.position = new Vector3(transform.position.x,7.0f,transform.position.z);
		}
		if(transform.position.y >= 11.0f)
		{
			transform.position = new Vector3(transform.position.x,11.0f,transform.position.z);
		}
		transform.Translate(0.0f,Input.GetAxis("Vertical")*10.0f*Time.deltaTime,0);
		
		if(Input.touchCount>0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved) {
				
				// Get movement of the finger since last frame 
				Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				// Move object across XY plane 
							transform.Translate (0.0f, touchDeltaPosition.y*speed, 0);			}
		}

	}
}
