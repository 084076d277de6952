/*
 * Runs a four-seat, two-team trick-taking card game and keeps machines in step over Unity's legacy
 * NetworkView. [RPC] methods check gameState and update shared fields; on the server they also set
 * a marker state. OnSerializeNetworkView then sends an opcode and payload for that marker and
 * advances the server, while receivers replay the same methods. Where a card lies is stored in its
 * sortingOrder: 0–7, 8–15, 16–23 and 24–31 are seats 1–4, 100 is the set-aside seventh card, and
 * above 40 is a card on the table. Dialogs close through per-seat acknowledgement flags, and the
 * AlreadyGrab latch lets one guarded action through per state.
 */
using UnityEngine;

public class GameControl : MonoBehaviour {

	/// <summary>
	/// Drives the whole flow by string comparison. Stable states such as CallOn, InfoWindow,
	/// GameOn, Grab, Single, Abandoned and GameOver are what the RPC guards test. The *WasSet and
	/// *Clicked values are one-shot markers that only the writing branch of OnSerializeNetworkView
	/// consumes. A misspelt value matches no branch, and the game stays in it.
	/// </summary>
	public string gameState = "Init";
	/// <summary>
	/// Seat (1–4) holding the highest bid, 0 before any bid. WinLoseCheck, GameAlreadyFinish and
	/// PointForMarriage count odd seats for team 1 and even seats for team 2, so only the parity
	/// matters there.
	/// </summary>
	public int MaxCaller = 0;
	/// <summary>
	/// Highest bid so far. CommonInit resets it to 15, and SetBid treats any bid at or above it as
	/// a raise. During play it is the target the bidding team must reach, and PointForMarriage can
	/// move it by 4 within 16–28.
	/// </summary>
	public int MaxCall = 15;
	/// <summary>
	/// Seat the bidding keeps returning to. In SetBid, a raise by any other seat hands the turn
	/// back to this seat. When this seat itself passes, the role moves to the next seat that has
	/// not passed.
	/// </summary>
	public int StayOnCaller = 1;
	/// <summary>
	/// Seat that starts the board. StartFromBegin rotates it 1→2→3→4→1, CallFinishCheck counts
	/// passes from it, and LegalPlayCheck gives it the first lead.
	/// </summary>
	public int CurrentBidder = 1;
	/// <summary>
	/// Seat whose turn it is to call, chosen by SetBid after every call.
	/// </summary>
	public int CurrentCaller = 1;
	/// <summary>
	/// Last call of each seat. SetBid and CallFinishCheck treat 1 as a pass and 0 as not yet
	/// called; any other value is a real bid.
	/// </summary>
	public int Player1Call = 0;
	public int Player2Call = 0;
	public int Player3Call = 0;
	public int Player4Call = 0;
	/// <summary>
	/// Number of non-raising calls so far. From 3 upward, CallFinishCheck decides between ending
	/// the bidding and abandoning the board.
	/// </summary>
	public int NoOfPlayerCall = 0;
	/// <summary>
	/// Acknowledgement flags for the shared OK dialogs; 1 means that seat has pressed OK. The
	/// acknowledgement branches in OnSerializeNetworkView force seats marked Off to 1, and
	/// PlayerStateInit clears all four before the next dialog.
	/// </summary>
	public int Player1State = 0;
	public int Player2State = 0;
	public int Player3State = 0;
	public int Player4State = 0;
	/// <summary>
	/// Trump as a suit letter matching the first character of card names ('c', 'd', 'h', 's'), '7'
	/// when the trump is the set-aside seventh card, and '0' while unset. LegalPlayCheck swaps '7'
	/// for SeventhName[0] when it needs the actual suit.
	/// </summary>
	public char Trump = '0';
	/// <summary>
	/// Set by SetDouble, SetReDouble and SetFullSet on the server and by opcodes 4–6 on receivers.
	/// The seat numbers in DoubleP, ReDoubleP and FullSetP decide in WinLoseCheck which team gains
	/// or loses the extra points.
	/// </summary>
	public bool Double = false;
	public bool ReDouble = false;
	public bool FullSet = false;
	public int DoubleP = 0;
	public int ReDoubleP = 0;
	public int FullSetP = 0;
	/// <summary>
	/// Name of the card object taken out of the bidder's hand in seventh-card mode; its first
	/// character is that card's suit. SingleMessage finds the object again by this name.
	/// </summary>
	public string SeventhName = string.Empty;
	/// <summary>
	/// True when the bidder still holds a j, 9 or '1' card of the set-aside card's suit, as found
	/// by SeventhPointCheck.
	/// </summary>
	public bool SeventhPoint = false;
	/// <summary>
	/// Text shown with the Abandoned state; CallFinishCheck and LegalPlayCheck fill it.
	/// </summary>
	public string LegalErrorMsg = string.Empty;
	/// <summary>
	/// PlayertoPlay is the seat due to play next. FirstPlayer is the seat that led the current
	/// trick and, after HighCardCheck, the seat that won it.
	/// </summary>
	public int PlayertoPlay = 1;
	public int FirstPlayer = 1;
	/// <summary>
	/// Suit letter of the card led in the current trick, set by PlayACard and by opcode 11 when the
	/// sender is FirstPlayer.
	/// </summary>
	public char CardType = '0';
	/// <summary>
	/// Name of the card each seat put on the table this trick: a suit letter, then a rank
	/// character, then a third character only when the rank character is '1'. "xx" is the empty
	/// placeholder, which ValueAssaign and PointControl score as 0.
	/// </summary>
	public string Player1Card = "xx";
	public string Player2Card = "xx";
	public string Player3Card = "xx";
	public string Player4Card = "xx";
	/// <summary>
	/// Sorting order for each of the 32 card objects, in the order GetComponentsInChildren lists
	/// them under "Play Card". The server shuffles it in NewDeal and sends it as opcode 1. Every
	/// machine then applies cardno[i] to the i-th card, so the child order must be identical
	/// everywhere for the hands to match.
	/// </summary>
	public int[] cardno = new int[32];
	public int TempSortOrder = 0;
	/// <summary>
	/// NoOfPlay counts cards on the table in the current trick and is reset by GrabCard. NoOfPlay2
	/// counts finished tricks; a board ends when it passes 7, that is after all 8 tricks of the 32
	/// cards.
	/// </summary>
	public int NoOfPlay = 0;
	public int NoOfPlay2 = 0;
	/// <summary>
	/// ShowTrump becomes true once FlipTrumpCard reveals the trump. Until then HighCardCheck
	/// ignores trumps, and GameAlreadyFinish skips its trump-dependent endings.
	/// </summary>
	public bool ShowTrump = false;
	public int ShowTrumpBy = 0;
	/// <summary>
	/// Seat found by MarriageCheck holding the trump king and queen together, or 0 when there is
	/// none.
	/// </summary>
	public int MarriagePlayer = 0;
	public bool Marriage = false;
	/// <summary>
	/// Card points won on the current board, summed by PointControl. With the values it uses, a
	/// full deck is worth 28.
	/// </summary>
	public int Team1Point = 0;
	public int Team2Point = 0;
	/// <summary>
	/// Running match scores across boards. WinLoseCheck changes them, PointCardControl draws them,
	/// and GameOverCheck ends the match when one passes +5 or drops below -5.
	/// </summary>
	public int Team1Score = 0;
	public int Team2Score = 0;
	/// <summary>
	/// Scratch payload that an RPC on the server fills before setting a marker state, so that the
	/// writing branch of OnSerializeNetworkView can send it. tempc holds up to three characters of
	/// a card name.
	/// </summary>
	public char[] tempc = new char[3];
	public int temp1 = 0;
	public int temp2 = 0;
	public int WindowClickCount = 0;
	/// <summary>
	/// This machine's seat, 1–4. The starting value 100 matches none of the seat tests, so no hand
	/// is laid out until it is set.
	/// </summary>
	public int PSN = 100;
	/// <summary>
	/// Seats with no connected human. Only seats 2–4 are sent over the network, in opcodes 1 and
	/// 22, where 1 means online. Offline seats count as already acknowledged in every OK dialog.
	/// </summary>
	public bool Player1Off = false;
	public bool Player2Off = true;
	public bool Player3Off = true;
	public bool Player4Off = true;
	/// <summary>
	/// Recomputed every frame on the server: true while fewer than three clients are connected.
	/// </summary>
	public bool VirtualPlayon = true;
	public float Seconds = 2;
	public string CallMessage = string.Empty;
	/// <summary>
	/// Marks that this machine's seat pressed OK on the info window. OkClicked sets it for seat 1
	/// and opcode 7 sets it for the seat matching PSN. It is cleared when a double, redouble or
	/// full set reopens the window.
	/// </summary>
	public bool OKPressed = false;
	/// <summary>
	/// Seat sent with every acknowledgement opcode, so receivers can mark the same flag.
	/// </summary>
	public int WhoClickOk = 0;
	public int VolumnControl = 1;
	public bool PlaySound = true;
	/// <summary>
	/// SingleHand is set when SingleHandPlayer declares to play alone. The partner is then skipped
	/// and tricks close at three cards. PointGet records that the lone player lost a trick, which
	/// ends the board as a loss.
	/// </summary>
	public bool SingleHand = false;
	public int SingleHandPlayer = 0;
	public bool PointGet = false;
	/// <summary>
	/// Faces used by PointCardControl to show the match score: hearts and spades for team 1,
	/// diamonds and clubs for team 2, and BackCard for the covering card.
	/// </summary>
	public Sprite ClubCard = null;
	public Sprite DiamondCard = null;
	public Sprite HeartCard = null;
	public Sprite SpadeCard = null;
	public Sprite BackCard = null;
	/// <summary>
	/// GameOver and Winteam are set by GameOverCheck and cleared only by Initialize.
	/// </summary>
	bool GameOver = false;
	public int Winteam = 0;
	/// <summary>
	/// Texture of the set-aside seventh card, captured by SeventhPointCheck before the card object
	/// is moved away.
	/// </summary>
	public Texture2D SevenCardTexture;

	public AudioClip Deal;
	public AudioClip Play;
	public AudioClip Grab;
	public AudioClip Clap;
	public AudioClip NoClap;
	public AudioClip MarriageC;
	public AudioClip Wrong;
	public AudioClip Lose;
	public AudioClip Win;
	/// <summary>
	/// State to return to after a name or online-status broadcast. SetName saves it, and the
	/// writing branches for opcodes 21 and 22 restore it once the data is sent.
	/// </summary>
	public string temps = string.Empty;

