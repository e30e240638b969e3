/*
 * On start, destroys the linked music object if one is assigned.
 */
using UnityEngine;

public class MenuMusic : MonoBehaviour {
	public GameObject menuMusic;

	void Start () {
		if (menuMusic) {
			Destroy (menuMusic);
		}
	}
}
