/*
 * Help popup buttons: a click on the object named "Continue" hides the popup and "Skip" skips it,
 * each after playing a clip.
 */
using UnityEngine;



public class HelpContinue : MonoBehaviour
{

	void Start () {
	
	}
	
	void OnMouseDown()
	{
        if (gameObject.name == "Continue")
        {
            RPlayer.obj.PlaySource5Clip(0, 1000);
            HelpManager.Instance.HideHelpPopup();
        }
        else if (gameObject.name == "Skip")
        {
            RPlayer.obj.PlaySource5Clip(0, 1000);
            HelpManager.Instance.skipHelpPopup();
        }
	}
}
