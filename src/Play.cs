/*
 * Runs the card game turn by turn, once per frame. Update reads shared counters to decide whose
 * turn it is, lets computer players move on a 0.3-second countdown, and once a trick is complete
 * calls the card-value and high-card methods. It then sweeps the trick's cards to the winner and,
 * after eight tricks, changes the scoreboards. Each card is a child sprite whose
 * SpriteRenderer.sortingOrder records which hand holds it, or its slot among the played cards.
 * There are two modes: a four-player round (game_on), and a single-play round (single_play_on)
 * where only players 1, 2 and 4 play and any trick not won by player 1 cancels the round.
 */
using UnityEngine;

public partial class Play : MonoBehaviour {
    /// <summary>
    /// Start replaces these with components found by scene object name, so values assigned in the
    /// inspector do not last.
    /// </summary>
    public Card_suffling card_suffling;
    public Tram_control tram_control;
    public Point_card_control point_card_control;
    public Point_t2_control point_t2_control;
    public Point_card_control point_card_control2;
    public Point_t2_control point_t2_control2;
    public Background_change background_change;


    public GUISkin Menuskin;

    int SW, SH;
    /// <summary>
    /// Countdown shared by player_2 and player_2_single and reset to 0.3 after each of their moves.
    /// It counts down with Time.deltaTime, so it stops while Time.timeScale is 0.
    /// </summary>
    public float seconds = 0.3f;

    public AudioClip no_no_no;
    public AudioClip hit;
    public AudioClip click;
    public AudioClip grab;

    public bool cancle_game = false;
    /// <summary>
    /// Seat whose turn it is, from 1 to 4. no_of_play counts cards played in the current trick, and
    /// how_many_times counts finished tricks.
    /// </summary>
    public int current_player = 0;
    public int no_of_play = 0;
    public int how_many_times = 0;
    /// <summary>
    /// "0" means no card has been led in this trick. player_1 compares only the first character of
    /// this string with the first character of each card name in the hand.
    /// </summary>
    public string card_name = "0";

    /// <summary>
    /// "0" means that player has not played in the current trick. All four are reset after each
    /// trick.
    /// </summary>
    public string player_1_card = "0";
    public string player_2_card = "0";
    public string player_3_card = "0";
    public string player_4_card = "0";
    public int player_1_cardvalue = 0;
    public int player_2_cardvalue = 0;
    public int player_3_cardvalue = 0;
    public int player_4_cardvalue = 0;
    /// <summary>
    /// high_card_player picks where the trick's cards are moved in Update: 1 bottom, 2 right, 3
    /// top, 4 left.
    /// </summary>
    public string high_card = "0";
    public int high_card_player = 0;
    public int high_cardvalue = 0;
    public char tram = '0';



    public int callbox_x1=0;
    public int callbox_y1=0;
    public int callbox_x2=0;
    public int callbox_y2=0;
    /// <summary>
    /// Set by player_1 when the hand holds a card matching the led card's first character. pause is
    /// set and time freezes at the same moment.
    /// </summary>
    public bool illigal_move = false;
    /// <summary>
    /// When true, Update moves the finished trick to the winner, increments how_many_times and
    /// clears per-trick state in that frame. get_it_single does the same in single play.
    /// </summary>
    public bool get_it = false;
    public bool get_it_single = false;
    public bool play_again = true;

    /// <summary>
    /// pause and pause2 are cleared only by Escape in Update. Clearing one sets hold (hold2 for
    /// pause2) and brings Time.timeScale back to 1.
    /// </summary>
    public bool pause = false;
    public bool pause2 = false;
    public bool pause_player_2 = false;
    public bool pause_player_3 = false;
    public bool pause_player_4 = false;
    public bool hold = false;
    public bool hold2 = false;
    public bool show_tram_by_player_2 = false;
    public bool show_tram_by_player_3 = false;
    public bool show_tram_by_player_4 = false;

    public int team_1_point=0;
    public int team_2_point = 0;
    public bool team_2_have = false;

    public GUIStyle guistyle1;
    public GUIStyle gui_wrong;
    public GUIStyle gui_tram_other;

