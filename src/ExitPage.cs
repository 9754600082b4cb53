using UnityEngine;

/// <summary>
/// The exit page; its invite-only form shows just the invite panel (the FBLoginButtons in it
/// share an invitation), and closing a Facebook popup hides it.
/// </summary>
public class ExitPage : MonoBehaviour
{
	public static ExitPage Obj;
	public GameObject InvitePage;

	void Awake ()
	{
		Obj = this;
	}

	public void ShowInviteOnly ()
	{
		InvitePage.SetActive (true);
	}

	public void HideInviteOnly ()
	{
		InvitePage.SetActive (false);
	}
}
