/*
 * Draws a bottom-left button 150 pixels above the screen bottom that loads the gameMenu scene.
 */
using UnityEngine;

public class returntomenu2 : MonoBehaviour {
	public GUIStyle GameMenu;
	
	void OnGUI () {
		gameMenu ();
	}
	
	void gameMenu ()
	{
		if (GUI.Button(new Rect(60,Screen.height-150,150,110),"",GameMenu))
			
		{
			Application.LoadLevel ("gameMenu");
		}
	}
}
