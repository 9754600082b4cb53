// Part of the plain stand-in for the missing match-3 board engine, not a rebuilt engine (see README).
using UnityEngine;

/// <summary>
/// A piece on the board: its object and its definition (null for a plain piece).
/// </summary>
public class GamePiece
{
	public GameObject thisPiece;
	public PieceDefinition pd;

	/// <summary>
	/// Turns this piece into one of the given definition.
	/// </summary>
	public void specialMe(PieceDefinition def)
	{
		pd = def;
		def.onPieceCreated(this);
	}
}
