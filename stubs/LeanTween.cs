// Stands in for LeanTween, a tween library. A working replacement of the one call the game
// makes (scale with an easing), run by the iTween replacement's tween component.
using System.Collections;
using UnityEngine;

public enum LeanTweenType { easeOutBounce }

public static class LeanTween
{
	/// <summary>options: pairs of name and value; "ease" takes a LeanTweenType.</summary>
	public static void scale(GameObject gameObject, Vector3 to, float time, object[] options)
	{
		Hashtable h = iTween.Hash("scale", to, "time", time);
		for (int i = 0; i + 1 < options.Length; i += 2)
			if ((string)options[i] == "ease") h["easetype"] = options[i + 1].ToString();
		iTween.ScaleTo(gameObject, h);
	}
}
