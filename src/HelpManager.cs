using UnityEngine;

/// <summary>
/// The new player's help pop-up on the board (GameManager's NewUserHelpa over transparentBg).
/// </summary>
public class HelpManager : MonoBehaviour
{
	public static HelpManager Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Continue: closes the help pop-up.
	/// </summary>
	public void HideHelpPopup()
	{
		JMFUtils.gm.transparentBg.SetActive(false);
		JMFUtils.gm.NewUserHelpa.SetActive(false);
	}

	/// <summary>
	/// Skip: closes it and shows no more help.
	/// </summary>
	public void skipHelpPopup()
	{
		MironoLevelParserXML.Dummies_ShowHelp = false;
		HideHelpPopup();
	}
}
