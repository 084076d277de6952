/*
 * Draws the immediate-mode Unity GUI for one seat of a four-seat networked card game, and passes
 * that seat's choices to the GameControl component on the "GameBoard" object. Update watches the
 * escape key and, on the server, turns on GameStart once a peer connects. Each OnGUI pass then
 * picks one screen from ExitClick, asbo, GameStart, GameStartClick and GC.gameState, and the
 * DoWindow and Show methods draw that screen. Game choices such as bids, trump, doubles, deals and
 * OK presses follow one pattern: a client sends a NetworkView RPC of the same name to the server,
 * and the server calls the GameControl method directly. The seat number in PSN sets a rotation
 * that places the other three seats on the right, top and left. OnGUI recomputes the layout fields
 * SW, SH and callbox_* on each pass, and all drawing methods share them.
 */
using UnityEngine;

/// <summary>
/// Reads GC fields on every GUI pass. The only GC fields it writes directly are VolumnControl,
/// PlaySound, and the Double, ReDouble and FullSet flags with their seat numbers; all other changes
/// go through GC methods or RPCs.
/// </summary>
public class Gui1 : MonoBehaviour
{
    /// <summary>
    /// Working screen width and height. OnGUI swaps them in portrait so that SW holds the longer
    /// side; for example, a 720x1280 screen becomes SW 1280 and SH 720.
    /// </summary>
    int SW, SH;
    public GUISkin GuiSkin2;
    /// <summary>
    /// Message is the text style for ShowMessage, and its font size is rewritten on each call;
    /// Minion is drawn beside it as an image-only label.
    /// </summary>
    public GUIStyle Message, Minion;
    /// <summary>
    /// Fills the whole screen behind the quit dialog.
    /// </summary>
    public GUIStyle BlackStyle;
    /// <summary>
    /// Image styles for the four trump buttons in SetTrump, which send the codes 1, 2, 3 and 4 in
    /// this order.
    /// </summary>
    public GUIStyle Club, Diamond, Heart, Spade;
    /// <summary>
    /// Image styles for the waiting indicator. They are chosen by screen position (right, top,
    /// left), not by the seat number in their names.
    /// </summary>
    public GUIStyle Player2Think, Player3Think, Player4Think;
    /// <summary>
    /// Display names for seats 1 to 4. Every place that shows a seat's name maps the seat number to
    /// one of these four fields through an if chain.
    /// </summary>
    public string Player1Name = "East", Player2Name = "North", Player3Name = "West", Player4Name = "South";
    /// <summary>
    /// Local seat number. The code acts only on the values 1 to 4, so with the default 100 no
    /// rotation or thinking indicator is drawn, and every OK check falls through to the Wait text.
    /// </summary>
    public int PSN = 100;
    /// <summary>
    /// Update sets this on the server once a peer connects. While it is false, OnGUI shows only the
    /// lobby window.
    /// </summary>
    public bool GameStart;
    /// <summary>
    /// Found in Start and read on every pass for the current game state.
    /// </summary>
    public GameControl GC;
    /// <summary>
    /// Text shown in DoWindowStart. OnGUI rebuilds it just before each lobby window, so it reflects
    /// the current connection count.
    /// </summary>
    public string Messageinit = string.Empty;
    public GUIStyle SoundOn, SoundOff;
    public GUIStyle BackStyle;

    /// <summary>
    /// Layout units for the dialog windows: x1 and y1 set the window origin, and x2 and y2 set a
    /// cell width and height. All window contents are placed as multiples of these values.
    /// </summary>
    int callbox_x1, callbox_y1;
    int callbox_x2, callbox_y2;
    /// <summary>
    /// NameSend makes a client send its name only once. The host's Start button sets
    /// GameStartClick. asbo must be true for anything other than the quit dialog to draw. ExitClick
    /// switches OnGUI to the quit dialog.
    /// </summary>
    public bool NameSend, GameStartClick, asbo, ExitClick;
    /// <summary>
    /// Takes a first screen size and caches the controller. OnGUI recomputes the sizes on each
    /// pass, so only the GC lookup carries over.
    /// </summary>
    void Start()
    {
        SW = Screen.width; SH = Screen.height;
        GC = GameObject.Find("GameBoard").GetComponent<GameControl>();
    }
    /// <summary>
    /// Polled once per frame. It only raises flags; all drawing happens in OnGUI.
    /// </summary>
    void Update()
    {
        // Escape opens the quit dialog only while a connection exists, because the dialog's Yes
        // button only disconnects.
        if (Input.GetKeyDown("escape"))
        {
            if (Network.peerType != NetworkPeerType.Disconnected)
                ExitClick = true;
        }
        // Host side only: a single connected client is enough to enable the Start button. This
        // class never resets GameStart to false, so a later disconnect does not bring back the
        // waiting message.
        if (!GameStart && Network.isServer)
        {
            if (Network.connections.Length >= 1)
                GameStart = true;
        }
    }
    /// <summary>
    /// Runs several times per frame. Each pass rebuilds the layout and draws one screen, chosen in
    /// priority order: the quit dialog, then nothing while asbo is false, then the lobby, the
    /// host's start window, and finally the screen for GC.gameState.
    /// </summary>
    void OnGUI()
    {
        if (!ExitClick)
        {
            // Until asbo is set, nothing is drawn, not even the back or sound buttons.
            if (!asbo)
                return;
            // The layout is recomputed on every pass so that window resizes and rotations take
            // effect at once.
            SW = Screen.width; SH = Screen.height;
            // Forces a landscape layout: in portrait the two values swap, so the arithmetic below
            // always treats the wider side as SW.
            if (SW < SH)
            {
                SH = Screen.width;
                SW = Screen.height;
            }
            // Integer arithmetic that multiplies before dividing. For SW 1280 and SH 720 it gives
            // x1 393, y1 167, x2 98 and y2 88, so the standard window below is 588 by 396 pixels
            // and starts at (345.84, 167).
            callbox_x1 = 4 * SW / 13; callbox_y1 = 17 * SH / 73;
            callbox_x2 = SW / 13; callbox_y2 = 9 * SH / 73;
            // Back button in the top-right corner, a square whose side is 12% of SH. Like escape,
            // it arms the quit dialog only when a connection exists.
            if (GUI.Button(new Rect(SW * 0.91f, SH * 0.03f, SH * 0.12f, SH * 0.12f), string.Empty, BackStyle))
            {
                if (Network.peerType != NetworkPeerType.Disconnected)
                    ExitClick = true;
            }
            // Value 1 shows the sound-on icon and any other value shows sound-off. Each click
            // switches between 1 and 2 and stores the result under the "Volumn_Control"
            // PlayerPrefs key, so the choice is kept between sessions.
            if (GC.VolumnControl == 1)
            {
                if (GUI.Button(new Rect(SW * 0.01f, SH * 0.03f, SH * 0.12f, SH * 0.12f), string.Empty, SoundOn))
                {
                    GC.VolumnControl = 2;
                    PlayerPrefs.SetInt("Volumn_Control", GC.VolumnControl);
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW * 0.01f, SH * 0.03f, SH * 0.12f, SH * 0.12f), string.Empty, SoundOff))
                {
                    GC.VolumnControl = 1;
                    PlayerPrefs.SetInt("Volumn_Control", GC.VolumnControl);
                }
            }

