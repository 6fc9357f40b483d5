/*
 * Flips the assigned light on or off each time the g key is released.
 */
using UnityEngine;

public class salon : MonoBehaviour {
	public Light fonarik;
	void Update () {
	
		if (Input.GetKeyUp ("g")) {
			if (fonarik.enabled != true) {
				fonarik.enabled = true;
					} else {
					fonarik.enabled = false;
						}	
		}

	}
	void Main () {
			fonarik.enabled = false;
		}
}
