/*
 * Runs a deal of the single-player game from the shuffle to the first card played: the deal in two
 * divisions (a hand is the cards' sortingOrder), the bidding with the computer seats, the trump, the
 * double and re-double, the single-hand offer; then, during play, collects a finished trick, offers
 * Skip on a decided deal and finds a marriage. It also asks the Quit and New Game confirmations and
 * saves the game through Save at each step.
 */
using UnityEngine;

public class Card_suffling : MonoBehaviour {

	public Play play;
	public Tram_control tram_control;
	public Background_change background_change;
	public Save save;

	public GUISkin Menuskin;
	public GUIStyle gui_uper;
	public AudioClip suffle;

	int SW, SH;
	int callbox_x1, callbox_y1, callbox_x2, callbox_y2;
	/// <summary>
	/// Time.timeScale as it was before a Quit or New Game confirmation opened: Update refreshes it
	/// only while neither is open, and close_confirm puts it back.
	/// </summary>
	float time_scale = 1;

	public float seconds = 1;		//computer seat's time to bid
	public float seconds_2 = 2;		//time before a finished trick is taken

	public int call;				//seat to bid now, 0 when no bidding
	public int max_call = 15;
	public int max_call_1, max_call_2, max_call_3, max_call_4;	//each seat's last bid: 0 none, 1 pass
	public int tram;
	public int final_tram;			//1 club, 2 diamond, 3 heart, 4 spade
	public int top_caller;
	public int pass_call;
	public int first_player = 2;	//the seat before it bids first and leads
	public int no_of_player_call;	//passes
	public int call_phase_1, call_phase_2, call_phase_3, call_phase_4;	//1 when the seat has passed
	public int stay_on_caller;		//the seat holding the bid against the challengers
	public int player_1_wait, player_2_wait, player_3_wait, player_4_wait;
	public int jack_no_1, jack_no_2, jack_no_3, jack_no_4;		//jacks in the first four cards
	public string seven_card_name = "";
	public int first_divition_check;
	public int second_divition_check;
	public int SkipButton;			//1 skip offered, 2 skipping

	public bool start_game, game_on, single_play_on, single_play_check, waiting, call_on;
	public bool player_1_pass, player_2_pass, player_3_pass, player_4_pass, player_1_temp;
	public bool call_player_1, call_player_2, call_player_3, call_player_4;
	public bool team_1_tram, team_2_tram;
	public bool player_1_no_point, player_2_no_point, player_3_no_point, player_4_no_point;
	public bool first_divition, second_divition, cancle_play, cancle_play2, check;
	public bool player_1_mar, player_2_mar, player_3_mar, player_4_mar;
	public bool seven_card_point, seven_play;
	public bool player_1_double, player_2_double, player_3_double, player_4_double, re_double;
	public bool double_gui, window_on, Savekorchi, quit_click;

	public float pos1_x = -2.5f, pos1_y = -3.2f;
	public float pos2_x = 5f, pos2_y = 0.6f;
	public float pos3_x = -0.7f, pos3_y = 3.2f;
	public float pos4_x = -4.5f, pos4_y = 0.6f;

	void Start () {
		SW = Screen.width;
		SH = Screen.height;
		play = GetComponent<Play> ();
		save = GetComponent<Save> ();
		tram_control = GameObject.Find ("Tram Card").GetComponent<Tram_control> ();
		background_change = GameObject.Find ("Background").GetComponent<Background_change> ();
		// With a saved game pending, the clock stops here, and Update deals nothing until
		// save.save_game reads 0.
		if (PlayerPrefs.GetInt ("save_game") == 1) {
			Time.timeScale = 0;		//till the saved game is taken or refused
		} else {
			Time.timeScale = 1;
		}
	}

