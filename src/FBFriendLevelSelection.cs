/*
 * Exposes one inspector-set Renderer, ProfilePic; it has no behaviour of its own.
 */
using UnityEngine;

public class FBFriendLevelSelection : MonoBehaviour {
	
	public Renderer ProfilePic;
}
