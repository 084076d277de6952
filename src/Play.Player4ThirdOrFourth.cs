/*
 * Chooses the card that player 4 puts on the current trick from the hand aal_card[0..num] and
 * writes it into player_4_card. Each method runs a ladder of scans, and each step runs only while
 * player_4_assaign is still false, so the earliest match wins. The ladder tries the led suit
 * (card_name[0]) with a high card when the cards already played allow it, then trumps (tram), then
 * low off-suit cards, and finally aal_card[num]. player_4_on_again2 judges whether higher cards
 * are still out from the SpriteRenderer sortingOrder of GameObjects named after them.
 * player_4_on_again3 judges this mostly from the strings in player_1_card, player_2_card and
 * player_3_card. When a led-suit path finds nothing and tram_control.show_tram is false, player 4
 * is paused and scaled time stops instead.
 */
using UnityEngine;

public partial class Play : MonoBehaviour {

	/// <summary>
	/// Variant that tests whether a higher card is still out by calling GameObject.Find on tram or
	/// card_name[0] joined with a rank and reading its sortingOrder. num is the index of the last
	/// card, so every loop includes num, and num must be at least 0 because the last fallback reads
	/// aal_card[num]. Card strings are read as suit at [0] and rank at [1], with [2] read only when
	/// [1] is '1' (10 or 1a), since &amp;&amp; stops early. Unless the method pauses, it ends by
	/// clearing show_tram_by_player_4 and calling card_suffling.allingment.
	/// </summary>
	void player_4_on_again2(string[] aal_card,int num){//show_tram_by_player_4
		
		
		int loop;
		// Guards every later step; once a step sets it, the remaining steps are skipped and only
		// the reset at the end runs.
		bool player_4_assaign = false;

		// Every step inside runs only while show_tram_by_player_4 is false; when it is true, the
		// method goes straight to the trump steps after this block.
		if(show_tram_by_player_4 == false){//yes
			
			
			
			
			
			// Trump was led, so player 4 must follow with a trump if it holds one.
			if(card_name[0] == tram){//yes
				
				loop = 0;
				// Scans from index 0 for a trump and tests ranks j, 9, 1a and 10 in turn. Because
				// these are chained with else, a card only reaches the test for its own rank.
				// Example: with a trump j in hand while player_2_card has rank '9', the j test
				// fails, the 9, 1a and 10 tests do not match 'j', and the scan moves on to the
				// next card.
				while(loop <= num){//for
					if(aal_card[loop][0] == tram){
						if(aal_card[loop][1] == 'j' && player_2_card[1] != '9'){//if
							
							
							player_4_card = aal_card[loop];//player play card highest tram
							player_4_assaign = true;
							break;
						}
						
						else
							//second
							if(player_2_card[1] != 'j' && aal_card[loop][1] == '9' && player_3_card != tram+"j" && GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder > 31){
								
								// The trump 9 is taken only if the trump j's sortingOrder is above
								// 31 and is not exactly 100. The player_2_card test before this
								// looks at the rank character only, whatever its suit.
								if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder != 100){
									player_4_card = aal_card[loop];//player play card second highest tram
									player_4_assaign = true;
									break;
								}
								
							}
						
						else
							//case 1
							if(aal_card[loop][1] == '1' && aal_card[loop][2] == 'a'){
								// The 1a is taken only when neither the trump j nor the trump 9 is
								// player_3_card and both have a sortingOrder above 31.
								if(player_3_card != tram+"j" && player_3_card != tram+"9" && GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(tram+"9").GetComponent<SpriteRenderer>().sortingOrder > 31){
									player_4_card = aal_card[loop];//player play card third highest tram
									player_4_assaign = true;
									break;
								}
							}
						
						
						else
							//case 2
							if(aal_card[loop][1] == '1' && aal_card[loop][2] == '0'){
								// The same rule extended one rank: the 10 also needs the trump 1a
								// to be absent from player_3_card and above sortingOrder 31.
								if(player_3_card != tram+"j" && player_3_card != tram+"9" && player_3_card != tram+"1a" && GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(tram+"9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(tram+"1a").GetComponent<SpriteRenderer>().sortingOrder > 31){
									
									player_4_card = aal_card[loop];//player play card fourth highest tram
									player_4_assaign = true;
									break;
								}
							}
						
						
					}
					loop++;
				}
				
				
				// No high trump qualified, so the scan runs from num downward and returns the
				// trump nearest the end of the array.
				if(player_4_assaign == false){
					
					loop = num;
					while(loop >= 0){//for
						if(aal_card[loop][0] == tram){
							player_4_card = aal_card[loop];//play least tram card
							player_4_assaign = true;
							break;
						}
						loop--;
					}
					
				}
				
				
				
				
				
				
				
				// Reached only when the hand has no trump at all, since the scan before takes any
				// trump. With a led j or 9 it tries three things in order: a j directly followed
				// by a 9 of the same suit, then the first 9, then the first card of rank '1'.
				if(player_4_assaign == false && (card_name[1] == 'j' || card_name[1] == '9')){//selected jallob
					
					loop = 0;
					while(loop <= num){//for
						if(aal_card[loop][1] == 'j' ){//
							
							// The loop != num test keeps loop+1 inside the array when the j is the
							// last entry.
							if(loop != num){
								if(aal_card[loop][0] == aal_card[loop+1][0] && aal_card[loop+1][1] == '9'){//with num
									player_4_card = aal_card[loop];
									player_4_assaign = true;
									break;
								}
							} 
						}
						loop++;
					}
					
					
					
					
					if(player_4_assaign == false){
						loop = 0;
						while(loop <= num){//for
							if(aal_card[loop][1] == '9'){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop++;
						}
					}
					
					
					if(player_4_assaign == false){
						loop = 0;
						while(loop <= num){//for
							if(aal_card[loop][1] == '1'){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop++;
						}
					}
					
				}
				
				
				
				
				
				
				// Sets pause_player_4, realigns the cards and sets Time.timeScale to 0, which
				// stops scaled time in Unity. The return skips every fallback below, so this call
				// gives player_4_card no card from aal_card.
				if(player_4_assaign == false && tram_control.show_tram == false){//dont have tram
					pause_player_4 = true;
					card_suffling.allingment();
					Time.timeScale = 0f;
					return;
				}
				
				
				
				
				
				
			}//selected tram
			
			
			
			
			
			
			
			
			else{//not tram selected
				
				
				
				
				//56
				if(player_2_card[1] == 'j' && player_3_card[0] != tram ){//match 2
					
					// When player_2_card has rank j (of any suit) and player 3 did not trump, the
					// first led-suit card in the array is taken before the ranked ladder below.
					loop = 0;
					while(loop <= num){//for
						if(aal_card[loop][0] == card_name[0] ){
							player_4_card = aal_card[loop];
							player_4_assaign = true;
							break;
						}
						loop++;
					}
					
					
				}
				
				
				
				
				if(player_4_assaign == false){
					
					loop = 0;
					while(loop <= num){//for
						// Ranked ladder within the led suit, j then 9 then 1a then 10. Each rank
						// requires that player 3 did not trump, that the higher led-suit cards are
						// not player_3_card, and that their sortingOrder is above 31.
						if(aal_card[loop][0] == card_name[0] ){//yes
							
							if(aal_card[loop][1] == 'j' && player_3_card[0] != tram){//if
								
								player_4_card = aal_card[loop];//same as selected card third choice
								player_4_assaign = true;
								break;
							}
							
							else
								//2nd
								if(aal_card[loop][1] == '9' && player_3_card != card_name[0]+"j" && player_3_card[0] != tram && GameObject.Find(card_name[0]+"j").GetComponent<SpriteRenderer>().sortingOrder > 31){
									
									player_4_card = aal_card[loop];//same as selected card third choice
									player_4_assaign = true;
									break;
								}
							
							else
								//6
								if(aal_card[loop][1] == '1' && aal_card[loop][2] == 'a'){
									//58
									if(player_3_card[0] != tram && player_3_card != card_name[0]+"j" && player_3_card != card_name[0]+"9" && GameObject.Find(card_name[0]+"j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0]+"9").GetComponent<SpriteRenderer>().sortingOrder > 31){
										
										player_4_card = aal_card[loop];//same as selected card third choice
										player_4_assaign = true;
										break;
									}
								}
							
							else
								if(aal_card[loop][1] == '1' && aal_card[loop][2] == '0'){
									if(player_3_card[0] != tram && player_3_card != card_name[0]+"j" && player_3_card != card_name[0]+"9" && player_3_card != card_name[0]+"1a" && GameObject.Find(card_name[0]+"j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0]+"9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0]+"1a").GetComponent<SpriteRenderer>().sortingOrder > 31){
										
										player_4_card = aal_card[loop];//same as selected card third choice
										player_4_assaign = true;
										break;
									}
								}
							
							
							
							
							
						}
						loop++;
					}
					
				}
				
				
				
				// No high led-suit card qualified, so the led-suit card nearest the end of the
				// array is taken.
				if(player_4_assaign == false){
					
					loop = num;
					while(loop >= 0){//for
						if(aal_card[loop][0] == card_name[0] ){
							player_4_card = aal_card[loop];//same as selected card fourth choice
							player_4_assaign = true;
							break;
						}
						loop--;
					}
					
				}
				
				
				
				
				//71 jaloob is jitni na ho
				
				if(player_4_assaign == false && player_3_card[0] != tram && (card_name[1] == 'j' || card_name[1] == '9')){
					
					
					
					// Runs only when the hand has no led-suit card, player 3 did not trump, and
					// the led card is a j or a 9. It tries a non-trump j followed by a 9 of its
					// suit, then the first non-trump 9, then the first non-trump '1'. Last, it
					// takes the non-trump card nearest the end, so any non-trump card in hand ends
					// the search here.
					loop = 0;
					while(loop <= num){//for
						if(aal_card[loop][1] == 'j' ){
							
							if(loop != num){
								if(aal_card[loop][0] == aal_card[loop+1][0] && aal_card[loop+1][1] == '9' && aal_card[loop][0] != tram){//with num
									
									player_4_card = aal_card[loop];
									player_4_assaign = true;
									break;
								}
							} 
						}
						loop++;
					}
					
					
					if(player_4_assaign == false){
						loop = 0;
						while(loop <= num){//for
							if(aal_card[loop][1] == '9' && aal_card[loop][0] != tram){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop++;
						}
					}
					
					
					
					if(player_4_assaign == false){
						loop = 0;
						while(loop <= num){//for
							if(aal_card[loop][1] == '1' && aal_card[loop][0] != tram){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop++;
						}
					}
					
					
					
					if(player_4_assaign == false){//secondhighest
						
						loop = num;
						while(loop >= 0){//for
							
							
							if(aal_card[loop][0] != tram){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop--;
						}
						
					}
					
				}
				
				
				
				
				
				
				
				if(player_4_assaign == false && player_3_card[0] != tram){
					
					// Set to false as soon as a matching child card of the trump suit is found
					// below.
					bool user_has_no_tram = true;
					
					// GetComponentsInChildren includes this object's own Transform as well as all
					// of its descendants.
					Transform [] gms = gameObject.GetComponentsInChildren<Transform>();
					
					
					
					foreach(Transform card_find in gms){
						// Only objects whose names are shorter than four characters are read, and
						// among them only those with a sortingOrder of 0 to 3 or 16 to 19.
						if(card_find.gameObject.name.Length < 4){
							int sort_order_check = card_find.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
							if((sort_order_check >= 16 && sort_order_check < 20) || (sort_order_check >= 0 && sort_order_check < 4)){
								if(card_find.gameObject.name[0] == tram){
									user_has_no_tram = false;
									break;
								}
							}
						}
					}
					
					if(user_has_no_tram){
						
						// Among the same filtered children, the first one of the led suit has its
						// name written into player_1_card, which replaces that shared field's
						// value before the evaluation below.
						foreach(Transform card_find in gms){
							if(card_find.gameObject.name.Length < 4){
								int sort_order_check = card_find.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
								if((sort_order_check >= 16 && sort_order_check < 20) || (sort_order_check >= 0 && sort_order_check < 4)){
									
									if(card_find.gameObject.name[0] == card_name[0]){
										player_1_card = card_find.gameObject.name;
										break;
									}
									
								}
							}
						}
						
						//78
						
						player_4_card = "www";
						// card_value_assaign and high_card_check2 run while player_4_card holds a
						// placeholder. If high_card_player then equals 2, the first card that is
						// neither a trump nor a j is taken.
						card_value_assaign();
						
						high_card_check2();
						
						if(high_card_player == 2){
							
							loop = 0;
							while(loop <= num){//for
								if(aal_card[loop][0] != tram && aal_card[loop][1] != 'j'){
									player_4_card = aal_card[loop];
									player_4_assaign = true;
									break;
								}
								
								loop++;
							}
						}
						
						
					}
				}
				
				
				
				
				
				// Same pause as in the trump-led branch: no card is chosen, time stops, and the
				// method returns before the reset at its end.
				if(player_4_assaign == false && tram_control.show_tram == false){//dont have tram
					pause_player_4 = true;
					card_suffling.allingment();
					Time.timeScale = 0f;
					return;
				}
				
				
				
				
				
			}//tram not selected

		}//show tram
		
		
		
		
		
		
		
		// Player 3 did not trump, so the scan runs from num down to the first trump found. It
		// prefers a trump 9 that sits just before this trump with a non-trump entry before it.
		// Example with trump suit T and hand x, T9, Tk (num 2): at Tk the 9 is taken if the trump
		// j's sortingOrder is below 32. Otherwise the loop steps down to T9, whose predecessor x
		// is not a trump, so T9 is still taken one step later.
		if(player_4_assaign == false &&  player_3_card[0] != tram ){
			
			
			loop = num;
			while(loop >= 0){//for
				
				
				if(aal_card[loop][0] == tram){
					
					if(loop >= 2){
						if(aal_card[loop-1][0] == tram && aal_card[loop-1][1] == '9' && aal_card[loop-2][0] != tram ){
							if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder < 32){
								player_4_card = aal_card[loop-1];//play tram
								player_4_assaign = true;
								break;
							}
						}
						else{
							player_4_card = aal_card[loop];//play tram
							player_4_assaign = true;
							break;
						}
					}
					
					
					else if(loop == 1){//num == 1
						// At index 1 there is no entry two places back, so only aal_card[0] is
						// checked for being the trump 9.
						if(aal_card[loop-1][0] == tram && aal_card[loop-1][1] == '9' ){
							if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder < 32){
								player_4_card = aal_card[loop-1];//play tram
								player_4_assaign = true;
								break;
							}
						}
						else{
							player_4_card = aal_card[loop];//play tram
							player_4_assaign = true;
							break;
						}
					}
					
					else{//loop == 0
						// At index 0 there is no predecessor, so the trump found is taken.
						player_4_card = aal_card[loop];//play tram
						player_4_assaign = true;
						break;
					}
					
					
					
				}
				loop--;
			}//have tram loop
			
			
		}
		
		
		
		
		
		
		//means entered on player start with tram when player_3 selects tram
		else if(player_4_assaign == false ){
			
			loop = num;
			while(loop >= 0){//for
				
				
				if(aal_card[loop][0] == tram){

						if(player_3_card[1] == '7'){//selected tram 7th
							if(aal_card[loop][1] == '8' || aal_card[loop][1] == 'q' || aal_card[loop][1] == 'k' || aal_card[loop][1] == '1' || aal_card[loop][1] == '9'){
								player_4_card = aal_card[loop];//play tram
								player_4_assaign = true;
								break;
							}
						}
						
						else
							//selected tram 8th
							if(player_3_card[1] == '8'){
								if(aal_card[loop][1] == 'q' || aal_card[loop][1] == 'k' || aal_card[loop][1] == '1' || aal_card[loop][1] == '9'){
									player_4_card = aal_card[loop];//play tram
									player_4_assaign = true;
									break;
								}
								
							}
						
						else
							//selected tram q
							if(player_3_card[1] == 'q'){
								if(aal_card[loop][1] == 'k' || aal_card[loop][1] == '1' || aal_card[loop][1] == '9'){
									player_4_card = aal_card[loop];//play tram
									player_4_assaign = true;
									break;
								}
								
							}
						else
							//selected tram k
							if(player_3_card[1] == 'k'){
								if(aal_card[loop][1] == '1' || aal_card[loop][1] == '9'){
									player_4_card = aal_card[loop];//play tram
									player_4_assaign = true;
									break;
								}
							}
						else
							//selected tram 10
							if(player_3_card[1] == '1' && player_3_card[2] == '0'){
								if(aal_card[loop][1] == '1' || aal_card[loop][1] == '9' || aal_card[loop][1] == 'j'){
									player_4_card = aal_card[loop];//play tram
									player_4_assaign = true;
									break;
								}
							}
						else
							//selected tram a
							if(player_3_card[1] == '1' && player_3_card[2] == 'a'){
								if(aal_card[loop][1] == '9' || aal_card[loop][1] == 'j'){
									player_4_card = aal_card[loop];//play tram
									player_4_assaign = true;
									break;
								}
							}
						else
							//selected tram 9
							if(player_3_card[1] == '9' && aal_card[loop][1] == 'j'){
								
								player_4_card = aal_card[loop];//play tram
								player_4_assaign = true;
								break;
								
							}
					
					
					
				}
				loop--;
			}//have tram loop
			
			
		}
		
		
		
		
		
		
		// When show_tram_by_player_4 is true and nothing was picked, the trump nearest the end of
		// the array is taken regardless of rank.
		if(player_4_assaign == false && show_tram_by_player_4 == true){//means player three used tram
			loop = num;
			while(loop >= 0){//for
				if(aal_card[loop][0] == tram){
					player_4_card = aal_card[loop];//play tram
					player_4_assaign = true;
					break;
					
				}
				loop--;
			}//for last
		}
		
		
		
		
		
		
		// Off-suit fallback: the first non-trump card of rank 7, 8, q or k.
		if(player_4_assaign == false){
			loop = 0;
			while(loop <= num){//for
				if(aal_card[loop][1] == '7' || aal_card[loop][1] == '8' || aal_card[loop][1] == 'q' || aal_card[loop][1] == 'k' ){
					
					if(aal_card[loop][0] != tram ){
						player_4_card = aal_card[loop];
						player_4_assaign = true;
						break;
						
					}
					
				}
				loop++;
			}
		}
		
		
		
		
		
		
		
		// Next comes the first non-trump card of rank '1', which matches both 10 and 1a.
		if(player_4_assaign == false){
			loop = 0;
			while(loop <= num){//for
				if(aal_card[loop][1] == '1'){
					
					if(aal_card[loop][0] != tram ){
						player_4_card = aal_card[loop];
						player_4_assaign = true;
						break;
						
					}
					
				}
				loop++;
			}
		}
		
		
		
		
		
		
		
		
		// Then the first non-trump 9; j cards are never chosen by these three fallbacks.
		if(player_4_assaign == false){
			loop = 0;
			while(loop <= num){//for
				if(aal_card[loop][1] == '9'){
					
					if(aal_card[loop][0] != tram ){
						player_4_card = aal_card[loop];
						player_4_assaign = true;
						break;
						
					}
					
				}
				loop++;
			}
		}
		
		
		
		
		
		
		// Last resort, reached when no earlier step matched: the final entry, which may be a trump
		// or a j.
		if(player_4_assaign == false){
			player_4_card = aal_card[num];
			player_4_assaign = true;
		}
		
		
		
		
		// Clears the flag for the next trick; the pause paths return before reaching this point.
		show_tram_by_player_4 = false;
		card_suffling.allingment();
		
		
		
		
		
	}//player_4_on_again2
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Variant that tests for higher cards mostly by comparing player_1_card, player_2_card and
	/// player_3_card as strings or by rank characters. sortingOrder is read only in the trump steps
	/// near the end. The argument rules, the fallbacks and the final reset match
	/// player_4_on_again2.
	/// </summary>
	void player_4_on_again3(string[] aal_card,int num){//show_tram_by_player_4
		
		
		int loop;
		bool player_4_assaign = false;

		if(show_tram_by_player_4 == false){//yes
			
			
			
			
			
			if(card_name[0] == tram){//yes
				
				
				// Scans from num downward, so the trump nearest the end of the array is tested
				// first.
				loop = num;
				while(loop >= 0){//for
					if(aal_card[loop][0] == tram){
						// The j is taken unless player_2_card is exactly the trump 9.
						if(aal_card[loop][1] == 'j' && player_2_card != tram+"9"){//if
							
							
							player_4_card = aal_card[loop];//player play card highest tram
							player_4_assaign = true;
							break;
						}
						
						else
							//second
							if(player_2_card != tram+"j" && aal_card[loop][1] == '9' && player_3_card != tram+"j" && player_1_card != tram+"j" ){
								
								player_4_card = aal_card[loop];//player play card second highest tram
								player_4_assaign = true;
								break;
								
							}
						
						else
							//case 1
							if(aal_card[loop][1] == '1' && aal_card[loop][2] == 'a'){
								if(player_3_card != tram+"j" && player_3_card != tram+"9" && player_1_card != tram+"j" && player_1_card != tram+"9") {
									// When the entry just before this 1a is the trump 9, that 9 is
									// played instead of the 1a. The loop != 0 test keeps loop-1
									// from going below the array. Example: with T9 at index 3 and
									// T1a at index 4, the 9 is played.
									if(loop != 0){
										if(aal_card[loop-1][0] == tram && aal_card[loop-1][1] == '9'){
											player_4_card = aal_card[loop-1];//player play card third highest tram
											player_4_assaign = true;
											break;
										}
									}
									
									player_4_card = aal_card[loop];//player play card third highest tram
									player_4_assaign = true;
									break;
								}
							}
						
						
						else
							//case 2
							if(aal_card[loop][1] == '1' && aal_card[loop][2] == '0'){
								// Same as the 1a rule, with the trump 1a added to the cards that
								// player 1 and player 3 must not hold.
								if(player_3_card != tram+"j" && player_3_card != tram+"9" && player_3_card != tram+"1a" && player_1_card != tram+"j" && player_1_card != tram+"9" && player_1_card != tram+"1a") {
									
									if(loop != 0){
										if(aal_card[loop-1][0] == tram && aal_card[loop-1][1] == '9'){
											player_4_card = aal_card[loop-1];//player play card fourth highest tram
											player_4_assaign = true;
											break;
										}
									}
									
									player_4_card = aal_card[loop];//player play card fourth highest tram
									player_4_assaign = true;
									break;
								}
							}
						
					}
					loop--;
				}
				
				
				
				// No rule above matched, so the trump nearest the end is taken.
				if(player_4_assaign == false){//if only tram remaining play lowest tram
					
					
					loop = num;
					while(loop >= 0){//for
						if(aal_card[loop][0] == tram){
							player_4_card = aal_card[loop];//player play least tram
							player_4_assaign = true;
							break;
						}
						loop--;
					}
				}
				
				
				
				
				
				
				// Runs when player 4 has no trump and player_2_card is the highest trump not seen
				// in player_1_card or player_3_card. That means the j outright, or a 9, 1a, 10 or
				// k whose higher trumps are absent from both. It then tries a j followed by a
				// same-suit 9, then the first 9, then the first '1', in any suit.
				if(player_4_assaign == false && (player_2_card == tram+"j" || (player_2_card == tram+"9" && player_3_card != tram+"j" && player_1_card != tram+"j") || (player_2_card == tram+"1a" && player_3_card != tram+"j" && player_1_card != tram+"j" && player_3_card != tram+"9" && player_1_card != tram+"9" ) || (player_2_card == tram+"10" && player_3_card != tram+"j" && player_1_card != tram+"j" && player_3_card != tram+"9" && player_1_card != tram+"9" && player_3_card != tram+"1a" && player_1_card != tram+"1a" ) || (player_2_card == tram+"k" && player_3_card != tram+"j" && player_1_card != tram+"j" && player_3_card != tram+"9" && player_1_card != tram+"9" && player_3_card != tram+"1a" && player_1_card != tram+"1a" && player_3_card != tram+"10" && player_1_card != tram+"10" ))     ){//have 2nd or 3rd tram remaining
					
					
					loop = 0;
					while(loop <= num){//for
						if(aal_card[loop][1] == 'j' ){
							
							if(loop != num){
								if(aal_card[loop][0] == aal_card[loop+1][0] && aal_card[loop+1][1] == '9'){//with num
									player_4_card = aal_card[loop];
									player_4_assaign = true;
									break;
								}
							} 
						}
						loop++;
					}
					
					
					
					
					
					
					if(player_4_assaign == false){
						loop = 0;
						while(loop <= num){//for
							if(aal_card[loop][1] == '9'){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop++;
						}
					}
					
					
					if(player_4_assaign == false){
						loop = 0;
						while(loop <= num){//for
							if(aal_card[loop][1] == '1'){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop++;
						}
					}
					
					
				}
				
				
				
				
				
				// Pause as in player_4_on_again2: time stops and no hand card is assigned by this
				// call.
				if(player_4_assaign == false && tram_control.show_tram == false){//dont have tram
					pause_player_4 = true;
					card_suffling.allingment();
					Time.timeScale = 0f;
					return;
				}
				
				
				
				
				
			}//selected tram
			
			
			
			
			
			
			
			
			else{//not tram selected
				
				
				// The placeholder stays in player_4_card while the two calls below run and set
				// high_card_player.
				player_4_card = "000";
				card_value_assaign();
				
				high_card_check2();
				
				// When high_card_player is 2, the first led-suit card is taken. Failing that, it
				// takes the last non-trump 9, then the last non-trump '1', then the last non-trump
				// card that is not a j, and then any last non-trump card.
				if(high_card_player == 2){
					loop = 0;
					while(loop <= num){//for
						if(aal_card[loop][0] == card_name[0] ){
							
							player_4_card = aal_card[loop];
							player_4_assaign = true;
							break;
							
						}
						loop++;
					}
					
					
					
					if(player_4_assaign == false){
						loop = num;
						while(loop >= 0){//for
							if(aal_card[loop][0] != tram && aal_card[loop][1] == '9'  ){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop--;
						}
					}
					
					
					if(player_4_assaign == false){
						loop = num;
						while(loop >= 0){//for
							if(aal_card[loop][0] != tram && aal_card[loop][1] == '1' ){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop--;
						}
					}
					
					
					
					if(player_4_assaign == false){
						loop = num;
						while(loop >= 0){//for
							if(aal_card[loop][0] != tram && aal_card[loop][1] != 'j' ){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop--;
						}
					}
					
					
					
					if(player_4_assaign == false){
						loop = num;
						while(loop >= 0){//for
							if(aal_card[loop][0] != tram ){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop--;
						}
					}
					
				}//checking high card
				
				
				
				
				
				
				//56
				if(player_4_assaign == false && player_2_card[1] == 'j' && player_2_card[0] == card_name[0] && player_3_card[0] != tram ){//match 2
					
					// Player 2 played the j of the led suit and player 3 did not trump, so the
					// first led-suit card is taken.
					loop = 0;
					while(loop <= num){//for
						if(aal_card[loop][0] == card_name[0] ){
							player_4_card = aal_card[loop];
							player_4_assaign = true;
							break;
						}
						loop++;
					}
					
					
				}
				
				
				
				
				if(player_4_assaign == false){
					
					loop = 0;
					while(loop <= num){//for
						// The ladder here tests only the rank characters of player_1_card and
						// player_3_card, whatever their suits. The 10 rule excludes a player 3
						// card of rank '1', which covers both 10 and 1a.
						if(aal_card[loop][0] == card_name[0] ){//yes
							
							if(aal_card[loop][1] == 'j' && player_3_card[0] != tram){//if
								
								player_4_card = aal_card[loop];//same as selected card third choice
								player_4_assaign = true;
								break;
							}
							
							else
								//2nd
								if(aal_card[loop][1] == '9' && player_3_card[1] != 'j' && player_1_card[1] != 'j' && player_3_card[0] != tram){
									
									player_4_card = aal_card[loop];//same as selected card third choice
									player_4_assaign = true;
									break;
								}
							
							else
								//6
								if(aal_card[loop][1] == '1' && aal_card[loop][2] == 'a'){
									//58
									if(player_3_card[1] != 'j' && player_3_card[1] != '9' && player_1_card[1] != 'j' && player_1_card[1] != '9' && player_3_card[0] != tram){
										
										player_4_card = aal_card[loop];//same as selected card third choice
										player_4_assaign = true;
										break;
									}
								}
							
							else
								if(aal_card[loop][1] == '1' && aal_card[loop][2] == '0'){
									if(player_3_card[1] != 'j' && player_3_card[1] != '9' && player_3_card[1] != '1' && player_1_card[1] != '1' && player_1_card[1] != 'j' && player_1_card[1] != '9' && player_3_card[0] != tram){
										
										player_4_card = aal_card[loop];//same as selected card third choice
										player_4_assaign = true;
										break;
									}
								}
							
							
							
							
							
						}
						loop++;
					}
					
				}
				
				
				
				// The led-suit card nearest the end of the array is taken.
				if(player_4_assaign == false){
					
					loop = num;
					while(loop >= 0){//for
						if(aal_card[loop][0] == card_name[0] ){
							player_4_card = aal_card[loop];//same as selected card fourth choice
							player_4_assaign = true;
							break;
						}
						loop--;
					}
					
				}
				
				
				
				
				// Player 2 trumped and player 3 did not; any led-suit card in hand has already
				// been taken above, so this scan matches the same cards.
				if(player_4_assaign == false && player_2_card[0] == tram && player_3_card[0] != tram ){//match 2
					
					loop = 0;
					while(loop <= num){//for
						if(aal_card[loop][0] == card_name[0] ){
							player_4_card = aal_card[loop];
							player_4_assaign = true;
							break;
						}
						loop++;
					}
					
					
				}
				
				
				
				
				
				if(player_4_assaign == false){
					
					loop = num;
					while(loop >= 0){//for
						if(aal_card[loop][0] == card_name[0] ){
							
							player_4_card = aal_card[loop];
							player_4_assaign = true;
							break;
						}
						loop--;
					}
					
				}
				
				
				
				
				
				//42 if selected card jalloob
				
				if(player_4_assaign == false && (player_2_card[1] == 'j' || (player_2_card[1] == '9' && player_3_card[1] != 'j' && player_1_card[1] != 'j') || (player_2_card[1] == '1' && player_2_card[2] == 'a' && player_3_card[1] != 'j' && player_1_card[1] != 'j' && player_3_card[1] != '9' && player_1_card[1] != '9') || (player_2_card[1] == '1' && player_2_card[2] == '0' && player_3_card[1] != 'j' && player_1_card[1] != 'j' && player_3_card[1] != '9' && player_1_card[1] != '9' && player_3_card[1] != '1' && player_1_card[1] != '1') || (player_2_card[1] == 'k' && player_3_card[1] != 'j' && player_1_card[1] != 'j' && player_3_card[1] != '9' && player_1_card[1] != '9' && player_3_card[1] != '1' && player_1_card[1] != '1' ))     ){
					
					
					// Runs when player 2 followed suit with a card whose rank is not beaten by
					// player_1_card or player_3_card, and player 3 did not trump. It tries a
					// non-trump j followed by its 9, then the first non-trump 9, then the first
					// non-trump '1', and then the first non-trump card, which is the one nearest
					// the start.
					if(player_3_card[0] != tram && player_2_card[0] == card_name[0]){//55   no need for any if of player_4_assaign == false
					
						
						loop = 0;
						while(loop <= num){//for
							// The loop != num test keeps loop+1 inside the array.
							if(loop != num){
								if(aal_card[loop][0] != tram && aal_card[loop][1] == 'j' ){
									if(aal_card[loop][0] == aal_card[loop+1][0] && aal_card[loop+1][1] == '9'){//with num
										player_4_card = aal_card[loop];
										player_4_assaign = true;
										break;
									}
								} 
							}
							loop++;
						}
						
						
						
						if(player_4_assaign == false){
							loop = 0;
							while(loop <= num){//for
								if(aal_card[loop][1] == '9' && aal_card[loop][0] != tram ){
									player_4_card = aal_card[loop];
									player_4_assaign = true;
									break;
								}
								loop++;
							}
						}
						
						
						
						if(player_4_assaign == false){
							loop = 0;
							while(loop <= num){//for
								if(aal_card[loop][1] == '1' && aal_card[loop][0] != tram){
									player_4_card = aal_card[loop];
									player_4_assaign = true;
									break;
								}
								loop++;
							}
						}
						
						
						
						if(player_4_assaign == false){//secondhighest
							
							loop = 0;
							while(loop <= num){//for
								if(aal_card[loop][0] != tram ){
									player_4_card = aal_card[loop];
									player_4_assaign = true;
									break;
								}
								loop++;
							}
							
						}
						
						
						
					}
					
				}
				
				
				
				
				//49
				if(player_4_assaign == false && player_2_card[0] == tram && player_3_card[0] != tram){//if selected card player 2 is tram
					
					
					// Player 2 trumped and player 3 did not, so the same four non-trump tries run
					// in the same order.
					loop = 0;
					while(loop <= num){//for
						if(loop != num){
							if(aal_card[loop][0] != tram && aal_card[loop][1] == 'j' ){
								if(aal_card[loop][0] == aal_card[loop+1][0] && aal_card[loop+1][1] == '9'){//with num
									player_4_card = aal_card[loop];
									player_4_assaign = true;
									break;
								}
							} 
						}
						loop++;
					}
					
					
					
					if(player_4_assaign == false){
						loop = 0;
						while(loop <= num){//for
							if(aal_card[loop][1] == '9' && aal_card[loop][0] != tram ){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop++;
						}
					}
					
					
					
					if(player_4_assaign == false){
						loop = 0;
						while(loop <= num){//for
							if(aal_card[loop][1] == '1' && aal_card[loop][0] != tram){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop++;
						}
					}
					
					
					
					if(player_4_assaign == false){//secondhighest
						
						loop = 0;
						while(loop <= num){//for
							if(aal_card[loop][0] != tram ){
								player_4_card = aal_card[loop];
								player_4_assaign = true;
								break;
							}
							loop++;
						}
						
					}
					
					
					
				}
				
				
				
				
				
				
				
				// No card was found and tram_control.show_tram is false, so player 4 is paused and
				// the method returns.
				if(player_4_assaign == false && tram_control.show_tram == false){//dont have tram
					pause_player_4 = true;
					card_suffling.allingment();
					Time.timeScale = 0f;
					return;
				}
				
				
				
				
				
				
				
			}//tram not selected

		}//show tram
		
		
		
		
		
		
		
		// Same trump step as in player_4_on_again2. It prefers a trump 9 directly before the trump
		// found when the entry before that is not a trump, and it reads the trump j's sortingOrder
		// being below 32.
		if(player_4_assaign == false &&  player_3_card[0] != tram ){
			
			
			loop = num;
			while(loop >= 0){//for
				
				
				if(aal_card[loop][0] == tram){
					
					if(loop >= 2){
						if(aal_card[loop-1][0] == tram && aal_card[loop-1][1] == '9' && aal_card[loop-2][0] != tram ){
							if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder < 32){
								player_4_card = aal_card[loop-1];//play tram
								player_4_assaign = true;
								break;
							}
						}
						else{
							player_4_card = aal_card[loop];//play tram
							player_4_assaign = true;
							break;
						}
					}
					
					
					else if(loop == 1){//num == 1
						if(aal_card[loop-1][0] == tram && aal_card[loop-1][1] == '9' ){
							if(GameObject.Find(tram+"j").GetComponent<SpriteRenderer>().sortingOrder < 32){
								player_4_card = aal_card[loop-1];//play tram
								player_4_assaign = true;
								break;
							}
						}
						else{
							player_4_card = aal_card[loop];//play tram
							player_4_assaign = true;
							break;
						}
					}
					
					else{//loop == 0
						player_4_card = aal_card[loop];//play tram
						player_4_assaign = true;
						break;
					}
					
					
					
				}
				loop--;
			}//have tram loop
			
			
		}
		
		
		
		
		
		
		//means entered on player start with tram when player_3 selects tram
		else if(player_4_assaign == false ){
			
			// Player 3 trumped, so only a higher trump is taken, using the rank order 7, 8, q, k,
			// 10, 1a, 9, j. Scanning from num down, the qualifying trump nearest the end wins.
			loop = num;
			while(loop >= 0){//for
				
				
				if(aal_card[loop][0] == tram){
					
					if(player_3_card[1] == '7'){//selected at 7
						
						if(aal_card[loop][1] == '8' || aal_card[loop][1] == 'q' || aal_card[loop][1] == 'k' || aal_card[loop][1] == '1' || aal_card[loop][1] == '9'){
							player_4_card = aal_card[loop];//play tram
							player_4_assaign = true;
							break;
						}
					}
					
					else
						//8
						if(player_3_card[1] == '8'){
							if(aal_card[loop][1] == 'q' || aal_card[loop][1] == 'k' || aal_card[loop][1] == '1' || aal_card[loop][1] == '9'){
								player_4_card = aal_card[loop];//play tram
								player_4_assaign = true;
								break;
							}
							
						}
					//q
					else
						if(player_3_card[1] == 'q'){
							if(aal_card[loop][1] == 'k' || aal_card[loop][1] == '1' || aal_card[loop][1] == '9'){
								player_4_card = aal_card[loop];//play tram
								player_4_assaign = true;
								break;
							}
							
						}
					else
						//selected tram k
						if(player_3_card[1] == 'k' ){
							if(aal_card[loop][1] == '1' || aal_card[loop][1] == '9'){
								player_4_card = aal_card[loop];//play tram
								player_4_assaign = true;
								break;
							}
						}
					else
						//selected tram 10
						if(player_3_card[1] == '1' && player_3_card[2] == '0'){
							if(aal_card[loop][1] == '1' || aal_card[loop][1] == '9' || aal_card[loop][1] == 'j' ){
								player_4_card = aal_card[loop];//play tram
								player_4_assaign = true;
								break;
							}
						}
					else
						//selected tram a
						if(player_3_card[1] == '1' && player_3_card[2] == 'a'){
							if(aal_card[loop][1] == '9' || aal_card[loop][1] == 'j' ){
								player_4_card = aal_card[loop];//play tram
								player_4_assaign = true;
								break;
							}
						}
					else
						//selected tram 9
						if(player_3_card[1] == '9' && aal_card[loop][1] == 'j' ){
							
							player_4_card = aal_card[loop];//play tram
							player_4_assaign = true;
							break;
							
						}
					
				}
				loop--;
			}//have tram loop
			
			
		}
		
		
		
		
		
		
		// show_tram_by_player_4 is set and nothing was picked, so the last trump in the array is
		// taken.
		if(player_4_assaign == false && show_tram_by_player_4 == true){//means player three used tram
			loop = num;
			while(loop >= 0){//for
				if(aal_card[loop][0] == tram){
					player_4_card = aal_card[loop];//play tram
					player_4_assaign = true;
					break;
					
				}
				loop--;
			}//for last
		}
		
		
		
		
		
		
		// Off-suit fallbacks in this order: a low rank (7, 8, q, k), then a '1', then a 9, each
		// the first non-trump match from index 0.
		if(player_4_assaign == false){
			loop = 0;
			while(loop <= num){//for
				if(aal_card[loop][1] == '7' || aal_card[loop][1] == '8' || aal_card[loop][1] == 'q' || aal_card[loop][1] == 'k' ){
					
					if(aal_card[loop][0] != tram ){
						player_4_card = aal_card[loop];
						player_4_assaign = true;
						break;
						
					}
					
				}
				loop++;
			}
		}
		
		
		
		
		
		
		
		if(player_4_assaign == false){
			loop = 0;
			while(loop <= num){//for
				if(aal_card[loop][1] == '1'){
					
					if(aal_card[loop][0] != tram ){
						player_4_card = aal_card[loop];
						player_4_assaign = true;
						break;
						
					}
					
				}
				loop++;
			}
		}
		
		
		
		
		
		
		
		
		if(player_4_assaign == false){
			loop = 0;
			while(loop <= num){//for
				if(aal_card[loop][1] == '9'){
					
					if(aal_card[loop][0] != tram ){
						player_4_card = aal_card[loop];
						player_4_assaign = true;
						break;
						
					}
					
				}
				loop++;
			}
		}
		
		
		
		
		
		
		// When nothing matched, the final entry is played whatever its suit.
		if(player_4_assaign == false){
			player_4_card = aal_card[num];
			player_4_assaign = true;
		}
		
		
		
		
		// Resets the flag and realigns the cards; the paused paths never reach this.
		show_tram_by_player_4 = false;
		card_suffling.allingment();
		
	}//player_4_on_again3
}