    public int sound_play_temp = 0;
    /// <summary>
    /// Set by check_t2_point only when team 2's first scoreboard is exactly 5.
    /// </summary>
    public bool check_t2 = false;
    /// <summary>
    /// Caches screen size once and looks up collaborators by object name. If any named object is
    /// missing, GetComponent on the null result throws and those references stay unset.
    /// </summary>
    void Start()
    {
        SW = Screen.width;
        SH = Screen.height;
        card_suffling = GameObject.Find("Play Card").GetComponent<Card_suffling>();
        tram_control = GameObject.Find("Tram Card").GetComponent<Tram_control>();
        point_card_control = GameObject.Find("h6").GetComponent<Point_card_control>();
        point_t2_control = GameObject.Find("c6").GetComponent<Point_t2_control>();
        point_card_control2 = GameObject.Find("s6").GetComponent<Point_card_control>();
        point_t2_control2 = GameObject.Find("d6").GetComponent<Point_t2_control>();
        background_change = GameObject.Find("Background").GetComponent<Background_change>();


    }

	/// <summary>
	/// The order of the blocks matters. Turn reset, moves, trick check, round scoring, trick
	/// collection and cancellation all run in sequence in one frame and read each other's counters.
	/// </summary>
	void Update () {

        // Escape only resumes and never pauses. Each flag is handled on its own, so one press can
        // clear both.
        if (Input.GetKeyDown("escape"))
        {
            if (pause == true)
            {
                pause = false;
                sound_play_temp = 0;
                hold = true;
                Time.timeScale = 1; card_suffling.window_on = false; card_suffling.Savekorchi = false;
            }
            if (pause2 == true)
            {
                pause2 = false;
                sound_play_temp = 0;
                hold2 = true;
                Time.timeScale = 1; card_suffling.window_on = false; card_suffling.Savekorchi = false;
            }
        }
        //-------SET THE CARD PLAY ORDER-------
        if (card_suffling.game_on == false && card_suffling.single_play_on == false)
        {
            // With no round running, the turn starts at the seat before first_player, wrapping 1
            // to 4. For example, first_player 3 gives current_player 2, and first_player 1 gives
            // 4.
            if (card_suffling.first_player == 1) { current_player = 4;}
            else { current_player = (card_suffling.first_player - 1); }

            how_many_times = 0;
            no_of_play = 0;
            card_name = "0";
        }

        
       if(card_suffling.single_play_on == false)
       {
       //--------PLAY LOOP FOR PLAYER 1,2,3,4-------
       if (current_player ==1 && card_suffling.game_on == true)
       {

           // Player 1 never moves automatically. Update only realigns the hand while waiting.
           card_suffling.allingment();
            
          //play card by yourself
       }
    
       // Each computer move raises no_of_play, so this stops after four cards. Each player method
       // moves at most once per countdown.
       if (card_suffling.game_on == true && no_of_play<4)
       {
           if (current_player == 2)
           {
               player_2(); //PLAYER 2 LOOP
              
           }
      
           else if (current_player == 3)
           {
               player_3(); //PLAYER 3 LOOP
              
           }
          
           else if (current_player == 4)
           {
               player_4(); //PLAYER 4 LOOP
              
           }
       }

      

        //--------CHECKING THE CARD AFTER PLAYING--------
        if (no_of_play > 3)
        {
            // With four cards out, this block runs every frame until get_it ends the trick and
            // resets no_of_play to 0.
            card_suffling.allingment();
            card_value_assaign();
            high_card_check();
            play_again = false;
        }

      

        //-----add point to the team------
        if (how_many_times>7)
        {
            // After eight tricks the round is scored. Setting game_on false makes the reset block
            // at the top zero how_many_times on the next frame, so scoring happens once.
            tram_control.show_tram = false;
            card_suffling.game_on = false;
               
            if (card_suffling.top_caller == 1 || card_suffling.top_caller == 3)
            {
                // award2_count rises only when player 1 called and team 1 took exactly max_call.
                if(card_suffling.top_caller == 1 && team_1_point==card_suffling.max_call)
                {
                    background_change.award2_count++;
                }
                // Calling team 1: reaching max_call adds 1 to both team 1 scoreboards, 1 more if
                // player 2 or 4 doubled and 2 more on re_double. Missing it subtracts the same
                // amounts. For example, a call of 20, 22 taken and player 2 doubled gives +2
                // points and progress +10.
                if (team_1_point >= card_suffling.max_call)
                {
                    point_card_control.point++;
                    point_card_control2.point++;
                   background_change.progress=background_change.progress+5;
                    if (card_suffling.player_2_double == true || card_suffling.player_4_double == true)
                    {
                        point_card_control.point++;
                        point_card_control2.point++;
                        background_change.progress = background_change.progress + 5;
                    }
                    if (card_suffling.re_double == true)
                    {
                        point_card_control.point = point_card_control.point + 2;
                        point_card_control2.point = point_card_control2.point + 2;
                        background_change.progress = background_change.progress +10;
                    }
                }
                else
                {
                    point_card_control.point--;
                    point_card_control2.point--;
                    if (card_suffling.player_2_double == true || card_suffling.player_4_double == true)
                    {
                        point_card_control.point--;
                        point_card_control2.point--;
                    }
                    if (card_suffling.re_double == true)
                    {
                        point_card_control.point = point_card_control.point - 2;
                        point_card_control2.point = point_card_control2.point - 2;
                    }
                }
               point_card_control.gui_on = true;
            }
            else if (card_suffling.top_caller == 2 || card_suffling.top_caller == 4)
            {
                // Calling team 2 uses the t2 scoreboards and checks doubles by players 1 or 3,
                // with no re_double term. Here progress rises by 5, or 10 if doubled, only when
                // team 2 misses the call.
                if (team_2_point >= card_suffling.max_call)
                {
                    point_t2_control.point++;
                    point_t2_control2.point++;
                    if (card_suffling.player_1_double == true || card_suffling.player_3_double == true)
                    {
                        point_t2_control.point++;
                        point_t2_control2.point++;
                    }
                }
              
                else
                {
                    point_t2_control.point--;
                    point_t2_control2.point--;
                    background_change.progress=background_change.progress+5;
                    if (card_suffling.player_1_double == true || card_suffling.player_3_double == true)
                    {
                        point_t2_control.point--;
                        point_t2_control2.point--;
                        background_change.progress = background_change.progress + 5;
                    }
                }

                point_t2_control.gui_on = true;
            }
           
        }
      
      //------POINT LOOP END-------

        //get_it if you get value to your team
        //change the current player and play again

        if (get_it == true)
        {
            // Played cards get sortingOrder 32 + 4*(how_many_times+1) + no_of_play, so trick 0
            // uses 36 to 39. The test therefore selects this trick's cards, skips 100, and sends
            // them to the winner's side. Names shorter than 4 characters mark card objects.
            UnityEngine.Transform[] allChildren = this.gameObject.GetComponentsInChildren<Transform>();
            int sortordering;
            foreach (Transform child in allChildren)
            {
                if (child.gameObject.name.Length < 4)
                {
                    sortordering = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
                    if (sortordering >= (32 + (4 * (how_many_times + 1))) && sortordering != 100)
                    {
                        if (high_card_player == 1 ){child.gameObject.transform.position = new Vector3(1.7f, -4, 0); }
                        else if (high_card_player == 2) { child.gameObject.transform.position = new Vector3(6, 0, 0); }
                        else if (high_card_player == 3) { child.gameObject.transform.position = new Vector3(1.7f, 4, 0); }
                        else if (high_card_player == 4) { child.gameObject.transform.position = new Vector3(-6.6f, 0, 0); }
                        
                    }
                }
            }


                GetComponent<AudioSource>().clip = grab;
                GetComponent<AudioSource>().Play();
                GetComponent<AudioSource>().loop = false;
               
                get_it = false;
                play_again = true;
                // how_many_times goes up before current_point runs, so the next trick's sorting
                // orders start 4 higher, for example 40 to 43 for trick 1.
                how_many_times++;
                current_point();
                no_of_play = 0;
                card_name = "0";
                player_1_card = "0";
                player_2_card = "0";
                player_3_card = "0";
                player_4_card = "0";
               
                // Offers the skip once, only while tricks remain. For a team 1 call of 20, it is
                // set when team 1 has 20 and team 2 has any points with trump shown, when team 2
                // has more than 8 (28 - 20) with trump shown, or when team 2 has more than 12.
                if (card_suffling.SkipButton == 0 && how_many_times < 8)
                {
                    if (card_suffling.top_caller == 1 || card_suffling.top_caller == 3)
                    {
                        if (team_1_point >= card_suffling.max_call && team_2_point > 0 && tram_control.show_tram == true){card_suffling.SkipButton = 1;}
                        else if (team_2_point > 28 - card_suffling.max_call && tram_control.show_tram == true){card_suffling.SkipButton = 1;}
                        else if (team_2_point > 12 ) { card_suffling.SkipButton = 1; }

                    }
                    else if (card_suffling.top_caller == 2 || card_suffling.top_caller == 4)
                    {
                        if (team_2_point >= card_suffling.max_call && team_1_point > 0 && tram_control.show_tram == true){card_suffling.SkipButton = 1;}
                        else if (team_1_point > 28 - card_suffling.max_call && tram_control.show_tram == true){card_suffling.SkipButton = 1;}
                        else if (team_1_point > 12  ) { card_suffling.SkipButton = 1; }
                        
                    }
                }
            
        }}
       else if (card_suffling.single_play_on == true)
        {
            
            //--------PLAY LOOP FOR PLAYER 1,2,3,4-------
            if (current_player == 1)
            {

                // Single play has three players. player_2_single jumps from seat 2 to seat 4, so
                // seat 3 never plays and a trick holds three cards.
                card_suffling.allingment();

                //play card by yourself
            }

            if (no_of_play < 3)
            {
                if (current_player == 2)
                {
                    player_2_single(); //PLAYER 2 LOOP
                }

                else if (current_player == 4)
                {
                    player_4_single(); //PLAYER 4 LOOP
                }
            }

            

            //--------CHECKING THE CARD AFTER PLAYING--------
            if (no_of_play > 2)
            {
                // Three cards end a single-play trick. The block repeats each frame until
                // get_it_single resets no_of_play.
                card_suffling.allingment();
                card_value_assaign_single();
                high_card_check_single();
                play_again = false;
            }

            //get_it if you get value to your team
            //change the current player and play again

            if (get_it_single == true)
            {
                // Same sweep as the four-player branch. Player 4's spot here is x = -6, not -6.6.
                UnityEngine.Transform[] allChildren = this.gameObject.GetComponentsInChildren<Transform>();
                int sortordering;
                foreach (Transform child in allChildren)
                {
                    if (child.gameObject.name.Length < 4)
                    {
                        sortordering = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
                        if (sortordering >= (32 + (4 * (how_many_times + 1))) && sortordering != 100)
                        {
                            if (high_card_player == 1) { child.gameObject.transform.position = new Vector3(1.7f, -4, 0); }
                            else if (high_card_player == 2) { child.gameObject.transform.position = new Vector3(6, 0, 0); }
                            else if (high_card_player == 4) { child.gameObject.transform.position = new Vector3(-6, 0, 0); }
                            
                        }
                    }
                }
              
               

                GetComponent<AudioSource>().clip = grab;
                GetComponent<AudioSource>().Play();
                GetComponent<AudioSource>().loop = false;

                get_it_single = false;
                play_again = true;
                how_many_times++;
                current_point_single();
                no_of_play = 0;
                card_name = "0";
                player_1_card = "0";
                player_2_card = "0";
                player_3_card = "0";
                player_4_card = "0";

                // Any trick won by someone other than player 1 cancels the round. The penalty
                // block below runs later in this same frame.
                if (high_card_player != 1) { cancle_game = true; team_2_have = true; }
            }
            //game over
            if (how_many_times > 7 && cancle_game == false)
            {
                // Eight tricks without a cancel: +3 on both team 1 scoreboards, progress +15 and
                // one award9_count. Clearing single_play_on stops this from repeating.
                tram_control.show_tram = false;
                card_suffling.single_play_on = false;
                point_card_control.point = point_card_control.point + 3;
                point_card_control2.point = point_card_control2.point + 3;
                background_change.progress = background_change.progress + 15;

                point_card_control.gui_on_single = true;
                background_change.award9_count++;
                //------POINT LOOP END-------
                 } 
        }
  
            // Sits outside both mode branches, so it applies whenever a cancel is pending. It
            // subtracts 3 from both team 1 scoreboards and clears the flag so the penalty is taken
            // once.
            if (cancle_game == true)
            {
                
                card_suffling.single_play_on = false;
                point_card_control.point = point_card_control.point - 3;
                point_card_control2.point = point_card_control2.point - 3;
                point_card_control.gui_on_single = true;
                cancle_game = false;
                
            }
     

        //----------PLAY OTHER TIMES END-----------

    }

