/*
 * On Awake, hides the horizontal slider's current instance if there is one.
 */
using UnityEngine;

public class HideFBScroller : MonoBehaviour
{

	void Awake ()
	{
		if (SliderControlHorizontal.mee) {
			SliderControlHorizontal.mee.HideMe ();
		}
	}
}