	void Update () {
		if (!quit_click && !background_change.button_newgame_click) {
			time_scale = Time.timeScale;
		}
		// Escape only closes an open confirmation, and nothing else runs that frame.
		if (Input.GetKeyDown ("escape") && (quit_click || background_change.button_newgame_click)) {
			close_confirm ();
			return;
		}
		if (!start_game) {
			if (save.save_game == 0) {
				start_game = true;
				new_deal ();
			}
			return;
		}
		// A stopped clock, as with the marriage window or a pending saved game, freezes bidding,
		// dealing and trick taking.
		if (Time.timeScale == 0) {
			return;
		}
		if (first_divition && call != 0) {
			bidding ();
		} else if (second_divition && second_divition_check == 0 && top_caller != 0) {
			// A computer top bidder gets the second division at once; the human waits until the
			// Set Trump panel is closed and either a suit was chosen or the seventh card was asked
			// for.
			if (top_caller != 1 || (!tram_control.temp && (tram_control.tramcode_by_you != 0 || tram_control.seven_tram))) {
				deal_second ();
			}
		}
		// Once the trump is shown, the card set aside at order 100 goes back to the bidder's
		// seventh slot: top_caller 1 gives 16 + 0 + 2 = 18, the order deal_second took it from.
		if (seven_card_name != "" && tram_control.show_tram) {
			foreach (Transform child in GetComponentsInChildren<Transform>()) {
				if (child.gameObject.name == seven_card_name && child.GetComponent<SpriteRenderer> ().sortingOrder == 100) {
					child.GetComponent<SpriteRenderer> ().sortingOrder = 16 + 4 * (top_caller - 1) + 2;	//back to the bidder's hand
					allingment ();
				}
			}
		}
		if (game_on) {
			if (SkipButton == 2) {
				play.how_many_times = 8;	//the deal is decided: Play scores it now
				play.no_of_play = 0;
				play.play_again = true;
			}
			// In the four-seat game a trick closes at four cards; in single play at three.
			if (play.no_of_play > 3 && !play.play_again) {
				take_trick ();
			}
			marriage ();
		}
		if (single_play_on && play.no_of_play > 2 && !play.play_again) {
			take_trick ();
		}
	}

	void take_trick () {
		// Counts down in game time, so the two seconds scale with timeScale; at zero Play is told
		// to collect the trick.
		seconds_2 -= Time.deltaTime;
		if (seconds_2 <= 0) {
			seconds_2 = 2;
			play.play_again = true;
			if (single_play_on) {
				play.get_it_single = true;
			} else {
				play.get_it = true;
			}
		}
	}

	//--------shuffle and the first division--------
	void new_deal () {
		// Includes the deck object itself; only names shorter than four characters are cards.
		Transform[] cards = GetComponentsInChildren<Transform> ();
		int[] order = new int[32];
		for (int i = 0; i < 32; i++) {
			order [i] = i;
		}
		// Fisher-Yates shuffle: every card gets a distinct order from 0 to 31, and orders 0 to 15
		// are the first four cards of seats 1 to 4.
		for (int i = 31; i > 0; i--) {
			int j = Random.Range (0, i + 1);
			int t = order [i];
			order [i] = order [j];
			order [j] = t;
		}
		int n = 0;
		// Assumes exactly 32 card children; they take the shuffled values in hierarchy order.
		foreach (Transform child in cards) {
			if (child.gameObject.name.Length < 4) {
				child.GetComponent<SpriteRenderer> ().sortingOrder = order [n];
				child.rotation = Quaternion.Euler (0, 0, 0);
				n++;
			}
		}
		first_divition = true;
		first_divition_check = 1;
		second_divition = false;
		second_divition_check = 0;
		max_call = 15;
		max_call_1 = max_call_2 = max_call_3 = max_call_4 = 0;
		player_1_pass = player_2_pass = player_3_pass = player_4_pass = false;
		call_phase_1 = call_phase_2 = call_phase_3 = call_phase_4 = 0;
		top_caller = 0;
		final_tram = 0;
		no_of_player_call = 0;
		// Jacks are counted now, while only the first four cards belong to each seat.
		jack_no_1 = jacks (1);
		jack_no_2 = jacks (2);
		jack_no_3 = jacks (3);
		jack_no_4 = jacks (4);
		// The holder starts as the seat before first_player (first_player 2 gives 1, and 1 wraps
		// to 4); that seat bids first.
		stay_on_caller = (first_player == 1) ? 4 : first_player - 1;
		call = stay_on_caller;
		seconds = 1;
		allingment ();
		GetComponent<AudioSource> ().clip = suffle;
		GetComponent<AudioSource> ().Play ();
		GetComponent<AudioSource> ().loop = false;
		save_state ();
	}

