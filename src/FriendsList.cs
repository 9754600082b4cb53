using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Friends' scores strip on the level complete and level failed screens: one copy of
/// profilePic per friend, side by side under this object, seen through scrollcamera.
/// </summary>
public class FriendsList : MonoBehaviour
{
	public static FriendsList FriendsListInstance;
	public GameObject scrollcamera;
	// Entry template: a FBFriendLevelSelection for the picture and a TextMesh (in it or a child)
	// for the name and score.
	public GameObject profilePic;
	public float spacing = 2;
	List<GameObject> profilePics = new List<GameObject>();

	void Awake()
	{
		FriendsListInstance = this;
	}

	public void AddProfilePic(Player friend, int index)
	{
		GameObject pic = Instantiate(profilePic) as GameObject;
		pic.transform.parent = transform;
		pic.transform.localPosition = new Vector3(index * spacing, 0, 0);
		pic.GetComponent<FBFriendLevelSelection>().ProfilePic.material.mainTexture = friend.ProfilePic;
		pic.GetComponentInChildren<TextMesh>().text = friend.FirstName + "\n" + friend.Score;
		profilePics.Add(pic);
	}

	public void DestroyProfilePics()
	{
		foreach (GameObject pic in profilePics)
			Destroy(pic);
		profilePics.Clear();
	}
}