	/// <summary>
	/// One-shot latch for user actions. Each guarded RPC proceeds only when the latch is false and
	/// its expected state is current, and then sets it. Repeated clicks or a duplicate RPC arriving
	/// before the next sync are therefore ignored. The serializer and the receiving branches clear
	/// it once the step is handled.
	/// </summary>
	public bool AlreadyGrab = false;

	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so 0 is treated as never stored. The
		// setting then becomes 1, the only value PlayAudio plays sound for, and is saved back.
		VolumnControl = PlayerPrefs.GetInt ("Volumn_Control");
		if (VolumnControl == 0) {
			VolumnControl = 1;
			PlayerPrefs.SetInt ("Volumn_Control", VolumnControl);
		}
	}

	/// <summary>
	/// Only the server decides whether simulated seats are needed. With three or more client
	/// connections, VirtualPlayer.Play is not called; otherwise it is handed this component once
	/// per frame.
	/// </summary>
	void Update () {
		if (Network.isServer) {
			if (Network.connections.Length >= 3)
			{
				VirtualPlayon = false;
			}
			else{
				VirtualPlayon = true;
			}
			if (VirtualPlayon)
				VirtualPlayer.Play (this);
		}
	}

	/// <summary>
	/// Carries the whole game protocol. The writing side emits an int opcode for the pending
	/// marker, then its payload, then moves its own gameState on so the marker is sent once. The
	/// reading side must read the payload in exactly the same order and types, or every later value
	/// is misread. With no marker pending, opcode 0 is written, and the reader has no branch for
	/// it.
	/// </summary>
	void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info){
		int temp = 0;
		if (stream.isWriting) {
			// Opcode 1, a new deal: the 32 shuffled sorting orders, then the seat the bidding
			// starts from, then the flags for seats 2–4 as 1 (online) or 0 (off).
			if (gameState.Equals ("NewDealClick")) {
				temp = 1;
				stream.Serialize (ref temp);
				for (int i = 0; i < 32; i++) {
					temp = cardno [i];
					stream.Serialize (ref temp);
				}
				temp = StayOnCaller;
				stream.Serialize (ref temp);
				if(Player2Off)
					temp = 0;
				else
					temp = 1;
				stream.Serialize (ref temp);
				if(Player3Off)
					temp = 0;
				else
					temp = 1;
				stream.Serialize (ref temp);
				if(Player4Off)
					temp = 0;
				else
					temp = 1;
				stream.Serialize (ref temp);
				gameState =  "CallOn";

			}
			else if (gameState.Equals ("SomeoneCall")) {
				temp = 2;
				stream.Serialize(ref temp);
				temp = temp1;
				stream.Serialize(ref temp);
				temp = temp2;
				stream.Serialize(ref temp);
				gameState =  "CallOn";
				if (NoOfPlayerCall >= 3) {
					CallFinishCheck ();
				}
			}
			else if (gameState.Equals ("TrumpCardSet")) {
				temp = 3;
				stream.Serialize(ref temp);
				char tmp = Trump;
				stream.Serialize(ref tmp);
				gameState =  "InfoWindow";
				PlayerStateInit ();
			}
			else if (gameState.Equals ("DoubleWasSet")) {
				temp = 4;
				stream.Serialize (ref temp);
				temp = DoubleP;
				stream.Serialize (ref temp);
				gameState =  "InfoWindow";
				OKPressed = false;
				PlayerStateInit ();
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("ReDoubleWasSet")) {
				temp = 5;
				stream.Serialize (ref temp);
				temp = ReDoubleP;
				stream.Serialize (ref temp);
				gameState =  "InfoWindow";
				OKPressed = false;
				PlayerStateInit ();
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("FullWasSet")) {
				temp = 6;
				stream.Serialize (ref temp);
				temp = FullSetP;
				stream.Serialize (ref temp);
				gameState =  "InfoWindow";
				OKPressed = false;
				PlayerStateInit ();
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("OkWasClicked")) {
				temp = 7;
				stream.Serialize(ref temp);
				temp = WhoClickOk;
				stream.Serialize(ref temp);
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					gameState =  "NextDeal";
					PlayerStateInit ();
				}
				else{
					gameState =  "InfoWindow";
				}
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("NextDealClick")) {
				temp = 8;
				stream.Serialize(ref temp);
				PlayerStateInit ();
				if (Trump == '7') {
					gameState = "GameOnTemp";
					SeventhPointCheck ();
					Allingment ();
				}
				else {
					gameState = "GameOnTemp2";
					LegalPlayCheck ();
				}
			}
			else if (gameState.Equals ("SevenWasSet")) {
				temp = 9;
				stream.Serialize (ref temp);
				PlayerStateInit ();
				gameState = "GameOnTemp2";
				LegalPlayCheck ();
			}
			else if (gameState.Equals ("AOkWasClicked")) {
				temp = 10;
				stream.Serialize(ref temp);
				temp = WhoClickOk;
				stream.Serialize(ref temp);
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					gameState =  "Init";
					StartFromBegin ();
				}
				else{
					gameState =  "Abandoned";
				}
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("CardWasPlayed")) {
				temp = 11;
				stream.Serialize(ref temp);
				temp = temp1;
				stream.Serialize(ref temp);
				temp = temp2;
				stream.Serialize(ref temp);
				char tem1 = tempc [0];
				stream.Serialize(ref tem1);
				tem1 = tempc [1];
				stream.Serialize(ref tem1);
				if(tem1 == '1'){
					tem1 = tempc [2];
					stream.Serialize (ref tem1);
				}
				gameState =  "GameOn";
				// A trick is full at four cards, or at three in single-hand play because the lone
				// player's partner is skipped.
				if (NoOfPlay == 4) {
					gameState = "Grab";AlreadyGrab = false;
				} else if (SingleHand && NoOfPlay >= 3) {
					gameState = "Grab"; AlreadyGrab = false;
				}
			}
			else if (gameState.Equals ("GrabClicked")) {
				temp = 12;
				stream.Serialize (ref temp);
				gameState = "GameOn";
				if (SingleHand && FirstPlayer != SingleHandPlayer) {
					PlaySound = true;PointGet = true;
					PlayerStateInit ();
					WinLoseCheck ();
					gameState = "OneBoardFinish";
				}
				else if (NoOfPlay2 > 7) {
					PlaySound = true;
					PlayerStateInit ();
					WinLoseCheck ();
					gameState = "OneBoardFinish";
				}
				else if (GameAlreadyFinish ()) {
					PlaySound = true;
					PlayerStateInit ();
					WinLoseCheck ();
					gameState = "OneBoardFinish";
				}
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("FlipTrumpClicked")) {
				temp = 13;
				stream.Serialize (ref temp);
				temp = temp1;
				stream.Serialize (ref temp);
				PlayerStateInit ();
				MarriageCheck ();
				Allingment ();
				if (Marriage) {
					gameState = "MarriageWindow";
				} else {
					gameState = "GameOn";
				}
			}
			else if (gameState.Equals ("MOkWasClicked")) {
				temp = 14;
				stream.Serialize(ref temp);
				temp = WhoClickOk;
				stream.Serialize(ref temp);
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					gameState =  "GameOn";
					PlayerStateInit ();
				}
				else{
					gameState =  "MarriageWindow";
				}
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("FOkWasClicked")) {
				temp = 15;
				stream.Serialize(ref temp);
				temp = WhoClickOk;  
				stream.Serialize(ref temp);
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					PointCardControl ();
					GameOverCheck ();
					PlayerStateInit ();
					if (GameOver) {
						gameState = "GameOver";
					} else {
						gameState = "Init";
						StartFromBegin ();
					}
				}
				else{
					gameState =  "OneBoardFinish";
				}
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("QOkWasClicked")) {
				temp = 16;
				stream.Serialize(ref temp);
				temp = WhoClickOk;  
				stream.Serialize(ref temp);
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					Initialize ();
					gameState =  "Init";
				}
				else{
					gameState =  "GameOver";
				}
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("AMOkWasClicked")) {
				temp = 17;
				stream.Serialize(ref temp);
				temp = WhoClickOk;  
				stream.Serialize(ref temp);
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					gameState =  "Init";
					StartFromBegin ();
				}
				else{
					gameState =  "GameOnTemp";
				}
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("SingleMessageClicked")) {
				temp = 18;
				stream.Serialize (ref temp);
				temp = temp1;  
				stream.Serialize(ref temp);
				gameState = "Single2";
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("NoSingleMessageClicked")) {
				temp = 19;
				stream.Serialize (ref temp);
				temp = WhoClickOk;  
				stream.Serialize(ref temp);
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					PlayerStateInit();
					gameState = "GameOn";
				}
				else{
					gameState =  "Single";
				}
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("SingleOkMessageClicked")) {
				temp = 20;
				stream.Serialize (ref temp);
				temp = WhoClickOk;  
				stream.Serialize(ref temp);
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					PlayerStateInit();
					gameState = "GameOn";
				}
				else{
					gameState =  "Single2";
				}
				AlreadyGrab = false;
			}
			else if (gameState.Equals ("NameWasSet")) {
				temp = 21;
				stream.Serialize(ref temp);
				char tempch = '0';
				Gui1 g = GameObject.Find ("GameBoard").GetComponent<Gui1> ();
				temp = g.Player1Name.Length;stream.Serialize(ref temp);
				for(int t=0;t<temp;t++){
					tempch = g.Player1Name[t];
					stream.Serialize(ref tempch);
				}
				temp = g.Player2Name.Length;stream.Serialize(ref temp);
				for(int t=0;t<temp;t++){
					tempch = g.Player2Name[t];
					stream.Serialize(ref tempch);
				}
				temp = g.Player3Name.Length;stream.Serialize(ref temp);
				for(int t=0;t<temp;t++){
					tempch = g.Player3Name[t];
					stream.Serialize(ref tempch);
				}
				temp = g.Player4Name.Length;stream.Serialize(ref temp);
				for(int t=0;t<temp;t++){
					tempch = g.Player4Name[t];
					stream.Serialize(ref tempch);
				}
				// Resume whatever state was current before SetName interrupted it.
				gameState = temps;
			}
			else if (gameState.Equals ("OffMessage")) {
				temp = 22;
				stream.Serialize(ref temp);
				if(Player2Off)
					temp = 0;
				else
					temp = 1;
				stream.Serialize (ref temp);
				if(Player3Off)
					temp = 0;
				else
					temp = 1;
				stream.Serialize (ref temp);
				if(Player4Off)
					temp = 0;
				else
					temp = 1;
				stream.Serialize (ref temp);
				gameState = temps;
			}
			else{
				stream.Serialize (ref temp);
			}
		}
		// Reading side: one opcode per sync, followed by exactly the payload that its writing
		// branch produced.
		if(stream.isReading) {
			stream.Serialize (ref temp);
			if (temp == 1) {
				for (int i = 0; i < 32; i++) {
					stream.Serialize (ref temp);
					cardno [i] = temp;
				}
				stream.Serialize (ref temp);
				StayOnCaller = temp;
				stream.Serialize (ref temp);
				if(temp == 0)
					Player2Off = true;
				else
					Player2Off = false;
				stream.Serialize (ref temp);
				if(temp == 0)
					Player3Off = true;
				else
					Player3Off = false;
				stream.Serialize (ref temp);
				if(temp == 0)
					Player4Off = true;
				else
					Player4Off = false;
				// Network.isServer is false here, so NewDeal uses the received cardno instead of
				// reshuffling and sets no marker.
				NewDeal (StayOnCaller);
				gameState =  "CallOn";
			}
			else if (temp == 2) {
				stream.Serialize(ref temp);
				temp1 = temp;
				stream.Serialize(ref temp);
				temp2 = temp;
				// Replays the call; SetBid sets a marker only on the server.
				SetBid (temp1, temp2);
				if (NoOfPlayerCall >= 3) {
					CallFinishCheck ();
				}
			}
			else if (temp == 3) {
				char tmp = '0';
				stream.Serialize(ref tmp);
				Trump = tmp;
				gameState =  "InfoWindow";
				PlayerStateInit ();
			}
			else if (temp == 4) {
				stream.Serialize (ref temp);
				DoubleP = temp;
				Double = true;
				OKPressed = false;
				PlayerStateInit ();
				AlreadyGrab = false;
			}
			else if (temp == 5) {
				stream.Serialize (ref temp);
				ReDoubleP = temp;
				ReDouble = true;
				OKPressed = false;
				PlayerStateInit ();
				AlreadyGrab = false;
			}
			else if (temp == 6) {
				stream.Serialize (ref temp);
				FullSetP = temp;
				FullSet = true;
				OKPressed = false;
				PlayerStateInit ();
				AlreadyGrab = false;
			}
			else if (temp == 7) {
				stream.Serialize(ref temp);
				if(temp == 1)
					Player1State = 1;
				else if(temp == 2){
					Player2State = 1;	if(PSN == 2)
						OKPressed = true;}
				else if(temp == 3){
					Player3State = 1;	if(PSN == 3)
						OKPressed = true;}
				else if(temp == 4){
					Player4State = 1;	if(PSN == 4)
						OKPressed = true;}
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					gameState =  "NextDeal";
					PlayerStateInit ();
				}
				AlreadyGrab = false;
			}
			else if (temp == 8) {//NextDeal
				NextDeal ();
				PlayerStateInit ();
				if (Trump == '7') {
					gameState = "GameOnTemp";
					SeventhPointCheck ();
					Allingment ();
				}
				else {
					gameState = "GameOnTemp2";
					LegalPlayCheck ();
				}
			}
			else if (temp == 9) {
				PlayerStateInit ();
				gameState = "GameOnTemp2";
				LegalPlayCheck ();
			}
			else if (temp == 10) {
				stream.Serialize(ref temp);
				if(temp == 1)
					Player1State = 1;
				else if(temp == 2)
					Player2State = 1;
				else if(temp == 3)
					Player3State = 1;
				else if(temp == 4)
					Player4State = 1;
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					gameState =  "Init";
					StartFromBegin ();
				}
				AlreadyGrab = false;
			}
			else if (temp == 11) {
				// Reads seat and sorting order, then rebuilds the card name from two or three
				// chars using the writer's '1' test.
				stream.Serialize(ref temp);
				temp1 = temp;
				stream.Serialize(ref temp);
				temp2 = temp;
				char tem1 = '0';
				stream.Serialize(ref tem1);
				string tm =string.Empty + tem1;
				stream.Serialize(ref tem1);tm += tem1;
				if(tem1 == '1'){
					stream.Serialize(ref tem1);
					tm += tem1;
				}
				if(FirstPlayer == temp1)
				{
					CardType = tm[0];
				}
				PlayACard (temp1,tm,temp2);
				// Receivers close the trick on the same card counts as the server.
				if (NoOfPlay == 4) {
					gameState = "Grab";AlreadyGrab = false;
				} else if (SingleHand && NoOfPlay >= 3) {
					gameState = "Grab"; AlreadyGrab = false;
				}
			}
			else if (temp == 12) {
				// GrabCard acts only when this receiver is in Grab with the latch open, which
				// opcode 11 arranged when the trick filled.
				GrabCard();
				gameState = "GameOn";
				if (SingleHand && FirstPlayer != SingleHandPlayer) {
					PlaySound = true;PointGet = true;
					PlayerStateInit ();
					WinLoseCheck ();
					gameState = "OneBoardFinish";
				}
				else if (NoOfPlay2 > 7) {
					PlaySound = true;
					PlayerStateInit ();
					WinLoseCheck ();
					gameState = "OneBoardFinish";
				}
				else if (GameAlreadyFinish ()) {
					PlaySound = true;
					PlayerStateInit ();
					WinLoseCheck ();
					gameState = "OneBoardFinish";
				}
				AlreadyGrab = false;
			}
			else if (temp == 13) {
				// Replays the trump reveal for the seat read here.
				stream.Serialize(ref temp);
				FlipTrumpCard(temp);
				PlayerStateInit ();
				MarriageCheck ();
				Allingment ();
				if (Marriage) {
					gameState = "MarriageWindow";
				} else {
					gameState = "GameOn";
				}	
			}
			else if (temp == 14) {
				stream.Serialize(ref temp);
				if(temp == 1)
					Player1State = 1;
				else if(temp == 2)
					Player2State = 1;
				else if(temp == 3)
					Player3State = 1;
				else if(temp == 4)
					Player4State = 1;
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					gameState =  "GameOn";
					PlayerStateInit ();
				}
				AlreadyGrab = false;
			}
			else if (temp == 15) {//WinLoseCheck
				stream.Serialize(ref temp);
				if(temp == 1)
					Player1State = 1;
				else if(temp == 2)
					Player2State = 1;
				else if(temp == 3)
					Player3State = 1;
				else if(temp == 4)
					Player4State = 1;
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					PointCardControl ();
					GameOverCheck ();
					PlayerStateInit ();
					if (GameOver) {
						gameState = "GameOver";
					} else {
						gameState = "Init";
						StartFromBegin ();
					}
				}
				AlreadyGrab = false;
			}
			else if (temp == 16) {
				stream.Serialize(ref temp);
				if(temp == 1)
					Player1State = 1;
				else if(temp == 2)
					Player2State = 1;
				else if(temp == 3)
					Player3State = 1;
				else if(temp == 4)
					Player4State = 1;
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					Initialize ();
					gameState =  "Init";
				}
				AlreadyGrab = false;
			}
			else if (temp == 17) {
				stream.Serialize(ref temp);
				if(temp == 1)
					Player1State = 1;
				else if(temp == 2)
					Player2State = 1;
				else if(temp == 3)
					Player3State = 1;
				else if(temp == 4)
					Player4State = 1;
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					gameState =  "Init";
					StartFromBegin ();
				}
				AlreadyGrab = false;
			}
			else if (temp == 18) {
				// SingleMessage acts only when the receiver is in Single with the latch open;
				// Single2 is set either way.
				stream.Serialize(ref temp);
				SingleMessage (temp);
				gameState = "Single2";
			}
			else if (temp == 19) {
				stream.Serialize(ref temp);
				if(temp == 1)
					Player1State = 1;
				else if(temp == 2)
					Player2State = 1;
				else if(temp == 3)
					Player3State = 1;
				else if(temp == 4)
					Player4State = 1;
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					PlayerStateInit();
					gameState = "GameOn";
				}
			}
			else if (temp == 20) {
				stream.Serialize(ref temp);
				if(temp == 1)
					Player1State = 1;
				else if(temp == 2)
					Player2State = 1;
				else if(temp == 3)
					Player3State = 1;
				else if(temp == 4)
					Player4State = 1;
				if (Player1Off)
					Player1State = 1;
				if (Player2Off)
					Player2State = 1;
				if (Player3Off)
					Player3State = 1;
				if (Player4Off)
					Player4State = 1;
				if (Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
					PlayerStateInit();
					gameState = "GameOn";
				}
			}
			else if (temp == 21) {
				// Each name is rebuilt from its length and chars and replaces the local value.
				char tempch = '0';
				Gui1 g = GameObject.Find ("GameBoard").GetComponent<Gui1> ();
				stream.Serialize(ref temp);g.Player1Name = string.Empty;
				for(int t=0;t<temp;t++){
					stream.Serialize(ref tempch);
					g.Player1Name += tempch;
				}
				stream.Serialize(ref temp);g.Player2Name = string.Empty;
				for(int t=0;t<temp;t++){
					stream.Serialize(ref tempch);
					g.Player2Name += tempch;
				}
				stream.Serialize(ref temp);g.Player3Name = string.Empty;
				for(int t=0;t<temp;t++){
					stream.Serialize(ref tempch);
					g.Player3Name += tempch;
				}
				stream.Serialize(ref temp);g.Player4Name = string.Empty;
				for(int t=0;t<temp;t++){
					stream.Serialize(ref tempch);
					g.Player4Name += tempch;
				}
			}
			else if (temp == 22) {//Off message
				stream.Serialize(ref temp);
				if(temp == 0)
					Player2Off = true;
				else
					Player2Off = false;
				stream.Serialize (ref temp);
				if(temp == 0)
					Player3Off = true;
				else
					Player3Off = false;
				stream.Serialize (ref temp);
				if(temp == 0)
					Player4Off = true;
				else
					Player4Off = false;
			}
		}
	}

	/// <summary>
	/// Reports whether the board is settled before all 8 tricks. For a team-1 bid (odd MaxCaller)
	/// there are three cases. With trump shown: team 1 already has the bid and team 2 has some
	/// points, or team 2 holds more than 28 - MaxCall so the bid is out of reach. At any time: team
	/// 2 has more than 12. Example: MaxCall 20, trump shown, team 2 at 9 gives 9 &gt; 8, so true.
	/// Even MaxCaller mirrors this; MaxCaller 0 returns false.
	/// </summary>
	bool GameAlreadyFinish()
	{
		if(MaxCaller == 1 || MaxCaller == 3){
			if(Team1Point >= MaxCall && Team2Point > 0 && ShowTrump){
				return true;
			}
			else if(Team2Point > (28 - MaxCall) && ShowTrump){
				return true;
			}
			else if(Team2Point > 12){
				return true;
			}
		}
		else if(MaxCaller == 2 || MaxCaller == 4){
			if(Team2Point >= MaxCall && Team1Point > 0 && ShowTrump){
				return true;
			}
			else if(Team1Point > (28 - MaxCall) && ShowTrump){
				return true;
			}
			else if(Team1Point > 12){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Scores a finished board into the match totals. The bidding team gains 1 if its points reach
	/// MaxCall (plus 1 for all 28) and loses 1 otherwise. An opponent's double adds ±1, the bidding
	/// side's redouble ±2 and an opponent's full set ±2. Example: team 1 bids 18, seat 2 doubles,
	/// team 1 takes 20, so +2. In single hand the lone player's team gets -3 if PointGet is set, +3
	/// otherwise.
	/// </summary>
	void WinLoseCheck()
	{
		if (!SingleHand) {
			if (MaxCaller == 1 || MaxCaller == 3) {
				if (Team1Point >= MaxCall) {
					Team1Score ++;
					if (Team1Point == 28) {
						Team1Score ++;
					}
					if (DoubleP == 2 || DoubleP == 4) {
						Team1Score ++;
					}
					if (ReDoubleP == 1 || ReDoubleP == 3) {
						Team1Score = Team1Score + 2;
					}
					if (FullSetP == 2 || FullSetP == 4) {
						Team1Score = Team1Score + 2;
					}
				} else {
					Team1Score --;
					if (DoubleP == 2 || DoubleP == 4) {
						Team1Score --;
					}
					if (ReDoubleP == 1 || ReDoubleP == 3) {
						Team1Score = Team1Score - 2;
					}
					if (FullSetP == 2 || FullSetP == 4) {
						Team1Score = Team1Score - 2;
					}
				}
				PointCardControl ();
			} else if (MaxCaller == 2 || MaxCaller == 4) {
				if (Team2Point >= MaxCall) {
					Team2Score ++;
					if (Team2Point == 28) {
						Team2Score ++;
					}
					if (DoubleP == 1 || DoubleP == 3) {
						Team2Score ++;
					}
					if (ReDoubleP == 2 || ReDoubleP == 4) {
						Team2Score = Team2Score + 2;
					}
					if (FullSetP == 1 || FullSetP == 3) {
						Team2Score = Team2Score + 2;
					}
				} else {
					Team2Score --;
					if (DoubleP == 1 || DoubleP == 3) {
						Team2Score --;
					}
					if (ReDoubleP == 2 || ReDoubleP == 4) {
						Team2Score = Team2Score - 2;
					}
					if (FullSetP == 1 || FullSetP == 3) {
						Team2Score = Team2Score - 2;
					}
				}
				PointCardControl ();
			}
		} else {
			if (PointGet) {
				if (SingleHandPlayer == 1 || SingleHandPlayer == 3) {
					Team1Score = Team1Score - 3;
				} else if (SingleHandPlayer == 2 || SingleHandPlayer == 4) {
					Team2Score = Team2Score - 3;
				}
			} else {
				if (SingleHandPlayer == 1 || SingleHandPlayer == 3) {
					Team1Score = Team1Score + 3;
				} else if (SingleHandPlayer == 2 || SingleHandPlayer == 4) {
					Team2Score = Team2Score + 3;
				}
			}
			PointCardControl ();
		}
	}

	/// <summary>
	/// Ends the match when a score passes +5 or drops below -5. Team 1 winning or team 2 collapsing
	/// is tested first, so if both teams qualify at once Winteam is 1.
	/// </summary>
	void GameOverCheck()
	{
		if (Team1Score > 5 || Team2Score < -5) {
			GameOver = true;
			Winteam = 1;
		}
		else if (Team2Score > 5 || Team1Score < -5) {
			GameOver = true;
			Winteam = 2;
		}
	}

	/// <summary>
	/// Abandons the board if the three seats starting at CurrentBidder all passed (call 1) while
	/// the fourth never called (0). Any other outcome moves on to SetTrump. Example: CurrentBidder
	/// 3 with seats 3, 4 and 1 on 1 and seat 2 on 0 abandons.
	/// </summary>
	void CallFinishCheck()
	{
		if (CurrentBidder == 1 && Player1Call == 1 && Player2Call == 1 && Player3Call == 1 && Player4Call == 0) {
			gameState = "Abandoned";
			PlayerStateInit ();LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";
		} else if (CurrentBidder == 2 && Player2Call == 1 && Player3Call == 1 && Player4Call == 1 && Player1Call == 0) {
			gameState = "Abandoned";
			PlayerStateInit ();LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";
		} else if (CurrentBidder == 3 && Player3Call == 1 && Player4Call == 1 && Player1Call == 1 && Player2Call == 0) {
			gameState = "Abandoned";
			PlayerStateInit ();LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";
		} else if (CurrentBidder == 4 && Player4Call == 1 && Player1Call == 1 && Player2Call == 1 && Player3Call == 0) {
			gameState = "Abandoned";
			PlayerStateInit ();LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";
		} else {
			gameState = "SetTrump";
		}
	}

	/// <summary>
	/// Finds the trick winner among the four played cards and makes that seat both FirstPlayer and
	/// PlayertoPlay for the next trick.
	/// </summary>
	public void HighCardCheck(){
		char Sort = '0';
		if (FirstPlayer == 1)
			Sort = Player1Card [0];
		else if (FirstPlayer == 2)
			Sort = Player2Card [0];
		else if (FirstPlayer == 3)
			Sort = Player3Card [0];
		else if (FirstPlayer == 4)
			Sort = Player4Card [0];
		
		// A card's value is its rank (1–8 from ValueAssaign), plus 8 if it follows the led suit,
		// plus 16 if it is trump once trump is shown outside single-hand play. Example: hearts
		// led; seat 1's h9 gives 7+8 = 15, and seat 2's spade jack with spades shown as trump
		// gives 8+16 = 24, so seat 2 wins. An off-suit non-trump card is worth at most 8, below
		// any led-suit card.
		int Player1Position = ValueAssaign (Player1Card);
		int Player2Position = ValueAssaign (Player2Card);
		int Player3Position = ValueAssaign (Player3Card);
		int Player4Position = ValueAssaign (Player4Card);
		
		if (Player1Card [0] == Sort)
			Player1Position = Player1Position + 8;
		if (Player2Card [0] == Sort)
			Player2Position = Player2Position + 8;
		if (Player3Card [0] == Sort)
			Player3Position = Player3Position + 8;
		if (Player4Card [0] == Sort)
			Player4Position = Player4Position + 8;
		
		if (!SingleHand && ShowTrump) {
			if (Player1Card [0] == Trump)
				Player1Position = Player1Position + 16;
			if (Player2Card [0] == Trump)
				Player2Position = Player2Position + 16;
			if (Player3Card [0] == Trump)
				Player3Position = Player3Position + 16;
			if (Player4Card [0] == Trump)
				Player4Position = Player4Position + 16;
		}
		
		// The strict > comparisons keep the lowest-numbered seat on a tie.
		int temp = Player1Position;
		FirstPlayer = 1;
		PlayertoPlay = 1;
		if (Player2Position > temp) {
			temp = Player2Position;
			FirstPlayer = 2;
			PlayertoPlay = 2;
		}
		if (Player3Position > temp) {
			temp = Player3Position;
			FirstPlayer = 3;
			PlayertoPlay = 3;
		}
		if (Player4Position > temp) {
			temp = Player4Position;
			FirstPlayer = 4;
			PlayertoPlay = 4;
		}
	}

	/// <summary>
	/// Ranks a card by its second character: j 8, 9 7, '1' then 'a' 6, '1' then '0' 5, k 4, q 3, 8
	/// 2, 7 1. Anything else, including the "xx" placeholder, is 0. The third character is read
	/// only for '1' cards, so such names need three characters.
	/// </summary>
	int ValueAssaign(string card)
	{
		int temp = 0 ;
		if (card [1] == 'j') {temp = 8;
		} else if (card [1] == '9') {temp = 7;
		} else if (card [1] == '1') {
			if (card [2] == 'a') {temp = 6;
			} else if (card [2] == '0') {temp = 5;
			}
		} else if (card [1] == 'k') {temp = 4;
		} else if (card [1] == 'q') {temp = 3;
		} else if (card [1] == '8') {temp = 2;
		} else if (card [1] == '7') {temp = 1;
		}
		return temp;
	}

	/// <summary>
	/// Adds the trick's card points to the winner's team: 3 for a j, 2 for a 9, 1 for either '1'
	/// card, 0 otherwise. It relies on HighCardCheck having already set FirstPlayer to the winner.
	/// Example: hj, s9, h10 and c7 give 3+2+1+0 = 6. Over all 32 cards the total is 4×(3+2+1+1) =
	/// 28.
	/// </summary>
	public void PointControl(){
		int TempPoints = 0;
		if (Player1Card[1] == 'j') {TempPoints = TempPoints + 3;
		} else if (Player1Card[1] == '9') {TempPoints = TempPoints + 2;
		} else if (Player1Card[1] == '1') {TempPoints++;}
		if (Player2Card[1] == 'j') {TempPoints = TempPoints + 3;
		} else if (Player2Card[1] == '9') {TempPoints = TempPoints + 2;
		} else if (Player2Card[1] == '1') {TempPoints++;}
		if (Player3Card[1] == 'j') {TempPoints = TempPoints + 3;
		} else if (Player3Card[1] == '9') {TempPoints = TempPoints + 2;
		} else if (Player3Card[1] == '1') {TempPoints++;}
		if (Player4Card[1] == 'j') {TempPoints = TempPoints + 3;
		} else if (Player4Card[1] == '9') {TempPoints = TempPoints + 2;
		} else if (Player4Card[1] == '1') {TempPoints++;}
		
		if (FirstPlayer == 1 || FirstPlayer == 3)
			Team1Point = Team1Point + TempPoints;
		else if (FirstPlayer == 2 || FirstPlayer == 4)
			Team2Point = Team2Point + TempPoints;
	}

	/// <summary>
	/// Fisher–Yates shuffle over the first 32 entries. Random.Range(int, int) excludes its upper
	/// bound, so each position i swaps with a random index from i to 31 inclusive.
	/// </summary>
	void Shuffle(int[] deck) 
	{
		for (int i = 0; i < 32; ++i) 
		{
			int tmp = deck[i];
			int rnd = Random.Range(i, 32);
			deck[i] = deck[rnd];
			deck[rnd] = tmp;
		}
	}

	/// <summary>
	/// Clears the OK flags before the next shared dialog.
	/// </summary>
	void PlayerStateInit()
	{
		Player1State = 0;
		Player2State = 0;
		Player3State = 0;
		Player4State = 0;
	}

	/// <summary>
	/// Starts a new board: resets board state, rotates the starting seat (4 wraps to 1), and gives
	/// that seat the first call, the bidding anchor and the first play.
	/// </summary>
	void StartFromBegin()
	{
		CommonInit ();
		CurrentBidder = CurrentBidder + 1;
		if (CurrentBidder > 4) {
			CurrentBidder = 1;
		}
		CurrentCaller = CurrentBidder;
		StayOnCaller = CurrentBidder;
		PlayertoPlay = CurrentBidder;
		FirstPlayer = CurrentBidder;
	}

	/// <summary>
	/// Resets the match after game over: zeroes the scores, clears the winner, redraws the score
	/// cards and starts a board.
	/// </summary>
	public void Initialize()
	{
		Team1Score = 0;
		Team2Score = 0;
		GameOver = false;
		Winteam = 0;
		PointCardControl ();
		StartFromBegin ();
	}

	void CommonInit()
	{
		// Card objects are recognised by a name shorter than four characters, which also skips the
		// "Play Card" root that GetComponentsInChildren returns. Each gets a fresh sorting order
		// 0, 1, 2, … in hierarchy order, is unrotated and parked away from the table. NewDeal
		// later reads these orders into cardno as the deck to shuffle.
		Transform[] allChildren = GameObject.Find ("Play Card").GetComponentsInChildren<Transform>();
		int w = -1;
		foreach(Transform child in allChildren) 
		{
			if(child.gameObject.name.Length < 4){
				w = w + 1;
				child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = w;
				child.gameObject.transform.rotation = Quaternion.Euler (0, 0, 0); 
				child.gameObject.transform.position = new Vector3(10,10,-20);}
		}
		GameObject.Find ("CardBack").transform.position = new Vector3 (0.7f,0,0);
		// Resets every per-board value; match scores, seat and online settings are kept.
		MaxCaller = 0;
		MaxCall = 15;
		Player1Call = 0;
		Player2Call = 0;
		Player3Call = 0;
		Player4Call = 0;
		NoOfPlayerCall = 0;
		Player1State = 0;
		Player2State = 0;
		Player3State = 0;
		Player4State = 0;
		Trump = '0';
		Double = false;
		ReDouble = false;
		FullSet = false;
		DoubleP = 0;
		ReDoubleP = 0;
		FullSetP = 0;
		SeventhName = string.Empty;
		SeventhPoint = false;
		LegalErrorMsg = string.Empty;
		CallMessage = string.Empty;
		CardType = '0';
		Player1Card = "xx";
		Player2Card = "xx";
		Player3Card = "xx";
		Player4Card = "xx";
		TempSortOrder = 0;
		NoOfPlay = 0;
		NoOfPlay2 = 0;
		ShowTrump = false;
		ShowTrumpBy = 0;
		MarriagePlayer = 0;
		Marriage = false;
		Team1Point = 0;
		Team2Point = 0;
		Seconds = 3;
		PlaySound = true;
		SingleHand = false;
		SingleHandPlayer = 0;
		PointGet = false;
		OKPressed = false;
		AlreadyGrab = false;
	}

	/// <summary>
	/// Re-centres this machine's hand. The first pass counts the cards whose sorting order is in
	/// this seat's range; played or set-aside cards have left it. The second pass places them 0.9
	/// apart from -3.2, shifted by half the number of missing cards. Example: 5 cards give move
	/// 1.5, so x runs from -1.85 to 1.75.
	/// </summary>
	public void Allingment()
	{
		Transform[] allChildren = GameObject.Find ("Play Card").GetComponentsInChildren<Transform>();
		int handCount = 0;
		foreach(Transform child in allChildren) 
		{
			if(child.gameObject.name.Length < 4){
				int order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if (order >= 0 && order < 8 && PSN == 1) {
					handCount = handCount + 1;
				} else if (order >= 8 && order < 16 && PSN == 2) {
					handCount = handCount + 1;
				} else if (order >= 16 && order < 24 && PSN == 3) {
					handCount = handCount + 1;
				} else if (order >= 24 && order < 32 && PSN == 4) {
					handCount = handCount + 1;
				}
			}
		}
		float move = ((8 - handCount)) / (2.0f);
		int temp = 0;
		foreach(Transform child in allChildren) 
		{
			if (child.gameObject.name.Length < 4) {
				int order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if (order >= 0 && order < 8 && PSN == 1) {
					child.gameObject.transform.position = new Vector3(-3.2f + 0.9f*(temp+move), -2.35f, 0);
					temp = temp + 1;
				} else if (order >= 8 && order < 16 && PSN == 2) {
					child.gameObject.transform.position = new Vector3(-3.2f + 0.9f*(temp+move), -2.35f, 0);
					temp = temp + 1;
				} else if (order >= 16 && order < 24 && PSN == 3) {
					child.gameObject.transform.position = new Vector3(-3.2f + 0.9f*(temp+move), -2.35f, 0);
					temp = temp + 1;
				} else if (order >= 24 && order < 32 && PSN == 4) {
					child.gameObject.transform.position = new Vector3(-3.2f + 0.9f*(temp+move), -2.35f, 0);
					temp = temp + 1;
				}
			}
		}
	}

	/// <summary>
	/// In seventh-card mode, takes the bidder's card at sorting order base+6, the seventh of the
	/// slots 0–7. It marks the card 100, stores its name and texture, and moves it away from the
	/// table.
	/// </summary>
	void SeventhPointCheck()
	{
		int seventhsortorder = 0;
		if (MaxCaller == 1) {
			seventhsortorder = 6;
		} else if (MaxCaller == 2) {
			seventhsortorder = 14;
		} else if (MaxCaller == 3) {
			seventhsortorder = 22;
		} else if (MaxCaller == 4) {
			seventhsortorder = 30;
		}

		int order;
		Transform[] allChildren = GameObject.Find ("Play Card").GetComponentsInChildren<Transform>();
		foreach(Transform child in allChildren) 
		{
			if (child.gameObject.name.Length < 4) {
				if (child.gameObject.GetComponent<SpriteRenderer>().sortingOrder == seventhsortorder) {
					child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 100;
					SeventhName = child.gameObject.name;
					SpriteRenderer sr=child.gameObject.GetComponent<SpriteRenderer>();
					SevenCardTexture=sr.sprite.texture;
					// Screen size in pixels is used here as a world position, which puts the card
					// well beyond the positions the table uses.
					child.gameObject.transform.position = new Vector3(Screen.width,Screen.height + 1,0);
					break;
				}
			}
		}
		// Sets SeventhPoint if the bidder's remaining cards include a j, 9 or '1' of the set-aside
		// card's suit. The range base..base+7 no longer contains the card now marked 100. Example:
		// MaxCaller 3 gives 22, so orders 16–23 are scanned.
		foreach(Transform child in allChildren) 
		{
			if(child.gameObject.name.Length < 4){
				order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if (order >= (seventhsortorder - 6) && order < (seventhsortorder + 2) && child.gameObject.name[0] == SeventhName[0]) {
					if (child.gameObject.name[1] == 'j' || child.gameObject.name[1] == '9' || child.gameObject.name[1] == '1'){
						SeventhPoint = true;return;}
				}
			}
		}
	}

	/// <summary>
	/// Abandons a deal that breaks the dealing checks. In order it tests for four jacks in one
	/// hand, one team holding all or none of the trumps, and any hand without a point card. The
	/// first failure sets LegalErrorMsg and Abandoned; if all pass, the single-hand prompt opens
	/// with CurrentBidder to lead.
	/// </summary>
	public void LegalPlayCheck()
	{
		int order;
		int tcj = 0;
		bool jackp = false;
		Gui1 g = GameObject.Find ("GameBoard").GetComponent<Gui1> ();
		
		Transform[] allChildren = GameObject.Find ("Play Card").GetComponentsInChildren<Transform>();
		foreach(Transform child in allChildren) 
		{
			if (child.gameObject.name.Length < 4) {
				order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				// && binds tighter than ||, so this condition means seat 1's range or the
				// set-aside card. The set-aside card adds to tcj only when seat 1 is the bidder
				// who owns it; otherwise tcj++ is undone by tcj--.
				if (order >= 0 && order < 8 || order == 100) {
					if (child.gameObject.name[1] == 'j'){
						tcj++;
						if (order == 100 && MaxCaller != 1)
							tcj--;
						else
							jackp = true;
						// A fourth jack abandons the deal. Once any jack is found in a seat, no
						// later seat can hold all four, so jackp skips the remaining scans.
						if(tcj > 3){
							LegalErrorMsg = g.Player1Name + " has 4 jack\n Press ok to start again";
							gameState = "Abandoned";
							PlayerStateInit();
							return;
						}
					}
				}
			}
		}
		tcj = 0;
		if (!jackp) {
			foreach(Transform child in allChildren) 
			{
				if (child.gameObject.name.Length < 4) {
					order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					if (order >= 8 && order < 16 || order == 100) {
						if (child.gameObject.name[1] == 'j'){
							tcj++;
							if (order == 100 && MaxCaller != 2)
								tcj--;
							else
								jackp = true;
							if(tcj > 3){
								LegalErrorMsg = g.Player2Name + " has 4 jack\n Press ok to start again";
								gameState = "Abandoned";
								PlayerStateInit();
								return;
							}
						}
					}
				}
			}
		}
		tcj = 0;
		if (!jackp) {
			foreach(Transform child in allChildren) 
			{
				if (child.gameObject.name.Length < 4) {
					order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					if (order >= 16 && order < 24 || order == 100) {
						if (child.gameObject.name[1] == 'j'){
							tcj++;
							if (order == 100 && MaxCaller != 3)
								tcj--;
							else
								jackp = true;
							if(tcj > 3){
								LegalErrorMsg = g.Player3Name + " has 4 jack\n Press ok to start again";
								gameState = "Abandoned";
								PlayerStateInit();
								return;
							}
						}
					}
				}
			}
		}
		tcj = 0;
		if (!jackp) {
			foreach(Transform child in allChildren) 
			{
				if (child.gameObject.name.Length < 4) {
					order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					if (order >= 24 && order < 32 || order == 100) {
						if (child.gameObject.name[1] == 'j'){
							tcj++;
							if (order == 100 && MaxCaller != 4)
								tcj--;
							else
								jackp = true;
							if(tcj > 3){
								LegalErrorMsg = g.Player4Name + " has 4 jack\n Press ok to start again";
								gameState = "Abandoned";
								PlayerStateInit();
								return;
							}
						}
					}
				}
			}
		}
		
		// Counts trumps held by team 1: seats 1 and 3, plus the set-aside card when the bidder is
		// odd. With 8 ranks per suit, 0 means team 1 has none and 8 means team 2 has none. In
		// seventh-card mode the trump suit is that of the set-aside card.
		int tct = 0;
		char trpt = Trump;
		if (Trump == '7')
			trpt = SeventhName [0];
		foreach(Transform child in allChildren) 
		{
			if (child.gameObject.name.Length < 4) {
				order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if ((order >= 0 && order < 8) || (order >= 16 && order < 24) || (order == 100 && MaxCaller % 2 == 1)) {
					if (child.gameObject.name[0] == trpt){
						tct++;
					}
				}
			}
		}
		if (tct == 0) {
			LegalErrorMsg = "Team 1 has no Trump\n Press ok to start again";
			gameState = "Abandoned";
			PlayerStateInit();
			return;
		}
		else if (tct > 7) {
			LegalErrorMsg = "Team 2 has no Trump\n Press ok to start again";
			gameState = "Abandoned";
			PlayerStateInit();
			return;
		}
		// Each hand needs at least one point card (j, 9 or '1'). Only orders 0–31 are scanned, so
		// the set-aside card does not count.
		char chp ;
		bool pointp = false;
		foreach(Transform child in allChildren) 
		{
			if (child.gameObject.name.Length < 4) {
				order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if (order >= 0 && order < 8){
					chp = child.gameObject.name[1];
					if (chp == '1' || chp == '9' || chp == 'j'){
						pointp = true;
						break;
					}
				}
			}
		}
		if (!pointp) {
			LegalErrorMsg = g.Player1Name + " has no Point\n Press ok to start again";
			gameState = "Abandoned";
			PlayerStateInit();
			return;
		}
		pointp = false;
		foreach(Transform child in allChildren) 
		{
			if (child.gameObject.name.Length < 4) {
				order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if (order >= 8 && order < 16){
					chp = child.gameObject.name[1];
					if (chp == '1' || chp == '9' || chp == 'j'){
						pointp = true;
						break;
					}
				}
			}
		}
		if (!pointp) {
			LegalErrorMsg = g.Player2Name + " has no Point\n Press ok to start again";
			gameState = "Abandoned";
			PlayerStateInit();
			return;
		}
		pointp = false;
		foreach(Transform child in allChildren) 
		{
			if (child.gameObject.name.Length < 4) {
				order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if (order >= 16 && order < 24) {
					chp = child.gameObject.name[1];
					if (chp == '1' || chp == '9' || chp == 'j'){
						pointp = true;
						break;
					}
				}
			}
		}
		if (!pointp) {
			LegalErrorMsg = g.Player3Name + " has no Point\n Press ok to start again";
			gameState = "Abandoned";
			PlayerStateInit();
			return;
		}
		pointp = false;
		foreach(Transform child in allChildren) 
		{
			if (child.gameObject.name.Length < 4) {
				order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if (order >= 24 && order < 32) {
					chp = child.gameObject.name[1];
					if (chp == '1' || chp == '9' || chp == 'j'){
						pointp = true;
						break;
					}
				}
			}
		}
		if (!pointp) {
			LegalErrorMsg = g.Player4Name + " has no Point\n Press ok to start again";
			gameState = "Abandoned";
			PlayerStateInit();
			return;
		}

		// All checks passed: clear the acknowledgements and open the single-hand prompt, with the
		// starting seat to lead.
		PlayerStateInit ();
		gameState = "Single";
		PlayertoPlay = CurrentBidder;
		FirstPlayer = CurrentBidder;
	}

	/// <summary>
	/// Shows each match score with two card objects found by name: team 1 uses h6 and s6 on the
	/// right, team 2 uses d6 and c6 on the left. The face card (heart or diamond for positive,
	/// spade or club for negative) stays put while the back card moves, tilted 45° for ±1 and ±5. 0
	/// shows two backs, and values beyond ±5 share the ±6 layout.
	/// </summary>
	public void PointCardControl()
	{
		if (Team1Score == 0) {
			GameObject.Find ("h6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("s6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 0);  
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 0);  
		} else if (Team1Score == 1) {
			GameObject.Find ("h6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("s6").transform.position = new Vector3 (2.8f, -0.5f, 0);
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = HeartCard;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 45);
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 0);  
		} else if (Team1Score == 2) {
			GameObject.Find ("h6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("s6").transform.position = new Vector3 (2.6f, -0.2f, 0);
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = HeartCard;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 0); 
		} else if (Team1Score == 3) {
			GameObject.Find ("h6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("s6").transform.position = new Vector3 (3.05f, -0.6f, 0);
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = HeartCard;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 0); 
		} else if (Team1Score == 4) {
			GameObject.Find ("h6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("s6").transform.position = new Vector3 (2.6f, 0.2f, 0);
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = HeartCard;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 0); 
		} else if (Team1Score == 5) {
			GameObject.Find ("h6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("s6").transform.position = new Vector3 (2.8f, 0.2f, 0);
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = HeartCard;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 45);
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 0); 
		} else if (Team1Score >= 6) {
			GameObject.Find ("h6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("s6").transform.position = new Vector3 (2.6f, 0.5f, 0);
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = HeartCard;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 0); 
		} else if (Team1Score == -1) {
			GameObject.Find ("s6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("h6").transform.position = new Vector3 (2.8f, -0.5f, 0);
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = SpadeCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 45);
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 0); 
		} else if (Team1Score == -2) {
			GameObject.Find ("s6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("h6").transform.position = new Vector3 (2.6f, -0.2f, 0);
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = SpadeCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 0); 
		} else if (Team1Score == -3) {
			GameObject.Find ("s6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("h6").transform.position = new Vector3 (3.05f, -0.6f, 0);
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = SpadeCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 0); 
		} else if (Team1Score == -4) {
			GameObject.Find ("s6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("h6").transform.position = new Vector3 (2.6f, 0.2f, 0);
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = SpadeCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 0); 
		} else if (Team1Score == -5) {
			GameObject.Find ("s6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("h6").transform.position = new Vector3 (2.8f, 0.2f, 0);
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = SpadeCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 45);
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 0); 
		} else if (Team1Score <= -6) {
			GameObject.Find ("s6").transform.position = new Vector3 (2.6f, -0.6f, 0);
			GameObject.Find ("h6").transform.position = new Vector3 (2.6f, 0.5f, 0);
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sprite = SpadeCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("h6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("h6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("s6").transform.rotation = Quaternion.Euler (0, 0, 0); 
		}
		
		if (Team2Score == 0) {
			GameObject.Find ("d6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("c6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 0);  
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 0);    
		} else if (Team2Score == 1) {
			GameObject.Find ("d6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("c6").transform.position = new Vector3 (-2.8f, 0.5f, 0);
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = DiamondCard;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 45);
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (Team2Score == 2) {
			GameObject.Find ("d6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("c6").transform.position = new Vector3 (-2.6f, 0.2f, 0);
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = DiamondCard;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (Team2Score == 3) {
			GameObject.Find ("d6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("c6").transform.position = new Vector3 (-3.05f, 0.6f, 0);
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = DiamondCard;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (Team2Score == 4) {
			GameObject.Find ("d6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("c6").transform.position = new Vector3 (-2.6f, -0.2f, 0);
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = DiamondCard;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (Team2Score == 5) {
			GameObject.Find ("d6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("c6").transform.position = new Vector3 (-2.8f, -0.2f, 0);
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = DiamondCard;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 45);
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (Team2Score >= 6) {
			GameObject.Find ("d6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("c6").transform.position = new Vector3 (-2.6f, -0.5f, 0);
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = DiamondCard;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (Team2Score == -1) {
			GameObject.Find ("c6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("d6").transform.position = new Vector3 (-2.8f, 0.5f, 0);
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = ClubCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 45);
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (Team2Score == -2) {
			GameObject.Find ("c6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("d6").transform.position = new Vector3 (-2.6f, 0.2f, 0);
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = ClubCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (Team2Score == -3) {
			GameObject.Find ("c6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("d6").transform.position = new Vector3 (-3.05f, 0.6f, 0);
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = ClubCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (Team2Score == -4) {
			GameObject.Find ("c6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("d6").transform.position = new Vector3 (-2.6f, -0.2f, 0);
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = ClubCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (Team2Score == -5) {
			GameObject.Find ("c6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("d6").transform.position = new Vector3 (-2.8f, -0.2f, 0);
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = ClubCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 45);
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (Team2Score <= -6) {
			GameObject.Find ("c6").transform.position = new Vector3 (-2.6f, 0.6f, 0);
			GameObject.Find ("d6").transform.position = new Vector3 (-2.6f, -0.5f, 0);
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sprite = ClubCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sprite = BackCard;
			GameObject.Find ("d6").GetComponent<SpriteRenderer> ().sortingOrder = 1;
			GameObject.Find ("c6").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("d6").transform.rotation = Quaternion.Euler (0, 0, 0); 
			GameObject.Find ("c6").transform.rotation = Quaternion.Euler (0, 0, 0);
		}
	}

	/// <summary>
	/// Looks for a seat holding both the trump king and queen, matching card names against Trump +
	/// "k" and Trump + "q" by seat range. Played cards have left the ranges and are not counted.
	/// The next seat is scanned only when the current one holds neither card, since a seat holding
	/// just one means no other seat can hold both. The first match sets MarriagePlayer, adjusts the
	/// bid and plays the sound.
	/// </summary>
	void MarriageCheck()
	{
		int order;
		bool trpk = false;
		bool trpq = false;
		Transform[] allChildren = GameObject.Find ("Play Card").GetComponentsInChildren<Transform>();
		foreach(Transform child in allChildren) 
		{
			if (child.gameObject.name.Length < 4) {
				order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if (order >= 0 && order < 8) {
					if (child.gameObject.name == Trump + "k") {
						trpk = true;
					} else if (child.gameObject.name == Trump + "q") {
						trpq = true;
					}
				}
			}
		}
		if(trpk && trpq){		
			MarriagePlayer = 1;
			Marriage = true;
			PointForMarriage();
			PlayAudio(MarriageC);
		}
		else{
			if(!trpk && !trpq){
				foreach(Transform child in allChildren) 
				{
					if (child.gameObject.name.Length < 4) {
						order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
						if (order >= 8 && order < 16) {
							if (child.gameObject.name == Trump + "k") {
								trpk = true;
							} else if (child.gameObject.name == Trump + "q") {
								trpq = true;
							}
						}
					}
				}
			}
			if(trpk && trpq){		
				MarriagePlayer = 2;
				Marriage = true;
				PointForMarriage();
				PlayAudio(MarriageC);
			}
			else{
				if(!trpk && !trpq){
					foreach(Transform child in allChildren) 
					{
						if (child.gameObject.name.Length < 4) {
							order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
							if (order >= 16 && order < 24) {
								if (child.gameObject.name == Trump + "k") {
									trpk = true;
								} else if (child.gameObject.name == Trump + "q") {
									trpq = true;
								}
							}
						}
					}
				}
				if(trpk && trpq){		
					MarriagePlayer = 3;
					Marriage = true;
					PointForMarriage();
					PlayAudio(MarriageC);
				}
				else{
					if(!trpk && !trpq){
						foreach(Transform child in allChildren) 
						{
							if (child.gameObject.name.Length < 4) {
								order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
								if (order >= 24 && order < 32) {
									if (child.gameObject.name == Trump + "k") {
										trpk = true;
									} else if (child.gameObject.name == Trump + "q") {
										trpq = true;
									}
								}
							}
						}
					}
					if(trpk && trpq){		
						MarriagePlayer = 4;
						Marriage = true;
						PointForMarriage();
						PlayAudio(MarriageC);
					}
				}
			}
		}
	}

	/// <summary>
	/// Moves the target by 4 once a marriage is found. It goes up, to at most 28, when the bidder's
	/// opponents hold the marriage, and down, to at least 16, when the bidder's own team holds it.
	/// Example: bid 18 with the bidder's team holding it gives 14, raised to the floor of 16.
	/// </summary>
	void PointForMarriage()
	{
		if(MaxCaller == 1 || MaxCaller == 3){
			if(MarriagePlayer == 2 || MarriagePlayer == 4){
				MaxCall = MaxCall + 4;
				if(MaxCall > 28){
					MaxCall = 28;
				}
				CallMessage = "Call increased to " + MaxCall;
			}
			else if(MarriagePlayer == 1 || MarriagePlayer == 3){
				MaxCall = MaxCall - 4;
				if(MaxCall < 16){
					MaxCall = 16;
				}
				CallMessage = "Call reduced to " + MaxCall;
			}
		}
		else if(MaxCaller == 2 || MaxCaller == 4){
			if(MarriagePlayer == 1 || MarriagePlayer == 3){
				MaxCall = MaxCall + 4;
				if(MaxCall > 28){
					MaxCall = 28;
				}
				CallMessage = "Call increased to " + MaxCall;
			}
			else if(MarriagePlayer == 2 || MarriagePlayer == 4){
				MaxCall = MaxCall - 4;
				if(MaxCall < 16){
					MaxCall = 16;
				}
				CallMessage = "Call reduced to " + MaxCall;
			}
		}
	}

	/// <summary>
	/// Plays only when the stored volume setting is 1 and a clip is assigned; the clip plays at the
	/// world origin.
	/// </summary>
	public void PlayAudio(AudioClip clip){
		if(VolumnControl == 1 && clip != null){
			AudioSource.PlayClipAtPoint(clip,Vector3.zero);
		}
	}

	/// <summary>
	/// Takes the trick. The latch and the Grab state make it run once per trick even if several
	/// requests arrive. HighCardCheck must come before PointControl so the points go to the winner.
	/// </summary>
	[RPC]
	public void GrabCard(){
		if (!AlreadyGrab && gameState.Equals ("Grab")) {
			AlreadyGrab = true;
			HighCardCheck ();
			int order;
			Transform[] allChildren = GameObject.Find ("Play Card").GetComponentsInChildren<Transform>();
			foreach(Transform child in allChildren) 
			{
				if (child.gameObject.name.Length < 4) {
					order = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					// Table cards are recognised by a sorting order above 40; 100 is excluded
					// because it is the set-aside seventh card.
					if (order > 40 && order != 100) {
						child.gameObject.transform.position = new Vector3 (10, 0.6f, -10);
					}
				}
			}
			NoOfPlay2 = NoOfPlay2 + 1;
			NoOfPlay = 0;
			PointControl ();
			if (Network.isServer) {
				gameState =  "GrabClicked";
			}
			PlayAudio(Grab);
		}
	}

	/// <summary>
	/// Deals a board. The server alone snapshots the current orders into cardno, stacks the cards
	/// at increasing depth and shuffles. Every machine then gives card i the order cardno[i], which
	/// fixes its seat. Only the first four slots of this seat's range are shown, at x = -3.2 +
	/// 0.9×(k+2), from -1.4 to 1.3; NextDeal shows the rest. Receivers need cardno from opcode 1
	/// first.
	/// </summary>
	[RPC]
	public void NewDeal(int whoisDealing){
		Transform[] allChildren = GameObject.Find ("Play Card").GetComponentsInChildren<Transform>();
		int a = -1;
		if (Network.isServer) {
			foreach(Transform child in allChildren) 
			{
				if(child.gameObject.name.Length < 4){	
					a = a + 1;
					// The guard keeps the snapshot within the 32 entries of cardno.
					if(a < 32)
						cardno[a] = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					child.gameObject.transform.position = new Vector3(10,10,-10 - a);}
			}
			Shuffle (cardno);
		}
		a = -1;
		foreach(Transform child in allChildren) 
		{
			if(child.gameObject.name.Length < 4){
				a = a + 1;
				child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = cardno[a];
			}
		}
		a = -1;
		int temp = 0;
		foreach(Transform child in allChildren) 
		{
			if(child.gameObject.name.Length < 4){
				a = a + 1;
				if (PSN == 1 &&  cardno[a] >= 0 && cardno[a] < 4) {
					child.gameObject.transform.position = new Vector3(-3.2f + 0.9f*(temp+2), -2.35f, 0);
					temp = temp + 1;
				} else if (PSN == 2 &&  cardno[a] >= 8 && cardno[a] < 12) {
					child.gameObject.transform.position = new Vector3(-3.2f + 0.9f*(temp+2), -2.35f, 0);
					temp = temp + 1;
				} else if (PSN == 3 &&  cardno[a] >= 16 && cardno[a] < 20) {
					child.gameObject.transform.position = new Vector3(-3.2f + 0.9f*(temp+2), -2.35f, 0);
					temp = temp + 1;
				} else if (PSN == 4 &&  cardno[a] >= 24 && cardno[a] < 28) {
					child.gameObject.transform.position = new Vector3(-3.2f + 0.9f*(temp+2), -2.35f, 0);
					temp = temp + 1;
				}
			}
		}
		// Only the server records the dealer and raises the marker that sends opcode 1.
		if (Network.isServer) {
			StayOnCaller = whoisDealing;
			gameState =  "NewDealClick";
		}
		GameObject.Find ("Tram Card").GetComponent<SpriteRenderer>().sprite = BackCard;
		PlayAudio(Deal);
	}

	/// <summary>
	/// Shows this seat's whole eight-card hand from x = -3.2 in steps of 0.9 and moves the CardBack
	/// object away. The server then raises the marker for opcode 8.
	/// </summary>
	[RPC]
	public void NextDeal(){
		Transform[] allChildren = GameObject.Find ("Play Card").GetComponentsInChildren<Transform>();
		int a = -1;
		int temp = 0;
		foreach(Transform child in allChildren) 
		{
			if (child.gameObject.name.Length < 4) {
				a = a + 1;
				if (PSN == 1 && cardno [a] >= 0 && cardno [a] < 8) {
					child.gameObject.transform.position = new Vector3 (-3.2f + 0.9f * temp, -2.35f, 0);
					temp = temp + 1;
				}else if (PSN == 2 && cardno [a] >= 8 && cardno [a] < 16) {
					child.gameObject.transform.position = new Vector3 (-3.2f + 0.9f * temp, -2.35f, 0);
					temp = temp + 1;
				}else if (PSN == 3 && cardno [a] >= 16 && cardno [a] < 24) {
					child.gameObject.transform.position = new Vector3 (-3.2f + 0.9f * temp, -2.35f, 0);
					temp = temp + 1;
				}else if (PSN == 4 && cardno [a] >= 24 && cardno [a] < 32) {
					child.gameObject.transform.position = new Vector3 (-3.2f + 0.9f * temp, -2.35f, 0);
					temp = temp + 1;
				}
			}
		}
		GameObject.Find ("CardBack").transform.position = new Vector3(10,10,-10);
		if (Network.isServer) {
			gameState =  "NextDealClick";
		}
	}

	/// <summary>
	/// Maps the trump choice 1–4 to the suit letters c, d, h and s, and 7 to seventh-card mode. Any
	/// other value leaves Trump as it was, but the marker is still set. Neither the latch nor a
	/// state check guards this RPC.
	/// </summary>
	[RPC]
	public void SetTrumpCard(int i){
		if(i == 1){
			Trump = 'c';
		}
		else if(i == 2){
			Trump = 'd';
		}
		else if(i == 3){
			Trump = 'h';
		}
		else if(i == 4){
			Trump = 's';
		}
		else if(i == 7){
			Trump = '7';
		}
		gameState =  "TrumpCardSet";
	}

	/// <summary>
	/// Accepted only in InfoWindow with the latch open. The marker makes the serializer send opcode
	/// 4 with the seat; SetReDouble and SetFullSet below follow the same pattern for opcodes 5 and
	/// 6.
	/// </summary>
	[RPC]
	public void SetDouble(int who){
		if (!AlreadyGrab && gameState.Equals ("InfoWindow")) {
			AlreadyGrab = true;
			Double = true;
			DoubleP = who;
			gameState = "DoubleWasSet";
		}
	}

	[RPC]
	public void SetReDouble(int who){
		if (!AlreadyGrab && gameState.Equals ("InfoWindow")) {
			AlreadyGrab = true;
			ReDouble = true;
			ReDoubleP = who;
			gameState = "ReDoubleWasSet";
		}
	}

	[RPC]
	public void SetFullSet(int who){
		if (!AlreadyGrab && gameState.Equals ("InfoWindow")) {
			AlreadyGrab = true;
			FullSet = true;
			FullSetP = who;
			gameState = "FullWasSet";
		}
	}

	/// <summary>
	/// The seat argument is not read; the marker alone triggers opcode 9.
	/// </summary>
	[RPC]
	public void SeventhSetMessage(int who){
		gameState =  "SevenWasSet";
	}

	/// <summary>
	/// Acknowledges the info window for one seat. OKPressed is set here only for seat 1; other
	/// seats get it through opcode 7 on their own machine.
	/// </summary>
	[RPC]
	public void OkClicked(int who){
		if (!AlreadyGrab && gameState.Equals ("InfoWindow")) {
			AlreadyGrab = true;
			if (who == 1) {
				OKPressed = true;
				Player1State = 1;
			} else if (who == 2) {
				Player2State = 1;
			} else if (who == 3) {
				Player3State = 1;
			} else if (who == 4) {
				Player4State = 1;
			}
			WhoClickOk = who;
			gameState = "OkWasClicked";
		}
	}

	/// <summary>
	/// The acknowledgement RPCs from here on share one pattern. Each acts only in its expected
	/// state with the latch open, marks the seat, stores it in WhoClickOk for the opcode and
	/// switches to the matching marker. This one covers the Abandoned screen.
	/// </summary>
	[RPC]
	public void AOkClicked(int who){
		if (!AlreadyGrab && gameState.Equals ("Abandoned")) {
			AlreadyGrab = true;
			if (who == 1) {
				Player1State = 1;
			} else if (who == 2) {
				Player2State = 1;
			} else if (who == 3) {
				Player3State = 1;
			} else if (who == 4) {
				Player4State = 1;
			}
			WhoClickOk = who;
			gameState = "AOkWasClicked";
		}
	}

	/// <summary>
	/// Acknowledgement in GameOnTemp, the seventh-card window, sent as opcode 17.
	/// </summary>
	[RPC]
	public void AMOkClicked(int who){
		if (!AlreadyGrab && gameState.Equals ("GameOnTemp")) {
			AlreadyGrab = true;
			if (who == 1) {
				Player1State = 1;
			} else if (who == 2) {
				Player2State = 1;
			} else if (who == 3) {
				Player3State = 1;
			} else if (who == 4) {
				Player4State = 1;
			}
			WhoClickOk = who;
			gameState = "AMOkWasClicked";
		}
	}

	/// <summary>
	/// Acknowledgement of the marriage window, sent as opcode 14.
	/// </summary>
	[RPC]
	public void MOkClicked(int who){
		if (!AlreadyGrab && gameState.Equals ("MarriageWindow")) {
			AlreadyGrab = true;
			if (who == 1) {
				Player1State = 1;
			} else if (who == 2) {
				Player2State = 1;
			} else if (who == 3) {
				Player3State = 1;
			} else if (who == 4) {
				Player4State = 1;
			}
			WhoClickOk = who;
			gameState = "MOkWasClicked";
		}
	}

	/// <summary>
	/// Acknowledgement of the board result, sent as opcode 15.
	/// </summary>
	[RPC]
	public void FOkClicked(int who){
		if (!AlreadyGrab && gameState.Equals ("OneBoardFinish")) {
			AlreadyGrab = true;
			if (who == 1) {
				Player1State = 1;
			} else if (who == 2) {
				Player2State = 1;
			} else if (who == 3) {
				Player3State = 1;
			} else if (who == 4) {
				Player4State = 1;
			}
			WhoClickOk = who;
			gameState = "FOkWasClicked";
		}
	}

	/// <summary>
	/// Acknowledgement of the game-over screen, sent as opcode 16.
	/// </summary>
	[RPC]
	public void QOkClicked(int who){
		if (!AlreadyGrab && gameState.Equals ("GameOver")) {
			AlreadyGrab = true;
			if (who == 1) {
				Player1State = 1;
			} else if (who == 2) {
				Player2State = 1;
			} else if (who == 3) {
				Player3State = 1;
			} else if (who == 4) {
				Player4State = 1;
			}
			WhoClickOk = who;
			gameState = "QOkWasClicked";
		}
	}

	/// <summary>
	/// Records one seat's call and picks the next caller. A bid at or above MaxCall is a raise: if
	/// the raiser is the anchor, StayOnCaller, the turn moves to the next seat that has not passed;
	/// otherwise it returns to the anchor. A lower call is a pass; if the anchor passed, the anchor
	/// role moves on. Example: anchor 1, seat 1 bids 16 → seat 2; seat 2 bids 17 → seat 1; seat 1
	/// passes → anchor 2, turn to seat 3.
	/// </summary>
	[RPC]
	public void SetBid(int SerialNo,int bid){
		if (SerialNo == 1) {
			Player1Call = bid;
			if (bid >= MaxCall) {
				MaxCall = bid;
				MaxCaller = 1;
				if (StayOnCaller == 1) {
					if (Player2Call != 1) {
						CurrentCaller = 2;
					} else if (Player3Call != 1) {
						CurrentCaller = 3;
					} else if (Player4Call != 1) {
						CurrentCaller = 4;
					}
				}
				else{
					CurrentCaller = StayOnCaller;
				}
			} else {
				// When the anchor passes, the new anchor is the next seat that has not passed. The
				// turn goes to the first seat from there that has not called at all.
				NoOfPlayerCall = NoOfPlayerCall + 1;
				if (StayOnCaller == 1) {
					if (Player2Call != 1) {
						StayOnCaller = 2;
						if (Player2Call == 0) {
							CurrentCaller = 2;
						} else if (Player3Call == 0) {
							CurrentCaller = 3;
						} else if (Player4Call == 0) {
							CurrentCaller = 4;
						}
					} else if (Player3Call != 1) {
						StayOnCaller = 3;
						if (Player3Call == 0) {
							CurrentCaller = 3;
						} else if (Player4Call == 0) {
							CurrentCaller = 4;
						}
					} else if (Player4Call != 1) {
						StayOnCaller = 4;
						if (Player4Call == 0) {
							CurrentCaller = 4;
						}
					}
				} else {
					// When a non-anchor seat passes, the turn goes to the next of the other three
					// seats that has not passed.
					if (Player2Call != 1) {
						CurrentCaller = 2;
					} else if (Player3Call != 1) {
						CurrentCaller = 3;
					} else if (Player4Call != 1) {
						CurrentCaller = 4;
					}
				}
			}
		}
		
		if (SerialNo == 2) {
			Player2Call = bid;
			if (bid >= MaxCall) {
				MaxCall = bid;
				MaxCaller = 2;
				if (StayOnCaller == 2) {
					if (Player3Call != 1) {
						CurrentCaller = 3;
					} else if (Player4Call != 1) {
						CurrentCaller = 4;
					} else if (Player1Call != 1) {
						CurrentCaller = 1;
					}
				}
				else{
					CurrentCaller = StayOnCaller;
				}
			} else {
				NoOfPlayerCall = NoOfPlayerCall + 1;
				if (StayOnCaller == 2) {
					if (Player3Call != 1) {
						StayOnCaller = 3;
						if (Player3Call == 0) {
							CurrentCaller = 3;
						} else if (Player4Call == 0) {
							CurrentCaller = 4;
						} else if (Player1Call == 0) {
							CurrentCaller = 1;
						}
					} else if (Player4Call != 1) {
						StayOnCaller = 4;
						if (Player4Call == 0) {
							CurrentCaller = 4;
						} else if (Player1Call == 0) {
							CurrentCaller = 1;
						}
					} else if (Player1Call != 1) {
						StayOnCaller = 1;
						if (Player1Call == 0) {
							CurrentCaller = 1;
						}
					}
				} else {
					if (Player3Call != 1) {
						CurrentCaller = 3;
					} else if (Player4Call != 1) {
						CurrentCaller = 4;
					} else if (Player1Call != 1) {
						CurrentCaller = 1;
					}
				}
			}
		}
		
		if (SerialNo == 3) {
			Player3Call = bid;
			if (bid >= MaxCall) {
				MaxCall = bid;
				MaxCaller = 3;
				if (StayOnCaller == 3) {
					if (Player4Call != 1) {
						CurrentCaller = 4;
					} else if (Player1Call != 1) {
						CurrentCaller = 1;
					} else if (Player2Call != 1) {
						CurrentCaller = 2;
					}
				}
				else{
					CurrentCaller = StayOnCaller;
				}
			} else {
				NoOfPlayerCall = NoOfPlayerCall + 1;
				if (StayOnCaller == 3) {
					if (Player4Call != 1) {
						StayOnCaller = 4;
						if (Player4Call == 0) {
							CurrentCaller = 4;
						} else if (Player1Call == 0) {
							CurrentCaller = 1;
						} else if (Player2Call == 0) {
							CurrentCaller = 2;
						}
					} else if (Player1Call != 1) {
						StayOnCaller = 1;
						if (Player1Call == 0) {
							CurrentCaller = 1;
						} else if (Player2Call == 0) {
							CurrentCaller = 2;
						}
					} else if (Player2Call != 1) {
						StayOnCaller = 2;
						if (Player2Call == 0) {
							CurrentCaller = 2;
						}
					}
				} else {
					if (Player4Call != 1) {
						CurrentCaller = 4;
					} else if (Player1Call != 1) {
						CurrentCaller = 1;
					} else if (Player2Call != 1) {
						CurrentCaller = 2;
					}
				}
			}
		}
		
		if (SerialNo == 4) {
			Player4Call = bid;
			if (bid >= MaxCall) {
				MaxCall = bid;
				MaxCaller = 4;
				if (StayOnCaller == 4) {
					if (Player1Call != 1) {
						CurrentCaller = 1;
					} else if (Player2Call != 1) {
						CurrentCaller = 2;
					} else if (Player3Call != 1) {
						CurrentCaller = 3;
					}
				}
				else{
					CurrentCaller = StayOnCaller;
				}
			} else {
				NoOfPlayerCall = NoOfPlayerCall + 1;
				if (StayOnCaller == 4) {
					if (Player1Call != 1) {
						StayOnCaller = 1;
						if (Player1Call == 0) {
							CurrentCaller = 1;
						} else if (Player2Call == 0) {
							CurrentCaller = 2;
						} else if (Player3Call == 0) {
							CurrentCaller = 3;
						}
					} else if (Player2Call != 1) {
						StayOnCaller = 2;
						if (Player2Call == 0) {
							CurrentCaller = 2;
						} else if (Player3Call == 0) {
							CurrentCaller = 3;
						}
					} else if (Player3Call != 1) {
						StayOnCaller = 3;
						if (Player3Call == 0) {
							CurrentCaller = 3;
						}
					}
				} else {
					if (Player1Call != 1) {
						CurrentCaller = 1;
					} else if (Player2Call != 1) {
						CurrentCaller = 2;
					} else if (Player3Call != 1) {
						CurrentCaller = 3;
					}
				}
			}
		}
		// On the server the call is stored for opcode 2; receivers replaying it set no marker.
		if (Network.isServer) {
			temp1 = SerialNo;
			temp2 = bid;
			gameState =  "SomeoneCall";
		}
	}

	/// <summary>
	/// Places a played card as this viewer sees it. The four table positions are rotated by PSN, so
	/// this machine's own card lands at (0.7, -0.5) and the following seats take the next positions
	/// in order. Example: with PSN 3, seat 3 is at (0.7, -0.5), seat 4 at (1.4, 0), seat 1 at (0.7,
	/// 0.5) and seat 2 at (0, 0).
	/// </summary>
	[RPC]
	public void PlayACard(int who,string cardnam,int sortOrder){
		Vector3 v1 = new Vector3 (0.7f, -0.5f, 0);
		Vector3 v2 = new Vector3 (1.4f, 0, 0);
		Vector3 v3 = new Vector3 (0.7f, 0.5f, 0);
		Vector3 v4 = new Vector3 (0.0f, 0, 0);
		if(PSN == 2){
			v2 = new Vector3 (0.7f, -0.5f, 0);
			v3 = new Vector3 (1.4f, 0, 0);
			v4 = new Vector3 (0.7f, 0.5f, 0);
			v1 = new Vector3 (0.0f, 0, 0);
		} else if(PSN == 3){
			v3 = new Vector3 (0.7f, -0.5f, 0);
			v4 = new Vector3 (1.4f, 0, 0);
			v1 = new Vector3 (0.7f, 0.5f, 0);
			v2 = new Vector3 (0.0f, 0, 0);
		} else if(PSN == 4){
			v4 = new Vector3 (0.7f, -0.5f, 0);
			v1 = new Vector3 (1.4f, 0, 0);
			v2 = new Vector3 (0.7f, 0.5f, 0);
			v3 = new Vector3 (0.0f, 0, 0);
		}
		// The card is found by name, so cardnam must equal a card object's name. Its new sorting
		// order takes it out of the hand range before Allingment re-centres the hand, and GrabCard
		// later clears cards whose order is above 40.
		if (who == 1) {
			Player1Card = cardnam;
			GameObject.Find (Player1Card).transform.position = v1;
			GameObject.Find (Player1Card).GetComponent<SpriteRenderer>().sortingOrder = sortOrder;
			if (FirstPlayer == 1) {
				CardType = Player1Card[0];
			}
		} else if (who == 2) {
			Player2Card = cardnam;
			GameObject.Find (Player2Card).transform.position = v2;
			GameObject.Find (Player2Card).GetComponent<SpriteRenderer>().sortingOrder = sortOrder;
			if (FirstPlayer == 2) {
				CardType = Player2Card[0];
			}
		} else if (who == 3) {
			Player3Card = cardnam;
			GameObject.Find (Player3Card).transform.position = v3;
			GameObject.Find (Player3Card).GetComponent<SpriteRenderer>().sortingOrder = sortOrder;
			if (FirstPlayer == 3) {
				CardType = Player3Card[0];
			}
		} else if (who == 4) {
			Player4Card = cardnam;
			GameObject.Find (Player4Card).transform.position = v4;
			GameObject.Find (Player4Card).GetComponent<SpriteRenderer>().sortingOrder = sortOrder;
			if (FirstPlayer == 4) {
				CardType = Player4Card[0];
			}
		}
		ShowTrumpBy = 0;
		Allingment ();
		if (Network.isServer) {
			temp1 = who;
			temp2 = sortOrder;
			tempc [0] = cardnam [0];
			tempc [1] = cardnam [1];
			if (tempc [1] == '1') {
				tempc [2] = cardnam [2];
			}
			gameState =  "CardWasPlayed";
		}
		// The turn passes to the next seat, wrapping 4 to 1. In single-hand play the lone player's
		// partner, two seats away, is skipped. Example: with SingleHandPlayer 1, after seat 2
		// plays, 3 becomes 4.
		NoOfPlay = NoOfPlay + 1;
		PlayertoPlay = PlayertoPlay + 1;
		if (PlayertoPlay > 4) {
			PlayertoPlay = 1;
		}
		if (SingleHandPlayer == 1 && PlayertoPlay == 3) {
			PlayertoPlay = 4;
		} else if (SingleHandPlayer == 2 && PlayertoPlay == 4) {
			PlayertoPlay = 1;
		} else if (SingleHandPlayer == 3 && PlayertoPlay == 1) {
			PlayertoPlay = 2;
		} else if (SingleHandPlayer == 4 && PlayertoPlay == 2) {
			PlayertoPlay = 3;
		}
		PlayAudio(Play);
	}

	/// <summary>
	/// Records who revealed the trump, has TrumpCard flip the card on the table, and on the server
	/// raises the marker for opcode 13.
	/// </summary>
	[RPC]
	public void FlipTrumpCard(int who){
		ShowTrumpBy = who;
		ShowTrump = true;
		TrumpCard trumpCard = GameObject.Find ("Tram Card").GetComponent<TrumpCard>();
		trumpCard.FlipTrump();
		if (Network.isServer) {
			temp1 = who;
			gameState =  "FlipTrumpClicked";
		}
	}

	/// <summary>
	/// Declares single hand for the seat, which also leads. In seventh-card mode the set-aside card
	/// goes back to order base+6 of the bidder's range (6, 14, 22 or 30), so it rejoins the hand
	/// and Allingment shows it.
	/// </summary>
	[RPC]
	public void SingleMessage(int who){
		if (!AlreadyGrab && gameState.Equals ("Single")) {
			AlreadyGrab = true;
			if (who == 1) {
				SingleHandPlayer = 1;
				FirstPlayer = 1;PlayertoPlay = 1;
			} else if (who == 2) {
				SingleHandPlayer = 2;
				FirstPlayer = 2;PlayertoPlay = 2;
			} else if (who == 3) {
				SingleHandPlayer = 3;
				FirstPlayer = 3;PlayertoPlay = 3;
			} else if (who == 4) {
				SingleHandPlayer = 4;
				FirstPlayer = 4;PlayertoPlay = 4;
			}
			SingleHand = true;
			PlayerStateInit ();
			if (Trump == '7') {
				if (MaxCaller == 1) {
					GameObject.Find (SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 6;
				} else if (MaxCaller == 2) {
					GameObject.Find (SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 14;
				} else if (MaxCaller == 3) {
					GameObject.Find (SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 22;
				} else if (MaxCaller == 4) {
					GameObject.Find (SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 30;
				}
				Allingment();
			}
			if (Network.isServer) {
				temp1 = who;
				gameState = "SingleMessageClicked";
			}
		}
	}

	/// <summary>
	/// Declines single hand for one seat through the acknowledgement flags, sent as opcode 19.
	/// </summary>
	[RPC]
	public void NoSingleMessage(int who){
		if (!AlreadyGrab && gameState.Equals ("Single")) {
			AlreadyGrab = true;
			if(who == 1)
				Player1State = 1;
			else if(who == 2)
				Player2State = 1;
			else if(who == 3)
				Player3State = 1;
			else if(who == 4)
				Player4State = 1;
			WhoClickOk = who;
			gameState = "NoSingleMessageClicked";
		}
	}

	/// <summary>
	/// Confirms the single-hand announcement for one seat, sent as opcode 20.
	/// </summary>
	[RPC]
	public void SingleOkMessage(int who){
		if (!AlreadyGrab && gameState.Equals ("Single2")) {
			AlreadyGrab = true;
			if(who == 1)
				Player1State = 1;
			else if(who == 2)
				Player2State = 1;
			else if(who == 3)
				Player3State = 1;
			else if(who == 4)
				Player4State = 1;
			WhoClickOk = who;
			gameState = "SingleOkMessageClicked";
		}
	}

	/// <summary>
	/// Stores a remote seat's name; seat 1 is not handled here. The current state is saved in temps
	/// unless a name broadcast is already pending. Two names arriving before the next sync
	/// therefore still return to the original state.
	/// </summary>
	[RPC]
	public void SetName(int who, string s){
		Gui1 gui = GameObject.Find ("GameBoard").GetComponent<Gui1> ();
		if (who == 2) {
			gui.Player2Name = s;
		} else if(who == 3) {
			gui.Player3Name = s;
		} else if(who == 4) {
			gui.Player4Name = s;
		}
		if (!gameState.Equals ("NameWasSet"))
			temps = gameState;
		gameState =  "NameWasSet";
	}
}
