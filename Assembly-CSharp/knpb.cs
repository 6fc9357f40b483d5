using UnityEngine;

/// <summary>
/// A button of the panel's vehicle: a click sets knp, and panel clears it when it has acted.
/// </summary>
public class knpb : MonoBehaviour {
	public bool knp;

	void OnMouseDown () {
		knp = true;
	}
}