	//--------lays out every hand from the sortingOrder--------
	public void allingment () {
		Transform[] cards = GetComponentsInChildren<Transform> ();
		int[] count = new int[5];
		int[] place = new int[5];
		foreach (Transform child in cards) {
			if (child.gameObject.name.Length < 4) {
				// The first pass counts each seat's cards, so the second pass can centre hands
				// shorter than eight.
				count [seat_of (child.GetComponent<SpriteRenderer> ().sortingOrder)]++;
			}
		}
		foreach (Transform child in cards) {
			if (child.gameObject.name.Length < 4) {
				int o = child.GetComponent<SpriteRenderer> ().sortingOrder;
				int s = seat_of (o);
				// A hand of n cards is shifted by (8 - n) / 2 - 2: four cards give p from 0 to 3,
				// eight give -2 to 5. Slots follow hierarchy order, not sortingOrder.
				float p = place [s] + (8 - count [s]) / 2.0f - 2;
				if (s == 1) {
					// Seats 1 and 3 lie in rows 0.89 and 0.85 apart; seats 2 and 4 lie in columns
					// 0.4 apart.
					child.position = new Vector3 (pos1_x + 0.89f * (p + 2), pos1_y, 0);
				} else if (s == 2) {
					child.position = new Vector3 (pos2_x, pos2_y - 0.4f * p, 0);
				} else if (s == 3) {
					child.position = new Vector3 (pos3_x + 0.85f * p, pos3_y, 0);
				} else if (s == 4) {
					child.position = new Vector3 (pos4_x, pos4_y - 0.4f * p, 0);
				} else if (o == 100) {
					child.position = new Vector3 (20, 20, 0);		//set aside, out of sight
				} else if (o < 32) {
					// Unclaimed orders below 32, such as 16 to 31 before the second division, put
					// the card on the deck; any other unclaimed order leaves it where it is.
					child.position = new Vector3 (0.6f, 0, 0);		//still in the deck
				}
				place [s]++;
			}
		}
	}

	/// <summary>
	/// Orders 16 to 31 count only after the second division: order 18 then gives (18 - 16) / 4 + 1
	/// = 1, and before it gives 0.
	/// </summary>
	int seat_of (int order) {
		if (order >= 0 && order < 16) {
			return order / 4 + 1;
		}
		if (order >= 16 && order < 32 && second_divition_check == 1) {
			return (order - 16) / 4 + 1;
		}
		return 0;
	}

	int jacks (int seat) {
		int n = 0;
		foreach (Transform child in GetComponentsInChildren<Transform>()) {
			int o = child.gameObject.name.Length < 4 ? child.GetComponent<SpriteRenderer> ().sortingOrder : -1;
			// name[1] is the rank's first letter. Non-cards get -1, which is outside every seat's
			// range.
			if (o >= 4 * (seat - 1) && o < 4 * seat && child.gameObject.name [1] == 'j') {
				n++;
			}
		}
		return n;
	}

	//points (J 3, 9 2, A 1, 10 1) and trumps a seat holds
	int strength (int seat) {
		int n = 0;
		foreach (Transform child in GetComponentsInChildren<Transform>()) {
			string c = child.gameObject.name;
			if (c.Length < 4 && seat_of (child.GetComponent<SpriteRenderer> ().sortingOrder) == seat) {
				// '1' matches both "1a" and "10", hence their single point. For example cj, c9,
				// h1a and s7 give 6. The trump bonus applies only once final_tram is set, so
				// during bidding strength counts points alone.
				n = n + (c [1] == 'j' ? 3 : c [1] == '9' ? 2 : c [1] == '1' ? 1 : 0);
				if (final_tram > 0 && c [0] == "cdhs" [final_tram - 1]) {
					n++;
				}
			}
		}
		return n;
	}

	//--------the bidding--------
	void bidding () {
		call_player_1 = call == 1;
		call_player_2 = call == 2;
		call_player_3 = call == 3;
		call_player_4 = call == 4;
		// Seat 1 is the human: the bid board opens and the countdown is skipped.
		if (call == 1) {
			call_on = true;
			waiting = false;
			return;
		}
		call_on = false;
		waiting = true;
		seconds -= Time.deltaTime;
		if (seconds <= 0) {
			seconds = 1;
			// limit is how far a computer seat will go: strength 4 gives 19.
			int limit = 15 + strength (call);
			int stay = max_call < 16 ? 16 : max_call;
			int bid = 1;
			// Partners share parity (seats 1 and 3, seats 2 and 4), so a seat never outbids its
			// partner.
			if (top_caller != 0 && top_caller % 2 == call % 2) {
				bid = 1;		//no bid over the partner
			} else if (call == stay_on_caller) {
				if (stay <= limit) {
					bid = stay;		//the holder opens or stays at the bid
				}
			} else if (max_call < 28 && max_call + 1 <= limit) {
				bid = max_call + 1;
			}
			set_bid (call, bid);
		}
	}

