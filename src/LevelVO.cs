/*
 * Plain data object for one level's settings and progress: board size, move limit, collection
 * targets, obstacle counts, score and stars.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelVO {
	public string levelName;
	public string myBoardID;
	public int activeCandyNums=3;
	public int moves=111;
	public int takeOutsCounts;
	public int timebase;
	/// <summary>
	/// The board is 2 by 2 unless a level sets its real size.
	/// </summary>
	public int bwidth=2;
	public int bheight=2;
	/// <summary>
	/// Not initialized here, so it stays null until assigned.
	/// </summary>
	public List<int> collectTargets;
	public int score;
	public int treasuresCount;
	public int treasuresonStage;
	public int showhelp;

	public bool isGlassToBreak;

	public int starsGained;
	public int starsScoreNumber;
	public int rockCount;
	public int lockCount;
	public int FrozenCount;
	public int BearCount;
	public int totalAvailbleLevels=2; //totalAvailableLevelsCount
	public int prevScore;
	public int ShaddedpanelCount;
	public int mergeCount;
	public int CharCount;

}