            // Lobby: until GameStart is set, this window shows the waiting text, and its button
            // area shows Wait! instead of Start.
            if (!GameStart)
            {
                Messageinit = "None of your friends is connected." + " " + "Please wait for your friends to join";
                GUI.skin = GuiSkin2;
                // Every dialog window uses this same rectangle and id 1. Sharing the id works
                // because only one GUI.Window call runs per pass. The rectangle is recomputed on
                // each pass, so its position depends only on the screen size.
                Rect cBox = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
                cBox = GUI.Window(1, cBox, DoWindowStart, string.Empty);
            }
            else
            {
                // Runs once per client. The name for seat 2, 3 or 4 goes to the server with the
                // seat number, and NameSend blocks any repeat. Any other PSN sends an empty
                // string.
                if (!NameSend && Network.isClient)
                {
                    string name = string.Empty;
                    if (PSN == 2)
                    {
                        name = Player2Name;
                    }
                    else if (PSN == 3)
                    {
                        name = Player3Name;
                    }
                    else if (PSN == 4)
                    {
                        name = Player4Name;
                    }
                    GetComponent<NetworkView>().RPC("SetName", RPCMode.Server, PSN, name);
                    NameSend = true;
                }
                // Assigning GuiSkin2 and then setting a size writes into that shared skin's label
                // style. For this reason, each method that draws labels sets its own size before
                // drawing.
                GUI.skin = GuiSkin2;
                GUI.skin.label.fontSize = (int)(SH * 0.04f);
                // Seat rotation: the seat after PSN goes on the right, the next one at the top,
                // and the one before PSN on the left. For example, PSN 3 puts Player4Name on the
                // right, Player1Name at the top and Player2Name on the left.
                if (PSN == 1)
                {
                    // GUI.color is global GUI state, so each block draws the names in black and
                    // then restores white before the next controls.
                    GUI.color = Color.black;
                    GUI.Label(new Rect(8.5f * SW / 9.8f, SH / 3f, SW / 8, SH / 15), Player2Name);
                    GUI.Label(new Rect(4.7f * SW / 9.5f, SH / 20f, SW / 8, SH / 15), Player3Name);
                    GUI.Label(new Rect(SW / 150f, SH / 3f, SW / 8, SH / 15), Player4Name);
                    GUI.color = Color.white;
                }
                else if (PSN == 2)
                {
                    GUI.color = Color.black;
                    GUI.Label(new Rect(8.5f * SW / 9.8f, SH / 3f, SW / 8, SH / 15), Player3Name);
                    GUI.Label(new Rect(4.7f * SW / 9.5f, SH / 20f, SW / 8, SH / 15), Player4Name);
                    GUI.Label(new Rect(SW / 150f, SH / 3f, SW / 8, SH / 15), Player1Name);
                    GUI.color = Color.white;
                }
                else if (PSN == 3)
                {
                    GUI.color = Color.black;
                    GUI.Label(new Rect(8.5f * SW / 9.8f, SH / 3f, SW / 8, SH / 15), Player4Name);
                    GUI.Label(new Rect(4.7f * SW / 9.5f, SH / 20f, SW / 8, SH / 15), Player1Name);
                    GUI.Label(new Rect(SW / 150f, SH / 3f, SW / 8, SH / 15), Player2Name);
                    GUI.color = Color.white;
                }
                else if (PSN == 4)
                {
                    GUI.color = Color.black;
                    GUI.Label(new Rect(8.5f * SW / 9.8f, SH / 3f, SW / 8, SH / 15), Player1Name);
                    GUI.Label(new Rect(4.7f * SW / 9.5f, SH / 20f, SW / 8, SH / 15), Player2Name);
                    GUI.Label(new Rect(SW / 150f, SH / 3f, SW / 8, SH / 15), Player3Name);
                    GUI.color = Color.white;
                }
                // The trump and team headers and the scoreboard are drawn on every in-game screen,
                // before the host's start check below.
                ShowName();
                // Host only: until Start is pressed, the host sees the lobby window with the
                // client count, and the early return skips the state screens below. On clients
                // this block is skipped and the state switch runs straight away.
                if (Network.isServer)
                {
                    if (!GameStartClick)
                    {
                        // For example, with two clients the text starts "2 of your friend is
                        // connected."
                        Messageinit = string.Empty + Network.connections.Length + " of your friend is connected." + " " + "You can now start the game or can wait for more friends to join." + " " + "Once the game has started no more friend can join.";
                        GUI.skin = GuiSkin2;
                        Rect cBox = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
                        cBox = GUI.Window(1, cBox, DoWindowStart, string.Empty);
                        return;
                    }
                }
                // One screen per GC.gameState string. A state not listed here draws nothing beyond
                // the names and the scoreboard.
                switch (GC.gameState)
                {
                    // Only the seat held in CurrentBidder gets the New Deal button; the other
                    // seats see the wait bubble.
                    case "Init":
                        if (GC.CurrentBidder == PSN)
                        {
                            ShowNewDeal();
                        }
                        else
                        {
                            ShowMessage("Please" + "\n" + "Wait...");
                        }
                        break;
                    // Every seat sees the calls made so far. The current caller also gets the bid
                    // grid, and the other seats see the thinking indicator at that caller's
                    // position.
                    case "CallOn":
                        ShowCallInBoard();
                        if (GC.CurrentCaller == PSN)
                        {
                            ShowBidBoard();
                        }
                        else
                        {
                            ShowThinkingBar();
                        }
                        break;
                    case "SetTrump":
                        // The top bidder picks trump from the panel, and every other seat sees a
                        // window naming the seat that is choosing.
                        if (GC.MaxCaller == PSN)
                        {
                            SetTrump();
                        }
                        else
                        {
                            GUI.skin = GuiSkin2;
                            Rect cBox = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
                            cBox = GUI.Window(1, cBox, DoWindowTrumpSet, string.Empty);
                        }
                        break;
                    // Window for the double, re-double and full-set exchange, shown to every seat.
                    case "InfoWindow":
                        GUI.skin = GuiSkin2;
                        Rect Box = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
                        Box = GUI.Window(1, Box, DoWindowDouble, string.Empty);
                        break;
                    // Works like the Init case, but the button asks for the next deal instead of a
                    // new one.
                    case "NextDeal":
                        if (GC.CurrentBidder == PSN)
                        {
                            ShowNextDeal();
                        }
                        else
                        {
                            ShowMessage("Please" + "\n" + "Wait...");
                        }
                        break;
                    case "GameOnTemp":
                        // Draws only when trump holds the character '7', the seventh-card choice;
                        // for any other trump this state adds nothing.
                        if (GC.Trump == '7')
                        {
                            GUI.skin = GuiSkin2;
                            GUI.skin.window = GuiSkin2.window;
                            Rect cBox = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
                            cBox = GUI.Window(1, cBox, DoWindowSeventh, string.Empty);
                        }
                        break;
                    case "GameOn":
                        // The seat to play sees a Your Turn bubble, and the other seats see the
                        // indicator at the player's position.
                        if (GC.PlayertoPlay == PSN)
                        {
                            ShowMessage("Your" + "\n" + "Turn");
                        }
                        else
                        {
                            ShowThinkingBar2();
                        }
                        break;
                    // Shows GC.LegalErrorMsg and waits for each seat's OK.
                    case "Abandoned":
                        GUI.skin = GuiSkin2;
                        GUI.skin.window = GuiSkin2.window;
                        Rect dBox = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
                        dBox = GUI.Window(1, dBox, DoWindowAbandoned, string.Empty);
                        break;
                    // Announces a marriage and shows GC.CallMessage.
                    case "MarriageWindow":
                        GUI.skin = GuiSkin2;
                        GUI.skin.window = GuiSkin2.window;
                        Rect eBox = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
                        eBox = GUI.Window(1, eBox, DoWindowMarriage, string.Empty);
                        break;
                    // Result window for a finished board, which also plays the clap sound once.
                    case "OneBoardFinish":
                        GUI.skin = GuiSkin2;
                        GUI.skin.window = GuiSkin2.window;
                        Rect Box1 = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
                        Box1 = GUI.Window(1, Box1, DoWindowFinished, string.Empty);
                        break;
                    // Final result window, which plays the win or lose sound once.
                    case "GameOver":
                        GUI.skin = GuiSkin2;
                        Rect Box2 = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
                        Box2 = GUI.Window(1, Box2, DoWindowOver, string.Empty);
                        break;
                    // Asks each seat whether it wants to play single.
                    case "Single":
                        GUI.skin = GuiSkin2;
                        Rect Box3 = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
                        Box3 = GUI.Window(1, Box3, DoWindowSingle, string.Empty);
                        break;
                    // Announces who chose to play single and collects the OK presses.
                    case "Single2":
                        GUI.skin = GuiSkin2;
                        Rect Box4 = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
                        Box4 = GUI.Window(1, Box4, DoWindowSingle2, string.Empty);
                        break;
                    default:
                        break;
                }

            }
        }
        else
        {
            // The quit confirmation replaces everything else, and BlackStyle covers an SW by SH
            // area behind it. This branch does not recompute the layout, so it uses the values
            // left by the previous pass.
            GUI.skin = GuiSkin2;
            GUI.Label(new Rect(0, 0, SW, SH), string.Empty, BlackStyle);
            Rect cBox = new Rect(callbox_x1 * 0.88f, callbox_y1, callbox_x2 * 6, callbox_y2 * 4.5f);//View Box
            cBox = GUI.Window(1, cBox, DoWindowQuit, string.Empty);
        }
    }
    /// <summary>
    /// Button fonts here scale with SW, not SH. Yes clears the flag and disconnects if still
    /// connected; No only clears the flag, and the normal screen returns on the next pass.
    /// </summary>
    void DoWindowQuit(int windowID)
    {
        GUI.skin.label.fontSize = (int)(SW * 0.033f);
        GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 6, callbox_y2 * 2), "Do you really want to" + "\n" + "quit the game?");
        GUI.skin.button.fontSize = (int)(SW * 0.04f);
        if (GUI.Button(new Rect(callbox_x1 * 0.2f, callbox_y1 * 1.4f, callbox_x2 * 2f, callbox_y2), "Yes"))
        {
            ExitClick = false;
            if (Network.peerType != NetworkPeerType.Disconnected)
            {
                Network.Disconnect();
            }
        }
        if (GUI.Button(new Rect(callbox_x1 * 0.8f, callbox_y1 * 1.4f, callbox_x2 * 2f, callbox_y2), "No"))
        {
            ExitClick = false;
        }
    }
    /// <summary>
    /// Lobby window for both OnGUI lobby branches. It shows Messageinit and, once GameStart is
    /// true, a Start button.
    /// </summary>
    void DoWindowStart(int windowID)
    {
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        GUI.skin.label.fontSize = (int)(SH * 0.05f);
        GUI.Label(new Rect(callbox_x2 * 0.5f, callbox_y1 * 0.06f, callbox_x2 * 5, callbox_y2 * 3.5f), Messageinit);
        if (GameStart)
        {
            // Start sets GameStartClick, which ends the host's early return in OnGUI. It also sets
            // Network.maxConnections to 0, so no new client can connect after this point, as the
            // lobby text warns.
            if (GUI.Button(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.8f, callbox_x2 * 1.8f, callbox_y2 * 1f), "Start"))
            {
                GameStartClick = true;
                Network.maxConnections = 0;
            }
        }
        else
        {
            GUI.Label(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.8f, callbox_x2 * 1.8f, callbox_y2 * 1f), "Wait!");
        }
    }
    /// <summary>
    /// Draws the Minion image in the bottom-left corner and the message just above it, using a font
    /// size of 4% of SH. OnGUI uses it for the wait and your-turn bubbles.
    /// </summary>
    void ShowMessage(string message)
    {
        GUI.skin = GuiSkin2;
        Message.fontSize = (int)(SH * 0.04f);
        GUI.Label(new Rect(0, SH * 0.80f, SW * 0.1f, SH * 0.2f), string.Empty, Minion);
        GUI.Label(new Rect(SW * 0.08f, SH * 0.68f, SW * 0.12f, SH * 0.12f), message, Message);
    }
    /// <summary>
    /// Maps GC.CurrentCaller to a screen position using the same rotation as the name labels: right
    /// at 0.78 SW, top at 0.52 SW and left at 0.08 SW. For example, PSN 2 with caller 4 draws the
    /// top indicator. Nothing is drawn when the caller is this seat or PSN is outside 1 to 4. The
    /// button's click result is ignored, so it works as an image only.
    /// </summary>
    void ShowThinkingBar()
    {
        GUI.skin = GuiSkin2;
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        if (PSN == 1)
        {
            if (GC.CurrentCaller == 2)
            {
                GUI.Button(new Rect(SW * 0.78f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player2Think);
            }
            else if (GC.CurrentCaller == 3)
            {
                GUI.Button(new Rect(SW * 0.52f, SH * 0.16f, SW / 7.5f, SH / 6f), string.Empty, Player3Think);
            }
            else if (GC.CurrentCaller == 4)
            {
                GUI.Button(new Rect(SW * 0.08f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player4Think);
            }
        }
        else if (PSN == 2)
        {
            if (GC.CurrentCaller == 3)
            {
                GUI.Button(new Rect(SW * 0.78f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player2Think);
            }
            else if (GC.CurrentCaller == 4)
            {
                GUI.Button(new Rect(SW * 0.52f, SH * 0.16f, SW / 7.5f, SH / 6f), string.Empty, Player3Think);
            }
            else if (GC.CurrentCaller == 1)
            {
                GUI.Button(new Rect(SW * 0.08f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player4Think);
            }
        }
        else if (PSN == 3)
        {
            if (GC.CurrentCaller == 4)
            {
                GUI.Button(new Rect(SW * 0.78f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player2Think);
            }
            else if (GC.CurrentCaller == 1)
            {
                GUI.Button(new Rect(SW * 0.52f, SH * 0.16f, SW / 7.5f, SH / 6f), string.Empty, Player3Think);
            }
            else if (GC.CurrentCaller == 2)
            {
                GUI.Button(new Rect(SW * 0.08f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player4Think);
            }
        }
        else if (PSN == 4)
        {
            if (GC.CurrentCaller == 1)
            {
                GUI.Button(new Rect(SW * 0.78f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player2Think);
            }
            else if (GC.CurrentCaller == 2)
            {
                GUI.Button(new Rect(SW * 0.52f, SH * 0.16f, SW / 7.5f, SH / 6f), string.Empty, Player3Think);
            }
            else if (GC.CurrentCaller == 3)
            {
                GUI.Button(new Rect(SW * 0.08f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player4Think);
            }
        }
    }
    /// <summary>
    /// Uses the same positions and rotation as ShowThinkingBar, but is keyed on GC.PlayertoPlay
    /// during play instead of the current caller.
    /// </summary>
    void ShowThinkingBar2()
    {
        GUI.skin = GuiSkin2;
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        if (PSN == 1)
        {
            if (GC.PlayertoPlay == 2)
            {
                GUI.Button(new Rect(SW * 0.78f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player2Think);
            }
            else if (GC.PlayertoPlay == 3)
            {
                GUI.Button(new Rect(SW * 0.52f, SH * 0.16f, SW / 7.5f, SH / 6f), string.Empty, Player3Think);
            }
            else if (GC.PlayertoPlay == 4)
            {
                GUI.Button(new Rect(SW * 0.08f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player4Think);
            }
        }
        else if (PSN == 2)
        {
            if (GC.PlayertoPlay == 3)
            {
                GUI.Button(new Rect(SW * 0.78f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player2Think);
            }
            else if (GC.PlayertoPlay == 4)
            {
                GUI.Button(new Rect(SW * 0.52f, SH * 0.16f, SW / 7.5f, SH / 6f), string.Empty, Player3Think);
            }
            else if (GC.PlayertoPlay == 1)
            {
                GUI.Button(new Rect(SW * 0.08f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player4Think);
            }
        }
        else if (PSN == 3)
        {
            if (GC.PlayertoPlay == 4)
            {
                GUI.Button(new Rect(SW * 0.78f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player2Think);
            }
            else if (GC.PlayertoPlay == 1)
            {
                GUI.Button(new Rect(SW * 0.52f, SH * 0.16f, SW / 7.5f, SH / 6f), string.Empty, Player3Think);
            }
            else if (GC.PlayertoPlay == 2)
            {
                GUI.Button(new Rect(SW * 0.08f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player4Think);
            }
        }
        else if (PSN == 4)
        {
            if (GC.PlayertoPlay == 1)
            {
                GUI.Button(new Rect(SW * 0.78f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player2Think);
            }
            else if (GC.PlayertoPlay == 2)
            {
                GUI.Button(new Rect(SW * 0.52f, SH * 0.16f, SW / 7.5f, SH / 6f), string.Empty, Player3Think);
            }
            else if (GC.PlayertoPlay == 3)
            {
                GUI.Button(new Rect(SW * 0.08f, SH * 0.2f, SW / 7.5f, SH / 6f), string.Empty, Player4Think);
            }
        }
    }
    /// <summary>
    /// Trump panel for the top bidder: a box with a header button whose click is ignored, a
    /// two-by-two suit grid, and a seventh-card button. A click sends the chosen code to the server
    /// from a client, or applies it directly on the host.
    /// </summary>
    void SetTrump()
    {
        GUI.skin = GuiSkin2;
        GUI.Box(new Rect(SW * 0.37f, SH * 0.27f, SW * 0.27f, SH * 0.45f), string.Empty);
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        GUI.Button(new Rect(SW * 0.37f, SH * 0.27f, SW * 0.27f, SH * 0.11f), "Set Trump");
        // Club and Diamond sit on the upper row and Heart and Spade below them, sending the codes
        // 1, 2, 3 and 4. Each cell is 0.085 SW wide and 0.17 SH tall.
        if (GUI.Button(new Rect(SW * 0.371f, SH * 0.38f, SW * 0.085f, SH * 0.17f), string.Empty, Club))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetTrumpCard", RPCMode.Server, 1);
            }
            else
            {
                GC.SetTrumpCard(1);
            }
        }
        if (GUI.Button(new Rect(SW * 0.455f, SH * 0.38f, SW * 0.085f, SH * 0.17f), string.Empty, Diamond))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetTrumpCard", RPCMode.Server, 2);
            }
            else
            {
                GC.SetTrumpCard(2);
            }
        }
        if (GUI.Button(new Rect(SW * 0.371f, SH * 0.55f, SW * 0.085f, SH * 0.17f), string.Empty, Heart))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetTrumpCard", RPCMode.Server, 3);
            }
            else
            {
                GC.SetTrumpCard(3);
            }
        }
        if (GUI.Button(new Rect(SW * 0.455f, SH * 0.55f, SW * 0.085f, SH * 0.17f), string.Empty, Spade))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetTrumpCard", RPCMode.Server, 4);
            }
            else
            {
                GC.SetTrumpCard(4);
            }
        }
        // A tall button on the right spans both suit rows and sends 7 for the seventh-card trump.
        if (GUI.Button(new Rect(SW * 0.54f, SH * 0.38f, SW * 0.1f, SH * 0.34f), "7'th" + "\n" + "Card"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetTrumpCard", RPCMode.Server, 7);
            }
            else
            {
                GC.SetTrumpCard(7);
            }
        }
    }
    /// <summary>
    /// Shown to every seat except the top bidder while trump is chosen. Mian stays empty when
    /// MaxCaller is outside 1 to 4, and the label then starts with " is".
    /// </summary>
    void DoWindowTrumpSet(int windowID)
    {
        int maxCaller = GC.MaxCaller;
        string Mian = string.Empty;
        if (maxCaller == 1)
        {
            Mian = Player1Name;
        }
        else if (maxCaller == 2)
        {
            Mian = Player2Name;
        }
        else if (maxCaller == 3)
        {
            Mian = Player3Name;
        }
        else if (maxCaller == 4)
        {
            Mian = Player4Name;
        }
        GUI.skin.label.fontSize = (int)(SH * 0.07f);
        GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 6, callbox_y2 * 4f), Mian + " is" + "\n" + "setting the Trump" + "\n" + "Please wait.......");
    }
    /// <summary>
    /// Shows the top bidder and bid, then three rows for Double, Re-Double and Full-Set. Seats 1
    /// and 3 form one side and seats 2 and 4 the other. The three buttons share one rectangle, and
    /// at most one of them appears at a time because each needs a different mix of the Double,
    /// ReDouble and FullSet flags.
    /// </summary>
    void DoWindowDouble(int windowID)
    {
        GUI.skin = GuiSkin2;
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        GUI.skin.label.fontSize = (int)(SH * 0.05f);
        int maxCaller = GC.MaxCaller;
        int maxCall = GC.MaxCall;
        // The bidder line is left out when MaxCaller is outside 1 to 4.
        if (maxCaller == 1)
        {
            GUI.Label(new Rect(0, callbox_y1 * 0.01f, callbox_x2 * 6, callbox_y2 * 1.4f), "Top Bidder: " + Player1Name + "\n" + "Top Bid: " + maxCall);
        }
        else if (maxCaller == 2)
        {
            GUI.Label(new Rect(0, callbox_y1 * 0.01f, callbox_x2 * 6, callbox_y2 * 1.4f), "Top Bidder: " + Player2Name + "\n" + "Top Bid: " + maxCall);
        }
        else if (maxCaller == 3)
        {
            GUI.Label(new Rect(0, callbox_y1 * 0.01f, callbox_x2 * 6, callbox_y2 * 1.4f), "Top Bidder: " + Player3Name + "\n" + "Top Bid: " + maxCall);
        }
        else if (maxCaller == 4)
        {
            GUI.Label(new Rect(0, callbox_y1 * 0.01f, callbox_x2 * 6, callbox_y2 * 1.4f), "Top Bidder: " + Player4Name + "\n" + "Top Bid: " + maxCall);
        }
        // Once Double is set, the row names the seat that said it. Before that, only seats on the
        // side opposite the top bidder see the Double button. For example, with MaxCaller 2, PSN 1
        // and PSN 3 get the button, while PSN 4 sees nothing in this row.
        if (GC.Double)
        {
            if (GC.DoubleP == 1)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.55f, callbox_x2 * 6, callbox_y2 * 0.7f), Player1Name + " Say Double");
            }
            else if (GC.DoubleP == 2)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.55f, callbox_x2 * 6, callbox_y2 * 0.7f), Player2Name + " Say Double");
            }
            else if (GC.DoubleP == 3)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.55f, callbox_x2 * 6, callbox_y2 * 0.7f), Player3Name + " Say Double");
            }
            else if (GC.DoubleP == 4)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.55f, callbox_x2 * 6, callbox_y2 * 0.7f), Player4Name + " Say Double");
            }
        }
        else
        {
            // None of the three buttons is offered once GC.OKPressed is set.
            if (!GC.OKPressed)
            {
                if (PSN == 1 || PSN == 3)
                {
                    if (maxCaller == 2 || maxCaller == 4)
                    {
                        if (GUI.Button(new Rect(callbox_x1 * 0.2f, callbox_y1 * 1.6f, callbox_x2 * 2.5f, callbox_y2), "Double"))
                        {
                            // The GC flags are set locally first so this window shows the change
                            // at once, and then the choice is sent to the server or applied on the
                            // host.
                            GC.Double = true;
                            GC.DoubleP = PSN;
                            if (Network.isClient)
                            {
                                GetComponent<NetworkView>().RPC("SetDouble", RPCMode.Server, PSN);
                            }
                            else
                            {
                                GC.SetDouble(PSN);
                            }
                        }
                    }
                }
                else if (PSN == 2 || PSN == 4)
                {
                    if (maxCaller == 1 || maxCaller == 3)
                    {
                        if (GUI.Button(new Rect(callbox_x1 * 0.2f, callbox_y1 * 1.6f, callbox_x2 * 2.5f, callbox_y2), "Double"))
                        {
                            GC.Double = true;
                            GC.DoubleP = PSN;
                            if (Network.isClient)
                            {
                                GetComponent<NetworkView>().RPC("SetDouble", RPCMode.Server, PSN);
                            }
                            else
                            {
                                GC.SetDouble(PSN);
                            }
                        }
                    }
                }
            }
        }

        // Re-Double is offered only after a Double, and only to the top bidder's own side. For
        // example, with MaxCaller 3, seats 1 and 3 can re-double.
        if (GC.ReDouble)
        {
            if (GC.ReDoubleP == 1)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 0.7f), Player1Name + " Say Re-Double");
            }
            else if (GC.ReDoubleP == 2)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 0.7f), Player2Name + " Say Re-Double");
            }
            else if (GC.ReDoubleP == 3)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 0.7f), Player3Name + " Say Re-Double");
            }
            else if (GC.ReDoubleP == 4)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 0.7f), Player4Name + " Say Re-Double");
            }
        }
        else
        {
            if (!GC.OKPressed)
            {
                if (GC.Double)
                {
                    if (PSN == 1 || PSN == 3)
                    {
                        if (maxCaller == 1 || maxCaller == 3)
                        {
                            if (GUI.Button(new Rect(callbox_x1 * 0.2f, callbox_y1 * 1.6f, callbox_x2 * 2.5f, callbox_y2), "Re-Double"))
                            {
                                GC.ReDouble = true;
                                GC.ReDoubleP = PSN;
                                if (Network.isClient)
                                {
                                    GetComponent<NetworkView>().RPC("SetReDouble", RPCMode.Server, PSN);
                                }
                                else
                                {
                                    GC.SetReDouble(PSN);
                                }
                            }
                        }
                    }
                    else if (PSN == 2 || PSN == 4)
                    {
                        if (maxCaller == 2 || maxCaller == 4)
                        {
                            if (GUI.Button(new Rect(callbox_x1 * 0.2f, callbox_y1 * 1.6f, callbox_x2 * 2.5f, callbox_y2), "Re-Double"))
                            {
                                GC.ReDouble = true;
                                GC.ReDoubleP = PSN;
                                if (Network.isClient)
                                {
                                    GetComponent<NetworkView>().RPC("SetReDouble", RPCMode.Server, PSN);
                                }
                                else
                                {
                                    GC.SetReDouble(PSN);
                                }
                            }
                        }
                    }
                }
            }
        }
        // Full-Set is offered only after a Re-Double, and goes back to the side opposite the top
        // bidder. For example, with MaxCaller 3, seats 2 and 4 get the button.
        if (GC.FullSet)
        {
            if (GC.FullSetP == 1)
            {
                GUI.Label(new Rect(0, callbox_y1 * 1.05f, callbox_x2 * 6, callbox_y2 * 0.7f), Player1Name + " Say Full-Set");
            }
            else if (GC.FullSetP == 2)
            {
                GUI.Label(new Rect(0, callbox_y1 * 1.05f, callbox_x2 * 6, callbox_y2 * 0.7f), Player2Name + " Say Full-Set");
            }
            else if (GC.FullSetP == 3)
            {
                GUI.Label(new Rect(0, callbox_y1 * 1.05f, callbox_x2 * 6, callbox_y2 * 0.7f), Player3Name + " Say Full-Set");
            }
            else if (GC.FullSetP == 4)
            {
                GUI.Label(new Rect(0, callbox_y1 * 1.05f, callbox_x2 * 6, callbox_y2 * 0.7f), Player4Name + " Say Full-Set");
            }
        }
        else
        {
            if (!GC.OKPressed)
            {
                if (GC.ReDouble)
                {
                    if (PSN == 1 || PSN == 3)
                    {
                        if (maxCaller == 2 || maxCaller == 4)
                        {
                            if (GUI.Button(new Rect(callbox_x1 * 0.2f, callbox_y1 * 1.6f, callbox_x2 * 2.5f, callbox_y2), "Full-Set"))
                            {
                                GC.FullSet = true;
                                GC.FullSetP = PSN;
                                if (Network.isClient)
                                {
                                    GetComponent<NetworkView>().RPC("SetFullSet", RPCMode.Server, PSN);
                                }
                                else
                                {
                                    GC.SetFullSet(PSN);
                                }
                            }
                        }
                    }
                    else if (PSN == 2 || PSN == 4)
                    {
                        if (maxCaller == 1 || maxCaller == 3)
                        {
                            if (GUI.Button(new Rect(callbox_x1 * 0.2f, callbox_y1 * 1.6f, callbox_x2 * 2.5f, callbox_y2), "Full-Set"))
                            {
                                GC.FullSet = true;
                                GC.FullSetP = PSN;
                                if (Network.isClient)
                                {
                                    GetComponent<NetworkView>().RPC("SetFullSet", RPCMode.Server, PSN);
                                }
                                else
                                {
                                    GC.SetFullSet(PSN);
                                }
                            }
                        }
                    }
                }
            }

        }
        // This seat's OK is offered while its state value in GC is 0; any other value shows Wait!
        // in the same place. The same check gates the OK buttons in most of the other windows.
        if ((PSN == 1 && GC.Player1State == 0) || (PSN == 2 && GC.Player2State == 0) || (PSN == 3 && GC.Player3State == 0) || (PSN == 4 && GC.Player4State == 0))
        {
            if (GUI.Button(new Rect(callbox_x1 * 0.9f, callbox_y1 * 1.6f, callbox_x2 * 1.5f, callbox_y2), "OK"))
            {
                if (Network.isClient)
                {
                    GetComponent<NetworkView>().RPC("OkClicked", RPCMode.Server, PSN);
                }
                else
                {
                    GC.OkClicked(PSN);
                }
            }
        }
        else
        {
            GUI.Label(new Rect(callbox_x1 * 0.9f, callbox_y1 * 1.6f, callbox_x2 * 1.5f, callbox_y2), "Wait!");
        }
    }
    /// <summary>
    /// Window for a seventh-card trump. The top bidder sees the card and is told whether they hold
    /// a point; the other seats see the bidder's name and the same point status.
    /// </summary>
    void DoWindowSeventh(int windowID)
    {
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        GUI.skin.label.fontSize = (int)(SH * 0.05f);
        int maxCaller = GC.MaxCaller;
        string suit = string.Empty;
        // The first character of SeventhName picks the suit name; any other character leaves the
        // suit empty.
        if (GC.SeventhName[0] == 'c')
        {
            suit = "Club";
        }
        else if (GC.SeventhName[0] == 'd')
        {
            suit = "Diamond";
        }
        if (GC.SeventhName[0] == 'h')
        {
            suit = "Heart";
        }
        if (GC.SeventhName[0] == 's')
        {
            suit = "Spade";
        }
        // Only the top bidder sees the card text and GC.SevenCardTexture. The texture is drawn as
        // a button whose click is ignored.
        if (maxCaller == PSN)
        {
            // A second character of '1' marks a two-character rank: followed by '0' it reads as
            // 10, and followed by anything else it reads as A. For example, "h10" shows "10 of
            // Heart" and "c5" shows "5 of Club".
            if (GC.SeventhName[1] == '1')
            {
                if (GC.SeventhName[2] == '0')
                {
                    GUI.Label(new Rect(0, callbox_y1 * 0.19f, callbox_x2 * 4, callbox_y2 * 1.4f), "7'th card is :" + "\n" + "10 of " + suit);
                }
                else
                {
                    GUI.Label(new Rect(0, callbox_y1 * 0.19f, callbox_x2 * 4, callbox_y2 * 1.4f), "7'th card is :" + "\n" + "A of " + suit);
                }
            }
            else
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.19f, callbox_x2 * 4, callbox_y2 * 1.4f), "7'th card is :" + "\n" + GC.SeventhName[1] + " of " + suit);
            }
            GUI.Button(new Rect(callbox_x1 * 1f, callbox_y1 * 0.3f, callbox_x2 * 1.4f, callbox_y2 * 1.7f), GC.SevenCardTexture);
            // With a point in hand, OK calls SeventhSetMessage and skips the seat-state check.
            // Without a point, OK calls AMOkClicked and uses the usual state check.
            if (GC.SeventhPoint)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 4, callbox_y2 * 1.4f), "You Have point" + "\n" + "in your hand");
                if (GUI.Button(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 1.8f, callbox_y2 * 1f), "OK"))
                {
                    if (Network.isClient)
                    {
                        GetComponent<NetworkView>().RPC("SeventhSetMessage", RPCMode.Server, PSN);
                    }
                    else
                    {
                        GC.SeventhSetMessage(PSN);
                    }
                }
            }
            else
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 4, callbox_y2 * 1.4f), "Have no point" + "\n" + "in your hand");
                if ((PSN == 1 && GC.Player1State == 0) || (PSN == 2 && GC.Player2State == 0) || (PSN == 3 && GC.Player3State == 0) || (PSN == 4 && GC.Player4State == 0))
                {
                    if (GUI.Button(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 1.8f, callbox_y2 * 1f), "OK"))
                    {
                        if (Network.isClient)
                        {
                            GetComponent<NetworkView>().RPC("AMOkClicked", RPCMode.Server, PSN);
                        }
                        else
                        {
                            GC.AMOkClicked(PSN);
                        }
                    }
                }
                else
                {
                    GUI.Label(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 1.8f, callbox_y2 * 1f), "Wait!");
                }
            }
        }
        else
        {
            // Name stays empty when MaxCaller is outside 1 to 4.
            string Name = string.Empty;
            if (maxCaller == 1)
            {
                Name = Player1Name;
            }
            else if (maxCaller == 2)
            {
                Name = Player2Name;
            }
            else if (maxCaller == 3)
            {
                Name = Player3Name;
            }
            else if (maxCaller == 4)
            {
                Name = Player4Name;
            }
            GUI.Label(new Rect(0, callbox_y1 * 0.19f, callbox_x2 * 6, callbox_y2 * 1.4f), Name + " is putting " + "\n" + "7'th Card as a Trump");
            // While the bidder holds a point, the other seats only wait and get no OK button.
            if (GC.SeventhPoint)
            {
                GUI.Label(new Rect(0, callbox_y1 * 1f, callbox_x2 * 6, callbox_y2 * 1.4f), Name + " has point" + "\n" + "Please wait......");
            }
            else
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 1.4f), Name + " has no point");
                if ((PSN == 1 && GC.Player1State == 0) || (PSN == 2 && GC.Player2State == 0) || (PSN == 3 && GC.Player3State == 0) || (PSN == 4 && GC.Player4State == 0))
                {
                    if (GUI.Button(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 1.8f, callbox_y2 * 1f), "OK"))
                    {
                        if (Network.isClient)
                        {
                            GetComponent<NetworkView>().RPC("AMOkClicked", RPCMode.Server, PSN);
                        }
                        else
                        {
                            GC.AMOkClicked(PSN);
                        }
                    }
                }
                else
                {
                    GUI.Label(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 1.8f, callbox_y2 * 1f), "Wait!");
                }
            }
        }
    }
    /// <summary>
    /// Draws the New Deal button for the seat in CurrentBidder. A client sends its PSN, and the
    /// host calls NewDeal with 1.
    /// </summary>
    void ShowNewDeal()
    {
        GUI.skin = GuiSkin2;
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        if (GUI.Button(new Rect(SW * 0.4f, SH * 0.65f, SW * 0.22f, SH * 0.12f), "New Deal"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("NewDeal", RPCMode.Server, PSN);
            }
            else
            {
                GC.NewDeal(1);
            }
        }
    }
    /// <summary>
    /// Same button and position as New Deal. The request carries no seat number.
    /// </summary>
    void ShowNextDeal()
    {
        GUI.skin = GuiSkin2;
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        if (GUI.Button(new Rect(SW * 0.4f, SH * 0.65f, SW * 0.22f, SH * 0.12f), "Next Deal"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("NextDeal", RPCMode.Server);
            }
            else
            {
                GC.NextDeal();
            }
        }
    }
    /// <summary>
    /// Call codes: 0 means no call yet and draws nothing, 1 shows Pass, and any other value is
    /// shown as the bid number. The calls use the same seat rotation as the names, with the right
    /// and left calls at 0.6 SH and the top call near the top edge.
    /// </summary>
    void ShowCallInBoard()
    {
        int rightCall = 0, topCall = 0, leftCall = 0;
        if (PSN == 1)
        {
            rightCall = GC.Player2Call;
            topCall = GC.Player3Call;
            leftCall = GC.Player4Call;
        }
        else if (PSN == 2)
        {
            rightCall = GC.Player3Call;
            topCall = GC.Player4Call;
            leftCall = GC.Player1Call;
        }
        else if (PSN == 3)
        {
            rightCall = GC.Player4Call;
            topCall = GC.Player1Call;
            leftCall = GC.Player2Call;
        }
        else if (PSN == 4)
        {
            rightCall = GC.Player1Call;
            topCall = GC.Player2Call;
            leftCall = GC.Player3Call;
        }
        // Drawn in black, with white restored at the end because GUI.color carries over to later
        // controls.
        GUI.color = Color.black;
        if (rightCall != 0)
        {
            if (rightCall == 1)
            {
                GUI.Label(new Rect(0.89f * SW, SH * 0.6f, SW / 11f, SH / 10f), "Pass");
            }
            else
            {
                GUI.Label(new Rect(0.89f * SW, SH * 0.6f, SW / 11f, SH / 10f), string.Empty + rightCall);
            }
        }
        if (topCall != 0)
        {
            if (topCall == 1)
            {
                GUI.Label(new Rect(0.52f * SW, SH * 0.09f, SW / 11f, SH / 10f), "Pass");
            }
            else
            {
                GUI.Label(new Rect(0.52f * SW, SH * 0.09f, SW / 11f, SH / 10f), string.Empty + topCall);
            }
        }
        if (leftCall != 0)
        {
            if (leftCall == 1)
            {
                GUI.Label(new Rect(0.015f * SW, SH * 0.6f, SW / 11f, SH / 10f), "Pass");
            }
            else
            {
                GUI.Label(new Rect(0.015f * SW, SH * 0.6f, SW / 11f, SH / 10f), string.Empty + leftCall);
            }
        }
        GUI.color = Color.white;
    }
    /// <summary>
    /// Bid grid for the current caller: 16 to 20 on the first row, 21 to 25 on the second, and 26
    /// to 28 on the third, followed by a Pass button two cells wide. Each click sends the seat and
    /// the bid to the server, or applies them on the host.
    /// </summary>
    void ShowBidBoard()
    {
        GUI.skin = GuiSkin2;
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        GUI.skin.label.fontSize = (int)(SH * 0.05f);
        // Moves the grid lower only while this method draws; the usual value is restored at the
        // end. For SH 720 this gives 17*720/65 = 188, compared with 167 for the usual row.
        callbox_y1 = 17 * SH / 65;
        GUI.Box(new Rect(callbox_x1, callbox_y1, callbox_x2 * 5, callbox_y2 * 4), string.Empty);
        int maxCall = GC.MaxCall;
        int stayOnCaller = GC.StayOnCaller;
        GUI.Button(new Rect(callbox_x1, callbox_y1, callbox_x2 * 5, callbox_y2), "BID");
        // Each bid button is enabled only when it is above the current top bid, or equal to it
        // when this seat is the StayOnCaller. For example, MaxCall 20 disables 16 to 20, and if
        // StayOnCaller equals PSN, 20 stays enabled as well.
        if (maxCall < 16)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 16)
        {
            GUI.enabled = true;
        }
        // GUI.enabled applies to every later control until it is changed, which is why each button
        // sets it again first.
        if (GUI.Button(new Rect(callbox_x1, callbox_y1 + callbox_y2, callbox_x2, callbox_y2), "16"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 16);
            }
            else
            {
                GC.SetBid(PSN, 16);
            }
        }
        if (maxCall < 17)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 17)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1 + callbox_x2, callbox_y1 + callbox_y2, callbox_x2, callbox_y2), "17"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 17);
            }
            else
            {
                GC.SetBid(PSN, 17);
            }
        }
        if (maxCall < 18)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 18)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1 + 2 * callbox_x2, callbox_y1 + callbox_y2, callbox_x2, callbox_y2), "18"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 18);
            }
            else
            {
                GC.SetBid(PSN, 18);
            }
        }
        if (maxCall < 19)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 19)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1 + 3 * callbox_x2, callbox_y1 + callbox_y2, callbox_x2, callbox_y2), "19"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 19);
            }
            else
            {
                GC.SetBid(PSN, 19);
            }
        }
        if (maxCall < 20)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 20)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1 + 4 * callbox_x2, callbox_y1 + callbox_y2, callbox_x2, callbox_y2), "20"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 20);
            }
            else
            {
                GC.SetBid(PSN, 20);
            }
        }
        if (maxCall < 21)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 21)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1, callbox_y1 + 2 * callbox_y2, callbox_x2, callbox_y2), "21"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 21);
            }
            else
            {
                GC.SetBid(PSN, 21);
            }
        }
        if (maxCall < 22)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 22)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1 + callbox_x2, callbox_y1 + 2 * callbox_y2, callbox_x2, callbox_y2), "22"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 22);
            }
            else
            {
                GC.SetBid(PSN, 22);
            }
        }
        if (maxCall < 23)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 23)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1 + 2 * callbox_x2, callbox_y1 + 2 * callbox_y2, callbox_x2, callbox_y2), "23"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 23);
            }
            else
            {
                GC.SetBid(PSN, 23);
            }
        }
        if (maxCall < 24)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 24)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1 + 3 * callbox_x2, callbox_y1 + 2 * callbox_y2, callbox_x2, callbox_y2), "24"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 24);
            }
            else
            {
                GC.SetBid(PSN, 24);
            }
        }
        if (maxCall < 25)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 25)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1 + 4 * callbox_x2, callbox_y1 + 2 * callbox_y2, callbox_x2, callbox_y2), "25"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 25);
            }
            else
            {
                GC.SetBid(PSN, 25);
            }
        }
        if (maxCall < 26)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 26)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1, callbox_y1 + 3 * callbox_y2, callbox_x2, callbox_y2), "26"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 26);
            }
            else
            {
                GC.SetBid(PSN, 26);
            }
        }
        if (maxCall < 27)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 27)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1 + callbox_x2, callbox_y1 + 3 * callbox_y2, callbox_x2, callbox_y2), "27"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 27);
            }
            else
            {
                GC.SetBid(PSN, 27);
            }
        }
        if (maxCall < 28)
        {
            GUI.enabled = true;
        }
        else
        {
            GUI.enabled = false;
        }
        if (stayOnCaller == PSN && maxCall == 28)
        {
            GUI.enabled = true;
        }
        if (GUI.Button(new Rect(callbox_x1 + 2 * callbox_x2, callbox_y1 + 3 * callbox_y2, callbox_x2, callbox_y2), "28"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 28);
            }
            else
            {
                GC.SetBid(PSN, 28);
            }
        }
        // Turned back on so that Pass can always be clicked. Pass is sent as bid 1, the code
        // ShowCallInBoard shows as Pass.
        GUI.enabled = true;
        if (GUI.Button(new Rect(callbox_x1 + 3 * callbox_x2, callbox_y1 + 3 * callbox_y2, 2 * callbox_x2, callbox_y2), "Pass"))
        {
            if (Network.isClient)
            {
                GetComponent<NetworkView>().RPC("SetBid", RPCMode.Server, PSN, 1);
            }
            else
            {
                GC.SetBid(PSN, 1);
            }
        }
        // Restores the usual window row so that later drawing on this pass uses the standard
        // layout.
        callbox_y1 = 17 * SH / 73;
    }
    /// <summary>
    /// Shows GC.LegalErrorMsg in the upper three cells. The gated OK calls AOkClicked.
    /// </summary>
    void DoWindowAbandoned(int windowID)
    {
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        GUI.skin.label.fontSize = (int)(SH * 0.05f);
        GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 6, callbox_y2 * 3), GC.LegalErrorMsg);
        if ((PSN == 1 && GC.Player1State == 0) || (PSN == 2 && GC.Player2State == 0) || (PSN == 3 && GC.Player3State == 0) || (PSN == 4 && GC.Player4State == 0))
        {
            if (GUI.Button(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 1.8f, callbox_y2 * 1f), "OK"))
            {
                if (Network.isClient)
                {
                    GetComponent<NetworkView>().RPC("AOkClicked", RPCMode.Server, PSN);
                }
                else
                {
                    GC.AOkClicked(PSN);
                }
            }
        }
        else
        {
            GUI.Label(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 1.8f, callbox_y2 * 1f), "Wait!");
        }
    }
    /// <summary>
    /// Names the seat in GC.MarriagePlayer and shows GC.CallMessage below it. The gated OK calls
    /// MOkClicked.
    /// </summary>
    void DoWindowMarriage(int windowID)
    {
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        GUI.skin.label.fontSize = (int)(SH * 0.05f);
        string Name = string.Empty;
        if (GC.MarriagePlayer == 1)
        {
            Name = Player1Name;
        }
        else if (GC.MarriagePlayer == 2)
        {
            Name = Player2Name;
        }
        else if (GC.MarriagePlayer == 3)
        {
            Name = Player3Name;
        }
        else if (GC.MarriagePlayer == 4)
        {
            Name = Player4Name;
        }
        GUI.Label(new Rect(0, callbox_y1 * 0.2f, callbox_x2 * 6, callbox_y2 * 1.6f), Name + " got Marriage");
        GUI.Label(new Rect(0, callbox_y1 * 0.6f, callbox_x2 * 6, callbox_y2 * 1.6f), GC.CallMessage);
        if ((PSN == 1 && GC.Player1State == 0) || (PSN == 2 && GC.Player2State == 0) || (PSN == 3 && GC.Player3State == 0) || (PSN == 4 && GC.Player4State == 0))
        {
            if (GUI.Button(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 2, callbox_y2), "OK"))
            {
                if (Network.isClient)
                {
                    GetComponent<NetworkView>().RPC("MOkClicked", RPCMode.Server, PSN);
                }
                else
                {
                    GC.MOkClicked(PSN);
                }
            }
        }
        else
        {
            GUI.Label(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 2, callbox_y2), "Wait!");
        }
    }
    /// <summary>
    /// Result window for one board. It shows either the bid result or, for a single hand, Win or
    /// Lose, then the gated OK that calls FOkClicked.
    /// </summary>
    void DoWindowFinished(int windowID)
    {
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        GUI.skin.label.fontSize = (int)(SH * 0.05f);
        if (!GC.SingleHand)
        {
            // PlaySound guards the sound, because the window is redrawn many times per second and
            // the sound should play once.
            if (GC.PlaySound)
            {
                if (GC.MaxCaller == 1 || GC.MaxCaller == 3)
                {
                    // The bidding side gets the clap when its team points reach MaxCall, and
                    // otherwise the other side gets it. For example, with MaxCaller 2, MaxCall 20
                    // and Team2Point 22, seats 2 and 4 hear Clap and seats 1 and 3 hear NoClap.
                    if (GC.Team1Point >= GC.MaxCall)
                    {
                        if (PSN == 1 || PSN == 3)
                        {
                            GC.PlayAudio(GC.Clap);
                        }
                        else
                        {
                            GC.PlayAudio(GC.NoClap);
                        }
                    }
                    else
                    {
                        if (PSN == 2 || PSN == 4)
                        {
                            GC.PlayAudio(GC.Clap);
                        }
                        else
                        {
                            GC.PlayAudio(GC.NoClap);
                        }
                    }
                }
                else if (GC.MaxCaller == 2 || GC.MaxCaller == 4)
                {
                    if (GC.Team2Point >= GC.MaxCall)
                    {
                        if (PSN == 2 || PSN == 4)
                        {
                            GC.PlayAudio(GC.Clap);
                        }
                        else
                        {
                            GC.PlayAudio(GC.NoClap);
                        }
                    }
                    else
                    {
                        if (PSN == 1 || PSN == 3)
                        {
                            GC.PlayAudio(GC.Clap);
                        }
                        else
                        {
                            GC.PlayAudio(GC.NoClap);
                        }
                    }
                }
                // Cleared after playing so later redraws stay silent.
                GC.PlaySound = false;
            }
            string name = string.Empty;
            if (GC.MaxCaller == 1)
            {
                name = Player1Name;
            }
            else if (GC.MaxCaller == 2)
            {
                name = Player2Name;
            }
            else if (GC.MaxCaller == 3)
            {
                name = Player3Name;
            }
            else if (GC.MaxCaller == 4)
            {
                name = Player4Name;
            }
            GUI.Label(new Rect(0, callbox_y1 * 0.07f, callbox_x2 * 6, callbox_y2 * 1.6f), "Max Bidder" + " : " + name + "\n" + "Max Bid" + " : " + GC.MaxCall);
            // Points are shown from the bidder's side: Team1Point belongs to seats 1 and 3, and
            // Team2Point to seats 2 and 4.
            if (GC.MaxCaller == 1 || GC.MaxCaller == 3)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.55f, callbox_x2 * 6, callbox_y2 * 1.6f), "Points Gain" + " : " + GC.Team1Point);
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 1.6f), "Opponent Gain" + " : " + GC.Team2Point);
            }
            else if (GC.MaxCaller == 2 || GC.MaxCaller == 4)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.55f, callbox_x2 * 6, callbox_y2 * 1.6f), "Points Gain" + " : " + GC.Team2Point);
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 1.6f), "Opponent Gain" + " : " + GC.Team1Point);
            }
        }
        else
        {
            // PointGet true is shown as Lose and false as Win. The clap goes to the single
            // player's side on a win and to the other side on a loss.
            string single = string.Empty;
            if (GC.PointGet)
            {
                single = "Lose";
            }
            else
            {
                single = "Win";
            }
            if (GC.PlaySound)
            {
                if (GC.SingleHandPlayer == 1 || GC.SingleHandPlayer == 3)
                {
                    if (!GC.PointGet)
                    {
                        if (PSN == 1 || PSN == 3)
                        {
                            GC.PlayAudio(GC.Clap);
                        }
                        else
                        {
                            GC.PlayAudio(GC.NoClap);
                        }
                    }
                    else
                    {
                        if (PSN == 2 || PSN == 4)
                        {
                            GC.PlayAudio(GC.Clap);
                        }
                        else
                        {
                            GC.PlayAudio(GC.NoClap);
                        }
                    }
                }
                else if (GC.SingleHandPlayer == 2 || GC.SingleHandPlayer == 4)
                {
                    if (!GC.PointGet)
                    {
                        if (PSN == 2 || PSN == 4)
                        {
                            GC.PlayAudio(GC.Clap);
                        }
                        else
                        {
                            GC.PlayAudio(GC.NoClap);
                        }
                    }
                    else
                    {
                        if (PSN == 1 || PSN == 3)
                        {
                            GC.PlayAudio(GC.Clap);
                        }
                        else
                        {
                            GC.PlayAudio(GC.NoClap);
                        }
                    }
                }
                GC.PlaySound = false;
            }
            string SingleName = string.Empty;
            if (GC.SingleHandPlayer == 1)
            {
                SingleName = Player1Name;
            }
            else if (GC.SingleHandPlayer == 2)
            {
                SingleName = Player2Name;
            }
            else if (GC.SingleHandPlayer == 3)
            {
                SingleName = Player3Name;
            }
            else if (GC.SingleHandPlayer == 4)
            {
                SingleName = Player4Name;
            }
            GUI.Label(new Rect(0, callbox_y1 * 0.07f, callbox_x2 * 6, callbox_y2 * 1.6f), "Single hand played" + "\n" + "by " + SingleName);
            GUI.Label(new Rect(0, callbox_y1 * 0.6f, callbox_x2 * 6, callbox_y2 * 1.6f), single);
        }
        // FOkClicked receives the seat number.
        if ((PSN == 1 && GC.Player1State == 0) || (PSN == 2 && GC.Player2State == 0) || (PSN == 3 && GC.Player3State == 0) || (PSN == 4 && GC.Player4State == 0))
        {
            if (GUI.Button(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 2, callbox_y2), "OK"))
            {
                if (Network.isClient)
                {
                    GetComponent<NetworkView>().RPC("FOkClicked", RPCMode.Server, PSN);
                }
                else
                {
                    GC.FOkClicked(PSN);
                }
            }
        }
        else
        {
            GUI.Label(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 2, callbox_y2), "Wait!");
        }
    }
    /// <summary>
    /// Final window, with larger fonts of 12% of SH for the title and 10% for the result line.
    /// </summary>
    void DoWindowOver(int windowID)
    {
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        GUI.skin.label.fontSize = (int)(SH * 0.12f);
        // The sound is played once: Win or Lose depends on whether Winteam matches this seat's
        // side (1 for seats 1 and 3, 2 for seats 2 and 4).
        if (GC.PlaySound)
        {
            if (PSN == 1 || PSN == 3)
            {
                if (GC.Winteam == 1)
                {
                    GC.PlayAudio(GC.Win);
                }
                else
                {
                    GC.PlayAudio(GC.Lose);
                }
            }
            else if (PSN == 2 || PSN == 4)
            {
                if (GC.Winteam == 2)
                {
                    GC.PlayAudio(GC.Win);
                }
                else
                {
                    GC.PlayAudio(GC.Lose);
                }
            }
            GC.PlaySound = false;
        }
        GUI.Label(new Rect(0, callbox_y1 * 0.2f, callbox_x2 * 6, callbox_y2 * 1f), "Game Over");
        GUI.skin.label.fontSize = (int)(SH * 0.1f);
        // The result text checks GC.PSN, not this component's PSN, while the sound above uses PSN.
        if (GC.PSN == 1 || GC.PSN == 3)
        {
            if (GC.Winteam == 1)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 1f), "You Win");
            }
            else
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 1f), "You Lose");
            }
        }
        else if (GC.PSN == 2 || GC.PSN == 4)
        {
            if (GC.Winteam == 2)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 1f), "You Win");
            }
            else
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.8f, callbox_x2 * 6, callbox_y2 * 1f), "You Lose");
            }
        }
        // QOkClicked receives the seat number.
        if ((PSN == 1 && GC.Player1State == 0) || (PSN == 2 && GC.Player2State == 0) || (PSN == 3 && GC.Player3State == 0) || (PSN == 4 && GC.Player4State == 0))
        {
            if (GUI.Button(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 2, callbox_y2), "OK"))
            {
                if (Network.isClient)
                {
                    GetComponent<NetworkView>().RPC("QOkClicked", RPCMode.Server, PSN);
                }
                else
                {
                    GC.QOkClicked(PSN);
                }
            }
        }
        else
        {
            GUI.Label(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 2, callbox_y2), "Wait!");
        }
    }
    /// <summary>
    /// Yes calls SingleMessage and No calls NoSingleMessage. Both pass the seat and are shown only
    /// while this seat's state is 0; otherwise the seat sees "Please Wait...".
    /// </summary>
    void DoWindowSingle(int windowID)
    {
        GUI.skin = GuiSkin2;
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        GUI.skin.label.fontSize = (int)(SH * 0.05f);
        GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 6, callbox_y2 * 2), "Want to play single??");
        if ((PSN == 1 && GC.Player1State == 0) || (PSN == 2 && GC.Player2State == 0) || (PSN == 3 && GC.Player3State == 0) || (PSN == 4 && GC.Player4State == 0))
        {
            if (GUI.Button(new Rect(callbox_x1 * 0.2f, callbox_y1 * 1.4f, callbox_x2 * 2f, callbox_y2), "Yes"))
            {
                if (Network.isClient)
                {
                    GetComponent<NetworkView>().RPC("SingleMessage", RPCMode.Server, PSN);
                }
                else
                {
                    GC.SingleMessage(PSN);
                }
            }
            if (GUI.Button(new Rect(callbox_x1 * 0.8f, callbox_y1 * 1.4f, callbox_x2 * 2f, callbox_y2), "No"))
            {
                if (Network.isClient)
                {
                    GetComponent<NetworkView>().RPC("NoSingleMessage", RPCMode.Server, PSN);
                }
                else
                {
                    GC.NoSingleMessage(PSN);
                }
            }
        }
        else
        {
            GUI.Label(new Rect(0, callbox_y1 * 1.4f, callbox_x2 * 6, callbox_y2), "Please Wait...");
        }
    }
    /// <summary>
    /// The single player sees a prompt to tell the others, and the other seats see that player's
    /// name. Each seat's gated OK calls SingleOkMessage.
    /// </summary>
    void DoWindowSingle2(int windowID)
    {
        GUI.skin = GuiSkin2;
        GUI.skin.button.fontSize = (int)(SH * 0.05f);
        GUI.skin.label.fontSize = (int)(SH * 0.05f);
        if (PSN == GC.SingleHandPlayer)
        {
            GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 6, callbox_y2 * 3), "You wish to play single" + "\n" + "Let others know it");
        }
        else
        {
            if (GC.SingleHandPlayer == 1)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 6, callbox_y2 * 3), Player1Name + "\n" + "wished to play single");
            }
            else if (GC.SingleHandPlayer == 2)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 6, callbox_y2 * 3), Player2Name + "\n" + "wished to play single");
            }
            else if (GC.SingleHandPlayer == 3)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 6, callbox_y2 * 3), Player3Name + "\n" + "wished to play single");
            }
            else if (GC.SingleHandPlayer == 4)
            {
                GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 6, callbox_y2 * 3), Player4Name + "\n" + "wished to play single");
            }
        }
        if ((PSN == 1 && GC.Player1State == 0) || (PSN == 2 && GC.Player2State == 0) || (PSN == 3 && GC.Player3State == 0) || (PSN == 4 && GC.Player4State == 0))
        {
            if (GUI.Button(new Rect(callbox_x1 * 0.5f, callbox_y1 * 1.6f, callbox_x2 * 1.8f, callbox_y2 * 1f), "OK"))
            {
                if (Network.isClient)
                {
                    GetComponent<NetworkView>().RPC("SingleOkMessage", RPCMode.Server, PSN);
                }
                else
                {
                    GC.SingleOkMessage(PSN);
                }
            }
        }
        else
        {
            GUI.Label(new Rect(0, callbox_y1 * 1.4f, callbox_x2 * 6, callbox_y2), "Please Wait...");
        }
    }
    /// <summary>
    /// Static labels for the trump area and the two teams, followed by the top-bid and team-score
    /// header at the top of the screen.
    /// </summary>
    void ShowName()
    {
        GUI.skin = GuiSkin2;
        GUI.color = Color.white;
        GUI.skin.label.fontSize = (int)(SH * 0.05f);
        GUI.Label(new Rect(SW * 0.32f, SH * 0.32f, SW / 7.5f, SH / 15f), "Trump");
        GUI.Label(new Rect(SW * 0.705f, SH * 0.7f, SW / 7.5f, SH / 15f), "Team-1");
        GUI.Label(new Rect(SW * 0.16f, SH * 0.24f, SW / 7.5f, SH / 15f), "Team-2");
        string Name = string.Empty;
        int MC = 0;
        int T1 = GC.Team1Point;
        int T2 = GC.Team2Point;
        // Any MaxCall below 16, the lowest bid on the grid, is shown as 0.
        if (GC.MaxCall >= 16) 
        { 
            MC = GC.MaxCall; 
        } 
        else 
        { 
            MC = 0; 
        }
        // A MaxCaller outside 1 to 4 shows the name "0". For example, MaxCaller 0 with MaxCall 1
        // reads "Top Bidder :" followed by "0 - 0".
        if (GC.MaxCaller == 1) 
        { 
            Name = Player1Name; 
        } 
        else if (GC.MaxCaller == 2) 
        { 
            Name = Player2Name; 
        } 
        else if (GC.MaxCaller == 3) 
        { 
            Name = Player3Name; 
        } 
        else if (GC.MaxCaller == 4) 
        { 
            Name = Player4Name; 
        } 
        else 
        { 
            Name = "0"; 
        }
        GUI.skin.label.fontSize = (int)(SH * 0.036f);
        // The smaller font of 3.6% of SH lets the two-line header fit in an SW/6 by SH/10 box.
        // Team 1 holds seats 1 and 3, and Team 2 holds seats 2 and 4.
        GUI.Label(new Rect(SW * 0.15f, SH * 0.01f, SW / 6f, SH / 10f), "Top Bidder : " + "\n" + Name + " - " + MC);
        GUI.Label(new Rect(SW * 0.7f, SH * 0.01f, SW / 6f, SH / 10f), "Team 1 : " + T1 + "\n" + "Team 2 : " + T2);
    }
}
