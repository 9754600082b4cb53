// Part of the plain stand-in for the missing match-3 board engine, not a rebuilt engine (see README).
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A kind of piece, kept as a component on the GameManager object. The board calls its hooks
/// with the piece or cell concerned.
/// </summary>
public abstract class PieceDefinition : MonoBehaviour
{
	public bool isSpecial;
	public bool isDestructible = true;

	public GameManager gm { get { return JMFUtils.gm; } }

	public virtual void onPieceCreated(GamePiece gp) {}
	public virtual void onPieceDestroyed(GamePiece gp) {}
	public virtual bool performPower(int[] arrayRef) { return false; }
	public virtual bool matchConditions(int xPos, int yPos, List<Board> linkedCubesX, List<Board> linkedCubesY, List<Board> linkedCubesTRBL, List<Board> linkedCubesTLBR) { return false; }
	public virtual void onPlayerClick(Board board) {}
	public virtual void onBoardStabilize(Board board) {}
}
