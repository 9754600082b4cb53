/*
 * On start, bounces the object to twice its x and y scale over 0.5 s.
 */
using UnityEngine;

public class NoMoreMoves : MonoBehaviour {

	void Start () {
		Vector3 loc = Vector3.Scale(gameObject.transform.localScale,new Vector3(2f,2f,1f));
		LeanTween.scale(gameObject,loc,0.5f, new object[]{"ease", LeanTweenType.easeOutBounce});
	}
}
