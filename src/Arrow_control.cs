/*
 * Shows an arrow next to the player holding the winning card, but only while the game is on and
 * play.play_again is false; otherwise it hides the arrow and resets its rotation.
 */
using UnityEngine;

public class arrow_control : MonoBehaviour {

	public Card_suffling card_suffling;
	public Play play;
	// Use this for initialization
	void Start () {
		card_suffling = GameObject.Find ("Play Card").GetComponent<Card_suffling>();
		play = GameObject.Find ("Play Card").GetComponent<Play>();
	}
	
	// Update is called once per frame
	void Update () {

		// Outside this state, or when high_card_player is not 1 to 4, the renderer is disabled.
		if (card_suffling.game_on ==true&&play.play_again==false)
		{
			
		if (play.high_card_player ==1)
		{
			GetComponent<Renderer>().enabled = true;
			// Player 1 keeps the current rotation, while players 2, 3 and 4 set 90, 180 and -90
			// degrees about z.
			gameObject.transform.position = new Vector3 (0.6f,(-1.2f),0f);
		}
		else if (play.high_card_player ==2)
		{
			GetComponent<Renderer>().enabled = true;
			gameObject.transform.position = new Vector3 (1.7f,(0f),0f);
			gameObject.transform.rotation = Quaternion.Euler(0,0,90);
		}
		else if (play.high_card_player ==3)
		{
				GetComponent<Renderer>().enabled = true;
				gameObject.transform.position = new Vector3 (0.6f,(1.18f),0f);
				gameObject.transform.rotation = Quaternion.Euler(0,0,180);
			}
		else if (play.high_card_player ==4)
		{
			GetComponent<Renderer>().enabled = true;
			gameObject.transform.position = new Vector3 (-0.5f,(0f),0f);
			gameObject.transform.rotation = Quaternion.Euler(0,0,-90);
		}
		else 
		{gameObject.transform.rotation = Quaternion.Euler(0,0,0); GetComponent<Renderer>().enabled = false;}
		}else {gameObject.transform.rotation = Quaternion.Euler(0,0,0); GetComponent<Renderer>().enabled = false;}
	}
}
