/*
 * Scores tricks and draws the in-game overlays for a four-seat trick-taking card game. Each card
 * is a short char sequence: index 0 is the suit letter (c, d, h or s), index 1 is the rank letter,
 * and index 2 separates the two ranks whose letter is '1'. The value methods turn the played cards
 * into comparable numbers, ranking trump above the suit in card_name[0] and that suit above
 * anything else. The high-card methods pick the largest value, and the point methods credit that
 * trick's card points to the winning seat's team; the *_single variants read only seats 1, 2 and
 * 4. OnGUI lays out a landscape screen, shows the turn prompt, score and top bidder, and opens a
 * window for each set pause flag while Time.timeScale is 0, with each window's OK button resuming
 * time and saving through card_suffling.save.
 */
using UnityEngine;

public partial class Play : MonoBehaviour
{
    /// <summary>
    /// Gives each of the four seats a comparable value from the card it played. A trump card scores
    /// 9 to 16, but only while tram_control.show_tram is true. Otherwise a card whose suit letter
    /// equals card_name[0] scores 1 to 8, and any other card scores 0. Within a band the order is
    /// j, 9, 1a, 10, k, q, 8, 7, so a trump 7 (9) still beats a card_name jack (8). Run this before
    /// high_card_check or high_card_check2, which only compare the stored values.
    /// </summary>
    private void card_value_assaign()
    {
        // Maps final_tram 1 to 4 onto the suit letters c, d, h, s. Any other number leaves tram
        // unchanged from its earlier value, and the trump test below then uses that older letter.
        if (card_suffling.final_tram == 1)
        {
            tram = 'c';
        }
        else if (card_suffling.final_tram == 2)
        {
            tram = 'd';
        }
        else if (card_suffling.final_tram == 3)
        {
            tram = 'h';
        }
        else if (card_suffling.final_tram == 4)
        {
            tram = 's';
        }
        // Both conditions must hold. While show_tram is false, a trump card is not ranked as trump
        // and falls through to the card_name test. There it scores 1 to 8 only if the trump suit
        // is also the card_name suit; otherwise it scores 0.
        if ((player_1_card[0] == tram) && (tram_control.show_tram))
        {
            if ((player_1_card[1]) == 'j')
            {
                player_1_cardvalue = 16;
            }
            else if (player_1_card[1] == '9')
            {
                player_1_cardvalue = 15;
            }
            else if ((player_1_card[1] == '1') && (player_1_card[2] == 'a'))
            {
                player_1_cardvalue = 14;
            }
            else if ((player_1_card[1] == '1') && (player_1_card[2] == '0'))
            {
                player_1_cardvalue = 13;
            }
            else if (player_1_card[1] == 'k')
            {
                player_1_cardvalue = 12;
            }
            else if (player_1_card[1] == 'q')
            {
                player_1_cardvalue = 11;
            }
            else if (player_1_card[1] == '8')
            {
                player_1_cardvalue = 10;
            }
            else if (player_1_card[1] == '7')
            {
                player_1_cardvalue = 9;
            }
        }
        else if (player_1_card[0] == card_name[0])
        {
            // This is the card_name suit band. It uses the same rank order as the trump band,
            // shifted down by 8, so this suit's jack is 8 and its 7 is 1.
            if ((player_1_card[1]) == 'j')
            {
                player_1_cardvalue = 8;
            }
            else if (player_1_card[1] == '9')
            {
                player_1_cardvalue = 7;
            }
            else if ((player_1_card[1] == '1') && (player_1_card[2] == 'a'))
            {
                player_1_cardvalue = 6;
            }
            else if ((player_1_card[1] == '1') && (player_1_card[2] == '0'))
            {
                player_1_cardvalue = 5;
            }
            else if (player_1_card[1] == 'k')
            {
                player_1_cardvalue = 4;
            }
            else if (player_1_card[1] == 'q')
            {
                player_1_cardvalue = 3;
            }
            else if (player_1_card[1] == '8')
            {
                player_1_cardvalue = 2;
            }
            else if (player_1_card[1] == '7')
            {
                player_1_cardvalue = 1;
            }
        }
        else
        {
            // A card of neither suit scores 0 and cannot beat any valued card. A recognised suit
            // with a rank letter outside the eight listed skips every branch and keeps the value
            // from the previous call.
            player_1_cardvalue = 0;
        }

        // Seats 2, 3 and 4 repeat the same two-band test on their own card and value fields.
        if ((player_2_card[0] == tram) && (tram_control.show_tram))
        {
            if ((player_2_card[1]) == 'j')
            {
                player_2_cardvalue = 16;
            }
            else if (player_2_card[1] == '9')
            {
                player_2_cardvalue = 15;
            }
            else if ((player_2_card[1] == '1') && (player_2_card[2] == 'a'))
            {
                player_2_cardvalue = 14;
            }
            else if ((player_2_card[1] == '1') && (player_2_card[2] == '0'))
            {
                player_2_cardvalue = 13;
            }
            else if (player_2_card[1] == 'k')
            {
                player_2_cardvalue = 12;
            }
            else if (player_2_card[1] == 'q')
            {
                player_2_cardvalue = 11;
            }
            else if (player_2_card[1] == '8')
            {
                player_2_cardvalue = 10;
            }
            else if (player_2_card[1] == '7')
            {
                player_2_cardvalue = 9;
            }
        }
        else if (player_2_card[0] == card_name[0])
        {
            if ((player_2_card[1]) == 'j')
            {
                player_2_cardvalue = 8;
            }
            else if (player_2_card[1] == '9')
            {
                player_2_cardvalue = 7;
            }
            else if ((player_2_card[1] == '1') && (player_2_card[2] == 'a'))
            {
                player_2_cardvalue = 6;
            }
            else if ((player_2_card[1] == '1') && (player_2_card[2] == '0'))
            {
                player_2_cardvalue = 5;
            }
            else if (player_2_card[1] == 'k')
            {
                player_2_cardvalue = 4;
            }
            else if (player_2_card[1] == 'q')
            {
                player_2_cardvalue = 3;
            }
            else if (player_2_card[1] == '8')
            {
                player_2_cardvalue = 2;
            }
            else if (player_2_card[1] == '7')
            {
                player_2_cardvalue = 1;
            }
        }
        else
        {
            player_2_cardvalue = 0;
        }

        if ((player_3_card[0] == tram) && (tram_control.show_tram))
        {
            if ((player_3_card[1]) == 'j')
            {
                player_3_cardvalue = 16;
            }
            else if (player_3_card[1] == '9')
            {
                player_3_cardvalue = 15;
            }
            else if ((player_3_card[1] == '1') && (player_3_card[2] == 'a'))
            {
                player_3_cardvalue = 14;
            }
            else if ((player_3_card[1] == '1') && (player_3_card[2] == '0'))
            {
                player_3_cardvalue = 13;
            }
            else if (player_3_card[1] == 'k')
            {
                player_3_cardvalue = 12;
            }
            else if (player_3_card[1] == 'q')
            {
                player_3_cardvalue = 11;
            }
            else if (player_3_card[1] == '8')
            {
                player_3_cardvalue = 10;
            }
            else if (player_3_card[1] == '7')
            {
                player_3_cardvalue = 9;
            }
        }
        else if (player_3_card[0] == card_name[0])
        {
            if ((player_3_card[1]) == 'j')
            {
                player_3_cardvalue = 8;
            }
            else if (player_3_card[1] == '9')
            {
                player_3_cardvalue = 7;
            }
            else if ((player_3_card[1] == '1') && (player_3_card[2] == 'a'))
            {
                player_3_cardvalue = 6;
            }
            else if ((player_3_card[1] == '1') && (player_3_card[2] == '0'))
            {
                player_3_cardvalue = 5;
            }
            else if (player_3_card[1] == 'k')
            {
                player_3_cardvalue = 4;
            }
            else if (player_3_card[1] == 'q')
            {
                player_3_cardvalue = 3;
            }
            else if (player_3_card[1] == '8')
            {
                player_3_cardvalue = 2;
            }
            else if (player_3_card[1] == '7')
            {
                player_3_cardvalue = 1;
            }
        }
        else
        {
            player_3_cardvalue = 0;
        }

        if ((player_4_card[0] == tram) && (tram_control.show_tram))
        {
            if ((player_4_card[1]) == 'j')
            {
                player_4_cardvalue = 16;
            }
            else if (player_4_card[1] == '9')
            {
                player_4_cardvalue = 15;
            }
            else if ((player_4_card[1] == '1') && (player_4_card[2] == 'a'))
            {
                player_4_cardvalue = 14;
            }
            else if ((player_4_card[1] == '1') && (player_4_card[2] == '0'))
            {
                player_4_cardvalue = 13;
            }
            else if (player_4_card[1] == 'k')
            {
                player_4_cardvalue = 12;
            }
            else if (player_4_card[1] == 'q')
            {
                player_4_cardvalue = 11;
            }
            else if (player_4_card[1] == '8')
            {
                player_4_cardvalue = 10;
            }
            else if (player_4_card[1] == '7')
            {
                player_4_cardvalue = 9;
            }
        }
        else if (player_4_card[0] == card_name[0])
        {
            if ((player_4_card[1]) == 'j')
            {
                player_4_cardvalue = 8;
            }
            else if (player_4_card[1] == '9')
            {
                player_4_cardvalue = 7;
            }
            else if ((player_4_card[1] == '1') && (player_4_card[2] == 'a'))
            {
                player_4_cardvalue = 6;
            }
            else if ((player_4_card[1] == '1') && (player_4_card[2] == '0'))
            {
                player_4_cardvalue = 5;
            }
            else if (player_4_card[1] == 'k')
            {
                player_4_cardvalue = 4;
            }
            else if (player_4_card[1] == 'q')
            {
                player_4_cardvalue = 3;
            }
            else if (player_4_card[1] == '8')
            {
                player_4_cardvalue = 2;
            }
            else if (player_4_card[1] == '7')
            {
                player_4_cardvalue = 1;
            }
        }
        else
        {
            player_4_cardvalue = 0;
        }
    }

