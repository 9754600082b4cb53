/*
 * Plain record of a player's names, social ID, finished levels, score, picture texture and custom
 * string data.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player
{
	
	public string FirstName;
	public string Name;
	public string FacebookID;
	public int LevelsFinished;
	public Texture ProfilePic;
	public int Score;
	public Dictionary<string,string> Data;//custom data

	public void setProfilePic(Texture pic)
	{
		ProfilePic = pic;
	}
	
	
}
