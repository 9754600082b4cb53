using UnityEngine;

/// <summary>
/// The board's booster strip: the lollipop and its blast effect.
/// </summary>
public class BoosterStrip : MonoBehaviour
{
	public static BoosterStrip obj;
	public GameObject lolipopanim;
	public GameObject lolipopanimeffect;

	void Awake()
	{
		obj = this;
	}
}