    /// <summary>
    /// Values the cards of seats 1, 2 and 4 using the 1 to 8 band only. Trump is never consulted,
    /// and seat 3's value is left as it was. Seat 1's card is scored by rank alone whatever its
    /// suit, while seats 2 and 4 score 0 unless their suit letter equals card_name[0]. It pairs
    /// with high_card_check_single and current_point_single, which read the same three seats.
    /// </summary>
    private void card_value_assaign_single()
    {
        if ((player_1_card[1]) == 'j')
        {
            player_1_cardvalue = 8;
        }
        else if (player_1_card[1] == '9')
        {
            player_1_cardvalue = 7;
        }
        else if ((player_1_card[1] == '1') && (player_1_card[2] == 'a'))
        {
            player_1_cardvalue = 6;
        }
        else if ((player_1_card[1] == '1') && (player_1_card[2] == '0'))
        {
            player_1_cardvalue = 5;
        }
        else if (player_1_card[1] == 'k')
        {
            player_1_cardvalue = 4;
        }
        else if (player_1_card[1] == 'q')
        {
            player_1_cardvalue = 3;
        }
        else if (player_1_card[1] == '8')
        {
            player_1_cardvalue = 2;
        }
        else if (player_1_card[1] == '7')
        {
            player_1_cardvalue = 1;
        }
        else
        {
            // Any other rank letter gives seat 1 a value of 0.
            player_1_cardvalue = 0;
        }

        // A seat 2 card outside the card_name suit scores 0. If seat 1 also holds 0, seat 1 keeps
        // the trick in high_card_check_single, because ties stay with the earlier seat.
        if (player_2_card[0] == card_name[0])
        {
            if ((player_2_card[1]) == 'j')
            {
                player_2_cardvalue = 8;
            }
            else if (player_2_card[1] == '9')
            {
                player_2_cardvalue = 7;
            }
            else if ((player_2_card[1] == '1') && (player_2_card[2] == 'a'))
            {
                player_2_cardvalue = 6;
            }
            else if ((player_2_card[1] == '1') && (player_2_card[2] == '0'))
            {
                player_2_cardvalue = 5;
            }
            else if (player_2_card[1] == 'k')
            {
                player_2_cardvalue = 4;
            }
            else if (player_2_card[1] == 'q')
            {
                player_2_cardvalue = 3;
            }
            else if (player_2_card[1] == '8')
            {
                player_2_cardvalue = 2;
            }
            else if (player_2_card[1] == '7')
            {
                player_2_cardvalue = 1;
            }
        }
        else
        {
            player_2_cardvalue = 0;
        }

        // Seat 4 follows the same rule as seat 2, and seat 3 is skipped entirely.
        if (player_4_card[0] == card_name[0])
        {
            if ((player_4_card[1]) == 'j')
            {
                player_4_cardvalue = 8;
            }
            else if (player_4_card[1] == '9')
            {
                player_4_cardvalue = 7;
            }
            else if ((player_4_card[1] == '1') && (player_4_card[2] == 'a'))
            {
                player_4_cardvalue = 6;
            }
            else if ((player_4_card[1] == '1') && (player_4_card[2] == '0'))
            {
                player_4_cardvalue = 5;
            }
            else if (player_4_card[1] == 'k')
            {
                player_4_cardvalue = 4;
            }
            else if (player_4_card[1] == 'q')
            {
                player_4_cardvalue = 3;
            }
            else if (player_4_card[1] == '8')
            {
                player_4_cardvalue = 2;
            }
            else if (player_4_card[1] == '7')
            {
                player_4_cardvalue = 1;
            }
        }
        else
        {
            player_4_cardvalue = 0;
        }
    }

