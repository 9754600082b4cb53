/*
 * Keeps the game's saved economy in Unity PlayerPrefs: the coin balance, three booster counts, a
 * booster inventory array, unlock flags, score storage and store prices. Awake seeds first-run
 * values, first the starting coins in initKEYS and then the level, daily challenge and score keys
 * in SetPrefs. Every purchase helper goes through CHECK_COINS_AND_DEDUCT, which spends coins only
 * when the balance covers the price. Each change to the balance broadcasts COINS_UPDATED so
 * listeners can refresh. The static isBoosterN_selected flags are combined with the stored counts
 * to decide what a level actually receives.
 */
using UnityEngine;



public class StoreManager : MonoBehaviour {
	public	static  int	NoOfLives = 0;

	/// <summary>
	/// Level numbers at which each power is unlocked, each paired with the PlayerPrefs key name
	/// declared below.
	/// </summary>
	public const int LOLIPOP_UNLOCK_LVL = 5;
	public const int CHACOPLUS_UNLOCK_LVL = 7;
	public const int GRID_UNLOCK_LVL = 9;
	public const int MAGIC_UNLOCK_LVL=11;
	public const int SWAP_UNLOCK_LVL = 12;
	
	public const string LOLIPOP_UNLOCK_LVL_STR =  "IsLolipopUnlocked";
	public const string CHACOPLUS_UNLOCK_LVL_STR = "IsChacoplusUnlocked";
	public const string GRID_UNLOCK_LVL_STR = "IsGridUnlocked" ;
	public const string MAGIC_UNLOCK_LVL_STR="IsMagicUnlocked";
	public const string SWAP_UNLOCK_LVL_STR = "IsSwapUnlocked";


	public const string BEST_SCORES = "HighScore";

    public const string FBLOGIN_FIRSTTIME = "FBLoginForFirstTime";

	public static string BOOSTER_KEY1 ="myBoosterKey1";
	public static string BOOSTER_KEY2 ="myBoosterKey2";
	public static string BOOSTER_KEY3 ="myBoosterKey3";

	public static int isBooster1_selected=0;
	public static int isBooster2_selected=0;
	public static int isBooster3_selected=0;

	private static int coins = 0;
	private static string prev_saved_key = "PastryMania";
	public static string KEY_COINS = "GAMEKEY4COINS";
	
    /// <summary>
    /// Coin prices, each charged by the matching GET helper through CHECK_COINS_AND_DEDUCT.
    /// </summary>
    public static int moves_amt = 25;
    public static int life_amt = 100;
    public static int time_amt = 25;
    public static int row_amt = 50;
    public static int column_amt = 75;
    public static int colorBomb_amt = 125;
    public static int removeSingleEle_amt = 50;
    public static int lolypop_amt = 50;
    public static int magicball_amt = 125;
    public static int chocopluspwr_amt = 125;
    public static int freeswitch_amt = 75;
    public static int chocogrid_amt = 100;
    public static int colorchanger_amt = 100;
    public static int skiplevel_amt = 300;
	
	public static string LOLYPOP  ="loly_pwr" ;
	public static string MAGICBALL ="magic_pwr";
	public static string ROCKET_H ="rocketH_pwr";
	public static string ROCKET_V ="rocketV_pwr";
	public static string CHOCO_PLUS_PWR ="chocoplus_pwr";
	public static string FREESWITCH ="freeSwitch_pwr";
	public static string CHOCOGRID ="chocogrid_pwr";
	public static string COLORCHANGER ="colorchanger_pwr";
	
	public static string levelstarsStr ="levelstarsdata_87";
    public static string levelsUnlockedStr = "levelsUnlock_87";
    public static string levelsUnlockedDaillyChallenge= "UnlockedDaillyChallenge";
    public static string PURCHASE_UNLIMITEDLIVES = "unlimitedlives";
    public static string inboosterkey = "BOOSTERSPASTRY";
    public static string APP_PERSISTENT_PATH = Application.persistentDataPath+"/chocodata.xml"; 
    public static string PROFILEPIC_PERSISTENT_PATH = Application.persistentDataPath + "/friendImage.jpg"; 


    public static string CherryUsed = "CherryUsed";
	public static string ClimbingUsed = "ClimbingUsed";
	public static string foxUsed = "foxUsed";
	public static string BombveggiesUsed = "BombveggiesUsed";
	public static string TreasureUsed = "TreasureUsed";

    /// <summary>
    /// initKEYS must run before anything else reads KEY_COINS, so a first launch starts with 50
    /// coins rather than 0.
    /// </summary>
    void Awake(){

		initKEYS ();
		SetPrefs ();


	}

