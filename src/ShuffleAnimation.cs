/*
 * Shuffle notice sprite that stays hidden at zero scale and pops up for a few seconds when
 * PlayAnim runs, reached through a lazily found or created singleton. Awake records the scene-set
 * scale before zeroing it and subscribes to the skip-level check, which OnDestroy removes.
 */
using UnityEngine;
using System.Collections;

public class ShuffleAnimation : MonoBehaviour {

	private static ShuffleAnimation _instance;
	
	public static ShuffleAnimation Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType<ShuffleAnimation>();
			}
			
			if (_instance == null) {
				GameObject go = new GameObject("ShuffleAnimation");
				_instance = go.AddComponent<ShuffleAnimation>();
			}
			
			return _instance;
		}
	}


	void Awake () {
		_instance = this;
		Reset(true);
		// CheckSkipLevelButton runs whenever gameConfigs raises CheckSkipLevelEvent.
		gameConfigs.CheckSkipLevelEvent += CheckSkipLevelButton;
	}
	public void CheckSkipLevelButton() {
		// Reads the On attribute of the first gameconfigs/skip node. Any value other than 1,
		// including text that fails to parse and so leaves 0, turns the skip button off.
		string skipbtnval = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/skip")[0].Attributes.GetNamedItem("On").Value;
		int skipbtnvalnum=0;
		int.TryParse(skipbtnval,out skipbtnvalnum);
		if(skipbtnvalnum == 1){
			BribeviaLogoAnim.isSkipLevelBtn = true;
		}else{
			BribeviaLogoAnim.isSkipLevelBtn =false;
		}
	}
	void OnDestroy () {
		_instance = null;
		gameConfigs.CheckSkipLevelEvent -= CheckSkipLevelButton;
	}

	Vector3 defaultScale;

	/// <summary>
	/// Captures the current scale as the pop-up target, so it must run before anything zeroes the
	/// scale; calling it afterwards would record zero.
	/// </summary>
	public void Reset (bool reset) {
		defaultScale = this.transform.localScale;
		this.transform.localScale = Vector3.zero;
	}
	
	public void Reset () {
		this.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Coroutine that does nothing once the game is over; it grows to the recorded scale over 1
	/// second and starts shrinking 2 seconds after it began.
	/// </summary>
	public IEnumerator PlayAnim () {
		if (WinningConditions.obj && !WinningConditions.obj.isGameOver) {
			gameObject.SetActive (true);
			GetComponent<SpriteRenderer>().sortingOrder = 1;
			iTween.Stop(gameObject);
			iTween.ScaleTo(gameObject,iTween.Hash("scale",defaultScale,"time",1,"islocal",true));
			yield return new WaitForSeconds(2f);
			iTween.ScaleTo(gameObject,iTween.Hash("scale",Vector3.zero,"time",1f,"islocal",true));
		}
	}

	public void hideShuffleObject () {
		this.gameObject.SetActive(false);
	}
}