    ///////////////////////////////////////////////////

    //Determine high card

    private void high_card_check()
    {
        // Starts with seat 1 as the holder and compares seats 2, 3 and 4 in turn against the
        // running maximum with a strict greater-than. A tie therefore stays with the earlier seat,
        // and if every value is 0, seat 1 wins. Example: values 0, 8, 9, 3 make seat 3 the holder
        // with 9, and high_card takes seat 3's card.
        high_card_player = 1;
        high_card = player_1_card;
        high_cardvalue = player_1_cardvalue;

        if (player_2_cardvalue > high_cardvalue)
        {
            high_card_player = 2;
            high_card = player_2_card;
            high_cardvalue = player_2_cardvalue;
        }
        if (player_3_cardvalue > high_cardvalue)
        {
            high_card_player = 3;
            high_card = player_3_card;
            high_cardvalue = player_3_cardvalue;
        }
        if (player_4_cardvalue > high_cardvalue)
        {
            high_card_player = 4;
            high_card = player_4_card;
            high_cardvalue = player_4_cardvalue;
        }

        // Hands the turn to the trick winner. high_card_player is set to 1 to 4 just above, so
        // exactly one branch runs.
        if (high_card_player == 1)
        {
            current_player = 1;
        }
        else if (high_card_player == 2)
        {
            current_player = 2;
        }
        else if (high_card_player == 3)
        {
            current_player = 3;
        }
        else if (high_card_player == 4)
        {
            current_player = 4;
        }
    }

