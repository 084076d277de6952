/*
 * Handles one card: each frame it picks which of two sprites the card shows, based on its sorting
 * order and on the deck and background choices in Background_change, and it mutes or unmutes its
 * AudioSource. A click is handled only while time runs and SkipButton isn't 2. Such a click can
 * raise Play's replay flags once enough cards are down. Otherwise it tries to play this card for
 * player 1: it checks the tram state on Tram_control and the lead card name on Play, then moves
 * the card to the table, raises its sorting order and advances the turn. Every click that passes
 * the time check ends by asking the save object to store or reset state.
 */
using UnityEngine;

public class Control : MonoBehaviour
{   public Play play;
    public Card_suffling card_suffling;
    public Tram_control tram_control;
    public Background_change background_change;
   
    /// <summary>
    /// Clip played once each time this card is put on the table.
    /// </summary>
    public AudioClip click;
    /// <summary>
    /// defaultsprite shows when the sorting order is in the ranges tested in Update. defaultsprite2
    /// keeps the renderer's sprite from Start so it can come back when card_deck_choice is not 2, 3
    /// or 4.
    /// </summary>
    public Sprite defaultsprite;
    public Sprite defaultsprite2;
    public Sprite card_deck2;
    public Sprite card_deck3;
    public Sprite card_deck4;
    /// <summary>
    /// Copy of Background_change.background_card, refreshed every frame; it decides which of
    /// spriteImage1 to spriteImage4 becomes spriteImage.
    /// </summary>
    public int backsprite;

   
	/// <summary>
	/// Sprite shown outside those sorting ranges. The mapping is not in number order: 1 gives
	/// spriteImage1, 2 gives spriteImage3, 3 gives spriteImage2, 4 gives spriteImage4.
	/// </summary>
	public Sprite spriteImage;
    public Sprite spriteImage1;
    public Sprite spriteImage2;
    public Sprite spriteImage3;
    public Sprite spriteImage4;
 

    void Start()
    {  card_suffling = GameObject.Find("Play Card").GetComponent<Card_suffling>();
        play = GameObject.Find("Play Card").GetComponent<Play>();
        tram_control = GameObject.Find("Tram Card").GetComponent<Tram_control>();
        background_change = GameObject.Find("Background").GetComponent<Background_change>();
        backsprite = background_change.background_card;
        // Here any value other than 1 to 4, such as 0, falls back to spriteImage1. Update has no
        // such fallback and keeps the last pick.
        if (backsprite == 1)
        {
            spriteImage = spriteImage1;
        }
        else if (backsprite == 3)
        {
            spriteImage = spriteImage2;
        }
        else if (backsprite == 2)
        {
            spriteImage = spriteImage3;
        }
        else if (backsprite == 4)
        {
            spriteImage = spriteImage4;
        }
        else
        {
            spriteImage = spriteImage1;
        }
        
        // Read before the renderer is switched at the end of Start, so it holds the card's own
        // sprite from the scene.
        defaultsprite2 = GetComponent<SpriteRenderer>().sprite;
        if (background_change.card_deck_choice == 2)
        {
            defaultsprite = card_deck2;
        }
        else if (background_change.card_deck_choice == 3)
        {
            defaultsprite = card_deck3;
        }
        else if (background_change.card_deck_choice == 4)
        {
            defaultsprite = card_deck4;
        }
        else
        {
            // Same sprite as defaultsprite2; after Start, Update takes it from defaultsprite2
            // instead.
            defaultsprite = GetComponent<SpriteRenderer>().sprite;
        }
        // The card shows spriteImage until the first Update applies the sorting-order rule.
        GetComponent<SpriteRenderer>().sprite = spriteImage;


    }

