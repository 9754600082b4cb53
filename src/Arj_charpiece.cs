/*
 * Piece definition for a character piece that climbs the board and ends the game if it escapes.
 * Each created piece is added to the winning conditions' CharList, and the static switchChar and
 * ReadyForDie flags are reset. onBoardStabilize then swaps the piece with the cell above it, or
 * calls checkTocallFail once the piece has stayed on the last row. Destroying the piece increments
 * slot 16 of the collected-object counts and saves them to PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("JMF/Pieces/Arj_charpiece")]
public class Arj_charpiece : PieceDefinition
{
    private WinningConditions wc
    {
        get
        {
            return JMFUtils.wc;
        }
    }

    public static bool Charcheckgotofail = true;
    private int[] swapTarget;
    int[] upperCell = new int[2] ;
    public static bool switchChar = false;
    public static bool ReadyForDie = false;

    public override void onPieceCreated(GamePiece gp)
    {
        ReadyForDie = false;
        switchChar = false;
        wc.CharList.Add(gp);

    }



    public override void onPieceDestroyed(GamePiece gp)
    {
        Debug.Log("--- climbingObj destroyed");
        GSConfig.objCollectList[16]++;
        PlayerPrefsX.SetIntArray("objCollectedCount", GSConfig.objCollectList);
    }

    public override bool performPower(int[] arrayRef)
    {
        return false;
    }

    public override bool matchConditions(int xPos, int yPos, List<Board> linkedCubesX, List<Board> linkedCubesY, List<Board> linkedCubesTRBL, List<Board> linkedCubesTLBR)
    {
        return false;
    }


    public override void onPlayerClick(Board board)
    {

        board.pd.isSpecial = false;
        board.pd.isDestructible = true;
    }


    /// <summary>
    /// Charcheckgotofail is set back to true after every call, so clearing it elsewhere spares only
    /// the next check. On failure, moves and time are zeroed, the piece rises 5 units, flies to x
    /// -12 while scaling up, and gameOver starts.
    /// </summary>
    void checkTocallFail(Board board)
    {
        if (Charcheckgotofail)
        {

            JMFUtils.wc.ArjCharEscaped = true;
            JMFUtils.wc.allowedMoves = 0;
            JMFUtils.wc.TimeGiven = 0;
            iTween.MoveTo(board.piece.thisPiece.gameObject, board.piece.thisPiece.transform.position + new Vector3(0f, 5f, 0f), .8f);
            iTween.MoveTo(board.piece.thisPiece.gameObject, iTween.Hash("x", -12, "time", .5f, "delay", .8f));
            iTween.ScaleTo(board.piece.thisPiece.gameObject, new Vector3(3f, 3f, 3f), 1f);

            StartCoroutine(WinningConditions.obj.gameOver(true, .5f));
        }
        Charcheckgotofail = true;
    }


    public override void onBoardStabilize(Board board)
    {

        // The first stabilization on the last row only sets ReadyForDie, and the next one calls
        // checkTocallFail. Each climbing step clears the flag again.
        if (board.arrayRef[1] == gm.boardHeight - 1 && switchChar)
        {
            if (ReadyForDie)
            {
                checkTocallFail(board);
            }
            ReadyForDie = true;
        }
        else if (!gm.transparentBg.activeInHierarchy && switchChar)
        {
            ReadyForDie = false;
            // newArr is the same array as board.arrayRef, not a copy.
            int[] newArr = board.arrayRef;
            upperCell[0] = board.arrayRef[0];
            upperCell[1] = board.arrayRef[1] + 1;
            // swapTarget is the same array as upperCell, so later writes to upperCell change it too.
            swapTarget = upperCell;
            iTween.PunchScale(board.piece.thisPiece.gameObject, new Vector3(1, 2, 1), 2);


            board.piece.thisPiece.GetComponent<PieceTracker>().ArjunSwap(newArr, swapTarget);
        }
        if (gm.GetComponent<WinningConditions>().callNewCharpiece)
        {
            // When callNewCharpiece is set, the piece at board cell (3, 0) is made special with
            // this definition.
            gm.board[3, 0].piece.specialMe(this);
        }

    }
}
