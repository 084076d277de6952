/*
 * Runs the in-game board screen of a four-seat card game. Start restores saved preferences and
 * progress from PlayerPrefs, applies the board sprite and sound volume, and looks up sibling game
 * objects by name. Each Update writes the counters back to PlayerPrefs and derives the level, its
 * name, the fraction of the level completed and a combined rating from the progress total. OnGUI
 * draws the seat names and corner buttons and, driven by shared bool flags, full-screen windows
 * for the menu, settings, appearance, statistics, help, level-up and award notices. Level and
 * award flags use 0 for not reached, 1 for reached but not yet announced and 2 for announced; the
 * check methods promote 1 to 2 and raise the popups, whose Next button or Escape key leaves for
 * scene 1.
 */
using UnityEngine;

/// <summary>
/// Needs a SpriteRenderer and an AudioSource on the same object. Start and the appearance window
/// set the board sprite on the renderer, and the audio source plays the warning clip and is muted
/// or unmuted together with the other three sources.
/// </summary>
public class Background_change : MonoBehaviour {
	public GUISkin Menuskin6;
	public GUISkin Menuskin7;
	public GUISkin Menuskin8;
	public GUISkin Menuskin9;
	public GUISkin Menuskin10;
	public GUISkin Menuskin11;
	public Sprite Board_Black;
	public Sprite Board_Blue;
	public Sprite Board_Red;
	public Sprite Board_wood;
	public string player_1_name, player_2_name, player_3_name, player_4_name;
	/// <summary>
	/// Board background choice: 1 wood, 2 black, 3 blue, 4 red. Start shows wood for any other
	/// value.
	/// </summary>
	public int background = 1;
	/// <summary>
	/// Card back choice 1 to 4, only stored here and in PlayerPrefs; this class draws nothing from
	/// it.
	/// </summary>
	public int background_card = 1;
	public int card_deck_choice = 1;
	/// <summary>
	/// Flags that OnGUI reads to decide which full-screen window to draw, and that Update reads to
	/// decide what Escape closes.
	/// </summary>
	public bool button_menu_click, button_newgame_click, settings_game, appearance, statistics, help,on_menu,leaderboard,achivement;
	public Card_suffling card_suffling;
	public Tram_control tram_control;
	public Play play;
	public Save save;
	public Emotion_2 emotion_2;
	public Emotion_3 emotion_3;
	public Emotion_4 emotion_4;
	public AudioClip warning;
	public Texture2D Empty, Full;
	/// <summary>
	/// 0 means audible (volume 1); any other value means muted (volume 0).
	/// </summary>
	public int sound = 1;
	/// <summary>
	/// score is the fraction of the current level's progress band already covered; compare_score is
	/// the rating shown in the statistics window.
	/// </summary>
	public float score, compare_score;
	/// <summary>
	/// progress is the running points total that decides the level; win and lose are match counts.
	/// </summary>
	public int progress,win = 0,lose = 0;
	public int no_of_award;
	public int level = 1;
	/// <summary>
	/// One flag per level from 2 to 15: 0 not reached, 1 reached but not announced, 2 announced by
	/// level_change_check.
	/// </summary>
	public int level2,level3,level4,level5,level6,level7,level8,level9,level10,level11,level12,level13,level14,level15;
	public string level_name = "Amature";
	public bool level_changed;
	public int changed_level;
	/// <summary>
	/// Award flags with the same 0/1/2 meaning as the level flags. The awardN_check methods set 1,
	/// and award_check moves 1 to 2.
	/// </summary>
	public int award1,award2,award3,award4,award5,award6,award7,award8,award9,award10 = 0;
	public bool award_find;
	public int find_award;
	/// <summary>
	/// Counters compared by the award checks. Only the 2, 3, 4, 7 and 8 counts are loaded and saved
	/// by this class.
	/// </summary>
	public int award2_count,award3_count,award4_count,award6_count,award7_count,award8_count,award9_count;
	public GUIStyle guicongra,guistyle2,guistyle3,guistyle4,guistyle5,guistyle6,guistyle8,guistyle21,guistyle22,guistyle23,guistyle24,guistyle25,guistyle26,guistyle27,guistyle28,guistyle29,guistyle30,guistyle31,guistyle32,gui2,gui3,gui4,model_1,model_2,model_3,model_4,model_5,model_6,model_7,model_8,model_9,gui_lboard,gui_aments;
	public GUIStyle SoundOn,SoundOff,HelpIcon,QuitIcon,MenuIcon,NewgIcon;
	/// <summary>
	/// Screen size in pixels, recomputed in OnGUI so that SW is the longer side. All layout rects
	/// are fractions of these.
	/// </summary>
	private int SW,SH;
	void Start () {
		SW = Screen.width;
		SH = Screen.height;
		// PlayerPrefs.GetInt returns 0 for a key never saved, so 0 is read as "no choice yet" and
		// replaced by the default 1. background and background_card get the same treatment below.
		card_deck_choice = PlayerPrefs.GetInt ("Card_deck_choice");
		if (card_deck_choice == 0) {
			card_deck_choice = 1;
		}

		award2_count = PlayerPrefs.GetInt ("Award2_count");
		award3_count = PlayerPrefs.GetInt ("Award3_count");
		award4_count = PlayerPrefs.GetInt ("Award4_count");
		award7_count = PlayerPrefs.GetInt ("Award7_count");
		award8_count = PlayerPrefs.GetInt ("Award8_count");

		level2 = PlayerPrefs.GetInt ("Level2");
		level3 = PlayerPrefs.GetInt ("Level3");
		level4 = PlayerPrefs.GetInt ("Level4");
		level5 = PlayerPrefs.GetInt ("Level5");
		level6 = PlayerPrefs.GetInt ("Level6");
		level7 = PlayerPrefs.GetInt ("Level7");
		level8 = PlayerPrefs.GetInt ("Level8");
		level9 = PlayerPrefs.GetInt ("Level9");
		level10 = PlayerPrefs.GetInt ("Level10");
		level11 = PlayerPrefs.GetInt ("Level11");
		level12 = PlayerPrefs.GetInt ("Level12");
		level13 = PlayerPrefs.GetInt ("Level13");
		level14 = PlayerPrefs.GetInt ("Level14");
		level15 = PlayerPrefs.GetInt ("Level15");
		award1 = PlayerPrefs.GetInt ("Award1");
		award2 = PlayerPrefs.GetInt ("Award2");
		award3 = PlayerPrefs.GetInt ("Award3");
		award4 = PlayerPrefs.GetInt ("Award4");
		award5 = PlayerPrefs.GetInt ("Award5");
		award6 = PlayerPrefs.GetInt ("Award6");
		award7 = PlayerPrefs.GetInt ("Award7");
		award8 = PlayerPrefs.GetInt ("Award8");
		award9 = PlayerPrefs.GetInt ("Award9");
		award10 = PlayerPrefs.GetInt ("Award10");
		win = PlayerPrefs.GetInt ("Win");
		lose = PlayerPrefs.GetInt ("Lose");
		progress = PlayerPrefs.GetInt ("Save_progress");
		no_of_award = PlayerPrefs.GetInt ("No_of_award");
		background = PlayerPrefs.GetInt ("Background");
		background_card = PlayerPrefs.GetInt ("Background_card");
		if (background_card == 0){
			background_card = 1;
		}
		if (background == 0) {
			background = 1;
		}
		 // GetString returns an empty string for a missing key; empty names are replaced by
		 // compass-point defaults further down.
		 player_1_name = PlayerPrefs.GetString ("Player1");
		 player_2_name = PlayerPrefs.GetString ("Player2");
		 player_3_name = PlayerPrefs.GetString ("Player3");
		 player_4_name = PlayerPrefs.GetString ("Player4");
		// sound has no fallback: a missing key reads as 0, which the volume code below treats as
		// sound on.
		sound = PlayerPrefs.GetInt ("Sound");

		// Maps the saved background number to a sprite; values outside 1 to 4 fall back to the
		// wood board.
		if (background == 1) {
			GetComponent<SpriteRenderer> ().sprite = Board_wood;
		} else if (background == 2) {
			GetComponent<SpriteRenderer> ().sprite = Board_Black;
		} else if (background == 3) {
			GetComponent<SpriteRenderer> ().sprite = Board_Blue;
		} else if (background == 4) {
			GetComponent<SpriteRenderer> ().sprite = Board_Red;
		} else {
			GetComponent<SpriteRenderer> ().sprite = Board_wood;
		}
		if (player_1_name == string.Empty) {
			player_1_name = "East";
		}
		if (player_2_name == string.Empty) {
			player_2_name = "North";
		}
		if (player_3_name == string.Empty) {
			player_3_name = "West";
		}
		if (player_4_name == string.Empty) {
			player_4_name = "South";
		}
		// These lookups need objects with exactly these names in the scene, carrying these
		// components; Play Card supplies three of them. Every later use of card_suffling,
		// tram_control, play, save and the emotion models depends on this having run.
		card_suffling = GameObject.Find ("Play Card").GetComponent<Card_suffling>();
		tram_control = GameObject.Find ("Tram Card").GetComponent<Tram_control>();
		play = GameObject.Find ("Play Card").GetComponent<Play>();
		save = GameObject.Find ("Play Card").GetComponent<Save>();
		emotion_2 = GameObject.Find ("zpmodel-2").GetComponent<Emotion_2>();
		emotion_3 = GameObject.Find ("zpmodel-3").GetComponent<Emotion_3>();
		emotion_4 = GameObject.Find ("zpmodel-4").GetComponent<Emotion_4>();


		// Sound 0 sets all four audio sources to full volume, and anything else silences them. The
		// same four sources are switched together wherever sound changes.
		if (sound == 0) {
			card_suffling.GetComponent<AudioSource> ().volume = 1f;
			tram_control.GetComponent<AudioSource>().volume = 1f;
			play.GetComponent<AudioSource> ().volume = 1f;
			GetComponent<AudioSource> ().volume = 1f;
		} else {
			card_suffling.GetComponent<AudioSource> ().volume = 0f;
			tram_control.GetComponent<AudioSource>().volume = 0f;
			play.GetComponent<AudioSource> ().volume = 0f;
			GetComponent<AudioSource> ().volume = 0f;
		}
	}
	void Update () {
		// Escape is handled in priority order: award popup first, then the level-up popup, then
		// whichever submenu is open, and last the main menu, so one press closes only one thing.
		// With the award popup up, Escape behaves like its Next button. It loads scene 1 unless a
		// level-up is still pending, in which case it only hides the award popup so the level
		// window appears.
		if (Input.GetKeyDown ("escape")  &&award_find == true) {
			level_change_check();
			if(level_changed == false){
				save.on_zero ();
				Application.LoadLevel (1);
			}else {
				award_find = false;
			}
		} else if(Input.GetKeyDown ("escape")  && level_changed == true ){
			save.on_zero ();
			Application.LoadLevel (1);
		}else if(Input.GetKeyDown ("escape")  &&settings_game == true){
			settings_game = false;
		}else if(Input.GetKeyDown ("escape")  &&appearance == true){
			appearance = false;
		}else if(Input.GetKeyDown ("escape")  &&statistics == true){
			statistics = false;
		}else if(Input.GetKeyDown ("escape")  &&help == true){
			help = false;
		}else if(Input.GetKeyDown ("escape") && on_menu == true){
			button_menu_click = false;
			on_menu = false;
			Time.timeScale = 1;
		}
		//card_deck_choice
		PlayerPrefs.SetInt ("Card_deck_choice", card_deck_choice);

		PlayerPrefs.SetInt ("Award2_count", award2_count);
		PlayerPrefs.SetInt ("Award3_count", award3_count);
		PlayerPrefs.SetInt ("Award4_count", award4_count);
		PlayerPrefs.SetInt ("Award7_count", award7_count);
		PlayerPrefs.SetInt ("Award8_count", award8_count);

		PlayerPrefs.SetInt ("Level2", level2);
		PlayerPrefs.SetInt ("Level3", level3);
		PlayerPrefs.SetInt ("Level4", level4);
		PlayerPrefs.SetInt ("Level5", level5);
		PlayerPrefs.SetInt ("Level6", level6);
		PlayerPrefs.SetInt ("Level7", level7);
		PlayerPrefs.SetInt ("Level8", level8);
		PlayerPrefs.SetInt ("Level9", level9);
		PlayerPrefs.SetInt ("Level10", level10);
		PlayerPrefs.SetInt ("Level11", level11);
		PlayerPrefs.SetInt ("Level12", level12);
		PlayerPrefs.SetInt ("Level13", level13);
		PlayerPrefs.SetInt ("Level14", level14);
		PlayerPrefs.SetInt ("Level15", level15);

		PlayerPrefs.SetInt ("Award1", award1);
		PlayerPrefs.SetInt ("Award2", award2);
		PlayerPrefs.SetInt ("Award3", award3);
		PlayerPrefs.SetInt ("Award4", award4);
		PlayerPrefs.SetInt ("Award5", award5);
		PlayerPrefs.SetInt ("Award6", award6);
		PlayerPrefs.SetInt ("Award7", award7);
		PlayerPrefs.SetInt ("Award8", award8);
		PlayerPrefs.SetInt ("Award9", award9);
		PlayerPrefs.SetInt ("Award10", award10);

		PlayerPrefs.SetInt ("Win", win);
		PlayerPrefs.SetInt ("Lose", lose);
		PlayerPrefs.SetInt ("Save_progress", progress);
		// Level bands by progress: below 200 is level 1, then boundaries at 200, 500, 1000, 2000,
		// 5000 and so on, each decade split 1-2-5, up to 5000000 and beyond for level 15. For
		// example, progress 750 falls in 500 to 999 and gives level 3. The lower check in each
		// branch is already implied by the earlier branches failing.
		if (progress < 200) {
			level = 1;
		} else if (progress >= 200 && progress < 500) {
			level = 2;
		} else if (progress >= 500 && progress < 1000) {
			level = 3;	
		} else if (progress >= 1000 && progress < 2000) {
			level = 4;
		} else if (progress >= 2000 && progress < 5000) {
			level = 5;
		} else if (progress >= 5000 && progress < 10000) {
			level = 6;
		} else if (progress >= 10000 && progress < 20000) {
			level = 7;
		} else if (progress >= 20000 && progress < 50000) {
			level = 8;
		} else if (progress >= 50000 && progress < 100000) {
			level = 9;	
		} else if (progress >= 100000 && progress < 200000) {
			level = 10;
		} else if (progress >= 200000 && progress < 500000) {
			level = 11;
		} else if (progress >= 500000 && progress < 1000000) {
			level = 12;
		} else if (progress >= 1000000 && progress < 2000000) {
			level = 13;
		} else if (progress >= 2000000 && progress < 5000000) {
			level = 14;
		} else if (progress >= 5000000) {
			level = 15;
		}

		// For the current level, marks its flag as reached (0 becomes 1, leaving 1 or 2 alone) and
		// sets its name. It then sets score to how far progress is through the band: (progress
		// minus band start) divided by band width. Progress 750 at level 3 gives (750 - 500) / 500
		// = 0.5. Level 15 has no upper bound, so its score can exceed 1.
		if (level == 1) {
			level_name = "Amature";
			score = progress / 200.0f;
		} else if (level == 2) {
			if(level2 == 0){
				level2 = 1;
			}
			level_name = "Veteran";
			score = (progress - 200) / 300.0f;	
		} else if (level == 3) {
			if(level3 == 0){
				level3 = 1;
			}
			level_name = "Warrior";
			score = (progress - 500) / 500.0f;
		} else if (level == 4) {
			if(level4 == 0){
				level4 = 1;
			}
			level_name = "Hero";
			score = (progress - 1000) / 1000.0f;
		} else if (level == 5) {
			if(level5 == 0){
				level5 = 1;
			}
			level_name = "Myrmidon";
			score = (progress - 2000) / 3000.0f;
		} else if (level == 6) {
			if(level6 == 0){
				level6 = 1;
			}
			level_name = "Champion";
			score = (progress - 5000) / 5000.0f;	
		} else if (level == 7) {
			if(level7 == 0){
				level7 = 1;
			}
			level_name = "Superhero";
			score = (progress - 10000) / 10000.0f;
		} else if (level == 8) {
			if(level8 == 0){
				level8 = 1;
			}
			level_name = "Gladiator";
			score = (progress - 20000) / 30000.0f;
		} else if (level == 9) {
			if(level9 == 0){
				level9 = 1;
			}
			level_name = "Knight";
			score = (progress - 50000) / 50000.0f;	
		} else if (level == 10) {
			if(level10 == 0){
				level10 = 1;
			}
			level_name = "Lord";
			score = (progress - 100000) / 100000.0f;
		} else if (level == 11) {
			if(level11 == 0){
				level11 = 1;
			}
			level_name = "King";
			score = (progress - 200000) / 300000.0f;	
		} else if (level == 12) {
			if(level12 == 0){
				level12 = 1;
			}
			level_name = "Emperor";
			score = (progress - 500000) / 500000.0f;
		} else if (level == 13) {
			if(level13 == 0){
				level13 = 1;
			}
			level_name = "Emperor 2";
			score = (progress - 1000000) / 1000000.0f;	
		} else if (level == 14) {
			if(level14 == 0){
				level14 = 1;
			}
			level_name = "Emperor 3";
			score = (progress - 2000000) / 3000000.0f;
		} else if (level == 15) {
			if(level15 == 0){
				level15 = 1;
			}
			level_name = "Emperor 4";
			score = (progress - 5000000) / 5000000.0f;	
		}

		// With no matches played, the rating is just progress, rounded. Otherwise it is (2·win +
		// 1) / (win + lose) times progress, then times the award count when that is not 0. For win
		// 3, lose 1, progress 1000 and 2 awards: 7 / 4 = 1.75, times 1000 is 1750, times 2 is
		// 3500.
		if(win + lose == 0){
			compare_score = progress;
			compare_score = Mathf.Round (compare_score);
		}else {
			compare_score = (((2.0f)*win) + 1) / (win + lose);
			compare_score = compare_score * progress;
			if(no_of_award != 0){
				compare_score = compare_score * no_of_award;
			}
			compare_score = Mathf.Round (compare_score);
		}
	}

