using UnityEngine;

/// <summary>
/// The Google+ buttons; hidden while the loading overlay shows.
/// </summary>
public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;
	public GameObject[] buttons = new GameObject[0];

	void Awake()
	{
		mee = this;
	}

	public void HideButtons()
	{
		foreach (GameObject b in buttons)
			b.SetActive(false);
	}
}
