using UnityEngine;

public class svetf : MonoBehaviour {
	public Material vkl; // Материал для включенного света
	public Material vikl; // Материал для выключенного света
	public GameObject time;
	public float timet;
	public GameObject f1;
	// Use this for initialization
	void Start () {
		}
	
	// Update is called once per frame
	void Update () {
		}
	void Main () {
	
	}
}
