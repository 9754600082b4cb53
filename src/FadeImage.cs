using UnityEngine;

/// <summary>
/// A full-screen overlay kept across scenes: fades in before a scene load, out once the next
/// scene wakes.
/// </summary>
public class FadeImage : MonoBehaviour {
	public static FadeImage Instance;

	void Awake () {
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void SetFade (bool fadeIn) {
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", fadeIn ? 1 : 0, "time", 0.5f));
	}
}
