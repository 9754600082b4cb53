// Part of the plain stand-in for the missing match-3 board engine, not a rebuilt engine (see README).
/// <summary>
/// One cell of the board: its place {x, y} and the piece standing on it.
/// </summary>
public class Board
{
	public int[] arrayRef;
	public GamePiece piece;
	public PieceDefinition pd { get { return piece.pd; } }
}
