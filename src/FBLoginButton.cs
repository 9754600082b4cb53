/*
 * A tappable button whose role (connect, ask for lives, share, invite) comes from inspector flags.
 * A tap plays a punch-scale, and 0.5 s later AfterClick does one of two things. When logged out,
 * it raises the static LoginEvent, first setting FBMainMenu flags so the chosen action is recorded
 * for after login. When logged in, it calls the matching FBMainMenu or ExitPage action. While
 * enabled, its label follows FBMainMenu.LoggedInEvent; Obj holds whichever instance woke last.
 */
using UnityEngine;

public class FBLoginButton : MonoBehaviour
{
	public TextMesh LoginText;
	public delegate void Login ();

	public bool IsAskForLives;
	public bool IsShare;
	public bool IsBeatShare;
	public bool ShouldBeActive;
	public bool InviteFbShare;
	public bool InviteOnly;
	public bool ShowFriendsOnLoggedIn;

	public static event Login LoginEvent;
	public static FBLoginButton Obj;

	void Awake ()
	{
			Obj = this;
	}

	void Start ()
	{
			LoggedInEventHandler (FB.IsLoggedIn);
	}

	/// <summary>
	/// Logged out, every set flag is recorded; logged in, only the first true one of IsAskForLives,
	/// IsShare and InviteOnly is acted on. With none set, LoginEvent is raised while logged in,
	/// which matches the Disconnect label.
	/// </summary>
	void AfterClick ()
	{
			if (FBMainMenu.IsFBPopupOpened) {
					return;
			} 
			if (!FB.IsLoggedIn) {

					if (IsShare) {
							FBMainMenu.IsShareOnLoggedIn = true;
					}

					if (IsAskForLives) {
							FBMainMenu.OpenPopupOnLoggedIn = true;
					}

					if (ShowFriendsOnLoggedIn) {
							FBMainMenu.ShouldShowScores = true;
					}

					if (LoginEvent != null) {
							LoginEvent ();
					}

			} else if (IsAskForLives) {
					if (FBMainMenu.IsFBPopupOpened) {
							return;
					}

					FBMainMenu.Instance.OpenPopup ();

			} else if (IsShare) {
					if (!InviteFbShare) {
							if (!IsBeatShare) {			
									FBMainMenu.Instance.ShareLevelComplete ();
							} else {
									FBMainMenu.Instance.ShareOnBeat ();
							}
							Debug.Log ("sharing..");
					} else {
							Debug.Log ("invitesharing..");
							FBMainMenu.Instance.InviteShare ();
					}
			} else if (InviteOnly) {
					Debug.Log ("--- call to exitPage showInviteOnly");
					ExitPage.Obj.ShowInviteOnly ();
			} else {
					if (LoginEvent != null) {
							LoginEvent ();
					}
			}
	}

	void OnMouseDown ()
	{
			iTween.PunchScale (this.gameObject, iTween.Hash ("x", 0.2, "y", 0.2, "time", 0.5));
			// The IsFBPopupOpened check in AfterClick runs when the delay ends, not at tap time.
			this.Invoke ("AfterClick", 0.5f);
	}


	void OnEnable ()
	{
			FBMainMenu.LoggedInEvent += LoggedInEventHandler;
			// Refreshes the label at once, since login may have changed while this was disabled.
			LoggedInEventHandler (FB.IsLoggedIn);
	}

	void OnDisable ()
	{
			FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}

	void OnDestroy ()
	{
			FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}

	void LoggedInEventHandler (bool isLoggedIn)
	{
			if (LoginText == null) {
					return;
			}

			if (isLoggedIn) {
					if (IsAskForLives) {
							LoginText.text = "Get Lives";
					} else if (IsShare) {
							LoginText.text = "Share It";
					} else {
							LoginText.text = "Disconnect";
					}

					// A button without ShouldBeActive hides itself once logged in. OnDisable then
					// drops its subscription, so this handler will not bring it back on logout.
					if (!ShouldBeActive) {
					
							this.gameObject.SetActive (false);
					}

			} else {
					// Logged out, share buttons keep their label; ask-for-lives buttons get Get
					// Lives, which overrides Connect.
					if (!IsShare) {
							LoginText.text = "Connect";
					}
					if (IsAskForLives) {
							LoginText.text = "Get Lives";
					}
			}
	}
}
