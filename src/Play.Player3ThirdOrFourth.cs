/*
 * Picks player 3's card once players 1 and 2 have played (player_3_on_again2) or once players 1, 2
 * and 4 have played (player_3_on_again3), and runs player 4's timed move. Each card is a short
 * string: its first character is the suit, compared with tram and with card_name[0], and the
 * characters after it give the rank. Both player 3 methods walk a fixed list of hand searches,
 * each guarded by if_card_played, and the first search that matches sets player_3_card; they then
 * clear show_tram_by_player_3 and call card_suffling.allingment(). Sprite sortingOrder is the
 * shared state: values above 31 mark cards already laid, and 12–15 or 28–31 mark cards still in
 * player 4's hand. When nothing fits and tram_control.show_tram is false, they set pause_player_3,
 * zero Time.timeScale and return with no card chosen.
 */
using UnityEngine;

public partial class Play : MonoBehaviour {

	// Player 3 has right to play now
	void player_3_on_again2(string[] aal_card, int num) {
		// aal_card holds player 3's cards from index 0 through num inclusive, so num is the last
		// index, not the count. Scans from 0 upward take the first match and scans from num
		// downward take the last; the code's own comments treat the last card of a suit as the
		// least valuable, so the array is expected to run from stronger to weaker cards.
		int i;
		bool if_card_played;

		// Each later step runs only while this stays false, so the order of the blocks below is
		// the priority order; the first block that sets it decides the card.
		if_card_played = false;

		//Show no tram
		if(!show_tram_by_player_3) {
			//tram show
			if(card_name[0] == tram) {
				// tram was led: take the first tram card that now wins. The jack goes unless
				// player 1's card has rank 9, of any suit. The 9, ace and 10 go only when every
				// higher tram card has a sortingOrder above 31 and was not player 2's card; for
				// the 9, player 1's card must also not be a jack.
				for(i = 0; i <= num; i++) {
					//Find jIsTrump or 9IsTrump
					if(aal_card[i][0] == tram) {
						if (aal_card [i] [1] == 'j') {
							if (player_1_card [1] != '9') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (player_1_card [1] != 'j' && aal_card [i] [1] == '9' && player_2_card != tram + "j") {
							// A sortingOrder above 31 means the tram jack has already been laid;
							// the value 100 is excluded from that test here.
							if (GameObject.Find (tram + "j").GetComponent <SpriteRenderer> ().sortingOrder > 31) {
								if (GameObject.Find (tram + "j").GetComponent <SpriteRenderer> ().sortingOrder != 100) {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							}
						} else if (aal_card [i] [1] == '1') {	
							if (aal_card [i] [2] == 'a') {
								// For the ace, the tram jack and 9 must both be above 31 and
								// neither may be player 2's card.
								if (player_2_card != tram + "j" && player_2_card != tram + "9") {
									if (GameObject.Find (tram + "j").GetComponent <SpriteRenderer> ().sortingOrder > 31 && GameObject.Find (tram + "9").GetComponent <SpriteRenderer> ().sortingOrder > 31) {
										player_3_card = aal_card [i];
										if_card_played = true;
										break;
									}
								}
							} else if (aal_card [i] [2] == '0') {
								if (player_2_card != tram + "j" && player_2_card != tram + "9" && player_2_card != tram + "1a") {
									if (GameObject.Find (tram + "j").GetComponent <SpriteRenderer> ().sortingOrder > 31 && GameObject.Find (tram + "9").GetComponent <SpriteRenderer> ().sortingOrder > 31 && GameObject.Find (tram + "1a").GetComponent <SpriteRenderer> ().sortingOrder > 31) {
										player_3_card = aal_card [i];
										if_card_played = true;
										break;
									}
								}
							}
						}
					}
				}
				// No winning tram found: lay the last tram card, the cheapest by the array order.
				// If this finds nothing, player 3 holds no tram at all.
				if (!if_card_played) {
					for (i = num; i >= 0; i--) {
						if (aal_card [i] [0] == tram) {
							player_3_card = aal_card [i];
							if_card_played = true;
							break;
						}
					}
				}

				if (!if_card_played) {
					// With no tram held and a jack or 9 led, player 3 throws points: a jack
					// sitting directly before a 9 of its own suit, else the first 9, else the
					// first card whose rank starts with '1' (ace or 10).
					if (card_name[1] == 'j' || card_name [1] == '9') {
						// Find jIsTrump then 9IsTrump
						for (i = 0; i <= num; i++) {
							// The i != num guard keeps aal_card[i + 1] inside the hand. With
							// ["sj","s9","h7"] the loop stops at i = 0 and lays "sj", keeping
							// "s9".
							if(i != num) {

								if(aal_card[i][1] == 'j') {
									if(aal_card[i][0] == aal_card[i + 1][0]) {
										if (aal_card [i + 1] [1] == '9') {
											player_3_card = aal_card [i];
											if_card_played = true;
											break;
										}
									}
								}
							}
						}

						// Find 9IsTrump
						if(!if_card_played) {
							for(i = 0; i <= num; i++) {
								if (aal_card [i] [1] == '9') {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							}
						}

						if (!if_card_played) {
							for(i = 0; i <= num; i++) {
								if (aal_card [i] [1] == '1') {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							}
						}
					}
				}

				if(!if_card_played) {
					// No card fits and tram is not yet shown, so the game is frozen. With
					// Time.timeScale at 0, Time.deltaTime is 0 too, so timers such as the
					// countdown in player_4 stop until the scale is raised; pause_player_3 records
					// why. The return skips the fallbacks below and leaves player_3_card
					// unchanged.
					if(!tram_control.show_tram) {
						pause_player_3 = true;
						card_suffling.allingment ();
						Time.timeScale = 0.0f;
						return;
					}
				}
			} else {
				// The play is now along
				// Player 1, jIsTrump find
				if(player_1_card [1] == 'j' && player_2_card [0] != tram) {
					// A non-tram suit was led. If player 1's card is a jack and player 2 did not
					// play tram, player 3 lays its first card of the led suit.
					for(i = 0; i <= num; i++) {
						if (aal_card [i] [0] == card_name [0]) {
							player_3_card = aal_card [i];
							if_card_played = true;
							break;
						}
					}
				} 

				// Same suit, jAs9, IsTrump9, ace, then 10
				if (!if_card_played) {
					// Otherwise lay the first led-suit card that now wins: the jack unless player
					// 2 played tram; the 9, ace or 10 only when player 2 played no tram and no
					// higher card of the led suit, and each higher card of that suit is above
					// sortingOrder 31.
					for (i = 0; i <= num; i++) {
						if (aal_card [i] [0] == card_name [0]) {
							//jAs9
							if (aal_card [i] [1] == 'j' && player_2_card [0] != tram) {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							} else if (aal_card [i] [1] == '9' && player_2_card != card_name[0] + "j" && player_2_card[0] != tram) {
								if (GameObject.Find (card_name[0] + "j").GetComponent <SpriteRenderer> ().sortingOrder > 31) {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							} else if (aal_card [i] [1] == '1') {	
								if (aal_card [i] [2] == 'a') {
									if (player_2_card[0] != tram) {
										if (player_2_card != card_name[0] + "j" && player_2_card != card_name[0] + "9") {
											if (GameObject.Find(card_name[0] + "j").GetComponent <SpriteRenderer> ().sortingOrder > 31 && GameObject.Find (card_name[0] + "9").GetComponent <SpriteRenderer> ().sortingOrder > 31) {
												player_3_card = aal_card [i];
												if_card_played = true;
												break;
											}
										}
									}
								} else if (aal_card [i] [2] == '0') {
									if (player_2_card[0] != tram) {
										if (player_2_card != card_name[0] + "j" && player_2_card != card_name[0] + "9" && player_2_card != card_name[0] + "1a") {
											if (GameObject.Find (card_name[0] + "j").GetComponent <SpriteRenderer> ().sortingOrder > 31 && GameObject.Find (card_name[0] + "9").GetComponent <SpriteRenderer> ().sortingOrder > 31 && GameObject.Find (card_name[0] + "1a").GetComponent <SpriteRenderer> ().sortingOrder > 31) {
												player_3_card = aal_card [i];
												if_card_played = true;
												break;
											}
										}
									}
								}
							}
						}
					}
				}

				// less valueble card
				if (!if_card_played) {
					// Still nothing: lay the last, cheapest card of the led suit. Reaching the
					// next block means player 3 has none of the led suit.
					for (i = num; i >= 0; i--) {
						if (aal_card [i] [0] == card_name [0]) {
							player_3_card = aal_card [i];
							if_card_played = true;
							break;
						}
					}
				}

				// Then if needed to play tram that will be less valueble
				if (!if_card_played) {
					if (player_2_card [0] != tram) {
						// Player 3 cannot follow. If player 2 played no tram and the led card is a
						// jack, or a 9 whose suit's jack is already laid while player 2's card is
						// not a jack, player 3 throws non-tram points: jack-with-9 pair, then 9,
						// then ace or 10, then the last non-tram card.
						if (card_name [1] == 'j' || (card_name [1] == '9' && player_2_card [1] != 'j' && GameObject.Find (card_name [0] + "j").GetComponent <SpriteRenderer> ().sortingOrder > 31)) {
							// Find jIsTrump then 9IsTrump
							for (i = 0; i <= num; i++) {
								//jIsTrump
								if (i != num) {
									// Same adjacency test as above, but the pair must not be tram,
									// so tram cards stay in hand.
									if (aal_card [i] [1] == 'j') {
										if (aal_card [i] [0] == aal_card [i + 1] [0]) {
									//9IsTrump
											if (aal_card [i + 1] [1] == '9') {
												if (aal_card [i] [0] != tram) {
													player_3_card = aal_card [i];
													if_card_played = true;
													break;
												}
											}
										}
									}
								}
							}

							//9IsTrump
							if (!if_card_played) {
								for (i = 0; i <= num; i++) {
									if (aal_card [i] [1] == '9') {
										if (aal_card [i] [0] != tram) {
											player_3_card = aal_card [i];
											if_card_played = true;
											break;
										}
									}
								}
							}
					
							//1
							if (!if_card_played) {
								for (i = 0; i <= num; i++) {
									if (aal_card [i] [1] == '1') {
										if (aal_card [i] [0] != tram) {
											player_3_card = aal_card [i];
											if_card_played = true;
											break;
										}
									}
								}
							}

							//others
							if (!if_card_played) {
								// Any non-tram card, scanning from the end for the cheapest.
								for (i = num; i >= 0; i--) {
									if (aal_card [i] [0] != tram) {
										player_3_card = aal_card [i];
										if_card_played = true;
										break;
									}
								}
							}
						}
					}
				}

				// Tram cut and then plays 10, 1, 9 must
				if (!if_card_played) {
					if (player_2_card [0] != tram) {
						// Looks at player 4's hand directly: children whose names are shorter than
						// 4 characters are card sprites, and sortingOrder 12–15 or 28–31 marks
						// player 4's cards.
						int sortordering;
						bool no_tram = true;
						Transform[] allChildren = gameObject.GetComponentsInChildren<Transform> ();
						foreach (Transform child in allChildren) {
							if (child.gameObject.name.Length < 4) {
								sortordering = child.gameObject.GetComponent <SpriteRenderer> ().sortingOrder;
								if ((sortordering >= 12 && sortordering < 16) || (sortordering >= 28 && sortordering < 32)) {
									if (child.gameObject.name [0] == tram) {
										no_tram = false;
										break;
									}
								}
							}
						}
						// Player 4 holds no tram, so its first card of the led suit is written
						// into player_4_card and the trick can be scored ahead of time. If player
						// 4 has none of that suit, player_4_card keeps its earlier value.
						if (no_tram) {
							foreach (Transform child in allChildren) {
								if (child.gameObject.name.Length < 4) {
									sortordering = child.gameObject.GetComponent <SpriteRenderer> ().sortingOrder;
									if ((sortordering >= 12 && sortordering < 16) || (sortordering >= 28 && sortordering < 32)) {
										if (child.gameObject.name [0] == card_name [0]) {
											player_4_card = child.gameObject.name;
											break;
										}
									}
								}
							}
							// player_3_card is set to "www" before card_value_assaign() and
							// high_card_check2() run, so the check scores the trick without a real
							// player 3 card; a later step overwrites it whenever it chooses a
							// card.
							player_3_card = "www";
							card_value_assaign ();
							high_card_check2 ();
							// If need to go then go with less valuble
							if (high_card_player == 1) {
								// When high_card_check2 leaves high_card_player at 1, lay the
								// first card that is neither tram nor a jack.
								for (i = 0; i <= num; i++) {
									if (aal_card [i] [0] != tram && aal_card [i] [1] != 'j') {
										player_3_card = aal_card [i];
										if_card_played = true;
										break;
									}
								}
							}
						}
					}
				}

				// Find any trump
				if (!if_card_played) {
					// Same pause as in the tram-led branch: nothing chosen and tram hidden.
					if(!tram_control.show_tram) {
						pause_player_3 = true;
						card_suffling.allingment ();
						Time.timeScale = 0.0f;
						return;
					}
				}
			}
		}

		// tram show or find no tram then trump
		if (!if_card_played) {
			// Reached when tram is shown or no earlier rule fired. If player 2 did not play tram,
			// lay the cheapest tram card, scanning from the end.
			if (player_2_card [0] != tram) {
				for (i = num; i >= 0; i--) {
					if (aal_card [i] [0] == tram) {
						if (i >= 2) {
							// The lowest tram sits right after a tram 9 that directly follows a
							// non-tram card. While the tram jack is still in a hand (sortingOrder
							// below 32) the 9 is laid at once; otherwise the loop goes on and next
							// visits the 9's own index.
							if (aal_card [i - 1] [0] == tram && aal_card [i - 1] [1] == '9' && aal_card [i - 2] [0] != tram) {
								if (GameObject.Find (tram + "j").GetComponent <SpriteRenderer> ().sortingOrder < 32) {
									player_3_card = aal_card [i - 1];
									if_card_played = true;
									break;
								}
							} else {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (i == 1) {
							// Same test for i == 1, where aal_card[0] is the only card before it
							// and needs no further check.
							if (aal_card [i - 1] [0] == tram && aal_card [i - 1] [1] == '9') {
								if (GameObject.Find (tram + "j").GetComponent <SpriteRenderer> ().sortingOrder < 32) {
									player_3_card = aal_card [i - 1];
									if_card_played = true;
									break;
								}
							} else {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else {
							player_3_card = aal_card [i];
							if_card_played = true;
							break;
						}
					}
				}
			} else {
				// Player 2 played tram: scan from the end and lay the first tram card whose rank
				// is listed as beating player 2's rank. Against "h10" with tram 'h', ranks '1',
				// '9' and 'j' qualify; against a jack nothing does. A jack is offered only against
				// a 10, ace or 9.
				for (i = num; i >= 0; i--) {
					if (aal_card [i] [0] == tram) {
						if (player_2_card [1] == '7') {
							if (aal_card [i] [1] == '8' || aal_card [i] [1] == 'q' || aal_card [i] [1] == 'k' || aal_card [i] [1] == '1' || aal_card [i] [1] == '9') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (player_2_card [1] == '8') {
							if (aal_card [i] [1] == 'q' || aal_card [i] [1] == 'k' || aal_card [i] [1] == '1' || aal_card [i] [1] == '9') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (player_2_card [1] == 'q') {
							if (aal_card [i] [1] == 'k' || aal_card[i][1] == '1' || aal_card[i][1] == '9') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (player_2_card [1] == 'k') {
							if (aal_card [i] [1] == '1' || aal_card[i][1] == '9') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if(player_2_card[1] == '1') {
							// The third character splits 10 ('0') from ace ('a'); rank '1' on
							// player 3's side matches both.
							if(player_2_card[2] == '0') {
								if(aal_card[i][1] == '1' || aal_card[i][1] == '9' || aal_card[i][1] == 'j') {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							} else if (player_2_card[2] == 'a') {
								if(aal_card[i][1] == '9' || aal_card[i][1] == 'j') {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							}
						} else if(player_2_card[1] == '9') {
							if(aal_card[i][1] == 'j') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						}
					}
				}

			}
		}
		
		if (!if_card_played) {
			// If player 3 chose to show tram and still has nothing, lay its cheapest tram card.
			if (show_tram_by_player_3) {
				for (i = num; i >= 0; i--) {
					if (aal_card [i] [0] == tram) {
						player_3_card = aal_card [i];
						if_card_played = true;
						break;
					}
				}
			}
		}

		// Finally based on 7, 8, q, k
		if (!if_card_played) {
			// Last resorts, each skipping tram: the first 7, 8, q or k, then the first ace or 10,
			// then the first 9.
			for (i = 0; i <= num; i++) {
				if (aal_card [i] [1] == '7' || aal_card [i] [1] == '8' || aal_card [i] [1] == 'q' || aal_card [i] [1] == 'k') {
					if (aal_card [i] [0] != tram) {
						player_3_card = aal_card [i];
						if_card_played = true;
						break;
					}
				}
			}
		}

		// Then based on non-tram 1
		if (!if_card_played) {
			for (i = 0; i <= num; i++) {
				if (aal_card [i] [1] == '1') {
					if (aal_card [i] [0] != tram) {
						player_3_card = aal_card [i];
						if_card_played = true;
						break;
					}
				}
			}
		}
			
		if (!if_card_played) {
			for (i = 0; i <= num; i++) {
				if (aal_card [i] [1] == '9') {
					if (aal_card [i] [0] != tram) {
						player_3_card = aal_card [i];
						if_card_played = true;
						break;
					}
				}
			}
		}

		// Any remaining case takes the last card in the hand; this needs num to be at least 0.
		if (!if_card_played) {
			player_3_card = aal_card [num];
			if_card_played = true;
		}
		// Cleared on each path that reaches here, so a tram show counts for this turn only.
		show_tram_by_player_3 = false;

		// Runs once the choice is made; the pause returns above never reach it.
		card_suffling.allingment ();
	}

	void player_3_on_again3(string[] aal_card, int num) {
		// Same inputs as player_3_on_again2, with num the last index, but player 4 has also played
		// here, so player_4_card is read as a laid card.
		int i;
		bool if_card_played;

		if_card_played = false;

		//Show no tram
		if (!show_tram_by_player_3) {
			//tram show
			if (card_name [0] == tram) {
				// tram led: scan from the end, so the cheapest winning card among 10, ace, 9 and
				// jack is met first. These rules test the cards laid by players 1, 2 and 4 rather
				// than sortingOrder.
				for (i = num; i >= 0; i--) {
					//Find jIsTrump or 9IsTrump
					if (aal_card [i] [0] == tram) {
						if (aal_card [i] [1] == 'j') {
							if (player_1_card != tram + "9") {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (aal_card [i] [1] == '9') {
							if (player_1_card != tram + "j" && player_2_card != tram + "j" && player_4_card != tram + "j") {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (aal_card [i] [1] == '1') {	
							if (aal_card [i] [2] == 'a') {
								if (player_2_card != tram + "j" && player_2_card != tram + "9" && player_4_card != tram + "j" && player_4_card != tram + "9") {
									if (i != 0) {
										// When the ace qualifies and the card just before it is
										// the tram 9, the 9 is laid instead; index 0 has no card
										// before it and lays the ace itself.
										if (aal_card [i - 1] [0] == tram && aal_card [i - 1] [1] == '9') {
											player_3_card = aal_card [i - 1];
											if_card_played = true;
											break;
										} else {
											player_3_card = aal_card [i];
											if_card_played = true;
											break;
										}
									} else {
										player_3_card = aal_card [i];
										if_card_played = true;
										break;
									}
								}
							} else if (aal_card [i] [2] == '0') {
								// The 10 follows the same rule, and also needs no tram ace from
								// player 2 or 4.
								if (player_2_card != tram + "j" && player_2_card != tram + "9" && player_2_card != tram + "1a" && player_4_card != tram + "j" && player_4_card != tram + "9" && player_4_card != tram + "1a") {
									if (i != 0) {
										if (aal_card [i - 1] [0] == tram && aal_card [i - 1] [1] == '9') {
											player_3_card = aal_card [i - 1];
											if_card_played = true;
											break;
										} else {
											player_3_card = aal_card [i];
											if_card_played = true;
											break;
										}
									} else {
										player_3_card = aal_card [i];
										if_card_played = true;
										break;
									}
								}
							}
						}
					}
				}
				// No qualifying tram: lay the cheapest tram card.
				if (!if_card_played) {
					for (i = num; i >= 0; i--) {
						if (aal_card [i] [0] == tram) {
							player_3_card = aal_card [i];
							if_card_played = true;
							break;
						}
					}
				}
	
				// player 1 can't shown tram
				if (!if_card_played) {
					// Player 3 holds no tram. If player 1's tram jack, 9, ace, 10 or king is not
					// topped by a higher tram from player 2 or 4, player 3 throws points:
					// jack-with-9 pair, then 9, then ace or 10.
					if (player_1_card == tram + "j" || (player_1_card == tram + "9" && player_2_card != tram + "j" && player_4_card != tram + "j") || (player_1_card == tram + "1a" && player_2_card != tram + "j" && player_4_card != tram + "j" && player_2_card != tram + "9" && player_4_card != tram + "9") || (player_1_card == tram + "10" && player_2_card != tram + "j" && player_4_card != tram + "j" && player_2_card != tram + "9" && player_4_card != tram + "9" && player_2_card != tram + "1a" && player_4_card != tram + "1a") || (player_1_card == tram + "k" && player_2_card != tram + "j" && player_4_card != tram + "j" && player_2_card != tram + "9" && player_4_card != tram + "9" && player_2_card != tram + "1a" && player_4_card != tram + "1a" && player_2_card != tram + "10" && player_4_card != tram + "10")) {
						//jIsTrump then 9IsTrump
						for (i = 0; i <= num; i++) {
							if (i != num) {
								if (aal_card [i] [1] == 'j') {
									if (aal_card [i] [0] == aal_card [i + 1] [0]) {
										if (aal_card [i + 1] [1] == '9') {
											player_3_card = aal_card [i];
											if_card_played = true;
											break;
										}
									}
								}
							}
						}

						// 9IsTrump
						if (!if_card_played) {
							for (i = 0; i <= num; i++) {
								if (aal_card [i] [1] == '9') {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							}
						}
			
						//1IsTrump
						if (!if_card_played) {
							for (i = 0; i <= num; i++) {
								if (aal_card [i] [1] == '1') {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							}
						}
					}
				}

				if (!if_card_played) {
					// Same pause as in player_3_on_again2: nothing chosen and tram hidden.
					if (!tram_control.show_tram) {
						pause_player_3 = true;
						card_suffling.allingment ();
						Time.timeScale = 0.0f;
						return;
					}
				}
			} else {
				// The play is now along
				//highCardCheck
				player_3_card = "000";
				card_value_assaign ();
				high_card_check2 ();
				// player 3 has the highest card
				if(high_card_player == 1) {
					//Player 3's same suit
					for (i = 0; i <= num; i++) {
						// With high_card_player at 1, lay the first card of the led suit; failing
						// that, from the end, a non-tram 9, a non-tram ace or 10, a non-tram
						// non-jack, then any non-tram card.
						if (aal_card [i] [0] == card_name [0]) {
							player_3_card = aal_card [i];
							if_card_played = true;
							break;
						}
					}
			
					//nonTrump9
					if (!if_card_played) {
						for (i = num; i >= 0; i--) {
							if (aal_card [i] [0] != tram && aal_card [i] [1] == '9') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						}
					}
			
					//nonTrump1
					if (!if_card_played) {
						for (i = num; i >= 0; i--) {
							if (aal_card [i] [0] != tram && aal_card [i] [1] == '1') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						}
					}
			
					//nonTrumpHighCard
					if (!if_card_played) {
						for (i = num; i >= 0; i--) {
							if (aal_card [i] [0] != tram && aal_card [i] [1] != 'j') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						}
					}
			
					//nonTrump
					if (!if_card_played) {
						for (i = num; i >= 0; i--) {
							if (aal_card [i] [0] != tram) {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						}
					}
				}
				// Player 1 has the highest card
				if (!if_card_played) {
					// The next blocks run whenever the high-card blocks chose nothing. If player 1
					// laid the led suit's jack and player 2 did not play tram, follow with the
					// first led-suit card.
					if (player_1_card [1] == 'j' && player_1_card [0] == card_name [0] && player_2_card [0] != tram) {
						for (i = 0; i <= num; i++) {
							if (aal_card [i] [0] == card_name [0]) {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						}
					}

					// Same suit, jAs9, IsTrump9, ace, then 10
					if (!if_card_played) {
						// Lay a winning led-suit card. Unlike player_3_on_again2, the 9, ace and
						// 10 tests look only at the rank character of player 2's and player 4's
						// cards, of any suit, and not at sortingOrder.
						for (i = 0; i <= num; i++) {
							if (aal_card [i] [0] == card_name [0]) {
								//jAs9
								if (aal_card [i] [1] == 'j') {
									if (player_2_card [0] != tram) {
										player_3_card = aal_card [i];
										if_card_played = true;
										break;
									}
								} else if (aal_card [i] [1] == '9') {
									if (player_2_card [1] != 'j' && player_4_card [1] != 'j' && player_2_card[0] != tram) {
										player_3_card = aal_card [i];
										if_card_played = true;
										break;
									}
								} else if (aal_card [i] [1] == '1') {	
									if (aal_card [i] [2] == 'a') {
										if (player_2_card[0] != tram) {
											if (player_2_card [1] != 'j' && player_2_card [1] != '9' && player_4_card [1] != 'j' && player_4_card [1] != '9') {
												player_3_card = aal_card [i];
												if_card_played = true;
												break;
											}
										}
									} else if (aal_card [i] [2] == '0') {
										if (player_2_card[0] != tram) {
											if (player_2_card [1] != 'j' && player_2_card [1] != '9' && player_2_card [1] != '1' && player_4_card [1] != '1' && player_4_card [1] != 'j' && player_4_card [1] != '9') {
												player_3_card = aal_card [i];
												if_card_played = true;
												break;
											}
										}
									}
								}
							}
						}
					}

					// Player 1 played tram, then same suit
					if (!if_card_played) {
						// Player 1 played tram and player 2 did not: follow with the first
						// led-suit card.
						if (player_1_card [0] == tram && player_2_card [0] != tram) {
							for (i = 0; i <= num; i++) {
								if (aal_card [i] [0] == card_name [0]) {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							}
						}
					}

					// less valueble card of same suit
					if (!if_card_played) {
						// Otherwise the cheapest led-suit card; past this block player 3 holds
						// none of the led suit.
						for (i = num; i >= 0; i--) {
							if (aal_card [i] [0] == card_name [0]) {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						}
					}

					// Then tram cut and then plays 1, 9 or less valueble card
					if (!if_card_played) {
						// Player 3 cannot follow. When player 1's rank beats both other laid
						// ranks, judged by rank character only, player 1 followed the led suit and
						// player 2 played no tram, throw non-tram points: jack-with-9 pair, 9, ace
						// or 10, then the first non-tram card.
						if (player_1_card [1] == 'j' || (player_1_card [1] == '9' && player_2_card [1] != 'j' && player_4_card [1] != 'j') || (player_1_card [1] == '1' && player_1_card [2] == 'a' && player_2_card [1] != 'j' && player_4_card [1] != 'j' && player_2_card [1] != '9' && player_4_card [1] != '9') || (player_1_card [1] == '1' && player_1_card [2] == '0' && player_2_card [1] != 'j' && player_4_card [1] != 'j' && player_2_card [1] != '9' && player_4_card [1] != '9' && player_2_card [1] != '1' && player_4_card [1] != '1') || (player_1_card [1] == 'k' && player_2_card [1] != 'j' && player_4_card [1] != 'j' && player_2_card [1] != '9' && player_4_card [1] != '9' && player_2_card [1] != '1' && player_4_card [1] != '1')) {
							if (player_2_card [0] != tram && player_1_card [0] == card_name [0]) {
								// Find jIsTrump then 9IsTrump
								for (i = 0; i <= num; i++) {
									//jIsTrump
									if (i != num) {
										if (aal_card [i] [0] != tram) {
											if (aal_card [i] [1] == 'j') {
												if (aal_card [i] [0] == aal_card [i + 1] [0]) {
													//9IsTrump
													if (aal_card [i + 1] [1] == '9') {
														player_3_card = aal_card [i];
														if_card_played = true;
														break;
													}
												}
											}
										}
									}
								}
								//9IsTrump
								if (!if_card_played) {
									for (i = 0; i <= num; i++) {
										if (aal_card [i] [1] == '9') {
											if (aal_card [i] [0] != tram) {
												player_3_card = aal_card [i];
												if_card_played = true;
												break;
											}
										}
									}
								}
			
								//1IsTrump
								if (!if_card_played) {
									for (i = 0; i <= num; i++) {
										if (aal_card [i] [1] == '1') {
											if (aal_card [i] [0] != tram) {
												player_3_card = aal_card [i];
												if_card_played = true;
												break;
											}
										}
									}
								}

								//nonTrump
								if (!if_card_played) {
									for (i = 0; i <= num; i++) {
										if (aal_card [i] [0] != tram) {
											player_3_card = aal_card [i];
											if_card_played = true;
											break;
										}
									}
								}
							}
						}
					}
				}

				// Player 4 has the highest card
				if (!if_card_played) {
					// Also throw non-tram points, in the same order, when player 1 played tram and
					// player 2 did not.
					if (player_1_card [0] == tram && player_2_card [0] != tram) {
						//TramCut
						for (i = 0; i <= num; i++) {
							//jIsTrump
							if (i != num) {
								if (aal_card [i] [0] != tram) {
									if (aal_card [i] [1] == 'j') {
										if (aal_card [i] [0] == aal_card [i + 1] [0]) {
											//9IsTrump
											if (aal_card [i + 1] [1] == '9') {
												player_3_card = aal_card [i];
												if_card_played = true;
												break;
											}
										}
									}
								}
							}
						}

						//9IsTrump
						if (!if_card_played) {
							for (i = 0; i <= num; i++) {
								if (aal_card [i] [1] == '9') {
									if (aal_card [i] [0] != tram) {
										player_3_card = aal_card [i];
										if_card_played = true;
										break;
									}
								}
							}
						}
			
						//1IsTrump
						if (!if_card_played) {
							for (i = 0; i <= num; i++) {
								if (aal_card [i] [1] == '1') {
									if (aal_card [i] [0] != tram) {
										player_3_card = aal_card [i];
										if_card_played = true;
										break;
									}
								}
							}
						}

						//nonTrump
						if (!if_card_played) {
							for (i = 0; i <= num; i++) {
								if (aal_card [i] [0] != tram) {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							}
						}
					}
				}
				// If no trump remain then 0
				if(!if_card_played) {
					// Nothing chosen and tram hidden: same pause and early return.
					if (!tram_control.show_tram) {
						pause_player_3 = true;
						card_suffling.allingment ();
						Time.timeScale = 0.0f;
						return;
					}
				}
			}
		}

		// tram show or find no tram then trump
		if (!if_card_played) {
			// Same tram fallback as in player_3_on_again2: the cheapest tram card, or the tram 9
			// while the tram jack is below sortingOrder 32.
			if (player_2_card [0] != tram) {
				for (i = num; i >= 0; i--) {
					if (aal_card [i] [0] == tram) {
						if (i >= 2) {
							if (aal_card [i - 1] [0] == tram && aal_card [i - 1] [1] == '9' && aal_card [i - 2] [0] != tram) {
								if (GameObject.Find (tram + "j").GetComponent <SpriteRenderer> ().sortingOrder < 32) {
									player_3_card = aal_card [i - 1];
									if_card_played = true;
									break;
								}
							} else {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (i == 1) {
							if (aal_card [i - 1] [0] == tram && aal_card [i - 1] [1] == '9') {
								if (GameObject.Find (tram + "j").GetComponent <SpriteRenderer> ().sortingOrder < 32) {
									player_3_card = aal_card [i - 1];
									if_card_played = true;
									break;
								}
							} else {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else {
							player_3_card = aal_card [i];
							if_card_played = true;
							break;
						}
					}
				}
			} else {
				// Player 2 played tram: from the end, lay the first tram card whose rank is listed
				// as beating player 2's rank.
				for (i = num; i >= 0; i--) {
					if (aal_card [i] [0] == tram) {
						if (player_2_card [1] == '7') {
							if (aal_card [i] [1] == '8' || aal_card [i] [1] == 'q' || aal_card [i] [1] == 'k' || aal_card [i] [1] == '1' || aal_card [i] [1] == '9') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (player_2_card [1] == '8') {
							if (aal_card [i] [1] == 'q' || aal_card [i] [1] == 'k' || aal_card [i] [1] == '1' || aal_card [i] [1] == '9') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (player_2_card [1] == 'q') {
							if (aal_card [i] [1] == 'k' || aal_card[i][1] == '1' || aal_card[i][1] == '9') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if (player_2_card [1] == 'k') {
							if (aal_card [i] [1] == '1' || aal_card[i][1] == '9') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						} else if(player_2_card[1] == '1') {
							if(player_2_card[2] == '0') {
								if(aal_card[i][1] == '1' || aal_card[i][1] == '9' || aal_card[i][1] == 'j') {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							} else if (player_2_card[2] == 'a') {
								if(aal_card[i][1] == '9' || aal_card[i][1] == 'j') {
									player_3_card = aal_card [i];
									if_card_played = true;
									break;
								}
							}
						} else if(player_2_card[1] == '9') {
							if(aal_card[i][1] == 'j') {
								player_3_card = aal_card [i];
								if_card_played = true;
								break;
							}
						}
					}
				}

			}
		}
		
		if (!if_card_played) {
			// If player 3 chose to show tram, lay its cheapest tram card.
			if (show_tram_by_player_3) {
				for (i = num; i >= 0; i--) {
					if (aal_card [i] [0] == tram) {
						player_3_card = aal_card [i];
						if_card_played = true;
						break;
					}
				}
			}
		}

		// Finally based on 7, 8, q, k
		if (!if_card_played) {
			// Last resorts, each skipping tram: the first 7, 8, q or k, then ace or 10, then 9.
			for (i = 0; i <= num; i++) {
				if (aal_card [i] [1] == '7' || aal_card [i] [1] == '8' || aal_card [i] [1] == 'q' || aal_card [i] [1] == 'k') {
					if (aal_card [i] [0] != tram) {
						player_3_card = aal_card [i];
						if_card_played = true;
						break;
					}
				}
			}
		}

		// Finally based on non-tram 1
		if (!if_card_played) {
			for (i = 0; i <= num; i++) {
				if (aal_card [i] [1] == '1') {
					if (aal_card [i] [0] != tram) {
						player_3_card = aal_card [i];
						if_card_played = true;
						break;
					}
				}
			}
		}

		// Finally based on non-tram 9
		if (!if_card_played) {
			for (i = 0; i <= num; i++) {
				if (aal_card [i] [1] == '9') {
					if (aal_card [i] [0] != tram) {
						player_3_card = aal_card [i];
						if_card_played = true;
						break;
					}
				}
			}
		}

		// Finally select any card
		if (!if_card_played) {
			// Takes the last card in the hand, which needs num to be at least 0.
			player_3_card = aal_card [num];
			if_card_played = true;
		}

		// Cleared so a tram show counts for this turn only.
		show_tram_by_player_3 = false;

		card_suffling.allingment ();
	}

	// Player 4
	void player_4 (){
		// Counts down by scaled frame time, so player 4 acts once per 0.3 seconds and waits while
		// Time.timeScale is 0.
		seconds = seconds - 1.0f * Time.deltaTime;

		if (seconds <= 0.0f) {
			seconds = 0.3f;
			int sortordering = 0;
			int i = -1;
			// Room for eight cards: player 4's hand must have at most eight matching sprites, or
			// the write past index 7 throws.
			string[] aal_card = new string [8];
			Transform[] allChildren = gameObject.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.gameObject.name.Length < 4) {
					sortordering = child.gameObject.GetComponent <SpriteRenderer> ().sortingOrder;
					// Same hand test as the peek in player_3_on_again2. i ends as the last filled
					// index and goes to player_4_on as num; with no matching sprite it stays -1.
					if ((sortordering >= 12 && sortordering < 16) || (sortordering >= 28 && sortordering < 32)) {
						i++;
						aal_card [i] = child.gameObject.name;
					}
				}
			}

			// player_4_on writes player_4_card, and the loop below lays the sprite with that exact
			// name. If none matches, nothing is laid and the attempt repeats after the next 0.3
			// seconds.
			player_4_on (aal_card, i);
			foreach (Transform child in allChildren) {
				if(child.gameObject.name == player_4_card) {
					// Lifts the card above 31 so each sortingOrder test treats it as laid; it is
					// set before allingment() runs. With no_of_play 2 and how_many_times 1 it
					// becomes 2 + 8 + 32 = 42.
					child.gameObject.GetComponent <SpriteRenderer> ().sortingOrder = no_of_play + 4 * (how_many_times + 1) + 32;
					card_suffling.allingment ();
					child.gameObject.transform.position = new Vector3 (0.1f, 0.0f, 0.0f);
					gameObject.GetComponent <AudioSource>().clip = click;
					gameObject.GetComponent <AudioSource>().Play ();
					gameObject.GetComponent <AudioSource>().loop = false;
					// Hands the turn to player 1 and advances no_of_play, which raises the next
					// laid card's sortingOrder.
					current_player = 1;
					no_of_play++;
					//Save the data
					if (card_suffling.start_game) {
						// start_game picks the save routine: on_quit_click while it is true,
						// on_zero otherwise.
						card_suffling.save.on_quit_click ();
					} else {
						card_suffling.save.on_zero ();
					}
					// Stops after the first sprite with the chosen name.
					break;
				}
			}
		}
	}

}
