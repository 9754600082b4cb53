/*
 * Routes named events by message. M3MEvents holds method names, and sendEventTypeOf uses
 * SendMessage to call the matching method, with one argument, on the persistent ListenerClass
 * object. coinsupdatedfun refreshes the totalcoins label from the stored coin count.
 * powerupbuystatusfun refreshes one booster count label chosen by product id. The other handlers
 * only print the status.
 */
using UnityEngine;

public class M3MEvents
{
    /// <summary>
    /// Each value must equal a public method name in ListenerClass, because SendMessage looks
    /// methods up by name.
    /// </summary>
    public static string COINS_UPDATED ="coinsupdatedfun";
    public static string MOVES_BUY_STATUS ="movesbuystatusfun";
    public static string LIFE_BUY_STATUS ="lifebuystatusfun";
    public static string TIME_BUY_STATUS ="timebuystatusfun";
    public static string BOOSTER_BUY_STATUS ="boosterbuystatusfun";
    public static string POWERUP_BUY_STATUS = "powerupbuystatusfun";

}
public class ListenerClass : MonoBehaviour {
    static GameObject mygobj;
    void Awake()
    {
        // Keeping the object across scene loads keeps mygobj valid in later scenes; until some
        // Awake has run, mygobj is null.
        DontDestroyOnLoad(gameObject);
        mygobj = gameObject;
    }
    public static void sendEventTypeOf(string eventtype, object paramsExtra)
    {
        // SendMessage reaches every MonoBehaviour on this object, and with its default options a
        // name that matches no method logs an error.
        mygobj.SendMessage(eventtype, paramsExtra);
    }
    
    public void coinsupdatedfun()
    {
        print("***M3MEvent Fired coinsupdatedfun =" + PlayerPrefs.GetInt(StoreManager.KEY_COINS));
        if(GameObject.Find("totalcoins"))
        {
        GameObject.Find("totalcoins").GetComponent<TextMesh>().text = PlayerPrefs.GetInt(StoreManager.KEY_COINS).ToString();
        }
    }
    public void movesbuystatusfun(bool status)
    {

        print("***M3MEvent Fired movesbuystatusfun ="+ status);
    }
    public void timebuystatusfun(bool status)
    {

        print("***M3MEvent Fired timebuystatusfun =" + status);
    }
    public void lifebuystatusfun(bool status)
    {

         print("***M3MEvent Fired lifebuystatusfun =" + status);
    }

    public void boosterbuystatusfun(bool status)
    {

         print("***M3MEvent Fired boosterbuystatusfun =" + status);
    }

    public void powerupbuystatusfun(string product_Id)
    {
        print("***M3MEvent Fired powerupbuystatusfun =" + product_Id);
        // Without a BoosterPanel in the scene, the labels on ExtraPack.mee are left untouched.
        if (GameObject.Find("BoosterPanel") == null)
        {
            print("No Booster Panel in the Scene..");
            return;
            
        }
      
        // Each product id maps to one index from 0 to 7, shared by specialPacks_txt and
        // powerPacks; an id that matches none updates nothing.
        if (product_Id == StoreManager.LOLYPOP)
        {
            ExtraPack.mee.specialPacks_txt[0].GetComponent<TextMesh>().text = ExtraPack.powerPacks[0].ToString();
            
        }
        if (product_Id == StoreManager.MAGICBALL)
        {
            ExtraPack.mee.specialPacks_txt[1].GetComponent<TextMesh>().text = ExtraPack.powerPacks[1].ToString();
           
        }
        if (product_Id == StoreManager.ROCKET_H)
        {
            ExtraPack.mee.specialPacks_txt[2].GetComponent<TextMesh>().text = ExtraPack.powerPacks[2].ToString();
           
        }
        if (product_Id == StoreManager.ROCKET_V)
        {
            ExtraPack.mee.specialPacks_txt[3].GetComponent<TextMesh>().text = ExtraPack.powerPacks[3].ToString();
        }
        if (product_Id == StoreManager.CHOCO_PLUS_PWR)
        {
            ExtraPack.mee.specialPacks_txt[4].GetComponent<TextMesh>().text = ExtraPack.powerPacks[4].ToString();
        }
        if (product_Id == StoreManager.FREESWITCH)
        {
            ExtraPack.mee.specialPacks_txt[5].GetComponent<TextMesh>().text = ExtraPack.powerPacks[5].ToString();
        }
        if (product_Id == StoreManager.CHOCOGRID)
        {
            ExtraPack.mee.specialPacks_txt[6].GetComponent<TextMesh>().text = ExtraPack.powerPacks[6].ToString();
        }
        if (product_Id == StoreManager.COLORCHANGER)
        {
            ExtraPack.mee.specialPacks_txt[7].GetComponent<TextMesh>().text = ExtraPack.powerPacks[7].ToString();
        }
        
    }




}
