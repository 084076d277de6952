/*
 * Drives one marker object that tracks a running score in point. Each frame it picks a sprite, a
 * draw order and a position from point and from whether the object's name starts with 'd' or 'c',
 * and it mutes or unmutes its audio from a setting on Background_change. When gui_on is set, OnGUI
 * shows a round-result window built from Card_suffling and Play values. Its OK button may add a
 * point to two controllers referenced from Play, and then either ends the game once point leaves
 * -5..5 or starts a new round. With game_over set, a full-screen window reports a win or a loss.
 * Its Next button, or the Escape key, records the result, runs the award checks and then either
 * loads scene 1 or clears game_over.
 */
using UnityEngine;
public class Point_t2_control : MonoBehaviour

{
    public GUISkin Menuskin;
    public GUISkin Menuskin2;

    public Card_suffling card_suffling;

    public Play play;
    public Background_change background_change;
    public Save save;

    public AudioClip win;
    public AudioClip lose;
    public AudioClip clap;
    public AudioClip aah;

    public int callbox_x1;
    public int callbox_y1;
    public int callbox_x2;
    public int callbox_y2;


    /// <summary>
    /// Running score that drives everything below. Values below -5 count as a win and values above
    /// 5 as a loss. Within -6..6 each nonzero value has its own placement.
    /// </summary>
    public int point;
    /// <summary>
    /// Base position used at point 0 and for the object that is not being offset. Update subtracts
    /// its offsets from these, e.g. point -3 on a 'd' object gives (-3.13, 0.6).
    /// </summary>
    public float pos_x = -2.7f;
    public float pos_y = 0.6f;
    /// <summary>
    /// Filled in Start from the renderer's starting sprite, and restored whenever this object is
    /// not the one showing spriteImage.
    /// </summary>
    public Sprite defaultsprite;

    /// <summary>
    /// Copy of background_change.background_card, used to choose which of the four sprites becomes
    /// spriteImage.
    /// </summary>
    public int backsprite;
    public Sprite spriteImage;
    public Sprite spriteImage1;
    public Sprite spriteImage2;
    public Sprite spriteImage3;
    public Sprite spriteImage4;


    public bool gui_on;
    public bool game_over;


   

    /// <summary>
    /// One-shot guard: 0 lets a window play its sound, and 1 stops it replaying on later OnGUI
    /// passes. Only the OK button resets it.
    /// </summary>
    public int sound_play_temp;


    /// <summary>
    /// Screen size in pixels. OnGUI swaps them when needed so that SW holds the larger side.
    /// </summary>
    int SW;
    int SH;
    // Use this for initialization
    void Start()
    {
        SW = Screen.width;
        SH = Screen.height;
        // This runs before any Update changes the sprite, so defaultsprite keeps the sprite the
        // object started with.
        defaultsprite = gameObject.GetComponent<SpriteRenderer>().sprite;
        // Play, Card_suffling and Save are all read from the one object named Play Card.
        play = GameObject.Find("Play Card").GetComponent<Play>();
        card_suffling = GameObject.Find("Play Card").GetComponent<Card_suffling>();



        background_change = GameObject.Find("Background").GetComponent<Background_change>();
        save = GameObject.Find("Play Card").GetComponent<Save>();

        backsprite = background_change.background_card;


        // Maps background_card to a sprite: 1 gives spriteImage1, 3 gives spriteImage2, 2 gives
        // spriteImage3 and 4 gives spriteImage4. Any other value falls back to spriteImage1.
        if (backsprite == 1)
        { spriteImage = spriteImage1; }
        else if (backsprite == 3)
        { spriteImage = spriteImage2; }
        else if (backsprite == 2)
        { spriteImage = spriteImage3; }
        else if (backsprite == 4)
        { spriteImage = spriteImage4; }
        else
        { spriteImage = spriteImage1; }

    }

