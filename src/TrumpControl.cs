/*
 * Handles a click on the face-down trump card. When trump is still hidden, the game is on, it is
 * not a single hand and it is the local player's turn, the click checks whether the reveal is
 * allowed. If it is, the card shows the trump suit and RaceManager records who revealed it. The
 * click only sets a flag; the next Update in the Playing state sends the reveal through
 * RaceManager. Both checks find a seat's cards by SpriteRenderer sortingOrder, where seat n holds
 * orders 8(n-1) to 8(n-1)+7.
 */
using UnityEngine;

public class TrumpControl : MonoBehaviour {
	public Sprite backsprite;
	public Sprite spriteImage1;
	public Sprite spriteImage2;
	public Sprite spriteImage3;
	public Sprite spriteImage4;
	/// <summary>
	/// Set by OnMouseDown and cleared by Update, so the reveal update is sent once per reveal.
	/// </summary>
	bool SendShowTrumpMsg = false;
	/// <summary>
	/// LegalCheck can only clear this, so it must start each click as true.
	/// </summary>
	private bool Legal = true;       // check if the play is legal
	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {
//send starting game playing to server
		if (RaceManager.Instance != null)
		{
			if((RaceManager.Instance.State ==  RaceManager.RaceState.Playing) && SendShowTrumpMsg)
			{
				// Passes 'u' to RaceManager to announce the reveal.
				RaceManager.Instance.UpdateSelf(Time.deltaTime, 'u');
				SendShowTrumpMsg = false;
			}
		}
	}

	void OnMouseDown () {
		if(!RaceManager.Instance.ShowTrump  && RaceManager.Instance.State2 == RaceManager.PlayState.GameOn && !RaceManager.Instance.SingleHand && RaceManager.Instance.PlayertoPlay == RaceManager.Instance.PlayerSerialNo)
		{
			if(RaceManager.Instance.FirstPlayer == RaceManager.Instance.PlayerSerialNo)  // first play
			{
				// The leader's check starts as illegal; NoCardCheck sets it true only if the seat
				// holds no cards.
				Legal = false;
				// Each seat maps to the lowest sortingOrder of its range; for example, player 3
				// checks orders 16 to 23.
				if(RaceManager.Instance.PlayerSerialNo == 1)
					NoCardCheck(0);
				else if(RaceManager.Instance.PlayerSerialNo == 2)
					NoCardCheck(8);
				else if(RaceManager.Instance.PlayerSerialNo == 3)
					NoCardCheck(16);
				else if(RaceManager.Instance.PlayerSerialNo == 4)
					NoCardCheck(24);
			}
			else                          // not first play
			{
				// A follower may reveal only when the seat holds no card of the led suit,
				// CardType.
				if(RaceManager.Instance.PlayerSerialNo == 1)
					LegalCheck(0);
				else if(RaceManager.Instance.PlayerSerialNo == 2)
					LegalCheck(8);
				else if(RaceManager.Instance.PlayerSerialNo == 3)
					LegalCheck(16);
				else if(RaceManager.Instance.PlayerSerialNo == 4)
					LegalCheck(24);
			}
			if(Legal)
			{
				FlipTrump();
				RaceManager.Instance.ShowTrump = true;
				RaceManager.Instance.ShowTrumpBy = RaceManager.Instance.PlayerSerialNo;
				SendShowTrumpMsg = true;
			}
			else
			{
				RaceGui script = GameObject.Find("Main Camera").GetComponent<RaceGui>();
				AudioClip ac =  script.Wrong;
				RaceManager.Instance.PlayAudio(ac);
			}
			// Reset here because LegalCheck never sets it back to true.
			Legal = true;
		}
	}

//check the player's seat for a card of the led type
	void LegalCheck(int BottomNumber)
	{
		int cardorder;

		Transform[] cardsInTable = GameObject.Find("Play Card").GetComponentsInChildren<Transform>();
		foreach(Transform child in cardsInTable)
		{
			// Only children with names shorter than four characters are treated as cards; their
			// first character is the suit letter compared below.
			if(child.gameObject.name.Length < 4)
			{
				cardorder = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				// With BottomNumber 8, orders 8 to 15 are accepted.
				if(cardorder >= BottomNumber && cardorder < (BottomNumber + 8))
				{
					if(child.gameObject.name[0] == RaceManager.Instance.CardType)   // found a card of the led type
					{
						Legal = false;
						return;					             // no need to check any further
					}
					
				}
			}
		}
		return;
	}

//check the player's seat for any card
	void NoCardCheck(int BottomNumber)
	{
		int cardorder;
		
		Transform[] cardsInTable = GameObject.Find("Play Card").GetComponentsInChildren<Transform>();
		foreach(Transform child in cardsInTable)
		{
			if(child.gameObject.name.Length < 4)
			{
				cardorder = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if(cardorder >= BottomNumber && cardorder < (BottomNumber + 8))
				{
						Legal = false;
						return;					             // no need to check any further
				}
			}
		}
		Legal = true;
		return;
	}

//Flip trump
	public void FlipTrump (){
		// The suit letters c, d, h and s select spriteImage1 to spriteImage4 in that order.
		if (RaceManager.Instance.Trump == 'c') {
			GetComponent<SpriteRenderer>().sprite = spriteImage1;
		} else if (RaceManager.Instance.Trump == 'd') {
			GetComponent<SpriteRenderer>().sprite = spriteImage2;
		}else if (RaceManager.Instance.Trump == 'h') {
			GetComponent<SpriteRenderer>().sprite = spriteImage3;
		}else if (RaceManager.Instance.Trump == 's') {
			GetComponent<SpriteRenderer>().sprite = spriteImage4;
		}
		else if(RaceManager.Instance.Trump == '7')   // 7 of trump
		{
			// For '7', the suit comes from the first character of SeventhName and is written back
			// to Trump, so later checks see a real suit letter.
			if(RaceManager.Instance.SeventhName[0] == 'c') 
			{
				GetComponent<SpriteRenderer>().sprite = spriteImage1;
				RaceManager.Instance.Trump = 'c';
			} else if(RaceManager.Instance.SeventhName[0] == 'd') 
			{
				GetComponent<SpriteRenderer>().sprite = spriteImage2;
				RaceManager.Instance.Trump = 'd';
			}else if(RaceManager.Instance.SeventhName[0] == 'h') 
			{
				GetComponent<SpriteRenderer>().sprite = spriteImage3;
				RaceManager.Instance.Trump = 'h';
			}else if(RaceManager.Instance.SeventhName[0] == 's') 
			{
				GetComponent<SpriteRenderer>().sprite = spriteImage4;
				RaceManager.Instance.Trump = 's';
			}
			// Moves the seventh card to order 6 + 8(MaxCaller-1), which is inside the caller's
			// seat range, so the hand checks count it; for example, MaxCaller 2 gives 14, within 8
			// to 15.
			if(RaceManager.Instance.MaxCaller == 1)
			{
				GameObject.Find(RaceManager.Instance.SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 6;   // player 1 zero to five
			}
			else if(RaceManager.Instance.MaxCaller == 2)
			{
				GameObject.Find(RaceManager.Instance.SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 14;
			}
			else if(RaceManager.Instance.MaxCaller == 3)
			{
				GameObject.Find(RaceManager.Instance.SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 22;
			}
			else if(RaceManager.Instance.MaxCaller == 4)
			{
				GameObject.Find(RaceManager.Instance.SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 30;
			}
		}
	}
}
