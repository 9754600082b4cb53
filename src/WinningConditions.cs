// Part of the plain stand-in for the missing match-3 board engine, not a rebuilt engine (see README).
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The level's limits (moves or, when TimeGiven is above 0, time) and its end.
/// </summary>
public class WinningConditions : MonoBehaviour
{
	public static WinningConditions obj;
	public static bool Maxlevelplayed = false;

	public List<GamePiece> CharList = new List<GamePiece>();
	public bool ArjCharEscaped;
	public int allowedMoves;
	public float TimeGiven;
	public bool callNewCharpiece;
	public bool isGameOver;
	public bool isContinueGame;

	void Awake()
	{
		obj = this;
	}

	/// <summary>
	/// A timed level counts down while playing; at 0 the no-time pop-up opens.
	/// </summary>
	void Update()
	{
		if (TimeGiven <= 0 || isGameOver || GameManager.gamePaused)
			return;
		TimeGiven -= Time.deltaTime;
		if (TimeGiven <= 0) {
			TimeGiven = 0;
			PopUpNavigator.obj.showNoTimePop();
		}
	}

	/// <summary>
	/// After a move settles: out of moves on a moves level opens the no-moves pop-up, unless the
	/// climbing character escaped (that ends the level by itself).
	/// </summary>
	public void moveDone()
	{
		if (allowedMoves <= 0 && TimeGiven <= 0 && !ArjCharEscaped)
			PopUpNavigator.obj.showNoMovesPop();
	}

	/// <summary>
	/// Keep playing after the moves ran out: 5 more moves for coins, else the purchase page.
	/// </summary>
	public void GAMECONTINUE()
	{
		if (StoreManager.GETMOVES()) {
			allowedMoves += 5;
			isContinueGame = true;
		} else {
			PopUpNavigator.obj.ShowPurchasePage();
		}
	}

	/// <summary>
	/// Keep playing after the time ran out: 15 more seconds for coins, else the purchase page.
	/// </summary>
	public void TIME_GAMECONTINUE()
	{
		if (StoreManager.GETTIME()) {
			TimeGiven += 15;
			isContinueGame = true;
		} else {
			PopUpNavigator.obj.ShowPurchasePage();
		}
	}

	public void GAMEOVER(int extraMoves)
	{
		StartCoroutine(gameOver(true, 0f));
	}

	/// <summary>
	/// Ends the level after delay. Failed: the level-failed flow. Won: a normal level that was the
	/// newest unlocked one unlocks the next; the you-win screen plays (5.9 s), then level complete.
	/// </summary>
	public IEnumerator gameOver(bool failed, float delay)
	{
		yield return new WaitForSeconds(delay);
		isGameOver = true;
		if (failed) {
			PopUpNavigator.obj.ShowLevelFail();
			yield break;
		}
		if (!LController.ChallengeMode && MironoLevelParserXML.currentLevel == PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)) {
			PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, MironoLevelParserXML.currentLevel + 1);
			Maxlevelplayed = true;
		}
		PopUpNavigator.obj.ShowYouWinScreen();
		yield return new WaitForSeconds(6f);
		PopUpNavigator.obj.ShowLeveComplete();
	}
}