    // Update is called once per frame
    void Update()
    {   if (background_change.card_deck_choice == 2)
        {
            // The deck choice is read again each frame, so a change made during play shows at
            // once.
            defaultsprite = card_deck2;
        }
        else if (background_change.card_deck_choice == 3)
        {
            defaultsprite = card_deck3;
        }
        else if (background_change.card_deck_choice == 4)
        {
            defaultsprite = card_deck4;
        }
        else
        {
            defaultsprite = defaultsprite2;
        }
        // With a value outside 1 to 4, no branch runs and spriteImage keeps its previous sprite.
        backsprite = background_change.background_card;
        if (backsprite == 1)
        {
            spriteImage = spriteImage1;
        }
        else if (backsprite == 3)
        {
            spriteImage = spriteImage2;
        }
        else if (backsprite == 2)
        {
            spriteImage = spriteImage3;
        }
        else if (backsprite == 4)
        {
            spriteImage = spriteImage4;
        }
        // Orders below 4, 16 to 19, and above 31 show defaultsprite; 4 to 15 and 20 to 31 show
        // spriteImage. For example, order 2 or 17 shows defaultsprite, order 10 or 25 shows
        // spriteImage, and a card played with order 37 shows defaultsprite.
        if (GetComponent<SpriteRenderer>().sortingOrder > 31 || GetComponent<SpriteRenderer>().sortingOrder < 4 || (GetComponent<SpriteRenderer>().sortingOrder >= 16 && GetComponent<SpriteRenderer>().sortingOrder < 20))
        {   GetComponent<SpriteRenderer>().sprite = defaultsprite;
        }
        else
        {   GetComponent<SpriteRenderer>().sprite = spriteImage;
        }
        // A sound value of 0 gives full volume; any other value mutes this card's clip.
        if (background_change.sound == 0)
        {       GetComponent<AudioSource>().volume = 1;
        }
        else
        {       GetComponent<AudioSource>().volume = 0;
        }
    }
    void OnMouseDown()
    {

        // Clicks do nothing while Time.timeScale is 0 or while SkipButton is 2.
        if(Time.timeScale != 0 && card_suffling.SkipButton != 2)
        {
            // Clicking a card already on the table (order 32 or above) after more than three plays
            // raises the replay flags. The !play_again guard stops later clicks from raising them
            // again.
            if (!play.play_again && play.no_of_play > 3 && GetComponent<SpriteRenderer>().sortingOrder >= 32)
            {
                play.play_again = true;
                play.get_it = true;
                card_suffling.seconds_2 = 2;
            }
            // The single-play version needs only more than two plays and raises get_it_single. If
            // the block above has just fired, play_again is set and this one is skipped.
            if (!play.play_again && play.no_of_play > 2 && card_suffling.single_play_on == true && GetComponent<SpriteRenderer>().sortingOrder >= 32)
            {
                play.play_again = true;
                play.get_it_single = true;
                card_suffling.seconds_2 = 2;
            }
            // Only cards in the low ranges that Update shows with defaultsprite can be played. A
            // card on the table has order above 31, so it can't be played again.
            if (GetComponent<SpriteRenderer>().sortingOrder < 4 || (GetComponent<SpriteRenderer>().sortingOrder >= 16 && GetComponent<SpriteRenderer>().sortingOrder < 20))
              {

                //****************************************************** tram play on button
                if (card_suffling.game_on && play.current_player == 1 && play.no_of_play < 4 && tram_control.tram_show_by_you == true)
                {
                    if (gameObject.name[0] == 'c' && card_suffling.final_tram == 1)
                    {
                        tram_control.tram_show_by_you = false;

                    }
                    else if (gameObject.name[0] == 'd' && card_suffling.final_tram == 2)
                    {
                        tram_control.tram_show_by_you = false;

                    }
                    else if (gameObject.name[0] == 'h' && card_suffling.final_tram == 3)
                    {
                        tram_control.tram_show_by_you = false;

                    }
                    else if (gameObject.name[0] == 's' && card_suffling.final_tram == 4)
                    {
                        tram_control.tram_show_by_you = false;

                    }
                    else
                    {
                        play.Tramcard_exist_check();
                    }


                }

                // Tested after the block above, so a flag cleared there lets the card be played on
                // the same click. Only player 1 may play, and only while fewer than 4 cards of the
                // round are down.
                if (card_suffling.game_on && play.current_player == 1 && play.no_of_play < 4 && tram_control.tram_show_by_you == false)
                   {
                       // A card_name of "0" means no card leads yet. This card becomes the lead,
                       // and card_name is set only in this branch.
                       if (play.card_name == "0")
                       {
                           // The new order is above 31 and grows with each play. For example,
                           // no_of_play 1 and how_many_times 0 give 1 + 4 + 32 = 37; with
                           // how_many_times 2 it is 1 + 12 + 32 = 45.
                           GetComponent<SpriteRenderer>().sortingOrder = play.no_of_play + 4 * (play.how_many_times + 1) + 32;
                           gameObject.transform.position = new Vector3(0.6f, -0.45f, 0);
                           // Moving current_player on ends player 1's turn. This also keeps the
                           // single-play block below from playing on the same click.
                           play.current_player = play.current_player + 1;
                           play.no_of_play = play.no_of_play + 1;
                           play.card_name = gameObject.name;
                           play.player_1_card = gameObject.name;
                           play.illigal_move = false;
                           card_suffling.allingment();

                           GetComponent<AudioSource>().clip = click;
                           GetComponent<AudioSource>().Play();
                           GetComponent<AudioSource>().loop = false;
                       }
                       else if (play.card_name[0] == gameObject.name[0])
                       {
                           GetComponent<SpriteRenderer>().sortingOrder = play.no_of_play + 4 * (play.how_many_times + 1) + 32;
                           gameObject.transform.position = new Vector3(0.6f, -0.45f, 0);
                           play.current_player = play.current_player + 1;
                           play.no_of_play = play.no_of_play + 1;
                           play.player_1_card = gameObject.name;
                           play.illigal_move = false;
                           card_suffling.allingment();

                           GetComponent<AudioSource>().clip = click;
                           GetComponent<AudioSource>().Play();
                           GetComponent<AudioSource>().loop = false;
                       }
                       else
                       {
                           // Otherwise Play.player_1 decides through illigal_move; when that is
                           // set, the card stays in the hand.
                           play.player_1();
                           if (!play.illigal_move)
                           {
                               GetComponent<SpriteRenderer>().sortingOrder = play.no_of_play + 4 * (play.how_many_times + 1) + 32;
                               gameObject.transform.position = new Vector3(0.6f, -0.45f, 0);
                               play.current_player = play.current_player + 1;
                               play.no_of_play = play.no_of_play + 1;
                               play.player_1_card = gameObject.name;


                               card_suffling.allingment();

                               GetComponent<AudioSource>().clip = click;
                               GetComponent<AudioSource>().Play();
                               GetComponent<AudioSource>().loop = false;
                           }

                       }

                   }
                   // In single play, player 1 may lead with any card while no card leads, without
                   // the game_on, play-count and tram checks above.
                   if (card_suffling.single_play_on == true && play.current_player == 1 && play.card_name == "0")
                   {
                       GetComponent<SpriteRenderer>().sortingOrder = play.no_of_play + 4 * (play.how_many_times + 1) + 32;
                       gameObject.transform.position = new Vector3(0.6f, -0.45f, 0);
                       play.current_player = play.current_player + 1;
                       play.no_of_play = play.no_of_play + 1;
                       play.card_name = gameObject.name;
                       play.player_1_card = gameObject.name;


                       card_suffling.allingment();

                       GetComponent<AudioSource>().clip = click;
                       GetComponent<AudioSource>().Play();
                       GetComponent<AudioSource>().loop = false;
                   }
               }
               // This runs on every click that passes the time and skip check, whether or not a
               // card was played.
               if (card_suffling.start_game)
               {
                   card_suffling.save.on_quit_click();
               }
               else
               {
                   card_suffling.save.on_zero();
                }
               
           }
        
    }

    
   
    
}