    public static void SetPrefs()
    {
        // Each key is written only when absent, so progress already saved is never reset by a
        // later launch.
        if (!PlayerPrefs.HasKey(levelsUnlockedStr))
        {
            PlayerPrefs.SetInt(levelsUnlockedStr, 1);
        }
        if (!PlayerPrefs.HasKey(levelsUnlockedDaillyChallenge))
        {
            PlayerPrefs.SetInt(levelsUnlockedDaillyChallenge, 1);
        }
        if (!PlayerPrefs.HasKey(BEST_SCORES))
        {
            // The score array is built from PlayerPrefsX using 0 and the total level count, then
            // written back so the BEST_SCORES key exists from then on.
            int[] arrScore = PlayerPrefsX.GetIntArray(BEST_SCORES, 0, FrozenLvlsCreation.totallevels);
            PlayerPrefsX.SetIntArray(BEST_SCORES, arrScore);
        }



    }
	/// <summary>
	/// Returns the eight-slot booster inventory; the first call seeds and persists a default array,
	/// and later calls return whatever saveBoosterArray last stored.
	/// </summary>
	public static int[] getBoosterArray(){

		int[] arr = new int[]{0,0,0,0,0,0,0,0};

		if(!PlayerPrefs.HasKey(inboosterkey)){
			arr = new int[] {2,1,0,0,2,2,2,0} ;
			PlayerPrefsX.SetIntArray(inboosterkey , arr);
		}else{
			arr = PlayerPrefsX.GetIntArray(inboosterkey);
		}

		return arr;
	}

	public static void saveBoosterArray(int[] arr){
		Debug.Log("----- save booster Key -----");
		PlayerPrefsX.SetIntArray(inboosterkey , arr);

	}

	private static void initKEYS(){

		// The marker key has never been written on a fresh install, so the 50 starting coins are
		// granted once; after the marker is set, this branch is skipped and the balance is left
		// alone.
		if(PlayerPrefs.GetString(prev_saved_key) == string.Empty){//if the user is fresh one.. dont lose any previous data
			
			PlayerPrefs.SetInt(KEY_COINS ,50 );
			PlayerPrefs.SetString(prev_saved_key , "datasaved");//so that it wont store junk
		}
	}
	
	
	//boosters methods
	public static int GET_BOOSTER1_SAVED(){
		
		int num = PlayerPrefs.GetInt(BOOSTER_KEY1);
		
		
		return num; // no need to xchk with 0 or 1.. coz when it's 0 it'll return 0.. collection + selection + boosterpage superset reduces confusion
	}
	
	/// <summary>
	/// Counts above 3 are rejected with only a log message and leave the stored value unchanged,
	/// e.g. SET_BOOSTER1(4) keeps the old count.
	/// </summary>
	public static void SET_BOOSTER1(int num ){

		if(num > 3){
			Debug.Log("MAX 3 BOOSTERS POSSIBLE TO SET");
			return;
		}
		
		PlayerPrefs.SetInt(BOOSTER_KEY1 , num);
		
	}
	
	public static void DEDUCT_A_BOOSTER1 (){
		
		int num = PlayerPrefs.GetInt(BOOSTER_KEY1);
		
		// Clamps at zero, so deducting from an empty stock stores 0 again rather than -1.
		if(num > 0) num = num-1;
		
		PlayerPrefs.SetInt(BOOSTER_KEY1 , num);
		
	}
	
	/// <summary>
	/// Returns the stored count only when the player both owns some and has the selection flag set
	/// to 1, e.g. saved 2 and flag 1 gives 2, but saved 2 and flag 0 gives 0.
	/// </summary>
	public static int GET_BOOSTER1_SELECTED(){
		
		int num = 0 ;
		
		if(GET_BOOSTER1_SAVED() > 0 && isBooster1_selected == 1){
			
			num = GET_BOOSTER1_SAVED();
			
		}else{
			
			num = 0;
		}
		
		
		return num;
	}
	
	//boost2
	public static int GET_BOOSTER2_SAVED(){
		
		int num = PlayerPrefs.GetInt(BOOSTER_KEY2);
		
		
		return num; // no need to xchk with 0 or 1.. coz when it's 0 it'll return 0.. collection + selection + boosterpage superset reduces confusion
	}
	
	public static void SET_BOOSTER2(int num ){

		if(num > 3){
			Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
			return;
		}
		
		PlayerPrefs.SetInt(BOOSTER_KEY2 , num);
		
	}
	
	public static void DEDUCT_A_BOOSTER2 (){
		
		int num = PlayerPrefs.GetInt(BOOSTER_KEY2);
		
		if(num > 0) num = num-1;
		
		PlayerPrefs.SetInt(BOOSTER_KEY2 , num);
		
	}
	
	public static int GET_BOOSTER2_SELECTED(){
		
		int num = 0 ;
		
		if(GET_BOOSTER2_SAVED() > 0 && isBooster2_selected == 1){
			
			num = GET_BOOSTER2_SAVED();
			
		}else{
			
			num = 0;
		}
		
		
		return num;
	}
	
