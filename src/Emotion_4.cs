/*
 * Picks the face sprite shown for player 4 each frame. A stored model number chooses one of nine
 * six-sprite sets, and Update copies that set into the active slots. The renderer then gets the
 * first matching sprite from a priority chain. That chain reads game state from the shuffling,
 * play and two point-display components found at Start. A click on the object forces the touch
 * face for about one second before the chain resumes.
 */
using UnityEngine;

public class Emotion_4 : MonoBehaviour {
	public Card_suffling card_suffling;
	public Play play;
	public Point_card_control point_card_control;
	public Point_t2_control point_t2_control;
	
	/// <summary>
	/// Seconds left for the touch face. OnMouseDown sets it to 1 and Update counts it down, so it
	/// can end slightly below zero.
	/// </summary>
	public float time_check;
	
	/// <summary>
	/// Which sprite set is active, 1 to 9. Any other value matches no branch in Update, so the
	/// active slots keep whatever they already held.
	/// </summary>
	public int model_no=3;
	/// <summary>
	/// The six active slots below are what the renderer reads. Update refills them from the chosen
	/// _mN set every frame, so their values are overwritten whenever model_no is 1 to 9.
	/// </summary>
	public Sprite default_sprite;
	public Sprite thinking_sprite;
	public Sprite smile_sprite;
	public Sprite cry_sprite;
	public Sprite cry_sprite_2;
	public Sprite touch_sprite;
	
	public Sprite normal_sprite_m1;
	public Sprite smile_sprite_m1;
	public Sprite thinking_sprite_m1;
	public Sprite cry_sprite_m1;
	public Sprite cry_sprite_2_m1;
	public Sprite touch_sprite_m1;
	
	public Sprite normal_sprite_m2;
	public Sprite smile_sprite_m2;
	public Sprite thinking_sprite_m2;
	public Sprite cry_sprite_m2;
	public Sprite cry_sprite_2_m2;
	public Sprite touch_sprite_m2;
	
	public Sprite normal_sprite_m3;
	public Sprite smile_sprite_m3;
	public Sprite thinking_sprite_m3;
	public Sprite cry_sprite_m3;
	public Sprite cry_sprite_2_m3;
	public Sprite touch_sprite_m3;
	
	public Sprite normal_sprite_m4;
	public Sprite smile_sprite_m4;
	public Sprite thinking_sprite_m4;
	public Sprite cry_sprite_m4;
	public Sprite cry_sprite_2_m4;
	public Sprite touch_sprite_m4;
	
	public Sprite normal_sprite_m5;
	public Sprite smile_sprite_m5;
	public Sprite thinking_sprite_m5;
	public Sprite cry_sprite_m5;
	public Sprite cry_sprite_2_m5;
	public Sprite touch_sprite_m5;
	
	public Sprite normal_sprite_m6;
	public Sprite smile_sprite_m6;
	public Sprite thinking_sprite_m6;
	public Sprite cry_sprite_m6;
	public Sprite cry_sprite_2_m6;
	public Sprite touch_sprite_m6;
	
	public Sprite normal_sprite_m7;
	public Sprite smile_sprite_m7;
	public Sprite thinking_sprite_m7;
	public Sprite cry_sprite_m7;
	public Sprite cry_sprite_2_m7;
	public Sprite touch_sprite_m7;
	
	public Sprite normal_sprite_m8;
	public Sprite smile_sprite_m8;
	public Sprite thinking_sprite_m8;
	public Sprite cry_sprite_m8;
	public Sprite cry_sprite_2_m8;
	public Sprite touch_sprite_m8;
	