	void set_bid (int seat, int bid) {
		if (seat == 1) { max_call_1 = bid; } else if (seat == 2) { max_call_2 = bid; } else if (seat == 3) { max_call_3 = bid; } else { max_call_4 = bid; }
		if (bid > 1) {
			max_call = bid;
			bool holder = seat == stay_on_caller;
			top_caller = seat;
			// Turns alternate: the holder's bid hands the turn to the next open challenger, and a
			// challenger's bid returns it to the holder.
			call = holder ? next_open (stay_on_caller) : stay_on_caller;
		} else {
			no_of_player_call++;
			if (seat == 1) { player_1_pass = true; call_phase_1 = 1; } else if (seat == 2) { player_2_pass = true; call_phase_2 = 1; }
			else if (seat == 3) { player_3_pass = true; call_phase_3 = 1; } else { player_4_pass = true; call_phase_4 = 1; }
			if (seat == stay_on_caller) {
				// When the holder passes, the highest bidder takes over the holding if that is
				// another seat; otherwise the next open seat does.
				stay_on_caller = (top_caller != 0 && top_caller != seat) ? top_caller : next_open (seat);
			}
			if (stay_on_caller == 0) {
				call = 0;
			} else if (top_caller == 0) {
				call = stay_on_caller;		//nobody has bid: the next seat opens
			} else {
				// Otherwise the turn goes to the next challenger after the holder.
				call = next_open (stay_on_caller);
			}
		}
		// Call 0 means nobody is left to bid: a standing bid ends the auction, and none at all
		// redeals. Both paths save for themselves, so save_state is skipped.
		if (call == 0) {
			if (top_caller != 0) {
				finish_bidding ();
			} else {
				new_deal ();				//all four passed
			}
			return;
		}
		save_state ();
	}

	bool passed (int seat) {
		return (seat == 1 && player_1_pass) || (seat == 2 && player_2_pass) || (seat == 3 && player_3_pass) || (seat == 4 && player_4_pass);
	}

	//the next seat after this one that has not passed, 0 if none
	int next_open (int seat) {
		// From seat 4 this tries 1, 2 and 3. It never returns the seat itself, so 0 means the
		// other three have passed.
		for (int i = 1; i < 4; i++) {
			int s = (seat + i - 1) % 4 + 1;
			if (!passed (s)) {
				return s;
			}
		}
		return 0;
	}

	void finish_bidding () {
		call = 0;
		call_on = false;
		waiting = false;
		call_player_1 = call_player_2 = call_player_3 = call_player_4 = false;
		call_phase_1 = call_phase_2 = call_phase_3 = call_phase_4 = 0;
		// Odd seats form team 1.
		team_1_tram = top_caller % 2 == 1;
		team_2_tram = !team_1_tram;
		second_divition = true;
		if (top_caller == 1) {
			tram_control.temp = true;		//the Set Trump panel
		} else {
			// Only the first four cards count here, since second_divition_check is still 0. Each
			// card adds 4 to its suit, a jack 3 more and a nine 2 more: cj and c7 give clubs 11,
			// and three low hearts give hearts 12, so hearts is chosen.
			int[] n = new int[5];
			foreach (Transform child in GetComponentsInChildren<Transform>()) {
				string c = child.gameObject.name;
				if (c.Length < 4 && seat_of (child.GetComponent<SpriteRenderer> ().sortingOrder) == top_caller) {
					n ["cdhs".IndexOf (c [0]) + 1] += 4 + (c [1] == 'j' ? 3 : c [1] == '9' ? 2 : 0);
				}
			}
			final_tram = 1;
			// The comparison is strict, so a tie keeps the earlier suit in c, d, h, s order.
			for (int i = 2; i < 5; i++) {
				if (n [i] > n [final_tram]) {
					final_tram = i;
				}
			}
		}
		save_state ();
	}