	//boost3
	public static int GET_BOOSTER3_SAVED(){
		
		int num = PlayerPrefs.GetInt(BOOSTER_KEY3);
		
		
		return num; // no need to xchk with 0 or 1.. coz when it's 0 it'll return 0.. collection + selection + boosterpage superset reduces confusion
	}
	
	public static void SET_BOOSTER3(int num ){
		
		if( num > 3){
			Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
			return;
		}
		
		PlayerPrefs.SetInt(BOOSTER_KEY3 , num);
		
	}
	
	public static void DEDUCT_A_BOOSTER3 (){
		
		int num = PlayerPrefs.GetInt(BOOSTER_KEY3);
		
		if(num > 0) num = num-1;
		
		PlayerPrefs.SetInt(BOOSTER_KEY3 , num);
		
	}
	
	public static int GET_BOOSTER3_SELECTED(){
		
		int num = 0 ;
		
		if(GET_BOOSTER3_SAVED() > 0 && isBooster3_selected == 1){
			
			num = GET_BOOSTER3_SAVED();
			
		}else{
			
			num = 0;
		}
		
		
		return num;
	}




	
	//=================================== coin management code ===========================================
	
	public static int SHOWCOINS(){

		// Calling initKEYS here grants the starting coins even if the balance is shown before any
		// StoreManager Awake has run.
		initKEYS ();
		
		coins = PlayerPrefs.GetInt(KEY_COINS);
		return coins;
	}
	
	public static bool GETSKIPLEVEL(){
		return CHECK_COINS_AND_DEDUCT(skiplevel_amt);
	}
    public static bool GETMOVES()
    {
        return CHECK_COINS_AND_DEDUCT(moves_amt);
    }
    public static bool GETTIME()
    {
        return CHECK_COINS_AND_DEDUCT(time_amt);
    }
    public static bool GETLIVES()
    {
        return CHECK_COINS_AND_DEDUCT(life_amt);
    }
    public static bool GETROWCLEAR_BOOSTER(){
		return CHECK_COINS_AND_DEDUCT(row_amt);
	}
	
	public static bool GETCOLUMNCLEAR_BOOSTER(){
		return CHECK_COINS_AND_DEDUCT(column_amt);
	}
	
	public static bool GETCOLOR_BOOSTER(){
		return CHECK_COINS_AND_DEDUCT(colorBomb_amt);
	}

	public static bool GET_LOLYPOP(){
		return CHECK_COINS_AND_DEDUCT(lolypop_amt);
		
	}
	
	public static bool GET_MAGICALBALL(){
		return CHECK_COINS_AND_DEDUCT(magicball_amt);
		
	}
	
	public static bool GET_CHOCOPLUSPOWER(){
		return CHECK_COINS_AND_DEDUCT(chocopluspwr_amt);
		
	}
	
	public static bool GET_FREESWITCH(){
		return CHECK_COINS_AND_DEDUCT(freeswitch_amt);
		
	}
	
	public static bool GET_CHOCOGRID(){
		return CHECK_COINS_AND_DEDUCT(chocogrid_amt);
		
	}
	
	public static bool GET_COLORCHANGER(){
		return CHECK_COINS_AND_DEDUCT(colorchanger_amt);
		
	}
	
	/// <summary>
	/// Returns true and saves the reduced balance only if the balance covers the price; otherwise
	/// nothing is written and no event is sent.
	/// </summary>
	public static bool CHECK_COINS_AND_DEDUCT(int deductCoins ){//checks and updates the new amt also..
		
		bool con = false;
		
		// The cached static balance is only the fallback when the key is missing; the stored value
		// wins.
		coins = PlayerPrefs.GetInt(KEY_COINS , coins);
		
		// For example, with 120 coins GETMOVES (25) leaves 95 and returns true, while
		// GETCOLOR_BOOSTER (125) returns false and leaves 120.
		if(coins >= deductCoins){
			
			con = true;
			
			coins = coins - deductCoins;
			
			PlayerPrefs.SetInt(KEY_COINS , coins);
			ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED,null);
			
		}else{
			con = false;
		}
		
		return con;
		
	}
	
	
	
	/// <summary>
	/// Overwrites the balance outright instead of adding to it.
	/// </summary>
	public static void SaveCoins(int _coins){
		PlayerPrefs.SetInt(KEY_COINS , _coins);
		ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED,null);
	}
	
	/// <summary>
	/// Adds to the stored balance rather than the cached field, then notifies listeners, shows a
	/// toast and sends an analytics hit tagged with the current level.
	/// </summary>
	public static void AddCoins(int tcoins){

		coins = PlayerPrefs.GetInt(KEY_COINS);
		coins = coins + tcoins;
		PlayerPrefs.SetInt(KEY_COINS , coins);
		ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED,null);
		gameConfigs.mee.jarToast(tcoins +" Coins Added Successfully..!");
		Analytics.gua.sendEventHit(
			"Paid", 
			"L" + MironoLevelParserXML.currentLevel, 
			null
			);


	}
	
}
