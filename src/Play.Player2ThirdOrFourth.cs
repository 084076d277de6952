/*
 * Continues player 2's choice when two or three cards are already in the trick, and runs player
 * 3's turn. player_2_on_again2 and player_2_on_again3 share an outline. Unless
 * show_tram_by_player_2 is set, they try the led suit card_name[0] with a card that can still take
 * the trick. That test is judged from player_4_card, player_1_card, player_3_card and sortingOrder
 * above 31. When they are stuck and tram_control.show_tram is false, they pause through
 * pause_player_2 and Time.timeScale. Otherwise they try trump, then a non-trump 7, 8, q or k, a
 * non-trump '1', a non-trump 9, and finally the last card. player_3 waits on a countdown, collects
 * player 3's hand from sortingOrder bands 8–11 and 24–27, lets player_3_on choose, and moves that
 * card to the centre.
 */
using UnityEngine;

public partial class Play : MonoBehaviour {
	
	//player 2 plays after player 4 and player 1 in this round
	private void player_2_on_again2(string[] aal_card, int num){
		int i;
		bool if_card_played = false;
		
		// When show_tram_by_player_2 is true this whole block is skipped, and player 2 goes
		// straight to the trump rules further down.
		if(!show_tram_by_player_2){
			//current player is player 2
			if(card_name[0] == tram){
				// The trump lead is tested from index 0. The jack qualifies unless player_4_card's
				// rank is 9. The 9 needs player 4 not to show a jack rank, player 1 not to have
				// played the trump jack, and the trump jack above 31 but not 100. A 1a or 10 needs
				// player 1 to have shown none of the higher trumps, and those trumps to be above
				// 31.
				for(i=0;i<=num;i++){
					if(aal_card[i][0] == tram){
						if(aal_card[i][1] == 'j' && player_4_card[1] != '9'){
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
						if(player_4_card[1] != 'j' && aal_card[i][1] == '9'){
							if(player_1_card != tram+"j"){
								if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder > 31){
									if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder != 100){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}
						}else if(aal_card[i][1] == '1' && aal_card[i][2] == 'a'){
							if(player_1_card != tram+"j" && player_1_card != tram+"9"){
								if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(tram+"9").GetComponent<SpriteRenderer>().sortingOrder > 31){
									player_2_card = aal_card[i];
									if_card_played = true;
									break;
								}
							}
						}else if(aal_card[i][1] == '1' && aal_card[i][2] == '0'){
							if(player_1_card != tram+"j" && player_1_card != tram+"9" && player_1_card != tram+"1a"){
								if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(tram+"9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(tram+"1a").GetComponent<SpriteRenderer>().sortingOrder > 31){
									player_2_card = aal_card[i];
									if_card_played = true;
									break;
								}
							}
						}
					}
				}
				// Otherwise the last trump card from the end is played.
				if(!if_card_played){
					for(i=num;i>=0;i--){
						if(aal_card[i][0] == tram){
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
					// No trump in hand. If the led card is a j or 9, player 2 plays a jack that
					// sits directly before a 9 of the same suit, else the first 9, else the first
					// '1' card. Example: with hand ["cj","c9","d7"], "cj" at index 0 is followed
					// by "c9", so "cj" is played.
					if(!if_card_played){
						if(card_name[1] == 'j' || card_name[1] == '9'){
							for(i=0;i<=num;i++){
								if(i < num){
									if(aal_card[i][1] == 'j' && aal_card[i][0] == aal_card[i+1][0] && aal_card[i+1][1] == '9'){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}
							if(!if_card_played){
								for(i=0;i<=num;i++){
									if(aal_card[i][1] == '9'){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}
							if(!if_card_played){
								for(i=0;i<=num;i++){
									if(aal_card[i][1] == '1'){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}
						}
					}
				}
				
				// If nothing was chosen and tram_control.show_tram is false, player 2 pauses as in
				// player_2_on_again.
				if(!if_card_played){
					if(!tram_control.show_tram){
						pause_player_2 = true;
						card_suffling.allingment();
						Time.timeScale = 0;
						return;
					}
				}
			}else{
				// Non-trump lead. When player_4_card's rank is j and player 1 did not play trump,
				// the first card of the led suit is played.
				if(player_4_card[1] == 'j' && player_1_card[0] != tram){
					for(i=0;i<=num;i++){
						if(aal_card[i][0] == card_name[0]){
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
				
				// This is the rank ladder on the led suit. The jack needs only that player 1 did
				// not trump. The 9 also needs player 1 not to have played the suit's jack and that
				// jack above 31. A 1a or 10 likewise needs each higher card of the suit above 31
				// and not played by player 1.
				if(!if_card_played){
					for(i=0;i<=num;i++){
						if(aal_card[i][0] == card_name[0]){
							if(aal_card[i][1] == 'j'){
								if(player_1_card[0] != tram){
									player_2_card = aal_card[i];
									if_card_played = true;
									break;
								}
							}else{
								if(aal_card[i][1] == '9'){
									if(player_1_card != card_name[0]+"j"){
										if(player_1_card[0] != tram){
											if(GameObject.Find(card_name[0]+"j").GetComponent<SpriteRenderer>().sortingOrder > 31){
												player_2_card = aal_card[i];
												if_card_played = true;
												break;
											}
										}
									}
								}else if(aal_card[i][1] == '1'){
									if(aal_card[i][2] == 'a'){
										if(player_1_card[0] != tram && player_1_card != card_name[0]+"j" && player_1_card != card_name[0]+"9"){
											if(GameObject.Find(card_name[0]+"j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0]+"9").GetComponent<SpriteRenderer>().sortingOrder > 31){
												player_2_card = aal_card[i];
												if_card_played = true;
												break;
											}
										}
									}else if(aal_card[i][2] == '0'){
										if(player_1_card[0] != tram && player_1_card != card_name[0]+"j" && player_1_card != card_name[0]+"9" && player_1_card != card_name[0]+"1a"){
											if(GameObject.Find(card_name[0]+"j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0]+"9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0]+"1a").GetComponent<SpriteRenderer>().sortingOrder > 31){
												player_2_card = aal_card[i];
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
				
				// Otherwise the last card of the led suit is played, scanning from the end.
				if(!if_card_played){
					for(i=num;i>=0;i--){
						if(aal_card[i][0] == card_name[0]){
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
				
				// Player 2 lacks the led suit and player 1 did not trump. If the led card is a j
				// or 9, player 2 looks for a non-trump jack before a same-suit 9, then a non-trump
				// 9, then a non-trump '1', then the last non-trump card.
				if(!if_card_played){
					if(player_1_card[0] != tram){
						if(card_name[1] == 'j' || card_name[1] == '9'){
							for(i=0;i<=num;i++){
								if(i < num){
									if(aal_card[i][1] == 'j' && aal_card[i][0] == aal_card[i+1][0] && aal_card[i+1][1] == '9' && aal_card[i][0] != tram){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}
							if(!if_card_played){
								for(i=0;i<=num;i++){
									if(aal_card[i][1] == '9' && aal_card[i][0] != tram){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}
							if(!if_card_played){
								for(i=0;i<=num;i++){
									if(aal_card[i][1] == '1' && aal_card[i][0] != tram){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}
							if(!if_card_played){
								for(i=num;i>=0;i--){
									if(aal_card[i][0] != tram){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}
						}
					}
				}
				
				if(!if_card_played){
					if(player_1_card[0] != tram){
						// no_tram stays true only if no trump card sits in bands 8–11 or 24–27,
						// the bands player_3 treats as player 3's hand.
						bool no_tram = true;
						int sortordering;
						Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
						foreach(Transform child in allChildren){
							if(child.gameObject.name.Length < 4){
								sortordering = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
								if((sortordering >= 8 && sortordering < 12) || (sortordering >= 24 && sortordering < 28)){
									if(child.gameObject.name[0] == tram){
										no_tram = false;
										break;
									}
								}
							}
						}
						// player_3_card is set to the first led-suit card found in those bands,
						// and keeps its old value if none is found. player_2_card is set to "www"
						// before card_value_assaign and high_card_check2 run. If high_card_player
						// comes back as 4, player 2 plays the first card that is neither trump nor
						// a jack.
						if(no_tram){
							foreach(Transform child in allChildren){
								if(child.gameObject.name.Length < 4){
									sortordering = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
									if((sortordering >= 8 && sortordering < 12) || (sortordering >= 24 && sortordering < 28)){
										if(child.gameObject.name[0] == card_name[0]){
											player_3_card = child.gameObject.name;
											break;
										}
									}
								}
							}
							player_2_card = "www";
							card_value_assaign();
							high_card_check2();
							if(high_card_player == 4){
								for(i=0;i<=num;i++){
									if(aal_card[i][0] != tram){
										if(aal_card[i][1] != 'j'){
											player_2_card = aal_card[i];
											if_card_played = true;
											break;
										}
									}
								}
							}
						}
					}
				}
				
				if(!if_card_played){
					if(!tram_control.show_tram){
						pause_player_2 = true;
						card_suffling.allingment();
						Time.timeScale = 0;
						return;
					}
				}
			}
		}
		
		// Trump rules, reached when nothing was chosen above or show_tram_by_player_2 is set. If
		// player 1 trumped, the scan runs from the end for a trump matching the branch for player
		// 1's rank. Example: if player 1 played the trump q, a trump k, 1a, 10 or 9 qualifies, but
		// a trump jack does not.
		if(!if_card_played){
			if(player_1_card[0] == tram){
				for(i=num;i>=0;i--){
					if(aal_card[i][0] == tram){
						if(player_1_card[1] == '7'){
							if(aal_card[i][1] == '8' || aal_card[i][1] == 'q' || aal_card[i][1] == 'k' || aal_card[i][1] == '1' || aal_card[i][1] == '9'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == '8'){
							if(aal_card[i][1] == 'q' || aal_card[i][1] == 'k' || aal_card[i][1] == '1' || aal_card[i][1] == '9'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == 'q'){
							if(aal_card[i][1] == 'k' || aal_card[i][1] == '1' || aal_card[i][1] == '9'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == 'k'){
							if(aal_card[i][1] == '1' || aal_card[i][1] == '9'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == '1' && player_1_card[2] == '0'){
							if(aal_card[i][1] == '1' || aal_card[i][1] == '9' || aal_card[i][1] == 'j'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == '1' && player_1_card[2] == 'a'){
							if(aal_card[i][1] == '9' || aal_card[i][1] == 'j'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == '9' && aal_card[i][1] == 'j'){
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
			}else{
				// Player 1 did not trump, so this is the same trump-in scan as player_2_on_again.
				// It prefers a trump 9 just before the last trump while the trump jack is below
				// 32.
				for(i=num;i>=0;i--){
					if(aal_card[i][0] == tram){
						if(i >= 2){
							if(aal_card[i-1][0] == tram && aal_card[i-1][1] == '9' && aal_card[i-2][0] != tram){
								if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder < 32){
									player_2_card = aal_card[i-1];
									if_card_played = true;
									break;
								}
							}else{
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(i == 1){
							if(aal_card[i-1][0] == tram && aal_card[i-1][1] == '9'){
								if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder < 32){
									player_2_card = aal_card[i-1];
									if_card_played = true;
									break;
								}
							}else{
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else{
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
			}
		}
		
		//5 show tram by the player 2
		if(!if_card_played && show_tram_by_player_2){
			// With show_tram_by_player_2 set and no trump chosen above, the last trump in hand is
			// played. This covers, for example, a hand whose trumps all fail the branch for player
			// 1's trump rank.
			for(i=num;i>=0;i--){
				if(aal_card[i][0] == tram){
					player_2_card = aal_card[i];
					if_card_played = true;
					break;
				}
			}
		}
		
		//8 if 7 8 q k
		if(!if_card_played){
			for(i=0;i<=num;i++){
				// The discard steps that follow skip trump cards and scan from index 0.
				if(aal_card[i][1] == '7' || aal_card[i][1] == '8' || aal_card[i][1] == 'q' || aal_card[i][1] == 'k'){
					if(aal_card[i][0] != tram){
						player_2_card = aal_card[i];
						if_card_played = true;
						break;
					}
				}
			}
		}
		
		//10 no 7,8,q,k that is not tram in hand --> play 1 card that is not tram
		if(!if_card_played){
			for(i=0;i<=num;i++){
				if(aal_card[i][1] == '1' && aal_card[i][0] != tram){
					player_2_card = aal_card[i];
					if_card_played = true;
					break;
				}	
			}
		}
		
		//11 else try 9 that is not tram
		if(!if_card_played){
			for(i=0;i<=num;i++){
				if(aal_card[i][1] == '9' && aal_card[i][0] != tram){
					player_2_card = aal_card[i];
					if_card_played = true;
					break;
				}
			}
		}
		
		//12 if 1 not available or 9 also not available --> play last card
		if(!if_card_played){
			// The final fallback takes the last card, aal_card[num], not the first as in the
			// earlier routines.
			player_2_card = aal_card[num];
			if_card_played = true;
		}
		
		// Only reached once a card is chosen. Each pause path returns before this and leaves the
		// flag as it was.
		show_tram_by_player_2 = false;
		
		card_suffling.allingment();
	}
	
	//player 2 plays after player 4, player 1 and player 3 in this round
	private void player_2_on_again3(string[] aal_card, int num){
		int i;
		bool if_card_played = false;
		
		// Same outline with three cards down, so player_3_card joins the checks.
		if(!show_tram_by_player_2){
			// if current player is player 2
			if(card_name[0] == tram){
				//$1 --> first card is tram
				//less than equal to - because index starts from 0 to num
				for(i=num;i>=0;i--){
					// The trump lead is scanned from the end. The jack qualifies unless player 4
					// played the trump 9. The 9 qualifies unless player 4, 1 or 3 played the trump
					// jack. For a qualifying 1a or 10, if the card just before it is the trump 9,
					// that 9 is played instead.
					if(aal_card[i][0] == tram){
						if(aal_card[i][1] == 'j' && player_4_card != tram+"9"){
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
						if(player_4_card != tram+"j" && aal_card[i][1] == '9' && player_1_card != tram+"j" && player_3_card != tram+"j"){
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
						if(aal_card[i][1] == '1' && aal_card[i][2] == 'a'){
							if(player_1_card != tram+"j" && player_1_card != tram+"9" && player_3_card != tram+"j" && player_3_card != tram+"9"){
								if(i != 0 && aal_card[i-1][0] == tram && aal_card[i-1][1] == '9'){
									player_2_card = aal_card[i-1];
									if_card_played = true;
									break;
								}
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(aal_card[i][1] == '1' && aal_card[i][2] == '0'){
							if(player_1_card != tram+"j" && player_1_card != tram+"9" && player_1_card != tram+"1a" && player_3_card != tram+"j" && player_3_card != tram+"9" && player_3_card != tram+"1a"){
								if(i != 0 && aal_card[i-1][0] == tram && aal_card[i-1][1] == '9'){
									player_2_card = aal_card[i-1];
									if_card_played = true;
									break;
								}
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
				}
				//3 if not played with tram
				if(!if_card_played){
					for(i=num;i>=0;i--){
						if(aal_card[i][0] == tram){
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
				//uptill here all tram is played and player 2 cannot cut the trump 
				if(!if_card_played){
					// No trump in hand. The test passes when player_4_card is the trump j, or the
					// trump 9, 1a, 10 or k with none of the trumps this chain lists above it
					// coming from players 1 or 3. Then player 2 plays a jack directly before a
					// same-suit 9, else the first 9, else the first '1' card.
					if((player_4_card == tram+"j") || (player_4_card == tram+"9" && player_1_card != tram+"j" && player_3_card != tram+"j") || ((player_4_card == tram+"1a" && player_1_card != tram+"j" && player_3_card != tram+"j" && player_1_card != tram+"9" && player_3_card != tram+"9") || (((player_4_card == tram+"10") && (player_1_card != tram+"j" && player_3_card != tram+"j") && (player_1_card != tram+"9" && player_3_card != tram+"9") && (player_1_card != tram+"1a" && player_3_card != tram+"1a")) || ((player_4_card == tram+"k") && (player_1_card != tram+"j" && player_3_card != tram+"j") && (player_1_card != tram+"9" && player_3_card != tram+"9") && (player_1_card != tram+"1a" && player_3_card != tram+"1a") && (player_1_card != tram+"10" && player_3_card != tram+"10"))))){	
						//try to play jack and 9 of the same suit
						for(i=0;i<=num;i++){
							if(i != num){
								if(aal_card[i][1] == 'j' && aal_card[i][0] == aal_card[i+1][0] && aal_card[i+1][1] == '9'){
									player_2_card = aal_card[i];
									if_card_played = true;
									break;
								}
							}
						}
						//try to play 9
						if(!if_card_played){
							for(i=0;i<=num;i++){
								if(aal_card[i][1] == '9'){
									player_2_card = aal_card[i];
									if_card_played = true;
									break;
								}
							}
						}//end try 9
						//try to play 1
						if(!if_card_played){
							for(i=0;i<=num;i++){
								if(aal_card[i][1] == '1'){
									player_2_card = aal_card[i];
									if_card_played = true;
									break;
								}
							}
						}//end 1
					}
				}
				if(!if_card_played){
					if(!tram_control.show_tram){
						pause_player_2 = true;
						card_suffling.allingment();
						Time.timeScale = 0;
						return;
					}
				}
			}else{
				// For a non-trump lead, player_2_card is set to "000" before card_value_assaign
				// and high_card_check2 run. If high_card_player is 4, player 2 plays the first
				// led-suit card. Failing that, it scans from the end for a non-trump 9, a
				// non-trump '1', a non-trump non-jack, and then any non-trump card.
				player_2_card = "000";
				card_value_assaign();
				high_card_check2();
				if(high_card_player == 4){
					for(i=0;i<=num;i++){
						if(aal_card[i][0] == card_name[0]){
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
					if(!if_card_played){
						for(i=num;i>=0;i--){
							if(aal_card[i][0] != tram && aal_card[i][1] == '9'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
					if(!if_card_played){
						for(i=num;i>=0;i--){
							if(aal_card[i][0] != tram && aal_card[i][1] == '1'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
					if(!if_card_played){
						for(i=num;i>=0;i--){
							if(aal_card[i][0] != tram && aal_card[i][1] != 'j'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
					if(!if_card_played){
						for(i=num;i>=0;i--){
							if(aal_card[i][0] != tram){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
				}
				if(!if_card_played){
					// Player 4 played the led suit's jack and player 1 did not trump, so the first
					// led-suit card is played.
					if(player_4_card[1] == 'j' && player_4_card[0] == card_name[0] && player_1_card[0] != tram){
						for(i=0;i<=num;i++){
							//here 0 is for first character of suit card of player 1
							if(aal_card[i][0] == card_name[0]){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
				}
				// Rank ladder on the led suit, like player_2_on_again2's. Here it is judged only
				// from the rank characters of player_1_card and player_3_card, not from
				// sortingOrder, and each step also needs player 1 not to have trumped.
				if(!if_card_played){
					for(i=0;i<=num;i++){
						if(aal_card[i][0] == card_name[0]){
							if(aal_card[i][1] == 'j'){
								if(player_1_card[0] != tram){
									player_2_card = aal_card[i];
									if_card_played = true;
									break;
								}
							}else{
								if(aal_card[i][1] == '9'){
									if(player_1_card[1] != 'j' && player_3_card[1] != 'j'){
										if(player_1_card[0] != tram){
											player_2_card = aal_card[i];
											if_card_played = true;
											break;
										}
									}
								}else if(aal_card[i][1] == '1'){
									if(aal_card[i][2] == 'a'){
										//for 21 
										if(player_1_card[1] != 'j' && player_1_card[1] != '9' && player_3_card[1] != 'j' && player_3_card[1] != '9' && player_1_card[0] != tram){
											player_2_card = aal_card[i];
											if_card_played = true;
											break;
										}
									}else if(aal_card[i][2] == '0'){
										//for 10 
										if(player_1_card[1] != 'j' && player_1_card[1] != '9' && player_1_card[1] != '1' && player_3_card[1] != '1' && player_3_card[1] != 'j' && player_3_card[1] != '9' && player_1_card[0] != tram){
											player_2_card = aal_card[i];
											if_card_played = true;
											break;
										}
									}
								}
							}
						}
					}
				}
				if(!if_card_played){
					// Player 4 trumped and player 1 did not, so the first led-suit card is played.
					if(player_4_card[0] == tram && player_1_card[0] != tram){
						for(i=0;i<=num;i++){
							//here 0 is for first character of suit card of player 1
							if(aal_card[i][0] == card_name[0]){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
				}
				if(!if_card_played){
					// Otherwise the last led-suit card is played, scanning from the end.
					for(i=num;i>=0;i--){
						if(aal_card[i][0] == card_name[0]){
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
				if(!if_card_played){
					// Player 2 lacks the led suit. This step needs three things: player_4_card's
					// rank (j, 9, 1a, 10 or k) not topped by the ranks this chain checks for
					// players 1 and 3, player 4 following the led suit, and player 1 not trumping.
					// Then player 2 plays a non-trump jack before a same-suit 9, a non-trump 9, a
					// non-trump '1', then the first non-trump card.
					if(player_4_card[1] == 'j' || ((player_4_card[1] == '9' && player_1_card[1] != 'j' && player_3_card[1] != 'j') || (player_4_card[1] == '1' && player_4_card[2] == 'a' && player_1_card[1] != 'j' && player_3_card[1] != 'j' && player_1_card[1] != '9' && player_3_card[1] != '9') || (player_4_card[1] == '1' && player_4_card[2] == '0' && player_1_card[1] != 'j' && player_3_card[1] != 'j' && player_1_card[1] != '9' && player_3_card[1] != '9' && player_1_card[1] != '1' && player_3_card[1] != '1') || (player_4_card[1] == 'k' && player_1_card[1] != 'j' && player_3_card[1] != 'j' && player_1_card[1] != '9' && player_3_card[1] != '9' && player_1_card[1] != '1' && player_3_card[1] != '1'))){	
						if(player_1_card[0] != tram && (player_4_card[0] == card_name[0])){
							for(i=0;i<=num;i++){
								if(i != num){
									if(aal_card[i][0] != tram && aal_card[i][1] == 'j' && aal_card[i][0] == aal_card[i+1][0] && aal_card[i+1][1] == '9'){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}
							if(!if_card_played){
								//try to play 9
								for(i=0;i<=num;i++){
									if(aal_card[i][1] == '9' && aal_card[i][0] != tram){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}//end try 9
							//try to play 1 (21)
							if(!if_card_played){
								for(i=0;i<=num;i++){
									if(aal_card[i][1] == '1' && aal_card[i][0] != tram){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}//end 1 (21)
							//try to play any card that is not tram
							if(!if_card_played){
								for(i=0;i<=num;i++){
									if(aal_card[i][0] != tram){
										player_2_card = aal_card[i];
										if_card_played = true;
										break;
									}
								}
							}
						}
					}
				}
				// The same order applies when player 4 trumped and player 1 did not.
				if(!if_card_played && player_4_card[0] == tram && player_1_card[0] != tram){
					for(i=0;i<=num;i++){
						if(i != num){
							if(aal_card[i][0] != tram && aal_card[i][1] == 'j' && aal_card[i][0] == aal_card[i+1][0] && aal_card[i+1][1] == '9'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
					if(!if_card_played){
						//try to play 9
						for(i=0;i<=num;i++){
							if(aal_card[i][1] == '9' && aal_card[i][0] != tram){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}//end try 9
					//try to play 1 (21)
					if(!if_card_played){
						for(i=0;i<=num;i++){
							if(aal_card[i][1] == '1' && aal_card[i][0] != tram){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}//end 1 (21)
					//try to play any card that is not tram
					if(!if_card_played){
						for(i=0;i<=num;i++){
							if(aal_card[i][0] != tram){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}
					}
				}
				if(!if_card_played){
					// With nothing chosen and tram_control.show_tram false, player 2 pauses and
					// returns as in the other routines.
					if(!tram_control.show_tram){
						pause_player_2 = true;
						card_suffling.allingment();
						Time.timeScale = 0;
						return;
					}
				}
			}
		}
		
		if(!if_card_played){
			// From here on, the trump and discard rules are the same as in player_2_on_again2,
			// ending with aal_card[num].
			if(player_1_card[0] == tram){
				for(i=num;i>=0;i--){
					if(aal_card[i][0] == tram){
						if(player_1_card[1] == '7'){
							if(aal_card[i][1] == '8' || aal_card[i][1] == 'q' || aal_card[i][1] == 'k' || aal_card[i][1] == '1' || aal_card[i][1] == '9'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == '8'){
							if(aal_card[i][1] == 'q' || aal_card[i][1] == 'k' || aal_card[i][1] == '1' || aal_card[i][1] == '9'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == 'q'){
							if(aal_card[i][1] == 'k' || aal_card[i][1] == '1' || aal_card[i][1] == '9'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == 'k'){
							if(aal_card[i][1] == '1' || aal_card[i][1] == '9'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == '1' && player_1_card[2] == '0'){
							if(aal_card[i][1] == '1' || aal_card[i][1] == '9' || aal_card[i][1] == 'j'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == '1' && player_1_card[2] == 'a'){
							if(aal_card[i][1] == '9' || aal_card[i][1] == 'j'){
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(player_1_card[1] == '9' && aal_card[i][1] == 'j'){
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
			}else{
				for(i=num;i>=0;i--){
					if(aal_card[i][0] == tram){
						if(i >= 2){
							if(aal_card[i-1][0] == tram && aal_card[i-1][1] == '9' && aal_card[i-2][0] != tram){
								if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder < 32){
									player_2_card = aal_card[i-1];
									if_card_played = true;
									break;
								}
							}else{
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else if(i == 1){
							if(aal_card[i-1][0] == tram && aal_card[i-1][1] == '9'){
								if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder < 32){
									player_2_card = aal_card[i-1];
									if_card_played = true;
									break;
								}
							}else{
								player_2_card = aal_card[i];
								if_card_played = true;
								break;
							}
						}else{
							player_2_card = aal_card[i];
							if_card_played = true;
							break;
						}
					}
				}
			}
		}
		
		//5 show tram by the player 2
		if(!if_card_played && show_tram_by_player_2){
			for(i=num;i>=0;i--){
				if(aal_card[i][0] == tram){
					player_2_card = aal_card[i];
					if_card_played = true;
					break;
				}
			}
		}
		
		//8
		if(!if_card_played){
			for(i=0;i<=num;i++){
				if(aal_card[i][1] == '7' || aal_card[i][1] == '8' || aal_card[i][1] == 'q' || aal_card[i][1] == 'k'){
					if(aal_card[i][0] != tram){
						player_2_card = aal_card[i];
						if_card_played = true;
						break;
					}
				}
			}
		}
		
		//10
		if(!if_card_played){
			for(i=0;i<=num;i++){
				if(aal_card[i][1] == '1' && aal_card[i][0] != tram){
					player_2_card = aal_card[i];
					if_card_played = true;
					break;
				}	
			}
		}
		
		//11
		if(!if_card_played){
			for(i=0;i<=num;i++){
				if(aal_card[i][1] == '9' && aal_card[i][0] != tram){
					player_2_card = aal_card[i];
					if_card_played = true;
					break;
				}
			}
		}
		
		//12
		if(!if_card_played){
			player_2_card = aal_card[num];
			if_card_played = true;
		}
		
		show_tram_by_player_2 = false;
		
		card_suffling.allingment();
	}
	
	//============================================player 3--------------------------------------------------------------------------
	private void player_3(){
		// The countdown runs on frame time. At timeScale 0 Time.deltaTime is 0, so it holds while
		// player 2 is paused.
		seconds -= 1f * Time.deltaTime;
		//this is to put delay before the player 3 play a card
		if(seconds <= 0){
			seconds = 0.3f;
			int sortordering = 0;
			// i starts at -1, so after the scan it is the index of the last card found, the num
			// that the choosers expect. The array holds up to 8 cards.
			int i = -1;
			string[] aal_card = new string[8];
		
			Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
			//find all card that player 3 has
			foreach(Transform child in allChildren){
				//child.gameObject.name.Length -- to subdivide player cards from suit cards
				if(child.gameObject.name.Length < 4){
					sortordering = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					//this line to find out the rest of all cards that player has
					if((sortordering >= 8 && sortordering < 12) || (sortordering >= 24 && sortordering < 28)){
						i++;
						aal_card[i] = child.gameObject.name;
					}
				}
			}
			// The card searched for below is the value of player_3_card after this call.
			player_3_on(aal_card,i);
			
			//this foreach is used to play cards from player 3 to center
			foreach(Transform child in allChildren){
				if(child.gameObject.name == player_3_card){
					// The order becomes no_of_play + 4 * (how_many_times + 1) + 32, which the
					// choosers read as played since it is above 31. Example: no_of_play 2 and
					// how_many_times 1 give 2 + 8 + 32 = 42.
					child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = no_of_play + 4 * (how_many_times + 1) + 32;
					card_suffling.allingment();
					child.gameObject.transform.position = new Vector3(0.6f,0.45f,0f);
					GetComponent<AudioSource>().clip = click;
					GetComponent<AudioSource>().Play();
					GetComponent<AudioSource>().loop = false;
					// current_player and no_of_play advance only when a child named player_3_card
					// is found. Otherwise nothing advances, and seconds has already been reset to
					// 0.3.
					current_player++;
					no_of_play++;
					if(card_suffling.start_game){
						card_suffling.save.on_quit_click();
					}else{
						card_suffling.save.on_zero();
					}
					break;
				}
			}
		}
	}
}
