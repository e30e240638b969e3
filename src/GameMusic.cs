/*
 * Destroys the linked music object, then keeps this object alive across scene loads.
 */
using UnityEngine;

public class GameMusic : MonoBehaviour {

	public GameObject gameMusic;
	// Use this for initialization
	void Awake () {
		if(gameMusic){
			Destroy (gameMusic);
		}
		DontDestroyOnLoad(gameObject);
	}

}
