using UnityEngine;

// On the one device that drives the empty seats (VirtualPlayon), each seat that is off deals, bids,
// sets trump and plays by plain rules, through the same calls and messages as a player's device.
public class VirtualPlay : MonoBehaviour
{
	public float ThinkTime = 1f;
	float mWait = 0f;

	void Update()
	{
		RaceManager rm = RaceManager.Instance;
		int seat = 0;
		if (rm != null && rm.State == RaceManager.RaceState.Playing && rm.VirtualPlayon)
		{
			seat = SeatToAct(rm);
		}
		if (seat == 0)
		{
			mWait = 0f;
			return;
		}
		mWait += Time.deltaTime;
		if (mWait < ThinkTime)
		{
			return;
		}
		mWait = 0f;
		Act(rm, seat);
	}

	// the empty seat whose move the table waits for, or 0
	static int SeatToAct(RaceManager rm)
	{
		int seat = 0;
		if (rm.State2 == RaceManager.PlayState.NewDeal || rm.State2 == RaceManager.PlayState.NextDeal)
		{
			seat = rm.CurrentBidder;
		}
		else if (rm.State2 == RaceManager.PlayState.CallOn)
		{
			seat = rm.CurrentCaller;
		}
		else if (rm.State2 == RaceManager.PlayState.SetTrump)
		{
			seat = rm.MaxCaller;
		}
		else if (rm.State2 == RaceManager.PlayState.GameOn)
		{
			seat = rm.PlayertoPlay;
		}
		bool off = (seat == 1 && rm.Player1Off) || (seat == 2 && rm.Player2Off) || (seat == 3 && rm.Player3Off) || (seat == 4 && rm.Player4Off);
		return off ? seat : 0;
	}

	static void Act(RaceManager rm, int seat)
	{
		if (rm.State2 == RaceManager.PlayState.NewDeal)
		{
			rm.NewDeal();
			rm.StayOnCaller = rm.CurrentBidder;
			rm.UpdateSelf(Time.deltaTime, 'n');
		}
		else if (rm.State2 == RaceManager.PlayState.NextDeal)
		{
			rm.NextDeal();
			rm.UpdateSelf(Time.deltaTime, 'n');
		}
		else if (rm.State2 == RaceManager.PlayState.CallOn)
		{
			// opens the bidding at 16, then passes
			RaceGui.SetBid(seat, rm.MaxCall < 16 ? 16 : 1, 1);
			rm.WhichPlayer = seat;
			rm.UpdateSelf(Time.deltaTime, 'b');
			rm.WhichPlayer = 0;
		}
		else if (rm.State2 == RaceManager.PlayState.SetTrump)
		{
			// the suit it holds most of
			string suits = "cdhs";
			int[] count = new int[4];
			foreach (GameObject card in RaceCard.Hand(seat))
			{
				count[suits.IndexOf(card.name[0])]++;
			}
			int best = 0;
			for (int i = 1; i < 4; i++)
			{
				if (count[i] > count[best])
				{
					best = i;
				}
			}
			rm.Trump = suits[best];
			rm.UpdateSelf(Time.deltaTime, 't');
		}
		else if (rm.State2 == RaceManager.PlayState.GameOn)
		{
			// the first legal card of its hand
			foreach (GameObject card in RaceCard.Hand(seat))
			{
				if (RaceCard.IsLegal(seat, card.name))
				{
					RaceCard.Play(seat, card);
					return;
				}
			}
			// no card to play: it shows the trump, as a tap on the trump card does, and plays next time
			if (!rm.ShowTrump)
			{
				GameObject.Find("Tram Card").GetComponent<TrumpControl>().FlipTrump();
				rm.ShowTrump = true;
				rm.ShowTrumpBy = seat;
				rm.UpdateSelf(Time.deltaTime, 'u');
			}
		}
	}
}
