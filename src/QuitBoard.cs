/*
 * Shows and hides the quit confirmation board, toggling the popup navigator's exit state, playing
 * sounds and flagging gameConfigs while the board is visible.
 */
using UnityEngine;
using System.Collections;

public class QuitBoard : MonoBehaviour {
	public static QuitBoard obj;
	// Use this for initialization
	void Start () {
		obj=this;
		// Hiding at start goes through HideQuitBoard, so sound clip 6 also plays when the scene
		// starts.
		HideQuitBoard();
	}
	/// <summary>
	/// Must be run with StartCoroutine; the board appears about 0.5 seconds after the call, once
	/// the 0.1 and 0.4 second waits finish.
	/// </summary>
	public IEnumerator ShowQuitBoard()
	{
		Debug.Log("---- ShowQuitBoard --------");
		PopUpNavigator.obj.ShowQuickExitButtons();
		PopUpNavigator.obj.OnExit = !PopUpNavigator.obj.OnExit;
		yield return new WaitForSeconds(0.1f);
		RPlayer.obj.PlayClip(0,1000);
		yield return new WaitForSeconds(0.4f);
		gameObject.SetActive(true);
		gameConfigs.ismoreGamesShowing=true;
		
	}
	public void HideQuitBoard()
	{
		RPlayer.obj.PlayClip(6,1000);
		gameObject.SetActive(false);
		gameConfigs.ismoreGamesShowing=false;
	}
	// Update is called once per frame
	void Update () {
	
	}


}
