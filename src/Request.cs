/*
 * Holds one request row's labels, user and request IDs, and the selection flags SelectRequest
 * toggles.
 */
using UnityEngine;

public class Request : MonoBehaviour
{
	public TextMesh NameText;
	public TextMesh InfoText;
	[HideInInspector]
	public bool IsSelected;
	[HideInInspector]
	public bool IsExistedToSent;

	public string UserID;
	public string RequestID;

	public Renderer ProfilePic;

	void Start ()
	{
	
	}
}
