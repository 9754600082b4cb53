/*
 * Runs a three-page help overlay using iTween fade and scale tweens. Awake hides the pages and
 * both buttons and stores the instance in the static obj. showHelpScreen waits 0.8 s, darkens the
 * board through TargetBoard.obj, then brings in page one and the buttons. helpNext moves through
 * the pages using helpIndex, which showHelp resets. hideHelpScreen shrinks everything and calls
 * TargetBoard.obj again after 0.8 s to remove the dark image.
 */
using UnityEngine;

public class helpPage : MonoBehaviour
{
    public GameObject help1;
    public GameObject help2;
    public GameObject help3;
    public GameObject helpClose;
    public GameObject helpNextBtn;
    /// <summary>
    /// Current page, counted from 1. Awake and showHelp set it to 1, and helpNext never lets it go
    /// above 3.
    /// </summary>
    private int helpIndex;

    /// <summary>
    /// Set in Awake so other scripts can reach the panel. If several instances exist, the last one
    /// to wake replaces the others.
    /// </summary>
    public static helpPage obj;
	
	void Awake(){		
		obj = this;
        helpIndex = 1;
        // Fading to alpha 0 and scaling to 0.8 in 0.1 s means every element starts hidden before
        // showHelp animates it in.
        iTween.FadeTo(help1, iTween.Hash("alpha", 0, "time", 0.1f));
        iTween.ScaleTo(help1, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.1f));