	/// <summary>
	/// Announces pending level-ups: every level flag at 1 is moved to 2 and level_changed is
	/// raised. Checks run from level 2 upward, so when several are pending changed_level ends as
	/// the highest; level3 and level4 both at 1 give changed_level 4. A flag already at 2 is not
	/// announced again. When nothing is pending, level_changed is left as it was.
	/// </summary>
	public void level_change_check(){
		if(level2 == 1){			//call one time
			level_changed = true;
			changed_level = 2;
			level2 = 2;
		}
		if(level3 == 1){			//call one time
			level_changed = true;
			changed_level = 3;
			level3 = 2;
		}
		if(level4 == 1){			//call one time
			level_changed = true;
			changed_level = 4;
			level4 = 2;
		}
		if(level5 == 1){			//call one time
			level_changed = true;
			changed_level = 5;
			level5 = 2;
		}
		if(level6 == 1){			//call one time
			level_changed = true;
			changed_level = 6;
			level6 = 2;
		}
		if(level7 == 1){			//call one time
			level_changed = true;
			changed_level = 7;
			level7 = 2;
		}
		if(level8 == 1){			//call one time
			level_changed = true;
			changed_level = 8;
			level8 = 2;
		}
		if(level9 == 1){			//call one time
			level_changed = true;
			changed_level = 9;
			level9 = 2;
		}
		if(level10 == 1){			//call one time
			level_changed = true;
			changed_level = 10;
			level10 = 2;
		}
		if(level11 == 1){			//call one time
			level_changed = true;
			changed_level = 11;
			level11 = 2;
		}
		if(level12 == 1){			//call one time
			level_changed = true;
			changed_level = 12;
			level12 = 2;
		}
		if(level13 == 1){			//call one time
			level_changed = true;
			changed_level = 13;
			level13 = 2;
		}
		if(level14 == 1){			//call one time
			level_changed = true;
			changed_level = 14;
			level14 = 2;
		}
		if(level15 == 1){			//call one time
			level_changed = true;
			changed_level = 15;
			level15 = 2;
		}
		// Level flags and match counters are saved here at once rather than waiting for the next
		// Update.
		PlayerPrefs.SetInt ("Level2", level2);
		PlayerPrefs.SetInt ("Level3", level3);
		PlayerPrefs.SetInt ("Level4", level4);
		PlayerPrefs.SetInt ("Level5", level5);
		PlayerPrefs.SetInt ("Level6", level6);
		PlayerPrefs.SetInt ("Level7", level7);
		PlayerPrefs.SetInt ("Level8", level8);
		PlayerPrefs.SetInt ("Level9", level9);
		PlayerPrefs.SetInt ("Level10", level10);
		PlayerPrefs.SetInt ("Level11", level11);
		PlayerPrefs.SetInt ("Level12", level12);
		PlayerPrefs.SetInt ("Level13", level13);
		PlayerPrefs.SetInt ("Level14", level14);
		PlayerPrefs.SetInt ("Level15", level15);
		PlayerPrefs.SetInt ("Win", win);	//a match over goes on to scene 1 at once after this check: keep what it counted
		PlayerPrefs.SetInt ("Lose", lose);
		PlayerPrefs.SetInt ("Save_progress", progress);
		PlayerPrefs.SetInt ("Award7_count", award7_count);

	}

