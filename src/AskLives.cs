/*
 * Raises the static AskLifeEvent whenever a click is released on this object.
 */
using UnityEngine;

public class AskLives : MonoBehaviour
{
		
		public delegate void AskLife ();

		public static event AskLife AskLifeEvent;

	
	void OnMouseUpAsButton ()
	{
			AskLifeEvent ();
	}
}
