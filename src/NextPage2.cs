/*
 * Draws an image-only button offset below and right of screen centre that loads the HowtoPlay
 * scene.
 */
using UnityEngine;

public class NextPage2 : MonoBehaviour {
	
	public GUIStyle NextPageButton;
	
	void OnGUI () {
		nextPage ();
	}
	
	void nextPage ()
	{
		if (GUI.Button(new Rect(Screen.width/2+200,Screen.height/2+180,120,90),"",NextPageButton))
			
		{
			Application.LoadLevel ("HowtoPlay");
		}
	}
}