	/// <summary>
	/// Announces pending awards the same way. Each award flag at 1 becomes 2, adds one to
	/// no_of_award and raises award_find, and find_award ends as the highest newly found award. The
	/// count and the flags are written straight to PlayerPrefs.
	/// </summary>
	public void award_check(){
		if(award1 == 1){			//call one time
			award_find = true;
			find_award = 1;
			award1 = 2;
			no_of_award++;
		}
		if(award2 == 1){			//call one time
			award_find = true;
			find_award = 2;
			award2 = 2;
			no_of_award++;
		}
		if(award3 == 1){			//call one time
			award_find = true;
			find_award = 3;
			award3 = 2;
			no_of_award++;
		}
		if(award4 == 1){			//call one time
			award_find = true;
			find_award = 4;
			award4 = 2;
			no_of_award++;
		}
		if(award5 == 1){			//call one time
			award_find = true;
			find_award = 5;
			award5 = 2;
			no_of_award++;
		}
		if(award6 == 1){			//call one time
			award_find = true;
			find_award = 6;
			award6 = 2;
			no_of_award++;
		}
		if(award7 == 1){			//call one time
			award_find = true;
			find_award = 7;
			award7 = 2;
			no_of_award++;
		}
		if(award8 == 1){			//call one time
			award_find = true;
			find_award = 8;
			award8 = 2;
			no_of_award++;
		}
		if(award9 == 1){			//call one time
			award_find = true;
			find_award = 9;
			award9 = 2;
			no_of_award++;
		}
		if(award10 == 1){			//call one time
			award_find = true;
			find_award = 10;
			award10 = 2;
			no_of_award++;
		}
		PlayerPrefs.SetInt ("No_of_award", no_of_award);

		PlayerPrefs.SetInt ("Award1", award1);
		PlayerPrefs.SetInt ("Award2", award2);
		PlayerPrefs.SetInt ("Award3", award3);
		PlayerPrefs.SetInt ("Award4", award4);
		PlayerPrefs.SetInt ("Award5", award5);
		PlayerPrefs.SetInt ("Award6", award6);
		PlayerPrefs.SetInt ("Award7", award7);
		PlayerPrefs.SetInt ("Award8", award8);
		PlayerPrefs.SetInt ("Award9", award9);
		PlayerPrefs.SetInt ("Award10", award10);

	}

