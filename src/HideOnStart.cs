using UnityEngine;

public class HideOnStart : MonoBehaviour {
	// Use this for initialization
	void Start () {
		BehaviorUtils.MakeVisible (gameObject, false); 
	}
}
