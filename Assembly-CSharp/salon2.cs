/*
 * Flips the assigned light on or off each time the f key is released.
 */
using UnityEngine;

public class salon2 : MonoBehaviour {

	public Light fonarik;
	void Update () {		
		if (Input.GetKeyUp ("f")) {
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