	/// <summary>
	/// Each of these conditions only sets its award flag to 1; nothing shows until award_check
	/// turns the 1 into 2 and raises the popup. This one fires once the count reaches 10.
	/// </summary>
	public void award2_check(){			//all heart
		if(award2_count >= 10){
			award2 = 1;
		}
	}
	public void award3_check(){			//all diamond
		if(award3_count >= 20){
			award3 = 1;
		}
	}
	public void award4_check(){			//all club
		if(award4_count >= 50){
			award4 = 1;
		}
	}
	/// <summary>
	/// Level-based award: fires once the derived level is 5 or more, so it relies on Update having
	/// computed level.
	/// </summary>
	public void award5_check(){			//level 5
		if(level >= 5){
			award5 = 1;
		}
	}
	/// <summary>
	/// Unlike the other count checks, this one fires while award6_count is below 3.
	/// </summary>
	public void award6_check(){			//best score 3
		if(award6_count < 3){
			award6 = 1;
		}
	}
	public void award7_check(){			//score 100%
		if(award7_count >= 10){
			award7 = 1;
		}
	}
	public void award8_check(){			//score 100%
		if(award8_count >= 10){
			award8 = 1;
		}
	}
	/// <summary>
	/// Fires as soon as award9_count is at least 1.
	/// </summary>
	public void award9_check(){			//sp and reverse
		if(award9_count >= 1){
			award9 = 1;
		}
	}
	/// <summary>
	/// Fires once level is 10 or higher.
	/// </summary>
	public void award10_check(){		//level 10
		if(level >= 10){
			award10 = 1;
		}
	}