	//--------the second division, then the doubles--------
	void deal_second () {
		// From here seat_of also counts orders 16 to 31, giving each seat eight cards.
		first_divition_check = 0;
		second_divition_check = 1;
		if (top_caller == 1 && !tram_control.seven_tram) {
			final_tram = tram_control.tramcode_by_you;
		}
		allingment ();
		// With seven_tram, seat 1's seventh card (order 18) is set aside at 100 and its suit
		// becomes trump. The second allingment lays the hand out without it.
		if (top_caller == 1 && tram_control.seven_tram) {
			foreach (Transform child in GetComponentsInChildren<Transform>()) {
				if (child.gameObject.name.Length < 4 && child.GetComponent<SpriteRenderer> ().sortingOrder == 18) {
					child.GetComponent<SpriteRenderer> ().sortingOrder = 100;		//the seventh card is the trump
					seven_card_name = child.gameObject.name;
					final_tram = "cdhs".IndexOf (seven_card_name [0]) + 1;
				}
			}
			allingment ();
		}
		GetComponent<AudioSource> ().clip = suffle;
		GetComponent<AudioSource> ().Play ();
		GetComponent<AudioSource> ().loop = false;
		// strength now counts all eight cards plus trumps. If team 1 holds trump, seat 2 and then
		// seat 4 double at 10 or more, and only a seat-3 top bidder re-doubles. Otherwise seat 3
		// may double, and the human's double goes through the window.
		if (team_1_tram) {
			if (strength (2) >= 10) {
				player_2_double = true;
			} else if (strength (4) >= 10) {
				player_4_double = true;
			}
			if ((player_2_double || player_4_double) && top_caller == 3 && strength (3) >= 10) {
				re_double = true;
			}
		} else if (strength (3) >= 10) {
			player_3_double = true;
		}
		double_gui = true;
		save_state ();
	}

	void marriage () {
		// Runs at most once per deal: any marriage flag stops it.
		if (!tram_control.show_tram || final_tram == 0 || player_1_mar || player_2_mar || player_3_mar || player_4_mar) {
			return;
		}
		int k = 0, q = 0;
		foreach (Transform child in GetComponentsInChildren<Transform>()) {
			string c = child.gameObject.name;
			if (c.Length < 4 && c [0] == "cdhs" [final_tram - 1]) {
				int s = seat_of (child.GetComponent<SpriteRenderer> ().sortingOrder);
				// k and q hold the seats of the trump king and queen, or 0 when the card is on no
				// hand.
				if (c [1] == 'k') { k = s; } else if (c [1] == 'q') { q = s; }
			}
		}
		if (k == 0 || k != q) {
			return;
		}
		if (k == 1) { player_1_mar = true; } else if (k == 2) { player_2_mar = true; } else if (k == 3) { player_3_mar = true; } else { player_4_mar = true; }
		// The bidding team's marriage lowers the bid by 4, down to no less than 16; the other
		// team's raises it by 4, up to no more than 28. For example 18 becomes 16, and 26 becomes
		// 28.
		if (k % 2 == top_caller % 2) {
			max_call = max_call - 4 < 16 ? 16 : max_call - 4;
		} else {
			max_call = max_call + 4 > 28 ? 28 : max_call + 4;
		}
		check = false;
		// The clock stays stopped until OK in the marriage window sets it back to 1.
		Time.timeScale = 0;
		save_state ();
	}

	void save_state () {
		if (start_game) {
			save.on_quit_click ();
		} else {
			save.on_zero ();
		}
	}

	//--------a new deal after the result window's OK--------
	public void begin_again () {
		play.team_1_point = 0;
		play.team_2_point = 0;
		SkipButton = 0;
		tram_control.tramcode_by_you = 0;
		tram_control.seven_tram = false;
		tram_control.temp = false;
		tram_control.show_tram = false;
		tram_control.tram_show_by_you = false;
		player_1_double = player_2_double = player_3_double = player_4_double = re_double = false;
		player_1_mar = player_2_mar = player_3_mar = player_4_mar = check = false;
		seven_card_name = "";
		game_on = false;
		single_play_on = false;
		// Rotates 1, 2, 3, 4, 1, so the first bidder of each deal moves one seat on.
		first_player = first_player % 4 + 1;
		new_deal ();
	}

	string player_name (int seat) {
		if (seat == 1) { return background_change.player_1_name; }
		if (seat == 2) { return background_change.player_2_name; }
		if (seat == 3) { return background_change.player_3_name; }
		return background_change.player_4_name;
	}