    // Update is called once per frame
    void Update()
    {
        // Escape on the game-over screen does the same bookkeeping as the Next button in
        // DoMyWindow2, but without the interstitial ad.
        if (Input.GetKeyDown(KeyCode.Escape) && (game_over == true))
        {
            // A score below -5 is the win case. Only a win adds 50 progress and bumps the award7
            // counter.
            if (point < -5)
            {
                background_change.progress += 50;
                background_change.win++;
                background_change.award7_count++;
            }
            else
            {
                background_change.lose++;
            }

            // Each award check runs only while its award is still 0. The win and lose counters are
            // updated first, so any check that reads them sees this game's result.
            if (background_change.award1 == 0)
            {
                award1_check();
            }
            if (background_change.award2 == 0)
            {
                background_change.award2_check();
            }
            if (background_change.award3 == 0)
            {
                background_change.award3_check();
            }
            if (background_change.award4 == 0)
            {
                background_change.award4_check();
            }
            // award6 is checked only after a win.
            if ((background_change.award6 == 0)&&(point<-5))
            {
                background_change.award6_check();
            }
            if (background_change.award7 == 0)
            {
                background_change.award7_check();
            }
            if (background_change.award8 == 0)
            {
                background_change.award8_check();
            }
            if (background_change.award9 == 0)
            {
                background_change.award9_check();
            }
            if (background_change.award10 == 0)
            {
                background_change.award10_check();
            }



            // If an award was found or the level changed, only game_over is cleared and this scene
            // stays up. Otherwise the save is zeroed and scene 1 is loaded.
            background_change.award_check();
            if (background_change.award_find == false)
            {
                background_change.level_change_check();
                if (background_change.level_changed== false)
                {
                    save.on_zero();
                    Application.LoadLevel(1);
                }
                else
                {
                    game_over = false;
                }
            }
            else
            {
                game_over = false;
            }
            
            

        }

        // Re-read every frame so a background change during play takes effect. Unlike Start there
        // is no fallback here, so an unknown value keeps the previous spriteImage.
        backsprite = background_change.background_card;

        if (backsprite == 1)
        { spriteImage = spriteImage1; }
        else if (backsprite == 3)
        { spriteImage = spriteImage2; }
        else if (backsprite == 2)
        { spriteImage = spriteImage3; }
        else if (backsprite == 4)
        { spriteImage = spriteImage4; }



        // The 'd' and 'c' objects swap roles. At point <= 0 the 'd' object draws spriteImage on
        // top (sortingOrder 1) and the 'c' object shows its default sprite underneath; for point >
        // 0 it is the reverse. An object whose name starts with any other letter is left
        // unchanged.
        if (point <= 0)
        {
            if (gameObject.name[0] == 'd')
            {
                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1;
                GetComponent<SpriteRenderer>().sprite = spriteImage;
            }
            else if (gameObject.name[0] == 'c')
            {
                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
                GetComponent<SpriteRenderer>().sprite = defaultsprite;
            }
        }
        else
        {
            if (gameObject.name[0] == 'd')
            {
                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
                GetComponent<SpriteRenderer>().sprite = defaultsprite;
            }
            else if (gameObject.name[0] == 'c')
            {
                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1;
                GetComponent<SpriteRenderer>().sprite = spriteImage;
            }
        }

        // At 0 both objects sit at the base position. A negative score offsets only the 'd' object
        // and a positive one offsets only the 'c' object, using the same six offsets chosen by
        // magnitude. Meanwhile the other object returns to the base position.
        if (point == 0)
        {
            gameObject.transform.position = new Vector3(pos_x, pos_y, 0);
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else if (point < 0)
        {
            // Below -6 no branch matches, so the 'd' object keeps the position it had on the last
            // frame.
            if (gameObject.name[0] == 'd')
            {
                if (point == -1)
                {
                    gameObject.transform.position = new Vector3(pos_x - 0.1f, pos_y - 0.1f, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 45f);
                }
                else if (point == -2)
                {
                    gameObject.transform.position = new Vector3(pos_x, pos_y - 0.35f, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else if (point == -3)
                {
                    gameObject.transform.position = new Vector3(pos_x - 0.43f, pos_y, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else if (point == -4)
                {
                    gameObject.transform.position = new Vector3(pos_x, pos_y - 0.73f, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else if (point == -5)
                {
                    gameObject.transform.position = new Vector3(pos_x - 0.3f, pos_y - 0.7f, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 45f);
                }
                else if (point == -6)
                {
                    gameObject.transform.position = new Vector3(pos_x, pos_y - 1.1f, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
            }
            else
            {
                gameObject.transform.position = new Vector3(pos_x, pos_y, 0);
                gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);

            }
        }
        else if (point > 0)
        {
            // Above 6 no branch matches, so the 'c' object keeps the position it had on the last
            // frame.
            if (gameObject.name[0] == 'c')
            {
                if (point == 1)
                {
                    gameObject.transform.position = new Vector3(pos_x - 0.1f, pos_y - 0.1f, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 45f);
                }
                else if (point == 2)
                {
                    gameObject.transform.position = new Vector3(pos_x, pos_y - 0.35f, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else if (point == 3)
                {
                    gameObject.transform.position = new Vector3(pos_x - 0.43f, pos_y, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else if (point == 4)
                {
                    gameObject.transform.position = new Vector3(pos_x, pos_y - 0.73f, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else if (point == 5)
                {
                    gameObject.transform.position = new Vector3(pos_x - 0.3f, pos_y - 0.7f, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 45f);
                }
                else if (point == 6)
                {
                    gameObject.transform.position = new Vector3(pos_x, pos_y - 1.1f, 0);
                    gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
            }
            else
            {
                gameObject.transform.position = new Vector3(pos_x, pos_y, 0);
                gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }



        // A sound value of 0 means audio on. Any other value sets this object's AudioSource volume
        // to 0 every frame.
        if (background_change.sound == 0)
        { GetComponent<AudioSource>().volume = 1f; }
        else
        { GetComponent<AudioSource>().volume = 0; }
    }



    void OnGUI()
    {
        // Re-read on each GUI pass and swapped in portrait, so the layout always uses the
        // landscape size.
        SW = Screen.width;
        SH = Screen.height;

        if (SW < SH)
        {
            SH = Screen.width;
            SW = Screen.height;
        }


        // Window layout in integer pixels. For 1920x1080 this gives x1 = 7680/13 = 590, y1 =
        // 18360/73 = 251, x2 = 147 and y2 = 133, which makes a 735 by 532 window at (590, 251).
        callbox_x1 = 4 * SW / 13;
        callbox_y1 = 17 * SH / 73;
        callbox_x2 = 1 * SW / 13;
        callbox_y2 = 9 * SH / 73;

        if (gui_on)
        {
            // window_on on Card_suffling is raised while the result window is open, and lowered
            // again by its OK button.
            card_suffling.window_on = true;
            GUI.skin = Menuskin;
            // GUI.skin is Menuskin at this point, so this replaces Menuskin's window style with
            // the window style from card_suffling's skin.
            GUI.skin.window = card_suffling.Menuskin.window;

            Rect windowRect = new Rect(callbox_x1, callbox_y1, callbox_x2 * 5, callbox_y2 * 4);
            windowRect = GUI.Window(1, windowRect, DoMyWindow, "");


        }

        if (game_over == true)
        {
            // Full-screen overlay covering SW by SH.
            GUI.skin = Menuskin2; Rect windowRect = new Rect(0, 0, SW, SH); windowRect = GUI.Window(1, windowRect, DoMyWindow2, "");
        }
    }

    void DoMyWindow(int windowID)
    {
        // Plays the clap if team 2 reached the top bid, otherwise the aah clip, e.g. a bid of 16
        // with 18 points gives the clap. The flag limits this to once per opening of the window.
        if ((sound_play_temp == 0) && (card_suffling.max_call <= play.team_2_point))
        {
            GetComponent<AudioSource>().clip = clap;
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = false;
            sound_play_temp = 1;

        }
        else if ((sound_play_temp == 0) && (card_suffling.max_call > play.team_2_point))
        {
            GetComponent<AudioSource>().clip = aah;
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = false;
            sound_play_temp = 1;
        }
        GUI.skin = Menuskin;
        // Font size follows the larger screen side, so a width of 1920 gives 63.
        GUI.skin.label.fontSize = (int)(SW * 0.033f);


        // Only callers 2 and 4 get a bidder line; any other top_caller leaves that row blank.
        // Label y values are fractions of callbox_y1, e.g. 0.30 × 251 is about 75 for the bid row.
        if (card_suffling.top_caller == 2)
        { GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 5, callbox_y2), "Top Bidder: " + background_change.player_2_name); }
        else if (card_suffling.top_caller == 4)
        { GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 5, callbox_y2), "Top Bidder: " + background_change.player_4_name); }

        GUI.Label(new Rect(0, callbox_y1 * 0.30f, callbox_x2 * 5, callbox_y2), "Top Bid: " + card_suffling.max_call);
        GUI.Label(new Rect(0, callbox_y1 * 0.55f, callbox_x2 * 5, callbox_y2), "Points gain: " + play.team_2_point);
        GUI.Label(new Rect(0, callbox_y1 * 0.80f, callbox_x2 * 5, callbox_y2), "Opponent gain: " + play.team_1_point);
        if (play.team_2_point >= 28)
        {
            GUI.Label(new Rect(0, callbox_y1 * 1.05f, callbox_x2 * 5, callbox_y2), "Full Board");
        }




        // As with the window style, this puts card_suffling's button style into Menuskin before
        // resizing its font.
        GUI.skin.button = card_suffling.Menuskin.button;
        GUI.skin.button.fontSize = (int)(SW * 0.033f);
        if (GUI.Button(new Rect(callbox_x1 * 0.355f, callbox_y1 * 1.50f, callbox_x2 *2, callbox_y2*0.8f), "OK"))
        {
            
            gui_on = false;
            card_suffling.window_on = false;

            // A full board of 28 or more points adds one to point on both controllers referenced
            // from Play, whichever instance's window was clicked.
            if (play.team_2_point >= 28)
            { play.point_t2_control.point++;
              play.point_t2_control2.point++;
            }



            // The end test reads this instance's point, which already includes the increment above
            // if this instance is one of the two. Scores of 6 and up or -6 and below end the game;
            // anything else deals a new round.
            if (point > 5 || point < -5)
            {
                game_over = true;
            }
            else
            {
                card_suffling.begin_again();
            }





            // Reset so the next window, including the game-over one, can play its sound.
            sound_play_temp = 0;
        }

        


    }

    void DoMyWindow2(int windowID)
    {
        GUI.skin = Menuskin2;

       

        // Sizes here use SH, the smaller side, so 1080 gives a 216-pixel title.
        GUI.skin.label.fontSize = (int)(SH * 0.2f);
        GUI.Label(new Rect(0, SH * 0.1f, SW, SH * 0.2f), "Game Over");

        // Same win test as elsewhere: below -5 shows Winner with the win clip, and anything else
        // shows Loser with the lose clip.
        if (point < -5)
        {
            if (sound_play_temp == 0)
            {
                GetComponent<AudioSource>().clip = win;
                GetComponent<AudioSource>().Play();
                GetComponent<AudioSource>().loop = false;
            }
            sound_play_temp = 1;
            GUI.Label(new Rect(0, SH * 0.3f, SW, SH * 0.2f), "Winner");
        }
        else
        {
            if (sound_play_temp == 0)
            {
                GetComponent<AudioSource>().clip = lose;
                GetComponent<AudioSource>().Play();
                GetComponent<AudioSource>().loop = false;
            }
            sound_play_temp = 1;
            GUI.Label(new Rect(0, SH * 0.3f, SW, SH * 0.2f), "Loser");
        }


        
        GUI.skin.button.fontSize = (int)(SH * 0.1f);
        if (GUI.Button(new Rect(SW * 0.4f, SH * 0.7f, SW * 0.2f, SH * 0.2f), "Next"))
        {
            // Shows an interstitial through AdMenu and then records the result. The rest matches
            // the Escape path in Update.
            AdMenu.Instance.ShowInterstitial();
            if (point < -5)
            {
                background_change.progress += 50;
                background_change.win++;
                background_change.award7_count++;
            }
            else
            {
                background_change.lose++;
            }
            if (background_change.award1 == 0)
            {
                award1_check();
            }
            if (background_change.award2 == 0)
            {
                background_change.award2_check();
            }
            if (background_change.award3 == 0)
            {
                background_change.award3_check();
            }
            if (background_change.award4 == 0)
            {
                background_change.award4_check();
            }
            if ((background_change.award6 == 0) && (point < -5))
            {
                background_change.award6_check();
            }
            if (background_change.award7 == 0)
            {
                background_change.award7_check();
            }
            if (background_change.award8 == 0)
            {
                background_change.award8_check();
            }
            if (background_change.award9 == 0)
            {
                background_change.award9_check();
            }
            if (background_change.award10 == 0)
            {
                background_change.award10_check();
            }


            background_change.award_check();
            if (background_change.award_find == false)
            {
                background_change.level_change_check();

                if (background_change.level_changed == false)
                {
                    save.on_zero();
                    Application.LoadLevel(1);
                }
                else
                {
                    game_over = false;
                }
            }
            else
            {
                game_over = false;
            }
        }
        // These buttons show only the styles taken from Background_change. They raise its
        // leaderboard and achivement flags.
        if (GUI.Button(new Rect(SW * 0.1f, SH * 0.7f, SW * 0.2f, SH * 0.2f), "", background_change.gui_lboard))
        {
            background_change.leaderboard = true;
        }
        if (GUI.Button(new Rect(SW * 0.7f, SH * 0.7f, SW * 0.2f, SH * 0.2f), "", background_change.gui_aments))
        {
            background_change.achivement = true;
        }

    }



    /// <summary>
    /// award1 is decided here rather than on Background_change. It is set to 1 on a win while it is
    /// still 0.
    /// </summary>
    void award1_check()
    {
        if (point < -5)
        {
            background_change.award1 = 1;
        }
    }
}
