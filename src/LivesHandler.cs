/*
 * A button that calls FBMainMenu.SendOrAcceptLives on click. Start stores its renderer, textures
 * and child Text label in static fields, so SetTexture can relabel it from elsewhere.
 */
using UnityEngine;

public class LivesHandler : MonoBehaviour
{
	public Texture AcceptTexture;

	public static TextMesh buttonTxt;
	public static Texture[] SendAcceptTexture;
	public static Renderer CurrentObj;

	void Start ()
	{
		CurrentObj = this.transform.GetComponent<Renderer> ();
		SendAcceptTexture = new Texture[]{
			this.GetComponent<Renderer>().material.mainTexture,
			AcceptTexture
		};

		// Expects a direct child named "Text" carrying a TextMesh.
		buttonTxt = this.gameObject.transform.FindChild ("Text").transform.gameObject.GetComponent<TextMesh> ();
	}

	void OnMouseUpAsButton ()
	{
		((FBMainMenu)FindObjectOfType (typeof(FBMainMenu))).SendOrAcceptLives ();
	}

	/// <summary>
	/// Labels the button Accept when request tab 1 is active and Send for any other tab; Start must
	/// have set buttonTxt first.
	/// </summary>
	public static void SetTexture ()
	{
		Debug.Log ("---- Send Accept Texture::" + FBMainMenu.ActiveRequestsList);

		if (FBMainMenu.ActiveRequestsList == 1) {
			buttonTxt.text = "Accept";
		} else {
			buttonTxt.text = "Send";
		}

	}


}