	void close_confirm () {
		quit_click = false;
		background_change.button_newgame_click = false;
		window_on = false;
		Time.timeScale = time_scale;
	}

	void OnGUI () {
		SW = Screen.width;
		SH = Screen.height;
		// SW becomes the longer side, so the layout is always computed as landscape.
		if (SW < SH) {
			SH = Screen.width;
			SW = Screen.height;
		}
		// For a 1300 by 730 screen: x1 400, y1 170, x2 100, y2 90.
		callbox_x1 = 4 * SW / 13;
		callbox_y1 = 17 * SH / 73;
		callbox_x2 = SW / 13;
		callbox_y2 = 9 * SH / 73;
		GUI.skin = Menuskin;
		GUI.skin.button.fontSize = (int)(SH * 0.05f);
		GUI.skin.label.fontSize = (int)(SH * 0.05f);
		Rect box = new Rect (callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);

		if (first_divition && call != 0) {
			show_calls ();
			if (call_on && !background_change.button_menu_click) {
				bid_board ();
			}
		}
		if (SkipButton == 1 && game_on && !window_on) {
			if (GUI.Button (new Rect (SW * 0.8f, SH * 0.7f, SW * 0.12f, SH * 0.1f), "Skip")) {
				SkipButton = 2;
			}
		}
		// The three windows share id 2, and the else-if chain draws at most one of them per frame;
		// the confirmation uses id 3 and is drawn after them.
		if (double_gui) {
			window_on = true;
			GUI.Window (2, box, DoMyWindow_double, string.Empty);
		} else if (single_play_check) {
			window_on = true;
			GUI.Window (2, box, DoMyWindow_single, string.Empty);
		} else if ((player_1_mar || player_2_mar || player_3_mar || player_4_mar) && !check) {
			window_on = true;
			GUI.Window (2, box, DoMyWindow_marriage, string.Empty);
		}
		if (quit_click || background_change.button_newgame_click) {
			window_on = true;
			GUI.Window (3, box, DoMyWindow_confirm, string.Empty);
		}
	}

	void show_calls () {
		GUI.color = Color.black;
		int[] calls = { 0, max_call_1, max_call_2, max_call_3, max_call_4 };
		Rect[] at = { new Rect (0, 0, 0, 0), new Rect (0.47f * SW, SH * 0.78f, SW / 11f, SH / 10f), new Rect (0.89f * SW, SH * 0.6f, SW / 11f, SH / 10f),
			new Rect (0.52f * SW, SH * 0.09f, SW / 11f, SH / 10f), new Rect (0.015f * SW, SH * 0.6f, SW / 11f, SH / 10f) };
		for (int s = 1; s < 5; s++) {
			// 0 means the seat has not bid yet and 1 means it passed.
			if (calls [s] != 0) {
				GUI.Label (at [s], calls [s] == 1 ? "Pass" : string.Empty + calls [s]);
			}
		}
		GUI.color = Color.white;
	}

	void bid_board () {
		int y1 = 17 * SH / 65;
		GUI.Box (new Rect (callbox_x1, y1, callbox_x2 * 5, callbox_y2 * 4), string.Empty);
		gui_uper.fontSize = (int)(SH * 0.05f);
		GUI.Button (new Rect (callbox_x1, y1, callbox_x2 * 5, callbox_y2), "BID", gui_uper);
		for (int b = 16; b <= 28; b++) {
			//a challenger must bid higher; the seat holding the bid may stay at it
			GUI.enabled = max_call < b || (stay_on_caller == 1 && top_caller != 0 && max_call == b);
			// Rows of five: 23 sits in column 2 of row 2. Row 3 holds 26 to 28, leaving columns 3
			// and 4 for Pass.
			if (GUI.Button (new Rect (callbox_x1 + ((b - 16) % 5) * callbox_x2, y1 + (1 + (b - 16) / 5) * callbox_y2, callbox_x2, callbox_y2), string.Empty + b)) {
				call_on = false;
				set_bid (1, b);
			}
		}
		GUI.enabled = true;
		if (GUI.Button (new Rect (callbox_x1 + 3 * callbox_x2, y1 + 3 * callbox_y2, 2 * callbox_x2, callbox_y2), "Pass")) {
			call_on = false;
			set_bid (1, 1);
		}
	}

