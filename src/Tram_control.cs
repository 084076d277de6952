/*
 * Drives a sprite that stands for the trump: it shows the card back until the trump is revealed,
 * then the suit picture from the current deck. Each Update rereads the deck and back choices from
 * Background_change, writes the human's pick into card_suffling.final_tram when player 1 is the
 * top caller, and sets the SpriteRenderer. OnGUI draws the four-suit and seventh-card panel while
 * temp is set, and a paused warning window while halt is false. A click either reveals the trump,
 * raises that warning, or defers to play.tram_play_check(), depending on the Play and
 * Card_suffling state.
 */
using UnityEngine;


public class Tram_control : MonoBehaviour {

	/// <summary>
	/// Overwritten in Start by the components on the "Play Card" object, so values set in the
	/// Inspector don't last.
	/// </summary>
	public Card_suffling card_suffling;
	public Play play;
	public Background_change background_change;

	public GUISkin Menuskin;
	/// <summary>
	/// Per-suit button skins: 1-4 for deck choice 1 or any other value, 5-8 for deck 2, 9-12 for
	/// deck 3, 13-16 for deck 4, each in club, diamond, heart, spade order.
	/// </summary>
	public GUISkin skin1, skin2, skin3, skin4, skin5, skin6, skin7, skin8;
	public GUISkin skin9, skin10, skin11, skin12, skin13, skin14, skin15, skin16;
	
	public GUIStyle gui_wrong2;
	

	public AudioClip no;
	/// <summary>
	/// 0 until the warning sound has played for the current warning, then 1; reset whenever the
	/// warning closes.
	/// </summary>
	public int sound_play_temp=0;
	
	public Sprite defaultsprite;
	
	/// <summary>
	/// Copied from background_change.background_card; values 1, 2, 3, 4 select spriteImage1,
	/// spriteImage3, spriteImage2, spriteImage4.
	/// </summary>
	public int backsprite;
	public Sprite spriteImage1,spriteImage2,spriteImage3,spriteImage4;
	

	/// <summary>
	/// Warning window geometry, recomputed on every OnGUI call from the landscape screen size.
	/// </summary>
	public int callbox_x1,callbox_y1,callbox_x2,callbox_y2;

	
	/*------------sprite of cards------------ */
	
	public Sprite sprite_club, sprite_diamond, sprite_heart, sprite_spade, sprite_club2, sprite_diamond2, sprite_heart2, sprite_spade2;
	public Sprite sprite_club3, sprite_diamond3, sprite_heart3, sprite_spade3, sprite_club4, sprite_diamond4;
	public Sprite sprite_heart4, sprite_spade4;
	/// <summary>
	/// Copies of the Inspector's first suit set, taken before any deck swap overwrites sprite_club
	/// and the others, so Update can switch back to them.
	/// </summary>
	public Sprite sprite_club_temp, sprite_diamond_temp, sprite_heart_temp, sprite_spade_temp;
	
	public Sprite tram_sprite; // For displaying your tram_selection
	
	
	/// <summary>
	/// When true the renderer shows tram_sprite instead of the card back.
	/// </summary>
	public bool show_tram = false;
	/// <summary>
	/// Gate for the trump selection panel; each choice button clears it, which closes the panel.
	/// </summary>
	public bool temp=false;


	/// <summary>
	/// True normally; false while the wrong-move warning is pending, which together with a zero
	/// time scale makes OnGUI draw the window.
	/// </summary>
	public bool halt=true;
	/// <summary>
	/// Human's suit pick: 1 club, 2 diamond, 3 heart, 4 spade; while it is still 0, Update leaves
	/// final_tram alone.
	/// </summary>
	public int tramcode_by_you;
	public bool hold=false;
	
	public bool tram_show_by_you = false;
	/// <summary>
	/// Set by the seventh-card button; tramcode_by_you stays as it was.
	/// </summary>
	public bool seven_tram=false;
	
	/// <summary>
	/// OnGUI overwrites these so that SW is the longer screen side.
	/// </summary>
	int SW, SH;

	
	
	GUIStyle guistyle1;
	/*----------------START------------*/
	