    private void high_card_check_single()
    {
        // Three-seat version over seats 1, 2 and 4, in which seat 3's stored value plays no part.
        // Ties stay with the earlier seat: values 3, 3, 5 give seat 4, and values 6, 6, 2 give
        // seat 1.
        high_card_player = 1;
        high_card = player_1_card;
        high_cardvalue = player_1_cardvalue;

        if (player_2_cardvalue > high_cardvalue)
        {
            high_card_player = 2;
            high_card = player_2_card;
            high_cardvalue = player_2_cardvalue;
        }

        if (player_4_cardvalue > high_cardvalue)
        {
            high_card_player = 4;
            high_card = player_4_card;
            high_cardvalue = player_4_cardvalue;
        }

        // Only a seat 1 win sets current_player here. When seat 2 or 4 wins, current_player keeps
        // whatever it held before the call.
        if (high_card_player == 1)
        {
            current_player = 1;
        }
    }
    /////////////////////

    private void high_card_check2()
    {
        // Same winner search as high_card_check over all four seats, but current_player is not
        // changed, so the leader is found without passing the turn.
        high_card_player = 1;
        high_card = player_1_card;
        high_cardvalue = player_1_cardvalue;

        if (player_2_cardvalue > high_cardvalue)
        {
            high_card_player = 2;
            high_card = player_2_card;
            high_cardvalue = player_2_cardvalue;
        }
        if (player_3_cardvalue > high_cardvalue)
        {
            high_card_player = 3;
            high_card = player_3_card;
            high_cardvalue = player_3_cardvalue;
        }
        if (player_4_cardvalue > high_cardvalue)
        {
            high_card_player = 4;
            high_card = player_4_card;
            high_cardvalue = player_4_cardvalue;
        }
    }
    //////////////////////////////

    //Total point
    //////////////////////////////////
    private void current_point()
    {
        // Adds up the card points of the four played cards: 3 for a j, 2 for a 9, 1 for any rank
        // letter '1' (both 1a and 10), and 0 for the rest, regardless of suit or trump. Example:
        // j, 9, 10, 7 gives 3 + 2 + 1 + 0 = 6.
        int temppoint = 0;
        if (player_1_card[1] == 'j')
        {
            temppoint = temppoint + 3;
        }
        else if (player_1_card[1] == '9')
        {
            temppoint = temppoint + 2;
        }
        else if (player_1_card[1] == '1')
        {
            temppoint = temppoint + 1;
        }

        if (player_2_card[1] == 'j')
        {
            temppoint = temppoint + 3;
        }
        else if (player_2_card[1] == '9')
        {
            temppoint = temppoint + 2;
        }
        else if (player_2_card[1] == '1')
        {
            temppoint = temppoint + 1;
        }

        if (player_3_card[1] == 'j')
        {
            temppoint = temppoint + 3;
        }
        else if (player_3_card[1] == '9')
        {
            temppoint = temppoint + 2;
        }
        else if (player_3_card[1] == '1')
        {
            temppoint = temppoint + 1;
        }

        if (player_4_card[1] == 'j')
        {
            temppoint = temppoint + 3;
        }
        else if (player_4_card[1] == '9')
        {
            temppoint = temppoint + 2;
        }
        else if (player_4_card[1] == '1')
        {
            temppoint = temppoint + 1;
        }



        // Seats 1 and 3 form team 1, and seats 2 and 4 form team 2. A high-card check must run
        // first to set high_card_player; a value outside 1 to 4 credits neither team.
        if ((high_card_player == 1) || (high_card_player == 3))
        {
            team_1_point = team_1_point + temppoint;
        }
        else if ((high_card_player == 2) || (high_card_player == 4))
        {
            team_2_point = team_2_point + temppoint;
        }

    }
    //////////////////////////////

