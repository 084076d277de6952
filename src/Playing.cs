/*
 * Handles clicks on a card sprite for the local seat GC.PSN. A card's SpriteRenderer sortingOrder
 * is its location: seat N's hand covers orders 8*(N-1) to 8*(N-1)+7, and a played card is moved
 * above 40. During "GameOn" a click checks the follow-suit and trump rules against the cards still
 * in the clicker's hand, then either plays the card or sounds GC.Wrong. During "Grab" a click on a
 * played card asks for a grab. On a client the play or grab goes to the server by RPC; on the host
 * it goes straight to GameControl. The first char of a card's name is compared as its suit.
 */
using UnityEngine;

public class Playing : MonoBehaviour {

	public GameControl GC;
	/// <summary>
	/// LegalCheck or TrumpCheck set this to false during a click, and it is reset to true at the
	/// end of each GameOn click so a rejected card does not carry over.
	/// </summary>
	bool Legal = true;

	// Use this for initialization
	void Start () {
		// Start must run before any click, since every check reads the shared turn and suit state
		// from this GameControl.
		GC = GameObject.Find ("GameBoard").GetComponent<GameControl> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnMouseDown() {

		if (GC.gameState.Equals ("GameOn") && GC.PlayertoPlay == GC.PSN) {
			// The leader sets GC.CardType, which is the suit every later player in the trick is
			// checked against.
			if (GC.FirstPlayer == GC.PSN){//是第一个出的
				GC.CardType = name[0];
				Legal = true;
			}else if (GC.CardType == name[0]){//与第一个牌型是同一花色
				Legal = true;
			}else if (GC.PSN == 1){
				LegalCheck(0, GC.CardType);
			}else if (GC.PSN == 2){
				LegalCheck(8, GC.CardType);
			}else if (GC.PSN == 3){
				LegalCheck(16, GC.CardType);
			}else if (GC.PSN == 4){
				LegalCheck(24, GC.CardType);
			}

			// Once this seat has shown trump, a non-trump card is rejected while the hand still
			// holds any trump, whatever the earlier suit check decided.
			if (GC.ShowTrumpBy == GC.PSN && name[0] != GC.Trump){
				if (GC.PSN == 1){
					TrumpCheck(0);
				}else if (GC.PSN == 2){
					TrumpCheck(8);
				}else if (GC.PSN == 3){
					TrumpCheck(16);
				}else if (GC.PSN == 4){
					TrumpCheck(24);
				}
			}
			if (Legal){
				int order = 0;
				order = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				bool isMine = false;
				// Only a card whose order lies inside the clicker's own hand range is played. Its
				// new order is 41 plus the seat's position after the leader, plus 4 per NoOfPlay2.
				// Example: FirstPlayer 3, PSN 1 and NoOfPlay2 2 give 43 + 8 = 51.
				if (GC.PSN == 1 && order >= 0 && order < 8){

					if (GC.FirstPlayer == 1){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 41 + GC.NoOfPlay2*4;
					}else if (GC.FirstPlayer == 4){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 42 + GC.NoOfPlay2*4;
					}else if (GC.FirstPlayer == 3){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 43 + GC.NoOfPlay2*4;
					}else if (GC.FirstPlayer == 2){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 44 + GC.NoOfPlay2*4;
					}
					

					GC.Player1Card = name;
					isMine = true;

				}else if (GC.PSN == 2 && order >= 8 && order < 16){

					if (GC.FirstPlayer == 2){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 41 + GC.NoOfPlay2*4;
					}else if (GC.FirstPlayer == 1){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 42 + GC.NoOfPlay2*4;
					}else if (GC.FirstPlayer == 4){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 43 + GC.NoOfPlay2*4;
					}else if (GC.FirstPlayer == 3){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 44 + GC.NoOfPlay2*4;
					}

					GC.Player2Card = name;
					isMine = true;

				}else if (GC.PSN == 3 && order >= 16 && order < 24){

					if (GC.FirstPlayer == 3){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 41 + GC.NoOfPlay2*4;
					}else if (GC.FirstPlayer == 2){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 42 + GC.NoOfPlay2*4;
					}else if (GC.FirstPlayer == 1){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 43 + GC.NoOfPlay2*4;
					}else if (GC.FirstPlayer == 4){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 44 + GC.NoOfPlay2*4;
					}

					GC.Player3Card = name;
					isMine = true;

				}else if (GC.PSN == 4 && order >= 24 && order < 32){

					if (GC.FirstPlayer == 4){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 41 + GC.NoOfPlay2*4;	
					}else if (GC.FirstPlayer == 3){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 42 + GC.NoOfPlay2*4;
					}else if (GC.FirstPlayer == 2){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 43 + GC.NoOfPlay2*4;
					}else if (GC.FirstPlayer == 1){
						gameObject.GetComponent<SpriteRenderer>().sortingOrder = 44 + GC.NoOfPlay2*4;
					}

					GC.Player4Card = name;
					isMine = true;

				}

				// A click on a card outside the hand range sends nothing. The new order is read
				// back so the server receives the card's table position.
				if (isMine){
					int sortOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					if (Network.isClient){
						GameObject.Find("GameBoard").GetComponent<NetworkView>().RPC("PlayACard", RPCMode.Server, GC.PSN, name, sortOrder);
					}else{
						GC.PlayACard(GC.PSN, name, sortOrder);
					}
				}
			}else {
				GC.PlayAudio (GC.Wrong);
			}
			Legal = true;
		}

		//是否可以抓牌
		if (GC.gameState.Equals ("Grab")) {

			// An order above 40 marks a played card, but order 100 is excluded from grabbing.
			if (gameObject.GetComponent<SpriteRenderer>().sortingOrder > 40 && gameObject.GetComponent<SpriteRenderer>().sortingOrder != 100){
				if (Network.isClient){
					GameObject.Find("GameBoard").GetComponent<NetworkView>().RPC("GrabCard", RPCMode.Server);
				}else{
					GC.GrabCard();
				}
			}
		}
	}

	/// <summary>
	/// Sets Legal to false when any card in the range [BottomNumber, BottomNumber+8) has suit
	/// cardshape. The name length filter skips the "Play Card" parent, which
	/// GetComponentsInChildren also returns.
	/// </summary>
	void LegalCheck(int BottomNumber, char cardshape){

		int nowOrder;
		Transform[] cardsInTable = GameObject.Find ("Play Card").GetComponentsInChildren<Transform> ();
		foreach (Transform one in cardsInTable) {
			if (one.gameObject.name.Length < 4){
				nowOrder = one.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
				if (nowOrder >= BottomNumber && nowOrder < BottomNumber + 8 && one.gameObject.name[0] == cardshape){
					Legal = false;
					return;
				}
			}
		}
		return;
	}

	/// <summary>
	/// Runs the same scan as LegalCheck but matches GC.Trump, so the check fails whenever the hand
	/// still holds a trump.
	/// </summary>
	void TrumpCheck(int BottomNumber){
		int nowOrder;
		Transform[] cardsInTable = GameObject.Find ("Play Card").GetComponentsInChildren<Transform> ();
		foreach (Transform one in cardsInTable) {
			if (one.gameObject.name.Length < 4){
				nowOrder = one.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
				if (nowOrder >= BottomNumber && nowOrder < BottomNumber + 8 && one.gameObject.name[0] == GC.Trump){
					Legal = false;
					return;
				}
			}
		}
		return;
	}
}
