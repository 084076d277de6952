using UnityEngine;

public class HideOnStart : MonoBehaviour {
	// Use this for initialization
	void Start () {
		BehaviourChange.MakeVisible (gameObject, false); 
	}
}
