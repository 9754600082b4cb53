/*
 * Runs a betting wheel: a tap deducts the bet from the saved coin total, Update spins the wheel up
 * and then down, and when it stops the multiplier from Calc.obj.getvalues() sets the payout, which
 * is added and saved through StoreManager. The spin count lives in PlayerPrefs under SpinCount,
 * capped at 10, and decides whether the bet label reads "Free".
 */
using UnityEngine;

/// <summary>
/// Wheel driver. spinState is the phase: 0 speeding up, 1 slowing down, 2 idle and able to take a tap.
/// The coin total is kept locally and written back after every bet and payout.
/// </summary>
public class Spinit : MonoBehaviour {
	float speed;
	public GameObject SpinWheel;
	int spinAngle = 0;
	int totalmoney = 0;
	int spinState = 0;
	public static int spincount = 0;

	public GameObject BetAmount;
	public static int betAmount = 0;
	public GameObject TotalMoney;
	public static int betIncrement = 5;
	public GameObject GetNo;
	public GameObject GetCoins;
	public static Spinit mee;
	public static bool raisemoney = false;
	int maxparts = 8;

	int maxbetamt = 20;
	int minbetamt = 5;

	int anglemin;
	int anglemax;
	float multimoney;
	int partnum;
	int angle;
	// Use this for initialization
	void Start () {
		initall ();




	}
	/// <summary>
	/// Called from both Start and OnEnable, so each reactivation reloads the coins, zeroes the bet
	/// and leaves the wheel idle at rotation zero.
	/// </summary>
	void initall ()
	{
		raisemoney = true;

		totalmoney=StoreManager.SHOWCOINS();


		betAmount = 0;

		spinAngle = 0;
		betIncrement = 5;
		PlayerPrefs.GetInt("SpinCount",spincount);
		speed = 0.005f + Random.Range (4.0f, 8.0f);
		SpinWheel.transform.rotation = Quaternion.identity;
		if (PlayerPrefs.GetInt ("SpinCount", spincount) <= 0) {

			BetAmount.GetComponent<TextMesh> ().text = "Free";
		} else {
			spincount = PlayerPrefs.GetInt("SpinCount",spincount);
		
			BetAmount.GetComponent<TextMesh> ().text = betAmount.ToString ();

		}
		TotalMoney.GetComponent<TextMesh> ().text = totalmoney.ToString ();
		GetNo.GetComponent<TextMesh> ().text = "?";
		spinState = 2;




	}
	void OnEnable()
	{
		initall ();
	}
	/// <summary>
	/// Zeroing SpinCount makes Update show "Free" again from the next frame.
	/// </summary>
	void checkhours()
	{
		PlayerPrefs.SetInt ("SpinCount", 0);
	}
	/// <summary>
	/// Spins only when idle and affordable, but the labels at the end are refreshed on every tap,
	/// so a refused or mid-spin tap still resets the result text.
	/// </summary>
	void OnMouseDown()

	{
		if (spincount == 0) {
			transform.parent.gameObject.SendMessage("NewAcheivement");
		}
		if (spinState == 2) {

			if (totalmoney >= betAmount) {
				totalmoney -= betAmount;
				StoreManager.SaveCoins(totalmoney);
					
				raisemoney = false;


				spincount++;

				if (spincount >= 10) {
					spincount = 10;
				}
				PlayerPrefs.SetInt ("SpinCount", spincount);

				BetAmount.GetComponent<TextMesh> ().text = betAmount.ToString ();
			
				// The start speed is 5 to 9 degrees per frame. From 5, adding 0.175 a frame passes
				// 14 after 52 frames; the slowing phase then subtracts 0.0552 a frame and needs
				// about 254 frames to reach zero.
				speed = 1.0f + Random.Range (4.0f, 8.0f);
				spinState = 0;




			} else {
				print ("no moneyy  go to store pageee");
			}

		}
		TotalMoney.GetComponent<TextMesh> ().text = totalmoney.ToString ();
		GetNo.GetComponent<TextMesh> ().text = "?";
		GetCoins.GetComponent<TextMesh>().text=" ??";
	}
	/// <summary>
	/// Slice bounds for 8 parts of 45 degrees: part 2 gives 90 here and 135 from getangle2. Both
	/// also store their result in angle.
	/// </summary>
	int getangle(int part)
	{
		
		angle = ((360 / maxparts) * part);
		return angle;

	}
 	int getangle2(int part)
	{

		angle =(360 / maxparts) * (part+1);
		return angle;
	}
	void changebet()
	{
		raisemoney = true;
	}
	
	// Update is called once per frame
	void Update () {
		// The saved count is reread every frame; once it is above zero the bet is clamped to
		// 5..20, so a zero bet becomes 5.
		if (PlayerPrefs.GetInt ("SpinCount", spincount) <= 0) {
			
			BetAmount.GetComponent<TextMesh> ().text = "Free";
		} else {
			spincount = PlayerPrefs.GetInt("SpinCount",spincount);
			if(betAmount<=0 && spincount==0){
				betAmount=0;
				BetAmount.GetComponent<TextMesh>().text = "Free";
			}else{
				if(betAmount>=maxbetamt){
					betAmount = maxbetamt;
				}
				if(betAmount<=minbetamt && spincount>0){
					betAmount = minbetamt;
				}
				TotalMoney.GetComponent<TextMesh>().text = totalmoney.ToString ();
				BetAmount.GetComponent<TextMesh> ().text = betAmount.ToString ();
				
			}
		}
		if (spinState == 0) {
			SpinWheel.transform.Rotate (0, 0, -speed);
			speed = speed+0.175f;
			if(speed>=14.0f)
			{spinState=1;}
				
		}
		if (spinState == 1) {
			SpinWheel.transform.Rotate (0, 0, -speed);
			speed = speed-0.0552f;
		}
		
			// The spinState != 2 check means the payout runs once, on the frame the speed drops to zero
			// or below.
			if (speed <= 0.0f && spinState!=2) {
				print ("kkkkkkkkkkkkkkk");
				speed = 0.0f;
				spinState= 2;
			// On the first counted spin a non-zero bet is set to the minimum of 5 before paying
			// out.
			if(spincount<=1 && betAmount!=0)
			{betAmount=minbetamt;}
			multimoney= Calc.obj.getvalues();
			// Coins added are truncated to int while the label shows the exact product: a bet of 5
			// with a multiplier of 1.5 adds 7 and shows 7.5.
			totalmoney += (int)(betAmount * multimoney);
			GetCoins.GetComponent<TextMesh>().text=" "+ (betAmount * multimoney).ToString();
			if((betAmount * multimoney)==0){GetCoins.GetComponent<TextMesh>().text = "000";}
			GetNo.GetComponent<TextMesh>().text = multimoney.ToString();
			TotalMoney.GetComponent<TextMesh>().text = totalmoney.ToString();
			
			StoreManager.SaveCoins(totalmoney);
			
			// raisemoney goes back to true half a second after the payout.
			Invoke("changebet",0.5f);

		}
	

				
		}	
	}