    private void current_point_single()
    {
        // Same card points over seats 1, 2 and 4 only, so seat 3's card is not counted. Because
        // high_card_check_single never picks seat 3, team 1 is credited here only through seat 1.
        int temppoint = 0;
        if (player_1_card[1] == 'j')
        {
            temppoint = temppoint + 3;
        }
        else if (player_1_card[1] == '9')
        {
            temppoint = temppoint + 2;
        }
        else if (player_1_card[1] == '1')
        {
            temppoint = temppoint + 1;
        }

        if (player_2_card[1] == 'j')
        {
            temppoint = temppoint + 3;
        }
        else if (player_2_card[1] == '9')
        {
            temppoint = temppoint + 2;
        }
        else if (player_2_card[1] == '1')
        {
            temppoint = temppoint + 1;
        }

        if (player_4_card[1] == 'j')
        {
            temppoint = temppoint + 3;
        }
        else if (player_4_card[1] == '9')
        {
            temppoint = temppoint + 2;
        }
        else if (player_4_card[1] == '1')
        {
            temppoint = temppoint + 1;
        }



        if ((high_card_player == 1) || (high_card_player == 3))
        {
            team_1_point = team_1_point + temppoint;
        }
        else if ((high_card_player == 2) || (high_card_player == 4))
        {
            team_2_point = team_2_point + temppoint;
        }

    }
    ////////Show window/////////////
    private void OnGUI()
    {
        // Unity can call OnGUI several times per frame, once per GUI event, so every size below is
        // recomputed on each pass from the current screen.
        SW = Screen.width;
        SH = Screen.height;

        // Swaps the sizes so that SW is the longer side and SH the shorter, which keeps the layout
        // in landscape proportions on a portrait screen.
        if (SW < SH)
        {
            SH = Screen.width;
            SW = Screen.height;
        }

        // The skin is taken from card_suffling on every pass, and the labels and window functions
        // below draw with it.
        Menuskin = card_suffling.Menuskin;
        /////call box
        callbox_x1 = 4*SW / 13;
        // The call box is measured in thirteenths of the width and seventy-thirds of the height.
        // With SW 1300 and SH 730, callbox_x1 is 400, callbox_y1 is 170, callbox_x2 is 100 and
        // callbox_y2 is 90. The windows below then occupy a 500 by 360 rect at (400, 170).
        callbox_y1 = 17*SH / 73;
        callbox_x2 = SW / 13;
        callbox_y2 = 9*SH / 73;

        if (card_suffling.game_on || card_suffling.single_play_on)
        {
            // The turn prompt appears in both game modes while seat 1 holds the turn and
            // play_again is true. Its font size is 8/273 of SW, for example 40 at SW 1365.
            if ((current_player == 1)&&(play_again))
            {
                GUI.skin.label.fontSize = 8 * SW / 273;
                GUI.Label(new Rect(4.5f * SW / 10f, 6.5f * SH / 10f, SW / 6, SH / 10), "Your Turn");
            }
        }
        if (card_suffling.game_on)
        {
            GUI.skin = Menuskin;
            // The cast applies to 5.5 times SW before the division. At SW 1365 this gives 7507 /
            // 273, which is 27 under integer division.
            GUI.skin.label.fontSize =(int) (5.5f*SW) / 273;
            // Team 1 (seats 1 and 3) is shown as Our Point, and team 2 as Their Point.
            GUI.Label(new Rect(SW*.7f, SH*.01f, SW / 7.3f, SH / 10),
                "Our Point: " + team_1_point + "\n" +
                "Their Point: " + team_2_point);

            // top_caller picks whose name from background_change heads the bidder label, next to
            // card_suffling.max_call. A value outside 1 to 4 shows no bidder label.
            if(card_suffling.top_caller == 1)
            {
                GUI.Label(new Rect(SW*.15f, SH*.01f, SW / 7.3f, SH / 10),
                    "Top Bidder:\n" + background_change.player_1_name + " - " + card_suffling.max_call);
            }
            else if (card_suffling.top_caller == 2)
            {
                GUI.Label(new Rect(SW * .15f, SH * .01f, SW / 7.3f, SH / 10),
                    "Top Bidder:\n" + background_change.player_2_name + " - " + card_suffling.max_call);
            }
            else if (card_suffling.top_caller == 3)
            {
                GUI.Label(new Rect(SW * .15f, SH * .01f, SW / 7.3f, SH / 10),
                    "Top Bidder:\n" + background_change.player_3_name + " - " + card_suffling.max_call);
            }
            else if (card_suffling.top_caller == 4)
            {
                GUI.Label(new Rect(SW * .15f, SH * .01f, SW / 7.3f, SH / 10),
                    "Top Bidder:\n" + background_change.player_4_name + " - " + card_suffling.max_call);
            }
        }

        // A window opens only while both its pause flag is set and Time.timeScale is 0. Each
        // window here uses id 1 and a rect rebuilt from the call box on every pass, so the rect
        // returned by GUI.Window is not kept between passes.
        if (pause && (Time.timeScale == 0))
        {
            // window_on is raised on every pass while this window is shown, and the OK button
            // lowers it.
            card_suffling.window_on = true;
            GUI.skin = Menuskin;
            Rect MyWindowRect = new Rect(callbox_x1, callbox_y1, callbox_x2 * 5, callbox_y2 * 4);
            MyWindowRect = GUI.Window(1, MyWindowRect, DoMyWindow, "");
            // Savekorchi limits the save to once per opening. The first pass saves and sets the
            // flag, later passes skip the save, and the OK button clears the flag again.
            // start_game decides between on_quit_click and on_zero.
            if (!card_suffling.Savekorchi)
            {
                hold = true;
                if (card_suffling.start_game)
                {
                    card_suffling.save.on_quit_click();
                }
                else
                {
                    card_suffling.save.on_zero();
                }
                // hold is true only while the save call above runs.
                hold = false;
                card_suffling.Savekorchi = true;
            }
        }

        //Player 1 Special wrong window
        if (pause2 && (Time.timeScale == 0))
        {
            // Same window and save-once sequence as above, but driven by pause2 and drawn by
            // DoMyWindow2, with hold2 raised around its save.
            card_suffling.window_on = true;
            GUI.skin = Menuskin;
            Rect MyWindowRect = new Rect(callbox_x1, callbox_y1, callbox_x2 * 5, callbox_y2 * 4);
            MyWindowRect = GUI.Window(1, MyWindowRect, DoMyWindow2, "");
            if (!card_suffling.Savekorchi)
            {
                hold2 = true;
                if (card_suffling.start_game)
                {
                    card_suffling.save.on_quit_click();
                }
                else
                {
                    card_suffling.save.on_zero();
                }
                hold2 = false;
                card_suffling.Savekorchi = true;
            }
        }


        //Sangi Tram check
        if (pause_player_2 && (Time.timeScale == 0))
        {
            // The next three blocks handle seats 2, 3 and 4 asking about the trump. They share the
            // save-once logic but raise no hold flag.
            card_suffling.window_on = true;
            GUI.skin = Menuskin;
            Rect MyWindowRect = new Rect(callbox_x1, callbox_y1, callbox_x2 * 5, callbox_y2 * 4);
            MyWindowRect = GUI.Window(1, MyWindowRect, DoMyWindow3, "");
            if (!card_suffling.Savekorchi)
            {
                if (card_suffling.start_game)
                {
                    card_suffling.save.on_quit_click();
                }
                else
                {
                    card_suffling.save.on_zero();
                }
                card_suffling.Savekorchi = true;
            }
        }

        if (pause_player_3 && (Time.timeScale == 0))
        {
            card_suffling.window_on = true;
            GUI.skin = Menuskin;
            Rect MyWindowRect = new Rect(callbox_x1, callbox_y1, callbox_x2 * 5, callbox_y2 * 4);
            MyWindowRect = GUI.Window(1, MyWindowRect, DoMyWindow4, "");
            if (!card_suffling.Savekorchi)
            {
                if (card_suffling.start_game)
                {
                    card_suffling.save.on_quit_click();
                }
                else
                {
                    card_suffling.save.on_zero();
                }
                card_suffling.Savekorchi = true;
            }
        }

        if (pause_player_4 && (Time.timeScale == 0))
        {
            card_suffling.window_on = true;
            GUI.skin = Menuskin;
            Rect MyWindowRect = new Rect(callbox_x1, callbox_y1, callbox_x2 * 5, callbox_y2 * 4);
            MyWindowRect = GUI.Window(1, MyWindowRect, DoMyWindow5, "");
            if (!card_suffling.Savekorchi)
            {
                if (card_suffling.start_game)
                {
                    card_suffling.save.on_quit_click();
                }
                else
                {
                    card_suffling.save.on_zero();
                }
                card_suffling.Savekorchi = true;
            }
        }
    }

