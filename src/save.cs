/*
 * Saves a card game in progress to PlayerPrefs and restores it at the next launch. on_quit_click
 * reads the live fields of Card_suffling, Play, Tram_control, Background_change and one instance
 * of each point control, turns each bool into 1 or 0 and the tram char into a one-character
 * string, writes them under fixed keys, and sets "save_game" to 1. Start reads "save_game" and,
 * when it is 1, loads every key into private mirror fields, after which OnGUI shows a YES/NO
 * prompt. YES sets save_game_start so that the next Update copies the mirrors into the live
 * components, re-stacks and repositions the card sprites, and clears both flags. NO counts a loss
 * and clears the stored flag.
 */
using UnityEngine;

/// <summary>
/// Expects to sit on the object whose children are the card sprites. Every loop here treats a child
/// whose name is shorter than four characters as a card, so the saving and restoring loops must
/// meet the same children in the same order.
/// </summary>
public class Save : MonoBehaviour {

	/// <summary>
	/// Screen width and height for the prompt layout; OnGUI recomputes them every frame so that SW
	/// is always the larger side.
	/// </summary>
	int SW;
	int SH;

	/// <summary>
	/// Public, but Start overwrites it with the component found on the "Background" object.
	/// </summary>
	public Background_change background_change;

//----save move regester----//
	public int save_game;
	/// <summary>
	/// save_game is 1 while a saved game is waiting and the prompt is on screen; save_game_start is
	/// set to 1 only by the YES button and causes a one-time restore in the next Update, which then
	/// resets both flags to 0.
	/// </summary>
	public int save_game_start;
//----save move regester----//

//----card order regester----//
	public int[] card_order;
//----card order regester----//

	Card_suffling card_suffling;
	/// <summary>
	/// Filled in by Start through GameObject.Find with fixed object names, so those objects must
	/// exist in the scene or the GetComponent calls fail on null.
	/// </summary>
	Play play;
	Tram_control tram_control;
	Point_card_control point_card_control;
	Point_t2_control point_t2_control;
	/// <summary>
	/// Second instances of the two point controls; on load they get the same point value as the
	/// first instances, but only the first instances are saved and have their flags restored.
	/// </summary>
	Point_card_control point_card_control2;
	Point_t2_control point_t2_control2;

	//background_change save&load
		int bc_award6_count;
		/// <summary>
		/// This field and every field down to t_seven_tram hold one value read from PlayerPrefs in
		/// Start, kept until YES applies it; the int fields that stand for bools elsewhere hold 1
		/// or 0.
		/// </summary>
		int bc_award9_count;

	//card_suffling save&load
		float cs_seconds;
		float cs_seconds_2;

		/// <summary>
		/// Ints copied straight across, unlike the 1/0 fields further down that become bools on
		/// Card_suffling.
		/// </summary>
		int cs_call;
		int cs_max_call;
		int cs_max_call_1;
		int cs_max_call_2;
		int cs_max_call_3;
		int cs_max_call_4;

		int cs_tram;
		int cs_final_tram;
		int cs_top_caller;
		int cs_pass_call;
		int cs_first_player;				//which player call most point.
		int cs_no_of_player_call;		//how many player call the card more then 2.

		int cs_call_phase_1;
		int cs_call_phase_2;
		int cs_call_phase_3;
		int cs_call_phase_4;

		int cs_stay_on_caller;
		int cs_player_1_wait;
		int cs_player_2_wait;
		int cs_player_3_wait;
		int cs_player_4_wait;

		int cs_jack_no_1;					//Jack card order no.
		int cs_jack_no_2;
		int cs_jack_no_3;
		int cs_jack_no_4;

		string cs_seven_card_name;			//when first player hold a 7 card.

		int cs_first_divition_check;		//for save & load.
		int cs_second_divition_check;		//for save & load.

		int cs_game_on;
		int cs_single_play_on;
		int cs_single_play_check;			//new play on other player.

		int cs_waiting;						//single play(player_1) waiting if false.
		int cs_call_on;						//card calls on display(player_1) if true.

		int cs_player_1_pass;				//call pass
		int cs_player_2_pass;
		int cs_player_3_pass;
		int cs_player_4_pass;
		int cs_player_1_temp;

		int cs_call_player_1;				//call or pass
		int cs_call_player_2;
		int cs_call_player_3;
		int cs_call_player_4;

		int cs_team_1_tram;					//tram on(player_1)
		int cs_team_2_tram;					//tram on(player_2)

		int cs_player_1_no_point;
		int cs_player_2_no_point;
		int cs_player_3_no_point;
		int cs_player_4_no_point;

		int cs_first_divition;
		int cs_second_divition;
		int cs_cancle_play;
		int cs_cancle_play2;
		int cs_check;						//For 8 cards

		int cs_player_1_mar;				//For 3 marrage
		int cs_player_2_mar;
		int cs_player_3_mar;
		int cs_player_4_mar;

		int cs_seven_card_point;			//For seven card point 
		int cs_seven_play;					//For 7 player number

		int cs_player_1_double;
		int cs_player_2_double;
		int cs_player_3_double;
		int cs_player_4_double;
		int cs_re_double;

		int cs_double_gui;

		int cs_window_on;
		/// <summary>
		/// Copied as an int into card_suffling.SkipButton, with no bool conversion.
		/// </summary>
		int cs_skipbutton;

	//play save&load
		float p_seconds;
		/// <summary>
		/// Mirrors of Play's fields; the card-name strings hold "0" when that player has no card on
		/// the table, which Update tests before moving a sprite.
		/// </summary>
		int p_current_player;
		int p_no_of_play;
		int p_how_many_times;

		string p_card_name;

		string p_player_1_card;
		string p_player_2_card;
		string p_player_3_card;
		string p_player_4_card;

		int p_player_1_cardvalue;
		int p_player_2_cardvalue;
		int p_player_3_cardvalue;
		int p_player_4_cardvalue;

		int p_high_card_player;
		string p_high_card;
		int p_high_cardvalue;
		/// <summary>
		/// Play.tram is a char and PlayerPrefs stores no chars, so the value goes through p_tram_s:
		/// written as a one-character string and read back as its first character.
		/// </summary>
		char p_tram;
		string p_tram_s;
	
		int p_team_1_point;
		int p_team_2_point;

		int p_cancle_game;
		int p_play_again;
		int p_illigal_move;
		int p_get_it;
		int p_get_it_single;
		int p_pause;
		int p_pause2;

		int p_pause_player_2;
		int p_pause_player_3;
		int p_pause_player_4;

		int p_show_tram_by_player_2;
		int p_show_tram_by_player_3;
		int p_show_tram_by_player_4;

		int p_team_2_have;
		int p_check_t2;

	//point_card_control & point_t2_control save&load
		int pc_point;
		/// <summary>
		/// Mirrors of the first point_card_control only; pc_point is also given to the second
		/// instance on restore.
		/// </summary>
		int pc_gui_on;
		int pc_gui_on_single;
		int pc_game_over;

		/// <summary>
		/// Mirrors of the first point_t2_control; pt_point also goes to point_t2_control2 on
		/// restore.
		/// </summary>
		int pt_point;
		int pt_gui_on;
		int pt_game_over;

	//tram_control save&load
		int t_tramcode_by_you;
		/// <summary>
		/// Mirrors of Tram_control; only tramcode_by_you is an int, the rest are 1/0 bools.
		/// </summary>
		int t_show_tram;
		int t_temp;
		int t_halt;
		int t_tram_show_by_you;
		int t_seven_tram;
	//------------------//

	public GUISkin Menuskin;
	/// <summary>
	/// Both skins are partly overwritten from card_suffling.Menuskin on every GUI pass (window
	/// style into Menuskin, button style into Menuskin2).
	/// </summary>
	public GUISkin Menuskin2;