    //--------PLAY OTHER TIMES-----------
    //first player is me ,player_1 start the game : no_of_play->means how many card played
   
    void check_t2_point()
    {
        // Checks only equality, so a score that skips past 5 never sets check_t2.
        if (point_t2_control.point == 5)
        {
            check_t2 = true;
        }
    }


    //PLAYER_1 CHECK WRONG MOVE
    public void player_1()
    {
        // Player 1's hand is sortingOrder 0–3 or 16–19. The first card whose name starts with the
        // same character as card_name marks the move illegal and freezes time. Escape in Update is
        // what resumes.
        illigal_move = false;
            UnityEngine.Transform[] allChildren = this.gameObject.GetComponentsInChildren<Transform>();

            int sortordering;

            foreach (Transform child in allChildren)
            {

                if (child.gameObject.name.Length < 4)
                {
                    sortordering = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;

                    if (sortordering < 4 || (sortordering >= 16 && sortordering < 20))
                    {
                        if (child.gameObject.name[0] == card_name[0])
                        {
                            illigal_move = true;
                            pause = true;
                            Time.timeScale = 0;

                            break;
                        }
                    }
                }

            }

        
    }

    void player_2()
    {
        

        // Waits until the countdown reaches zero, so a computer card appears at most once per 0.3
        // seconds of game time.
        seconds -= 1.0F * Time.deltaTime;
        

        if (seconds <= 0)
        {
            seconds = 0.3F;
           
            // Player 2's hand is sortingOrder 4–7 or 20–23. i ends as the index of the last
            // collected card, or -1 if none, and the array holds at most 8 names.
            int sortordering=0;

            int i = -1;
            string[] aal_card = new string [8];
            UnityEngine.Transform[] allChildren = this.gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.gameObject.name.Length < 4)
                {
                    sortordering = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
                    if (sortordering >= 4 && sortordering < 8 || (sortordering >= 20 && sortordering < 24))
                    {
                        i++;
                        aal_card[i] = child.gameObject.name;
                    }
                }
            }

