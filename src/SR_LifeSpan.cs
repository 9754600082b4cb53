/*
 * Starts the effect animation each time the object is enabled, and destroys the object once
 * animator layer 0 reaches the Complete state.
 */
using UnityEngine;

public class SR_LifeSpan : MonoBehaviour {

	Animator anim;

	void Awake () {

		anim = gameObject.GetComponent<Animator>();
	}

	void OnEnable () {
		anim.SetBool("StartEffect", true);
	}

	void Update () {
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("Complete"))
			Destroy(this.gameObject);
	}

	void stopAnim () {
		anim.SetBool("StartEffect", false);
		print("stop anim");
	}
	
}
