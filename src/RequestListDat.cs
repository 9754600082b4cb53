/*
 * Holds a reference to a SendLives object for the request list.
 */
using UnityEngine;

public class RequestListDat : MonoBehaviour
{
	public GameObject SendLives;
}
