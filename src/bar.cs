/*
 * Drives the level star rewards. Each ShowXStar call plays a sound, spins and enlarges its star,
 * and iTween's onComplete then calls the matching private method, which flies the star to its slot
 * in starposi, shrinks it and flashes YellowCircle on it. Start resets the shared static score
 * values, finds the BAR object and collapses it to zero width, and hides the circle. Stars and
 * starposi need at least three entries.
 */
using UnityEngine;

public class bar : MonoBehaviour {

	public static float scalevalue;
	public static float gemscore;
	public static GameObject bars;
	public static float barwidth;
	float xPosition;
	public GameObject[] Stars;
	public static float barDisplay = 0;
	public static bar obj;
	
	public static int StarCount;
	float StarScaleval;
	float BeforeScaleval;
	public GameObject[] starposi;
	
	public GameObject YellowCircle;
	/// <summary>
	/// Tells YellowCir which star to flash. It is read when YellowCir fires, 1.1 seconds after
	/// being set, so if another star's method runs within that time both flashes land on the later
	/// star.
	/// </summary>
	int index ;

	void Start () {
		index = 0;	
		obj = this;
		StarScaleval = 0.75f;
		BeforeScaleval = 5;
		gemscore = 0;
		scalevalue = 0;
		bars = GameObject.Find("BAR");
		barwidth =  90f;
		bars.transform.localScale = new Vector3(0,1,1);
		YellowCircle.transform.localScale = Vector3.zero;
	}
	
	void YellowCir(){
		YellowCircle.transform.position = Stars[index].transform.position;
		// The circle grows to three times its size in 0.5 seconds, and this second tween, delayed
		// 0.5 seconds, shrinks it back to zero.
		iTween.ScaleTo (YellowCircle, iTween.Hash ("scale", Vector3.one*3, "time", .5f, "delay", 0f, "islocal", true));
		iTween.ScaleTo (YellowCircle, iTween.Hash ("scale", Vector3.zero, "time", .5f,"delay", .5f, "islocal", true));
	}
	
	void OneStar () {
		// The effect sound, clip 6, is timed at 0.9 seconds, just before the 1 second fly-in
		// finishes.
		Invoke("playStarEffectSound", 0.9f);
		iTween.RotateTo (Stars[0], iTween.Hash ("z", 3600, "time", 1, "delay", 0, "islocal", true));
		iTween.MoveTo (Stars[0], iTween.Hash ("x", starposi[0].transform.position.x, "y",starposi[0].transform.position.y,"z", starposi[0].transform.position.z, "time", 1, "delay", 0, "islocal", true));
		iTween.ScaleTo (Stars[0], iTween.Hash ("x", StarScaleval, "y", StarScaleval,"z",StarScaleval, "time", 1, "delay", 0, "islocal", true));
		index = 0;
		Invoke("YellowCir",1.1f);
	}
	

	public void ShowOneStar () {
		RPlayer.obj.PlayClip(1,1000);
		iTween.RotateTo (Stars[0], iTween.Hash ("z", 1080, "time", .2, "delay", 0, "islocal", true));
		// The 0.3 second scale-up to 5 triggers OneStar through iTween's onComplete message sent
		// to this object, so the fly-in starts only after the enlarge ends.
		iTween.ScaleTo (Stars[0], iTween.Hash ("x", BeforeScaleval, "y",BeforeScaleval, "z",BeforeScaleval, "time", .3, "delay", 0, "islocal", true, "onComplete","OneStar","onCompleteTarget",gameObject));
		// StarCount is set at once, before any of the animations finish.
		StarCount = 1;
	}
	
	void TwoStar () {
		Invoke("playStarEffectSound", 0.9f);
		iTween.RotateTo (Stars[1], iTween.Hash ("z", 3600, "time", 1, "delay", 0, "islocal", true));
		iTween.MoveTo (Stars[1], iTween.Hash ("x", starposi[1].transform.position.x, "y",starposi[1].transform.position.y,"z", starposi[1].transform.position.z, "time", 1, "delay", 0, "islocal", true));
		iTween.ScaleTo (Stars[1], iTween.Hash ("x", StarScaleval, "y", StarScaleval,"z",StarScaleval, "time", 1, "delay", 0, "islocal", true));
		index = 1;
		Invoke("YellowCir",1.1f);
	}
	

	public void ShowTwoStar () {
		RPlayer.obj.PlayClip(1,1000);
		iTween.RotateTo (Stars[1], iTween.Hash ("z", 1080, "time", .2, "delay", 0, "islocal", true));
		iTween.ScaleTo (Stars[1], iTween.Hash ("x", BeforeScaleval, "y",BeforeScaleval, "z",BeforeScaleval,"time", .3, "delay", 0, "islocal", true, "onComplete","TwoStar","onCompleteTarget",gameObject));
		StarCount = 2;
	}
	
	void ThreeStar () {
		Invoke("playStarEffectSound", 0.9f);
		iTween.RotateTo (Stars[2], iTween.Hash ("z", 3600, "time", 1, "delay", 0, "islocal", true));
		iTween.MoveTo (Stars[2], iTween.Hash ("x", starposi[2].transform.position.x, "y", starposi[2].transform.position.y,"z", starposi[2].transform.position.z, "time", 1, "delay", 0, "islocal", true));
		iTween.ScaleTo (Stars[2], iTween.Hash ("x", StarScaleval, "y", StarScaleval,"z",StarScaleval,"time", 1, "delay", 0, "islocal", true));	
		index = 2;
		Invoke("YellowCir",1.1f);
	}
	
	void playStarEffectSound(){
		RPlayer.obj.PlayClip(6,1000);
	}
	
	public void ShowThreeStar () {
		RPlayer.obj.PlayClip(1,1000);
		iTween.RotateTo (Stars[2], iTween.Hash ("z", 1080, "time", .2, "delay", 0, "islocal", true));
		iTween.ScaleTo (Stars[2], iTween.Hash ("x", BeforeScaleval, "y",BeforeScaleval, "z",BeforeScaleval,"time",.3, "delay", 0, "islocal", true, "onComplete","ThreeStar","onCompleteTarget",gameObject));
		StarCount = 3;
	}
	
	void Update () {
	}
}
