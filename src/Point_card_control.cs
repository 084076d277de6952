using UnityEngine;

public class Point_card_control : MonoBehaviour {

	public GUISkin Menuskin;
	public GUISkin Menuskin2;
	public float pos_x = 2.7f; // x position
	public float pos_y = -0.6f; // y position
	public Card_suffling card_suffling;
	public Play play;
	public Background_change background_change;
	public Save save;
	public AudioClip win; // clip for gaining 5
	public AudioClip lose; // clip for board unvisible
	public AudioClip clap; // clip for board visible
	public AudioClip aah; // clip for board unvisible
	public int callbox_x1;
	public int callbox_y1;
	public int callbox_x2;
	public int callbox_y2;
	public int point; // point for the board
	public Sprite defaultsprite; // for the board visible
	public int backsprite;
	public Sprite spriteImage; // visible back sprite - depends on backsprite
	public Sprite spriteImage1; // visible back sprite[1]
	public Sprite spriteImage2; // visible back sprite[3]
	public Sprite spriteImage3; // visible back sprite[2]
	public Sprite spriteImage4;
	public bool gui_on = false;
	public bool gui_on_single = false;
	public bool game_over = false;
	public int sound_play_temp; // for play sound once
	private int SW;
	private int SH;

	void Start () {

		SW = Screen.width;
		SH = Screen.height;

		// to store some basic things
		defaultsprite = GetComponent<SpriteRenderer> ().sprite;
		play = GameObject.Find ("Play Card").GetComponent<Play> ();
		card_suffling = GameObject.Find ("Play Card").GetComponent<Card_suffling> ();
		background_change = GameObject.Find("Background").GetComponent<Background_change>();
		save = GameObject.Find ("Play Card").GetComponent<Save> ();
		
		backsprite = background_change.background_card;


		if (backsprite == 1) {
			spriteImage = spriteImage1;

		} else if (backsprite == 3) {
			spriteImage = spriteImage2;
			
		} else if (backsprite == 2) {
			spriteImage = spriteImage3;
		} else if (backsprite == 4) {
			spriteImage = spriteImage4;
		} else {
			spriteImage = spriteImage1;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// to check user whether to go on or not
		if (Input.GetKeyDown ("escape") && game_over) {

			if (point > 5) { // if won for the match
				
				background_change.progress=background_change.progress+50; // add progress points for this level ladder
				background_change.win++; // change the random back sprite after last match
				background_change.award7_count++; // win counts that added for achievements
				
			} else {
				
				background_change.lose++; // do the same - but for the lost of match

			}
			
			// to check the remaining achievement level up cases because there is no achievement check for losing teams
			
			if(background_change.award1==0){

				award1_check();
				
			}
			if(background_change.award2==0){
					
				background_change.award2_check();
					
			}
			if(background_change.award3==0){
				
				background_change.award3_check();
				
			}
			if(background_change.award4==0){
				
				background_change.award4_check();
				
			}
			if(background_change.award5==0){
				
				background_change.award5_check();
				
			}
			
			if(background_change.award6==0 && point>5){
				
				background_change.award6_check();
				
			}
			if(background_change.award7==0){
				
				background_change.award7_check();
				
			}
			if(background_change.award8==0){
				
				background_change.award8_check();
				
			}
			if(background_change.award9==0){
				
				background_change.award9_check();
				
			}
			if(background_change.award10==0){
				
				background_change.award10_check();
				
			}
			
			background_change.award_check(); // to check the level award must be found and then change the level and counter only found
			if(!background_change.award_find){ // check the level award not found

				background_change.level_change_check(); // check the level change or not - if changed so no need to unlock decks else unlock decks
				
				if(!background_change.level_changed){
					
					save.on_zero();
					Application.LoadLevel(1);

				}else{
					
					game_over=false;
					
				}
			}else{
				
				game_over = false;
			}
		}


		// change the back sprite
		backsprite = background_change.background_card;
				
		if (backsprite == 1) {
			spriteImage = spriteImage1;

		} else if (backsprite == 3) {
			spriteImage = spriteImage2;
			
		} else if (backsprite == 2) {
			spriteImage = spriteImage3;
		} else if (backsprite == 4) {
			spriteImage = spriteImage4;
		}

		if (point <= 0) { // if negative card [5----9] or points 0

			if (gameObject.name[0] == 'h') { // ad card[5----9] make back image visible, change the sort order acording because it to place under the default card behind
			
				gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1;
				
				GetComponent<SpriteRenderer> ().sprite = spriteImage; // touch the sprite with card image for front one
				
			} else if (gameObject.name[0] == 's') { // for other teams do the revers

				gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;

				GetComponent<SpriteRenderer> ().sprite = defaultsprite;

			}
			
		} else { // if positive card
			
			if (gameObject.name[0] == 'h') {

				gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;

				GetComponent<SpriteRenderer> ().sprite = defaultsprite; // touch the sprite with card image for front one
				
			} else if (gameObject.name[0] == 's') {
				gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1;

				GetComponent<SpriteRenderer> ().sprite = spriteImage; // touch the sprite with card image for front one
				
			}
			
		}
		
		if (point == 0) { // for card [5 - 9] and hidden card

			gameObject.transform.position = new Vector3(pos_x, pos_y, 0); // make the card target position

			gameObject.transform.rotation = Quaternion.Euler(0, 0, 0); // make rotation to normal

		} else if (point < 0) { // for card [5' - 9']

			if (gameObject.name[0] == 'h') { // of negative points cards team will set the card to a point in a horizontal position - similarly vertically
				if(point==-1){
					
					gameObject.transform.position = new Vector3(pos_x+0.1f,pos_y+0.1f, 0);

					gameObject.transform.rotation = Quaternion.Euler(0, 0, 45);
					
				}else if(point==-2){
					
					gameObject.transform.position = new Vector3(pos_x,pos_y+0.35f, 0);

					gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
					
				}else if(point==-3){
					
					gameObject.transform.position = new Vector3(pos_x+0.43f,pos_y, 0);

					gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
					
				}else if(point==-4){
					
					gameObject.transform.position = new Vector3(pos_x,pos_y+0.73f, 0);
					
					gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
					
				}else if(point==-5){
					
					gameObject.transform.position = new Vector3(pos_x+0.3f,pos_y+0.7f, 0);

					gameObject.transform.rotation = Quaternion.Euler(0, 0, 45);
					
				}else if(point==-6){
					
					gameObject.transform.position = new Vector3(pos_x,pos_y+1.1f, 0);
					
					gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
					
				}

			} else { // for other teams cards of negative points position will be similar to point 0 - positive ... because it works like that

				gameObject.transform.position = new Vector3(pos_x,pos_y, 0);
				
				gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
				
			}
			
		} else if (point > 0) {
			
			if (gameObject.name[0] == 's') { // positive point cards team will set the card to a point in a horizontal position - similarly vertically acording to point
			
				if(point==1){
					
					gameObject.transform.position = new Vector3(pos_x+0.1f,pos_y+0.1f, 0);

					gameObject.transform.rotation = Quaternion.Euler(0, 0, 45);
					
				}else if(point==2){
					
					gameObject.transform.position = new Vector3(pos_x,pos_y+0.35f, 0);

					gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
					
				}else if(point==3){
					
					gameObject.transform.position = new Vector3(pos_x+0.43f,pos_y, 0);

					gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
					
				}else if(point==4){
					
					gameObject.transform.position = new Vector3(pos_x,pos_y+0.73f, 0);
					
					gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
					
				}else if(point==5){
					
					gameObject.transform.position = new Vector3(pos_x+0.3f,pos_y+0.7f, 0);

					gameObject.transform.rotation = Quaternion.Euler(0, 0, 45);
					
				}else if(point==6){
					
					gameObject.transform.position = new Vector3(pos_x,pos_y+1.1f, 0);
					
					gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
					
				}
				
			} else { // for other teams cards of positive points position will be similar to point 0 - negative ... because it works like that

				gameObject.transform.position = new Vector3(pos_x,pos_y, 0);
				
				gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
				
			}
			
		}

		// for sound effects of teams

		if(background_change.sound==0){
			GetComponent<AudioSource> ().volume=1;
		}else{
			GetComponent<AudioSource> ().volume=0;
		}

	}
	
	void OnGUI(){


		SW = Screen.width;
		SH = Screen.height;
		
		if(SW < SH){
			SH = Screen.width;
			SW = Screen.height;
		}

		// callbox is the menu reference to control the size of the window on screen creates
		callbox_x1=(4*SW)/13;
		callbox_y1=(17*SH)/73;
		callbox_x2=SW/13;
		callbox_y2=(9*SH)/73;

		// if gained more than 5 points for the team gui window will created 1st one
		// for the window is changed by the bool gui_on
		// but gui_on_single will be booled once the math win by aceive all 10 hands in one go
		// then call these tow functions
		// otherwise do nothing

		if (gui_on) {
			
			card_suffling.window_on=true;
			
			GUI.skin = Menuskin;
			
			GUI.skin.window = card_suffling.Menuskin.window;
			
			Rect windowRect = new Rect(callbox_x1, callbox_y1, callbox_x2*5, callbox_y2*4);
			
			windowRect = GUI.Window(1, windowRect, DoMyWindow, string.Empty);
			
		}
		
		if (gui_on_single) {
			
			card_suffling.window_on=true;
			
			GUI.skin = Menuskin;
			
			GUI.skin.window = card_suffling.Menuskin.window;

			
			Rect windowRect = new Rect(callbox_x1, callbox_y1, callbox_x2*5, callbox_y2*4);
			
			windowRect = GUI.Window(1, windowRect, DoMyWindow3, string.Empty);
			
		}
		
		if (game_over) { // if the game over
			
			GUI.skin = Menuskin2;
			
			Rect windowRect = new Rect(0, 0, SW, SH);
			
			windowRect = GUI.Window(1, windowRect, DoMyWindow2, string.Empty);
		}
	}
	
	void DoMyWindow(int windowID) { // first created gui
		if (sound_play_temp == 0 && card_suffling.max_call <= play.team_1_point) { // first check the you have got more than the call number
			// if so then
			
			GetComponent<AudioSource>().clip = clap; // clip the clap sound
			
			GetComponent<AudioSource>().Play(); // play
			
			GetComponent<AudioSource>().loop = false; // loop false
			
			sound_play_temp=1; // for sound for once
			
		}else if (sound_play_temp == 0 && card_suffling.max_call > play.team_1_point) { // same but for boo sound

			GetComponent<AudioSource>().clip = aah;
			
			GetComponent<AudioSource>().Play();
			
			GetComponent<AudioSource>().loop = false;
			
			sound_play_temp=1;
			
		}
		GUI.skin = Menuskin; // for the font of the text in the gui
		
		GUI.skin.label.fontSize = (int)(SW*0.033f);
		

		if(card_suffling.top_caller==1){
			
			GUI.Label(new Rect(0, callbox_y1*0.06f, callbox_x2*5, callbox_y2), "Top Bidder: "+background_change.player_1_name);
			
		}else if(card_suffling.top_caller==3){
			
			GUI.Label(new Rect(0, callbox_y1*0.06f, callbox_x2*5, callbox_y2), "Top Bidder: "+background_change.player_3_name);
			
		}

		GUI.Label(new Rect(0, callbox_y1*0.3f, callbox_x2*5, callbox_y2), "Top Bid: "+card_suffling.max_call); // to show the player call

		GUI.Label(new Rect(0, callbox_y1*0.55f, callbox_x2*5, callbox_y2), "Points gain: "+play.team_1_point); // to show points gain

		GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*5, callbox_y2), "Opponent gain: "+play.team_2_point); // to show the points gain by other team

