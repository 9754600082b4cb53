using UnityEngine;
using System.Collections;

public class ComboPopUp : MonoBehaviour {
	
	Vector3 oriScale; //the original scale of the exclamation mark
	Vector3 newSize; //the new (huge) size of the new exclamation mark
	TextMesh combotxt; //the actual exlamation(TextMesh). [Editor info for level designers: Use a TextMesh for the Exclamation Mark!
	public GameObject[] skin;//skin 0=sparkle, skin 1=star, skin 2=spark, skin 3=planets, skin 4=UFO
	GameObject comboObj;
	[HideInInspector]
	public int skinIndex=0;
	public static ComboPopUp obj;
	public static bool IsColorBombUsed=false;
	void Start () {
		obj=this;
		combotxt=gameObject.GetComponent<TextMesh>();
		newSize = Vector3.Scale(oriScale,(new Vector3(2.3f,2.3f,2.3f)));
	}
	/// <summary>
	/// Picks a skin by combo size. Above 6 it picks a random skin 1 to 3 (the int Range excludes
	/// 4). Otherwise a used colour bomb gives 1, 4 gives 0 and 5 gives 3. Other sizes spawn nothing
	/// new.
	/// </summary>
	public IEnumerator displayCombo (int num){
		// Removes the previous pop-up so only one is on screen.
		Destroy(comboObj);
		Vector3 pos=new Vector3(0f,0f,-20f);
		if (num>6){
			skinIndex=UnityEngine.Random.Range(1,4);
			comboObj=Instantiate(skin[skinIndex],pos,Quaternion.identity)as GameObject;
			skinIndex=0;
		}else if (IsColorBombUsed){
			IsColorBombUsed=false;
			skinIndex=1;
			comboObj=Instantiate(skin[skinIndex],pos,Quaternion.identity)as GameObject;
			skinIndex=0;
		}else if (num==4){
			skinIndex=0;
			comboObj=Instantiate(skin[skinIndex],pos,Quaternion.identity)as GameObject;
		}else if (num==5){
			skinIndex=3;
			comboObj=Instantiate(skin[skinIndex],pos,Quaternion.identity)as GameObject;
			skinIndex=0;
		}
		RPlayer.obj.PlaySource3Clip(2,1000, " no char sound");
		if (!comboObj)
			yield break;
		iTween.ScaleTo(comboObj,  iTween.Hash("x", 2.4f, "y", 3.7f, "time", 0.5f, 	"islocal", true, "easetype",iTween.EaseType.spring));
		iTween.MoveTo (comboObj , iTween.Hash ("y", 9, "time", 0.5f,"delay",1f, "islocal", true, "easetype",iTween.EaseType.linear));
		iTween.ScaleTo(comboObj,  iTween.Hash("x", 0, "y", 0, "time", 1, 	"delay", 1f,"islocal", true, "easetype","linear"));
		// Destroyed after 3 s, which is when the later scale tween ends (2 s delay plus 1 s).
		if (comboObj)
			Destroy(comboObj,3f);
		yield return new WaitForSeconds(0);
		if (comboObj)
		iTween.ScaleTo(comboObj , iTween.Hash("x",0,"y",0, "time", 1, "delay",2,"islocal", true, "easetype","linear","onComplete","AfterAnim","onCompleteTarget",gameObject));
		comboObj=null;

		}
		void AfterAnim(){
			if (comboObj)
				Destroy(comboObj,0f);
		}
}
