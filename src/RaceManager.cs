/*
 * Runs a four-seat card match as the listener of a Google Play Games real-time room. A static
 * factory creates the single instance and opens or joins a room; on connection SetupTrack binds
 * participants to seats and flags empty ones, and later disconnects turn seats virtual. Each local
 * action goes through UpdateSelf, which broadcasts a one-letter byte message and makes the same
 * state change OnRealTimeMessageReceived makes when a peer's copy arrives, keeping every device's
 * PlayState in step. Hands live in each card sprite's sortingOrder: 0–7 seat 1, 8–15 seat 2, 16–23
 * seat 3, 24–31 seat 4, with 100 for the set-aside seventh card.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using GooglePlayGames.BasicApi.Multiplayer;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
/// <summary>
/// Only one instance is live at a time: every factory overwrites sInstance, Instance exposes it,
/// and CleanUp sets it back to null, so Instance is null before the first factory call and after
/// CleanUp. The constructor is private, so the static methods are the only way to get an instance.
/// </summary>
public class RaceManager :RealTimeMultiplayerListener
{
	//the track to spawn cars onto
	private const string RaceTrackName = "GameBoard";
	
	//we're going to allow only 4 players
	private const int QuickGameOpponents = 3;
	
	//no special game variants, zero means no variants
	private const int GameVariant = 0;
	
	//configuration constants
	private const int MinOpponents = 1;
	private const int MaxOpponents = QuickGameOpponents;
	/// <summary>
	/// Together these shape RoomSetupProgress: elapsed seconds since construction times 0.5, capped
	/// at 5, are added on top of the last percentage reported by the server.
	/// </summary>
	private const float FakeProgressSpeed = 0.5f;
	private const float MaxFakeProgress = 5f;
	
	/* possible values of mRaceState */
	public enum RaceState
	{
		SettingUp = 0,   /* we're in the process of setting up a race */
		Playing,         /* playing a race */
		SetupFailed,     /* failure during room setup */
		Aborted,         /* attempted to play but something went wrong */
		Finished         /* race finished normally */
	}
	
	/// <summary>
	/// Only this class sets these. NewDeal until the deck is shared, CallOn for bidding, SetTrump
	/// once bidding ends, InfoWindow after trump is sent, NextDeal when every seat confirms 'w',
	/// GameOnTemp or GameOnTemp2 after the rest is dealt, Single once LegalPlayCheck passes,
	/// Single2 after a single-hand claim, GameOn between tricks, Grab when a trick is full,
	/// Marriage when a shown trump reveals king and queen in one hand, GameFinished when the deal
	/// is decided. Abandoned marks a void deal; 'a' and 'x' confirmations lead back to NewDeal.
	/// </summary>
	public enum PlayState
	{
		NewDeal = 0,
		CallOn,
		SetTrump,
		InfoWindow,
		NextDeal,
		GameOnTemp,
		GameOnTemp2,
		Abandoned,
		GameOn,
		
		Grab,
		Marriage,
		GameFinished,
		Single,
		Single2,
		
	}
	//the one and only RaceManager instance (only one race at a time supported)
	private static RaceManager sInstance = null;
	
	//current state of the race and of the card play
	private RaceState mRaceState = RaceState.SettingUp;
	private PlayState mPlayState = PlayState.NewDeal;
	
	//rank at which we finished
	private int mFinishRank = 0;
	
	//room setup progress
	public float mRoomSetupProgress = 0.0f;
	/// <summary>
	/// Captured in the constructor from Time.time and never reset, so the fake part of
	/// RoomSetupProgress counts from instance creation.
	/// </summary>
	private float mRoomSetupStartTime = 0.0f;
	
	//my field
	private string[] CarNames = { "Player1", "Player2", "Player3", "Player4" };
	/// <summary>
	/// Filled from GetSelf in OnRoomConnected; empty until the room connects.
	/// </summary>
	public string mMyParticipantId = string.Empty;
	/// <summary>
	/// Display names per seat: taken from the participant's name in SetupTrack, or replaced by a
	/// compass label once the seat is empty or its peer disconnects.
	/// </summary>
	public string Player1Name=string.Empty,  Player2Name=string.Empty,  Player3Name=string.Empty,  Player4Name=string.Empty;
	/// <summary>
	/// This device's own seat, 1 to 4, fixed in SetupTrack by its position in the connected list.
	/// It chooses which sorting range is this player's hand (seat 1 owns 0–7, seat 2 owns 8–15, and
	/// so on) and its team: seats 1 and 3 are team 1, seats 2 and 4 team 2. It stays 1 until
	/// SetupTrack finds this device's participant.
	/// </summary>
	public int PlayerSerialNo = 1;
	/// <summary>
	/// CurrentBidder is the seat that shuffles and opens the deal; StartFromBegin moves it
	/// 1→2→3→4→1 and copies it into CurrentCaller, StayOnCaller, PlayertoPlay and FirstPlayer.
	/// MaxCaller is the seat whose bid won, and its team must reach MaxCall card points; CommonInit
	/// resets them to 0 and 15.
	/// </summary>
	public int CurrentBidder = 1,  CurrentCaller = 1, MaxCaller = 1, MaxCall=15, StayOnCaller=1;
	/// <summary>
	/// Per-seat bid values; the all-pass check treats three seats at 1 followed by a fourth at 0 as
	/// three passes. NoOfPlayerCall counts bids made, and that check runs only once it reaches 3.
	/// </summary>
	public int Player1Call = 0, Player2Call = 0, Player3Call = 0, Player4Call = 0, NoOfPlayerCall=0;
	/// <summary>
	/// Seat on whose behalf UpdateSelf sends 'b' and 'p'; 0 means this device's own seat, so a
	/// nonzero value lets this device send moves for another seat. UpdateSelf never sets it back to
	/// 0.
	/// </summary>
	public int WhichPlayer = 0;
	/// <summary>
	/// Suit letter of trump as it appears first in card names, '0' when none is set, or '7' when
	/// the trump suit is read from the bidder's set-aside card (the first letter of SeventhName).
	/// </summary>
	public char Trump = '0';
	/// <summary>
	/// Handshake flags: 1 means the seat has confirmed the current step. PlayerStateInit zeroes all
	/// four after each completed step and whenever a double, redouble or full set is sent or arrives.
	/// </summary>
	public int Player1State = 0, Player2State = 0, Player3State = 0, Player4State = 0;
	public bool WindowOn = false;
	/// <summary>
	/// Which escalations were declared this deal; DoubleP, ReDoubleP and FullSetP hold the
	/// declaring seat (0 for none), and WinLoseCheck adds their bonuses according to that seat's
	/// team.
	/// </summary>
	public bool Double = false,  ReDouble = false,  FullSet = false;
	public int DoubleP = 0, ReDoubleP = 0, FullSetP = 0;
	/// <summary>
	/// 32 sorting orders in child order of "Play Card": the dealer fills and shuffles it, sends it
	/// in the 33-byte 'n' message, and NewDeal and NextDeal give card i the order cardno[i], which
	/// decides whose hand it joins.
	/// </summary>
	private int[] cardno;
	/// <summary>
	/// False until this deal's deck has been sent or received; it switches the meaning of 'n' from
	/// "here is the deck" to "deal the rest", and with it the length MessageLength expects.
	/// </summary>
	private bool NiwDeal = false;
	/// <summary>
	/// SeventhName is the card set aside by SeventhPointCheck; SeventhPoint becomes true when the
	/// bidder's hand also holds a jack, a nine or a card with rank character '1' of that suit.
	/// </summary>
	public string SeventhName = string.Empty;
	public bool SeventhPoint = false;
	public string LegalErrorMsg = string.Empty;
	public string CallMessage = string.Empty;
	public char CardType = '0';
	/// <summary>
	/// Card played by each seat, as a sprite name: suit letter, rank letter, plus a third character
	/// when the rank letter is '1'; "xx" means no card yet this deal.
	/// </summary>
	public string Player1Card = "xx", Player2Card = "xx", Player3Card = "xx", Player4Card = "xx";
	/// <summary>
	/// Sent as byte 5 of a 'p' message and applied by receivers as the played card's sortingOrder.
	/// </summary>
	public int TempSortOrder = 0;
	/// <summary>
	/// PlayertoPlay is the seat whose turn it is, FirstPlayer the seat that led the trick;
	/// HighCardCheck overwrites both with the trick winner. NoOfPlay counts cards in the current
	/// trick and NoOfPlay2 counts tricks collected by GrabCard.
	/// </summary>
	public int PlayertoPlay = 1, FirstPlayer = 1, NoOfPlay = 0, NoOfPlay2 = 0;
	/// <summary>
	/// True once trump is shown; from then on HighCardCheck gives trump cards their bonus and
	/// GameAlreadyFinish may end the deal early. ShowTrumpBy keeps the seat that showed it.
	/// </summary>
	public bool ShowTrump = false;
	public int ShowTrumpBy = 0;
	/// <summary>
	/// Seat found by MarriageCheck holding both the trump king and queen, 0 if none.
	/// </summary>
	public int MarriagePlayer = 0;
	public bool Marriage = false;
	/// <summary>
	/// TeamNPoint are card points won this deal, 28 in the deck (jack 3, nine 2 and each of the two
	/// '1' cards 1, per suit); TeamNScore is the running match score, checked against ±6 by
	/// GameOverCheck.
	/// </summary>
	public int Team1Point = 0, Team2Point = 0, Team1Score = 0, Team2Score = 0;
	/// <summary>
	/// Guards WinLoseCheck so a deal is scored once even though several paths reach GameFinished;
	/// CommonInit clears it.
	/// </summary>
	public bool WinLose = false;
	private bool GameOver = false;
	public int Winteam=0;
	/// <summary>
	/// Static, so the counts outlive instances within a run; LeaderBoard turns them into a score.
	/// </summary>
	public static int NoOfWin = 0;
	public static int NoOfLose = 0;
	private Sprite ClubCard, DiamondCard, HeartCard, SpadeCard, BackCard;
	public Texture2D SevenCardTexture;
	public float Seconds = 3.0f;
	public bool PlaySound = true;
	/// <summary>
	/// Sound plays only while this equals 1.
	/// </summary>
	public int VolumnControl = 1;
	/// <summary>
	/// SingleHand marks a single-hand claim for this deal and SingleHandPlayer the claiming seat,
	/// whose partner is then skipped; PointGet records that the claimant lost a trick.
	/// </summary>
	public bool SingleHand=false;
	public int SingleHandPlayer=0;
	public bool PointGet=false;
	
	/// <summary>
	/// True for a seat with no live participant, set by SetupTrack or a disconnect. MarkReady and
	/// most confirm paths in UpdateSelf treat offline seats as already confirmed.
	/// </summary>
	public bool Player1Off = false;
	public bool Player2Off = false;
	public bool Player3Off = false;
	public bool Player4Off = false;
	/// <summary>
	/// True on the one device that drives the virtual seats, by the rule at the end of SetupTrack;
	/// NewDeal lets it shuffle when the dealer's seat is offline.
	/// </summary>
	public bool VirtualPlayon = false;
	public bool OKPressed = false;
		
	//my field
	private static string LeaderboardId = "YOUR_LEADERBOARD_ID";
	
	/// <summary>
	/// Private, so only the static factories create an instance; records the start time for
	/// RoomSetupProgress and allocates the 32-slot deck.
	/// </summary>
	private RaceManager() {
		mRoomSetupStartTime = Time.time;
		cardno = new int[32];
	}
	
	//my method
	//quick play
	public static void CreateQuickGame()
	{
		// Replaces any existing instance before asking the platform for an automatched room; the
		// new instance receives all room callbacks.
		sInstance = new RaceManager();
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(MinOpponents,MaxOpponents,GameVariant,sInstance);

	}
	
	//invitation
	public static void CreateWithInvitationScreen()	{
		
		sInstance = new RaceManager();		
		PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen(MinOpponents, MaxOpponents, GameVariant, sInstance);
	}
	
	//invitation received
	public static void AcceptFromInbox() {
			// Accepts from the inbox with a fresh instance as listener; the previous instance, if
			// any, is no longer reachable through Instance.
			sInstance = new RaceManager();
		 	PlayGamesPlatform.Instance.RealTime.AcceptFromInbox(sInstance);		
	}
	
		
