using UnityEngine;

/// <summary>
/// The pet shown over the board.
/// </summary>
public class PetAnimation : MonoBehaviour
{
	public static PetAnimation obj;

	void Awake()
	{
		obj = this;
	}

	public void HidePet()
	{
		gameObject.SetActive(false);
	}
}
