// Part of the plain stand-in for the missing match-3 board engine, not a rebuilt engine (see README).
using UnityEngine;

/// <summary>
/// Sits on every piece object; a tap on it is the player's move.
/// </summary>
public class PieceTracker : MonoBehaviour
{
	/// <summary>
	/// A tap on the piece is the player's move. Before it, a piece whose definition is destructible
	/// and not special is cleared (back to a plain piece); any other definition hears the click.
	/// </summary>
	void OnMouseDown()
	{
		foreach (Board cell in JMFUtils.gm.board)
		{
			if (cell.piece.thisPiece != gameObject || cell.pd == null)
				continue;
			if (cell.pd.isDestructible && !cell.pd.isSpecial)
			{
				cell.pd.onPieceDestroyed(cell.piece);
				cell.piece.pd = null;
			}
			else
				cell.pd.onPlayerClick(cell);
		}
		JMFUtils.gm.PlayerMove();
	}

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
