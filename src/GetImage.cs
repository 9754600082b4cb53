/*
 * Holds one friend entry's data and shows its name and picture. LoadPictureEnumerator downloads
 * the picture, applies it and caches it by ID in FBMainMenu.friendImages. SetProfilePicture reuses
 * a cached texture without downloading.
 */
using UnityEngine;
using System.Collections;

public class GetImage : MonoBehaviour
{
	public TextMesh NameText;

	[HideInInspector]
	public string ImageURL;
	[HideInInspector]
	public string Name;
	[HideInInspector]
	public bool IsAnInvite;
	[HideInInspector]
	public bool IsSelected;
	[HideInInspector]
	public string ID;
	[HideInInspector]
	public bool IsExistedInAll;

	public Texture Image;

	public Renderer FriendImg;

	public IEnumerator LoadPictureEnumerator ()
	{		
		SetDefaults ();

		WWW www = new WWW (ImageURL);
		yield return www;

		// The texture is applied before the error is checked. Only successful downloads are
		// cached, and an ID already cached is not added twice.
		FriendImg.material.mainTexture = www.texture;

		if (www.error == null && !FBMainMenu.friendImages.ContainsKey (ID)) {			
			FBMainMenu.friendImages.Add (ID, www.texture);
		}
	}

	public void SetProfilePicture ()
	{
		SetDefaults ();
		Texture iTexture;	

		if (FBMainMenu.friendImages.TryGetValue (ID, out iTexture)) {				
			FriendImg.material.mainTexture = iTexture;
		}
	}

	public void SetDefaults ()
	{
		// Names over 8 characters are cut to their first 8, e.g. "Alexandria" shows "Alexandr".
		NameText.text = (Name.Length > 8) ? Name.Substring (0, 8) : Name;
	}
}
