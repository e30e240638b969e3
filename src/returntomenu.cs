/*
 * Draws a bottom-left button, styled only by GameMenu, that loads the gameMenu scene.
 */
using UnityEngine;

public class returntomenu : MonoBehaviour {
	public GUIStyle GameMenu;

	void OnGUI () {
		gameMenu ();
	}

	void gameMenu ()
	{
		if (GUI.Button(new Rect(60,Screen.height-100,150,110),"",GameMenu))
			
		{
			Application.LoadLevel ("gameMenu");
		}
	}
}