	/// <summary>
	/// Immediate-mode GUI, possibly called several times per frame. Every widget is rebuilt on each
	/// call, so the bool fields, not the calls, hold what is open.
	/// </summary>
	void OnGUI(){		
		SW = Screen.width;
		SH = Screen.height;
		// Swaps width and height when the screen is taller than wide, so layout always uses
		// landscape proportions. A 720x1280 portrait screen lays out as SW 1280, SH 720.
		if(SW < SH){
			SH = Screen.width;
			SW = Screen.height;
		}

		// Level-up and award popups each cover the whole screen with window id 0.
		if(level_changed == true){
			GUI.skin = Menuskin10;
			Rect aw = new Rect ( 0,0,SW,SH);
			GUI.Window (0, aw, DoMyWindow_level, string.Empty);
		}
		if (award_find == true) {
			GUI.skin = Menuskin10;
			Rect aw = new Rect ( 0,0,SW,SH);
			GUI.Window (0, aw, DoMyWindow_award_check, string.Empty);
		}
		// While the menu is closed, draws the seat names around the table plus the sound, quit,
		// menu and new-game corner buttons. The first name keeps the current colour, the other
		// three are drawn black, and white is restored afterwards.
		if (button_menu_click == false) {
			GUI.skin = Menuskin6;
			GUI.skin.label.fontSize = (int)(SH*0.044f);
			GUI.Label (new Rect (4.2f*SW/9.5f, 9.3f*SH/10, SW / 8, SH / 15), player_1_name);
			GUI.color = Color.black;
			GUI.Label (new Rect (8.5f*SW/9.8f, 1*SH/3, SW / 8, SH / 15), player_2_name);
			GUI.Label (new Rect (4.7f*SW/9.5f, 1*SH/20, SW / 8, SH / 15), player_3_name);
			GUI.Label (new Rect (1*SW/150, 1*SH/3, SW / 8, SH / 15), player_4_name);
			GUI.color = Color.white;

			// The button shows the current state. Clicking it flips sound, saves it and applies
			// the new volume to all four audio sources at once.
			if (sound == 0) {
				if (GUI.Button (new Rect (SW*0.02f, SH*0.85f, SW*0.08f, SW*0.08f),string.Empty,SoundOn)) {
					sound = 1;
					PlayerPrefs.SetInt ("Sound", sound);
					card_suffling.GetComponent<AudioSource> ().volume = 0f;
					tram_control.GetComponent<AudioSource>().volume = 0f;
					play.GetComponent<AudioSource> ().volume = 0f;
					GetComponent<AudioSource> ().volume = 0f;
				}
			} else {
				if (GUI.Button (new Rect (SW*0.02f, SH*0.85f, SW*0.08f, SW*0.08f),string.Empty,SoundOff)) {
					sound = 0;
					PlayerPrefs.SetInt ("Sound", sound);
					card_suffling.GetComponent<AudioSource> ().volume = 1f;
					tram_control.GetComponent<AudioSource>().volume = 1f;
					play.GetComponent<AudioSource> ().volume = 1f;
					GetComponent<AudioSource> ().volume = 1f;
				}
			}
			// Quit sets a flag on the shuffling component and pauses the game by setting
			// Time.timeScale to 0.
			if (GUI.Button (new Rect (SW*0.9f, SH*0.85f, SW*0.08f, SW*0.08f),string.Empty,QuitIcon)) {
				card_suffling.quit_click = true;
				Time.timeScale = 0;
			}
			GUI.skin = Menuskin9;
			GUI.skin.button.fontSize = SW / 35;
			// The menu opens only when card_suffling reports window_on false; otherwise the
			// warning clip plays once instead. Opening it pauses time until Back or Escape
			// restores it.
			if(GUI.Button (new Rect (SW*0.02f, SH*0.02f, SW*0.08f, SW*0.08f),string.Empty,MenuIcon)){
				if(card_suffling.window_on == false){
					button_menu_click = true;
					on_menu = true;
					Time.timeScale = 0;
				}else{
					GetComponent<AudioSource>().clip = warning;
					GetComponent<AudioSource>().Play ();
					GetComponent<AudioSource>().loop = false;
				}
			}
			GUI.skin = Menuskin6;
			GUI.skin.label.fontSize = (int)(SH*0.04f);

			// Four thin empty labels in Menuskin9 draw a frame: top and bottom bars 1% of the
			// height, left and right bars 0.6% of the width. Each window below repeats the same
			// frame.
			GUI.skin = Menuskin9;
			GUI.Label (new Rect (0,0,SW,SH*0.01f), string.Empty);
			GUI.Label (new Rect (0,SH*0.99f,SW,SH*0.01f), string.Empty);
			GUI.Label (new Rect (0,0,SW*0.006f,SH), string.Empty);
			GUI.Label (new Rect (SW*0.994f,0,SW*0.006f,SH), string.Empty);
			GUI.skin.button.fontSize = SW / 40;
			// New game follows the same window_on rule as the menu button. It pauses time, then
			// calls on_quit_click or on_zero on card_suffling's save component, depending on
			// start_game.
			if(GUI.Button (new Rect (SW*0.9f, SH*0.02f, SW*0.08f, SW*0.08f),string.Empty,NewgIcon)){
				if(card_suffling.window_on == false){
					button_newgame_click = true;
					Time.timeScale = 0;
					if(card_suffling.start_game == true){
						card_suffling.save.on_quit_click();
					}else{
						card_suffling.save.on_zero();
					}
				}else{
					GetComponent<AudioSource>().clip = warning;
					GetComponent<AudioSource>().Play ();
					GetComponent<AudioSource>().loop = false;
				}

			}
		}
		GUI.skin = Menuskin6;
		GUI.skin.label.fontSize = (int)(SH*0.035f);

		// Each raised flag draws its own full-screen window. The main menu window stays drawn
		// while a submenu flag is also set.
		if (button_menu_click == true) {
			GUI.skin = Menuskin7;
			Rect w = new Rect (0, 0, SW, SH);
			GUI.Window (0, w, DoMyWindow_menu, string.Empty);
		}
		if(settings_game == true){
			GUI.skin = Menuskin7;
			Rect w = new Rect (0, 0, SW, SH);
			GUI.Window (0, w, DoMyWindow_settings, string.Empty);
		}
		if(appearance == true){
			GUI.skin = Menuskin7;
			Rect w = new Rect (0, 0, SW, SH);
			GUI.Window (0, w, DoMyWindow_appearance, string.Empty);
		}
		if(statistics == true){
			GUI.skin = Menuskin7;
			Rect w = new Rect (0, 0, SW, SH);
			GUI.Window (0, w, DoMyWindow_statistics, string.Empty);
		}
		if (help == true) {
			GUI.skin = Menuskin7;
			Rect w = new Rect (0, 0, SW, SH);
			GUI.Window (0, w, DoMyWindow_help, string.Empty);
		}
	}	
	/// <summary>
	/// Main menu window: shows the level, its name and a progress bar, plus six buttons that only
	/// raise the flag of the window to open. Back closes it and restores time.
	/// </summary>
	void DoMyWindow_menu(int windowID) {	//window for Help/Option
		GUI.skin = Menuskin9;
		GUI.Label (new Rect (0,0,SW,SH*0.01f), string.Empty);
		GUI.Label (new Rect (0,SH*0.99f,SW,SH*0.01f), string.Empty);
		GUI.Label (new Rect (0,0,SW*0.006f,SH), string.Empty);
		GUI.Label (new Rect (SW*0.994f,0,SW*0.006f,SH), string.Empty);
		// Truncates score to four decimal places before display, so 0.123456 becomes 0.1234 and
		// shows as 12.34%. The stored field keeps this value until Update recomputes it.
		score = (Mathf.Floor (score*10000))/10000;
		GUI.skin = Menuskin6;
		GUI.skin.label.fontSize = SW / 30;
		GUI.Label (new Rect (SW*0.01f, SH*0.01f, SW*0.4f, SH*0.1f),"Level: "+level + "   "+level_name);
		GUI.Label (new Rect (SW*0.7f, SH*0.01f, SW*0.25f, SH*0.1f),(string.Empty+score*100+"%"));	//displaying 
		// The Empty texture fills the outer group. An inner group, as wide as the bar times score,
		// clips a second full-width box with the Full texture, so only the completed fraction
		// shows. Score 0.5 reveals the left half.
		GUI.BeginGroup (new Rect(SW*0.4f, SH*0.03f, SW*0.3f, SH*0.1f)); 
		GUI.color = Color.white;
		GUI.Box(new Rect(0, 0, SW*0.3f, SH*0.1f), Empty); 
		GUI.BeginGroup (new Rect(0, 0, SW*0.3f * score, SH*0.1f)); 
		GUI.Box(new Rect(0, 0, SW*0.3f, SH*0.1f), Full); 
		GUI.EndGroup (); 
		GUI.EndGroup ();	//displaying
		GUI.skin = Menuskin6;
		GUI.skin.button.fontSize = SW / 30;
		GUI.skin.label.fontSize = SW / 40;
		if (GUI.Button (new Rect (SW*0.07f, SH*0.18f, SW/7, SH/4.375f),string.Empty, guistyle2)) {
			settings_game = true;
		}
		GUI.Label (new Rect (SW*0.07f, SH*0.4f, SW/7, SH/8), "Settings");
		if (GUI.Button (new Rect (SW*0.31f, SH*0.18f, SW/7, SH/4.375f),string.Empty, guistyle3)) {
			appearance = true;
		}
		GUI.Label (new Rect (SW*0.31f, SH*0.4f, SW/7, SH/8), "Appearance");
		if (GUI.Button (new Rect (SW*0.55f, SH*0.18f, SW/7, SH/4.375f),string.Empty, guistyle4)) {
			statistics = true;
		}
		GUI.Label (new Rect (SW*0.55f, SH*0.4f, SW/7, SH/8), "Statistics");
		if (GUI.Button (new Rect (SW*0.79f, SH*0.18f, SW/7, SH/4.375f),string.Empty, guistyle8)) {
			help = true;
		}
		GUI.Label (new Rect (SW*0.79f, SH*0.4f, SW/7, SH/8), "Help");
		if (GUI.Button (new Rect (SW*0.31f, SH*0.5f, SW/7, SH/4.375f),string.Empty, guistyle5)) {
			leaderboard = true;
		}
		GUI.Label (new Rect (SW*0.31f, SH*0.72f, SW/7, SH/8), "Leader\nboard");
		if (GUI.Button (new Rect (SW*0.55f, SH*0.5f, SW/7, SH/4.375f),string.Empty, guistyle6)) {
			achivement = true;
		}
		GUI.Label (new Rect (SW*0.55f, SH*0.72f, SW/7, SH/8), "Achivement");
		HelpIcon.fontSize = SW/25;
		if(GUI.Button (new Rect (SW*0.42f, SH*0.83f, SW*0.16f, SW/12), "Back",HelpIcon)){
			button_menu_click = false;
			on_menu = false;
			Time.timeScale = 1;
		}
	}
	/// <summary>
	/// Settings window: edits the four seat names, the sound toggle and the model number of the
	/// three opponent figures, with a preview of each chosen model.
	/// </summary>
	void DoMyWindow_settings(int windowID) {
		GUI.skin = Menuskin9;
		GUI.Label (new Rect (0,0,SW,SH*0.01f), string.Empty);
		GUI.Label (new Rect (0,SH*0.99f,SW,SH*0.01f), string.Empty);
		GUI.Label (new Rect (0,0,SW*0.006f,SH), string.Empty);
		GUI.Label (new Rect (SW*0.994f,0,SW*0.006f,SH), string.Empty);

		GUI.skin = Menuskin6;
		GUI.skin.label.fontSize = SH/15;
		GUI.skin.textField.fontSize = SH/12;

		GUI.Label (new Rect (SW*0.22f, SH*0.4f, SW*0.3f, SH*0.1f), "Your Name: ");

		// The text field limits names to 6 characters. Names are written to PlayerPrefs on every
		// GUI pass, not only when changed.
		player_1_name = GUI.TextField (new Rect (SW*0.52f, SH*0.4f, SW*0.2f, SH*0.1f), player_1_name, 6);
		PlayerPrefs.SetString ("Player1", player_1_name);

		GUI.Label (new Rect (SW*0.30f, 0, SW*0.4f,SH*0.3f), string.Empty,gui3);
		player_3_name = GUI.TextField (new Rect (SW*0.50f, SH*0.03f, SW*0.17f,SH*0.1f), player_3_name, 6);
		PlayerPrefs.SetString ("Player3", player_3_name);

		GUI.Label (new Rect (SW*0.81f, SH*0.2f, SW*0.19f,SH*0.6f), string.Empty,gui2);
		player_2_name = GUI.TextField (new Rect (SW*0.84f, SH*0.26f, SW*0.15f,SH*0.1f), player_2_name, 6);
		PlayerPrefs.SetString ("Player2", player_2_name);

		GUI.Label (new Rect (0, SH*0.2f, SW*0.19f,SH*0.6f), string.Empty,gui4);
		player_4_name = GUI.TextField (new Rect (SW*0.01f, SH*0.26f, SW*0.15f,SH*0.1f), player_4_name, 6);
		PlayerPrefs.SetString ("Player4", player_4_name);

		GUI.Label (new Rect (SW*0.25f, SH*0.62f, SW*0.3f, SH*0.1f), "Sound: ");

		// Volumes are forced to match sound on every pass before the toggle is drawn; the toggle
		// then works like the corner sound button.
		if (sound == 0) {
			card_suffling.GetComponent<AudioSource> ().volume = 1f;
			tram_control.GetComponent<AudioSource>().volume = 1f;
			play.GetComponent<AudioSource> ().volume = 1f;
			GetComponent<AudioSource> ().volume = 1f;
			if (GUI.Button (new Rect (SW*0.5f, SH*0.6f, SH/7, SH/7),string.Empty,SoundOn)) {
				sound = 1;
				PlayerPrefs.SetInt ("Sound", sound);
				card_suffling.GetComponent<AudioSource> ().volume = 0f;
				tram_control.GetComponent<AudioSource>().volume = 0f;
				play.GetComponent<AudioSource> ().volume = 0f;
				GetComponent<AudioSource> ().volume = 0f;
			}
		} else {
			card_suffling.GetComponent<AudioSource> ().volume = 0f;
			tram_control.GetComponent<AudioSource>().volume = 0f;
			play.GetComponent<AudioSource> ().volume = 0f;
			GetComponent<AudioSource> ().volume = 0f;
			if (GUI.Button (new Rect (SW*0.5f, SH*0.6f, SH/7, SH/7),string.Empty,SoundOff)) {
				sound = 0;
				PlayerPrefs.SetInt ("Sound", sound);
				card_suffling.GetComponent<AudioSource> ().volume = 1f;
				tram_control.GetComponent<AudioSource>().volume = 1f;
				play.GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().volume = 1f;
			}
		}
		GUI.skin = Menuskin9;
		GUI.skin.button.fontSize = SW / 35;
		// Each Change button steps that figure's model number through 1 to 9 and wraps: 9 plus 1
		// gives 10, which is reset to 1.
		if(GUI.Button (new Rect (SW*0.84f, SH*0.64f, SW*0.15f, SH*0.1f), "<Change>")){
			emotion_2.model_no += 1;
			if(emotion_2.model_no > 9){
				emotion_2.model_no = 1;
			}
		}
		if(GUI.Button (new Rect (SW*0.5f, SH*0.15f, SW*0.17f, SH*0.1f), "<Change>")){
			emotion_3.model_no += 1;
			if(emotion_3.model_no > 9){
				emotion_3.model_no = 1;
			}
		}
		if(GUI.Button (new Rect (SW*0.01f, SH*0.64f, SW*0.15f, SH*0.1f), "<Change>")){
			emotion_4.model_no += 1;
			if(emotion_4.model_no > 9){
				emotion_4.model_no = 1;
			}
		}


		// The preview draws the style whose number matches the model number; a value outside 1 to
		// 9 draws nothing.
		if(emotion_2.model_no == 1){
			GUI.Label (new Rect(SW*0.84f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_1);
		}else if(emotion_2.model_no == 2){
			GUI.Label (new Rect(SW*0.84f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_2);
		}else if(emotion_2.model_no == 3){
			GUI.Label (new Rect(SW*0.84f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_3);
		}else if(emotion_2.model_no == 4){
			GUI.Label (new Rect(SW*0.84f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_4);
		}else if(emotion_2.model_no == 5){
			GUI.Label (new Rect(SW*0.84f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_5);
		}else if(emotion_2.model_no == 6){
			GUI.Label (new Rect(SW*0.84f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_6);
		}else if(emotion_2.model_no == 7){
			GUI.Label (new Rect(SW*0.84f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_7);
		}else if(emotion_2.model_no == 8){
			GUI.Label (new Rect(SW*0.84f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_8);
		}else if(emotion_2.model_no == 9){
			GUI.Label (new Rect(SW*0.84f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_9);
		}

		if(emotion_3.model_no == 1){
			GUI.Label (new Rect(SW*0.32f, SH*0.01f, SW*0.15f, SH*0.25f), string.Empty, model_1);
		}else if(emotion_3.model_no == 2){
			GUI.Label (new Rect(SW*0.32f, SH*0.01f, SW*0.15f, SH*0.25f), string.Empty, model_2);
		}else if(emotion_3.model_no == 3){
			GUI.Label (new Rect(SW*0.32f, SH*0.01f, SW*0.15f, SH*0.25f), string.Empty, model_3);
		}else if(emotion_3.model_no == 4){
			GUI.Label (new Rect(SW*0.32f, SH*0.01f, SW*0.15f, SH*0.25f), string.Empty, model_4);
		}else if(emotion_3.model_no == 5){
			GUI.Label (new Rect(SW*0.32f, SH*0.01f, SW*0.15f, SH*0.25f), string.Empty, model_5);
		}else if(emotion_3.model_no == 6){
			GUI.Label (new Rect(SW*0.32f, SH*0.01f, SW*0.15f, SH*0.25f), string.Empty, model_6);
		}else if(emotion_3.model_no == 7){
			GUI.Label (new Rect(SW*0.32f, SH*0.01f, SW*0.15f, SH*0.25f), string.Empty, model_7);
		}else if(emotion_3.model_no == 8){
			GUI.Label (new Rect(SW*0.32f, SH*0.01f, SW*0.15f, SH*0.25f), string.Empty, model_8);
		}else if(emotion_3.model_no == 9){
			GUI.Label (new Rect(SW*0.32f, SH*0.01f, SW*0.15f, SH*0.25f), string.Empty, model_9);
		}

		if(emotion_4.model_no == 1){
			GUI.Label (new Rect(SW*0.01f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_1);
		}else if(emotion_4.model_no == 2){
			GUI.Label (new Rect(SW*0.01f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_2);
		}else if(emotion_4.model_no == 3){
			GUI.Label (new Rect(SW*0.01f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_3);
		}else if(emotion_4.model_no == 4){
			GUI.Label (new Rect(SW*0.01f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_4);
		}else if(emotion_4.model_no == 5){
			GUI.Label (new Rect(SW*0.01f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_5);
		}else if(emotion_4.model_no == 6){
			GUI.Label (new Rect(SW*0.01f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_6);
		}else if(emotion_4.model_no == 7){
			GUI.Label (new Rect(SW*0.01f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_7);
		}else if(emotion_4.model_no == 8){
			GUI.Label (new Rect(SW*0.01f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_8);
		}else if(emotion_4.model_no == 9){
			GUI.Label (new Rect(SW*0.01f, SH*0.37f, SW*0.15f, SH*0.25f), string.Empty, model_9);
		}
		HelpIcon.fontSize = SW/25;
		if(GUI.Button (new Rect (SW*0.42f, SH*0.83f, SW*0.16f, SW/12), "Back",HelpIcon)){
			settings_game = false;
		}
	}
	/// <summary>
	/// Appearance window with three rows of four choices: board background, card back and card
	/// deck. The button of the current choice in each row is drawn disabled, so it cannot be picked
	/// again.
	/// </summary>
	void DoMyWindow_appearance(int windowID) {
		GUI.skin = Menuskin9;
		GUI.Label (new Rect (0,0,SW,SH*0.01f), string.Empty);
		GUI.Label (new Rect (0,SH*0.99f,SW,SH*0.01f), string.Empty);
		GUI.Label (new Rect (0,0,SW*0.006f,SH), string.Empty);
		GUI.Label (new Rect (SW*0.994f,0,SW*0.006f,SH), string.Empty);
		GUI.skin = Menuskin6;
		GUI.skin.label.fontSize = SW / 30;
		GUI.Label (new Rect (SW*0.02f, SH*0.05f, SW/5, SH/4.375f), "Select\nBackground:");
		if(background == 1){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		// Picking a background saves it, swaps the board sprite right away and updates the field.
		if (GUI.Button (new Rect (SW*0.25f, SH*0.01f, SW/7, SH/4.375f),string.Empty, guistyle21)) {
			PlayerPrefs.SetInt ("Background", 1);
			GetComponent<SpriteRenderer> ().sprite = Board_wood;
			background = 1;
		}
		if(background == 2){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		if (GUI.Button (new Rect (SW*0.43f, SH*0.01f, SW/7, SH/4.375f),string.Empty, guistyle22)) {
			PlayerPrefs.SetInt ("Background", 2);
			GetComponent<SpriteRenderer> ().sprite = Board_Black;
			background = 2;
		}
		if(background == 3){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		if (GUI.Button (new Rect (SW*0.61f, SH*0.01f, SW/7, SH/4.375f),string.Empty, guistyle23)) {
			PlayerPrefs.SetInt ("Background", 3);
			GetComponent<SpriteRenderer> ().sprite = Board_Blue;
			background = 3;
		}
		if(background == 4){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		if (GUI.Button (new Rect (SW*0.79f, SH*0.01f, SW/7, SH/4.375f),string.Empty, guistyle24)) {
			PlayerPrefs.SetInt ("Background", 4);
			GetComponent<SpriteRenderer> ().sprite = Board_Red;
			background = 4;
		}
		// GUI.enabled is reset to true after a row so the next row's label and the Back button are
		// not left greyed out.
		GUI.enabled = true;

		GUI.Label (new Rect (SW*0.02f, SH*0.3f, SW/5, SH/4.375f), "Select\nBackside:");
		if(background_card == 1){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		// The card back is only saved and kept in background_card; this class does not apply it.
		if (GUI.Button (new Rect (SW*0.25f, SH*0.26f, SW/7, SH/4.375f),string.Empty, guistyle25)) {
			PlayerPrefs.SetInt ("Background_card", 1);
			background_card = 1;
		}
		if(background_card == 2){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		if (GUI.Button (new Rect (SW*0.43f, SH*0.26f, SW/7, SH/4.375f),string.Empty, guistyle26)) {
			PlayerPrefs.SetInt ("Background_card", 2);
			background_card = 2;
		}
		if(background_card == 3){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		if (GUI.Button (new Rect (SW*0.61f, SH*0.26f, SW/7, SH/4.375f),string.Empty, guistyle27)) {
			PlayerPrefs.SetInt ("Background_card", 3);
			background_card = 3;
		}
		if(background_card == 4){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		if (GUI.Button (new Rect (SW*0.79f, SH*0.26f, SW/7, SH/4.375f),string.Empty, guistyle28)) {
			PlayerPrefs.SetInt ("Background_card", 4);
			background_card = 4;
		}

		GUI.Label (new Rect (SW*0.02f, SH*0.55f, SW/5, SH/4.375f), "Select\nCard Deck:");
		if(card_deck_choice == 1){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		// Deck choice is saved here and again by Update every frame.
		if (GUI.Button (new Rect (SW*0.25f, SH*0.51f, SW/7, SH/4.375f),string.Empty, guistyle29)) {
			card_deck_choice = 1;
			PlayerPrefs.SetInt ("Card_deck_choice", card_deck_choice);
		}

		if(card_deck_choice == 2){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		if (GUI.Button (new Rect (SW*0.43f, SH*0.51f, SW/7, SH/4.375f),string.Empty, guistyle30)) {
			card_deck_choice = 2;
			PlayerPrefs.SetInt ("Card_deck_choice", card_deck_choice);
		}

		if(card_deck_choice == 3){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		if (GUI.Button (new Rect (SW*0.61f, SH*0.51f, SW/7, SH/4.375f),string.Empty, guistyle31)) {
			card_deck_choice = 3;
			PlayerPrefs.SetInt ("Card_deck_choice", card_deck_choice);
		}
		GUI.enabled = true;
		if(card_deck_choice == 4){
			GUI.enabled = false;
		}else {
			GUI.enabled = true;
		}
		if (GUI.Button (new Rect (SW*0.79f, SH*0.51f, SW/7, SH/4.375f),string.Empty, guistyle32)) {
			card_deck_choice = 4;
			PlayerPrefs.SetInt ("Card_deck_choice", card_deck_choice);
		}
		GUI.enabled = true;
		HelpIcon.fontSize = SW/25;
		if(GUI.Button (new Rect (SW*0.42f, SH*0.83f, SW*0.16f, SW/12), "Back",HelpIcon)){
			appearance = false;
		}
	}
	/// <summary>
	/// Statistics window: one multi-line label with the first seat's name, level, win and loss
	/// counts, award count and the rating from Update.
	/// </summary>
	void DoMyWindow_statistics(int windowID) {
		GUI.skin = Menuskin9;
		GUI.Label (new Rect (0,0,SW,SH*0.01f), string.Empty);
		GUI.Label (new Rect (0,SH*0.99f,SW,SH*0.01f), string.Empty);
		GUI.Label (new Rect (0,0,SW*0.006f,SH), string.Empty);
		GUI.Label (new Rect (SW*0.994f,0,SW*0.006f,SH), string.Empty);
		GUI.skin = Menuskin6;
		GUI.skin.label.fontSize = SW / 25;
		GUI.Label (new Rect (0, SH*0.05f, SW, SH*0.8f), "Player Name: "+player_1_name+ "\nLevel: " + level + "\nLevel Name: " + level_name + "\nNo of Win: "+win + "\nNo of lose: " + lose+"\nTotal Achivements: "+no_of_award+"\nScore: " + compare_score + " Points");
		HelpIcon.fontSize = SW/25;
		if(GUI.Button (new Rect (SW*0.42f, SH*0.83f, SW*0.16f, SW/12), "Back",HelpIcon)){
			statistics = false;
		}
	}
	/// <summary>
	/// Help window: a short rules text, two buttons that open external pages through
	/// Application.OpenURL, and Back.
	/// </summary>
	void DoMyWindow_help(int windowID) {	//window for Help/Option
		GUI.skin = Menuskin9;
		GUI.Label (new Rect (0,0,SW,SH*0.01f), string.Empty);
		GUI.Label (new Rect (0,SH*0.99f,SW,SH*0.01f), string.Empty);
		GUI.Label (new Rect (0,0,SW*0.006f,SH), string.Empty);
		GUI.Label (new Rect (SW*0.994f,0,SW*0.006f,SH), string.Empty);
		GUI.skin = Menuskin6;
		GUI.skin.label.fontSize = SW / 35;
		GUI.Label (new Rect (SW*0.1f, SH*0.02f, SW*0.8f, SH*0.5f), "29 Card Game\n\nThis is one of a group of South Asian trick-taking games in which the Jack and the Nine are the highest cards in every suit. 32 cards from a standard 52-card pack are used for play. The cards in every suit rank from high to low: J-9-A-10-K-Q-8-7.\n\nHere are some links that can help you to learn the game");
		GUI.skin = Menuskin9;
		GUI.skin.button.fontSize = SW/25;
		HelpIcon.fontSize = SW/25;
		if(GUI.Button (new Rect (SW*0.22f, SH*0.55f, SW/6, SH/7), "Wiki",HelpIcon)){
			Application.OpenURL ("http://en.wikipedia.org/wiki/Twenty-eight_%28card_game%29");
		}
		if(GUI.Button (new Rect (SW*0.62f, SH*0.55f, SW/6, SH/7), "Pagat",HelpIcon)){
			Application.OpenURL ("http://www.pagat.com/jass/29.html");
		}
		HelpIcon.fontSize = SW/25;
		if(GUI.Button (new Rect (SW*0.42f, SH*0.83f, SW*0.16f, SW/12), "Back",HelpIcon)){
			help = false;
		}
	}

	/// <summary>
	/// Level-up popup, shown while level_changed is true. The large top button only shows the
	/// congratulations art; its click result is ignored. Next calls save.on_zero and loads scene 1.
	/// </summary>
	void DoMyWindow_level(int windowID){
		GUI.skin.label.fontSize = (int)(SH*0.1f);
		GUI.Button (new Rect (SW*0.1f, SH*0.05f, SW*0.8f, SH*0.5f), string.Empty,guicongra);
		GUI.Label (new Rect (0, SH*0.45f, SW, SH*0.2f), "You are upgraded to Level: " + changed_level);
		GUI.skin.button.fontSize = (int)(SH*0.1f);
		if(GUI.Button (new Rect (SW*0.4f, SH*0.7f, SW*0.2f, SH*0.2f), "Next")){
			save.on_zero ();
			Application.LoadLevel (1);
		}
		if (GUI.Button (new Rect (SW*0.1f, SH*0.7f, SW*0.2f, SH*0.2f),string.Empty, gui_lboard)) {
			leaderboard = true;
		}
		if (GUI.Button (new Rect (SW*0.7f, SH*0.7f, SW*0.2f, SH*0.2f),string.Empty, gui_aments)) {
			achivement = true;
		}
	}


	/// <summary>
	/// Award popup, shown while award_find is true. Next first runs level_change_check. With no
	/// level-up pending it calls on_zero and loads scene 1; otherwise it only clears award_find, so
	/// the next pass draws the level-up popup, whose Next then leaves the scene.
	/// </summary>
	void DoMyWindow_award_check(int windowID){
		GUI.skin.label.fontSize = (int)(SH*0.1f);
		GUI.Button (new Rect (SW*0.1f, SH*0.05f, SW*0.8f, SH*0.5f),string.Empty,guicongra);
		GUI.Label (new Rect (0, SH*0.45f, SW, SH*0.2f), "You got an achivement");
		GUI.skin.button.fontSize = (int)(SH*0.1f);
		if(GUI.Button (new Rect (SW*0.4f, SH*0.7f, SW*0.2f, SH*0.2f), "Next")){
			level_change_check();
			if(level_changed == false){
				save.on_zero ();
				Application.LoadLevel (1);
			}else {
				award_find = false;
			}
		}
		if (GUI.Button (new Rect (SW*0.1f, SH*0.7f, SW*0.2f, SH*0.2f),string.Empty,gui_lboard)) {
			leaderboard = true;
		}
		if (GUI.Button (new Rect (SW*0.7f, SH*0.7f, SW*0.2f, SH*0.2f),string.Empty,gui_aments)) {
			achivement = true;
		}
	}
}