        iTween.FadeTo(help2, iTween.Hash("alpha", 0, "time", 0.1f));
        iTween.ScaleTo(help2, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.1f));

        iTween.FadeTo(help3, iTween.Hash("alpha", 0, "time", 0.1f));
        iTween.ScaleTo(help3, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.1f));
		
		iTween.FadeTo(helpClose, iTween.Hash("alpha", 0, "time", 0.1f));
        iTween.ScaleTo(helpClose, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.1f));

        iTween.FadeTo(helpNextBtn, iTween.Hash("alpha", 0, "time", 0.1f));
        iTween.ScaleTo(helpNextBtn, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.1f));

    }
	   
    void Start()
    {
       
    }

    public void showHelpScreen()
    {
        print("showHelpScreen");
        // Invoke finds the method by name as a string, so renaming showHelp breaks this call only
        // at runtime.
        Invoke("showHelp", 0.8f);
    }
    void showHelp()
    {       
        print("----showHelp"); 
        TargetBoard.obj.ShowBlackImage();
        helpIndex = 1;

        // Moves the whole panel to world y 0 and keeps its x and z.
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);
	 
        // All three pages snap to scale 0.7 in 0.1 s. Page one's elastic grow waits 0.12 s, so it
        // starts from 0.7. Pages two and three stay at 0.7 with alpha 0 until helpNext brings them
        // in.
        iTween.ScaleTo(help1, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(help2, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(help3, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.1f, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(help1, iTween.Hash("x", 1, "y", 1, "time", 1.5f, "delay", 0.12f, "easetype", iTween.EaseType.easeOutElastic));    
        iTween.FadeTo(help1, iTween.Hash("alpha", 1,"time",0.2,"delay",0.12f,"easetype","easeincubic"));

        // The buttons start 0.7 s in, after page one has begun. The next button settles at scale
        // 0.7 and the close button at 1.
        iTween.ScaleTo(helpNextBtn, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 1.5f, "delay", 0.7f, "easetype", iTween.EaseType.easeOutElastic));           
        iTween.FadeTo(helpNextBtn, iTween.Hash("alpha", 1, "time", 0.2, "delay", 0.7f, "easetype", "easeincubic"));

        iTween.ScaleTo(helpClose, iTween.Hash("x", 1, "y", 1, "time", 1.5f, "delay", 0.7f, "easetype", iTween.EaseType.easeOutElastic));        
        iTween.FadeTo(helpClose, iTween.Hash("alpha", 1, "time", 0.2, "delay", 0.7f, "easetype", "easeincubic"));

      

    }

    public void hideHelpScreen()
    {
        // Stop cancels any tween still running on the close button, so it cannot fight the shrink.
        iTween.Stop(helpClose);
        // Elements leave in a staggered order: close starts at 0 s, next at 0.2 s, and the pages
        // at 0.4 s. Each fade starts after its shrink has begun.
        iTween.ScaleTo(helpClose, iTween.Hash("x", 0f, "y", 0f, "time", 0.4f, "delay", 0, "easetype", iTween.EaseType.easeInBack));
        iTween.FadeTo(helpClose, iTween.Hash("alpha", 0, "time", 0.4f,"delay",0.3f));

        iTween.ScaleTo(helpNextBtn, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "delay", 0.2, "easetype", iTween.EaseType.easeInBack,"islocal",true));
        iTween.FadeTo(helpNextBtn, iTween.Hash("alpha", 0, "time", 0.3f, "delay", 0.5, "easetype", "easeOutBack","islocal",true));

        iTween.ScaleTo(help1, iTween.Hash("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.4, "easetype", iTween.EaseType.easeInBack, "islocal", true));
        iTween.FadeTo(help1, iTween.Hash("alpha", 0, "time", 0.3f, "delay", 0.6, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(help2, iTween.Hash("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.4, "easetype", iTween.EaseType.easeInBack,"islocal",true));
        iTween.FadeTo(help2, iTween.Hash("alpha", 0, "time", 0.3f, "delay", 0.6, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(help3, iTween.Hash("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.4, "easetype", iTween.EaseType.easeInBack,"islocal",true));
        iTween.FadeTo(help3, iTween.Hash("alpha", 0, "time", 0.3f, "delay", 0.6, "easetype", "easeOutBack", "islocal", true));       

        // The page shrinks end at 0.4 + 0.4 = 0.8 s, which is when the board image is removed.
        Invoke("AfterAnim", 0.8f); 

    }


    public void helpNext()
    {
        // Two chained scales make a press bounce: down to 0.6 in 0.1 s, then an elastic return to
        // 0.7 starting at 0.11 s.
        iTween.Stop(helpNextBtn);
        iTween.ScaleTo(helpNextBtn, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.1, "delay", 0, "easetype", "linear"));
        iTween.ScaleTo(helpNextBtn, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 1, "delay", 0.11, "easetype", iTween.EaseType.easeOutElastic));

        helpIndex++;
        // Going from page 2 to 3 removes the next button, since no page follows. Any later call is
        // clamped back to 3 and runs case 3 again.
        if (helpIndex==3)
        {
            iTween.ScaleTo(helpNextBtn, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "delay", 0.2, "easetype", iTween.EaseType.easeInBack, "islocal", true));
            iTween.FadeTo(helpNextBtn, iTween.Hash("alpha", 0, "time", 0.3f, "delay", 0.5, "easetype", "easeOutBack", "islocal", true));
        }
        if (helpIndex > 3) { helpIndex = 3; }
        print("helpIndex:::" + helpIndex);
        // Each case shrinks the outgoing page to 0.7 and fades it out, then grows the incoming
        // page to scale 1 with an elastic ease.
        switch (helpIndex)
        {
            case 1:
                iTween.ScaleTo(help3, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.3, "easetype", "easeincubic"));
                iTween.FadeTo(help3, iTween.Hash("alpha", 0, "time", 0.3, "easetype", "easeincubic"));
                iTween.ScaleTo(help1, iTween.Hash("x", 1, "y", 1, "time", 1.5f, "easetype", iTween.EaseType.easeOutElastic));
                iTween.FadeTo(help1, iTween.Hash("alpha", 1, "time", 0.2, "easetype", "easeincubic"));
                break;
            case 2:
                iTween.ScaleTo(help1, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.3, "easetype", "easeincubic"));
                iTween.FadeTo(help1, iTween.Hash("alpha", 0, "time", 0.3, "easetype", "easeincubic"));
                iTween.ScaleTo(help2, iTween.Hash("x", 1, "y", 1, "time", 1.5f, "easetype", iTween.EaseType.easeOutElastic));
                iTween.FadeTo(help2, iTween.Hash("alpha", 1, "time", 0.2, "easetype", "easeincubic"));
                break;
            case 3:
                iTween.ScaleTo(help2, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.3, "easetype", "easeincubic"));
                iTween.FadeTo(help2, iTween.Hash("alpha", 0, "time", 0.3, "easetype", "easeincubic"));
                iTween.ScaleTo(help3, iTween.Hash("x", 1, "y", 1, "time", 1.5f, "easetype", iTween.EaseType.easeOutElastic));
                iTween.FadeTo(help3, iTween.Hash("alpha", 1, "time", 0.2, "easetype", "easeincubic"));
                break;


        }

    }

    void AfterAnim()
    {
        // Runs 0.8 s after hideHelpScreen starts, through Invoke.
        TargetBoard.obj.HideBlackImage();
    }



    // Update is called once per frame
    void Update()
    {      
           

    }  
}
