using UnityEngine;

/// <summary>
/// The target board's Play and Close buttons, told apart by object name.
/// </summary>
public class TargetBoardButton : MonoBehaviour {

	void OnMouseDown () {
		if (name == "Play")
			TargetBoard.obj.PlayLevel ();
		else if (name == "Close")
			TargetBoard.obj.HideElements ();
	}
}
