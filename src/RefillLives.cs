/*
 * Button that, when tapped, refills lives for coins, or sends the player to the coin store when
 * the coin deduction fails.
 */
using UnityEngine;

public class RefillLives : MonoBehaviour 
{
	int totalgoldcoins;
	int neededgoldcoins;
	void Start ()
	{
		
	}
	/// <summary>
	/// Runs 0.3 seconds after the tap so the punch animation plays first; at full lives the tap has
	/// no further effect.
	/// </summary>
	void AfterClick()
	{
		if(PlayerPrefs.GetInt("GameLifes") < CountTimer.MaxLives)
		{
			if(StoreManager.CHECK_COINS_AND_DEDUCT(StoreManager.life_amt))
			{
				CountTimer.Instance.AddLives (5);
			}
			else
			{
				iTween.ScaleTo (GetMoreLifeAnim.obj.CloseBt, iTween.Hash ("x", 0f,"y",0f, "time", 0.4, "delay", 0, "easetype",iTween.EaseType.easeInBack));
				   GetMoreLifeAnim.obj.HideLifePage();
				
				Closeit obj= (Closeit)FindObjectOfType(typeof(Closeit));
				if(obj)
					obj.BoardAnim();

				// The store opens 1.5 seconds later, after the 0.4 second close-button shrink has
				// finished.
				Invoke("ShowBuyCoins",1.5f);
			}
		}
	}


	void OnMouseDown()
	{
		RPlayer.obj.PlaySource5Clip(0,1000);  
		iTween.PunchScale (gameObject, iTween.Hash ("x", 0.5, "y", 0.5, "time",0.5));
		Invoke("AfterClick",0.3f);
	}
	
	void ShowBuyCoins()
	{
		TargetBoard.obj.ShowStorepage();
		StorePageAnim.obj.ShowButtonAnim();
	}
	void Update () {	
	
	}
	
}