            // player_2_on receives the names and last index. The loop after it then looks for
            // player_2_card by name, so a card is played only if a child has that exact name.
            player_2_on(aal_card,i);
            foreach (Transform child in allChildren)
            {
                if (child.gameObject.name == player_2_card)
                {
                    // For example, the third card (no_of_play 2) of trick 1 gets 2 + 8 + 32 = 42.
                    // This lifts it above every hand order and lets the collection sweep in Update
                    // find it.
                    child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = no_of_play + 4 * (how_many_times + 1) + 32;
                     card_suffling.allingment();
                    child.gameObject.transform.position = new Vector3(1.1f, 0f, 0f);
                    GetComponent<AudioSource>().clip = click;
                   GetComponent<AudioSource>().Play();
                    GetComponent<AudioSource>().loop = false;
     
                    // Passes the turn to seat 3 and counts the card, which the four-card check in
                    // Update depends on.
                    current_player++;
                    no_of_play++;
                    
                    //PLAYER 2 CARD PLAY PART

                    if (card_suffling.start_game)
                    {
                        card_suffling.save.on_quit_click();
                    }
                    else { card_suffling.save.on_zero(); }
                    
                    // Only the first child with the chosen name is played.
                    break;
                }
            }


         
        }


    }
    void player_2_single()
    {

        seconds -= 1.0f * Time.deltaTime;


        if (seconds <= 0)
        {
            seconds = 0.3F;

            int sortordering = 0;

            int i = -1;
            string[] aal_card = new string[8];
            UnityEngine.Transform[] allChildren = this.gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.gameObject.name.Length < 4)
                {
                    sortordering = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
                    if (sortordering >= 4 && sortordering < 8 || (sortordering >= 20 && sortordering < 24))
                    {
                        i++;
                        aal_card[i] = child.gameObject.name;
                    }
                }
            }

            // With a single card left (i == 0) it is played directly, without calling
            // player_2_on_single.
            if (i == 0) { player_2_card = aal_card[i]; }
            else
                player_2_on_single(aal_card, i);
            foreach (Transform child in allChildren)
            {
                if (child.gameObject.name == player_2_card)
                {
                    child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = no_of_play + 4 * (how_many_times + 1) + 32;
                     card_suffling.allingment();
                    child.gameObject.transform.position = new Vector3(1.1f, 0f, 0f);
                    GetComponent<AudioSource>().clip = click;
                    GetComponent<AudioSource>().Play();
                    GetComponent<AudioSource>().loop = false;
              
                    // Skips seat 3, which has no part in single play, so the turn goes from 2 to
                    // 4.
                    current_player=current_player+2;
                    
                    no_of_play++;
                     
                    //PLAYER 2 CARD PLAY PART

                    if (card_suffling.start_game)
                    {
                        card_suffling.save.on_quit_click();
                    }
                    else { card_suffling.save.on_zero(); }
                    
                    break;
                }
            }


         
        }

    }
}