	// Use this for initialization
	void Start () {

		// Resolves all component references by object name before anything else, because the load
		// branch below and Update both use them.
		card_suffling = GameObject.Find ("Play Card").GetComponent<Card_suffling> ();
		play = GameObject.Find ("Play Card").GetComponent<Play> ();
		tram_control = GameObject.Find ("Tram Card").GetComponent<Tram_control> ();
		point_card_control = GameObject.Find ("h6").GetComponent<Point_card_control> ();
		point_t2_control = GameObject.Find ("c6").GetComponent<Point_t2_control> ();
		point_card_control2 = GameObject.Find ("s6").GetComponent<Point_card_control> ();
		point_t2_control2 = GameObject.Find ("d6").GetComponent<Point_t2_control> ();
		background_change = GameObject.Find ("Background").GetComponent<Background_change> ();

		// Sized 32. The save and restore loops index it by a count of short-named children, so
		// more than 32 such children would run past its end. PlayerPrefs.GetInt returns 0 for a
		// missing key, so on a first run "save_game" reads 0 and nothing is loaded or prompted.
		card_order = new int[32];

//--------------------------------New game initialize.----------------------------//
		save_game = PlayerPrefs.GetInt ("save_game");

		//card sorting for save && load
		if (save_game == 1) {
			//background_change save&load
				bc_award6_count = PlayerPrefs.GetInt ("bc_award6_count");
				// Only loads into the mirror fields; nothing reaches the live components until YES
				// sets save_game_start, so declining leaves the running game untouched apart from
				// the award counts and loss applied by NO.
				bc_award9_count = PlayerPrefs.GetInt ("bc_award9_count");

				// Entry n is the sortingOrder the nth short-named child had when saved; the keys
				// match those built as "card_order[" + n + "]" in on_quit_click.
				card_order [0] = PlayerPrefs.GetInt ("card_order[0]");
				card_order [1] = PlayerPrefs.GetInt ("card_order[1]");
				card_order [2] = PlayerPrefs.GetInt ("card_order[2]");
				card_order [3] = PlayerPrefs.GetInt ("card_order[3]");
				card_order [4] = PlayerPrefs.GetInt ("card_order[4]");
				card_order [5] = PlayerPrefs.GetInt ("card_order[5]");
				card_order [6] = PlayerPrefs.GetInt ("card_order[6]");
				card_order [7] = PlayerPrefs.GetInt ("card_order[7]");
				card_order [8] = PlayerPrefs.GetInt ("card_order[8]");
				card_order [9] = PlayerPrefs.GetInt ("card_order[9]");
				card_order [10] = PlayerPrefs.GetInt ("card_order[10]");
				card_order [11] = PlayerPrefs.GetInt ("card_order[11]");
				card_order [12] = PlayerPrefs.GetInt ("card_order[12]");
				card_order [13] = PlayerPrefs.GetInt ("card_order[13]");
				card_order [14] = PlayerPrefs.GetInt ("card_order[14]");
				card_order [15] = PlayerPrefs.GetInt ("card_order[15]");
				card_order [16] = PlayerPrefs.GetInt ("card_order[16]");
				card_order [17] = PlayerPrefs.GetInt ("card_order[17]");
				card_order [18] = PlayerPrefs.GetInt ("card_order[18]");
				card_order [19] = PlayerPrefs.GetInt ("card_order[19]");
				card_order [20] = PlayerPrefs.GetInt ("card_order[20]");
				card_order [21] = PlayerPrefs.GetInt ("card_order[21]");
				card_order [22] = PlayerPrefs.GetInt ("card_order[22]");
				card_order [23] = PlayerPrefs.GetInt ("card_order[23]");
				card_order [24] = PlayerPrefs.GetInt ("card_order[24]");
				card_order [25] = PlayerPrefs.GetInt ("card_order[25]");
				card_order [26] = PlayerPrefs.GetInt ("card_order[26]");
				card_order [27] = PlayerPrefs.GetInt ("card_order[27]");
				card_order [28] = PlayerPrefs.GetInt ("card_order[28]");
				card_order [29] = PlayerPrefs.GetInt ("card_order[29]");
				card_order [30] = PlayerPrefs.GetInt ("card_order[30]");
				card_order [31] = PlayerPrefs.GetInt ("card_order[31]");

			//card_suffling save&load
				cs_seconds = PlayerPrefs.GetFloat("cs_seconds");
				// Timers from Card_suffling, stored as floats.
				cs_seconds_2 = PlayerPrefs.GetFloat("cs_seconds_2");

				cs_call = PlayerPrefs.GetInt("cs_call");
				cs_max_call = PlayerPrefs.GetInt("cs_max_call");
				cs_max_call_1 = PlayerPrefs.GetInt("cs_max_call_1");
				cs_max_call_2 = PlayerPrefs.GetInt("cs_max_call_2");
				cs_max_call_3 = PlayerPrefs.GetInt("cs_max_call_3");
				cs_max_call_4 = PlayerPrefs.GetInt("cs_max_call_4");

				cs_tram = PlayerPrefs.GetInt("cs_tram");
				cs_final_tram = PlayerPrefs.GetInt("cs_final_tram");
				cs_top_caller = PlayerPrefs.GetInt("cs_top_caller");
				cs_pass_call = PlayerPrefs.GetInt("cs_pass_call");
				cs_first_player = PlayerPrefs.GetInt("cs_first_player");
				cs_no_of_player_call = PlayerPrefs.GetInt("cs_no_of_player_call");

				cs_call_phase_1 = PlayerPrefs.GetInt("cs_call_phase_1");
				cs_call_phase_2 = PlayerPrefs.GetInt("cs_call_phase_2");
				cs_call_phase_3 = PlayerPrefs.GetInt("cs_call_phase_3");
				cs_call_phase_4 = PlayerPrefs.GetInt("cs_call_phase_4");

				cs_stay_on_caller = PlayerPrefs.GetInt("cs_stay_on_caller");
				cs_player_1_wait = PlayerPrefs.GetInt("cs_player_1_wait");
				cs_player_2_wait = PlayerPrefs.GetInt("cs_player_2_wait");
				cs_player_3_wait = PlayerPrefs.GetInt("cs_player_3_wait");
				cs_player_4_wait = PlayerPrefs.GetInt("cs_player_4_wait");

				cs_jack_no_1 = PlayerPrefs.GetInt("cs_jack_no_1");
				cs_jack_no_2 = PlayerPrefs.GetInt("cs_jack_no_2");
				cs_jack_no_3 = PlayerPrefs.GetInt("cs_jack_no_3");
				cs_jack_no_4 = PlayerPrefs.GetInt("cs_jack_no_4");

				cs_seven_card_name = PlayerPrefs.GetString("cs_seven_card_name");

				cs_first_divition_check = PlayerPrefs.GetInt("cs_first_divition_check");
                cs_second_divition_check = PlayerPrefs.GetInt("cs_second_divition_check");

				cs_game_on = PlayerPrefs.GetInt("cs_game_on");
				cs_single_play_on = PlayerPrefs.GetInt("cs_single_play_on");
				cs_single_play_check = PlayerPrefs.GetInt("cs_single_play_check");

				cs_waiting = PlayerPrefs.GetInt("cs_waiting");
				cs_call_on = PlayerPrefs.GetInt("cs_call_on");

				cs_player_1_pass = PlayerPrefs.GetInt("cs_player_1_pass");
				cs_player_2_pass = PlayerPrefs.GetInt("cs_player_2_pass");
				cs_player_3_pass = PlayerPrefs.GetInt("cs_player_3_pass");
				cs_player_4_pass = PlayerPrefs.GetInt("cs_player_4_pass");
				cs_player_1_temp = PlayerPrefs.GetInt("cs_player_1_temp");

				cs_call_player_1 = PlayerPrefs.GetInt("cs_call_player_1");
				cs_call_player_2 = PlayerPrefs.GetInt("cs_call_player_2");
				cs_call_player_3 = PlayerPrefs.GetInt("cs_call_player_3");
				cs_call_player_4 = PlayerPrefs.GetInt("cs_call_player_4");

				cs_team_1_tram = PlayerPrefs.GetInt("cs_team_1_tram");
				cs_team_2_tram = PlayerPrefs.GetInt("cs_team_2_tram");

				cs_player_1_no_point = PlayerPrefs.GetInt("cs_player_1_no_point");
				cs_player_2_no_point = PlayerPrefs.GetInt("cs_player_2_no_point");
				cs_player_3_no_point = PlayerPrefs.GetInt("cs_player_3_no_point");
				cs_player_4_no_point = PlayerPrefs.GetInt("cs_player_4_no_point");

				cs_first_divition = PlayerPrefs.GetInt("cs_first_divition");
				cs_second_divition = PlayerPrefs.GetInt("cs_second_divition");
				cs_cancle_play = PlayerPrefs.GetInt("cs_cancle_play");
				cs_cancle_play2 = PlayerPrefs.GetInt("cs_cancle_play2");
				cs_check = PlayerPrefs.GetInt("cs_check");

				cs_player_1_mar = PlayerPrefs.GetInt("cs_player_1_mar");
				cs_player_2_mar = PlayerPrefs.GetInt("cs_player_2_mar");
				cs_player_3_mar = PlayerPrefs.GetInt("cs_player_3_mar");
				cs_player_4_mar = PlayerPrefs.GetInt("cs_player_4_mar");

				cs_seven_card_point = PlayerPrefs.GetInt("cs_seven_card_point");
				cs_seven_play = PlayerPrefs.GetInt("cs_seven_play");

				cs_player_1_double = PlayerPrefs.GetInt("cs_player_1_double");
				cs_player_2_double = PlayerPrefs.GetInt("cs_player_2_double");
				cs_player_3_double = PlayerPrefs.GetInt("cs_player_3_double");
				cs_player_4_double = PlayerPrefs.GetInt("cs_player_4_double");
				cs_re_double = PlayerPrefs.GetInt("cs_re_double");

				cs_double_gui = PlayerPrefs.GetInt("cs_double_gui");

				// The key is spelled "cs__window_on" with two underscores here and in
				// on_quit_click; both spellings must stay the same or the flag loads as 0.
				cs_window_on = PlayerPrefs.GetInt("cs__window_on");
				cs_skipbutton = PlayerPrefs.GetInt("cs_skipbutton");

			//play save&load
				p_seconds = PlayerPrefs.GetFloat("p_seconds");

				p_current_player = PlayerPrefs.GetInt("p_current_player");
				p_no_of_play = PlayerPrefs.GetInt("p_no_of_play");
				p_how_many_times = PlayerPrefs.GetInt("p_how_many_times");

				p_card_name = PlayerPrefs.GetString("p_card_name");

				p_player_1_card = PlayerPrefs.GetString("p_player_1_card");
				p_player_2_card = PlayerPrefs.GetString("p_player_2_card");
				p_player_3_card = PlayerPrefs.GetString("p_player_3_card");
				p_player_4_card = PlayerPrefs.GetString("p_player_4_card");

				p_player_1_cardvalue = PlayerPrefs.GetInt("p_player_1_cardvalue");
				p_player_2_cardvalue = PlayerPrefs.GetInt("p_player_2_cardvalue");
				p_player_3_cardvalue = PlayerPrefs.GetInt("p_player_3_cardvalue");
				p_player_4_cardvalue = PlayerPrefs.GetInt("p_player_4_cardvalue");

				p_high_card_player = PlayerPrefs.GetInt("p_high_card_player");
				p_high_card = PlayerPrefs.GetString("p_high_card");
				p_high_cardvalue = PlayerPrefs.GetInt("p_high_cardvalue");
				// Kept as a string here and turned into a char only when applied in Update, where
				// it must have at least one character; on_quit_click always writes one.
				p_tram_s = PlayerPrefs.GetString("p_tram");
			

				p_team_1_point = PlayerPrefs.GetInt("p_team_1_point");
				p_team_2_point = PlayerPrefs.GetInt("p_team_2_point");

				p_cancle_game = PlayerPrefs.GetInt("p_cancle_game");
				p_play_again = PlayerPrefs.GetInt("p_play_again");
				p_illigal_move = PlayerPrefs.GetInt("p_illigal_move");
				p_get_it = PlayerPrefs.GetInt("p_get_it");
				p_get_it_single = PlayerPrefs.GetInt("p_get_it_single");
				p_pause = PlayerPrefs.GetInt("p_pause");
				p_pause2 = PlayerPrefs.GetInt("p_pause2");

				p_pause_player_2 = PlayerPrefs.GetInt("p_pause_player_2");
				p_pause_player_3 = PlayerPrefs.GetInt("p_pause_player_3");
				p_pause_player_4 = PlayerPrefs.GetInt("p_pause_player_4");

				p_show_tram_by_player_2 = PlayerPrefs.GetInt("p_show_tram_by_player_2");
				p_show_tram_by_player_3 = PlayerPrefs.GetInt("p_show_tram_by_player_3");
				p_show_tram_by_player_4 = PlayerPrefs.GetInt("p_show_tram_by_player_4");

				p_team_2_have = PlayerPrefs.GetInt("p_team_2_have");
				p_check_t2 = PlayerPrefs.GetInt("p_check_t2");

			//point_card_control save&load
				pc_point = PlayerPrefs.GetInt("pc_point");
				pc_gui_on = PlayerPrefs.GetInt("pc_gui_on");
				pc_gui_on_single = PlayerPrefs.GetInt("pc_gui_on_single");
				pc_game_over = PlayerPrefs.GetInt("pc_game_over");

				pt_point = PlayerPrefs.GetInt("pt_point");
				pt_gui_on = PlayerPrefs.GetInt("pt_gui_on");
				pt_game_over = PlayerPrefs.GetInt("pt_game_over");

			//tram_control save&load
				t_tramcode_by_you = PlayerPrefs.GetInt("t_tramcode_by_you");
				t_show_tram = PlayerPrefs.GetInt("t_show_tram");
				t_temp = PlayerPrefs.GetInt("t_temp");
				t_halt = PlayerPrefs.GetInt("t_halt");
				t_tram_show_by_you = PlayerPrefs.GetInt("t_tram_show_by_you");
				t_seven_tram = PlayerPrefs.GetInt("t_seven_tram");

			//------------------//

		}
//--------------------------------New game initialize.----------------------------//
		SW = Screen.width;
		SH = Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
		// Escape quits the application only while the saved-game prompt is up (save_game is 1).
		if(Input.GetKeyDown("escape")&&save_game == 1){
			Application.Quit();
		}

		//When you want to save and load game
		if(save_game == 1){
			// Runs once: the block ends by setting save_game and save_game_start back to 0, so
			// later frames skip it.
			if(save_game_start == 1){
				
				//dealt the card
				card_suffling.start_game = true;

				//Stop music
				gameObject.GetComponent<AudioSource>().Stop();
			
			//Card Sorting start
				int card_ord = 0;
				// Walks the children in the same order as on_quit_click and gives each card back
				// its saved sortingOrder, so card_order[k] goes to the kth short-named child.
				foreach(Transform child in gameObject.GetComponentsInChildren<Transform>()){
					if(child.gameObject.name.Length < 4){
						// This assumes every short-named child carries a SpriteRenderer.
						child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = card_order[card_ord];
						card_ord++;
						// Cards whose restored order is above 31 are moved to the fixed point (6,
						// -4), while cards at 31 or below keep their place until the layout steps
						// below.
						if(child.gameObject.GetComponent<SpriteRenderer>().sortingOrder > 31){
							child.gameObject.transform.position = new Vector3(6.0f,-4.0f,0.0f);
						}
					}
				}
			//Card Sorting end
 
			//background_change save&load
				background_change.award6_count = bc_award6_count;
				// Award counts go back to Background_change before the rest of the state.
				background_change.award9_count = bc_award9_count;

			//card_suffling save&load
				card_suffling.seconds = cs_seconds;
				// Timers are restored as raw floats, so any countdown continues from the saved
				// value.
				card_suffling.seconds_2 = cs_seconds_2;

				card_suffling.call = cs_call;
				card_suffling.max_call = cs_max_call;
				card_suffling.max_call_1 = cs_max_call_1;
				card_suffling.max_call_2 = cs_max_call_2;
				card_suffling.max_call_3 = cs_max_call_3;
				card_suffling.max_call_4 = cs_max_call_4;

				card_suffling.tram = cs_tram;
				card_suffling.final_tram = cs_final_tram;
				card_suffling.top_caller = cs_top_caller;
				card_suffling.pass_call = cs_pass_call;
				card_suffling.first_player = cs_first_player;
				card_suffling.no_of_player_call = cs_no_of_player_call;

				card_suffling.call_phase_1 = cs_call_phase_1;
				card_suffling.call_phase_2 = cs_call_phase_2;
				card_suffling.call_phase_3 = cs_call_phase_3;
				card_suffling.call_phase_4 = cs_call_phase_4;

				card_suffling.stay_on_caller = cs_stay_on_caller;
				card_suffling.player_1_wait = cs_player_1_wait;
				card_suffling.player_2_wait = cs_player_2_wait;
				card_suffling.player_3_wait = cs_player_3_wait;
				card_suffling.player_4_wait = cs_player_4_wait;

				card_suffling.jack_no_1 = cs_jack_no_1;
				card_suffling.jack_no_2 = cs_jack_no_2;
				card_suffling.jack_no_3 = cs_jack_no_3;
				card_suffling.jack_no_4 = cs_jack_no_4;

				card_suffling.seven_card_name = cs_seven_card_name;

				card_suffling.first_divition_check = cs_first_divition_check;
                card_suffling.second_divition_check = cs_second_divition_check;

				// Each stored 1/0 becomes a bool; only exactly 1 gives true, so a missing key
				// (read as 0) restores false.
				if(cs_game_on==1){
					card_suffling.game_on = true;
				}
				else{
					card_suffling.game_on = false;
				}
				if(cs_single_play_on==1){
					card_suffling.single_play_on = true;
				}
				else{
					card_suffling.single_play_on = false;
				}
				if(cs_single_play_check==1){
					card_suffling.single_play_check = true;
				}
				else{
					card_suffling.single_play_check = false;
				}

				if(cs_waiting==1){
					card_suffling.waiting = true;
				}
				else{
					card_suffling.waiting = false;
				}
				if(cs_call_on==1){
					card_suffling.call_on = true;
				}
				else{
					card_suffling.call_on = false;
				}

				if(cs_player_1_pass==1){
					card_suffling.player_1_pass = true;
				}
				else{
					card_suffling.player_1_pass = false;
				}
				if(cs_player_2_pass==1){
					card_suffling.player_2_pass = true;
				}
				else{
					card_suffling.player_2_pass = false;
				}
				if(cs_player_3_pass==1){
					card_suffling.player_3_pass = true;
				}
				else{
					card_suffling.player_3_pass = false;
				}
				if(cs_player_4_pass==1){
					card_suffling.player_4_pass = true;
				}
				else{
					card_suffling.player_4_pass = false;
				}
				if(cs_player_1_temp==1){
					card_suffling.player_1_temp = true;
				}
				else{
					card_suffling.player_1_temp = false;
				}

				if(cs_call_player_1==1){
					card_suffling.call_player_1 = true;
				}
				else{
					card_suffling.call_player_1 = false;
				}
				if(cs_call_player_2==1){
					card_suffling.call_player_2 = true;
				}
				else{
					card_suffling.call_player_2 = false;
				}
				if(cs_call_player_3==1){
					card_suffling.call_player_3 = true;
				}
				else{
					card_suffling.call_player_3 = false;
				}
				if(cs_call_player_4==1){
					card_suffling.call_player_4 = true;
				}
				else{
					card_suffling.call_player_4 = false;
				}

				if(cs_team_1_tram==1){
					card_suffling.team_1_tram = true;
				}
				else{
					card_suffling.team_1_tram = false;
				}
				if(cs_team_2_tram==1){
					card_suffling.team_2_tram = true;
				}
				else{
					card_suffling.team_2_tram = false;
				}

				if(cs_player_1_no_point==1){
					card_suffling.player_1_no_point = true;
				}
				else{
					card_suffling.player_1_no_point = false;
				}
				if(cs_player_2_no_point==1){
					card_suffling.player_2_no_point = true;
				}
				else{
					card_suffling.player_2_no_point = false;
				}
				if(cs_player_3_no_point==1){
					card_suffling.player_3_no_point = true;
				}
				else{
					card_suffling.player_3_no_point = false;
				}
				if(cs_player_4_no_point==1){
					card_suffling.player_4_no_point = true;
				}
				else{
					card_suffling.player_4_no_point = false;
				}

				if(cs_first_divition==1){
					card_suffling.first_divition = true;
				}
				else{
					card_suffling.first_divition = false;
				}
				if(cs_second_divition==1){
					card_suffling.second_divition = true;
				}
				else{
					card_suffling.second_divition = false;
				}
				if(cs_cancle_play==1){
					card_suffling.cancle_play = true;
				}
				else{
					card_suffling.cancle_play = false;
				}
				if(cs_cancle_play2==1){
					card_suffling.cancle_play2 = true;
				}
				else{
					card_suffling.cancle_play2 = false;
				}
				if(cs_check==1){
					card_suffling.check = true;
				}
				else{
					card_suffling.check = false;
				}

				if(cs_player_1_mar==1){
					card_suffling.player_1_mar = true;
				}
				else{
					card_suffling.player_1_mar = false;
				}
				if(cs_player_2_mar==1){
					card_suffling.player_2_mar = true;
				}
				else{
					card_suffling.player_2_mar = false;
				}
				if(cs_player_3_mar==1){
					card_suffling.player_3_mar = true;
				}
				else{
					card_suffling.player_3_mar = false;
				}
				if(cs_player_4_mar==1){
					card_suffling.player_4_mar = true;
				}
				else{
					card_suffling.player_4_mar = false;
				}

				if(cs_seven_card_point==1){
					card_suffling.seven_card_point = true;
				}
				else{
					card_suffling.seven_card_point = false;
				}
				if(cs_seven_play==1){
					card_suffling.seven_play = true;
				}
				else{
					card_suffling.seven_play = false;
				}

				if(cs_player_1_double==1){
					card_suffling.player_1_double = true;
				}
				else{
					card_suffling.player_1_double = false;
				}
				if(cs_player_2_double==1){
					card_suffling.player_2_double = true;
				}
				else{
					card_suffling.player_2_double = false;
				}
				if(cs_player_3_double==1){
					card_suffling.player_3_double = true;
				}
				else{
					card_suffling.player_3_double = false;
				}
				if(cs_player_4_double==1){
					card_suffling.player_4_double = true;
				}
				else{
					card_suffling.player_4_double = false;
				}
				if(cs_re_double==1){
					card_suffling.re_double = true;
				}
				else{
					card_suffling.re_double = false;
				}

				if(cs_double_gui==1){
					card_suffling.double_gui = true;
				}
				else{
					card_suffling.double_gui = false;
				}

				if(cs_window_on==1){
					card_suffling.window_on = true;
				}
				else{
					card_suffling.window_on = false;
				}
				// SkipButton is restored as the stored int.
				card_suffling.SkipButton = cs_skipbutton;

			//play save&load
				play.seconds = p_seconds;

				play.current_player = p_current_player;
				play.no_of_play = p_no_of_play;
				play.how_many_times = p_how_many_times;

				play.card_name = p_card_name;

				play.player_1_card = p_player_1_card;
				play.player_2_card = p_player_2_card;
				play.player_3_card = p_player_3_card;
				play.player_4_card = p_player_4_card;

				play.player_1_cardvalue = p_player_1_cardvalue;
				play.player_2_cardvalue = p_player_2_cardvalue;
				play.player_3_cardvalue = p_player_3_cardvalue;
				play.player_4_cardvalue = p_player_4_cardvalue;

				play.high_card_player = p_high_card_player;
				play.high_card = p_high_card;
			 	play.high_cardvalue = p_high_cardvalue;
				// Takes the first character of the stored tram string, turning the saved
				// one-character string back into Play's char.
				p_tram = p_tram_s[0];
				play.tram = p_tram;

				play.team_1_point = p_team_1_point;
				play.team_2_point = p_team_2_point;

			
				if(p_cancle_game==1){
					play.cancle_game = true;
				}
				else{
					play.cancle_game = false;
				}
				if(p_play_again==1){
					play.play_again = true;
				}
				else{
					play.play_again = false;
				}
				if(p_illigal_move==1){
					play.illigal_move = true;
				}
				else{
					play.illigal_move = false;
				}
				if(p_get_it==1){
					play.get_it = true;
				}
				else{
					play.get_it = false;
				}
				if(p_get_it_single==1){
					play.get_it_single = true;
				}
				else{
					play.get_it_single = false;
				}
				if(p_pause==1){
					play.pause = true;
				}
				else{
					play.pause = false;
				}
				if(p_pause2==1){
					play.pause2 = true;
				}
				else{
					play.pause2 = false;
				}

				if(p_pause_player_2==1){
					play.pause_player_2 = true;
				}
				else{
					play.pause_player_2 = false;
				}
				if(p_pause_player_3==1){
					play.pause_player_3 = true;
				}
				else{
					play.pause_player_3 = false;
				}
				if(p_pause_player_4==1){
					play.pause_player_4 = true;
				}
				else{
					play.pause_player_4 = false;
				}

				if(p_show_tram_by_player_2==1){
					play.show_tram_by_player_2 = true;
				}
				else{
					play.show_tram_by_player_2 = false;
				}
				if(p_show_tram_by_player_3==1){
					play.show_tram_by_player_3 = true;
				}
				else{
					play.show_tram_by_player_3 = false;
				}
				if(p_show_tram_by_player_4==1){
					play.show_tram_by_player_4 = true;
				}
				else{
					play.show_tram_by_player_4 = false;
				}

				if(p_team_2_have==1){
					play.team_2_have = true;
				}
				else{
					play.team_2_have = false;
				}
				if(p_check_t2==1){
					play.check_t2 = true;
				}
				else{
					play.check_t2 = false;
				}

			//point_card_control save&load
				point_card_control.point = pc_point;
				// Both point_card_control instances get the same saved point, while gui_on,
				// gui_on_single and game_over are restored only on the first.
				point_card_control2.point = pc_point;
				if(pc_gui_on==1){
					point_card_control.gui_on = true;
				}
				else{
					point_card_control.gui_on = false;
				}
				if(pc_gui_on_single==1){
					point_card_control.gui_on_single = true;
				}
				else{
					point_card_control.gui_on_single = false;
				}
				if(pc_game_over==1){
					point_card_control.game_over = true;
				}
				else{
					point_card_control.game_over = false;
				}
			
			//point_t2_control save&load
				point_t2_control.point = pt_point;
				// As above, point_t2_control2 shares the point but not the gui_on or game_over
				// flags.
				point_t2_control2.point = pt_point;
				if(pt_gui_on==1){
					point_t2_control.gui_on = true;
				}
				else{
					point_t2_control.gui_on = false;
				}
				if(pt_game_over==1){
					point_t2_control.game_over = true;
				}
				else{
					point_t2_control.game_over = false;
				}

			//tram_control save&load
				tram_control.tramcode_by_you = t_tramcode_by_you;
				// Each Tram_control flag uses the same rule: 1 gives true, anything else gives
				// false.
				if(t_show_tram==1){
					tram_control.show_tram = true;
				}
				else{
					tram_control.show_tram = false;
				}
				if(t_temp==1){
					tram_control.temp = true;
				}
				else{
					tram_control.temp = false;
				}
				if(t_halt==1){
					tram_control.halt = true;
				}
				else{
					tram_control.halt = false;
				}
				if(t_tram_show_by_you==1){
					tram_control.tram_show_by_you = true;
				}
				else{
					tram_control.tram_show_by_you = false;
				}
				if(t_seven_tram==1){
					tram_control.seven_tram = true;
				}
				else{
					tram_control.seven_tram = false;
				}
			//-----------------//

				if(card_suffling.first_divition_check == 1){

					//Card Sorting start
					int order = 0;
					// When first_divition_check is 1, lays out cards by their restored
					// sortingOrder: orders 0-3, 4-7, 8-11 and 12-15 each go to one of four player
					// positions read from card_suffling. Cards with order 16 or higher are not
					// moved here.
					foreach(Transform child in gameObject.GetComponentsInChildren<Transform>()){
						if(child.gameObject.name.Length < 4){
							order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
							// Example: order 2 goes to x = pos1_x + 0.89*(2+2) = pos1_x + 3.56;
							// order 5 to y = pos2_y - 0.4*(5-4) = pos2_y - 0.4; order 9 to x =
							// pos3_x + 0.85; order 13 to y = pos4_y - 0.4.
							if(order >= 0 && order < 4){
								child.gameObject.transform.position = new Vector3(card_suffling.pos1_x+0.89f*(order+2), card_suffling.pos1_y,0.0f);
							}
							else if(order >= 4 && order < 8){
								child.gameObject.transform.position = new Vector3(card_suffling.pos2_x, card_suffling.pos2_y-0.4f*(order-4),0.0f);
							}
							else if(order >= 8 && order < 12){
								child.gameObject.transform.position = new Vector3(card_suffling.pos3_x+0.85f*(order-8), card_suffling.pos3_y,0.0f);
							}
							else if(order >= 12 && order < 16){
								child.gameObject.transform.position = new Vector3(card_suffling.pos4_x, card_suffling.pos4_y-0.4f*(order-12),0.0f);
							}
						}
					}
					//Card Sorting end
				}

				// Each of these two conditions calls allingment on its own, so when both hold it
				// runs twice.
				if(card_suffling.second_divition_check == 1){
					card_suffling.allingment();
				}

				// Runs after the restored state has been applied, because allingment reads
				// Card_suffling's restored state.
				if(card_suffling.game_on || card_suffling.single_play_on){
					card_suffling.allingment();
				}

				// These four searches run after allingment so that cards already played to the
				// table end up at their table spots. "0" means the player has no card on the
				// table; otherwise the first card sprite whose name matches is moved to (0.6,
				// -0.45), and the search stops there.
				if(play.player_1_card != "0") {
					foreach(Transform child in gameObject.GetComponentsInChildren<Transform>()){
						if(child.gameObject.name.Length < 4){
							if(child.gameObject.GetComponent<SpriteRenderer>().name == play.player_1_card){
								child.gameObject.transform.position = new Vector3(0.6f, -0.45f,0.0f);
								break;
							}
						}
					}
				}

				// Player 2's played card goes to (1.1, 0).
				if(play.player_2_card != "0") {
					foreach(Transform child in gameObject.GetComponentsInChildren<Transform>()){
						if(child.gameObject.name.Length < 4){
							if(child.gameObject.GetComponent<SpriteRenderer>().name == play.player_2_card){
								child.gameObject.transform.position = new Vector3(1.1f, 0 ,0.0f);
								break;
							}
						}
					}
				}

				// Player 3's played card goes to (0.6, 0.45).
				if(play.player_3_card != "0") {
					foreach(Transform child in gameObject.GetComponentsInChildren<Transform>()){
						if(child.gameObject.name.Length < 4){
							if(child.gameObject.GetComponent<SpriteRenderer>().name == play.player_3_card){
								child.gameObject.transform.position = new Vector3(0.6f, 0.45f,0.0f);
								break;
							}
						}
					}
				}

				// Player 4's played card goes to (0.1, 0).
				if(play.player_4_card != "0") {
					foreach(Transform child in gameObject.GetComponentsInChildren<Transform>()){
						if(child.gameObject.name.Length < 4){
							if(child.gameObject.GetComponent<SpriteRenderer>().name == play.player_4_card){
								child.gameObject.transform.position = new Vector3(0.1f, 0 ,0.0f);
								break;
							}
						}
					}
				}
			
			//Don't touch it.
				save_game = 0;
				// Clearing save_game also stops OnGUI from drawing the prompt. The stored
				// "save_game" key stays 1 here; only on_zero and the NO button write 0 to it.
				save_game_start = 0;

				// Time is frozen again if the restored state is paused or the tram is not halted,
				// overriding the timeScale of 1 that the YES button set.
				if(play.pause || play.pause2 || !tram_control.halt){
					Time.timeScale = 0.0f ;
				}
			}
		}
	}

