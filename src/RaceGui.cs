/*
 * Draws the in-game screen of a four-seat card game with Unity's immediate-mode GUI and turns the
 * local player's choices into changes on the RaceManager singleton. DoGUI runs on every GUI pass
 * and picks what to draw from RaceManager.State and, while playing, from State2; most widgets are
 * sized from the screen through the callbox_* values it recomputes each pass. Buttons write bids,
 * trump, doubles and acknowledgements straight into RaceManager and raise a private Send*Message
 * flag, and Update then forwards at most one raised flag per frame to RaceManager.UpdateSelf as a
 * one-letter code. Seats are numbered 1 to 4, with seats 1 and 3 forming one team and 2 and 4 the
 * other, and PSN holds the local seat. Most dialogs show their OK button only while the local
 * seat's PlayerNState is 0 and set it to 1 when pressed.
 */
using UnityEngine;

// a sample Gui that is predefined for games
public class RaceGui : BaseGui
{
	/// <summary>
	/// While false, the Playing branch of DoGUI copies the names and the local seat from
	/// RaceManager on each pass; Initialize sets it back to false for the next game.
	/// </summary>
	private bool NameGather = false;
	/// <summary>
	/// Local seat number, 1 to 4, copied from RaceManager.PlayerSerialNo by GetPlayersName. Until
	/// then it is 0, and ShowName's name labels, ShowCallInBoard and both thinking bars draw
	/// nothing for seat 0.
	/// </summary>
	private int PSN = 0;

	/// <summary>
	/// Pending-message flags. Each is raised by a button or by Update's grab timer and cleared by
	/// Update after it passes the matching code to RaceManager.UpdateSelf. Update tests them in the
	/// order they are declared here and handles only the first raised one per frame, so a second
	/// raised flag waits for a later frame.
	/// </summary>
	private bool SendDealMessage = false;
	/// <summary>
	/// Static, unlike its siblings, because the static SetBid raises it; it is therefore shared by
	/// every RaceGui instance.
	/// </summary>
	private static bool SendBidMessage = false;
	private bool SendTrumpMessage = false;
	private bool SendDoubleMessage = false;
	private bool SendReDoubleMessage = false;
	private bool SendFullSetMessage = false;
	private bool SendWindow1Message = false;
	private bool SendSeventhMessage = false;
	private bool SendAbandonedMessage = false;
	private bool SendMarriageMessage = false;
	private bool SendFinishedMessage = false;
	private bool SendGrabMsg = false;
	private bool SendSingleMessage = false;
	private bool SendNoSingleMessage = false;
	private bool SendSingleOkMessage = false;

	//GUI style for player name
	public GUIStyle Player1Think;
	/// <summary>
	/// Player2Think, Player3Think and Player4Think are drawn at the right, top and left table
	/// positions respectively, whichever absolute seat is thinking.
	/// </summary>
	public GUIStyle Player2Think;	
	public GUIStyle Player3Think;
	public GUIStyle Player4Think;

	//GUI style for players card
	public GUIStyle Club;
	public GUIStyle Diamond;
	public GUIStyle Heart;
	public GUIStyle Spade;
	public Sprite ClubCard;
	public Sprite DiamondCard;
	public Sprite HeartCard;
	public Sprite SpadeCard;
	public Sprite BackCard;
	public GUISkin GuiSkin2;
	/// <summary>
	/// Message receives the text of ShowMessage; both Message and Message2 get their font size
	/// reset to 4% of SH on every ShowMessage call.
	/// </summary>
	public GUIStyle Message;
	/// <summary>
	/// Drawn by ShowMessage as an empty label in the bottom-left corner, below the message text.
	/// </summary>
	public GUIStyle Minion;
	public GUIStyle Message2;
	public GUIStyle Minion2;
	/// <summary>
	/// Style of the back button drawn by ShowName; its font size is set to 4% of SH on each pass.
	/// </summary>
	public GUIStyle BackStyle;

	/// <summary>
	/// Full-screen backdrop drawn behind the error text in ShowError.
	/// </summary>
	public GUIStyle BlackBack;

	public AudioClip Deal;
	public AudioClip Play;
	public AudioClip Grab; 
	/// <summary>
	/// Clap and NoClap are passed to RaceManager.PlayAudio by DoWindowFinished, Clap for the side
	/// that came out ahead from the local seat's point of view.
	/// </summary>
	public AudioClip Clap;
	public AudioClip NoClap;
	public AudioClip Marriage;
	public AudioClip Wrong;

	/// <summary>
	/// Played once by DoWindowOver, depending on whether the local seat's team equals
	/// RaceManager.Winteam.
	/// </summary>
	public AudioClip Lose;
	public AudioClip Win;

	//Volumn Control Function	
	public GUIStyle SoundOn;
	/// <summary>
	/// SoundOn is drawn while RaceManager.VolumnControl is 1 and SoundOff otherwise.
	/// </summary>
	public GUIStyle SoundOff;

	/// width and height of screen
	int SW;		// SW - screen width
	/// <summary>
	/// Both are reassigned at the start of every DoGUI pass and swapped when the screen is taller
	/// than wide, so during drawing SW is never smaller than SH.
	/// </summary>
	int SH;		// SH - screen height

	/// <summary>
	/// Layouts handed to BaseGui helpers: the OK button and error text of ShowError, and the
	/// progress bar of ShowSettingUp.
	/// </summary>
	BaseGui.WidgetConfig OkButtonCfg = new BaseGui.WidgetConfig(BaseGui.WidgetConfig.WidgetAnchor.Bottom, 0f, -0.25f, 0.4f, 0.15f, TextAnchor.MiddleCenter, 60, "OK");
	BaseGui.WidgetConfig ErrorCfg = new BaseGui.WidgetConfig(0f, -0.2f, 0.9f, 0.3f, 60, string.Empty);
	BaseGui.WidgetConfig ProgressBarCfg = new BaseGui.WidgetConfig(0f, 0.15f, 0.7f, 0.05f, 10, string.Empty);

	/// <summary>
	/// Fill and background textures for the room-setup progress bar in ShowSettingUp.
	/// </summary>
	public Texture ProgressBarBgTexture;
	public Texture ProgressBarFgTexture;

	/// <summary>
	/// Skin used only for the four thin border bars; HoldSkin keeps the skin that was active so it
	/// can be put back right after.
	/// </summary>
	public GUISkin BarSkin;
	GUISkin HoldSkin;

	/// <summary>
	/// Local copies of the players' names by seat; they stay empty until GetPlayersName copies them
	/// from RaceManager.
	/// </summary>
	string Player1Name = string.Empty;
	string Player2Name = string.Empty;
	string Player3Name = string.Empty;
	string Player4Name = string.Empty;

	/// <summary>
	/// Base grid for the dialog windows and the bid board, recomputed from SW and SH at the start
	/// of every DoGUI pass. ShowBidBoard moves callbox_y1 down while drawing and restores it before
	/// returning.
	/// </summary>
	int callbox_x1;		// call box start horizontal
	int callbox_y1;		// call box start vertical
	int callbox_x2;		// call box width 
	int callbox_y2;		// call box height 

	void Start()
	{
		// First screen size; DoGUI overwrites both, with the portrait swap, before anything uses
		// them.
		SW = Screen.width;		// SW - screen width
		SH = Screen.height;		// SH - screen height
	}

