using UnityEngine;

/// <summary>
/// Horizontal drag of the friends' scores strip, and the player's score and the friend it beat
/// on the level just completed.
/// </summary>
public class SliderControlHorizontal : MonoBehaviour
{
	public static SliderControlHorizontal mee;
	public static int CurrentPlayerLevelScore;
	public static int CurrentPlayerLevelBestScore;
	public static string beatedScore = "";
	public static string beatedPersonName = "";
	public static Texture beatedPic;
	public static string beatedPushtoken = "";
	// Off while another panel (the booster reveal) takes the touches.
	public bool IsScrollCameraActive = true;
	public float speed = 0.01f;

	void Awake()
	{
		mee = this;
	}

	void Update()
	{
		if (IsScrollCameraActive && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
			transform.Translate(-Input.GetTouch(0).deltaPosition.x * speed, 0, 0);
	}

	public void HideMe()
	{
		gameObject.SetActive(false);
	}
}