	public Sprite normal_sprite_m9;
	public Sprite smile_sprite_m9;
	public Sprite thinking_sprite_m9;
	public Sprite cry_sprite_m9;
	public Sprite cry_sprite_2_m9;
	public Sprite touch_sprite_m9;
	// Use this for initialization
	void Start () {
		
		// Both components come from the same object; h6 and c6 supply the two point displays
		// tested in Update.
		card_suffling=GameObject.Find("Play Card").GetComponent<Card_suffling>();
		play=GameObject.Find("Play Card").GetComponent<Play>();
		point_card_control=GameObject.Find("h6").GetComponent<Point_card_control>();
		point_t2_control=GameObject.Find("c6").GetComponent<Point_t2_control>();
		
		
		// Starting face taken from the renderer, used until Update replaces it with the chosen
		// set's normal sprite.
		default_sprite=GetComponent<SpriteRenderer>().sprite;
		
		
		// GetInt returns 0 when the key was never saved, so a first run falls back to set 3.
		model_no=PlayerPrefs.GetInt("Model_no_4");
		if(model_no==0){
			model_no=3;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// Saved every frame, so any runtime change to model_no is read back by the next Start.
		PlayerPrefs.SetInt("Model_no_4",model_no);
		
		if(model_no==1){
			default_sprite=normal_sprite_m1;
			thinking_sprite=thinking_sprite_m1;
			smile_sprite=smile_sprite_m1;
			cry_sprite=cry_sprite_m1;
			cry_sprite_2=cry_sprite_2_m1;
			touch_sprite=touch_sprite_m1;
		}
		else if(model_no==2){
			default_sprite=normal_sprite_m2;
			thinking_sprite=thinking_sprite_m2;
			smile_sprite=smile_sprite_m2;
			cry_sprite=cry_sprite_m2;
			cry_sprite_2=cry_sprite_2_m2;
			touch_sprite=touch_sprite_m2;
		}
		else if(model_no==3){
			default_sprite=normal_sprite_m3;
			thinking_sprite=thinking_sprite_m3;
			smile_sprite=smile_sprite_m3;
			cry_sprite=cry_sprite_m3;
			cry_sprite_2=cry_sprite_2_m3;
			touch_sprite=touch_sprite_m3;
		}
		else if(model_no==4){
			default_sprite=normal_sprite_m4;
			thinking_sprite=thinking_sprite_m4;
			smile_sprite=smile_sprite_m4;
			cry_sprite=cry_sprite_m4;
			cry_sprite_2=cry_sprite_2_m4;
			touch_sprite=touch_sprite_m4;
		}
		else if(model_no==5){
			default_sprite=normal_sprite_m5;
			thinking_sprite=thinking_sprite_m5;
			smile_sprite=smile_sprite_m5;
			cry_sprite=cry_sprite_m5;
			cry_sprite_2=cry_sprite_2_m5;
			touch_sprite=touch_sprite_m5;
		}
		else if(model_no==6){
			default_sprite=normal_sprite_m6;
			thinking_sprite=thinking_sprite_m6;
			smile_sprite=smile_sprite_m6;
			cry_sprite=cry_sprite_m6;
			cry_sprite_2=cry_sprite_2_m6;
			touch_sprite=touch_sprite_m6;
		}
		else if(model_no==7){
			default_sprite=normal_sprite_m7;
			thinking_sprite=thinking_sprite_m7;
			smile_sprite=smile_sprite_m7;
			cry_sprite=cry_sprite_m7;
			cry_sprite_2=cry_sprite_2_m7;
			touch_sprite=touch_sprite_m7;
		}
		else if(model_no==8){
			default_sprite=normal_sprite_m8;
			thinking_sprite=thinking_sprite_m8;
			smile_sprite=smile_sprite_m8;
			cry_sprite=cry_sprite_m8;
			cry_sprite_2=cry_sprite_2_m8;
			touch_sprite=touch_sprite_m8;
		}
		else if(model_no==9){
			default_sprite=normal_sprite_m9;
			thinking_sprite=thinking_sprite_m9;
			smile_sprite=smile_sprite_m9;
			cry_sprite=cry_sprite_m9;
			cry_sprite_2=cry_sprite_2_m9;
			touch_sprite=touch_sprite_m9;
		}
		
		
		// Priority chain: only the first true condition sets the sprite. The touch timer beats
		// every game state; at 60 fps the value 1 lasts about 60 frames.
		if(time_check>0){
			GetComponent<SpriteRenderer>().sprite=touch_sprite;
			time_check-=1*Time.deltaTime;
		}
		else if(card_suffling.waiting && card_suffling.call_player_4){
			GetComponent<SpriteRenderer>().sprite=thinking_sprite;
		}
		else if(card_suffling.call_phase_4==1){
			GetComponent<SpriteRenderer>().sprite=cry_sprite;
		}
		else if(play.pause_player_4){
			GetComponent<SpriteRenderer>().sprite=thinking_sprite;
		}
		else if(point_card_control.gui_on){
			
			// Example: max_call 18 and team_1_point 16 gives the smile; a team_1_point of 18 or
			// more gives cry_sprite_2.
			if(card_suffling.max_call>play.team_1_point){
				GetComponent<SpriteRenderer>().sprite=smile_sprite;
			}
			else{
				GetComponent<SpriteRenderer>().sprite=cry_sprite_2;
			}
			
		}
		else if(point_card_control.gui_on_single){
			
			if(play.team_2_have){
				GetComponent<SpriteRenderer>().sprite=smile_sprite;
			}
			else{
				GetComponent<SpriteRenderer>().sprite=cry_sprite_2;
			}
			
		}
		else if(point_t2_control.gui_on){
			
			// Here the test is reversed and inclusive: max_call 18 with team_2_point 18 already
			// smiles.
			if(card_suffling.max_call<=play.team_2_point){
				GetComponent<SpriteRenderer>().sprite=smile_sprite;
			}
			else{
				GetComponent<SpriteRenderer>().sprite=cry_sprite_2;
			}
			
		}
		else if((card_suffling.player_4_mar) && !card_suffling.check){
			GetComponent<SpriteRenderer>().sprite=smile_sprite;
		}
		else if((card_suffling.player_1_mar || card_suffling.player_3_mar) && !card_suffling.check){
			GetComponent<SpriteRenderer>().sprite=cry_sprite_2;
		}
		else{
			
			GetComponent<SpriteRenderer>().sprite=default_sprite;
		}
		
		
		
		
	}
	
	void OnMouseDown(){
		// OnMouseDown needs a collider on this object. Each click restarts the one-second touch
		// face rather than adding to it.
		time_check=1f;
	}
}