	//--------------------------------
	// handle gui behaviour
	//--------------------------------
	protected override void DoGUI()
	{
		// if game manager instance is not initialized
		if (RaceManager.Instance == null)
		{
			// Nothing is drawn, not even the border, until the RaceManager singleton exists.
			return;
		}	
		// screen width and height
		SW = Screen.width;		// SW - screen width
		SH = Screen.height;		// SH - screen height
		// Swapping keeps the landscape layout on a portrait screen: a 1080 x 1920 screen is laid
		// out as SW = 1920, SH = 1080.
		if (SW < SH)            // if windows is in portrait 
		{
			SH = Screen.width;
			SW = Screen.height;
		}
		// Integer arithmetic, so each value is truncated. For SW = 1920, SH = 1080: callbox_x1 =
		// 7680/13 = 590, callbox_y1 = 18360/73 = 251, callbox_x2 = 1920/13 = 147, callbox_y2 =
		// 9720/73 = 133. Each dialog window below then sits at (590*0.88, 251) = (519.2, 251) with
		// size 147*6 by 133*4.5, that is 882 by 598.5.
		callbox_x1 = 4*SW/13;
		callbox_y1 = 17*SH/73;
		callbox_x2 = SW/13;
		callbox_y2 = 9*SH/73;

		// ****************************************** Skin to make a black border screen
		HoldSkin = GUI.skin;
		GUI.skin = BarSkin;
		
		// Each bar is 1% of SH tall or 0.6% of SW wide; the empty labels take their look from
		// BarSkin.
		GUI.Label(new Rect(0, 0, SW, SH*0.01f), string.Empty);							// top wall
		GUI.Label(new Rect(0, SH*0.99f, SW, SH*0.01f), string.Empty);					// bottom wall
		GUI.Label(new Rect(0, 0, SW*0.006f, SH), string.Empty);							// left wall
		GUI.Label(new Rect(SW*0.994f, 0, SW*0.006f, SH), string.Empty);					// right wall
 		
		GUI.skin = HoldSkin;
		// *****************************************

		// look what state the game is currently in
		// -----------------------------------------
		switch (RaceManager.Instance.State)
		{
		// SettingUp shows the waiting text, progress bar and abort button; the two failure states
		// share ShowError, whose OK button resets everything and returns to the main menu.
		case RaceManager.RaceState.SettingUp:		// we are waiting for table to setup
			ShowSettingUp();
			break;
		case RaceManager.RaceState.SetupFailed:		// setup failed
			ShowError("Game setup failed.");
			break;
		case RaceManager.RaceState.Aborted:			// race aborted
			ShowError("Game aborted.");
			break;

		// if race finished
		case RaceManager.RaceState.Finished:
			{
				// Each pass opens at most one GUI.Window, so every dialog in this method uses
				// window ID 1 and the same rectangle built from the call-box grid.
				GUI.skin = GuiSkin2;
				Rect lwr = new Rect(callbox_x1*0.88f, callbox_y1, callbox_x2*6, callbox_y2*4.5f);
				// The rectangle returned by GUI.Window is kept only in this local, so the window
				// is rebuilt in the same place on every pass.
				lwr = GUI.Window(1, lwr, DoWindowOver, string.Empty);
			}
			break;

		// race is currently running
		case RaceManager.RaceState.Playing:
			{
				//Name Gather from Playeer info class;
				if(!NameGather)				
				{					
					// Names and PSN are refreshed before anything seat-relative is drawn, since
					// every branch below compares against PSN.
					GetPlayersName();
				}				
				// ShowName draws the table header, names and corner buttons on every playing pass,
				// before the phase widgets, so those are drawn on top of it.
				ShowName();
				// ShowName's back button can run the reset-to-menu steps during this pass; this
				// check keeps the phase switch from running if the manager instance is gone.
				if (RaceManager.Instance == null) break;
				switch(RaceManager.Instance.State2)
				{
				// Only the seat named by CurrentBidder gets the New Deal button; the other seats
				// see a waiting message.
				case RaceManager.PlayState.NewDeal:
					if(RaceManager.Instance.CurrentBidder == PSN)
					{
						ShowNewDeal();
					}
					else
					{
						ShowMessage("Please\nWait...");
					}
					break;					
				// During bidding every seat sees the other three calls; the seat whose turn it is
				// (CurrentCaller) gets the bid board, and the rest see a marker at the position of
				// the seat being waited on.
				case RaceManager.PlayState.CallOn:
					ShowCallInBoard();					
					if(RaceManager.Instance.CurrentCaller == PSN)
					{
						ShowBidBoard();
					}
					else
					{
						ShowThinkingBar();
					}
					break;					
				case RaceManager.PlayState.SetTrump:
					// MaxCaller, the seat holding the winning bid, picks the trump; every other
					// seat gets a window naming that seat.
					if(RaceManager.Instance.MaxCaller == PSN)
					{
						SetTrump();
					}
					else
					{
						GUI.skin = GuiSkin2;
						Rect lwr = new Rect(callbox_x1*0.88f, callbox_y1, callbox_x2*6, callbox_y2*4.5f);		// bidder is setting trump
						lwr = GUI.Window(1, lwr, DoWindowTrumpSet, string.Empty);
					}
					break;
				// InfoWindow is the Double / Re-Double / Full-Set dialog, shown to all four seats.
				case RaceManager.PlayState.InfoWindow:					
					GUI.skin = GuiSkin2;
					Rect lwr1 = new Rect(callbox_x1*0.88f, callbox_y1, callbox_x2*6, callbox_y2*4.5f);
					lwr1 = GUI.Window(1, lwr1, DoWindowDouble, string.Empty);
					break;
					
				// Single asks each seat whether it wants to play a single hand.
				case RaceManager.PlayState.Single:
					GUI.skin = GuiSkin2;					
					Rect lwr2 = new Rect(callbox_x1*0.88f, callbox_y1, callbox_x2*6, callbox_y2*4.5f);
					lwr2 = GUI.Window(1, lwr2, DoWindowSingle, string.Empty);					
					break;

				// Single2 announces which seat will play single and collects each seat's OK.
				case RaceManager.PlayState.Single2:
					GUI.skin = GuiSkin2;					
					Rect lwr3 = new Rect(callbox_x1*0.88f, callbox_y1, callbox_x2*6, callbox_y2*4.5f);
					lwr3 = GUI.Window(1, lwr3, DoWindowSingle2, string.Empty);
					break;

				// Same as NewDeal, but the button calls RaceManager.NextDeal.
				case RaceManager.PlayState.NextDeal:
					if(RaceManager.Instance.CurrentBidder == PSN)
					{
						ShowNextDeal();
					}
					else
					{
						ShowMessage("Please\nWait...");
					}
					break;

				// Only the seat equal to PlayertoPlay sees its turn message; the others see a
				// marker at the position of the seat that must play.
				case RaceManager.PlayState.GameOn:
					if(RaceManager.Instance.PlayertoPlay == PSN)
					{
						ShowMessage("Your\nTurn");
					}
					else
					{  
						ShowThinkingBar2(); 
					}
					break;
					
				case RaceManager.PlayState.GameOnTemp:
					// GameOnTemp draws a window only when the trump is the seventh card ('7');
					// with any other trump nothing more is drawn on this pass.
					if(RaceManager.Instance.Trump == '7')
					{
						GUI.skin = GuiSkin2;					
						GUI.skin.window = GuiSkin2.window;
						Rect lwr5 = new Rect(callbox_x1*0.88f, callbox_y1, callbox_x2*6, callbox_y2*4.5f);
						lwr5 = GUI.Window(1, lwr5, DoWindowSeventh, string.Empty);	
					}
						break;

				// Abandoned shows RaceManager.LegalErrorMsg with an OK button.
				case RaceManager.PlayState.Abandoned:
					GUI.skin = GuiSkin2;					
					GUI.skin.window = GuiSkin2.window;
					Rect lwr6 = new Rect(callbox_x1*0.88f, callbox_y1, callbox_x2*6, callbox_y2*4.5f);
					lwr6 = GUI.Window(1, lwr6, DoWindowAbandoned, string.Empty);	
					break;

				// Marriage names the seat that has it and shows RaceManager.CallMessage.
				case RaceManager.PlayState.Marriage:
					GUI.skin = GuiSkin2;					
					GUI.skin.window = GuiSkin2.window;
					Rect lwr7 = new Rect(callbox_x1*0.88f, callbox_y1, callbox_x2*6, callbox_y2*4.5f);
					lwr7 = GUI.Window(1, lwr7, DoWindowMarriage, string.Empty);
					break;
					
				// GameFinished shows the hand's result and plays its sound once.
				case RaceManager.PlayState.GameFinished:
					GUI.skin = GuiSkin2;					
					GUI.skin.window = GuiSkin2.window;
					Rect lwr8 = new Rect(callbox_x1*0.88f, callbox_y1, callbox_x2*6, callbox_y2*4.5f);
					lwr8 = GUI.Window(1, lwr8, DoWindowFinished, string.Empty);
					break;
					
				}
			}
			break;
		}
	}

	void ShowMessage(string message)
	{
		GUI.skin = GuiSkin2;
		// Text scales with the screen height; at 4% of SH, SH = 1080 gives (int)43.2 = 43 points.
		Message.fontSize = (int)(SH*0.04f);	
		Message2.fontSize = (int)(SH*0.04f);	
		// The Minion label covers the bottom-left corner from 80% of SH down, and the message text
		// sits just above and to the right of it.
		GUI.Label(new Rect(0, SH*0.8f, SW*0.1f, SH*0.2f), string.Empty, Minion);
		GUI.Label(new Rect(SW*0.08f, SH*0.68f, SW*0.12f, SH*0.12f), message, Message);
	}

	private void SetTrump()
	{
		// Laid out in screen fractions rather than the call-box grid: a box starting at 37% of SW
		// and 27% of SH, a title row, four suit buttons in a 2 x 2 grid and a tall seventh-card
		// button to their right.
		GUI.skin = GuiSkin2;
		GUI.Box(new Rect(SW*0.37f, SH*0.27f, SW*0.27f, SH*0.45f), string.Empty);		
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		// The title is drawn as a button only for its look; its click result is ignored.
		GUI.Button(new Rect(SW*0.37f, SH*0.27f, SW*0.27f, SH*0.11f), "Set Trump");		
		
		if( GUI.Button(new Rect(SW*0.371f, SH*0.38f, SW*0.085f, SH*0.17f), string.Empty, Club))
		{
			// Each suit button writes its letter ('c', 'd', 'h', 's') into RaceManager.Trump at
			// once and raises SendTrumpMessage, which Update forwards as 't'.
			RaceManager.Instance.Trump = 'c';
			SendTrumpMessage = true;			
		}
		
		if( GUI.Button(new Rect(SW*0.455f, SH*0.38f, SW*0.085f, SH*0.17f), string.Empty, Diamond))
		{
			RaceManager.Instance.Trump = 'd';
			SendTrumpMessage = true;
		}
		
		if( GUI.Button(new Rect(SW*0.371f, SH*0.55f, SW*0.085f, SH*0.17f), string.Empty, Heart))
		{
			RaceManager.Instance.Trump = 'h';
			SendTrumpMessage = true;
		}
		
		if( GUI.Button(new Rect(SW*0.455f, SH*0.55f, SW*0.085f, SH*0.17f), string.Empty, Spade))
		{
			RaceManager.Instance.Trump = 's';			
			SendTrumpMessage = true;
		}
		
		// '7' makes the seventh card the trump, which later sends GameOnTemp to DoWindowSeventh.
		if( GUI.Button(new Rect(SW*0.54f, SH*0.38f, SW*0.1f, SH*0.34f), "7'th\nCard"))
		{
			RaceManager.Instance.Trump = '7';
			SendTrumpMessage = true;
		}
	}	

	private void DoWindowTrumpSet(int windowID)
	{
		// MaxCaller is mapped to a stored name; a value outside 1 to 4 leaves the name empty and
		// only the waiting text is shown.
		int maxCaller = RaceManager.Instance.MaxCaller;
		string name = string.Empty;
		if(maxCaller == 1)
		{
			name = Player1Name;
		}
		else if(maxCaller == 2)
		{
			name = Player2Name;
		}
		else if(maxCaller == 3)
		{
			name = Player3Name;
		}
		else if(maxCaller == 4)
		{
			name = Player4Name;
		}		
		GUI.skin.label.fontSize = (int)(SH*0.07f);
		// Coordinates inside a window function are relative to the window, so x = 0 is its left
		// edge.
		GUI.Label(new Rect(0, callbox_y1*0.06f, callbox_x2*6, callbox_y2*4.0f), name + " is\nsetting the Trump\nPlease wait.......");
	}	

	private void DoWindowSingle(int windowID)
	{
		GUI.skin = GuiSkin2;		
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		GUI.skin.label.fontSize = (int)(SH*0.05f);		
		GUI.Label(new Rect(0, callbox_y1*0.06f, callbox_x2*6, callbox_y2*2f), "Want to play single??");		
		// True only while the local seat's PlayerNState is 0, meaning this seat has not answered
		// yet; && binds tighter than ||, so each PSN is paired with its own state. The same test
		// gates every OK button in the dialogs below.
		if(PSN == 1 && RaceManager.Instance.Player1State ==0 || PSN == 2 && RaceManager.Instance.Player2State ==0 || PSN == 3 && RaceManager.Instance.Player3State ==0 || PSN == 4 && RaceManager.Instance.Player4State ==0)
		{
			if(GUI.Button(new Rect(callbox_x1*0.2f, callbox_y1*1.4f, callbox_x2*2f, callbox_y2), "Yes"))				
			{
				// Neither Yes nor No changes PlayerNState here; the answer reaches RaceManager
				// only when Update sends 'z' for Yes or 'y' for No.
				SendSingleMessage = true;
			}
			
			if(GUI.Button(new Rect(callbox_x1*0.8f, callbox_y1*1.4f, callbox_x2*2f, callbox_y2), "No"))				
			{
				SendNoSingleMessage = true;	
			}
		}
		else
		{
			GUI.Label(new Rect(0, callbox_y1*1.4f, callbox_x2*6, callbox_y2), "Please Wait...");
		}		
	}	

