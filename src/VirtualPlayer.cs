using System.Collections.Generic;
using UnityEngine;

// Plays the seats that no friend holds (PlayerNOff) on the host while GameControl.VirtualPlayon is
// set. After a short pause it deals, bids, sets the trump when it won the bid, plays a legal card
// and takes a finished trick, through the same GameControl methods that a player's click reaches.
public static class VirtualPlayer {

	static float waited = 0;

	public static void Play(GameControl GC){
		int seat = 0;
		if (GC.gameState.Equals ("Init") || GC.gameState.Equals ("NextDeal")) {
			seat = GC.CurrentBidder;
		} else if (GC.gameState.Equals ("CallOn")) {
			seat = GC.CurrentCaller;
		} else if (GC.gameState.Equals ("SetTrump")) {
			seat = GC.MaxCaller;
		} else if (GC.gameState.Equals ("GameOn")) {
			seat = GC.PlayertoPlay;
		} else if (GC.gameState.Equals ("Grab")) {
			seat = GC.Player1Off ? 1 : GC.Player2Off ? 2 : GC.Player3Off ? 3 : 4;
		} else if (GC.gameState.Equals ("GameOnTemp") && GC.SeventhPoint) {
			seat = GC.MaxCaller;	// the seventh card's window waits for its bidder alone
		} else if (Answered (GC, 1) && Answered (GC, 2) && Answered (GC, 3) && Answered (GC, 4)) {
			// A window that every friend has answered: a friend who left before his answer leaves a
			// seat that is off and has not answered; the empty seat answers for him.
			for (int i = 4; i >= 1; i--)
				if (IsOff (GC, i) && State (GC, i) == 0)
					seat = i;
		}
		if (!IsOff (GC, seat)) {
			waited = 0;
			return;
		}
		// A finished trick stays on the table for Seconds before an empty seat takes it.
		waited += Time.deltaTime;
		if (waited < (GC.gameState.Equals ("Grab") ? GC.Seconds : 1f))
			return;
		waited = 0;

		if (GC.gameState.Equals ("Init")) {
			GC.NewDeal (seat);
		} else if (GC.gameState.Equals ("NextDeal")) {
			GC.NextDeal ();
		} else if (GC.gameState.Equals ("CallOn")) {
			int points = 0;
			foreach (GameObject card in Hand (seat, 4))
				points += Points (card.name);
			int bid = GC.MaxCall < 16 ? 16 : GC.MaxCall + 1;
			GC.SetBid (seat, bid <= 16 + points ? bid : 1);
		} else if (GC.gameState.Equals ("SetTrump")) {
			// The suit it holds most of among its first four cards: 1 club, 2 diamond, 3 heart, 4 spade.
			string suits = "cdhs";
			int[] count = new int[4];
			foreach (GameObject card in Hand (seat, 4))
				count [suits.IndexOf (card.name [0])]++;
			int best = 0;
			for (int i = 1; i < 4; i++)
				if (count [i] > count [best])
					best = i;
			GC.SetTrumpCard (best + 1);
		} else if (GC.gameState.Equals ("GameOn")) {
			// Follows suit when it can, as Playing allows a person.
			GameObject play = null;
			foreach (GameObject card in Hand (seat, 8)) {
				if (play == null || (GC.FirstPlayer != seat && card.name [0] == GC.CardType && play.name [0] != GC.CardType))
					play = card;
			}
			// With no card left (its seventh card set aside), it shows the trump, as a tap on it would; the card comes back and is played next.
			if (play == null)
				GC.FlipTrumpCard (seat);
			else
				GC.PlayACard (seat, play.name, 41 + (seat - GC.FirstPlayer + 4) % 4 + GC.NoOfPlay2 * 4);
		} else if (GC.gameState.Equals ("Grab")) {
			GC.GrabCard ();
		} else if (GC.gameState.Equals ("InfoWindow")) {
			GC.OkClicked (seat);
		} else if (GC.gameState.Equals ("Abandoned")) {
			GC.AOkClicked (seat);
		} else if (GC.gameState.Equals ("GameOnTemp") && GC.SeventhPoint) {
			GC.SeventhSetMessage (seat);
		} else if (GC.gameState.Equals ("GameOnTemp")) {
			GC.AMOkClicked (seat);
		} else if (GC.gameState.Equals ("MarriageWindow")) {
			GC.MOkClicked (seat);
		} else if (GC.gameState.Equals ("OneBoardFinish")) {
			GC.FOkClicked (seat);
		} else if (GC.gameState.Equals ("GameOver")) {
			GC.QOkClicked (seat);
		} else if (GC.gameState.Equals ("Single")) {
			GC.NoSingleMessage (seat);
		} else if (GC.gameState.Equals ("Single2")) {
			GC.SingleOkMessage (seat);
		}
	}

	static int State(GameControl GC, int seat){
		return seat == 1 ? GC.Player1State : seat == 2 ? GC.Player2State : seat == 3 ? GC.Player3State : GC.Player4State;
	}

	static bool Answered(GameControl GC, int seat){
		return IsOff (GC, seat) || State (GC, seat) == 1;
	}

	static bool IsOff(GameControl GC, int seat){
		return (seat == 1 && GC.Player1Off) || (seat == 2 && GC.Player2Off) || (seat == 3 && GC.Player3Off) || (seat == 4 && GC.Player4Off);
	}

	// The seat's cards still in hand: sorting orders from 8 * (seat - 1), the first count of them.
	static List<GameObject> Hand(int seat, int count){
		List<GameObject> hand = new List<GameObject> ();
		foreach (Transform child in GameObject.Find ("Play Card").GetComponentsInChildren<Transform>()) {
			if (child.gameObject.name.Length < 4) {
				int order = child.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
				if (order >= 8 * (seat - 1) && order < 8 * (seat - 1) + count)
					hand.Add (child.gameObject);
			}
		}
		return hand;
	}

	static int Points(string name){
		if (name [1] == 'j')
			return 3;
		else if (name [1] == '9')
			return 2;
		else if (name [1] == '1')
			return 1;
		return 0;
	}
}
