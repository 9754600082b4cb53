/*
 * Has no behaviour: its Start and Update are empty.
 */
using UnityEngine;

public class LevelStarBoardAnim : MonoBehaviour {

    

	void Start () {
	}
	
	void Update () {
	
	}
}
