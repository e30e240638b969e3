/*
 * Draws an image-only button near the bottom-right corner that loads the Obstacle scene when
 * clicked.
 */
using UnityEngine;

public class NextPage : MonoBehaviour {

	public GUIStyle NextPageButton;
	
	void OnGUI () {
		nextPage ();
	}

	void nextPage ()
	{
		if (GUI.Button(new Rect(Screen.width-220,Screen.height-150,140,80),"",NextPageButton))
			
		{
			Application.LoadLevel ("Obstacle");
		}
	}
}
