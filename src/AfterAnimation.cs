/*
 * Animation callback that hides the pet through PetAnimation and flips the shared static num
 * between 1 and 2 each time it fires.
 */
using UnityEngine;

public class AfterAnimation : MonoBehaviour
{
    public static int num = 1;
	// Use this for initialization
	void Start ()
    {
	    
	}

    public void AnimDone()
    {
        PetAnimation.obj.HidePet();
        if (num == 1)
        {
            num = 2;
        }
        else if (num == 2)
        {
            num = 1;
        }
    }
}