		if(play.team_1_point>=28){
			
			GUI.Label(new Rect(0, callbox_y1*1.05f, callbox_x2*5, callbox_y2), "Full Board");
			
		}

		GUI.skin.button = card_suffling.Menuskin.button; // ok button
		
		GUI.skin.button.fontSize = (int)(SW*0.033f);
		
		if (GUI.Button(new Rect(callbox_x1*0.355f, callbox_y1*1.5f, callbox_x2*2, callbox_y2*0.8f), "OK")) { // when the button ok clicked
			gui_on=false; // close the gui
			
			card_suffling.window_on=false;
			
			if(play.team_1_point==28){ // check for full board achievement
				
				play.point_card_control.point ++;
				
				play.point_card_control2.point ++;

				background_change.award8_count ++;

			}
			
			if(point>5 || point <-5){ // if the game over - marked by point higher than 5 or lower than -5
				
				game_over=true; // show the game over gui

			}else{
				
				card_suffling.begin_again(); // otherwise continue the game
				
			}
			
			sound_play_temp=0; // reset for next time
		}
	}
	
	void DoMyWindow3(int windowID) { // for single hand 
		
		if (sound_play_temp == 0 && play.team_2_have==false) { // gui create - check for 0 points then clip in clap sound
			
			GetComponent<AudioSource>().clip = clap;
			
			GetComponent<AudioSource>().Play();
			
			GetComponent<AudioSource>().loop = false;
			
			sound_play_temp=1;
			
		}else if (sound_play_temp == 0 && play.team_2_have==true) { // else boo sound
			
			GetComponent<AudioSource>().clip = aah;
			
			GetComponent<AudioSource>().Play();
			
			GetComponent<AudioSource>().loop = false;
			
			sound_play_temp=1;
			
		}
		GUI.skin = Menuskin;
		
		GUI.skin.label.fontSize = (int)(SW*0.04f);
		
		GUI.Label(new Rect(0, callbox_y1*0.1f, callbox_x2*5, callbox_y2), "Single Hand Play ");
		
		if(play.team_2_have==false){
			
			GUI.Label(new Rect(0, callbox_y1*0.6f, callbox_x2*5, callbox_y2), "WIN");
			
		}else{
			
			GUI.Label(new Rect(0, callbox_y1*0.6f, callbox_x2*5, callbox_y2), "LOSE");
			
		}
		
		GUI.skin.button = card_suffling.Menuskin.button;
		
		GUI.skin.button.fontSize = (int)(SW*0.033f);
		
		if (GUI.Button(new Rect(callbox_x1*0.355f, callbox_y1*1.4f, callbox_x2*2, callbox_y2*0.8f), "OK")) {
			gui_on_single=false;
			play.team_2_have=false;

			if(point>5 || point <-5){ // if game over
				
				game_over=true;
				
			}else{
				
				card_suffling.begin_again();
				
			}
			sound_play_temp=0;
			card_suffling.window_on=false;
		}
	}
	void DoMyWindow2(int windowID) { // game over creations
		
		GUI.skin = Menuskin2; // for the font of the game over
		
		GUI.skin.label.fontSize = (int)(SH*0.2f);
		
		GUI.Label(new Rect(0, SH*0.1f, SW, SH*0.2f), "Game Over");
		
		GUI.skin.label.fontSize = (int)(SH*0.15f);
		
		if(point>5){ // gui for display either you are won or lost the match
			
			if(sound_play_temp==0){
				
				GetComponent<AudioSource>().clip = win; // play sound when you win match by clip sound
				
				GetComponent<AudioSource>().Play();
				
				GetComponent<AudioSource>().loop = false;
				
			}
			sound_play_temp=1;
			
			GUI.Label(new Rect(0, SH*0.3f, SW, SH*0.2f), "Winner");
			
		}else{
			
			if(sound_play_temp==0){
				
				GetComponent<AudioSource>().clip = lose; // play sound when you lose match by clip sound
				
				GetComponent<AudioSource>().Play();
				
				GetComponent<AudioSource>().loop = false;
				
			}
			sound_play_temp=1;
			
			GUI.Label(new Rect(0, SH*0.3f, SW, SH*0.2f), "Loser");
			
		}
		
		GUI.skin.button.fontSize = (int)(SH*0.1f); // for the next and achievement and leader button
		
		if (GUI.Button(new Rect(SW*0.4f, SH*0.7f, SW*0.2f, SH*0.2f), "Next")) { // if the next button clicked
			
			AdMenu.Instance.ShowInterstitial();
			
			if(point>5){ // if won - only the win team changes back sprite each match won
				
				background_change.progress=background_change.progress+50;
				
				background_change.win++;
				
				background_change.award7_count++;
				
			}else{
				
				background_change.lose++; // only the lost team counts the lose points - nothing happen
				
			}
			
			// same to above game over conditions
			if(background_change.award1==0){
				
				award1_check();
				
			}
			if(background_change.award2==0){
					
				background_change.award2_check();
					
			}
			if(background_change.award3==0){
				
				background_change.award3_check();
				
			}
			if(background_change.award4==0){
				
				background_change.award4_check();
				
			}
			if(background_change.award5==0){
				
				background_change.award5_check();
				
			}
			
			if(background_change.award6==0 && point>5){
				
				background_change.award6_check();
				
			}
			if(background_change.award7==0){
				background_change.award7_check();
			}
			if(background_change.award8==0){
				
				background_change.award8_check();
				
			}
			if(background_change.award9 == 0){
				
				background_change.award9_check();
				
			}
			if(background_change.award10 == 0){
				
				background_change.award10_check();
				
			}
			
			background_change.award_check();
			if(!background_change.award_find){
				
				background_change.level_change_check();
				
				if(!background_change.level_changed){
					
					save.on_zero();
					Application.LoadLevel(1);

				}else{
					
					game_over=false;
					
				}
			}else{
				
				game_over = false;
			}
			
		}

			if (GUI.Button(new Rect(SW*0.1f, SH*0.7f, SW*0.2f, SH*0.2f), string.Empty, background_change.gui_lboard)) { // if the leader clicked display the achievements
				
				background_change.leaderboard = true;
				
			}
			if (GUI.Button(new Rect(SW*0.7f, SH*0.7f, SW*0.2f, SH*0.2f), string.Empty, background_change.gui_aments)) { // if the Achievements clicked display the achievements
				
				background_change.achivement = true;
				
			}
		
		
	}

	void award1_check(){ // achievements goes with the card play number for the player
		
		if(point>5){
			
			background_change.award1=1;
			
		}
	}

}
