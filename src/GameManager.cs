// Part of the plain stand-in for the missing match-3 board engine, not a rebuilt engine (see README).
using UnityEngine;
using System.Collections;

/// <summary>
/// The game board: a grid of cells, each with a piece, and the scene's shared in-game objects.
/// Needs WinningConditions on the same object.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager mee;
	public static bool gamePaused = false;

	public int boardWidth = 9;
	public int boardHeight = 9;
	public Board[,] board;
	public int score;

	public GameObject transparentBg;
	public GameObject NewUserHelpa;
	public GameObject FoxIdel;
	public GameObject FoxHit;
	public GameObject FoxAngry;
	public GameObject FoxFallDown;

	void Awake()
	{
		mee = this;
		JMFUtils.gm = this;
		JMFUtils.wc = GetComponent<WinningConditions>();
		// One plain piece per cell, one unit apart.
		board = new Board[boardWidth, boardHeight];
		for (int x = 0; x < boardWidth; x++) {
			for (int y = 0; y < boardHeight; y++) {
				GameObject go = new GameObject("piece " + x + "," + y);
				go.AddComponent<PieceTracker>();
				go.transform.parent = transform;
				go.transform.localPosition = new Vector3(x, y, 0);
				board[x, y] = new Board();
				board[x, y].arrayRef = new int[] { x, y };
				board[x, y].piece = new GamePiece();
				board[x, y].piece.thisPiece = go;
			}
		}
	}

	/// <summary>
	/// A player's move: uses a move and lets the climbing pieces climb once the board settles.
	/// </summary>
	public void PlayerMove()
	{
		JMFUtils.wc.allowedMoves--;
		Arj_charpiece.switchChar = true;
		StartCoroutine(boardStabilized());
	}

	IEnumerator boardStabilized()
	{
		yield return new WaitForSeconds(0.5f);
		for (int y = 0; y < boardHeight; y++) {
			for (int x = 0; x < boardWidth; x++) {
				if (board[x, y].pd != null)
					board[x, y].pd.onBoardStabilize(board[x, y]);
			}
		}
		JMFUtils.wc.moveDone();
	}
}
