/*
 * Slides the object from its local origin along x, or y if IsVertical, by Speed units each physics
 * step for TimetoTravel seconds after each enable.
 */
using UnityEngine;

public class Anims : MonoBehaviour {


	
	[Range(-20.0f, 20.0f)]
	public float Speed;
	[Range(1.0f, 10.0f)]
	public float TimetoTravel;
	public bool IsVertical;
	
	private float startTime;
	private float customRate;
	private Vector3 from;
	private Vector3 to;
	



	void OnEnable () {;
		startTime = Time.time;
		transform.localPosition = Vector3.zero;
	}
	
	void FixedUpdate () {
		if(Time.time - startTime < TimetoTravel)
		{
			from = transform.localPosition;
			to = transform.localPosition;
			if(!IsVertical)
			{
				to.x = to.x + Speed;
			}
			else
			{
				to.y = to.y + Speed;
			}
			// Lerp clamps its factor at 1, so this lands exactly on to.
			transform.localPosition = Vector3.Lerp(from, to, TimetoTravel);
		}
	}
	
	
	private void DestroyTheParent()
	{
		if (transform.parent.gameObject)
		{
			Destroy(transform.parent.gameObject);
		}
	}
}
