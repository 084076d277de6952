/*
 * Lets the player whose turn it is ask to reveal the trump, and shows the revealed trump face. A
 * click counts only in "GameOn", before trump is shown and outside a single-hand game. A leader is
 * allowed only with an empty hand range; a follower is allowed only with no card of the led suit.
 * An allowed request goes to the server by RPC on a client, or straight to
 * GameControl.FlipTrumpCard on the host. FlipTrump picks one of four face sprites from GC.Trump.
 */
using UnityEngine;

public class TrumpCard : MonoBehaviour {
	
	public Sprite backsprite;
	public Sprite spriteImage1;
	public Sprite spriteImage2;
	public Sprite spriteImage3;
	public Sprite spriteImage4;

	public GameControl GC;

	/// <summary>
	/// Reset to true after every qualifying click; NoCardCheck can set it either way.
	/// </summary>
	bool Legal = true;

	// Use this for initialization
	void Start () {
		GC = GameObject.Find("GameBoard").GetComponent<GameControl>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnMouseDown() {
		
		if (GC.ShowTrump == false && GC.gameState.Equals ("GameOn") && !GC.SingleHand && GC.PlayertoPlay == GC.PSN) {
			if (GC.FirstPlayer == GC.PSN){	//是第一个出的
				// Starts false, so a leader is allowed only if NoCardCheck finds no card left in
				// the hand.
				Legal = false;
				if (GC.PSN == 1){
					NoCardCheck(0);
				}else if (GC.PSN == 2){
					NoCardCheck(8);
				}else if (GC.PSN == 3){
					NoCardCheck(16);
				}else if (GC.PSN == 4){
					NoCardCheck(24);
				}
			}else if (GC.PSN == 1){
				// A follower stays legal unless LegalCheck finds a card of GC.CardType in their
				// range.
				LegalCheck(0);
			}else if (GC.PSN == 2){
				LegalCheck(8);
			}else if (GC.PSN == 3){
				LegalCheck(16);
			}else if (GC.PSN == 4){
				LegalCheck(24);
			}

			if (Legal){
				if (Network.isClient){
					GameObject.Find("GameBoard").GetComponent<NetworkView>().RPC("FlipTrumpCard", RPCMode.Server, GC.PSN);
				}else{
					GC.FlipTrumpCard(GC.PSN);
				}
			}else {
				GC.PlayAudio (GC.Wrong);
			}
			Legal = true;
		}
	}

	void LegalCheck(int BottomNumber){

		int nowOrder;
		Transform[] cardsInTable = GameObject.Find ("Play Card").GetComponentsInChildren<Transform> ();
		foreach (Transform one in cardsInTable) {
			if (one.gameObject.name.Length < 4){
				nowOrder = one.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
				if (nowOrder >= BottomNumber && nowOrder < BottomNumber + 8 && one.gameObject.name[0] == GC.CardType){
					Legal = false;
					return;
				}
			}
		}
		return;
	}

	/// <summary>
	/// Scans the range [BottomNumber, BottomNumber+8) and sets Legal to true only when no
	/// short-named card lies in it. The name length filter skips the "Play Card" parent.
	/// </summary>
	void NoCardCheck(int BottomNumber){

		int nowOrder;
		Transform[] cardsInTable = GameObject.Find ("Play Card").GetComponentsInChildren<Transform> ();
		foreach (Transform one in cardsInTable) {
			if (one.gameObject.name.Length < 4){
				nowOrder = one.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
				if (nowOrder >= BottomNumber && nowOrder < BottomNumber + 8){
					Legal = false;
					return;
				}
			}
		}
		Legal = true;
		return;
	}

	/// <summary>
	/// Maps the trump chars 'c', 'd', 'h' and 's' to spriteImage1 through spriteImage4. Any other
	/// value except '7' leaves the sprite unchanged.
	/// </summary>
	public void FlipTrump(){
		//Seventh card name GC.SeventhName 为第七张牌的名字
		if (GC.Trump == 'c'){
			GetComponent<SpriteRenderer>().sprite = spriteImage1;
		}else if (GC.Trump == 'd'){
			GetComponent<SpriteRenderer>().sprite = spriteImage2;
		}else if (GC.Trump == 'h'){
			GetComponent<SpriteRenderer>().sprite = spriteImage3;
		}else if (GC.Trump == 's'){
			GetComponent<SpriteRenderer>().sprite = spriteImage4;
		}else if (GC.Trump == '7'){
			if (GC.SeventhName[0] == 'c') {
				GetComponent<SpriteRenderer>().sprite = spriteImage1;
				GC.Trump = 'c';
			}else if (GC.SeventhName[0] == 'd') {
				GetComponent<SpriteRenderer>().sprite = spriteImage2;
				GC.Trump = 'd';
			}else if (GC.SeventhName[0] == 'h') {
				GetComponent<SpriteRenderer>().sprite = spriteImage3;
				GC.Trump = 'h';
			}else if (GC.SeventhName[0] == 's') {
				GetComponent<SpriteRenderer>().sprite = spriteImage4;
				GC.Trump = 's';
			}
			// Puts the seventh card at order 6, 14, 22 or 30, which is bottom+6 inside MaxCaller's
			// hand range, so the range scans count it as held again.
			if (GC.MaxCaller == 1){
				GameObject.Find(GC.SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 6;
			}else if(GC.MaxCaller == 2){
				GameObject.Find(GC.SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 14;
			}else if (GC.MaxCaller == 3){
				GameObject.Find(GC.SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 22;
			}else if (GC.MaxCaller == 4){
				GameObject.Find(GC.SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 30;
			}
		}
	}
}
