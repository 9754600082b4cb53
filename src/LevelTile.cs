/*
 * Holds references to a tile's textures, texts and profile picture renderers.
 */
using UnityEngine;

public class LevelTile : MonoBehaviour {
    public GUITexture[] Gtextures;
	public TextMesh _name;
	public TextMesh _score;
	public Renderer _profilePic;
	public Renderer _profilePicBG;

}
