/*
 * Chooses the card the third player's hand plays in a trick by working down a fixed priority list
 * of rank tests over the hand array aal_card, indices 0 to num. player_3_on first maps
 * card_suffling.final_tram to a trump suit letter in tram. When card_name is "0" it picks a lead
 * card; otherwise it passes the hand to player_3_on_again, which follows the suit of card_name.
 * That method handles no_of_play 1 itself and hands 2 and 3 to player_3_on_again2 and
 * player_3_on_again3. Cards are strings of a suit letter followed by rank characters, and the
 * state of other cards is read from the sortingOrder of the SpriteRenderer found by
 * GameObject.Find on a card name. The pick is stored in player_3_card, and also in card_name when
 * leading, before card_suffling.allingment() is called; one follow path instead pauses the game.
 */
using UnityEngine;

public partial class Play : MonoBehaviour {

	/// <summary>
	/// num is the last valid index, not a count: every loop runs while i &lt;= num, so aal_card
	/// must hold at least num+1 entries, each at least two characters long.
	/// </summary>
	void player_3_on(string[] aal_card, int num){
		int i;
		bool if_card_played=false;
		bool opponent_has_tram=false;
		// final_tram values 1, 2, 3 and 4 give the letters c, d, h and s; any other value leaves
		// tram as it was before the call.
		if (card_suffling.final_tram == 1) {
			tram='c';
		}
		else if (card_suffling.final_tram == 2) {
			tram='d';
		}
		else if (card_suffling.final_tram == 3) {
			tram='h';
		}
		else if (card_suffling.final_tram == 4) {
			tram='s';
		}

		// The value "0" in card_name selects the lead branch, which overwrites card_name with the
		// chosen card; any other value is passed on as the card being followed.
		if(card_name == "0"){
			int sortordering;
			// GetComponentsInChildren also returns this object's own Transform. Only names shorter
			// than four characters are examined, and each of those needs a SpriteRenderer, because
			// reading sortingOrder through a missing component throws.
			Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
			foreach(Transform child in allChildren){
				if(child.gameObject.name.Length < 4){
					sortordering = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					// Only sorting orders 4–7, 12–15, 20–23 and 28–31 count. For example, a child
					// named "h7" at order 21 with tram 'h' sets the flag and ends the scan.
					if((sortordering >= 4 && sortordering < 8) || (sortordering >= 20 && sortordering < 24) || (sortordering >= 12 && sortordering < 16) || (sortordering >= 28 && sortordering < 32))
					{
						if(child.gameObject.name[0]== tram){
							opponent_has_tram = true;
							break;
						}
					}
				}
			}
			// Both branches use the same ladder: jack, then 9, then 1a, then 10, then 7/8/q/k,
			// then any '1' card, then index 0. Each of the 9, 1a and 10 is allowed only when its
			// suit's higher cards are above order 31. With the flag set, trump cards may be led;
			// in the other branch they are excluded and an extra plain-9 tier is added.
			if(opponent_has_tram){
				// if player_3 has fassa left
				for(i = 0; i <= num; i++) {
					if (aal_card[i][1] == 'j'){
						card_name = aal_card[i];
						player_3_card = aal_card[i];
						if_card_played = true;
						break;
					}
				}
				// if player_3 has 99 left
				if(!if_card_played){
					for(i = 0; i <= num; i++) {
						if (aal_card[i] == "c9"){
							// The 9 needs its suit's jack at a sortingOrder above 31 and not
							// exactly 100. For example, "cj" at 40 allows c9, while 100 or 10 does
							// not. GameObject.Find returns null when no active object has that
							// name, so each named card must exist.
							if(GameObject.Find("cj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("cj").GetComponent<SpriteRenderer>().sortingOrder!=100){
								card_name = aal_card[i];
								player_3_card = aal_card[i];
								if_card_played = true;
								break;
							}
						} else if (aal_card[i] == "d9"){
							if(GameObject.Find("dj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("dj").GetComponent<SpriteRenderer>().sortingOrder!=100){
								card_name = aal_card[i];
								player_3_card = aal_card[i];
								if_card_played = true;
								break;
							}
						} else if (aal_card[i] == "h9"){
							if(GameObject.Find("hj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("hj").GetComponent<SpriteRenderer>().sortingOrder!=100){
								card_name = aal_card[i];
								player_3_card = aal_card[i];
								if_card_played = true;
								break;
							}
						} else if (aal_card[i] == "s9"){
							if(GameObject.Find("sj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("sj").GetComponent<SpriteRenderer>().sortingOrder!=100){
								card_name = aal_card[i];
								player_3_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
				}
				// if player_3 has 91 left
				if (!if_card_played) {
					for (i = 0; i <= num; i++) {
						if (aal_card [i] == "c1a") {
							// A 1a qualifies only when both the jack and the 9 of its suit are
							// above 31.
							if (GameObject.Find ("cj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("c9").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
								card_name = aal_card [i];
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (aal_card [i] == "d1a") {
							if (GameObject.Find ("dj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("d9").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
								card_name = aal_card [i];
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (aal_card [i] == "h1a") {
							if (GameObject.Find ("hj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("h9").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
								card_name = aal_card [i];
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (aal_card [i] == "s1a") {
							if (GameObject.Find ("sj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("s9").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
								card_name = aal_card [i];
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						}
					}
				}
				// player_3 has 101 left
				if (!if_card_played) {
					for (i = 0; i <= num; i++) {
						if (aal_card [i] == "c10") {
							// A 10 qualifies only when the jack, the 9 and the 1a of its suit are
							// all above 31.
							if (GameObject.Find ("cj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("c9").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("c1a").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
								card_name = aal_card [i];
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (aal_card [i] == "d10") {
							if (GameObject.Find ("dj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("d9").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("d1a").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
								card_name = aal_card [i];
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (aal_card [i] == "h10") {
							if (GameObject.Find ("hj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("h9").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("h1a").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
								card_name = aal_card [i];
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (aal_card [i] == "s10") {
							if (GameObject.Find ("sj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("s9").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("s1a").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
								card_name = aal_card [i];
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						}
					}
				}
				// if player_3 has filaki left
				if(!if_card_played){
					// This tier scans from the last index downward, so it takes the
					// highest-indexed 7, 8, q or k; the other tiers take the lowest index.
					for(i = num; i >= 0; i--) {
						if ((aal_card[i][1] == '7')||(aal_card[i][1] == '8')||(aal_card[i][1] == 'q')||(aal_card[i][1] == 'k')){
							card_name = aal_card[i];
							player_3_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
				// if player_3 has atkas left
				if(!if_card_played){
					for(i = 0; i <= num; i++) {
						// Rank character '1' matches both "1a" and "10", so this tier plays either
						// card even when the order checks above rejected it.
						if (aal_card[i][1] == '1'){
							card_name = aal_card[i];
							player_3_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
				// otherwise play the first card
				if(!if_card_played){
					// Reached only when no tier matched, which leaves index 0.
					card_name = aal_card[0];
					player_3_card = aal_card[0];
					if_card_played=true;
				}
			}else{

				if(!opponent_has_tram){
					// if player_3 has any non-tram fassa left
					for(i = 0; i <= num; i++) {
						if (aal_card[i][1] == 'j' && aal_card[i][0] != tram){
							card_name = aal_card[i];
							player_3_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
					// if player_3 has any non-tram 99 left
					if(!if_card_played){
						for(i = 0; i <= num; i++) {
							if (aal_card[i] == "c9" && aal_card[i][0] != tram){
								// In this branch the 9 needs only its jack above 31; there is no
								// test against 100.
								if(GameObject.Find("cj").GetComponent<SpriteRenderer>().sortingOrder > 31){
									card_name = aal_card[i];
									player_3_card = aal_card[i];
									if_card_played = true;
									break;
								}
							} else if (aal_card[i] == "d9" && aal_card[i][0] != tram){
								if(GameObject.Find("dj").GetComponent<SpriteRenderer>().sortingOrder > 31){
									card_name = aal_card[i];
									player_3_card = aal_card[i];
									if_card_played = true;
									break;
								}
							} else if (aal_card[i] == "h9" && aal_card[i][0] != tram){
								if(GameObject.Find("hj").GetComponent<SpriteRenderer>().sortingOrder > 31){
									card_name = aal_card[i];
									player_3_card = aal_card[i];
									if_card_played = true;
									break;
								}
							} else if (aal_card[i] == "s9" && aal_card[i][0] != tram){
								if(GameObject.Find("sj").GetComponent<SpriteRenderer>().sortingOrder > 31){
									card_name = aal_card[i];
									player_3_card = aal_card[i];
									if_card_played = true;
									break;
								}
							}
						}
					}
					// if player_3 has any non-tram 91 left
					if (!if_card_played) {
						for (i = 0; i <= num; i++) {
							if (aal_card [i] == "c1a" && aal_card [i][0] != tram) {
								if (GameObject.Find ("cj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("c9").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
									card_name = aal_card [i];
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							} else if (aal_card [i] == "d1a" && aal_card [i][0] != tram) {
								if (GameObject.Find ("dj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("d9").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
									card_name = aal_card [i];
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							} else if (aal_card [i] == "h1a" && aal_card [i][0] != tram) {
								if (GameObject.Find ("hj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("h9").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
									card_name = aal_card [i];
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							} else if (aal_card [i] == "s1a" && aal_card [i][0] != tram) {
								if (GameObject.Find ("sj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("s9").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
									card_name = aal_card [i];
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							}
						}
					}
					// if player_3 has any non-tram 101 left
					if (!if_card_played) {
						for (i = 0; i <= num; i++) {
							if (aal_card [i] == "c10" && aal_card [i][0] != tram) {
								if (GameObject.Find ("cj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("c9").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("c1a").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
									card_name = aal_card [i];
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							} else if (aal_card [i] == "d10" && aal_card [i][0] != tram) {
								if (GameObject.Find ("dj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("d9").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("d1a").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
									card_name = aal_card [i];
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							} else if (aal_card [i] == "h10" && aal_card [i][0] != tram) {
								if (GameObject.Find ("hj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("h9").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("h1a").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
									card_name = aal_card [i];
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							} else if (aal_card [i] == "s10" && aal_card [i][0] != tram) {
								if (GameObject.Find ("sj").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("s9").GetComponent<SpriteRenderer> ().sortingOrder > 31 && GameObject.Find ("s1a").GetComponent<SpriteRenderer> ().sortingOrder > 31) {
									card_name = aal_card [i];
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							}
						}
					}
					// if player_3 has any non-tram filaki left
					if(!if_card_played){
						for(i = num; i >= 0; i--) {
							if(aal_card[i][0] != tram){
								// The suit test comes first, so a trump 7, 8, q or k is skipped
								// here even at the highest index.
								if ((aal_card[i][1] == '7')||(aal_card[i][1] == '8')||(aal_card[i][1] == 'q')||(aal_card[i][1] == 'k')){
									card_name = aal_card[i];
									player_3_card = aal_card[i];
									if_card_played = true;
									break;
								}
							}
						}
					}
					// if player_3 has any non-tram atkas left
					if(!if_card_played){
						for(i = 0; i <= num; i++) {
							if (aal_card[i][1] == '1' && aal_card[i][0] != tram){
								card_name = aal_card[i];
								player_3_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
					// if player_3 has any non-tram 9 left
					if(!if_card_played){
						for(i = 0; i <= num; i++) {
							// This tier plays any non-trump 9 without looking at its jack.
							if (aal_card[i][1] == '9' && aal_card[i][0] != tram){
								card_name = aal_card[i];
								player_3_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
					// otherwise play the first card
					if(!if_card_played){
						// When every card left is trump, index 0 is played even though it is a
						// trump card.
						card_name = aal_card[0];
						player_3_card = aal_card[0];
						if_card_played=true;
					}
				}
			}
			// Runs once after either lead branch, with card_name and player_3_card both holding
			// the choice.
			card_suffling.allingment();
		}else{
			player_3_on_again(aal_card, num);
		}

	}

	/// <summary>
	/// Only player_3_card is written on this path, because card_name must keep the led card whose
	/// first letter is the suit to follow. A no_of_play value other than 1, 2 or 3 leaves
	/// everything unchanged.
	/// </summary>
	void player_3_on_again(string[] aal_card, int num){
		int i;
		bool if_card_played=false;
		if(no_of_play == 1){
			// When show_tram_by_player_3 is set, the follow-suit search and the pause are skipped,
			// and the trump tier is tried first.
			if(!show_tram_by_player_3){
				for(i = 0; i <= num; i++) {
					// Scans from index 0 and takes the first card of the led suit that passes its
					// rank test.
					if (card_name[0] == aal_card[i][0]){
						if(aal_card[i][1] == 'j'){
							player_3_card = aal_card[i];
							if_card_played = true;
							break;
						}else if(aal_card[i][1] == '9' && player_2_card[1] != 'j' && GameObject.Find(card_name[0] + "j").GetComponent<SpriteRenderer>().sortingOrder > 31){
							if(GameObject.Find(card_name[0] + "j").GetComponent<SpriteRenderer>().sortingOrder != 100){
								player_3_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(aal_card[i][1] == '1' && aal_card[i][2] == 'a'){
							// The 1a needs player 2 not on a jack or 9, and both the jack and the
							// 9 of the led suit above 31.
							if(player_2_card[1] != 'j' && player_2_card[1] != '9' && GameObject.Find(card_name[0] + "j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0] + "9").GetComponent<SpriteRenderer>().sortingOrder > 31){
								player_3_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(aal_card[i][1] == '1' && aal_card[i][2] == '0' && player_2_card[1] != 'j' && player_2_card[1] != '9' && player_2_card[1] != '1' && GameObject.Find(card_name[0] + "j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0] + "9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0] + "1a").GetComponent<SpriteRenderer>().sortingOrder > 31){
							player_3_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
				if(!if_card_played){
					// When no ranked card qualified, the highest-indexed card of the led suit is
					// played.
					for(i = num; i >= 0; i--) {
						if (card_name[0] == aal_card[i][0]){
							player_3_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
				// No card of the led suit and tram_control.show_tram false: the method flags
				// pause_player_3, aligns the table, sets Time.timeScale to 0 so scaled time stops,
				// and returns without choosing. show_tram_by_player_3 is left unchanged.
				if(!if_card_played && !tram_control.show_tram){
					pause_player_3 = true;
					card_suffling.allingment();
					Time.timeScale = 0;
					return;
				}
			}
			if(!if_card_played){
				// Searches for trump from the highest index downward.
				for(i = num; i >= 0; i--) {
					if (aal_card[i][0] == tram){
						if(i >= 2){
							// When the trump card at i sits directly after a trump 9, and that 9
							// follows a non-trump card, the 9 is picked instead, but only while
							// the trump jack's sortingOrder is below 32. Otherwise the loop moves
							// on to i-1.
							if(aal_card[i-1][0] == tram && aal_card[i-1][1] == '9' && aal_card[i-2][0] != tram){
					 			if(GameObject.Find(tram + "j").GetComponent<SpriteRenderer>().sortingOrder < 32){
									player_3_card = aal_card[i-1];
									if_card_played = true;
									break;
								}
							}else {
								player_3_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(i == 1){
							// At index 1 the same swap to the 9 at index 0 applies without any
							// check further back.
							if(aal_card[i-1][0] == tram && aal_card[i-1][1] == '9'){
								if(GameObject.Find(tram + "j").GetComponent<SpriteRenderer>().sortingOrder < 32){
									player_3_card = aal_card[i-1];
									if_card_played = true;
									break;
								}
							}else {
								player_3_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else {
							player_3_card = aal_card[i];
							if_card_played = true;
							break;
						}

					}
				}
			}
			if(!if_card_played){
				for(i = 0; i <= num; i++) {
					// Unlike the lead path, this tier takes the lowest-indexed 7, 8, q or k of any
					// suit.
					if ((aal_card[i][1] == '7')||(aal_card[i][1] == '8')||(aal_card[i][1] == 'q')||(aal_card[i][1] == 'k')){
						player_3_card = aal_card[i];
						if_card_played = true;
						break;
					}
				}
			}
			if(!if_card_played){
				for(i = 0; i <= num; i++) {
					// Any '1' card, 1a or 10, of any suit.
					if (aal_card[i][1] == '1'){
						player_3_card = aal_card[i];
						if_card_played = true;
						break;
					}
				}
			}
			if(!if_card_played){
				for(i = 0; i <= num; i++) {
					if (aal_card[i][1] == '9'){
						player_3_card = aal_card[i];
						if_card_played = true;
						break;
					}
				}
			}
			if(!if_card_played){
				// Nothing matched, so index 0 is played.
				player_3_card = aal_card[0];
				if_card_played=true;
			}
			// Cleared after a card is chosen, so the next follow starts with the suit search
			// again.
			show_tram_by_player_3 = false;
			card_suffling.allingment();
		}else if(no_of_play == 2){
			// no_of_play 2 and 3 are handled entirely by the other follow methods.
			player_3_on_again2(aal_card, num);
		}else if(no_of_play == 3){
			player_3_on_again3(aal_card, num);
		}
	}
}
