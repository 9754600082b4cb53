/*
 * Stores score, lives and an enemy reference in one ScriptableObject asset.
 */
using UnityEngine;

public class GameState2 : ScriptableObject
{
	public int	    Score;
	public int	    Lives;
	public GameObject     FatalEnemy;
	
	void Awake() {
		DontDestroyOnLoad(this);
	}
}
