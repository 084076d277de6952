/*
 * Caps the frame rate at 30 at start and forces the main camera to a 16:9 aspect every frame.
 */
using UnityEngine;

public class Screen_Resolation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 30;
	}
	
	// Update is called once per frame
	void Update () {
			Camera.main.aspect = 16f / 9f;
	}
}
