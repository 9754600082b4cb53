/*
 * Animates the store's buy buttons and close button with iTween. Awake publishes the instance in
 * obj. In the LevelSelection scene, Start records button positions, shrinks the buttons and the
 * close button to hidden and fills price labels. In other scenes it only fills the labels.
 * ShowButtonAnim and HideButtonAnim schedule the pop-in and shrink sequences by method name.
 */
using UnityEngine;

public class StorePageAnim : MonoBehaviour 
{
	
	public GameObject [] BuyBtns = new GameObject[6];
	public TextMesh[] BuyPrices;
	public GameObject CloseBt;
	public static StorePageAnim obj;
	private string[] pricesToShow;
	
	/// <summary>
	/// Six slots, so Start needs BuyBtns to have no more than six entries.
	/// </summary>
	public Vector3[] Buyposi = new Vector3[6];
	
	void Awake()
	{
		obj = this;
	}
	
	void Start ()
	{
		if(Application.loadedLevelName == "LevelSelection"){
			iTween.ScaleTo(CloseBt,iTween.Hash("x",0.0f ,"y",0.0f,"time",0.1f,"delay",0,"easetype","easeOutBack"));
			for(int i=0;i<BuyBtns.Length;i++)
			{
				Buyposi[i]=BuyBtns[i].transform.localPosition;
				iTween.FadeTo(BuyBtns[i],iTween.Hash("alpha",0));
				iTween.ScaleTo(BuyBtns[i],iTween.Hash("x",0,"y",0,"z",0));
				// Labels are indexed by the button loop, so BuyPrices and allSkus need at least as
				// many entries as BuyBtns; an unsaved price shows "BUY".
				BuyPrices[i].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i], "BUY");
			}
			Debug.Log("Stored prices.. "+PlayerPrefsX.GetStringArray(InAppPurchaseManager.pricesArrayKey).Length);
		}
		else
		{
		for(int i=0;i<BuyPrices.Length;i++)
			{
				BuyPrices[i].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i], "BUY");
			}		
		}
	}
	

	public void ShowButtonAnim()
	{	
		// Invoke takes the method name as a string, so renaming BuyAnim, BackAnim, showclose or
		// HideClose breaks these calls silently.
		Invoke("BuyAnim",0.5f);
	}
	
	public void HideButtonAnim()
	{
		Invoke("BackAnim",0.1f);
		Invoke("HideClose",0.5f);
	}
	
	void BackAnim()
	{
		for(int i=0;i<BuyBtns.Length;i++)
		{
			iTween.FadeTo(BuyBtns[i],iTween.Hash("alpha",0));
			iTween.ScaleTo(BuyBtns[i],iTween.Hash("x",0,"y",0,"z",0,"time",0.4,"delay",0.2));
		}		
			
	}	
	
	void BuyAnim()
	{
		print("show anim....");
		for(int i=0;i<BuyBtns.Length;i++)
		{
			
			iTween.FadeTo(BuyBtns[i],iTween.Hash("alpha",1,"time",0.3,"delay",0.3));
			// Each button's delay grows 0.2s per index, so the button at index 3 starts at 0.6s,
			// giving a staggered pop-in.
			iTween.ScaleTo(BuyBtns[i],iTween.Hash("x",0.55f,"y",0.55f,"z",0.55f,"time",0.4,"delay",0.2*i,"easetype","easeOutBack", "islocal", true));
			
		}	
	
		Invoke("showclose",1.3f);
	}
	
	void showclose()
	{
		iTween.FadeTo(CloseBt,iTween.Hash("alpha",1,"time",0.5,"delay",0));
		iTween.ScaleTo(CloseBt,iTween.Hash("x",1,"y",1,"z",1,"time",0.6,"delay",0,"easetype","easeOutBack", "islocal", true));
	}
	
	void HideClose()
	{
		// Stopping first keeps a still-running showclose tween from fighting the shrink.
		iTween.Stop(CloseBt);
		iTween.ScaleTo(CloseBt,iTween.Hash("x",0.0f ,"y",0.0f,"time",0.2f,"easetype","easeincubic"));
	}
	
	
}