	private void DoWindowSingle2(int windowID)
	{		
		GUI.skin = GuiSkin2;		
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		GUI.skin.label.fontSize = (int)(SH*0.05f);
		
		// The single-hand player sees a message addressed to itself; every other seat sees that
		// player's name. A SingleHandPlayer outside 1 to 4 that is not PSN draws no heading.
		if(PSN == RaceManager.Instance.SingleHandPlayer)
		{
			GUI.Label(new Rect(0, callbox_y1*0.06f, callbox_x2*6, callbox_y2*3f), "You wish to play single\nLet others know it");			
		}
		else if(RaceManager.Instance.SingleHandPlayer == 1)
		{
			GUI.Label(new Rect(0, callbox_y1*0.06f, callbox_x2*6, callbox_y2*3f), Player1Name + "\nwished to play single");
		}
		else if(RaceManager.Instance.SingleHandPlayer == 2)
		{
			GUI.Label(new Rect(0, callbox_y1*0.06f, callbox_x2*6, callbox_y2*3f), Player2Name + "\nwished to play single");
		}
		else if(RaceManager.Instance.SingleHandPlayer == 3)
		{
			GUI.Label(new Rect(0, callbox_y1*0.06f, callbox_x2*6, callbox_y2*3f), Player3Name + "\nwished to play single");
		}
		else if(RaceManager.Instance.SingleHandPlayer == 4)
		{
			GUI.Label(new Rect(0, callbox_y1*0.06f, callbox_x2*6, callbox_y2*3f), Player4Name + "\nwished to play single");
		}

		
		if(PSN == 1 && RaceManager.Instance.Player1State ==0 || PSN == 2 && RaceManager.Instance.Player2State ==0 || PSN == 3 && RaceManager.Instance.Player3State ==0 || PSN == 4 && RaceManager.Instance.Player4State ==0)
		{
			// OK marks the local seat as answered (PlayerNState = 1) before raising the flag for
			// 'o', so while that state stays 1 this seat sees 'Please Wait...' instead of the
			// button.
			if(GUI.Button(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*1.8f, callbox_y2 * 1), "OK"))
			{
				if(PSN == 1)
				{
					RaceManager.Instance.Player1State = 1;
				}
				else if(PSN == 2)
				{
					RaceManager.Instance.Player2State = 1;
				}
				else if(PSN == 3)
				{
					RaceManager.Instance.Player3State = 1;
				}
				else if(PSN == 4)
				{
					RaceManager.Instance.Player4State = 1;
				}
				SendSingleOkMessage = true;
			}							
		}
		else
		{
			GUI.Label(new Rect(0, callbox_y1*1.4f, callbox_x2*6, callbox_y2), "Please Wait...");
		}	
	}	

	private void DoWindowDouble(int windowID)
	{		
		GUI.skin = GuiSkin2;		
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		GUI.skin.label.fontSize = (int)(SH*0.05f);

		// The heading names the top bidder and the winning bid; the Double, Re-Double and Full-Set
		// lines stack below it at 0.55, 0.8 and 1.05 of callbox_y1.
		int maxCaller = RaceManager.Instance.MaxCaller;
		int maxCall = RaceManager.Instance.MaxCall;
		
		if(maxCaller == 1)
		{
			GUI.Label(new Rect(0, callbox_y1*0.01f, callbox_x2*6, callbox_y2*1.4f), "Top Bidder: " + Player1Name + "\nTop Bid: " + maxCall);
		}
		else if(maxCaller == 2)
		{
			GUI.Label(new Rect(0, callbox_y1*0.01f, callbox_x2*6, callbox_y2*1.4f), "Top Bidder: "+ Player2Name + "\nTop Bid: " + maxCall);		
		}
		else if(maxCaller == 3)
		{			
			GUI.Label(new Rect(0, callbox_y1*0.01f, callbox_x2*6, callbox_y2*1.4f), "Top Bidder: " + Player3Name + "\nTop Bid: " + maxCall);
		}
		else if(maxCaller == 4)
		{			
			GUI.Label(new Rect(0, callbox_y1*0.01f, callbox_x2*6, callbox_y2*1.4f), "Top Bidder: " + Player4Name + "\nTop Bid: " + maxCall);
		}		
		
		// Once any seat has doubled, its name is shown; until then the team opposing MaxCaller may
		// be offered the Double button.
		if(RaceManager.Instance.Double)
		{
			if(RaceManager.Instance.DoubleP == 1)
			{
				GUI.Label(new Rect(0, callbox_y1*0.55f, callbox_x2*6, callbox_y2*0.7f), Player1Name + " Say Double");
			}
			else if(RaceManager.Instance.DoubleP == 2)
			{
				GUI.Label(new Rect(0, callbox_y1*0.55f, callbox_x2*6, callbox_y2*0.7f), Player2Name + " Say Double");
			}
			else if(RaceManager.Instance.DoubleP == 3)
			{
				GUI.Label(new Rect(0, callbox_y1*0.55f, callbox_x2*6, callbox_y2*0.7f), Player3Name + " Say Double");
			}
			else if(RaceManager.Instance.DoubleP == 4)
			{
				GUI.Label(new Rect(0, callbox_y1*0.55f, callbox_x2*6, callbox_y2*0.7f), Player4Name + " Say Double");
			}
		}
		else
		{
			// OKPressed is set by this client's own OK button at the end of this window, after
			// which none of the escalation buttons are drawn here.
			if(!RaceManager.Instance.OKPressed)
			{
				// Teams are seats 1+3 and 2+4: seats 1 and 3 may double only a bid held by 2 or 4,
				// and the reverse. Example: MaxCaller = 2, so seats 1 and 3 see Double while seat
				// 4, the bidder's partner, does not.
				if(PSN == 1 || PSN == 3)
				{
					if(maxCaller == 2 || maxCaller == 4)
					{						
						// Double, Re-Double and Full-Set share one rectangle; their conditions
						// (not doubled, doubled but not re-doubled, re-doubled but not full-set)
						// exclude one another, so at most one of them is drawn.
						if(GUI.Button(new Rect(callbox_x1*0.2f, callbox_y1*1.6f, callbox_x2*2.5f, callbox_y2), "Double"))
						{
							// The choice is written to RaceManager immediately and announced later
							// as 'd'; DoubleP records the doubling seat for the label above.
							RaceManager.Instance.Double = true;
							RaceManager.Instance.DoubleP = PSN;
							SendDoubleMessage = true;
						}	
					}
				}
				else if(PSN == 2 || PSN == 4)
				{
					if(maxCaller == 1 || maxCaller == 3)
					{						
						if(GUI.Button(new Rect(callbox_x1*0.2f, callbox_y1*1.6f, callbox_x2*2.5f, callbox_y2), "Double"))
						{
							RaceManager.Instance.Double = true;
							RaceManager.Instance.DoubleP = PSN;
							SendDoubleMessage = true;
						}						
					}
				}
			}			
		}
		
		//****** DOUBLE PORTION ENDED START OF RE-DOUBLE

		if(RaceManager.Instance.ReDouble)
		{			
			if(RaceManager.Instance.ReDoubleP == 1)
			{
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*6, callbox_y2*0.7f), Player1Name + " Say Re-Double");
			}
			else if(RaceManager.Instance.ReDoubleP == 2)
			{
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*6, callbox_y2*0.7f), Player2Name + " Say Re-Double");
			}
			else if(RaceManager.Instance.ReDoubleP == 3)
			{
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*6, callbox_y2*0.7f), Player3Name + " Say Re-Double");
			}
			else if(RaceManager.Instance.ReDoubleP == 4)
			{
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*6, callbox_y2*0.7f), Player4Name + " Say Re-Double");
				
			}
		}
		else
		{
			if(!RaceManager.Instance.OKPressed)
			{
				// Re-Double is offered only after a Double and only to the bidder's own team:
				// seats 1 and 3 when maxCaller is 1 or 3, seats 2 and 4 when it is 2 or 4. It is
				// announced as 'r'.
				if(RaceManager.Instance.Double)
				{
					if(PSN == 1 || PSN == 3)
					{
						if(maxCaller == 1 || maxCaller == 3)
						{							
							if(GUI.Button(new Rect(callbox_x1*0.2f, callbox_y1*1.6f, callbox_x2*2.5f, callbox_y2), "Re-Double"))
							{
								RaceManager.Instance.ReDouble = true;
								RaceManager.Instance.ReDoubleP = PSN;
								SendReDoubleMessage = true;
							}														
						}
					}
					else if(PSN == 2 || PSN == 4)
					{
						if(maxCaller == 2 || maxCaller == 4)
						{
							if(GUI.Button(new Rect(callbox_x1*0.2f, callbox_y1*1.6f, callbox_x2*2.5f, callbox_y2), "Re-Double"))
							{
								RaceManager.Instance.ReDouble = true;
								RaceManager.Instance.ReDoubleP = PSN;
								SendReDoubleMessage = true;
							}						
						}
					}
				}
			}			
		}

		//****** RE DOUBLE PORTION ENDED START OF FULL SET+

		if(RaceManager.Instance.FullSet)
		{			
			
			if(RaceManager.Instance.FullSetP == 1)
			{
				GUI.Label(new Rect(0, callbox_y1*1.05f, callbox_x2*6, callbox_y2*0.7f), Player1Name + " Say Full-Set");
			}
			else if(RaceManager.Instance.FullSetP == 2)
			{
				GUI.Label(new Rect(0, callbox_y1*1.05f, callbox_x2*6, callbox_y2*0.7f), Player2Name + " Say Full-Set");
			}
			else if(RaceManager.Instance.FullSetP == 3)
			{
				GUI.Label(new Rect(0, callbox_y1*1.05f, callbox_x2*6, callbox_y2*0.7f), Player3Name + " Say Full-Set");
			}
			else if(RaceManager.Instance.FullSetP == 4)
			{
				GUI.Label(new Rect(0, callbox_y1*1.05f, callbox_x2*6, callbox_y2*0.7f), Player4Name + " Say Full-Set");				
			}
		}	
		else
		{
			if(!RaceManager.Instance.OKPressed)
			{
				// Full-Set needs a Re-Double and goes back to the team opposite MaxCaller, the
				// side that doubled; it is announced as 'f'.
				if(RaceManager.Instance.ReDouble)
				{
					if(PSN == 1 || PSN == 3)
					{
						if(maxCaller == 2 || maxCaller == 4)
						{							
							if(GUI.Button(new Rect(callbox_x1*0.2f, callbox_y1*1.6f, callbox_x2*2.5f, callbox_y2), "Full-Set"))
							{
								RaceManager.Instance.FullSet = true;
								RaceManager.Instance.FullSetP = PSN;
								SendFullSetMessage = true;
							}							
						}
					}
					else if(PSN == 2 || PSN == 4)
					{
						if(maxCaller == 1 || maxCaller == 3)
						{
							if(GUI.Button(new Rect(callbox_x1*0.2f, callbox_y1*1.6f, callbox_x2*2.5f, callbox_y2), "Full-Set"))
							{
								RaceManager.Instance.FullSet = true;
								RaceManager.Instance.FullSetP = PSN;
								SendFullSetMessage = true;
							}
						}
					}
				}
			}			
		}
		
		if(PSN == 1 && RaceManager.Instance.Player1State ==0 || PSN == 2 && RaceManager.Instance.Player2State ==0 || PSN == 3 && RaceManager.Instance.Player3State ==0 || PSN == 4 && RaceManager.Instance.Player4State ==0)
		{
			// OK ends this seat's part of the dialog: it marks the seat as answered, raises the
			// flag for 'w' and sets OKPressed, which hides the escalation buttons on this client.
			if(GUI.Button(new Rect(callbox_x1*0.9f, callbox_y1*1.6f, callbox_x2*1.5f, callbox_y2), "OK"))
			{
				if(PSN == 1)
				{
					RaceManager.Instance.Player1State = 1;
				}
				else if(PSN == 2)
				{
					RaceManager.Instance.Player2State = 1;
				}
				else if(PSN == 3)
				{
					RaceManager.Instance.Player3State = 1;
				}
				else if(PSN == 4)
				{
					RaceManager.Instance.Player4State = 1;
				}
				SendWindow1Message = true;
				RaceManager.Instance.OKPressed = true;
			}							
		}
		else
		{
			// Seats that have already pressed OK see 'Wait!' where the button was.
			GUI.Label(new Rect(callbox_x1*0.9f, callbox_y1*1.6f, callbox_x2*1.5f, callbox_y2), "Wait!");
		}

	}

	private void DoWindowSeventh(int windowID)
	{
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		GUI.skin.label.fontSize = (int)(SH*0.05f);
		
		int maxCaller = RaceManager.Instance.MaxCaller;

		string suit = string.Empty;

		// SeventhName is read as a suit letter followed by rank characters; a first letter other
		// than c, d, h or s leaves the suit text empty.
		if(RaceManager.Instance.SeventhName[0] == 'c')
		{
			suit = "Club";
		}		
		else if(RaceManager.Instance.SeventhName[0] == 'd')
		{
			suit = "Diamond";
		}

		if(RaceManager.Instance.SeventhName[0] == 'h')
		{
			suit = "Heart";
		}

		if(RaceManager.Instance.SeventhName[0] == 's')
		{
			suit = "Spade";
		}		
							
		if(maxCaller == PSN)
		{
			// A '1' in the rank position reads as 10 when followed by '0' and as an ace otherwise,
			// so "h10" shows "10 of Heart"; any other character is shown as it is, so "dK" shows
			// "K of Diamond".
			if(RaceManager.Instance.SeventhName[1] == '1')
			{
				if(RaceManager.Instance.SeventhName[2] == '0')
				{
					GUI.Label(new Rect(0, callbox_y1*0.19f, callbox_x2*4, callbox_y2*1.4f), "7'th card is :\n10 of " + suit);
						
				}
				else
				{
					GUI.Label(new Rect(0, callbox_y1*0.19f, callbox_x2*4, callbox_y2*1.4f), "7'th card is :\nA of " + suit);
				}
			}
			else
			{
				GUI.Label(new Rect(0, callbox_y1*0.19f, callbox_x2*4, callbox_y2*1.4f), "7'th card is :\n" + RaceManager.Instance.SeventhName[1] + " of " + suit);				
			}

			// The card texture is drawn on a button purely as a picture; its click result is
			// ignored.
			GUI.Button(new Rect(callbox_x1*1, callbox_y1*0.3f, callbox_x2*1.4f, callbox_y2*1.7f), RaceManager.Instance.SevenCardTexture);

			// With SeventhPoint the bidder's OK raises the flag for 's' without touching
			// PlayerNState; without it, OK is gated and recorded like the other dialogs and raises
			// the flag for 'a'.
			if(RaceManager.Instance.SeventhPoint)
			{
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*4, callbox_y2*1.4f), "You Have point\nin your hand");
				if(GUI.Button(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*1.8f, callbox_y2*1), "OK"))
				{
					SendSeventhMessage = true;
				}
			}
			else
			{
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*4, callbox_y2*1.4f), "Have no point\nin your hand");

				if(PSN == 1 && RaceManager.Instance.Player1State ==0 || PSN == 2 && RaceManager.Instance.Player2State ==0 || PSN == 3 && RaceManager.Instance.Player3State ==0 || PSN == 4 && RaceManager.Instance.Player4State ==0)
				{
					if(GUI.Button(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*1.8f, callbox_y2*1), "OK"))
					{
						if(PSN == 1)
						{
							RaceManager.Instance.Player1State = 1;
						}
						else if(PSN == 2)
						{
							RaceManager.Instance.Player2State = 1;
						}
						else if(PSN == 3)
						{
							RaceManager.Instance.Player3State = 1;
						}
						else if(PSN == 4)
						{
							RaceManager.Instance.Player4State = 1;
						}
						SendAbandonedMessage = true;
					}
				}
				else
				{
					GUI.Label(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*1.8f, callbox_y2*1), "Wait!");
				}
			}
		}
		else
		{
			//1st line
			string name = string.Empty;
			// Other seats are told which seat is using the seventh card; they get an OK button
			// only when that seat has no point, and it sends the same 'a' message as the bidder's.
			if(maxCaller == 1)
			{
				name = Player1Name;
			}
			else if(maxCaller == 2)
			{
				name = Player2Name;
			}		
			else if(maxCaller == 3)
			{
				name = Player3Name;
			}
			else if(maxCaller == 4)
			{
				name = Player4Name;
			}
			
			GUI.Label(new Rect(0, callbox_y1*0.19f, callbox_x2*6, callbox_y2*1.4f), name + " is putting \n7'th Card as a Trump");
			//2nd line						
			if(RaceManager.Instance.SeventhPoint)
			{
				GUI.Label(new Rect(0, callbox_y1*1.0f, callbox_x2*6, callbox_y2*1.4f), name + " has point\nPlease wait......");
			}
			else
			{
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*6, callbox_y2*1.4f), name + " has no point");
				// Same answered-once gate as the other dialogs, applied to the seats that are not
				// the bidder.
				if(PSN == 1 && RaceManager.Instance.Player1State ==0 || PSN == 2 && RaceManager.Instance.Player2State ==0 || PSN == 3 && RaceManager.Instance.Player3State ==0 || PSN == 4 && RaceManager.Instance.Player4State ==0)
				{
					if(GUI.Button(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*1.8f, callbox_y2*1), "OK"))
					{
						if(PSN == 1)
						{
							RaceManager.Instance.Player1State = 1;
						}
						else if(PSN == 2)
						{
							RaceManager.Instance.Player2State = 1;
						}
						else if(PSN == 3)
						{
							RaceManager.Instance.Player3State = 1;
						}
						else if(PSN == 4)
						{
							RaceManager.Instance.Player4State = 1;
						}
						SendAbandonedMessage = true;
					}
				}
				else
				{
					GUI.Label(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*1.8f, callbox_y2*1), "Wait!");
				}
			}
		}
	}

	private void DoWindowAbandoned(int windowID)
	{
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		GUI.skin.label.fontSize = (int)(SH*0.05f);
		
		// The message text comes straight from RaceManager.LegalErrorMsg.
		GUI.Label(new Rect(0, callbox_y1*0.06f, callbox_x2*6, callbox_y2*3f), RaceManager.Instance.LegalErrorMsg);
		
		if(PSN == 1 && RaceManager.Instance.Player1State ==0 || PSN == 2 && RaceManager.Instance.Player2State ==0 || PSN == 3 && RaceManager.Instance.Player3State ==0 || PSN == 4 && RaceManager.Instance.Player4State ==0)
		{
			// OK marks the local seat as answered and raises the flag for 'a'.
			if(GUI.Button(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*2, callbox_y2 * 1), "OK"))
			{
				if(PSN == 1)
				{
					RaceManager.Instance.Player1State = 1;
				}
				else if(PSN == 2)
				{
					RaceManager.Instance.Player2State = 1;
				}
				else if(PSN == 3)
				{
					RaceManager.Instance.Player3State = 1;
				}
				else if(PSN == 4)
				{
					RaceManager.Instance.Player4State = 1;
				}
				SendAbandonedMessage = true;
			}		
		}
		else
		{
			GUI.Label(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*2, callbox_y2), "Wait!");
		}
	}

	private void DoWindowFinished(int windowID)
	{
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		GUI.skin.label.fontSize = (int)(SH*0.05f);
		
		// Two result layouts: a normal hand compares the bidding team's points with MaxCall, while
		// a single hand takes its outcome from PointGet.
		if(!RaceManager.Instance.SingleHand)
		{					
			// PlaySound makes the sound a one-shot: it is cleared after the first pass that plays
			// a clip, so the clip is not restarted on every GUI pass.
			if(RaceManager.Instance.PlaySound)
			{

				// The bidding team makes its bid when its points reach MaxCall. Example: MaxCaller
				// = 3, MaxCall = 20, Team1Point = 21, so seats 1 and 3 hear Clap and seats 2 and 4
				// NoClap; with Team1Point = 19 it is the other way round.
				if(RaceManager.Instance.MaxCaller == 1 || RaceManager.Instance.MaxCaller == 3)
				{
					if(RaceManager.Instance.Team1Point >= RaceManager.Instance.MaxCall)
					{
						if(PSN == 1 || PSN == 3)
						{
							RaceManager.Instance.PlayAudio(Clap);							
						}
						else
						{
							RaceManager.Instance.PlayAudio(NoClap);
						}
					}
					else
					{
						if(PSN == 2 || PSN == 4)
						{
							RaceManager.Instance.PlayAudio(Clap);
						}
						else
						{
							RaceManager.Instance.PlayAudio(NoClap);
						}
					}
				}
				else if(RaceManager.Instance.MaxCaller == 2 || RaceManager.Instance.MaxCaller == 4)
				{
					if(RaceManager.Instance.Team2Point >= RaceManager.Instance.MaxCall)
					{
						if(PSN == 2 || PSN == 4)
						{
							RaceManager.Instance.PlayAudio(Clap);
						}
						else
						{
							RaceManager.Instance.PlayAudio(NoClap);
						}
					}
					else
					{
						if(PSN == 1 || PSN == 3)
						{
							RaceManager.Instance.PlayAudio(Clap);
						}
						else
						{
							RaceManager.Instance.PlayAudio(NoClap);
						}
					}
				}				
				RaceManager.Instance.PlaySound = false;
			}

			string name = string.Empty;
			if(RaceManager.Instance.MaxCaller == 1)
			{
				name = Player1Name; 
			}
			else if(RaceManager.Instance.MaxCaller == 2)
			{
				name = Player2Name; 
			}			
			else if(RaceManager.Instance.MaxCaller == 3)
			{
				name = Player3Name; 
			}
			else if(RaceManager.Instance.MaxCaller == 4)
			{				
				name = Player4Name;
			}
						
			GUI.Label(new Rect(0, callbox_y1*0.07f, callbox_x2*6, callbox_y2*1.6f), "Max Bidder : " + name + "\nMax Bid : " + RaceManager.Instance.MaxCall);			
			
			// 'Points Gain' is the bidding team's total and 'Opponent Gain' the other team's, so
			// the two totals swap places depending on which team bid.
			if(RaceManager.Instance.MaxCaller == 1 || RaceManager.Instance.MaxCaller == 3)
			{
				GUI.Label(new Rect(0, callbox_y1*0.55f, callbox_x2*6, callbox_y2*1.6f), "Points Gain : " + RaceManager.Instance.Team1Point);
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*6, callbox_y2*1.6f), "Opponent Gain : " + RaceManager.Instance.Team2Point);
			}
			else if(RaceManager.Instance.MaxCaller == 2 || RaceManager.Instance.MaxCaller == 4)
			{
				GUI.Label(new Rect(0, callbox_y1*0.6f, callbox_x2*6, callbox_y2*1.6f), "Point Gain : " + RaceManager.Instance.Team2Point);			
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*6, callbox_y2*1.6f), "Opponent Gain : " + RaceManager.Instance.Team1Point);
			}
		}
		else
		{
			string single = string.Empty;

			// PointGet true is shown as Lose for the single-hand player and false as Win.
			if(RaceManager.Instance.PointGet)
			{
				single = "Lose";
			}
			else
			{
				single = "Win";
			}

			if(RaceManager.Instance.PlaySound)
			{				
				// When the single-hand player wins (PointGet false) that player's team hears Clap
				// and the other team NoClap; when it loses the clips are reversed.
				if(RaceManager.Instance.SingleHandPlayer == 1 || RaceManager.Instance.SingleHandPlayer == 3)
				{
					if(!RaceManager.Instance.PointGet)
					{
						if(PSN == 1 || PSN == 3)
						{
							RaceManager.Instance.PlayAudio(Clap);							
						}
						else
						{
							RaceManager.Instance.PlayAudio(NoClap);
						}
					}
					else
					{
						if(PSN == 2 || PSN == 4)
						{
							RaceManager.Instance.PlayAudio(Clap);
						}
						else
						{
							RaceManager.Instance.PlayAudio(NoClap);
						}
					}
				}
				else if(RaceManager.Instance.SingleHandPlayer == 2 || RaceManager.Instance.SingleHandPlayer == 4)
				{
					if(!RaceManager.Instance.PointGet)
					{
						if(PSN == 2 || PSN == 4)
						{
							RaceManager.Instance.PlayAudio(Clap);							
						}
						else
						{
							RaceManager.Instance.PlayAudio(NoClap);
						}
					}
					else
					{
						if(PSN == 1 || PSN == 3)
						{
							RaceManager.Instance.PlayAudio(Clap);
						}
						else
						{
							RaceManager.Instance.PlayAudio(NoClap);
						}
					}
				}
				RaceManager.Instance.PlaySound = false;
			}			

			string SingleName = string.Empty;
			if(RaceManager.Instance.SingleHandPlayer == 1)
			{
				SingleName = Player1Name; 
			}
			else if(RaceManager.Instance.SingleHandPlayer == 2)
			{
				SingleName = Player2Name; 
			}			
			else if(RaceManager.Instance.SingleHandPlayer == 3)
			{
				SingleName = Player3Name; 
			}
			else if(RaceManager.Instance.SingleHandPlayer == 4)
			{				
				SingleName = Player4Name;
			}
			GUI.Label(new Rect(0, callbox_y1*0.07f, callbox_x2*6, callbox_y2*1.6f), "Single hand played\nby " + SingleName);
			
			if(RaceManager.Instance.PointGet)
			{
				GUI.Label(new Rect(0, callbox_y1*0.6f, callbox_x2*6, callbox_y2*1.6f), single);			
			}
			else
			{
				GUI.Label(new Rect(0, callbox_y1*0.6f, callbox_x2*6, callbox_y2*1.6f), single);
			}			
		}

		if(PSN == 1 && RaceManager.Instance.Player1State ==0 || PSN == 2 && RaceManager.Instance.Player2State ==0 || PSN == 3 && RaceManager.Instance.Player3State ==0 || PSN == 4 && RaceManager.Instance.Player4State ==0)
		{
			// OK marks the local seat as answered and raises the flag for 'x'.
			if(GUI.Button(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*2, callbox_y2 * 1), "OK"))
			{
				if(PSN == 1)
				{
					RaceManager.Instance.Player1State = 1;
				}
				else if(PSN == 2)
				{
					RaceManager.Instance.Player2State = 1;
				}
				else if(PSN == 3)
				{
					RaceManager.Instance.Player3State = 1;
				}
				else if(PSN == 4)
				{
					RaceManager.Instance.Player4State = 1;
				}
				SendFinishedMessage = true;
			}
		}
		else
		{
			GUI.Label(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*2, callbox_y2), "Wait!");
		}
	}
	
	private void DoWindowOver(int windowID)
	{
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		// Game Over uses larger text: 12% of SH for the heading and 10% for the result line.
		GUI.skin.label.fontSize = (int)(SH*0.12f);
		
		// Win or Lose is played once: seats 1 and 3 win when Winteam is 1, seats 2 and 4 when it
		// is 2.
		if(RaceManager.Instance.PlaySound)
		{
			if(PSN == 1 || PSN == 3)
			{
				if(RaceManager.Instance.Winteam == 1)
				{
					RaceManager.Instance.PlayAudio(Win);
				}
				else
				{
					RaceManager.Instance.PlayAudio(Lose);
				}		
			}
			else if(PSN == 2 || PSN == 4)
			{
				if(RaceManager.Instance.Winteam == 2)
				{
					RaceManager.Instance.PlayAudio(Win);
				}
				else
				{
					RaceManager.Instance.PlayAudio(Lose);
				}		
			}
		
			RaceManager.Instance.PlaySound = false;
		}
		
		GUI.Label(new Rect(0, callbox_y1*0.2f, callbox_x2*6, callbox_y2*1f), "Game Over");
		

		GUI.skin.label.fontSize = (int)(SH*0.1f);

		// The result line is chosen from RaceManager.PlayerSerialNo, the value GetPlayersName
		// copies into PSN.
		if(RaceManager.Instance.PlayerSerialNo == 1 || RaceManager.Instance.PlayerSerialNo == 3)
		{
			if(RaceManager.Instance.Winteam == 1)
			{
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*6, callbox_y2*1f), "You Win");
			}
			else
			{
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*6, callbox_y2*1f), "You Lose");
			}
		}
		else if(RaceManager.Instance.PlayerSerialNo == 2 || RaceManager.Instance.PlayerSerialNo == 4)
		{			
			if(RaceManager.Instance.Winteam == 2)
			{
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*6, callbox_y2*1f), "You Win");
			}
			else
			{
				GUI.Label(new Rect(0, callbox_y1*0.8f, callbox_x2*6, callbox_y2*1f), "You Lose");
			}
		}
		
		if(GUI.Button(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*2, callbox_y2 * 1), "OK"))
		{
			// OK returns to the main menu: this class's flags are cleared first, then RaceManager
			// is reinitialised and cleaned up, and MainMenuGui is made active. The back button,
			// the abort button and the error screen use the same four steps.
			Initialize();
			RaceManager.Instance.Initialize();
			RaceManager.Instance.CleanUp();
			GetComponent<MainMenuGui>().MakeActive();
		}		
	}

	private void DoWindowMarriage(int windowID)
	{
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		GUI.skin.label.fontSize = (int)(SH*0.05f);

		string name = string.Empty;
		// MarriagePlayer is mapped to a stored name; a value outside 1 to 4 leaves the name empty.
		if(RaceManager.Instance.MarriagePlayer == 1)
		{
			name = Player1Name;
		}
		else if(RaceManager.Instance.MarriagePlayer == 2)
		{
			name = Player2Name;
		}
		else if(RaceManager.Instance.MarriagePlayer == 3)
		{
			name = Player3Name;
		}		
		else if(RaceManager.Instance.MarriagePlayer == 4)
		{
			name = Player4Name;
		}
		
		GUI.Label(new Rect(0, callbox_y1*0.2f, callbox_x2*6, callbox_y2*1.6f), name + " got Marriage");
		GUI.Label(new Rect(0, callbox_y1*0.6f, callbox_x2*6, callbox_y2*1.6f), RaceManager.Instance.CallMessage);
		
		// OK is gated and recorded like the other dialogs and raises SendMarriageMessage, which
		// Update sends as 'g'.
		if(PSN == 1 && RaceManager.Instance.Player1State ==0 || PSN == 2 && RaceManager.Instance.Player2State ==0 || PSN == 3 && RaceManager.Instance.Player3State ==0 || PSN == 4 && RaceManager.Instance.Player4State ==0)
		{
			if(GUI.Button(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*2, callbox_y2 * 1), "OK"))
			{
				if(PSN == 1)
				{
					RaceManager.Instance.Player1State = 1;
				}
				else if(PSN == 2)
				{
					RaceManager.Instance.Player2State = 1;
				}
				else if(PSN == 3)
				{
					RaceManager.Instance.Player3State = 1;
				}
				else if(PSN == 4)
				{
					RaceManager.Instance.Player4State = 1;
				}
				SendMarriageMessage = true;
			}	
		}
		else
		{
			GUI.Label(new Rect(callbox_x1*0.5f, callbox_y1*1.6f, callbox_x2*2, callbox_y2), "Wait!");
		}
	}
	
	private void ShowNewDeal()
	{
		GUI.skin = GuiSkin2;
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		
		GUI.skin = GuiSkin2;		
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		if(GUI.Button(new Rect(SW*0.4f, SH*0.65f, SW*0.22f, SH*0.12f), "New Deal"))
		{
			// The bidder of the new deal becomes StayOnCaller, the seat SetBid hands the turn back
			// to after another seat raises.
			RaceManager.Instance.NewDeal();
			SendDealMessage = true;
			RaceManager.Instance.StayOnCaller = RaceManager.Instance.CurrentBidder;
		}
	}

	private void ShowNextDeal()
	{
		GUI.skin = GuiSkin2;
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		
		GUI.skin = GuiSkin2;		
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		if(GUI.Button(new Rect(SW*0.4f, SH*0.65f, SW*0.22f, SH*0.12f), "Next Deal"))
		{
			// Unlike ShowNewDeal, this does not change StayOnCaller.
			RaceManager.Instance.NextDeal();			
			SendDealMessage = true;
		}
	}

	private void ShowCallInBoard()
	{
		int rightCall = 0;
		int topCall = 0;
		int leftCall = 0;
		// Calls are rotated to screen positions relative to the local seat: the next seat is on
		// the right, the one after it at the top and the one before on the left. Example: PSN = 3
		// shows seat 4 on the right, seat 1 at the top and seat 2 on the left.
		if(PSN == 1)
		{			
			rightCall = RaceManager.Instance.Player2Call;
			topCall = RaceManager.Instance.Player3Call;
			leftCall = RaceManager.Instance.Player4Call;
		}
		else if(PSN == 2)
		{			
			rightCall = RaceManager.Instance.Player3Call;			
			topCall = RaceManager.Instance.Player4Call;			
			leftCall = RaceManager.Instance.Player1Call;
		}
		else if(PSN == 3)
		{			
			rightCall = RaceManager.Instance.Player4Call;			
			topCall = RaceManager.Instance.Player1Call;
			leftCall = RaceManager.Instance.Player2Call;
		}
		else if(PSN == 4)
		{			
			rightCall = RaceManager.Instance.Player1Call;
			topCall = RaceManager.Instance.Player2Call;
			leftCall = RaceManager.Instance.Player3Call;
		}
				
		GUI.skin = GuiSkin2;
		GUI.skin.label.fontSize = (int)(SH*0.05f);
		
		// The black tint is set back to white at the end so later widgets are not drawn in black.
		GUI.color = Color.black;
		// A call of 0 means the seat has not called yet and draws nothing; 1 means it passed;
		// anything else is the bid value.
		if(rightCall != 0)
		{
			if(rightCall == 1)
			{
				GUI.Label(new Rect(0.89f*SW, SH*0.6f, SW/11f, SH/10f), "Pass");
			}
			else
			{
				GUI.Label(new Rect(0.89f*SW, SH*0.6f, SW/11f, SH/10f), "" + rightCall);
			}
		}
		if(topCall != 0)
		{
			if(topCall == 1)
			{
				GUI.Label(new Rect(0.52f*SW, SH*0.09f, SW/11f, SH/10f), "Pass");
			}
			else
			{
				GUI.Label(new Rect(0.52f*SW, SH*0.09f, SW/11f, SH/10f), "" + topCall);
			}
		}
		if(leftCall != 0)
		{
			if(leftCall == 1)
			{
				GUI.Label(new Rect(0.015f*SW, SH*0.6f, SW/11f, SH/10f), "Pass");
			}
			else
			{
				GUI.Label(new Rect(0.015f*SW, SH*0.6f, SW/11f, SH/10f), "" + leftCall);
			}
		}	
		GUI.color = Color.white;
	}
	
	private void ShowBidBoard()
	{		
		GUI.skin = GuiSkin2;
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		GUI.skin.label.fontSize = (int)(SH*0.05f);
		
		// The board is drawn lower than the dialogs, at 17*SH/65 instead of 17*SH/73 (282 instead
		// of 251 for SH = 1080); callbox_y1 is restored at the end so later code on this pass sees
		// the usual value.
		callbox_y1 = 17*SH/65;
		// A grid of callbox_x2 by callbox_y2 cells, five wide and four high: a title row, then 16
		// to 20, 21 to 25, and 26 to 28 followed by a two-cell Pass.
		GUI.Box(new Rect(callbox_x1, callbox_y1, callbox_x2*5, callbox_y2*4), string.Empty);
		
		int maxCall = RaceManager.Instance.MaxCall;
		int stayOnCaller = RaceManager.Instance.StayOnCaller;
		GUI.Button(new Rect(callbox_x1, callbox_y1, callbox_x2*5, callbox_y2), "BID");	
		
		// Each bid button is enabled when it beats MaxCall, or when the local seat is StayOnCaller
		// and the value equals MaxCall, since SetBid counts an equal bid as taking the lead.
		// Example: MaxCall = 18 disables 16 to 18 for other seats and leaves 19 to 28;
		// StayOnCaller also gets 18.
		if(maxCall < 16)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 16)
		{
			GUI.enabled = true;
		}
		
		// SetBid is called with where = 0, so the bid is also forwarded by Update as 'b'.
		if(GUI.Button(new Rect(callbox_x1, callbox_y1+callbox_y2, callbox_x2, callbox_y2), "16"))
		{
			SetBid(PSN, 16, 0);			
		}
		
		if(maxCall < 17)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 17)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1+callbox_x2, callbox_y1+callbox_y2, callbox_x2, callbox_y2), "17"))
		{
			SetBid(PSN, 17, 0);		
		}
		
		if(maxCall < 18)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 18)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1+2*callbox_x2, callbox_y1+callbox_y2, callbox_x2, callbox_y2), "18"))
		{
			SetBid(PSN, 18, 0);		
		}
		
		if(maxCall < 19)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 19)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1+3*callbox_x2, callbox_y1+callbox_y2, callbox_x2, callbox_y2), "19"))
		{
			SetBid(PSN, 19, 0);
		}

		if(maxCall < 20)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 20)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1+4*callbox_x2, callbox_y1+callbox_y2, callbox_x2, callbox_y2), "20"))
		{
			SetBid(PSN, 20, 0);
		}
		
		
		if(maxCall < 21)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 21)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1, callbox_y1+2*callbox_y2, callbox_x2, callbox_y2), "21"))
		{
			SetBid(PSN, 21, 0);
		}
		
		if(maxCall < 22)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 22)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1+callbox_x2, callbox_y1+2*callbox_y2, callbox_x2, callbox_y2), "22"))
		{
			SetBid(PSN, 22, 0);
		}
		
		if(maxCall < 23)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 23)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1+2*callbox_x2, callbox_y1+2*callbox_y2, callbox_x2, callbox_y2), "23"))
		{
			SetBid(PSN, 23, 0);
		}
		
		if(maxCall < 24)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 24)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1+3*callbox_x2, callbox_y1+2*callbox_y2, callbox_x2, callbox_y2), "24"))
		{
			SetBid(PSN, 24, 0);
		}
		
		if(maxCall < 25)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 25)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1+4*callbox_x2, callbox_y1+2*callbox_y2, callbox_x2, callbox_y2), "25"))
		{
			SetBid(PSN, 25, 0);
		}
		
		if(maxCall < 26)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 26)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1, callbox_y1+3*callbox_y2, callbox_x2, callbox_y2), "26"))
		{
			SetBid(PSN, 26, 0);
		}
		
		if(maxCall < 27)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 27)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1+callbox_x2, callbox_y1+3*callbox_y2, callbox_x2, callbox_y2), "27"))
		{
			SetBid(PSN, 27, 0);
		}
		
		if(maxCall < 28)
		{
			GUI.enabled = true;
		}
		else
		{
			GUI.enabled = false;
		}
		if(stayOnCaller == PSN && maxCall == 28)
		{
			GUI.enabled = true;
		}
		if(GUI.Button(new Rect(callbox_x1+2*callbox_x2, callbox_y1+3*callbox_y2, callbox_x2, callbox_y2), "28"))
		{
			SetBid(PSN, 28, 0);
		}
		
		
		// Pass is always enabled and sends the value 1; setting GUI.enabled to true here also
		// leaves it on for whatever is drawn next.
		GUI.enabled = true;
		if(GUI.Button(new Rect(callbox_x1+3*callbox_x2, callbox_y1+3*callbox_y2, 2*callbox_x2, callbox_y2), "Pass"))
		{
			SetBid(PSN, 1, 0);
		}	
		
		// Restores the dialog value of callbox_y1 changed at the top of this method.
		callbox_y1 = 17*SH/73;
	}

	public static void SetBid(int SerialNo, int bid, int where)	
	{		
		// The four seat blocks repeat one rule rotated by seat; seat 1 is described. The call is
		// stored first. A call of at least MaxCall takes the lead; if the caller is also
		// StayOnCaller, the turn moves to the next seat after it (2, 3, then 4) that has not
		// passed, otherwise the turn returns to StayOnCaller.
		if(SerialNo == 1)
		{
			RaceManager.Instance.Player1Call = bid;
			if(bid >= RaceManager.Instance.MaxCall)
			{
				RaceManager.Instance.MaxCall = bid;
				RaceManager.Instance.MaxCaller = 1;
				if(RaceManager.Instance.StayOnCaller == 1)
				{
					// If every other seat has passed, no branch matches and CurrentCaller keeps
					// its value.
					if(RaceManager.Instance.Player2Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 2;
					}
					else if(RaceManager.Instance.Player3Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 3;
					}
					else if(RaceManager.Instance.Player4Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 4;
					}
				}
				else
				{
					RaceManager.Instance.CurrentCaller = RaceManager.Instance.StayOnCaller;
				}
			}	
			else
			{
				// A lower call, such as a pass (1), increments NoOfPlayerCall. If the passing seat
				// was StayOnCaller, that role moves to the next seat that has not passed and the
				// turn goes to the first seat from there that has not called yet (call 0);
				// otherwise the turn goes to the next seat that has not passed.
				RaceManager.Instance.NoOfPlayerCall ++;
				if(RaceManager.Instance.StayOnCaller == 1)
				{
					if(RaceManager.Instance.Player2Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 2;
						if(RaceManager.Instance.Player2Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 2;
						}
						else if(RaceManager.Instance.Player3Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 3;
						}
						else if(RaceManager.Instance.Player4Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 4;
						}
					}
					else if(RaceManager.Instance.Player3Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 3;
						if(RaceManager.Instance.Player3Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 3;
						}
						else if(RaceManager.Instance.Player4Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 4;
						}
					}
					else if(RaceManager.Instance.Player4Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 4;
						if(RaceManager.Instance.Player4Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 4;
						}						
					}					
				}
				else
				{
					if(RaceManager.Instance.Player2Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 2;
					}
					else if(RaceManager.Instance.Player3Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 3;
					}
					else if(RaceManager.Instance.Player4Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 4;
					}
				}
			}
		}
		// Example with StayOnCaller = 1: seat 1 bids 16, becomes MaxCaller and the turn goes to
		// seat 2. Seat 2 bids 17; it is not StayOnCaller, so the turn returns to seat 1. Seat 1
		// passes: StayOnCaller becomes 2, whose call is 17 rather than 0, so the turn goes to seat
		// 3, whose call is still 0.
		if(SerialNo == 2)
		{
			RaceManager.Instance.Player2Call = bid;
			if(bid >= RaceManager.Instance.MaxCall)
			{
				RaceManager.Instance.MaxCall = bid;
				RaceManager.Instance.MaxCaller = 2;
				if(RaceManager.Instance.StayOnCaller == 2)
				{
					if(RaceManager.Instance.Player3Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 3;
					}
					else if(RaceManager.Instance.Player4Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 4;
					}
					else if(RaceManager.Instance.Player1Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 1;
					}
				}
				else
				{
					RaceManager.Instance.CurrentCaller = RaceManager.Instance.StayOnCaller;
				}
			}	
			else
			{
				RaceManager.Instance.NoOfPlayerCall ++;
				if(RaceManager.Instance.StayOnCaller == 2)
				{
					if(RaceManager.Instance.Player3Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 3;
						if(RaceManager.Instance.Player3Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 3;
						}
						else if(RaceManager.Instance.Player4Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 4;
						}
						else if(RaceManager.Instance.Player1Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 1;
						}
							
					}
					else if(RaceManager.Instance.Player4Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 4;
						if(RaceManager.Instance.Player4Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 4;
						}
						else if(RaceManager.Instance.Player1Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 1;
						}							
					}
					else if(RaceManager.Instance.Player1Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 1;
						if(RaceManager.Instance.Player1Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 1;
						}	
					}
				}
				else
				{
					if(RaceManager.Instance.Player3Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 3;
					}
					else if(RaceManager.Instance.Player4Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 4;
					}
					else if(RaceManager.Instance.Player1Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 1;
					}
				}
			}
		}
		
		if(SerialNo == 3)
		{
			RaceManager.Instance.Player3Call = bid;
			if(bid >= RaceManager.Instance.MaxCall)
			{
				RaceManager.Instance.MaxCall = bid;
				RaceManager.Instance.MaxCaller = 3;
				if(RaceManager.Instance.StayOnCaller == 3)
				{
					if(RaceManager.Instance.Player4Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 4;
					}
					else if(RaceManager.Instance.Player1Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 1;
					}
					else if(RaceManager.Instance.Player2Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 2;
					}
				}
				else
				{
					RaceManager.Instance.CurrentCaller = RaceManager.Instance.StayOnCaller;
				}
			}	
			else
			{
				RaceManager.Instance.NoOfPlayerCall ++;
				if(RaceManager.Instance.StayOnCaller == 3)
				{
					if(RaceManager.Instance.Player4Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 4;
						if(RaceManager.Instance.Player4Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 4;
						}
						else if(RaceManager.Instance.Player1Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 1;
						}
						else if(RaceManager.Instance.Player2Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 2;
						}
					}
					else if(RaceManager.Instance.Player1Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 1;
						if(RaceManager.Instance.Player1Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 1;
						}
						else if(RaceManager.Instance.Player2Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 2;
						}
					}
					else if(RaceManager.Instance.Player2Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 2;
						if(RaceManager.Instance.Player2Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 2;
						}
					}
				}
				else
				{
					if(RaceManager.Instance.Player4Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 4;
					}
					else if(RaceManager.Instance.Player1Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 1;
					}
					else if(RaceManager.Instance.Player2Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 2;
					}
				}
			}
		}
		if(SerialNo == 4)
		{
			RaceManager.Instance.Player4Call = bid;
			if(bid >= RaceManager.Instance.MaxCall)
			{
				RaceManager.Instance.MaxCall = bid;
				RaceManager.Instance.MaxCaller = 4;
				if(RaceManager.Instance.StayOnCaller == 4)
				{
					if(RaceManager.Instance.Player1Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 1;
					}
					else if(RaceManager.Instance.Player2Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 2;
					}
					else if(RaceManager.Instance.Player3Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 3;
					}
				}
				else
				{
					RaceManager.Instance.CurrentCaller = RaceManager.Instance.StayOnCaller;
				}
			}	
			else
			{
				RaceManager.Instance.NoOfPlayerCall ++;
				if(RaceManager.Instance.StayOnCaller == 4)
				{
					if(RaceManager.Instance.Player1Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 1;
						if(RaceManager.Instance.Player1Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 1;
						}
						else if(RaceManager.Instance.Player2Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 2;
						}
						else if(RaceManager.Instance.Player3Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 3;
						}
					}
					else if(RaceManager.Instance.Player2Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 2;
						if(RaceManager.Instance.Player2Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 2;
						}
						else if(RaceManager.Instance.Player3Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 3;
						}
					}
					else if(RaceManager.Instance.Player3Call != 1)
					{
						RaceManager.Instance.StayOnCaller = 3;
						if(RaceManager.Instance.Player3Call == 0)
						{
							RaceManager.Instance.CurrentCaller = 3;
						}
					}
				}
				else
				{
					if(RaceManager.Instance.Player1Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 1;
					}
					else if(RaceManager.Instance.Player2Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 2;
					}
					else if(RaceManager.Instance.Player3Call != 1)
					{
						RaceManager.Instance.CurrentCaller = 3;
					}
				}
			}
		}
		// Only where == 0 raises the flag for a 'b' message; other values update RaceManager
		// without sending anything. A SerialNo outside 1 to 4 changes no call but still raises the
		// flag when where is 0.
		if(where == 0)
		{
			SendBidMessage = true;	
		}
	}
	
	private void ShowThinkingBar()
	{		
		GUI.skin = GuiSkin2;
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		
		// Places a marker at the waiting seat's screen position with the same rotation as
		// ShowCallInBoard: Player2Think on the right, Player3Think at the top, Player4Think on the
		// left. Example: PSN = 2 and CurrentCaller = 1 draws Player4Think on the left. Nothing is
		// drawn when CurrentCaller is the local seat.
		if(PSN == 1)
		{
			if(RaceManager.Instance.CurrentCaller == 2)
			{
				GUI.Button(new Rect(SW*0.78f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player2Think);
			}
			else if(RaceManager.Instance.CurrentCaller == 3)
			{
				GUI.Button(new Rect(SW*0.52f, SH*0.16f, SW/7.5f, SH/6f), string.Empty, Player3Think);  
			}
			else if(RaceManager.Instance.CurrentCaller == 4)
			{
				GUI.Button(new Rect(SW*0.08f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player4Think);
			}		
		}
		else if(PSN == 2)
		{
			if(RaceManager.Instance.CurrentCaller == 3)
			{
				GUI.Button(new Rect(SW*0.78f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player2Think);
			}
			else if(RaceManager.Instance.CurrentCaller == 4)
			{
				GUI.Button(new Rect(SW*0.52f, SH*0.16f, SW/7.5f, SH/6f), string.Empty, Player3Think);  
			}
			else if(RaceManager.Instance.CurrentCaller == 1)
			{
				GUI.Button(new Rect(SW*0.08f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player4Think);
			}	
		}
		else if(PSN == 3)
		{
			if(RaceManager.Instance.CurrentCaller == 4)
			{
				GUI.Button(new Rect(SW*0.78f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player2Think);
			}
			else if(RaceManager.Instance.CurrentCaller == 1)
			{
				GUI.Button(new Rect(SW*0.52f, SH*0.16f, SW/7.5f, SH/6f), string.Empty, Player3Think);  
			}
			else if(RaceManager.Instance.CurrentCaller == 2)
			{
				GUI.Button(new Rect(SW*0.08f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player4Think);
			}	
		}
		else if(PSN == 4)
		{
			if(RaceManager.Instance.CurrentCaller == 1)
			{
				GUI.Button(new Rect(SW*0.78f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player2Think);
			}
			else if(RaceManager.Instance.CurrentCaller == 2)
			{
				GUI.Button(new Rect(SW*0.52f, SH*0.16f, SW/7.5f, SH/6f), string.Empty, Player3Think);  
			}
			else if(RaceManager.Instance.CurrentCaller == 3)
			{
				GUI.Button(new Rect(SW*0.08f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player4Think);
			}	
		}
	}
	
	private void ShowThinkingBar2()
	{		
		GUI.skin = GuiSkin2;
		GUI.skin.button.fontSize = (int)(SH*0.05f);
		
		// Same layout as ShowThinkingBar, driven by PlayertoPlay during card play instead of
		// CurrentCaller during bidding.
		if(PSN == 1)
		{
			if(RaceManager.Instance.PlayertoPlay == 2)
			{
				GUI.Button(new Rect(SW*0.78f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player2Think);
			}
			else if(RaceManager.Instance.PlayertoPlay == 3)
			{
				GUI.Button(new Rect(SW*0.52f, SH*0.16f, SW/7.5f, SH/6f), string.Empty, Player3Think);  
			}
			else if(RaceManager.Instance.PlayertoPlay == 4)
			{
				GUI.Button(new Rect(SW*0.08f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player4Think);
			}		
		}
		else if(PSN == 2)
		{
			if(RaceManager.Instance.PlayertoPlay == 3)
			{
				GUI.Button(new Rect(SW*0.78f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player2Think);
			}
			else if(RaceManager.Instance.PlayertoPlay == 4)
			{
				GUI.Button(new Rect(SW*0.52f, SH*0.16f, SW/7.5f, SH/6f), string.Empty, Player3Think);  
			}
			else if(RaceManager.Instance.PlayertoPlay == 1)
			{
				GUI.Button(new Rect(SW*0.08f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player4Think);
			}	
		}
		else if(PSN == 3)
		{
			if(RaceManager.Instance.PlayertoPlay == 4)
			{
				GUI.Button(new Rect(SW*0.78f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player2Think);
			}
			else if(RaceManager.Instance.PlayertoPlay == 1)
			{
				GUI.Button(new Rect(SW*0.52f, SH*0.16f, SW/7.5f, SH/6f), string.Empty, Player3Think);  
			}
			else if(RaceManager.Instance.PlayertoPlay == 2)
			{
				GUI.Button(new Rect(SW*0.08f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player4Think);
			}	
		}
		else if(PSN == 4)
		{
			if(RaceManager.Instance.PlayertoPlay == 1)
			{
				GUI.Button(new Rect(SW*0.78f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player2Think);
			}
			else if(RaceManager.Instance.PlayertoPlay == 2)
			{
				GUI.Button(new Rect(SW*0.52f, SH*0.16f, SW/7.5f, SH/6f), string.Empty, Player3Think);  
			}
			else if(RaceManager.Instance.PlayertoPlay == 3)
			{
				GUI.Button(new Rect(SW*0.08f, SH*0.2f, SW/7.5f, SH/6f), string.Empty, Player4Think);
			}	
		}
	}

	//--------------------------------
	// show Abort button for top panel
	//--------------------------------
	private void ShowAbortButton(string label)
	{
		// Uses the base skin and BaseGui's UpButtonCfg layout; a click runs the same reset-to-menu
		// steps as the Game Over OK button.
		GUI.skin = GuiSkin;
		if (GuiButton(UpButtonCfg, label))
		{
			Initialize();
			RaceManager.Instance.Initialize();
			RaceManager.Instance.CleanUp();
			GetComponent<MainMenuGui>().MakeActive();
		}
	}

	//--------------------------------
	// show 'setting up' graphics
	//--------------------------------
	private void ShowSettingUp()
	{
		GUI.skin = GuiSkin;
		// show text
		string OpponentConnected = string.Empty;

		// Counts other than 1 or 2 fall back to the 'No one has connected yet' text.
		if(RaceManager.Instance.NoOfPlayerConnected == 1)
		{
			OpponentConnected = "1 Player is connected so far";	
		}
		else if(RaceManager.Instance.NoOfPlayerConnected == 2)
		{
			OpponentConnected = "2 Players is connected so far";	
		}
		else
		{
			OpponentConnected = "No one has connected yet";
		}
		// CenterLabelCfg comes from BaseGui; the progress bar below is filled from
		// RaceManager.RoomSetupProgress.
		GuiLabel(CenterLabelCfg, "Waiting for opponents...\n" + OpponentConnected);
		// show a progress bar
		GuiProgressBar(ProgressBarCfg, ProgressBarFgTexture, ProgressBarBgTexture, RaceManager.Instance.RoomSetupProgress);
		// show Abort button
		ShowAbortButton("<< Abort");
	}

	//--------------------------------
	// show an error message
	//--------------------------------
	private void ShowError(string error)
	{
		// The backdrop label covers the whole SW by SH area, so the error text and OK button are
		// drawn over a plain background.
		GUI.skin = GuiSkin;
		// remove all stuff
		EndStandBy();
		// gray background
		GUI.Label(new Rect(0, 0, SW, SH), string.Empty, BlackBack);

		// show text in center of screen
		GuiLabel(ErrorCfg, error);
		// present a OK button
		if (GuiButton(OkButtonCfg))
		{
			Initialize();
			RaceManager.Instance.Initialize();
			RaceManager.Instance.CleanUp();
			GetComponent<MainMenuGui>().MakeActive();
		}
	}

	private void Initialize()
	{
		// Clears the local message flags so a queued message does not carry over to the next game;
		// NameGather false makes the next game re-read the names and the local seat.
		NameGather = false;
		SendDealMessage = false;
		SendBidMessage = false;
		SendTrumpMessage = false;
		SendDoubleMessage = false;
		SendReDoubleMessage = false;
		SendFullSetMessage = false;
		SendWindow1Message = false;
		SendSeventhMessage = false;
		SendAbandonedMessage = false;
		SendMarriageMessage = false;
		SendFinishedMessage = false;
		SendGrabMsg = false;
		SendSingleMessage = false;
		SendNoSingleMessage = false;
	}

	private void GetPlayersName()
	{
		// Copies the four names and the local seat from RaceManager; every PSN comparison in this
		// class uses that seat.
		Player1Name = RaceManager.Instance.Player1Name;
		Player2Name = RaceManager.Instance.Player2Name;
		Player3Name = RaceManager.Instance.Player3Name;
		Player4Name = RaceManager.Instance.Player4Name;

		PSN = RaceManager.Instance.PlayerSerialNo;
	}

	private void ShowName()
	{		
		GUI.skin = GuiSkin2;
		GUI.skin.label.fontSize = (int)(SH*0.04f);
		
		// Names use the same rotation as ShowCallInBoard: next seat on the right, the one after at
		// the top, the previous seat on the left; the local seat's own name is not drawn.
		if(PSN == 1)				
		{				
			GUI.color = Color.black;
			GUI.Label(new Rect(8.5f*SW/9.8f, SH/3f, SW/8, SH/15), Player2Name);
			GUI.Label(new Rect(4.7f*SW/9.5f, SH/20f, SW/8, SH/15), Player3Name);				
			GUI.Label(new Rect(SW/150f, SH/3f, SW/8, SH/15), Player4Name);	
			GUI.color = Color.white;					
		}				
		else if(PSN == 2)				
		{					
			GUI.color = Color.black;
			GUI.Label(new Rect(8.5f*SW/9.8f, SH/3f, SW/8, SH/15), Player3Name);
			GUI.Label(new Rect(4.7f*SW/9.5f, SH/20f, SW/8, SH/15), Player4Name);				
			GUI.Label(new Rect(SW/150f, SH/3f, SW/8, SH/15), Player1Name);	
			GUI.color = Color.white;					
		}				
		else if(PSN == 3)					
		{						
			GUI.color = Color.black;
			GUI.Label(new Rect(8.5f*SW/9.8f, SH/3f, SW/8, SH/15), Player4Name);
			GUI.Label(new Rect(4.7f*SW/9.5f, SH/20f, SW/8, SH/15), Player1Name);				
			GUI.Label(new Rect(SW/150f, SH/3f, SW/8, SH/15), Player2Name);	
			GUI.color = Color.white;					
		}				
		else if(PSN == 4)				
		{					
			GUI.color = Color.black;
			GUI.Label(new Rect(8.5f*SW/9.8f, SH/3f, SW/8, SH/15), Player1Name);
			GUI.Label(new Rect(4.7f*SW/9.5f, SH/20f, SW/8, SH/15), Player2Name);				
			GUI.Label(new Rect(SW/150f, SH/3f, SW/8, SH/15), Player3Name);	
			GUI.color = Color.white;					
		}
		

		GUI.skin.label.fontSize = (int)(SH*0.05f);
		GUI.Label(new Rect(SW*0.32f, SH*0.32f, SW/7.5f, SH/15f), "Trump");		
		GUI.Label(new Rect(SW*0.705f, SH*0.7f, SW/7.5f, SH/15f), "Team-1");		
		GUI.Label(new Rect(SW*0.16f, SH*0.24f, SW/7.5f, SH/15f), "Team-2");
		
		string name = string.Empty;
		int maxCall = 0;
		int team1Point = RaceManager.Instance.Team1Point;
		int team2Point = RaceManager.Instance.Team2Point;

		// Bids below 16 are shown as 0 in the header, and a MaxCaller outside 1 to 4 shows the
		// name as "0".
		if(RaceManager.Instance.MaxCall >= 16)
		{
			maxCall = RaceManager.Instance.MaxCall;
		}
		else
		{
			maxCall = 0;
		}

		if(RaceManager.Instance.MaxCaller == 1)
		{
			name = Player1Name;
		}
		else if(RaceManager.Instance.MaxCaller == 2)
		{
			name = Player2Name;
		}
		else if(RaceManager.Instance.MaxCaller == 3)
		{
			name = Player3Name;
		}
		else if(RaceManager.Instance.MaxCaller == 4)
		{
			name = Player4Name;
		}
		else
		{
			name = "0";
		}
		GUI.skin.label.fontSize = (int)(SH*0.036f);
		GUI.Label(new Rect(SW*0.15f, SH*0.01f, SW/6f, SH/10f), "Top Bidder :\n" + name + " - " + maxCall);
		GUI.Label(new Rect(SW*0.7f, SH*0.01f, SW/6f, SH/10f), "Team 1 : " + team1Point + "\nTeam 2 : " + team2Point);				

		BackStyle.fontSize = (int)(SH*0.04f);

		// The back button runs the reset-to-menu steps and returns at once, so the volume button
		// is not drawn on that pass.
		if(GUI.Button(new Rect(SW*0.01f, SH*0.03f, SH*0.14f, SH*0.14f), string.Empty, BackStyle))
		{
			Initialize();
			RaceManager.Instance.Initialize();
			RaceManager.Instance.CleanUp();
			GetComponent<MainMenuGui>().MakeActive();
			return;
		}
	
		//Volumn Control Function
		if(RaceManager.Instance.VolumnControl == 1)
		{
			// The icon shows the current VolumnControl value and a click flips it between 1 and 0.
			if(GUI.Button(new Rect(SW*0.9f, SH*0.03f, SH*0.14f, SH*0.14f), string.Empty, SoundOn))
			{
				RaceManager.Instance.VolumnControl = 0;
			}
				
		}
		else
		{
			if(GUI.Button(new Rect(SW*0.9f, SH*0.03f, SH*0.14f, SH*0.14f), string.Empty, SoundOff))
			{
				RaceManager.Instance.VolumnControl = 1;
			}
		}
	}
	//--------------------------------
	// update counter
	//--------------------------------
	void Update()
	{	
		// Runs once per frame, apart from DoGUI. Messages are sent only while the race state is
		// Playing; flags raised in other states stay set until then.
		if(RaceManager.Instance != null)
		{
			if(RaceManager.Instance.State == RaceManager.RaceState.Playing)				
			{
				// The else-if chain sends at most one message per frame in this fixed order; if a
				// bid and a trump flag were both raised, 'b' goes now and 't' on the next frame.
				// Each call passes Time.deltaTime with a one-letter code, and SendMarriageMessage
				// and SendGrabMsg both use 'g'.
				if(SendDealMessage)
				{
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'n');
					SendDealMessage = false;
				}
				else if(SendBidMessage)
				{
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'b');
					SendBidMessage = false;
				}
				else if(SendTrumpMessage)
				{
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 't');
					SendTrumpMessage = false;
				}
				else if(SendDoubleMessage)
				{
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'd');
					SendDoubleMessage = false;
				}
				else if(SendReDoubleMessage)
				{
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'r');
					SendReDoubleMessage = false;
				}
				else if(SendFullSetMessage)
				{
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'f');
					SendFullSetMessage = false;
				}
				else if(SendWindow1Message)
				{
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'w');
					SendWindow1Message = false;
				}
				else if(SendSeventhMessage)
				{
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 's');
					SendSeventhMessage = false;
				}
				else if(SendAbandonedMessage)
				{
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'a');
					SendAbandonedMessage = false;
				}
				else if(SendMarriageMessage)
				{
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'g');
					SendMarriageMessage = false;
				}
				else if(SendFinishedMessage)
				{
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'x');
					SendFinishedMessage = false;
				}
				else if(SendGrabMsg)
				{					
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'g');
					SendGrabMsg = false;					
				}
				else if(SendSingleMessage)
				{					
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'z');
					SendSingleMessage = false;					
				}
				else if(SendNoSingleMessage)
				{					
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'y');
					SendNoSingleMessage = false;					
				}
				else if(SendSingleOkMessage)
				{					
					RaceManager.Instance.UpdateSelf(Time.deltaTime, 'o');
					SendSingleOkMessage = false;					
				}

				// Grab phase: each client whose own seat has not grabbed yet counts
				// RaceManager.Seconds down by frame time. When it runs out, it is set back to 3
				// seconds, the trick is settled through HighCardCheck, GrabCard and PointControl,
				// the local seat is marked done and SendGrabMsg queues 'g' for a later Update.
				if(RaceManager.Instance.State2 == RaceManager.PlayState.Grab)
				{
					if(PSN == 1 && RaceManager.Instance.Player1State == 0 || PSN == 2 && RaceManager.Instance.Player2State == 0 || PSN == 3 && RaceManager.Instance.Player3State == 0 || PSN == 4 && RaceManager.Instance.Player4State == 0)
					{
						// At 60 frames per second each frame subtracts about 0.0167, so a value of
						// 3 runs out after about 180 frames.
						RaceManager.Instance.Seconds -= 1f*Time.deltaTime;
						if(RaceManager.Instance.Seconds <= 0f)
						{
							RaceManager.Instance.Seconds = 3f;
							RaceManager.Instance.HighCardCheck();
							RaceManager.Instance.GrabCard();	
							RaceManager.Instance.PointControl();
														
							if(PSN == 1)
							{
								RaceManager.Instance.Player1State = 1;
							}
							else if(PSN == 2)
							{
								RaceManager.Instance.Player2State = 1;
							}
							else if(PSN == 3)
							{
								RaceManager.Instance.Player3State = 1;
							}
							else if(PSN == 4)
							{
								RaceManager.Instance.Player4State = 1;
							}															
							SendGrabMsg = true;
						}
					}
				}
			}
		}
	}
}