    //Wrong Window
    private void DoMyWindow(int windowID)
    {
        //add sound
        if (sound_play_temp == 0)
        {
            // sound_play_temp stops the clip from restarting on every OnGUI pass. It becomes 1
            // after the first play and returns to 0 only through the OK button, so the sound plays
            // once per opening.
            GetComponent<AudioSource>().clip = no_no_no;
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = false;
            sound_play_temp = 1;
        }
        GUI.skin = Menuskin;
        // Inside a GUI.Window function, positions are relative to the window's own rect, so an x
        // of 0 is the window's left edge.
        GUI.skin.label.fontSize = (int)(SW*.040f);
        // Draws the gui_wrong style as an icon with no text.
        GUI.Label(new Rect(callbox_x1*0.14f, callbox_y1, callbox_x2 * 1.5f, callbox_y2 * 1.5f), "", gui_wrong);
        GUI.Label(new Rect(0, callbox_y1 * 0.01f, callbox_x2 * 5, callbox_y2 * 1.6f), "Wrong Move");
        GUI.skin.label.fontSize = (int)(SW * .033);
        GUI.Label(new Rect(callbox_x1 * 0.25f, callbox_y1 * 0.4f, callbox_x2 * 4, callbox_y2 * 1.6f), "Please play a");
        // Names the suit in card_name[0] that seat 1 is asked to play. Any other first letter
        // leaves this line blank.
        if (card_name[0] == 'c')
        {
           GUI.Label(new Rect(callbox_x1*0.25f, callbox_y1*0.7f, callbox_x2 * 4, callbox_y2 * 1.6f), "Club");
        }
        else if (((card_name[0]) == 'd'))
        {
            GUI.Label(new Rect(callbox_x1 * 0.25f, callbox_y1 * 0.7f, callbox_x2 * 4, callbox_y2 * 1.6f), "Diamond");
        }
        else if (((card_name[0]) == 'h'))
        {
            GUI.Label(new Rect(callbox_x1 * 0.25f, callbox_y1 * 0.7f, callbox_x2 * 4, callbox_y2 * 1.6f), "Heart");
        }
        else if (((card_name[0]) == 's'))
        {
            GUI.Label(new Rect(callbox_x1 * 0.25f, callbox_y1 * 0.7f, callbox_x2 * 4, callbox_y2 * 1.6f), "Spade");
        }
        GUI.skin = Menuskin;
        GUI.skin.button.fontSize = (int)(SW * .033);
        if (GUI.Button(new Rect(callbox_x1 * 0.6f, callbox_y1 * 1.35f, callbox_x2 * 1.5f, callbox_y2), "OK"))
        {
            // Setting Time.timeScale to 1 and clearing pause makes the OnGUI test fail, so the
            // window is gone on the next pass. Savekorchi is cleared so that the next pause saves
            // again, and the state is saved once more here.
            Time.timeScale = 1;
            pause = false;
            sound_play_temp = 0;
            card_suffling.window_on = false;
            card_suffling.Savekorchi = false;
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

    /// <summary>
    /// Window for pause2, with the same layout, sound guard and OK handling as DoMyWindow.
    /// </summary>
    private void DoMyWindow2(int windowID)
    {
        //add sound
        if (sound_play_temp == 0)
        {
            GetComponent<AudioSource>().clip = no_no_no;
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = false;
            sound_play_temp = 1;
        }
        GUI.skin = Menuskin;
        GUI.skin.label.fontSize = (int)(SW * .040f);
        GUI.Label(new Rect(callbox_x1 * 0.14f, callbox_y1, callbox_x2 * 1.5f, callbox_y2 * 1.5f), "", gui_wrong);
        GUI.Label(new Rect(0, callbox_y1 * 0.01f, callbox_x2 * 5, callbox_y2 * 1.6f), "Wrong Move");
        GUI.skin.label.fontSize = (int)(SW * .033);
        GUI.Label(new Rect(callbox_x1 * 0.25f, callbox_y1 * 0.4f, callbox_x2 * 4, callbox_y2 * 1.6f), "Please play a");
        // The suit shown here is the trump from final_tram 1 to 4, in the same c, d, h, s order
        // that card_value_assaign uses.
        if (card_suffling.final_tram == 1)
        {
            GUI.Label(new Rect(callbox_x1 * 0.25f, callbox_y1 * 0.7f, callbox_x2 * 4, callbox_y2 * 1.6f), "Club");
        }
        else if (card_suffling.final_tram == 2)
        {
            GUI.Label(new Rect(callbox_x1 * 0.25f, callbox_y1 * 0.7f, callbox_x2 * 4, callbox_y2 * 1.6f), "Diamond");
        }
        else if (card_suffling.final_tram == 3)
        {
            GUI.Label(new Rect(callbox_x1 * 0.25f, callbox_y1 * 0.7f, callbox_x2 * 4, callbox_y2 * 1.6f), "Heart");
        }
        else if (card_suffling.final_tram == 4)
        {
            GUI.Label(new Rect(callbox_x1 * 0.25f, callbox_y1 * 0.7f, callbox_x2 * 4, callbox_y2 * 1.6f), "Spade");
        }
        GUI.skin = Menuskin;
        GUI.skin.button.fontSize = (int)(SW * .033);
        if (GUI.Button(new Rect(callbox_x1 * 0.6f, callbox_y1 * 1.35f, callbox_x2 * 1.5f, callbox_y2), "OK"))
        {
            Time.timeScale = 1;
            pause2 = false;
            sound_play_temp = 0;
            card_suffling.window_on = false;
            card_suffling.Savekorchi = false;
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

    /////////////////////////////////////
    private void DoMyWindow3(int windowID)
    {
        //add sound
        if (sound_play_temp == 0)
        {
            // These request windows play the hit clip instead of no_no_no, under the same
            // once-per-opening guard.
            GetComponent<AudioSource>().clip = hit;
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = false;
            sound_play_temp = 1;
        }
        GUI.skin = Menuskin;
        GUI.skin.label.fontSize = (int)(SW * .033);
        GUI.Label(new Rect(callbox_x1 * 0.15f, callbox_y1, callbox_x2 * 1.5f, callbox_y2 * 1.5f), "", gui_tram_other);
        // Names the asking seat using that seat's name from background_change.
        GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 5, callbox_y2 * 1.6f), background_change.player_2_name + " wants to");
        GUI.Label(new Rect(0, callbox_y1 * 0.3f, callbox_x2 * 5, callbox_y2 * 1.6f), "know the trump");
        GUI.skin = Menuskin;
        GUI.skin.button.fontSize = (int)(SW * .033);
        if (GUI.Button(new Rect(callbox_x1 * 0.65f, callbox_y1 * 1.1f, callbox_x2 * 1.5f, callbox_y2), "OK"))
        {
            // OK resumes time and records through show_tram_by_player_2 that seat 2 asked. It also
            // sets tram_control.show_tram, after which card_value_assaign ranks trump cards in the
            // 9 to 16 band.
            Time.timeScale = 1;
            pause_player_2 = false;
            show_tram_by_player_2 = true;
            tram_control.show_tram = true;
            sound_play_temp = 0;
            card_suffling.window_on = false;
            card_suffling.Savekorchi = false;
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

    private void DoMyWindow4(int windowID)
    {
        //add sound
        if (sound_play_temp == 0)
        {
            GetComponent<AudioSource>().clip = hit;
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = false;
            sound_play_temp = 1;
        }
        GUI.skin = Menuskin;
        GUI.skin.label.fontSize = (int)(SW * .033);
        GUI.Label(new Rect(callbox_x1 * 0.15f, callbox_y1, callbox_x2 * 1.5f, callbox_y2 * 1.5f), "", gui_tram_other);
        GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 5, callbox_y2 * 1.6f), background_change.player_3_name + " wants to");
        GUI.Label(new Rect(0, callbox_y1 * 0.3f, callbox_x2 * 5, callbox_y2 * 1.6f), "know the trump");
        GUI.skin = Menuskin;
        GUI.skin.button.fontSize = (int)(SW * .033f);
        if (GUI.Button(new Rect(callbox_x1 * 0.65f, callbox_y1 * 1.1f, callbox_x2 * 1.5f, callbox_y2), "OK"))
        {
            Time.timeScale = 1;
            // Same as DoMyWindow3 for seat 3; only the name, the pause flag and
            // show_tram_by_player_3 differ.
            pause_player_3 = false;
            show_tram_by_player_3 = true;
            tram_control.show_tram = true;
            sound_play_temp = 0;
            card_suffling.window_on = false;
            card_suffling.Savekorchi = false;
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

    private void DoMyWindow5(int windowID)
    {
        //add sound
        if (sound_play_temp == 0)
        {
            GetComponent<AudioSource>().clip = hit;
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = false;
            sound_play_temp = 1;
        }
        GUI.skin = Menuskin;
        GUI.skin.label.fontSize = (int)(SW * .033f);
        GUI.Label(new Rect(callbox_x1 * 0.15f, callbox_y1, callbox_x2 * 1.5f, callbox_y2 * 1.5f), "", gui_tram_other);
        GUI.Label(new Rect(0, callbox_y1 * 0.06f, callbox_x2 * 5, callbox_y2 * 1.6f), background_change.player_4_name + " wants to");
        GUI.Label(new Rect(0, callbox_y1 * 0.3f, callbox_x2 * 5, callbox_y2 * 1.6f), "know the trump");
        GUI.skin = Menuskin;
        GUI.skin.button.fontSize = (int)(SW * .033f);
        if (GUI.Button(new Rect(callbox_x1 * 0.65f, callbox_y1 * 1.1f, callbox_x2 * 1.5f, callbox_y2), "OK"))
        {
            Time.timeScale = 1;
            // Same as DoMyWindow3 for seat 4, using pause_player_4 and show_tram_by_player_4.
            pause_player_4 = false;
            show_tram_by_player_4 = true;
            tram_control.show_tram = true;
            sound_play_temp = 0;
            card_suffling.window_on = false;
            card_suffling.Savekorchi = false;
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

    /// <summary>
    /// Sets tram_control.show_tram according to whether any selected card under this object shares
    /// the suit letter of card_name[0].
    /// </summary>
    public void tram_play_check()
    {
        int temp;
        // GetComponentsInChildren returns this object's own Transform as well as those of its
        // active descendants.
        Transform[] card_t = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform t in card_t)
        {
            // Only objects with names shorter than four characters are read, and the sortingOrder
            // of their SpriteRenderer decides the next test.
            if (t.gameObject.name.Length < 4)
            {
                temp = (t.gameObject.GetComponent<SpriteRenderer>()).sortingOrder;
                // Only cards with a sorting order below 4, or from 16 to 19, are considered.
                if ((temp < 4) || ((temp > 15) && (temp < 20)))
                {
                    // A suit match clears halt and show_tram and leaves the loop at once, so the
                    // assignment after this block does not run for the matching card.
                    if (card_name[0] == (t.gameObject.name)[0])
                    {
                        tram_control.halt = false;
                        tram_control.show_tram = false;
                        break;
                    }
                }
            }
            // Runs at the end of each pass that found no match. show_tram therefore ends true
            // unless a qualifying card of the card_name suit is found, in which case it ends
            // false; halt changes only on a match. Example: with card_name starting with 'h' and a
            // heart at sorting order 2, reaching that heart sets show_tram false and stops the
            // scan.
            tram_control.show_tram = true;
        }
    }
    /////////////////////////////////////
}