	// Use this for initialization
	void Start () {

		SW=Screen.width;  SH=Screen.height;
		
		card_suffling = GameObject.Find ("Play Card").GetComponent<Card_suffling>();
		play = GameObject.Find ("Play Card").GetComponent<Play>();
		
		background_change = GameObject.Find ("Background").GetComponent<Background_change>();
		backsprite = background_change.background_card;
		
		// Values 2 and 3 map to spriteImage3 and spriteImage2; any unknown value falls back to
		// spriteImage1.
		if (backsprite == 1) {
			defaultsprite = spriteImage1;
		} else if (backsprite == 3) {
			defaultsprite = spriteImage2;
		} else if (backsprite == 2) {
			defaultsprite = spriteImage3;
		} else if (backsprite == 4) {
			defaultsprite = spriteImage4;
		} else 
		{
			defaultsprite = spriteImage1;
		}	
		
		// Must run before the swap below, otherwise the temps would hold the chosen deck instead
		// of the defaults.
		sprite_club_temp = sprite_club;
		sprite_diamond_temp =sprite_diamond;
		sprite_heart_temp =sprite_heart;
		sprite_spade_temp = sprite_spade;
		if (background_change.card_deck_choice==2)
		{
			sprite_club = sprite_club2;
			sprite_diamond = sprite_diamond2;
			sprite_heart = sprite_heart2;
			sprite_spade = sprite_spade2;
		}
		else if (background_change.card_deck_choice==3)
		{
			 sprite_club=sprite_club3;
			 sprite_diamond=sprite_diamond3;
			 sprite_heart= sprite_heart3;
			 sprite_spade = sprite_spade3;
		}
		else if (background_change.card_deck_choice==4)
		{
			 sprite_club =sprite_club4;
			 sprite_diamond=sprite_diamond4;
			 sprite_heart=sprite_heart4;
			 sprite_spade=sprite_spade4;
		}
	}/*-------------start end------------*/
	
	// Update is called once per frame
	/*-----------update---------------*/
	void Update () {

		// Rerun every frame so a deck change made during play takes effect at once; the else
		// branch restores the defaults saved in Start.
		if (background_change.card_deck_choice==2)
		{
			sprite_club = sprite_club2;
			sprite_diamond = sprite_diamond2;
			sprite_heart = sprite_heart2;
			sprite_spade = sprite_spade2;
		}
		else if (background_change.card_deck_choice==3)
		{
			 sprite_club=sprite_club3;
			 sprite_diamond=sprite_diamond3;
			 sprite_heart= sprite_heart3;
			 sprite_spade = sprite_spade3;
		}
		else if (background_change.card_deck_choice==4)
		{
			 sprite_club =sprite_club4;
			 sprite_diamond=sprite_diamond4;
			 sprite_heart=sprite_heart4;
			 sprite_spade=sprite_spade4;
		} else
		{
			sprite_club =sprite_club_temp;
			 sprite_diamond = sprite_diamond_temp;
			 sprite_heart = sprite_heart_temp;
			 sprite_spade = sprite_spade_temp;
		}

		// Values of final_tram outside 1-4 leave tram_sprite as it was.
		if (show_tram == true) {
			if (card_suffling.final_tram ==1)
				{tram_sprite = sprite_club;} 
			else if (card_suffling.final_tram ==2)
				{tram_sprite = sprite_diamond;} 
			else if (card_suffling.final_tram ==3)
				{tram_sprite = sprite_heart;} 
			else if (card_suffling.final_tram ==4)
					{tram_sprite = sprite_spade;} 
		}
		

		if (Input.GetKeyDown(KeyCode.Escape)){
			// Escape hides a pending warning, since OnGUI draws it only while halt is false, resets
			// the sound guard for the next one and resumes the game, as OK does.
			if (halt == false)
			{	
				halt = true;
				sound_play_temp = 0;
				hold=true;
				Time.timeScale = 1; card_suffling.window_on = false;
			}
		}
		
		backsprite = background_change.background_card;
		// Unlike Start, an unknown value keeps the previous back instead of falling back to
		// spriteImage1.
		if (backsprite == 1) {
			defaultsprite = spriteImage1;
		} else if (backsprite == 3) {
			defaultsprite = spriteImage2;
		} else if (backsprite == 2) {
			defaultsprite = spriteImage3;
		} else if (backsprite == 4) {
			defaultsprite = spriteImage4;
		}

		
		
		
		// While this is set, show_tram is forced false every frame, so tram_sprite is only
		// prepared here and the back stays visible.
		if (card_suffling.second_divition == true)
			{
				show_tram =false;
				if ((card_suffling.top_caller == 2)||(card_suffling.top_caller == 3)||(card_suffling.top_caller == 4))
				{
					if (card_suffling.final_tram ==1)
					{tram_sprite = sprite_club;} 
					else if (card_suffling.final_tram ==2)
					{tram_sprite = sprite_diamond;} 
					else if (card_suffling.final_tram ==3)
					{tram_sprite = sprite_heart;} 
					else if (card_suffling.final_tram ==4)
						{tram_sprite = sprite_spade;} 
				}
				// Player 1 is the human; the pick is written back every frame, so pressing Heart
				// makes tramcode_by_you 3 and final_tram 3 on the next Update.
				if (card_suffling.top_caller == 1)
				{
					if (tramcode_by_you == 1) // clubs
					{
						 tram_sprite = sprite_club;
						card_suffling.final_tram =1;
					}
					else if (tramcode_by_you == 2) // diamond
					{
						 tram_sprite = sprite_diamond;
						card_suffling.final_tram =2;
					}
					else if (tramcode_by_you == 3) // heart
					{
						 tram_sprite = sprite_heart;
						card_suffling.final_tram =3;
					}
					else if (tramcode_by_you == 4) // spade
					{
						 tram_sprite = sprite_spade;
						card_suffling.final_tram =4;
					}
				}
			
			}
		
		// Runs last so the renderer reflects every change to show_tram and tram_sprite made above
		// in the same frame.
		if (show_tram == true) {
			GetComponent<SpriteRenderer>().sprite = tram_sprite; 		
		} else if (show_tram == false) {
			GetComponent<SpriteRenderer>().sprite = defaultsprite;
		}
		
		

	}/*---------update finished--------------*/

