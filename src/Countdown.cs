using UnityEngine;

public class Countdown : MonoBehaviour {
	private GUITexture gui_texture;
	public Texture[] images;
	private float currentTime;

	// Use this for initialization
	void Start () {
		gui_texture = gameObject.GetComponent<GUITexture>();
		gui_texture.texture = images[0];
	}
	
	// Update is called once per frame
	void Update () {
		currentTime = Time.timeSinceLevelLoad;
		if(currentTime >= 1f){
			gui_texture.texture = images[1];
		}
		if(currentTime >= 2f){
			gui_texture.texture = images[2];
		}
	}
}
