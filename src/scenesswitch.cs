/*
 * Draws the main menu's four image-only buttons, stacked downward from screen centre; clicking one
 * loads the Level1, HowtoPlay or Credits scene, or quits the application.
 */
using UnityEngine;

public class scenesswitch : MonoBehaviour {
	public GUIStyle HowToPlayButton;
	public GUIStyle PlayGameButton;
	public GUIStyle CreditsButton;
	public GUIStyle QuitButton;
	
	/// <summary>
	/// OnGUI can run several times per frame, so every button is drawn and checked on each call.
	/// </summary>
	void OnGUI () {
		PlayGame ();
		HowToPlay ();
		Credits ();
		Quit ();
	}
	void PlayGame ()
	{
		if (GUI.Button(new Rect(Screen.width/2-120,Screen.height/2-160,300,170),"",PlayGameButton))

			{
			Application.LoadLevel ("Level1");
			}
	}
	void HowToPlay ()
	{
		if (GUI.Button(new Rect(Screen.width/2-120,Screen.height/2-50,300,170),"",HowToPlayButton))
		
		{
			Application.LoadLevel ("HowtoPlay");
		}
		
		
	}
	void Credits ()
	{
		if (GUI.Button(new Rect(Screen.width/2-110,Screen.height/2+50,280,160),"",CreditsButton))
		
		{
			Application.LoadLevel ("Credits");
		}
	}
	
	void Quit ()
	{
		if (GUI.Button(new Rect(Screen.width/2-120,Screen.height/2+190,240,120),"",QuitButton))
		{
			// Application.Quit does nothing in the editor, only in a built player.
			Application.Quit();
		}
	}
}