	void DoMyWindow_double (int windowID) {
		GUI.Label (new Rect (0, callbox_y1 * 0.01f, callbox_x2 * 6, callbox_y2 * 1.4f), "Top Bidder: " + player_name (top_caller) + "\nTop Bid: " + max_call);
		// The first seat found doubling, or 0 if none has.
		int doubler = player_1_double ? 1 : player_2_double ? 2 : player_3_double ? 3 : player_4_double ? 4 : 0;
		if (doubler != 0) {
			GUI.Label (new Rect (0, callbox_y1 * 0.55f, callbox_x2 * 6, callbox_y2 * 0.7f), player_name (doubler) + " Say Double");
		} else if (team_2_tram) {
			if (GUI.Button (new Rect (callbox_x1 * 0.2f, callbox_y1 * 1.6f, callbox_x2 * 2.5f, callbox_y2), "Double")) {
				player_1_double = true;
				re_double = strength (top_caller) >= 10;
				save_state ();
			}
		}
		if (re_double) {
			GUI.Label (new Rect (0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 0.7f), player_name (top_caller) + " Say Re-Double");
		} else if (top_caller == 1 && doubler != 0) {
			if (GUI.Button (new Rect (callbox_x1 * 0.2f, callbox_y1 * 1.6f, callbox_x2 * 2.5f, callbox_y2), "Re-Double")) {
				re_double = true;
				save_state ();
			}
		}
		// OK moves on to the single-play question.
		if (GUI.Button (new Rect (callbox_x1 * 0.9f, callbox_y1 * 1.6f, callbox_x2 * 1.5f, callbox_y2), "OK")) {
			double_gui = false;
			single_play_check = true;
			save_state ();
		}
	}

	void DoMyWindow_single (int windowID) {
		GUI.Label (new Rect (0, callbox_y1 * 0.06f, callbox_x2 * 6, callbox_y2 * 2), "Want to play single??");
		if (GUI.Button (new Rect (callbox_x1 * 0.2f, callbox_y1 * 1.4f, callbox_x2 * 2f, callbox_y2), "Yes")) {
			single_play_check = false;
			window_on = false;
			second_divition = false;
			single_play_on = true;
			play.current_player = 1;		//the single hand leads every trick
			save_state ();
		}
		if (GUI.Button (new Rect (callbox_x1 * 0.8f, callbox_y1 * 1.4f, callbox_x2 * 2f, callbox_y2), "No")) {
			single_play_check = false;
			window_on = false;
			second_divition = false;
			game_on = true;
			save_state ();
		}
	}

	void DoMyWindow_marriage (int windowID) {
		// Any seat other than 1, 2 or 3 falls to 4.
		int k = player_1_mar ? 1 : player_2_mar ? 2 : player_3_mar ? 3 : 4;
		GUI.Label (new Rect (0, callbox_y1 * 0.2f, callbox_x2 * 6, callbox_y2 * 1.6f), player_name (k) + " got Marriage");
		GUI.Label (new Rect (0, callbox_y1 * 0.6f, callbox_x2 * 6, callbox_y2 * 1.6f), (k % 2 == top_caller % 2 ? "Call reduced to " : "Call increased to ") + max_call);
		if (GUI.Button (new Rect (callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 2, callbox_y2), "OK")) {
			check = true;
			window_on = false;
			Time.timeScale = 1;
			save_state ();
		}
	}

	void DoMyWindow_confirm (int windowID) {
		GUI.Label (new Rect (0, callbox_y1 * 0.06f, callbox_x2 * 6, callbox_y2 * 2), quit_click ? "Do you really want to\nquit the game?" : "Do you want to start\na new game?");
		if (GUI.Button (new Rect (callbox_x1 * 0.2f, callbox_y1 * 1.4f, callbox_x2 * 2f, callbox_y2), "Yes")) {
			Time.timeScale = 1;
			if (quit_click) {
				window_on = false;	//saved without this confirmation open
				save_state ();
				Application.LoadLevel (0);
			} else {
				if (start_game) {
					background_change.lose = background_change.lose + 1;	//a match given up counts as lost
					PlayerPrefs.SetInt ("Lose", background_change.lose);
				}
				save.on_zero ();
				// A new game reloads scene 1 from the start.
				Application.LoadLevel (1);
			}
		}
		if (GUI.Button (new Rect (callbox_x1 * 0.8f, callbox_y1 * 1.4f, callbox_x2 * 2f, callbox_y2), "No")) {
			close_confirm ();
		}
	}
}
