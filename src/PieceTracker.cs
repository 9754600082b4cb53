using UnityEngine;

/// <summary>
/// Sits on every piece object.
/// </summary>
public class PieceTracker : MonoBehaviour
{
	/// <summary>
	/// Swaps the pieces of cells from and to ({x, y}): their places on screen and on the board.
	/// Ends the climbing character's move.
	/// </summary>
	public void ArjunSwap(int[] from, int[] to)
	{
		Board a = JMFUtils.gm.board[from[0], from[1]];
		Board b = JMFUtils.gm.board[to[0], to[1]];
		GamePiece p = a.piece;
		a.piece = b.piece;
		b.piece = p;
		Vector3 pos = a.piece.thisPiece.transform.position;
		a.piece.thisPiece.transform.position = b.piece.thisPiece.transform.position;
		b.piece.thisPiece.transform.position = pos;
		Arj_charpiece.switchChar = false;
	}
}
