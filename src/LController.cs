/*
 * Numbers the challenge level buttons. Each LoadThisLevel under the DaillyLevels groups is
 * renamed, labelled and given a running number from 1, in array order and then hierarchy order.
 * Once all are numbered, each level checks its locks.
 */
using UnityEngine;
using System.Collections.Generic;

public class LController : MonoBehaviour {
	public static bool ChallengeMode = false;

	public GameObject[] DaillyLevels = new GameObject[20];
	List<GameObject> Dclevels = new List<GameObject>();
	int Dcno = 1;

	void Awake()
	{
		for(int k=0 ; k<DaillyLevels.Length ; k++)
		{
			AssignChallengeLevs (DaillyLevels [k]);
		}
		// This runs after the numbering pass, so each lock check sees its final clevel.
		for(int p=0 ; p<Dclevels.Count ; p++)
		{
			Dclevels[p].GetComponent<LoadThisLevel>().CheckChallengeLocks();
		}

	}
	void AssignChallengeLevs(GameObject pce)
	{
		LoadThisLevel[] cachedlevel = pce.GetComponentsInChildren<LoadThisLevel> ();

		for (int i = 0; i < cachedlevel.Length; i++) {

			GameObject level = cachedlevel[i].gameObject;
			level.name = "Level" + Dcno;
			TextMesh lvl  = level.transform.FindChild ("lvlNumber").GetComponent<TextMesh>();
			lvl.text = Dcno.ToString ();
			cachedlevel[i].clevel = Dcno;
			Dclevels.Add (level);
			Dcno++;
		}
	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