	/*--------------onmousedown-------------------*/
	void OnMouseDown () {

		// Clicks are ignored while the game is paused, e.g. while the warning window is up.
		if(Time.timeScale != 0) {
			// condition of showing the gui of tram selection
		if (card_suffling.game_on==true&&show_tram==false && play.current_player == 1 && play.no_of_play == 0 && play.play_again == true ) {
			// With no_of_play at 0 a click on the hidden trump is refused; clearing halt raises
			// the warning below.
			halt = false;  
		}
		else if (card_suffling.game_on==true&&show_tram==false && play.current_player == 1 && play.play_again == true )
		{
			
			// On other turns Play decides; only if halt is still true after the call is the reveal
			// recorded as the human's.
			play.tram_play_check();
			if (halt == true)
			{tram_show_by_you=true;}		
		}
		
		// Pausing here lets OnGUI open the warning, which needs both a zero time scale and halt
		// false.
		if (halt ==false)
		{
			Time.timeScale = 0;}

		// condition of showing 7'th card tram
		if (card_suffling.game_on==true&&show_tram==false&&play.current_player ==1 && play.how_many_times == 7)
			{
				// When how_many_times is 7 the trump is revealed with no warning check.
				show_tram = true;
			}
		}
		
	}

	
	// drawning the shwoing tram selection gui
	void OnGUI(){

		SW=Screen.width;	
		SH=Screen.height;
		// Swap so SW is always the long side; a 1080x1920 portrait screen gives SW 1920 and SH
		// 1080.
		if (SW<SH){
				SH = Screen.width;	
				SW=Screen.height;
			}
		
		// Integer division: with SW 1920 and SH 1080, x1 is 590, y1 251, x2 147, y2 133, so the
		// window is 735 by 532 at (590, 251).
		callbox_x1 = 4*SW/13;
		callbox_y1=17*SH/73;
		callbox_x2 = SW/13;
		callbox_y2= 9*SH/73;
		
		

		// The panel only appears when the human is top caller, second_divition is on, temp is set
		// and the menu is closed.
		if ((background_change.button_menu_click == false)&&(card_suffling.top_caller == 1)&&(temp==true)&&card_suffling.second_divition==true) {
			// With SW 1920, 10*SW/273 gives a font size of 70.
			GUI.skin = Menuskin;   GUI.skin.box.fontSize = 10*SW/273;
			GUI.Box (new Rect ((SW)*0.355f,(SH)*0.25f,(SW)*0.27f,(SH)*0.45f), "");
			card_suffling.gui_uper.fontSize = 10*SW/273;
			GUI.Button (new Rect ((SW)*0.355f,(SH)*0.25f,(SW)*0.27f,(SH)*0.11f), "Set Trump",card_suffling.gui_uper);
			
			


			
			/* /--------selection of radio buttons-----/*/
			/* these sets of radio buttons will be enabled only when top caller is one */		if(background_change.card_deck_choice==2)
						GUI.skin = skin5;
						else if(background_change.card_deck_choice==3)
						GUI.skin = skin9;
						else if(background_change.card_deck_choice==4)
						GUI.skin = skin13;
						else GUI.skin = skin1;	
			
			
							/*  club tram selection button */
							if (GUI.Button (new Rect ((SW)*0.356f,(SH)*0.36f,(SW)*0.085f,(SH)*0.17f),"Club")) {
									// Clearing temp hides the panel on the next OnGUI pass and
									// Update then copies the pick into final_tram; the font size
									// set right after drawing changes this skin from the next pass
									// on.
									tramcode_by_you=1; temp=false;
							}GUI.skin.button.fontSize = 4*SW/273;	
						
						
		
							if(background_change.card_deck_choice==2)
						GUI.skin = skin6;
						else if(background_change.card_deck_choice==3)
						GUI.skin = skin10;
						else if(background_change.card_deck_choice==4)
						GUI.skin = skin14;
						else GUI.skin = skin2;	
						
						
							/* diamond tram selction button*/
							if (GUI.Button (new Rect ((SW)*0.44f,(SH)*0.36f,(SW)*0.085f,(SH)*0.17f),"Diamond")) {
									tramcode_by_you=2; temp=false;
							}GUI.skin.button.fontSize = 4*SW/273;	
						
						
		
							if(background_change.card_deck_choice==2)
						GUI.skin = skin7;
						else if(background_change.card_deck_choice==3)
						GUI.skin = skin11;
						else if(background_change.card_deck_choice==4)
						GUI.skin = skin15;
						else GUI.skin = skin3;	
						
						
							/* heart tram selction button */
							if (GUI.Button (new Rect ((SW)*0.356f,(SH)*0.53f,(SW)*0.085f,(SH)*0.17f),"Heart")) {
									tramcode_by_you=3; temp=false;
							}GUI.skin.button.fontSize = 4*SW/273;	
						
						
						
							
		
		
							if(background_change.card_deck_choice==2)
						GUI.skin = skin8;
						else if(background_change.card_deck_choice==3)
						GUI.skin = skin12;
						else if(background_change.card_deck_choice==4)
						GUI.skin = skin16;
						else GUI.skin = skin4;	
						
						
							/* spade tram selction button */
					
							if (GUI.Button (new Rect ((SW)*0.44f,(SH)*0.53f,(SW)*0.085f,(SH)*0.17f),"Spade")) {
									tramcode_by_you=4; temp=false;
							}GUI.skin.button.fontSize = 4*SW/273;	
		
		
		GUI.skin = Menuskin;	GUI.skin.button.fontSize = 6*SW/273;

		/* seven cards tram button */
		if (GUI.Button (new Rect ((SW)*0.525f,(SH)*0.36f,(SW)*0.1f,(SH)*0.34f),"7'th\nCard\nTrump")) {
									// Leaves tramcode_by_you untouched, so Update does not change
									// final_tram because of this choice.
									seven_tram=true; temp=false;
							}
		}
		
		if (Time.timeScale == 0 &&halt==false) {
			// Set while the warning is shown; the OK button clears it.
			card_suffling.window_on=true;
			GUI.skin = Menuskin;
				
			Rect windowRect1 = new Rect (callbox_x1,callbox_y1,callbox_x2*5,callbox_y2*4);
			// The window uses id 1; the returned rect is only kept for this call, so each pass
			// redraws it at the computed place.
			windowRect1 = GUI.Window (1, windowRect1, DoMyWindow, "");
		}
	}
	