	//Save the game
	public void on_quit_click(){

		// Marks that a save exists before writing the state itself, so Start's next read of
		// "save_game" will load every key below.
		PlayerPrefs.SetInt("save_game", 1);
	
	//Color sorting for save && load
		int card_ord = 0;
		// Records each short-named child's sortingOrder in traversal order, which the restore loop
		// in Update depends on.
		foreach(Transform child in gameObject.GetComponentsInChildren<Transform>()){
			if(child.gameObject.name.Length < 4){
				card_order[card_ord] = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				// The key is built from the counter, so for card_ord 3 it is "card_order[3]", the
				// same literal key Start reads.
				PlayerPrefs.SetInt("card_order["+card_ord+"]", card_order[card_ord]);
				card_ord++;
			}
		}
	//Color sorting for save && load

	//background_change save&load
		PlayerPrefs.SetInt ("bc_award6_count", background_change.award6_count);
		// The award counts are saved first and are also what the NO button restores.
		PlayerPrefs.SetInt ("bc_award9_count", background_change.award9_count);

	//card_suffling save&load
		PlayerPrefs.SetFloat("cs_seconds",card_suffling.seconds);
		PlayerPrefs.SetFloat("cs_seconds_2",card_suffling.seconds_2);

		PlayerPrefs.SetInt("cs_call",card_suffling.call);		
		PlayerPrefs.SetInt("cs_max_call",card_suffling.max_call);
		PlayerPrefs.SetInt("cs_max_call_1",card_suffling.max_call_1);
		PlayerPrefs.SetInt("cs_max_call_2",card_suffling.max_call_2);
		PlayerPrefs.SetInt("cs_max_call_3",card_suffling.max_call_3);
		PlayerPrefs.SetInt("cs_max_call_4",card_suffling.max_call_4);

		PlayerPrefs.SetInt("cs_tram",card_suffling.tram);
		PlayerPrefs.SetInt("cs_final_tram",card_suffling.final_tram);
		PlayerPrefs.SetInt("cs_top_caller",card_suffling.top_caller);
		PlayerPrefs.SetInt("cs_pass_call",card_suffling.pass_call);
		PlayerPrefs.SetInt("cs_first_player",card_suffling.first_player);
		PlayerPrefs.SetInt("cs_no_of_player_call",card_suffling.no_of_player_call);

		PlayerPrefs.SetInt("cs_call_phase_1",card_suffling.call_phase_1);
		PlayerPrefs.SetInt("cs_call_phase_2",card_suffling.call_phase_2);
		PlayerPrefs.SetInt("cs_call_phase_3",card_suffling.call_phase_3);
		PlayerPrefs.SetInt("cs_call_phase_4",card_suffling.call_phase_4);

		PlayerPrefs.SetInt("cs_stay_on_caller",card_suffling.stay_on_caller);
		PlayerPrefs.SetInt("cs_player_1_wait",card_suffling.player_1_wait);
		PlayerPrefs.SetInt("cs_player_2_wait",card_suffling.player_2_wait);
		PlayerPrefs.SetInt("cs_player_3_wait",card_suffling.player_3_wait);
		PlayerPrefs.SetInt("cs_player_4_wait",card_suffling.player_4_wait);

		PlayerPrefs.SetInt("cs_jack_no_1",card_suffling.jack_no_1);
		PlayerPrefs.SetInt("cs_jack_no_2",card_suffling.jack_no_2);
		PlayerPrefs.SetInt("cs_jack_no_3",card_suffling.jack_no_3);
		PlayerPrefs.SetInt("cs_jack_no_4",card_suffling.jack_no_4);

		PlayerPrefs.SetString("cs_seven_card_name",card_suffling.seven_card_name);

		PlayerPrefs.SetInt("cs_first_divition_check",card_suffling.first_divition_check);
        PlayerPrefs.SetInt("cs_second_divition_check",card_suffling.second_divition_check);

		// Each bool is written as 1 or 0, the form Update's restore expects.
		if(card_suffling.game_on==true){
			PlayerPrefs.SetInt("cs_game_on",1);
		}
		else{
			PlayerPrefs.SetInt("cs_game_on",0);
		}
		if(card_suffling.single_play_on==true){
			PlayerPrefs.SetInt("cs_single_play_on",1);
		}
		else{
			PlayerPrefs.SetInt("cs_single_play_on",0);
		}
		if(card_suffling.single_play_check==true){
			PlayerPrefs.SetInt("cs_single_play_check",1);
		}
		else{
			PlayerPrefs.SetInt("cs_single_play_check",0);
		}

		if(card_suffling.waiting==true){
			PlayerPrefs.SetInt("cs_waiting",1);
		}
		else{
			PlayerPrefs.SetInt("cs_waiting",0);
		}
		if(card_suffling.call_on==true){
			PlayerPrefs.SetInt("cs_call_on",1);
		}
		else{
			PlayerPrefs.SetInt("cs_call_on",0);
		}

		if(card_suffling.player_1_pass==true){
			PlayerPrefs.SetInt("cs_player_1_pass",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_1_pass",0);
		}
		if(card_suffling.player_2_pass==true){
			PlayerPrefs.SetInt("cs_player_2_pass",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_2_pass",0);
		}
		if(card_suffling.player_3_pass==true){
			PlayerPrefs.SetInt("cs_player_3_pass",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_3_pass",0);
		}
		if(card_suffling.player_4_pass==true){
			PlayerPrefs.SetInt("cs_player_4_pass",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_4_pass",0);
		}
		if(card_suffling.player_1_temp==true){
			PlayerPrefs.SetInt("cs_player_1_temp",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_1_temp",0);
		}

		if(card_suffling.call_player_1==true){
			PlayerPrefs.SetInt("cs_call_player_1",1);
		}
		else{
			PlayerPrefs.SetInt("cs_call_player_1",0);
		}
		if(card_suffling.call_player_2==true){
			PlayerPrefs.SetInt("cs_call_player_2",1);
		}
		else{
			PlayerPrefs.SetInt("cs_call_player_2",0);
		}
		if(card_suffling.call_player_3==true){
			PlayerPrefs.SetInt("cs_call_player_3",1);
		}
		else{
			PlayerPrefs.SetInt("cs_call_player_3",0);
		}
		if(card_suffling.call_player_4==true){
			PlayerPrefs.SetInt("cs_call_player_4",1);
		}
		else{
			PlayerPrefs.SetInt("cs_call_player_4",0);
		}

		if(card_suffling.team_1_tram==true){
			PlayerPrefs.SetInt("cs_team_1_tram",1);
		}
		else{
			PlayerPrefs.SetInt("cs_team_1_tram",0);
		}
		if(card_suffling.team_2_tram==true){
			PlayerPrefs.SetInt("cs_team_2_tram",1);
		}
		else{
			PlayerPrefs.SetInt("cs_team_2_tram",0);
		}

		if(card_suffling.player_1_no_point==true){
			PlayerPrefs.SetInt("cs_player_1_no_point",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_1_no_point",0);
		}
		if(card_suffling.player_2_no_point==true){
			PlayerPrefs.SetInt("cs_player_2_no_point",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_2_no_point",0);
		}
		if(card_suffling.player_3_no_point==true){
			PlayerPrefs.SetInt("cs_player_3_no_point",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_3_no_point",0);
		}
		if(card_suffling.player_4_no_point==true){
			PlayerPrefs.SetInt("cs_player_4_no_point",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_4_no_point",0);
		}

		if(card_suffling.first_divition==true){
			PlayerPrefs.SetInt("cs_first_divition",1);
		}
		else{
			PlayerPrefs.SetInt("cs_first_divition",0);
		}
		if(card_suffling.second_divition==true){
			PlayerPrefs.SetInt("cs_second_divition",1);
		}
		else{
			PlayerPrefs.SetInt("cs_second_divition",0);
		}
		if(card_suffling.cancle_play==true){
			PlayerPrefs.SetInt("cs_cancle_play",1);
		}
		else{
			PlayerPrefs.SetInt("cs_cancle_play",0);
		}
		if(card_suffling.cancle_play2==true){
			PlayerPrefs.SetInt("cs_cancle_play2",1);
		}
		else{
			PlayerPrefs.SetInt("cs_cancle_play2",0);
		}
		if(card_suffling.check==true){
			PlayerPrefs.SetInt("cs_check",1);
		}
		else{
			PlayerPrefs.SetInt("cs_check",0);
		}

		if(card_suffling.player_1_mar==true){
			PlayerPrefs.SetInt("cs_player_1_mar",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_1_mar",0);
		}
		if(card_suffling.player_2_mar==true){
			PlayerPrefs.SetInt("cs_player_2_mar",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_2_mar",0);
		}
		if(card_suffling.player_3_mar==true){
			PlayerPrefs.SetInt("cs_player_3_mar",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_3_mar",0);
		}
		if(card_suffling.player_4_mar==true){
			PlayerPrefs.SetInt("cs_player_4_mar",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_4_mar",0);
		}

		if(card_suffling.seven_card_point==true){
			PlayerPrefs.SetInt("cs_seven_card_point",1);
		}
		else{
			PlayerPrefs.SetInt("cs_seven_card_point",0);
		}
		if(card_suffling.seven_play==true){
			PlayerPrefs.SetInt("cs_seven_play",1);
		}
		else{
			PlayerPrefs.SetInt("cs_seven_play",0);
		}

		if(card_suffling.player_1_double==true){
			PlayerPrefs.SetInt("cs_player_1_double",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_1_double",0);
		}
		if(card_suffling.player_2_double==true){
			PlayerPrefs.SetInt("cs_player_2_double",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_2_double",0);
		}
		if(card_suffling.player_3_double==true){
			PlayerPrefs.SetInt("cs_player_3_double",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_3_double",0);
		}
		if(card_suffling.player_4_double==true){
			PlayerPrefs.SetInt("cs_player_4_double",1);
		}
		else{
			PlayerPrefs.SetInt("cs_player_4_double",0);
		}
		if(card_suffling.re_double==true){
			PlayerPrefs.SetInt("cs_re_double",1);
		}
		else{
			PlayerPrefs.SetInt("cs_re_double",0);
		}

		if(card_suffling.double_gui==true){
			PlayerPrefs.SetInt("cs_double_gui",1);
		}
		else{
			PlayerPrefs.SetInt("cs_double_gui",0);
		}

		if(card_suffling.window_on==true){
			// Two underscores, matching the read in Start.
			PlayerPrefs.SetInt("cs__window_on",1);
		}
		else{
			PlayerPrefs.SetInt("cs__window_on",0);
		}
		// Written as a plain int.
		PlayerPrefs.SetInt("cs_skipbutton",card_suffling.SkipButton);

	//play save&load
		PlayerPrefs.SetFloat("p_seconds",play.seconds);

		PlayerPrefs.SetInt("p_current_player",play.current_player);
		PlayerPrefs.SetInt("p_no_of_play",play.no_of_play);
		PlayerPrefs.SetInt("p_how_many_times",play.how_many_times);

		PlayerPrefs.SetString("p_card_name",play.card_name);

		PlayerPrefs.SetString("p_player_1_card",play.player_1_card);
		PlayerPrefs.SetString("p_player_2_card",play.player_2_card);
		PlayerPrefs.SetString("p_player_3_card",play.player_3_card);
		PlayerPrefs.SetString("p_player_4_card",play.player_4_card);

		PlayerPrefs.SetInt("p_player_1_cardvalue",play.player_1_cardvalue);
		PlayerPrefs.SetInt("p_player_2_cardvalue",play.player_2_cardvalue);
		PlayerPrefs.SetInt("p_player_3_cardvalue",play.player_3_cardvalue);
		PlayerPrefs.SetInt("p_player_4_cardvalue",play.player_4_cardvalue);

		PlayerPrefs.SetInt("p_high_card_player",play.high_card_player);
		PlayerPrefs.SetString("p_high_card",play.high_card);
		PlayerPrefs.SetInt("p_high_cardvalue",play.high_cardvalue);

		// Copies the char through p_tram, and concatenating with string.Empty gives a string of
		// exactly one character.
		p_tram = play.tram;
		p_tram_s = p_tram + string.Empty;
		// Start reads this back with GetString and Update takes its first character.
		PlayerPrefs.SetString("p_tram",p_tram_s);

		PlayerPrefs.SetInt("p_team_1_point",play.team_1_point);
		PlayerPrefs.SetInt("p_team_2_point",play.team_2_point);

		if(play.cancle_game==true){
			PlayerPrefs.SetInt("p_cancle_game",1);
		}
		else{
			PlayerPrefs.SetInt("p_cancle_game",0);
		}
		if(play.play_again==true){
			PlayerPrefs.SetInt("p_play_again",1);
		}
		else{
			PlayerPrefs.SetInt("p_play_again",0);
		}
		if(play.illigal_move==true){
			PlayerPrefs.SetInt("p_illigal_move",1);
		}
		else{
			PlayerPrefs.SetInt("p_illigal_move",0);
		}
		if(play.get_it==true){
			PlayerPrefs.SetInt("p_get_it",1);
		}
		else{
			PlayerPrefs.SetInt("p_get_it",0);
		}
		if(play.get_it_single==true){
			PlayerPrefs.SetInt("p_get_it_single",1);
		}
		else{
			PlayerPrefs.SetInt("p_get_it_single",0);
		}
		if(play.pause==true){
			PlayerPrefs.SetInt("p_pause",1);
		}
		else{
			PlayerPrefs.SetInt("p_pause",0);
		}
		if(play.pause2==true){
			PlayerPrefs.SetInt("p_pause2",1);
		}
		else{
			PlayerPrefs.SetInt("p_pause2",0);
		}

		if(play.pause_player_2==true){
			PlayerPrefs.SetInt("p_pause_player_2",1);
		}
		else{
			PlayerPrefs.SetInt("p_pause_player_2",0);
		}
		if(play.pause_player_3==true){
			PlayerPrefs.SetInt("p_pause_player_3",1);
		}
		else{
			PlayerPrefs.SetInt("p_pause_player_3",0);
		}
		if(play.pause_player_4==true){
			PlayerPrefs.SetInt("p_pause_player_4",1);
		}
		else{
			PlayerPrefs.SetInt("p_pause_player_4",0);
		}

		if(play.show_tram_by_player_2==true){
			PlayerPrefs.SetInt("p_show_tram_by_player_2",1);
		}
		else{
			PlayerPrefs.SetInt("p_show_tram_by_player_2",0);
		}
		if(play.show_tram_by_player_3==true){
			PlayerPrefs.SetInt("p_show_tram_by_player_3",1);
		}
		else{
			PlayerPrefs.SetInt("p_show_tram_by_player_3",0);
		}
		if(play.show_tram_by_player_4==true){
			PlayerPrefs.SetInt("p_show_tram_by_player_4",1);
		}
		else{
			PlayerPrefs.SetInt("p_show_tram_by_player_4",0);
		}

		if(play.team_2_have==true){
			PlayerPrefs.SetInt("p_team_2_have",1);
		}
		else{
			PlayerPrefs.SetInt("p_team_2_have",0);
		}
		if(play.check_t2==true){
			PlayerPrefs.SetInt("p_check_t2",1);
		}
		else{
			PlayerPrefs.SetInt("p_check_t2",0);
		}

	//point_card_control save&load
		PlayerPrefs.SetInt("pc_point",point_card_control.point);
		// Only the first point_card_control's point and flags are saved; restore gives the point
		// to both instances.
		if(point_card_control.gui_on==true){
			PlayerPrefs.SetInt("pc_gui_on",1);
		}
		else{
			PlayerPrefs.SetInt("pc_gui_on",0);
		}
		if(point_card_control.gui_on_single==true){
			PlayerPrefs.SetInt("pc_gui_on_single",1);
		}
		else{
			PlayerPrefs.SetInt("pc_gui_on_single",0);
		}
		if(point_card_control.game_over==true){
			PlayerPrefs.SetInt("pc_game_over",1);
		}
		else{
			PlayerPrefs.SetInt("pc_game_over",0);
		}

		// Likewise only the first point_t2_control is saved.
		PlayerPrefs.SetInt("pt_point",point_t2_control.point);
		if(point_t2_control.gui_on==true){
			PlayerPrefs.SetInt("pt_gui_on",1);
		}
		else{
			PlayerPrefs.SetInt("pt_gui_on",0);
		}
		if(point_t2_control.game_over==true){
			PlayerPrefs.SetInt("pt_game_over",1);
		}
		else{
			PlayerPrefs.SetInt("pt_game_over",0);
		}

	//tram_control save&load
		PlayerPrefs.SetInt("t_tramcode_by_you",tram_control.tramcode_by_you);
		if(tram_control.show_tram==true){
			PlayerPrefs.SetInt("t_show_tram",1);
		}
		else{
			PlayerPrefs.SetInt("t_show_tram",0);
		}
		if(tram_control.temp==true){
			PlayerPrefs.SetInt("t_temp",1);
		}
		else{
			PlayerPrefs.SetInt("t_temp",0);
		}
		if(tram_control.halt==true){
			PlayerPrefs.SetInt("t_halt",1);
		}
		else{
			PlayerPrefs.SetInt("t_halt",0);
		}
		if(tram_control.tram_show_by_you==true){
			PlayerPrefs.SetInt("t_tram_show_by_you",1);
		}
		else{
			PlayerPrefs.SetInt("t_tram_show_by_you",0);
		}
		if(tram_control.seven_tram==true){
			PlayerPrefs.SetInt("t_seven_tram",1);
		}
		else{
			PlayerPrefs.SetInt("t_seven_tram",0);
		}
	//-----------------//
	}

	//You choose the new game, not save the game.
	public void on_zero(){
		// Declines the saved game by clearing the stored flag, so the next Start loads nothing and
		// no prompt appears; the other saved keys are left in place but ignored.
		PlayerPrefs.SetInt("save_game",0);
	}

	/// <summary>
	/// Draws the saved-game prompt while save_game is 1, sized from the screen.
	/// </summary>
	void OnGUI(){

		SW = Screen.width;
		SH = Screen.height;

		// Swaps the sides so SW is the larger one. For example, 1080x1920 becomes SW = 1920 and SH
		// = 1080, so the prompt always uses landscape proportions.
		if(SW < SH)
		{
			SH = Screen.width;
			SW = Screen.height;
		}



		if(save_game == 1){
			GUI.skin = Menuskin;
			// An empty button the size of the screen is drawn first, behind the window.
			GUI.Button (new Rect (0,0,SW,SH),"");		//dim.
			// The window style comes from card_suffling's skin on every frame, so style changes
			// there show up here.
			Menuskin.window = card_suffling.Menuskin.window;
			// SW is an int, so SW/13 is integer division before the multiplication. With SW = 1920
			// and SH = 1080: x = 595.2, y = 251.64, width = 147*5 = 735, height = 532.44.
			Rect Windows = new Rect (0.31f*SW, 0.233f*SH, SW/13*5, 0.493f*SH);
			// Window id 0. DoMyWindow draws the contents, and its rectangles are relative to this
			// window.
			Windows = GUI.Window (0, Windows, DoMyWindow, "");
		}

	}

	void DoMyWindow (int windowID) {
		// The font scales with the wider side, for example (int)(0.033*1920) = 63.
		GUI.skin.label.fontSize = (int)(0.033f*SW);
		GUI.Label (new Rect (0, 0.233f * 0.06f * SH, SW/13*5, 0.2466f * SH),"Do you want to play\nsaved game?");

		GUI.skin = Menuskin2;
		// Button style is copied from card_suffling's skin each frame before the buttons are
		// drawn.
		Menuskin2.button = card_suffling.Menuskin.button;

		// For example, (int)(0.04*1920) = 76.
		GUI.skin.button.fontSize = (int)(0.04f*SW);
		// YES does not restore anything at once; it sets save_game_start so the next Update
		// applies the loaded state, and it resumes time. With SW = 1920 the button sits at x =
		// 107.136 with width 147*1.5 = 220.5.
		if(GUI.Button (new Rect (0.31f*0.18f*SW, 0.233f * 1.1f * SH, SW/13*1.5f, 0.1233f * SH), "YES")) {
			save_game_start = 1;
			Time.timeScale = 1.0f ;
		}
		// NO treats the saved game as abandoned. With SW = 1920 the button sits at x = 404.736.
		if(GUI.Button (new Rect (0.31f*0.68f*SW, 0.233f * 1.1f * SH, SW/13*1.5f, 0.1233f * SH), "NO")) {
			// The loaded award counts are put back before the checks below run, so the checks work
			// from the saved counts.
			background_change.award6_count = bc_award6_count;
			background_change.award9_count = bc_award9_count;
			// Abandoning the saved game adds one to lose before the level and award checks run.
			background_change.lose = background_change.lose + 1;
			background_change.level_change_check();
			background_change.award_check();

			Time.timeScale = 1.0f ;
			// Clears the flag both in memory (which hides the prompt) and in PlayerPrefs (so the
			// prompt does not return at the next launch).
			save_game = 0;
			PlayerPrefs.SetInt("save_game",0);
		}
	}
}