//Leader board	
public static void LeaderBoard () {	
		 
		// Authentication and reporting are asynchronous and both callbacks are empty; the report
		// and the leaderboard UI happen only if localUser.authenticated is already true at the
		// second check.
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) => {
			});
		
		}
		// Wins weigh 10 and losses 5, e.g. 3 wins and 2 losses report 40; the counters are static,
		// so this covers every game finished in the current run.
		long Score= (NoOfWin*10 + NoOfLose*5);
		
		if (Social.localUser.authenticated)	{
			   Social.ReportScore(Score, LeaderboardId , (bool success) => { 
			  });
			
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderboardId);
		}
		
	}
	//my method
	//When an invitation to this player arrives on the client, the onInvitationReceived(Invitation invitation, boolean shouldAutolaunch) 
	//method of the InvitationReceivedListener will be called.   The invitationId of the invitation is contained within the invitation object.    
	//The invitationId can be passed here to join a game that the player has received an invitation for.
	public static void AcceptInvitation(string invitationId)
	{
		sInstance = new RaceManager();
		PlayGamesPlatform.Instance.RealTime.AcceptInvitation(invitationId, sInstance);
	}
	
	//my method
	public RaceState State {
		get {
			return mRaceState;
		}
	}
	//my method
	public PlayState  State2 {
		get {
			return mPlayState;
		}
	}
	
	public static RaceManager Instance { 
		get {
			return sInstance;
		}
	}
	
	//my method
	public int FinishRank {
		get {
			return mFinishRank;
		}
	}
	
	//my method
	public float RoomSetupProgress {
		// Example: if the server last reported 60 and 4 seconds passed since construction, delta
		// is 2 and the result 62; after 20 seconds delta caps at 5, giving 65; a server value of
		// 97 plus 5 is clipped to 99, so the bar never shows 100.
		get {
			
			//How long it has been since we last checked
			float delta = (Time.time - mRoomSetupStartTime) * FakeProgressSpeed;
			
			if (delta > MaxFakeProgress) {
				delta = MaxFakeProgress;
			}
			
			//The real progress (from the server) plus an incrementing amount since we got those measurements
			float realPlusFake = mRoomSetupProgress + delta;
			
			//Makes it look less jerky; if we've reached 100 on the backend and then still have to start the race...
			return realPlusFake < 99 ? realPlusFake : 99;
		} 
	}
	
	//my method
	public void Initialize()
	{
		// Full match reset: seat 1 becomes bidder, scores clear and the seat markers return to
		// their fixed spots. It also clears the Player*Off flags and VirtualPlayon, so a call
		// after SetupTrack drops the virtual-seat flags SetupTrack set.
		CurrentBidder = 1;
		CurrentCaller = 1;
		StayOnCaller = 1;
		PlayertoPlay = 1;
		FirstPlayer = 1;
		Team1Score = 0;
		Team2Score = 0;
		GameOver = false;
		Winteam = 0;
		Player1Off = false;
		Player2Off = false;
		Player3Off = false;
		Player4Off = false;
		VirtualPlayon = false;
		NoOfPlayerConnected = 0;
		PointCardControl();
		CommonInit();			 
		// Fixed markers for the four seats: Player1 below, Player2 right, Player3 above, Player4
		// left, in scene units.
		GameObject.Find("Player1").transform.position = new Vector3(0f, -2.4f, 0f);
		GameObject.Find("Player2").transform.position = new Vector3(4.2f, 0f, 0f);
		GameObject.Find("Player3").transform.position = new Vector3(0f, 2.4f, 0f);
		GameObject.Find("Player4").transform.position = new Vector3(-4.2f, 0f, 0f);
		
	
	}
	
	/// <summary>
	/// Per-deal reset, also used by StartFromBegin: every card goes back to sortingOrder 0–31 in
	/// child order, is straightened and parked off the table, and bids, trump, escalations, trick
	/// state, points and flags clear. Team scores, CurrentBidder and seat data are kept, so only
	/// the deal restarts.
	/// </summary>
	private void CommonInit()  //initialize when play start again
	{
		  	
		Transform[] Listobject = GameObject.Find("Play Card").GetComponentsInChildren<Transform>();
		int index = -1;
		foreach (Transform transform in Listobject) {
			// Children whose name is shorter than 4 characters are the cards; longer names,
			// including the "Play Card" parent that GetComponentsInChildren also returns, are
			// skipped, so the k-th card gets order k.
			if (transform.gameObject.name.Length < 4) {
				index = index + 1;
				transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder = index;
				transform.gameObject.transform.rotation =  Quaternion.Euler(0,0,0);
				 
				transform.gameObject.transform.position = new Vector3(10f, 10f, -20f);
			}
		}
		// Puts the CardBack object on the table; NextDeal moves it away once all cards are dealt.
		GameObject.Find("CardBack").transform.position =  new Vector3(0.7f, 0f, 0f);  
		// MaxCaller 0 means no winning bidder yet; WinLoseCheck and GameAlreadyFinish act only on
		// 1 to 4, so nothing is scored for 0.
		MaxCaller= 0;
		MaxCall=15;
		Player1Call = 0;
		Player2Call = 0;
		Player3Call = 0;
		Player4Call = 0;
		NoOfPlayerCall = 0;
		Player1State = 0;
		Player2State = 0;
		Player3State = 0;
		Player4State = 0;
		WindowOn = false;
		Trump = '0';
		Double = false;
		ReDouble = false;
		FullSet = false;
		DoubleP = 0;
		ReDoubleP = 0;
		FullSetP = 0;
		NiwDeal = false;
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
		WinLose = false;	
		Seconds = 3.0f;
		PlaySound = true;	
		SingleHand = false;
		SingleHandPlayer=0;
		PointGet=false;
		OKPressed = false;
	}
	
	//my method
	public void PlayAudio( AudioClip clip) {
		// Plays at the world origin only if sound is on and a clip was supplied, so a missing clip
		// is silently skipped.
		if (VolumnControl == 1 && clip != null) {
			AudioSource.PlayClipAtPoint(clip, Vector3.zero);
		}
	}
	
	//my method
	//Setup the racetrack & cars
	private void SetupTrack() {
		// Seats are filled in the order GetConnectedParticipants returns, so every device must get
		// the same list order for all of them to agree on seat numbers.
		BehaviorUtils.MakeVisible(GameObject.Find(RaceTrackName), true);		
		
		//grab player info
		Participant self = GetSelf();
		List<Participant> racers = GetRacers();
		
		for (int i = 0; i < CarNames.Length; i++) {
			GameObject car = GameObject.Find(CarNames[i]);
			// A seat index past the connected count has no participant and becomes a virtual seat
			// below.
			Participant p = i < racers.Count ? racers[i] : null;
			
			//getting name
			string[] nameWords = null;
			if(p !=null) {
			  				
				if(CarNames[i] == "Player1") {
				  // The seat name is the first word of the display name; if that word is "Player",
				  // the second word is used after "P- ", e.g. "Player Blue" becomes "P- Blue".
				  nameWords = p.DisplayName.Split( new[] {' '} );
				  Player1Name = nameWords[0];
				  if(Player1Name.Equals("Player") && nameWords.Length > 1) {
		  		  	Player1Name = "P- " + nameWords[1];
		  		  }
		  		}
				else if(CarNames[i] == "Player2") {
				  nameWords = p.DisplayName.Split( new[] {' '} );
				  Player2Name = nameWords[0];
				  if(Player2Name.Equals("Player") && nameWords.Length > 1) {
		  		  	Player2Name = "P- " + nameWords[1];
		  		  }
		  		}
				else if(CarNames[i] == "Player3"){
				  nameWords = p.DisplayName.Split( new[] {' '} );
				  Player3Name = nameWords[0];
				  if(Player3Name.Equals("Player") && nameWords.Length > 1) {
		  		  	Player3Name = "P- " + nameWords[1];
		  		  }
		  		}
				else if(CarNames[i] == "Player4")	{
				  nameWords = p.DisplayName.Split( new[] {' '} );
				  Player4Name = nameWords[0];
				  if(Player4Name.Equals("Player") && nameWords.Length > 1) {
		  		  	Player4Name = "P- " + nameWords[1];
		  		  }	
		  		}
			}
			
			// Marks this device's own seat; only that seat gets SetBlinking(true).
			bool isMyCar = p != null && p.ParticipantId.Equals(self.ParticipantId);
			
			if (p != null) {
				BehaviorUtils.MakeVisible(car, true);
				 
				// Stores the participant id on the seat's CarController so VirtualPlayer and
				// RemoveCarFor can later find the seat by id.
				CarController controller = car.GetComponent<CarController>();
				controller.SetParticipantId(p.ParticipantId);								
				controller.SetBlinking(isMyCar);
				
				// The seat this device sits in fixes PlayerSerialNo for the whole room session.
				if(isMyCar) {
					if(CarNames[i] == "Player1") {
						PlayerSerialNo = 1;
					}
					else if(CarNames[i] == "Player2") {
						PlayerSerialNo = 2;
					}
					else if(CarNames[i] == "Player3"){
						PlayerSerialNo = 3;
					}
					else if(CarNames[i] == "Player4")	{
						PlayerSerialNo = 4;
					}
				}
			} else {
				
				// Empty seats stay shown with a compass name, an Off flag and a one-digit id "1"
				// to "4" on their controller.
				BehaviorUtils.MakeVisible(car, true);
				
				CarController controller = car.GetComponent<CarController>();
				if(CarNames[i] == "Player1") {
					Player1Off = true;
					Player1Name = "East";					
					controller.SetParticipantId("1");
					controller.SetBlinking(isMyCar);
				}
				else if(CarNames[i] == "Player2") {
					Player2Off = true;
					Player2Name = "North";					
					controller.SetParticipantId("2");
					controller.SetBlinking(isMyCar);
				}
				else if(CarNames[i] == "Player3"){
					Player3Off = true;
					Player3Name = "West";					
					controller.SetParticipantId("3");
					controller.SetBlinking(isMyCar);
				}
				else if(CarNames[i] == "Player4")	{
					Player4Off = true;
					Player4Name = "South";					
					controller.SetParticipantId("4");
					controller.SetBlinking(isMyCar);
				}
			}
		}
		
		// Only the lowest-numbered occupied seat among 1 to 3 qualifies, so at most one device
		// drives the empty seats; for example with seats 1 and 2 empty only the device in seat 3
		// sets it.
		if(Player1Off||Player2Off||Player3Off||Player4Off) {
			if(PlayerSerialNo == 1) {
				VirtualPlayon = true;
			}
			else if(PlayerSerialNo == 2 && Player1Off) {
				VirtualPlayon = true;
			}
			else if(PlayerSerialNo == 3&& Player1Off && Player2Off) {
				VirtualPlayon = true;
			}
		}
		
	}
	
	//my method
	//Tear down the track
	private void TearDownTrack() {
		// Resets each seat controller and passes false to MakeVisible for the board and every
		// seat; called from CleanUp.
		BehaviorUtils.MakeVisible(GameObject.Find(RaceTrackName), false);
		foreach (string carName in CarNames) {
			GameObject car = GameObject.Find(carName);
			car.GetComponent<CarController>().Reset();
			BehaviorUtils.MakeVisible(car, false);
		}
	}
	
	//Room callback
	public void OnRoomConnected(bool success) {
		// Success moves the race to Playing, stores this device's id and seats everyone; failure
		// only records SetupFailed, which callers can read through State.
		if (success) {
			mRaceState = RaceState.Playing;
			mMyParticipantId = GetSelf().ParticipantId;
			SetupTrack();
		} else {
			//reset the state of the singleton so the player can start over without issues
			mRaceState = RaceState.SetupFailed;
		}
	}	
	
	//Room callback
	public void OnLeftRoom() {
		// A finished race keeps Finished; leaving at any other point counts as Aborted.
		if (mRaceState != RaceState.Finished) {
			mRaceState = RaceState.Aborted;
		}
	}
	
	//Room callback
	public void OnParticipantLeft (Participant participant) {
    }
	
	//Room callback
	public void OnPeersConnected (string[] peers) {}
	public void OnPeersDisconnected (string[] peers) {
	
		//if someone gets disconnected during a game, we'll abort the game and go back to the main menu			
		List<Participant> racers = GetRacers();			
		if (mRaceState == RaceState.Playing) {			
			// The game is aborted when fewer than two participants remain in the connected list.
			if (racers == null || racers.Count < MinOpponents + 1) {
					mRaceState = RaceState.Aborted;
			}
		}
		
		// Each departed peer's seat is then handed to virtual play, even when the game was just
		// aborted.
		foreach(string peer in peers)
		{
			VirtualPlayer(peer);
		}
				
	}
		//my method
	private void VirtualPlayer(string participantId){
		// Finds the seat whose stored participant id equals the departed one, marks it offline
		// with its compass name and reruns the VirtualPlayon rule from SetupTrack, so the duty can
		// move to this device when lower seats leave. An id that matches no seat changes nothing.
		foreach(string carName in CarNames) {
			GameObject car = GameObject.Find(carName);
			CarController controller = car.GetComponent<CarController>();
			if(participantId.Equals(controller.ParticipantId)){					
				if(carName.Equals("Player1")) {
					Player1Off=true;
					Player1Name = "East";
				}
				else if(carName.Equals("Player2")) {
					Player2Off=true;
					Player2Name ="North";
				}
				else if(carName.Equals("Player3")){
					Player3Off=true;
					Player3Name = "West";
				}
				else if(carName.Equals("Player4")) {
					Player4Off=true;
					Player4Name = "South";
				}
				
				if(PlayerSerialNo == 1) {
				   VirtualPlayon = true;
				}
				else if(PlayerSerialNo == 2 && Player1Off) {
					VirtualPlayon = true;
				}
				else if(PlayerSerialNo == 3 && Player1Off && Player2Off) {
					VirtualPlayon = true;
				}
				
				
			}
			
		}
		
	}
	
	//my method
	private void RemoveCarFor (string participantId) {
		// Passes false to MakeVisible for the seat bound to the participant id; an unknown id
		// matches no seat.
		foreach (string carName in CarNames) {
			GameObject car = GameObject.Find(carName);
			CarController controller = car.GetComponent<CarController>();
			if (participantId.Equals(controller.ParticipantId)) {
				BehaviorUtils.MakeVisible(car, false);
			}
		}
	}
		
	/// <summary>
	/// Rough count for display, set only from setup progress: 1 between 20 and 80 percent, 2 from
	/// 80 on, left unchanged at or below 20; Initialize sets it to 0.
	/// </summary>
	public int NoOfPlayerConnected;
	//Room callback
	public void OnRoomSetupProgress (float percent) {
		mRoomSetupProgress = percent;
		
		if (percent > 20.0f && percent < 80.0f)	{
			NoOfPlayerConnected = 1;
			
		}
		else if (percent >= 80.0f) {
			NoOfPlayerConnected = 2;
			
		}
		
	}
	
	//Room callback
	//a message from another player arrived
	public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data) {
		
		// Byte 0 is the message code and the rest is read at fixed offsets, so empty messages are
		// dropped before any index is used.
		if(data == null || data.Length < 1) {
			return;
		}
		
		char msg = (char)data[0];
		
		// Example: a 'p' must carry 6 bytes, so a 5-byte 'p' is ignored; MessageLength gives the
		// sizes of the other codes.
		if(data.Length < MessageLength(msg)) {
			return;
		}
		
		// The first 'n' of a deal carries the dealer's shuffled deck, the second tells everyone to
		// lay out the rest; NiwDeal tells them apart.
		if(msg == 'n') {
			if(NiwDeal) {
				// After the full hands are laid out, a '7' trump sets aside the bidder's seventh
				// card and relays this hand, stopping at GameOnTemp; any other trump goes straight
				// to GameOnTemp2 and the hand checks in LegalPlayCheck.
				NextDeal();
				mPlayState = PlayState.GameOnTemp;
				if(Trump == '7') {
					SeventhPointCheck();
					Allingment();
				}
				else {
					mPlayState = PlayState.GameOnTemp2;
					LegalPlayCheck();
				}
			}
			else {
				//the dealer sends the shuffled deck
				for(int i = 0; i < 32; i++) {
					// Bytes 1 to 32 become cardno; each holds a sorting order from 0 to 31, so one
					// byte per card is enough.
					cardno[i] = data[i+1];
				}
				NewDeal();
				mPlayState = PlayState.CallOn;
				// From now on 'n' means "deal the rest" and is expected to be 1 byte long.
				NiwDeal = true;
			}
		}
		else if(msg == 'b') {
			// Byte 1 is the bidding seat, byte 2 its bid; a seat outside 1–4 drops the message
			// before RaceGui.SetBid is called.
			int bidder = data[1];
			int bid = data[2];
			if(bidder < 1 || bidder > 4) {
				return;
			}
			RaceGui.SetBid(bidder, bid, 1);
			
			//Checking if all player passes
			if(NoOfPlayerCall >= 3) {
				// All-pass check, run once at least three bids are in: starting from
				// CurrentBidder, if the first three seats in turn order hold call 1 and the fourth
				// holds 0, the deal is void. E.g. CurrentBidder 3 checks seats 3, 4 and 1 for 1
				// and seat 2 for 0. Any other pattern moves on to SetTrump.
				if(CurrentBidder == 1 && Player1Call == 1 && Player2Call == 1 && Player3Call == 1 && Player4Call == 0) {
					mPlayState = PlayState.Abandoned;
					LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";
				}
				else if(CurrentBidder == 2 && Player2Call == 1 && Player3Call == 1 && Player4Call == 1 && Player1Call == 0) {
					mPlayState = PlayState.Abandoned;
					LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";
				}
				else if(CurrentBidder == 3 && Player3Call == 1 && Player4Call == 1 && Player1Call == 1 && Player2Call == 0) {
					mPlayState = PlayState.Abandoned;
					LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";
				}
				else if(CurrentBidder == 4 && Player4Call == 1 && Player1Call == 1 && Player2Call == 1 && Player3Call == 0) {
					mPlayState = PlayState.Abandoned;
					LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";
				}
				else {
					mPlayState = PlayState.SetTrump;
				}
			}
		}
		else if(msg == 't') {
			// Byte 1 is the trump code character.
			Trump = (char)data[1];
			mPlayState = PlayState.InfoWindow;
		}
		else if(msg == 'd') {
			// Byte 1 is the seat that doubled. Clearing all handshake flags and OKPressed starts a
			// fresh confirmation round for every seat.
			DoubleP = data[1];
			Double = true;
			PlayerStateInit();
			OKPressed = false;
		}
		else if(msg == 'r') {
			ReDoubleP = data[1];
			ReDouble = true;
			PlayerStateInit();
			OKPressed = false;
		}
		else if(msg == 'f') {
			FullSetP = data[1];
			FullSet = true;
			PlayerStateInit();
			OKPressed = false;
		}
		else if(msg == 'w') {
			// 'w' is a ready signal whose byte 1 is the sender's seat. Once every seat, online or
			// offline, counts as confirmed, play moves to NextDeal and the flags clear for the
			// next round.
			MarkReady(data[1]);
			if(AllReady()) {
				mPlayState = PlayState.NextDeal;
				PlayerStateInit();
			}
		}
		else if(msg == 's') {
			// A one-byte signal: skips the seventh-card step and runs the hand checks in
			// LegalPlayCheck.
			mPlayState = PlayState.GameOnTemp2;
			LegalPlayCheck();
		}
		else if(msg == 'a') {
			// When all seats have confirmed 'a', the deal is thrown in and a new one starts with
			// the next bidder.
			MarkReady(data[1]);
			if(AllReady()) {
				mPlayState = PlayState.NewDeal;
				StartFromBegin();
			}
		}
		else if(msg == 'p') {
			int player = data[1];
			// Bytes 2 and 3 give suit and rank letters; a rank letter '1' means the name has a
			// third character in byte 4. E.g. bytes 'h','1','0' rebuild "h10", while 'h','k' give
			// "hk" and byte 4 is ignored.
			string card = string.Empty + (char)data[2] + (char)data[3];
			if(data[3] == '1') {
				card = card + (char)data[4];
			}
			
			GameObject cardObject = GameObject.Find(card);
			// A name that matches no card sprite drops the whole message, so turn and trick
			// counters do not move.
			if(cardObject == null || cardObject.GetComponent<SpriteRenderer>() == null) {
				return;
			}
			
			if(player >= 1 && player <= 4) {
				if(player == 1) {
					Player1Card = card;
				}
				else if(player == 2) {
					Player2Card = card;
				}
				else if(player == 3) {
					Player3Card = card;
				}
				else {
					Player4Card = card;
				}
				// Receivers give the card the sorting order chosen by the sender, so layering and
				// the GrabCard selection (orders above 40) match on every device.
				cardObject.GetComponent<SpriteRenderer>().sortingOrder = data[5];
				// Only the trick's leader sets CardType, the suit letter of the lead.
				if(FirstPlayer == player) {
					CardType = card[0];
				}
			}
			
			// Called even for a seat outside 1–4, in which case CardAllign places nothing.
			CardAllign(player);
			NoOfPlay++;
			PlayertoPlay++;
			if(PlayertoPlay > 4) {
				PlayertoPlay = 1;
			}
			// In a single hand the claimant's partner sits out, so the turn skips the partner:
			// e.g. with SingleHandPlayer 2, after seat 3 plays the turn goes to seat 1 instead of
			// seat 4. Partners are 1 with 3 and 2 with 4.
			if(SingleHandPlayer == 1 && PlayertoPlay ==3) {
				PlayertoPlay = 4;
			}
			else if(SingleHandPlayer == 2 && PlayertoPlay ==4) {
				PlayertoPlay = 1;
			}
			else if(SingleHandPlayer == 3 && PlayertoPlay ==1) {
				PlayertoPlay = 2;
			}
			else if(SingleHandPlayer == 4 && PlayertoPlay ==2) {
				PlayertoPlay = 3;
			}
			
			// A trick is complete after 4 cards, or after 3 in a single hand because one seat sits
			// out; Grab then waits for the collection step.
			if(NoOfPlay == 4) {
				mPlayState = PlayState.Grab;
			}
			else if(SingleHand && NoOfPlay >= 3) {
				mPlayState = PlayState.Grab;
			}
		}
		else if(msg == 'g') {
			// 'g' confirms a trick collection; once all four seats have confirmed, play resumes at
			// GameOn.
			MarkReady(data[1]);
			if(AllReady()) {
				mPlayState = PlayState.GameOn;
				PlayerStateInit();
			}
			
			// End checks follow each 'g', in order: a single-hand claim is lost (PointGet) when
			// FirstPlayer, which HighCardCheck sets to the trick winner, is not the claimant; more
			// than 7 collected tricks ends the deal; otherwise GameAlreadyFinish may end it early.
			// WinLose makes WinLoseCheck score only once.
			if(SingleHand && FirstPlayer != SingleHandPlayer) {
				mPlayState = PlayState.GameFinished;
				PlaySound = true;
				PointGet = true;
				if(!WinLose) {
					WinLoseCheck();
					WinLose = true;
				}
			}
			else if(NoOfPlay2 > 7) {
				mPlayState = PlayState.GameFinished;
				PlaySound = true;
				if(!WinLose) {
					WinLoseCheck();
					WinLose = true;
				}
			}
			else if(GameAlreadyFinish()) {
				mPlayState = PlayState.GameFinished;
				PlaySound = true;
				if(!WinLose) {
					WinLoseCheck();
					WinLose = true;
				}
			}
		}
		else if(msg == 'u') {
			// Byte 1 is the seat that revealed trump and is ignored outside 1–4; the reveal itself
			// still happens.
			int shownBy = data[1];
			if(shownBy >= 1 && shownBy <= 4) {
				ShowTrumpBy = shownBy;
			}
			ShowTrump = true;
			
			TrumpControl trumpCard = GameObject.Find("Tram Card").GetComponent<TrumpControl>();
			trumpCard.FlipTrump();
			
			// The trump reveal is when marriage is looked for; a found marriage changes MaxCall
			// and switches to the Marriage state.
			MarriageCheck();
			Allingment();
			if(Marriage) {
				mPlayState = PlayState.Marriage;
			}
		}
		else if(msg == 'x') {
			// 'x' closes a deal: once all seats confirm, the next deal starts. GameOverCheck then
			// runs on every 'x', and the first one that finds the match finished counts a win or loss
			// by this device's team, team 1 being seats 1 and 3.
			MarkReady(data[1]);
			if(AllReady()) {
				mPlayState = PlayState.NewDeal;
				StartFromBegin();
			}
			
			GameOverCheck();
			if(GameOver && mRaceState != RaceState.Finished) {
				mRaceState = RaceState.Finished;
				PlaySound = true;
				if(Winteam == 1) {
					if(PlayerSerialNo == 1 || PlayerSerialNo == 3) {
						NoOfWin++;
					}
					else {
						NoOfLose++;
					}
				}
				else {
					if(PlayerSerialNo == 2 || PlayerSerialNo == 4) {
						NoOfWin++;
					}
					else {
						NoOfLose++;
					}
				}
			}
		}
		else if(msg == 'z') {
			// Byte 1 is the claiming seat, which leads the first trick and moves now. A seat
			// outside 1–4 still turns single hand on, with SingleHandPlayer left at 0.
			int single = data[1];
			if(single >= 1 && single <= 4) {
				SingleHandPlayer = single;
				FirstPlayer = single;
				PlayertoPlay = single;
			}
			SingleHand = true;
			mPlayState = PlayState.Single2;
			PlayerStateInit();
			// With a '7' trump, the set-aside card at order 100 goes back to the bidder's seventh
			// slot, 6, 14, 22 or 30 for MaxCaller 1 to 4, and the hand is relaid so that card
			// shows in it again.
			if(Trump == '7') {
				if(MaxCaller == 1) {
					GameObject.Find(SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 6;
				}
				else if(MaxCaller == 2) {
					GameObject.Find(SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 14;
				}
				else if(MaxCaller == 3) {
					GameObject.Find(SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 22;
				}
				else if(MaxCaller == 4) {
					GameObject.Find(SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 30;
				}
				Allingment();
			}
		}
		else if(msg == 'y' || msg == 'o') {
			// 'y' and 'o' both confirm a step that resumes GameOn once all seats are in.
			MarkReady(data[1]);
			if(AllReady()) {
				mPlayState = PlayState.GameOn;
				PlayerStateInit();
			}
		}
	}
	
	//my method
	//number of bytes a message of the given type carries
	private int MessageLength(char msg) {
		// Minimum length per code, including the code byte: 'n' is 33 before the deck is shared
		// and 1 after, 's' 1, 'b' 3, 'p' 6, every other code 2 (code plus one value). Longer
		// messages pass, and their extra bytes are not read.
		if(msg == 'n') {
			return NiwDeal ? 1 : 33;
		}
		if(msg == 's') {
			return 1;
		}
		if(msg == 'b') {
			return 3;
		}
		if(msg == 'p') {
			return 6;
		}
		return 2;
	}
	
	//my method
	//mark the sending player and every player who is offline as done
	private void MarkReady(int player) {
		// Marks the given seat ready; a seat number outside 1–4 marks nobody but offline seats are
		// still marked, so AllReady never waits on a seat without a player.
		if(player == 1) {
			Player1State = 1;
		}
		else if(player == 2) {
			Player2State = 1;
		}
		else if(player == 3) {
			Player3State = 1;
		}
		else if(player == 4) {
			Player4State = 1;
		}
		
		if(Player1Off) {
			Player1State = 1;
		}
		if(Player2Off) {
			Player2State = 1;
		}
		if(Player3Off) {
			Player3State = 1;
		}
		if(Player4Off) {
			Player4State = 1;
		}
	}
	
	//my method
	private bool AllReady() {
		// True only when all four seats have confirmed; callers clear the flags with
		// PlayerStateInit right after acting on it.
		return Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1;
	}
	
	//my method
	//grab who is playing right now	
	private Participant GetSelf() {
		return PlayGamesPlatform.Instance.RealTime.GetSelf();
	}
	
	//my method
	//get a list of racers who are playing right now
	private List<Participant> GetRacers() {
		// Used both for seat order in SetupTrack and for the abort check in OnPeersDisconnected.
		return PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants();
	}
	
	//my method
	//get a particular participant
	private Participant GetParticipant (string participantId) {
		return PlayGamesPlatform.Instance.RealTime.GetParticipant(participantId);
	}
	
	//my method
	private void CardAllign(int who) {
		
		 // Table spots for each seat's played card, rotated so this device's own seat lands at
		 // (0.7, -0.5). E.g. with PlayerSerialNo 2: seat 2 uses theDWest (0.7,-0.5), seat 3
		 // theDSouth (1.4,0), seat 4 theDEast (0.7,0.5), seat 1 theDNorth (0,0). The initial
		 // values equal the seat 1 layout, which any other serial number keeps.
		 Vector3 theDNorth = new Vector3(0.7f,-0.5f, 0);
		 Vector3 theDWest = new Vector3(1.4f,0.0f,0);
		 Vector3 theDSouth = new Vector3(0.7f,0.5f, 0);
		 Vector3 theDEast = new Vector3(0,0.0f,0);
		if(PlayerSerialNo == 1) {
		  theDNorth = new Vector3(0.7f,-0.5f, 0);
		  theDWest = new Vector3(1.4f,0.0f,0);
		  theDSouth = new Vector3(0.7f,0.5f, 0);
		  theDEast = new Vector3(0,0.0f,0);
		}
		else if(PlayerSerialNo == 2) {
		  theDWest = new Vector3(0.7f,-0.5f, 0);
		  theDSouth = new Vector3(1.4f,0.0f,0);
		  theDEast = new Vector3(0.7f,0.5f, 0);
		  theDNorth = new Vector3(0,0.0f,0);
		}
		else if(PlayerSerialNo == 3){
		  theDSouth = new Vector3(0.7f,-0.5f, 0);
		  theDEast = new Vector3(1.4f,0.0f,0);
		  theDNorth = new Vector3(0.7f,0.5f, 0);
		  theDWest = new Vector3(0,0.0f,0);
		}
		else if(PlayerSerialNo == 4) {
		  theDEast = new Vector3(0.7f,-0.5f, 0);
		  theDNorth = new Vector3(1.4f,0.0f,0);
		  theDWest = new Vector3(0.7f,0.5f, 0);
		  theDSouth = new Vector3(0f,0.0f,0);
		}
		
		// Looks the card up by the name stored for that seat, so PlayerNCard must already hold the
		// played card before this runs.
		if(who==1) {
			GameObject.Find(Player1Card).transform.position = theDNorth;
		}
		else if(who==2) {
			GameObject.Find(Player2Card).transform.position = theDWest;
		}
		else if(who ==3) {
			GameObject.Find(Player3Card).transform.position = theDSouth;
		}
		else if(who ==4) {
			GameObject.Find(Player4Card).transform.position = theDEast;
		}
	}
	
	//my method
	private void WinLoseCheck() {
					
		// Scores the finished deal for the bidding team only. Example: MaxCaller 1, MaxCall 16 and
		// Team1Point 20 give team 1 +1; a double by seat 2 adds 1; a redouble by seat 1 or 3 adds
		// 2; a full set by seat 2 or 4 adds 2; taking all 28 points adds 1 more. A failed bid
		// subtracts 1 and the same escalation amounts, with no 28 bonus.
		if(!SingleHand) {
			if(MaxCaller ==1 || MaxCaller == 3) {
				if(Team1Point >= MaxCall) {
					Team1Score++;
					if(Team1Point == 28) {
						Team1Score++;
					}
					if(DoubleP == 2 || DoubleP ==4) {
						Team1Score++;
					}
					if(ReDoubleP == 1 || ReDoubleP == 3) {
						Team1Score = Team1Score+2;
					}
					if(FullSetP == 2 || FullSetP == 4) {
						Team1Score = Team1Score+2;
					}
					
				}
				else {
					Team1Score--;
					if(DoubleP == 2 || DoubleP == 4) {
						Team1Score--;
					}
					if(ReDoubleP == 1 || ReDoubleP == 3) {
						Team1Score = Team1Score-2;
					}
					if(FullSetP == 2 || FullSetP == 4) {
						Team1Score = Team1Score-2;
					}
				}
				PointCardControl();
			}
			else if(MaxCaller ==2 || MaxCaller == 4) {
				if(Team2Point >= MaxCall) {
					Team2Score++;
					if(Team2Point == 28) {
						Team2Score++;
					}
					if(DoubleP == 1 || DoubleP ==3) {
						Team2Score++;
					}
					if(ReDoubleP == 2 || ReDoubleP == 4) {
						Team2Score = Team2Score+2;
					}
					if(FullSetP == 1 || FullSetP == 3) {
						Team2Score = Team2Score+2;
					}
					
				}
				else {
					Team2Score--;
					if(DoubleP == 1 || DoubleP == 3) {
						Team2Score--;
					}
					if(ReDoubleP == 2 || ReDoubleP == 4) {
						Team2Score = Team2Score-2;
					}
					if(FullSetP == 1 || FullSetP == 3) {
						Team2Score = Team2Score-2;
					}
				}
				PointCardControl();
			}
		}
		else {
			// Single hand: a lost claim (PointGet) costs the claimant's team 3, a held one gains
			// 3. Card points and escalations play no part here.
			if(PointGet) {
			   if(SingleHandPlayer==1 || SingleHandPlayer==3) {
			   	  Team1Score = Team1Score-3;
			   }
			   else if(SingleHandPlayer==2 || SingleHandPlayer==4) {
			   	  Team2Score = Team2Score-3;
			   }
			}
			else {
			   if(SingleHandPlayer==1 || SingleHandPlayer==3) {
			   	  Team1Score = Team1Score+3;
			   }
			   else if(SingleHandPlayer==2 || SingleHandPlayer==4) {
			   	  Team2Score = Team2Score+3;
			   } 
			}
			PointCardControl();
		}
	}
	
	//my method
	private void GameOverCheck() {
		// The match ends once a team reaches +6 or the other falls to -6; team 1's condition is
		// checked first, so it wins if both hold at once. E.g. Team1Score 2 and Team2Score -6
		// gives Winteam 1.
		if(Team1Score >=6 || Team2Score <=-6) {
			GameOver = true;
			Winteam = 1;
		}
		else if(Team2Score >=6 || Team1Score <= -6) {
			GameOver = true;
			Winteam = 2;
		}
	}
	
	//my method
	private void StateInit() {
		// Clears only this device's own handshake flag, leaving the other seats' confirmations in
		// place.
		if(PlayerSerialNo == 1) {
			Player1State=0;
		}
		else if(PlayerSerialNo == 2) {
			Player2State=0;
		}
		else if(PlayerSerialNo == 3) {
			Player3State=0;
		}
		else if(PlayerSerialNo == 4) {
			Player4State=0;
		}
	}
	
	//my method
	private void PlayerStateInit() {
		
		Player1State=0;
		Player2State=0;
		Player3State=0;
		Player4State=0;
		
	}
		
	public void CleanUp()
	{				 
		// Leaves the room, hides the board, marks the race Aborted and drops the singleton; after
		// this Instance is null and a factory must run before another game.
		PlayGamesPlatform.Instance.RealTime.LeaveRoom();
		TearDownTrack();
		mRaceState = RaceState.Aborted;
		sInstance = null;
	}
	
	/// <summary>
	/// Sends the message for local action code c to the peers reliably, then applies locally the
	/// state change OnRealTimeMessageReceived applies to a peer's copy. The byte layouts here must
	/// stay in step with MessageLength and the receive side. An unknown code sends nothing and
	/// changes nothing.
	/// </summary>
	public void UpdateSelf(float deltaT, char c) {
	   
		
	   
		if(c == 'n') {
			
			// Second 'n' of a deal: a one-byte signal to deal the rest. Unlike the receiving side,
			// this path does not call NextDeal itself before the trump-dependent step.
			if(NiwDeal) {
				byte[] messageToSend = new byte[1];
				messageToSend[0] = (byte)c;
				PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
				
			   
			   mPlayState = PlayState.GameOnTemp;
			   if(Trump == '7') {
			   	 SeventhPointCheck();
			   	 Allingment();
			   }
			   else {
			   	 mPlayState = PlayState.GameOnTemp2;
			   	 LegalPlayCheck();
			   }
			}
			else {
			   // First 'n': sends the code plus the 32 shuffled orders, which NewDeal on this
			   // device must already have filled; then bidding opens locally.
			   byte[] messageToSend = new byte[33];
			   messageToSend[0] = (byte)c;
			   for(int i = 1; i< 33; i++){
			   	 messageToSend[i] = (byte)cardno[i-1];
			   }
			   PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
			
			   mPlayState = PlayState.CallOn;
			   NiwDeal = true;
			}
		 
		}
		else if(c == 'b') {
		  
		  byte[] messageToSend = new byte[3]; 
		  messageToSend[0] = (byte)c;
		  // Bids and card plays go out for WhichPlayer's seat, falling back to this device's seat
		  // when 0, so a device running virtual seats can send for them.
		  if(WhichPlayer == 0) {
		  	WhichPlayer = PlayerSerialNo;
		  }
		  messageToSend[1] = (byte)WhichPlayer;
		  if(WhichPlayer == 1) {
		    messageToSend[2] = (byte)Player1Call;
		  }
		  else if(WhichPlayer == 2) {
		    messageToSend[2] = (byte)Player2Call;
		  }
		  else if(WhichPlayer == 3) {
		    messageToSend[2] = (byte)Player3Call;
		  }
		  else if(WhichPlayer == 4) {
		    messageToSend[2] = (byte)Player4Call;
		  }
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  
		  //Checking if all player passes
		  if(NoOfPlayerCall >= 3) {
				// Same all-pass check as the receive side, run on the sender so its own state
				// moves the same way.
				if(CurrentBidder == 1 && Player1Call == 1 && Player2Call == 1 && Player3Call == 1 && Player4Call == 0) {
				   mPlayState = PlayState.Abandoned;
				   LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";					
				}
				else if(CurrentBidder == 2 && Player2Call == 1 && Player3Call == 1 && Player4Call == 1 && Player1Call == 0) {	
				   mPlayState = PlayState.Abandoned;
				   LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";				
				}
				else if(CurrentBidder == 3 && Player3Call == 1 && Player4Call == 1 && Player1Call == 1 && Player2Call == 0) {	
				   mPlayState = PlayState.Abandoned;
				   LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";					
				}
				else if(CurrentBidder == 4 && Player4Call == 1 && Player1Call == 1 && Player2Call == 1 && Player3Call == 0) {
				   mPlayState = PlayState.Abandoned;
				   LegalErrorMsg = "First 3 Player Passed\n Press ok to start again";		
				}
				else {
		           mPlayState = PlayState.SetTrump;
			    }		 	   
		 }
		 
		 }
		 else if(c == 't') {
		 
		  // Byte 1 carries Trump as a single byte, so the trump code must fit in one byte.
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  messageToSend[1] = (byte)Trump;
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		 
		  
		  mPlayState = PlayState.InfoWindow;
		  
		 }
		 else if(c == 'd') {
		      
		  // Like every receiver, the sender starts a fresh confirmation round.
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  messageToSend[1] = (byte)DoubleP;
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  PlayerStateInit();
		  OKPressed = false;
		 }
		 else if(c == 'r') {
		 
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  messageToSend[1] = (byte)ReDoubleP;
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  PlayerStateInit();
		  OKPressed = false;
		 }
		 else if(c == 'f') {
		 
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  messageToSend[1] = (byte)FullSetP;
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  PlayerStateInit();
		  OKPressed = false;
		 }
		 else if(c == 'w') {
		 
		  // Sends this device's seat as ready. Here only offline seats are marked; this device's
		  // own flag is left as it is before all four are checked.
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  if(PlayerSerialNo == 1) {
		     messageToSend[1] = 1;
		  }
		  else if(PlayerSerialNo == 2) {
		     messageToSend[1] = 2;
		  }
		  else if(PlayerSerialNo == 3) {
		     messageToSend[1] = 3;
		  }
		  else if(PlayerSerialNo == 4) {
		     messageToSend[1] = 4;
		  }
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  
		  
		  if(Player1Off) {
		    Player1State = 1;
		  }
		  if(Player2Off) {
		    Player2State = 1;
		  }
		  if(Player3Off) {
		    Player3State = 1;
		  }
		  if(Player4Off) {
		    Player4State = 1;
		  }
		  
		  if(Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
		     mPlayState = PlayState.NextDeal;
		     PlayerStateInit();
		  }
		 
		 }
		 else if(c == 's') {
		 
		  // One-byte signal; the sender runs LegalPlayCheck on its own copy of the deal, like
		  // every receiver.
		  byte[] messageToSend = new byte[1]; 
		  messageToSend[0] = (byte)c;		       
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		   		  
		  mPlayState = PlayState.GameOnTemp2;
		  LegalPlayCheck();
		 }
		 else if(c == 'a') {
		 
		  // Same confirm pattern as 'w'; once everyone has confirmed, the deal is thrown in
		  // through StartFromBegin.
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  if(PlayerSerialNo == 1) {
		     messageToSend[1] = 1;
		  }
		  else if(PlayerSerialNo == 2) {
		     messageToSend[1] = 2;
		  }
		  else if(PlayerSerialNo == 3) {
		     messageToSend[1] = 3;
		  }
		  else if(PlayerSerialNo == 4) {
		     messageToSend[1] = 4;
		  }
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  if(Player1Off) {
		    Player1State = 1;
		  }
		  if(Player2Off) {
		    Player2State = 1;
		  }
		  if(Player3Off) {
		    Player3State = 1;
		  }
		  if(Player4Off) {
		    Player4State = 1;
		  }
		  
		  if(Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
		     mPlayState = PlayState.NewDeal;
		     StartFromBegin();		     
		  }
		 
		 }
		 else if(c == 'p') {
		  
		  // Layout: byte 1 seat, bytes 2–3 suit and rank letters, byte 4 the third letter only for
		  // '1' ranks (otherwise 0), byte 5 TempSortOrder. Example: seat 3 playing "d10" with
		  // TempSortOrder 45 sends 'p', 3, 'd', '1', '0', 45.
		  byte[] messageToSend = new byte[6];
		  messageToSend[0] = (byte)c;
		  if(WhichPlayer == 0) {
		    WhichPlayer = PlayerSerialNo;
		  }
		  if(WhichPlayer == 1) {
		    messageToSend[1] = 1;
		    messageToSend[2] = (byte)Player1Card[0];
		    messageToSend[3] = (byte)Player1Card[1];
		    if ( Player1Card[1]== '1') {
		       messageToSend[4] = (byte)Player1Card[2];
		    }
		  }
		  else if(WhichPlayer == 2) {
		    messageToSend[1] = 2;
		    messageToSend[2] = (byte)Player2Card[0];
		    messageToSend[3] = (byte)Player2Card[1];
		    if ( Player2Card[1]== '1') {
		       messageToSend[4] = (byte)Player2Card[2];
		    }
		  }
		  else if(WhichPlayer == 3) {
		    messageToSend[1] = 3;
		    messageToSend[2] = (byte)Player3Card[0];
		    messageToSend[3] = (byte)Player3Card[1];
		    if ( Player3Card[1]== '1') {
		       messageToSend[4] = (byte)Player3Card[2];
		    }
		  }
		  else if(WhichPlayer == 4) {
		    messageToSend[1] = 4;
		    messageToSend[2] = (byte)Player4Card[0];
		    messageToSend[3] = (byte)Player4Card[1];
		    if ( Player4Card[1]== '1') {
		       messageToSend[4] = (byte)Player4Card[2];
		    } 
		  }
		  messageToSend[5] = (byte)TempSortOrder;
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  // The sender advances the trick count and turn exactly like receivers, including the
		  // partner skip in a single hand, so all devices agree on PlayertoPlay.
		  NoOfPlay++;
		  PlayertoPlay++;
		  if(PlayertoPlay > 4) {
		  	PlayertoPlay = 1;
		  }
		  if(SingleHandPlayer == 1 && PlayertoPlay ==3) {
		  	PlayertoPlay = 4;
		  }
		  else if(SingleHandPlayer == 2 && PlayertoPlay ==4) {
		  	PlayertoPlay = 1;
		  }
		  else if(SingleHandPlayer == 3 && PlayertoPlay ==1) {
		  	PlayertoPlay = 2;
		  }
		  else if(SingleHandPlayer == 4 && PlayertoPlay ==2) {
		  	PlayertoPlay = 3;
		  }
		  
		  if(NoOfPlay == 4) {
		     mPlayState = PlayState.Grab;
		  }
		  else if(SingleHand && NoOfPlay >=3) {
		  	mPlayState = PlayState.Grab;
		  }
		 }
		 else if(c == 'g') {
		 
		  // Sends this device's trick-collection confirmation; the end-of-deal checks below match
		  // the receive side.
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  if(PlayerSerialNo == 1) {
		     messageToSend[1] = 1;
		  }
		  else if(PlayerSerialNo == 2) {
		     messageToSend[1] = 2;
		  }
		  else if(PlayerSerialNo == 3) {
		     messageToSend[1] = 3;
		  }
		  else if(PlayerSerialNo == 4) {
		     messageToSend[1] = 4;
		  }
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  if(Player1Off) {
		    Player1State = 1;
		  }
		  if(Player2Off) {
		    Player2State = 1;
		  }
		  if(Player3Off) {
		    Player3State = 1;
		  }
		  if(Player4Off) {
		    Player4State = 1;
		  }
		  
		  if(Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
		     mPlayState = PlayState.GameOn;
		     
		     PlayerStateInit();
		  }
		  // WinLose keeps the sender from scoring the deal twice if a later 'g' reaches these
		  // checks again.
		  if(SingleHand && FirstPlayer != SingleHandPlayer) {
		  	mPlayState = PlayState.GameFinished;
		  	PlaySound = true;
		  	PointGet = true;
		  	if(!WinLose){
		  		WinLoseCheck();
		  	WinLose = true;
		  	}
		  }
		  else if(NoOfPlay2 > 7) {		  
		    mPlayState = PlayState.GameFinished;
		    PlaySound = true;
		    if(!WinLose){
		    	WinLoseCheck();
		        WinLose = true;
		    }		  
		  }
		  else if(GameAlreadyFinish()) {		  
		    mPlayState = PlayState.GameFinished;
		    PlaySound = true;
		    if(!WinLose){		    
		       WinLoseCheck();
		       WinLose = true;
		    }		 
		  }
		 }
		 else if(c == 'u') {
		 
		  // Sends the seat that revealed trump; the sender does not flip the trump card or set
		  // ShowTrump here, only receivers do.
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  messageToSend[1] = (byte)ShowTrumpBy;
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  
		  MarriageCheck();
		  Allingment();
		  if(Marriage) {
		     mPlayState = PlayState.Marriage;
		  }
		  
		 }
		 else if(c == 'x') {
		 
		  // Confirms the end of the deal; game over, and the win or loss for this device's team,
		  // are checked on every call, after a possible restart, and counted once per match.
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  if(PlayerSerialNo == 1) {
		     messageToSend[1] = 1;
		  }
		  else if(PlayerSerialNo == 2) {
		     messageToSend[1] = 2;
		  }
		  else if(PlayerSerialNo == 3) {
		     messageToSend[1] = 3;
		  }
		  else if(PlayerSerialNo == 4) {
		     messageToSend[1] = 4;
		  }
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  if(Player1Off) {
		    Player1State = 1;
		  }
		  if(Player2Off) {
		    Player2State = 1;
		  }
		  if(Player3Off) {
		    Player3State = 1;
		  }
		  if(Player4Off) {
		    Player4State = 1;
		  }
		  
		  if(Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
		     mPlayState = PlayState.NewDeal;
		     StartFromBegin();
		     
		     
		  }
		  
		  
		  GameOverCheck();
		  if(GameOver && mRaceState != RaceState.Finished) {
		  mRaceState = RaceState.Finished;
		  PlaySound = true;
		  if(Winteam == 1) {
		  	if(PlayerSerialNo == 1 || PlayerSerialNo == 3) {
		  		NoOfWin++;
		  	}
		  	else {
				NoOfLose++;
		  	}
		  }
		  else {
		  	if(PlayerSerialNo == 2 || PlayerSerialNo == 4) {
		  		NoOfWin++;
		  	}
		  	else {
				NoOfLose++;
		  	}
		  }
		  }
		  
		 }
		 else if(c == 'z') {
		 
		  // Claims a single hand for this device's seat: it becomes SingleHandPlayer, leader and
		  // player to move, and the handshake resets.
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  if(PlayerSerialNo == 1) {
		     messageToSend[1] = 1;
		     SingleHandPlayer = 1;
		     FirstPlayer = 1;
		     PlayertoPlay =1;
		  }
		  else if(PlayerSerialNo == 2) {
		     messageToSend[1] = 2;
		     SingleHandPlayer = 2;
		     FirstPlayer = 2;
		     PlayertoPlay =2;
		  }
		  else if(PlayerSerialNo == 3) {
		     messageToSend[1] = 3;
		     SingleHandPlayer = 3;
		     FirstPlayer = 3;
		     PlayertoPlay =3;
		  }
		  else if(PlayerSerialNo == 4) {
		     messageToSend[1] = 4;
		     SingleHandPlayer = 4;
		     FirstPlayer = 4;
		     PlayertoPlay =4;
		  }
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  SingleHand = true;
		  mPlayState = PlayState.Single2;
		  PlayerStateInit();
		  if(Trump == '7') {
		  	if(MaxCaller == 1) {
		  	  GameObject.Find(SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 6;
		  	}
		  	else if(MaxCaller == 2) {
		  	  GameObject.Find(SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 14;
		  	}
		  	else if(MaxCaller == 3) {
		  	  GameObject.Find(SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 22;
		  	}
		  	else if(MaxCaller == 4) {
		  	  GameObject.Find(SeventhName).GetComponent<SpriteRenderer>().sortingOrder = 30;
		  	}
		    Allingment();
		  }
		 }
		 else if(c == 'y') {
		 
		  // 'y' sets this device's own flag and, like the other confirmations, marks offline seats.
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  if(PlayerSerialNo == 1) {
		     messageToSend[1] = 1;
		     Player1State =1;
		  }
		  else if(PlayerSerialNo == 2) {
		     messageToSend[1] = 2;
		     Player2State =1;
		  }
		  else if(PlayerSerialNo == 3) {
		     messageToSend[1] = 3;
		     Player3State =1;
		  }
		  else if(PlayerSerialNo == 4) {
		     messageToSend[1] = 4;
		     Player4State =1;
		  }
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  MarkReady(PlayerSerialNo);
		  if(Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
		     mPlayState = PlayState.GameOn;
		     PlayerStateInit();
		  }
		 
		 }
		 else if(c == 'o') {
		 
		  // 'o' marks offline seats but not this device's own flag before checking all four.
		  byte[] messageToSend = new byte[2]; 
		  messageToSend[0] = (byte)c;
		  if(PlayerSerialNo == 1) {
		     messageToSend[1] = 1;
		  }
		  else if(PlayerSerialNo == 2) {
		     messageToSend[1] = 2;
		  }
		  else if(PlayerSerialNo == 3) {
		     messageToSend[1] = 3;
		  }
		  else if(PlayerSerialNo == 4) {
		     messageToSend[1] = 4;
		  }
		  PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true , messageToSend);
		  if(Player1Off) {
		    Player1State = 1;
		  }
		  if(Player2Off) {
		    Player2State = 1;
		  }
		  if(Player3Off) {
		    Player3State = 1;
		  }
		  if(Player4Off) {
		    Player4State = 1;
		  }
		  
		  if(Player1State == 1 && Player2State == 1 && Player3State == 1 && Player4State == 1) {
		     mPlayState = PlayState.GameOn;
		     PlayerStateInit();
		  }
		 
		 }
	}
	//my method
	//Check if a game already lost
	private bool GameAlreadyFinish() {
		
		// Decides whether the deal's outcome is already settled. For bidding team 1 it ends when
		// team 1 has reached MaxCall, trump is shown and team 2 has scored; or trump is shown and
		// team 2 holds more than 28 − MaxCall; or team 2 has more than 12 whatever the trump
		// state. E.g. MaxCall 18: team 2 at 11 (above 10) with trump shown ends it, since at most
		// 17 remain. Team 2 bids mirror this.
		if(MaxCaller == 1 || MaxCaller == 3) {
			if(Team1Point >= MaxCall && Team2Point > 0 && ShowTrump) {
				return true;
			}
			else if(Team2Point > (28-MaxCall) && ShowTrump) {
				return true;
			}
			else if(Team2Point > 12) {
				return true;
			}
		}
		else if(MaxCaller == 2 || MaxCaller == 4) {
			if(Team2Point >= MaxCall && Team1Point > 0 && ShowTrump) {
				return true;
			}
			else if(Team1Point > (28-MaxCall) && ShowTrump) {
				return true;
			}
			else if(Team1Point > 12) {
				return true;
			}
		}
		
		return false;   
	}
	//my method
	//change of max call for marrige
	private void PointForMarriage() {
		// Adjusts the target after a marriage: held by the opposing team it raises MaxCall by 4 up
		// to 28, held by the bidding team it lowers it by 4 down to 16. E.g. MaxCaller 1 at 18
		// with marriage at seat 2 gives 22; at seat 3 it gives 14, lifted to 16. CallMessage
		// records the change.
		if(MaxCaller == 1 || MaxCaller == 3) {
			if(MarriagePlayer == 2 || MarriagePlayer == 4 ) {
				MaxCall  = MaxCall+4;
				if(MaxCall > 28) {
				  MaxCall = 28;
				}
				CallMessage = "Call increased to "+ MaxCall;
			}
			else if(MarriagePlayer == 1 || MarriagePlayer == 3 ) {
				MaxCall = MaxCall-4;
				if(MaxCall < 16) {
				  MaxCall = 16;
				}
				CallMessage = "Call reduced to "+ MaxCall;
			}
		}
		else if(MaxCaller == 2 || MaxCaller == 4) {
			if(MarriagePlayer == 1 || MarriagePlayer == 3 ) {
				MaxCall  = MaxCall+4;
				if(MaxCall > 28) {
				  MaxCall = 28;
				}
				CallMessage = "Call increased to "+ MaxCall;
			}
			else if(MarriagePlayer == 2 || MarriagePlayer == 4 ) {
				MaxCall = MaxCall-4;
				if(MaxCall < 16) {
				  MaxCall = 16;
				}
				CallMessage = "Call reduced to "+ MaxCall;
			}
		}
	}
	
	//my method
	private void MarriageCheck() {
		
		// Searches hands in seat order for the trump king and queen (names Trump+"k" and
		// Trump+"q"). A hand holding both gives that seat the marriage; a hand holding exactly one
		// stops the search, because the other card is elsewhere and no hand can hold both. Only a
		// hand holding neither lets the next range be searched.
		int tempInt;
		bool trpk = false,  trpq = false;
		Transform[] Listobject = GameObject.Find("Play Card").GetComponentsInChildren<Transform>();
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if ( tempInt >= 0 &&tempInt< 8 ) {
				    if(transform.gameObject.name == Trump+"k") {
				      trpk = true;
				    }
				    else if (transform.gameObject.name == Trump+"q") {
				      trpq = true;
				    }
			    }
		    }
		}
		if(trpk && trpq) {
			MarriagePlayer = 1;
			Marriage = true;
			PointForMarriage();
			RaceGui HandScript = GameObject.Find("Main Camera").GetComponent<RaceGui>();
		    PlayAudio(HandScript.Marriage);	
		}
		else if(!trpk && !trpq) {
			foreach (Transform transform in Listobject) {
				if (transform.gameObject.name.Length < 4) {
					tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					if ( tempInt >= 8 &&tempInt< 16 ) {
					    if(transform.gameObject.name == Trump+"k") {
					      trpk = true;
					    }
					    else if (transform.gameObject.name == Trump+"q") {
					      trpq = true;
					    }
				    }
			    }
			}
			if(trpk && trpq) {
				MarriagePlayer = 2;
				Marriage = true;
				PointForMarriage();
				RaceGui HandScript = GameObject.Find("Main Camera").GetComponent<RaceGui>();
			    PlayAudio(HandScript.Marriage);	
			}
			else if(!trpk && !trpq) {
				foreach (Transform transform in Listobject) {
					if (transform.gameObject.name.Length < 4) {
						tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
						if ( tempInt >= 16 &&tempInt< 24 ) {
						    if(transform.gameObject.name == Trump+"k") {
						      trpk = true;
						    }
						    else if (transform.gameObject.name == Trump+"q") {
						      trpq = true;
						    }
					    }
				    }
				}
				if(trpk && trpq) {
					MarriagePlayer = 3;
					Marriage = true;
					PointForMarriage();
					RaceGui HandScript = GameObject.Find("Main Camera").GetComponent<RaceGui>();
				    PlayAudio(HandScript.Marriage);	
				}
				else if(!trpk && !trpq) {
					foreach (Transform transform in Listobject) {
						if (transform.gameObject.name.Length < 4) {
							tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
							if ( tempInt >= 24 && tempInt < 32) {
							    if(transform.gameObject.name == Trump+"k") {
							      trpk = true;
							    }
							    else if (transform.gameObject.name == Trump+"q") {
							      trpq = true;
							    }
						    }
					    }
					}
					if(trpk && trpq) {
						MarriagePlayer = 4;
						Marriage = true;
						PointForMarriage();
						RaceGui HandScript = GameObject.Find("Main Camera").GetComponent<RaceGui>();
					    PlayAudio(HandScript.Marriage);	
					}
				}
			}
		}
	}
	
	//my method when grabing cards to the winning player
	public void GrabCard() {
		
		// Moves every card whose sorting order is above 40, except the set-aside card at 100, to
		// the collected pile off the table, then counts the trick and empties the current-trick
		// count. 40 is above every hand range (0–31), so hands are never touched.
		int tempInt;
		Transform[] Listobject = GameObject.Find("Play Card").GetComponentsInChildren<Transform>();
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				 tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if ( tempInt >40 && tempInt != 100) {
					transform.gameObject.transform.position = new Vector3(10f, 0.6f, -10f);					
				}
			}
		}
		// NoOfPlay2 reaching 8 lets the 'g' handling end the deal.
		NoOfPlay2++;
		NoOfPlay = 0;
		RaceGui HandScript = GameObject.Find("Main Camera").GetComponent<RaceGui>();
		AudioClip Grab = HandScript.Grab;
		PlayAudio(Grab);
		
	}
	
	//my method
	public void HighCardCheck() {
		// Picks the trick winner by scoring each played card: base rank from ValueAssaign (1–8),
		// +8 when it is of the led suit, +16 when it is trump, trump is shown and this is not a
		// single hand. E.g. hearts led: h9 scores 15, hj 16, sj 8; with spades shown as trump sj
		// scores 24 and wins. Ties keep the earlier seat. The winner becomes both FirstPlayer and
		// PlayertoPlay.
		char Std='0';
		if(FirstPlayer == 1) {
			Std = Player1Card[0];
		}
		else if(FirstPlayer == 2) {
			Std = Player2Card[0];
		}
		else if(FirstPlayer == 3) {
			Std = Player3Card[0];
		}
		else if(FirstPlayer == 4) {
			Std = Player4Card[0];
		}
		int p1 = ValueAssaign(Player1Card);
		int p2 = ValueAssaign(Player2Card);
		int p3 = ValueAssaign(Player3Card);
		int p4 = ValueAssaign(Player4Card);
		if(Player1Card[0] == Std) {
			p1 = p1+8;
		}
		if(Player2Card[0] == Std) {
			p2 = p2+8;
		}
		if(Player3Card[0] == Std) {
			p3 = p3+8;
		}
		if(Player4Card[0] == Std) {
			p4 = p4+8;
		}
		// Trump only counts after it is shown and never in a single hand.
		if(!SingleHand && ShowTrump) {
			if(Player1Card[0] == Trump) {
			p1 = p1+16;
			}
			if(Player2Card[0] == Trump) {
				p2 = p2+16;
			}
			if(Player3Card[0] == Trump) {
				p3 = p3+16;
			}
			if(Player4Card[0] == Trump) {
				p4 = p4+16;
			}
		}
		int tempInt = p1;		    
		    FirstPlayer = 1;
		    PlayertoPlay = 1;
		if(p2 > tempInt) {
			tempInt = p2;					
			FirstPlayer = 2;
			PlayertoPlay = 2;
		}
		if(p3 > tempInt) {
			tempInt = p3;					
			FirstPlayer = 3;
			PlayertoPlay = 3;
		}
		if(p4 > tempInt) {
			tempInt = p4;					
			FirstPlayer = 4;
			PlayertoPlay = 4;
		}
	}
	
	//my method
	private int ValueAssaign(string card) {
		 // Rank strength within a suit from the second character: j 8, 9 7, '1' followed by 'a' 6,
		 // '1' followed by '0' 5, k 4, q 3, 8 2, 7 1; anything else 0. The third character is read
		 // only when the second is '1'.
		 int value = 0;
		if(card[1] == 'j') {
			value = 8;
		}
		else if(card[1] == '9'){
			value = 7;
		}
		else if(card[1] == '1') {
			if(card[2] =='a') {				
				value = 6;
			}
			else if(card[2] == '0') {				
				value = 5;
				
			}
		}
		else if(card[1] == 'k') {
			value = 4;
			
		}
		else if(card[1] == 'q') {
			value = 3;
			
		}
		else if(card[1] == '8') {
			value = 2;
			
		}
		else if(card[1] == '7') {
			value = 1;
			
		}
		return value;
	}
	
	//my method
	public void PointControl() {
		// Card points of the trick: jack 3, nine 2, each '1' card 1, others 0, summing to 28 over
		// a full deck. Points go to FirstPlayer's team, so HighCardCheck must run first for them
		// to reach the winner. E.g. hj, h9, h10 and hk give 6.
		int Tempcount = 0;
		 
		if(Player1Card[1] == 'j') {
			Tempcount = Tempcount+3;
		}
		else if(Player1Card[1] == '9') {
			Tempcount = Tempcount+2;
		}
		else if(Player1Card[1] == '1') {
			Tempcount++;
 		}
		if(Player2Card[1] == 'j') {
			Tempcount = Tempcount+3;
		}
		else if(Player2Card[1] == '9') {
			Tempcount = Tempcount+2;
		}
		else if(Player2Card[1] == '1') {
			Tempcount++;
 		}
		if(Player3Card[1] == 'j') {
			Tempcount = Tempcount+3;
		}
		else if(Player3Card[1] == '9') {
			Tempcount = Tempcount+2;
		}
		else if(Player3Card[1] == '1') {
			Tempcount++;
 		}
		if(Player4Card[1] == 'j') {
			Tempcount = Tempcount+3;
		}
		else if(Player4Card[1] == '9') {
			Tempcount = Tempcount+2;
		}
		else if(Player4Card[1] == '1') {
			Tempcount++;
 		}
 		
 		if(FirstPlayer ==1 || FirstPlayer ==3) {
 			Team1Point = Team1Point + Tempcount;
 		}
 		else if(FirstPlayer ==2 || FirstPlayer ==4) {
 			Team2Point = Team2Point + Tempcount;
 		}
	}
	
	//my method
	private void Shuffle(int[] deck) {
		// Swaps each position with one chosen by UnityEngine.Random.Range(0, 32), whose integer
		// upper bound is exclusive, so indexes 0–31 are drawn. Only the order changes; the set of
		// 32 values is kept.
		for(int i= 0; i <32; i++) {
			int tmp = deck[i];
			int randomIndex = UnityEngine.Random.Range(0, 32);
			deck[i] = deck[randomIndex];
			deck[randomIndex] = tmp;
		}
		
	}
	
	//my method
	private void SeventhPointCheck() {
		
		// Used when Trump is '7': the bidder's card at the seventh slot of its hand (order 6, 14,
		// 22 or 30 for MaxCaller 1 to 4) is set aside at order 100, its name and texture kept and
		// the card moved off screen. MaxCaller 0 leaves seventhsortorder at 0, which picks seat 1's
		// first slot.
		int seventhsortorder = 0;
		
		if(MaxCaller == 1) {
			seventhsortorder = 6; //1st 7 of the sorting order
		}
		else if(MaxCaller == 2) {
			seventhsortorder = 14; //2nd 7 of the sorting order
		}
		else if(MaxCaller == 3) {
			seventhsortorder = 22; //3rd 7 of the sorting order
		}
		else if(MaxCaller == 4) {
			seventhsortorder = 30; //4th 7 of the sorting order
		}
		
		int tempInt;
		Transform[] Listobject = GameObject.Find("Play Card").GetComponentsInChildren<Transform>();
		foreach (Transform transform in Listobject) {
			if ((transform.gameObject.name.Length < 4 && transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder == seventhsortorder ))
			{
				transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 100;
				SeventhName = transform.gameObject.name;
				
				SpriteRenderer spriteRenderer = transform.gameObject.GetComponent<SpriteRenderer>();
			    SevenCardTexture = spriteRenderer.sprite.texture;
				// The position comes from the screen size in pixels used as world units, which
				// puts the card well outside the table.
				transform.gameObject.transform.position = new Vector3(Screen.width, Screen.height+1,0);
				
				break;
			}
		}
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				// Range seventhsortorder−6 to seventhsortorder+1 is the bidder's whole hand; e.g. 14 covers
				// 8–15. The set-aside card now sits at 100 and is excluded, so this asks whether
				// another card of its suit in that hand is a jack, a nine or a '1' card.
				if ( tempInt >= (seventhsortorder-6) && tempInt < (seventhsortorder+2) && transform.gameObject.name[0] == SeventhName[0])
				{
					if(transform.gameObject.name[1] == 'j' || transform.gameObject.name[1] == '9' || transform.gameObject.name[1] == '1' ) {
						SeventhPoint = true;
						return;
					}
				}
			}
		}
		
	}
	
	//my method
	public void LegalPlayCheck() {
		
		// Voids the deal (Abandoned with a message) when the hands break a dealing rule: a hand
		// with four jacks, team 1 (seats 1 and 3) holding no trump or all 8, or any hand without a
		// point card (jack, nine or '1' card). If every check passes, play goes to Single with
		// CurrentBidder leading.
		int  tempInt;
		int jackCount = 0;
		bool jack = false;
		Transform[] Listobject = GameObject.Find("Play Card").GetComponentsInChildren<Transform>();
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if ( (tempInt >= 0 &&tempInt< 8) || tempInt == 100 )
				{				
					if(transform.gameObject.name[1] == 'j') {
						jackCount++;
						// The set-aside card at 100 is picked up in every hand's scan, so its jack
						// is taken back out, and counts as no jack found, unless this hand belongs to MaxCaller.
						if(tempInt == 100 && MaxCaller !=1) {
							jackCount--;
						}
						else {
							jack = true;
						}
						if(jackCount > 3) {
							LegalErrorMsg = Player1Name+" has 4 jack\n Press ok to start again";
							mPlayState = PlayState.Abandoned;
							return;
						}
					}
				}
			}
		}
		
		jackCount = 0;
		// Later hands are scanned only while no jack has turned up in the hands before.
		if(!jack) {
			foreach (Transform transform in Listobject) {
				if (transform.gameObject.name.Length < 4) {
					tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					if ( (tempInt >= 8 &&tempInt< 16 )||tempInt == 100 )
					{
						if(transform.gameObject.name[1] == 'j') {
							jackCount++;
							if(tempInt == 100 && MaxCaller !=2) {
								jackCount--;
							}
							else {
								jack = true;
							}
							if(jackCount > 3) {
								LegalErrorMsg = Player2Name+" has 4 jack\n Press ok to start again";
								mPlayState = PlayState.Abandoned;
								return;
							}
						}
					}
				}
			}
		}
		jackCount = 0;
		if(!jack) {
			foreach (Transform transform in Listobject) {
				if (transform.gameObject.name.Length < 4) {
					tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					if ( (tempInt >= 16 &&tempInt< 24 )||tempInt == 100 )
					{
						if(transform.gameObject.name[1] == 'j') {
							jackCount++;
							if(tempInt == 100 && MaxCaller !=3) {
								jackCount--;
							}
							else {
								jack = true;
							}
							if(jackCount > 3) {
								LegalErrorMsg = Player3Name+" has 4 jack\n Press ok to start again";
								mPlayState = PlayState.Abandoned;
								return;
							}
						}
					}
				}
			}
		}
		jackCount = 0;
		if(!jack) {
			foreach (Transform transform in Listobject) {
				if (transform.gameObject.name.Length < 4) {
					tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					if ( (tempInt >= 24 && tempInt < 32) ||tempInt == 100 )
					{
						if(transform.gameObject.name[1] == 'j') {
							jackCount++;
							if(tempInt == 100 && MaxCaller !=4) {
								jackCount--;
							}
							else {
								jack = true;
							}
							if(jackCount > 3) {
								LegalErrorMsg = Player4Name+" has 4 jack\n Press ok to start again";
								mPlayState = PlayState.Abandoned;
								return;
							}
						}
					}
				}
			}
		}
		
		
		
		// Trump cards are counted in seats 1 and 3 only, with the set-aside card of a seat 1 or 3
		// bidder. With 8 cards per suit, 0 means team 1 has none and more than 7 means team 2 has
		// none. For a '7' trump the suit is the first letter of SeventhName.
		int trumpCount = 0;		
		char tempChar = Trump;
		if(Trump == '7') {
			tempChar = SeventhName[0];
		}
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if ((tempInt >= 0 &&tempInt< 8 ) || (tempInt >= 16 &&tempInt< 24 ) || (tempInt == 100 && MaxCaller % 2 == 1))
				{
					if(transform.gameObject.name[0] == tempChar) {
						trumpCount++;
					}
				}
			}
		}
		if(trumpCount == 0) {
			LegalErrorMsg = "Team 1 has no Trump\n Press ok to start again";
			mPlayState = PlayState.Abandoned;
			return;
		}
		
		if(trumpCount > 7) {
			LegalErrorMsg = "Team 2 has no Trump\n Press ok to start again";
			mPlayState = PlayState.Abandoned;
			return;
		}
		
		// Each hand must hold at least one point card; the first hand without one voids the deal
		// and is named in the message.
		char tempChar2; 
		bool found = false; 
		
		//get hold of card on the player 1 hand and look for point card
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if ( tempInt >= 0 &&tempInt < 8)
				{
					tempChar2=transform.gameObject.name[1];
					if(tempChar2 == '1' || tempChar2 == '9' || tempChar2 == 'j') {
						found = true;
						break;
					}
				}
			}
		}
		
		if(!found) {
			LegalErrorMsg = Player1Name+" has no Point\n Press ok to start again";
			mPlayState = PlayState.Abandoned;
			return;
		}
		
		found = false;
		
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if ( tempInt >= 8 &&tempInt< 16)
				{
					tempChar2=transform.gameObject.name[1];
					if(tempChar2 == '1' || tempChar2 == '9' || tempChar2 == 'j') {
						found = true;
						break;
					}
				}
			}
		}
		
		if(!found) {
			LegalErrorMsg = Player2Name+" has no Point\n Press ok to start again";
			mPlayState = PlayState.Abandoned;
			return;
		}
		found = false;
		
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if ( tempInt >= 16 &&tempInt< 24)
				{
					tempChar2=transform.gameObject.name[1];
					if(tempChar2 == '1' || tempChar2 == '9' || tempChar2 == 'j') {
						found = true;
						break;
					}
				}
			}
		}
		
		if(!found) {
			LegalErrorMsg = Player3Name+" has no Point\n Press ok to start again";
			mPlayState = PlayState.Abandoned;
			return;
		}
		found = false;
		
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if ( tempInt >= 24 && tempInt < 32)
				{
					tempChar2=transform.gameObject.name[1];
					if(tempChar2 == '1' || tempChar2 == '9' || tempChar2 == 'j') {
						found = true;
						break;
					}
				}
			}
		}
		
		if(!found) {
			LegalErrorMsg = Player4Name+" has no Point\n Press ok to start again";
			mPlayState = PlayState.Abandoned;
			return;
		}
			// All checks passed: the bidder leads the first trick.
			mPlayState = PlayState.Single;
			PlayertoPlay = CurrentBidder;
			FirstPlayer = CurrentBidder;
	}
	
	//my method
	public void PointCardControl() {
		
		// Shows each team's score with two fixed cards: h6 and s6 near (2.6, -0.6) for team 1, d6
		// and c6 mirrored near (-2.6, 0.6) for team 2. A positive score shows the heart or diamond
		// face under a back-sprite card that is shifted or turned 45 degrees per step; scores
		// above 6 or below -6 use the ±6 layouts. Sprites come from the fields NewDeal copies from
		// RaceGui.
		if(Team1Score == 0) {
			GameObject.Find("h6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("s6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score == 1) {
			GameObject.Find("h6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("s6").transform.position =  new Vector3(2.8f, -0.5f, 0);
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  HeartCard;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,45);
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score == 2) {
			GameObject.Find("h6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("s6").transform.position =  new Vector3(2.6f, -0.2f, 0);
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  HeartCard;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score == 3) {
			GameObject.Find("h6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("s6").transform.position =  new Vector3(3.05f, -0.6f, 0);
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  HeartCard;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score == 4) {
			GameObject.Find("h6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("s6").transform.position =  new Vector3(2.6f, 0.2f, 0);
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  HeartCard;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score == 5) {
			GameObject.Find("h6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("s6").transform.position =  new Vector3(2.8f, 0.2f, 0);
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  HeartCard;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,45);
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score >= 6) {
			GameObject.Find("h6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("s6").transform.position =  new Vector3(2.6f, 0.5f, 0);
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  HeartCard;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score == -1) {
			GameObject.Find("s6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("h6").transform.position =  new Vector3(2.8f, -0.5f, 0);
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  SpadeCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 0; 
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,45);
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score == -2) {
			GameObject.Find("s6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("h6").transform.position =  new Vector3(2.6f, -0.2f, 0);
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  SpadeCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score == -3) {
			GameObject.Find("s6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("h6").transform.position =  new Vector3(3.05f, -0.6f, 0);
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  SpadeCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score == -4) {
			GameObject.Find("s6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("h6").transform.position =  new Vector3(2.6f, 0.2f, 0);
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  SpadeCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 0; 
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score == -5) {
			GameObject.Find("s6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("h6").transform.position =  new Vector3(2.8f, 0.2f, 0);
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  SpadeCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 0; 
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,45);
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team1Score <= -6) {
			GameObject.Find("s6").transform.position =  new Vector3(2.6f, -0.6f, 0);
			GameObject.Find("h6").transform.position =  new Vector3(2.6f, 0.5f, 0);
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sprite =  SpadeCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("h6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("s6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("h6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("s6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
				
		
		if(Team2Score == 0) {
			GameObject.Find("d6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("c6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0,0,0);
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0,0,0);
		}
		
		else if(Team2Score == 1) {
			GameObject.Find("d6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("c6").transform.position =  new Vector3(-2.8f, 0.5f, 0);
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  DiamondCard;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,45);
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team2Score == 2) {
			GameObject.Find("d6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("c6").transform.position =  new Vector3(-2.6f, 0.2f, 0);
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  DiamondCard;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team2Score == 3) {
			GameObject.Find("d6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("c6").transform.position =  new Vector3(-3.05f, 0.6f, 0);
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  DiamondCard;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team2Score == 4) {
			GameObject.Find("d6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("c6").transform.position =  new Vector3(-2.6f, -0.2f, 0);
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  DiamondCard;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 0; 
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team2Score == 5) {
			GameObject.Find("d6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("c6").transform.position =  new Vector3(-2.8f, -0.2f, 0);
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  DiamondCard;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,45);
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team2Score >= 6) {
			GameObject.Find("d6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("c6").transform.position =  new Vector3(-2.6f, -0.5f, 0);
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  DiamondCard;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 1;
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team2Score == -1) {
			GameObject.Find("c6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("d6").transform.position =  new Vector3(-2.8f, 0.5f, 0);
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  ClubCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 1; 
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,45);
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team2Score == -2) {
			GameObject.Find("c6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("d6").transform.position =  new Vector3(-2.6f, 0.2f, 0);
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  ClubCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 1; 
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team2Score == -3) {
			GameObject.Find("c6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("d6").transform.position =  new Vector3(-3.05f, 0.6f, 0);
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  ClubCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 1; 
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team2Score == -4) {
			GameObject.Find("c6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("d6").transform.position =  new Vector3(-2.6f, -0.2f, 0);
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  ClubCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 1; 
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team2Score == -5) {
			GameObject.Find("c6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("d6").transform.position =  new Vector3(-2.8f, -0.2f, 0);
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  ClubCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 1; 
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,45);
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
		else if(Team2Score <= -6) {
			GameObject.Find("c6").transform.position =  new Vector3(-2.6f, 0.6f, 0);
			GameObject.Find("d6").transform.position =  new Vector3(-2.6f, -0.5f, 0);
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sprite =  ClubCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sprite =  BackCard;
			GameObject.Find("d6").GetComponent<SpriteRenderer>().sortingOrder = 1; 
			GameObject.Find("c6").GetComponent<SpriteRenderer>().sortingOrder = 0;
			GameObject.Find("d6").transform.rotation =  Quaternion.Euler(0f,0f,0);
			GameObject.Find("c6").transform.rotation =  Quaternion.Euler(0f,0f,0);
		}
	
	}
	
	//my method
	public void NewDeal() {
		
		// Deals the first four cards of each hand. The dealer's device, or the VirtualPlayon
		// device when the dealer's seat is offline, reads the current sorting orders into cardno
		// and shuffles; other devices use the cardno received in 'n', so that message must arrive
		// first. Then card i takes order cardno[i].
		Transform[] Listobject = GameObject.Find("Play Card").GetComponentsInChildren<Transform>();
		int index = -1;
		int carddeal = 0;		
		if(PlayerSerialNo == CurrentBidder) {
			//Shuffling
			foreach (Transform transform in Listobject) {
				if (transform.gameObject.name.Length < 4) {
					index++;
					// Keeps writes inside the 32 slots of cardno.
					if(index< 32) {
					  cardno[index] = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
					}
				}
			}
			Shuffle(cardno);
		
		}
		else if(VirtualPlayon) {
			// For an offline dealer only the device driving virtual seats shuffles, so the deck
			// still comes from one device.
			if((CurrentBidder == 1 && Player1Off)||(CurrentBidder == 2 && Player2Off)||( CurrentBidder == 3 && Player3Off)||( CurrentBidder == 4 && Player4Off)) {
				//Shuffling
				foreach (Transform transform in Listobject) {
					if (transform.gameObject.name.Length < 4) {
						index++;
						if(index< 32) {
						  cardno[index] = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
						}
					}
				}
				Shuffle(cardno);
			}
		}
		// Second pass in the same child order, so card i gets cardno[i] on every device whose
		// "Play Card" children share that order.
		index = -1;
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				index++;
				transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder = cardno[index];
				
				if(PlayerSerialNo == 1) {
  					if(cardno[index] >= 0 && cardno[index] < 4) {
						// Only the first four orders of this device's range are shown, at x = -3.2
						// + (n+2)*0.9, with n the count so far: -1.4, -0.5, 0.4, 1.3. The other
						// cards stay where CommonInit parked them.
						transform.gameObject.transform.position = new Vector3(-3.2f + ((carddeal+2)*0.9f), -2.35f, 0f);
						carddeal++;
					}
				}
				else if(PlayerSerialNo == 2) {
  					if(cardno[index] >=8 && cardno[index] < 12) {
						transform.gameObject.transform.position = new Vector3(-3.2f + ((carddeal+2)*0.9f), -2.35f, 0f);
						carddeal++;
					}
				}
				else if(PlayerSerialNo == 3) {
  					if(cardno[index] >=16 && cardno[index] < 20) {
						transform.gameObject.transform.position = new Vector3(-3.2f + ((carddeal+2)*0.9f), -2.35f, 0f);
						carddeal++;
					}
				}
 				else if(PlayerSerialNo == 4) {
  					if(cardno[index] >=24 && cardno[index] < 28) {
						transform.gameObject.transform.position = new Vector3(-3.2f + ((carddeal+2)*0.9f), -2.35f, 0f);
						carddeal++;
					}
				}
			}
		}
				
			
		// Suit sprites are copied from RaceGui on every deal; PointCardControl below draws with
		// them.
		RaceGui HandScript = GameObject.Find("Main Camera").GetComponent<RaceGui>();
			ClubCard = HandScript.ClubCard;
			DiamondCard = HandScript.DiamondCard;
			HeartCard = HandScript.HeartCard;
			SpadeCard = HandScript.SpadeCard;
			BackCard = HandScript.BackCard;	
		
		GameObject.Find("Tram Card").GetComponent<SpriteRenderer>().sprite = BackCard;
		AudioClip Deal = HandScript.Deal;
		PlayAudio(Deal);
		PointCardControl(); 
		
	}
	
	//my method
	public void NextDeal() {
		
		// Lays out all eight cards of this device's range from cardno, from x -3.2 in steps of 0.9
		// up to 3.1, then moves the CardBack away. It reuses the cardno of this deal, so NewDeal
		// must have run first.
		Transform[] Listobject = GameObject.Find("Play Card").GetComponentsInChildren<Transform>();
		int index = -1;
		int carddeal = 0;
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				index++;
				transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder = cardno[index];
				
				if(PlayerSerialNo == 1) {
  					if(cardno[index] >= 0 && cardno[index] < 8) {
						transform.gameObject.transform.position = new Vector3(-3.2f + ((carddeal)*0.9f), -2.35f, 0f);
						carddeal++;
					}
				}
				else if(PlayerSerialNo == 2) {
  					if(cardno[index] >=8 && cardno[index] < 16) {
						transform.gameObject.transform.position = new Vector3(-3.2f + ((carddeal)*0.9f), -2.35f, 0f);
						carddeal++;
					}
				}
				else if(PlayerSerialNo == 3) {
  					if(cardno[index] >=16 && cardno[index] < 24) {
						transform.gameObject.transform.position = new Vector3(-3.2f + ((carddeal)*0.9f), -2.35f, 0f);
						carddeal++;
					}
				}
 				else if(PlayerSerialNo == 4) {
  					if(cardno[index] >=24 && cardno[index] < 32) {
						transform.gameObject.transform.position = new Vector3(-3.2f + ((carddeal)*0.9f), -2.35f, 0f);
						carddeal++;
					}
				}
			}
		}
		
		GameObject.Find("CardBack").transform.position = new Vector3(10f, 10f, -10f); 
		
	}
	
	
	//my method
	public void Allingment() {
		
		// Relays this device's remaining hand, centred. It counts the cards still in this seat's
		// range, then shifts by (8 − count)/2 slots: e.g. 6 cards give a shift of 1.0, so x runs
		// from -2.3 to 2.2; 7 cards give 0.5. The set-aside card at 100 is outside the range and
		// not counted.
		Transform[] Listobject = GameObject.Find("Play Card").GetComponentsInChildren<Transform>();
		int tempInt;
		int carddeal = 0;
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				
				if(tempInt >= 0 && tempInt < 8  && PlayerSerialNo == 1) {
  					carddeal++;
				}
				else if(tempInt >=8 && tempInt < 16 && PlayerSerialNo == 2) {
  					carddeal++;
				}
				else if(tempInt >=16 && tempInt < 24 && PlayerSerialNo == 3) {
  					carddeal++;
				}
				else if(tempInt >=24 && tempInt < 32 && PlayerSerialNo == 4) {
  					carddeal++;
				}
			}
		}
		float firstShift = (8 - carddeal)/2.0f;
		int place = 0;
		foreach (Transform transform in Listobject) {
			if (transform.gameObject.name.Length < 4) {
				tempInt = transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				if(tempInt >= 0 && tempInt < 8  && PlayerSerialNo == 1) {
  					transform.gameObject.transform.position = new Vector3(-3.2f + ((place + firstShift)*0.9f), -2.35f, 0f);
					place++;
					
				}
				else if(tempInt >=8 && tempInt < 16 && PlayerSerialNo == 2) {
  					transform.gameObject.transform.position = new Vector3(-3.2f + ((place + firstShift)*0.9f), -2.35f, 0f);
					place++;
					
				}
				else if(tempInt >=16 && tempInt < 24 && PlayerSerialNo == 3) {
  					transform.gameObject.transform.position = new Vector3(-3.2f + ((place + firstShift)*0.9f), -2.35f, 0f);
					place++;
					
				}
				else if(tempInt >=24 && tempInt < 32 && PlayerSerialNo == 4) {
  					transform.gameObject.transform.position = new Vector3(-3.2f + ((place + firstShift)*0.9f), -2.35f, 0f);
					place++;
										
				}
			}
		}
	}
	
	/// <summary>
	/// Starts a fresh deal after a throw-in or a finished deal: per-deal state resets and the deal
	/// passes to the next seat, wrapping 4 to 1.
	/// </summary>
	private void StartFromBegin() {
		
		CommonInit();
			
		CurrentBidder = CurrentBidder+1;
		if(CurrentBidder > 4 ) {
		   CurrentBidder = 1;
		}
		// The new bidder also starts as caller, leader and player to move.
		CurrentCaller = CurrentBidder;
		StayOnCaller = CurrentBidder;
		PlayertoPlay = CurrentBidder;
		FirstPlayer = CurrentBidder;
	}
}