	void DoMyWindow (int windowID) {
		// OnGUI runs several times per frame, so this guard plays the clip only once per warning.
		if(sound_play_temp==0)
		{
			GetComponent<AudioSource>().clip = no; GetComponent<AudioSource>().Play(); GetComponent<AudioSource>().loop = false;
			sound_play_temp=1;
		}
		
		GUI.skin = Menuskin; GUI.skin.label.fontSize = (int)(SW*0.04f);
		// Positions are relative to the window and reuse the callbox numbers as a scale.
		GUI.Label (new Rect (callbox_x1*0.14f,callbox_y1,callbox_x2*1.5f,callbox_y2*1.5f),"",gui_wrong2);
		GUI.Label (new Rect (0,callbox_y1*0.01f,callbox_x2*5,callbox_y2*1.6f),"Wrong Move");
		GUI.skin.label.fontSize = (int)(SW*0.03f);
		GUI.Label (new Rect (callbox_x1*0.16f,callbox_y1*0.25f,callbox_x2*5,callbox_y2*2.5f),"You can't know\n the trump now");
		
		GUI.skin.button.fontSize = (int)(SW*0.033f);
		if (GUI.Button (new Rect (callbox_x1*0.6f,callbox_y1*1.35f,callbox_x2*1.5f,callbox_y2),"OK")) {
			// Resumes the clock, clears the warning state and rearms the sound, so clicks work
			// again and a later warning plays its clip.
			Time.timeScale = 1;
			halt = true;
			sound_play_temp = 0;
			card_suffling.window_on=false;
		}
		
	}
}
