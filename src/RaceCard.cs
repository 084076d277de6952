using System.Collections.Generic;
using UnityEngine;

// A card of the online table: a touch plays it for this device's seat on its turn, when the rules allow it.
public class RaceCard : MonoBehaviour
{
	void OnMouseDown()
	{
		RaceManager rm = RaceManager.Instance;
		if (rm == null || rm.State != RaceManager.RaceState.Playing || rm.State2 != RaceManager.PlayState.GameOn || rm.PlayertoPlay != rm.PlayerSerialNo)
		{
			return;
		}
		if (!Hand(rm.PlayerSerialNo).Contains(gameObject))
		{
			return;
		}
		if (IsLegal(rm.PlayerSerialNo, name))
		{
			Play(rm.PlayerSerialNo, gameObject);
		}
		else
		{
			rm.PlayAudio(GameObject.Find("Main Camera").GetComponent<RaceGui>().Wrong);
		}
	}

	// the cards of a seat: seat 1 holds sorting orders 0-7, seat 2 8-15 and so on
	public static List<GameObject> Hand(int seat)
	{
		List<GameObject> hand = new List<GameObject>();
		foreach (Transform child in GameObject.Find("Play Card").GetComponentsInChildren<Transform>())
		{
			if (child.gameObject.name.Length < 4)
			{
				int order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if (order >= (seat - 1)*8 && order < seat*8)
				{
					hand.Add(child.gameObject);
				}
			}
		}
		return hand;
	}

	static bool Holds(List<GameObject> hand, char suit)
	{
		foreach (GameObject card in hand)
		{
			if (card.name[0] == suit)
			{
				return true;
			}
		}
		return false;
	}

	// follow the led suit; the seat that showed trump plays trump when it cannot follow and holds one
	public static bool IsLegal(int seat, string card)
	{
		RaceManager rm = RaceManager.Instance;
		if (rm.FirstPlayer == seat)
		{
			return true;
		}
		List<GameObject> hand = Hand(seat);
		if (card[0] != rm.CardType && Holds(hand, rm.CardType))
		{
			return false;
		}
		if (rm.ShowTrump && rm.ShowTrumpBy == seat && card[0] != rm.Trump && Holds(hand, rm.Trump))
		{
			return false;
		}
		return true;
	}

	// lays the card on the table at the seat's spot, as seen from this device's seat, and sends it
	public static void Play(int seat, GameObject card)
	{
		RaceManager rm = RaceManager.Instance;
		rm.TempSortOrder = 41 + (seat - rm.FirstPlayer + 4)%4 + rm.NoOfPlay2*4;
		card.GetComponent<SpriteRenderer>().sortingOrder = rm.TempSortOrder;
		if (seat == 1)
		{
			rm.Player1Card = card.name;
		}
		else if (seat == 2)
		{
			rm.Player2Card = card.name;
		}
		else if (seat == 3)
		{
			rm.Player3Card = card.name;
		}
		else if (seat == 4)
		{
			rm.Player4Card = card.name;
		}
		if (rm.FirstPlayer == seat)
		{
			rm.CardType = card.name[0];
		}
		Vector3[] spots = { new Vector3(0.7f, -0.5f, 0), new Vector3(1.4f, 0f, 0), new Vector3(0.7f, 0.5f, 0), new Vector3(0f, 0f, 0) };
		card.transform.position = spots[(seat - rm.PlayerSerialNo + 4)%4];
		rm.Allingment();
		rm.PlayAudio(GameObject.Find("Main Camera").GetComponent<RaceGui>().Play);
		rm.WhichPlayer = seat;
		rm.UpdateSelf(Time.deltaTime, 'p');
		rm.WhichPlayer = 0;
	}
}
