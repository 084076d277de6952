/*
 * Chooses and plays player 4's card in a card game, reading the state of the hands from the sprite
 * sorting orders of this object's children. Player 4's hand is the children with names shorter
 * than four characters whose sortingOrder lies in 12–15 or 28–31. Cards are tested as already
 * played once their order is above 31, and other cards are found with GameObject.Find by names
 * built from a suit letter (c, d, h, s) and a rank (j, 9, 1a, 10, k, q, 8, 7). player_4_single
 * collects the hand on a 0.3-second timer, asks player_4_on_single for a card, moves it to the
 * table and advances current_player and no_of_play. player_4_on picks a lead when card_name is "0"
 * and otherwise passes to player_4_on_again, which branches on no_of_play. The choosers share
 * player_4_card as their output and work through ranked tiers, most ending at aal_card[0].
 */
using UnityEngine;

public partial class Play : MonoBehaviour
{

    /// <summary>
    /// Each call lowers seconds by Time.deltaTime and does nothing more until the countdown reaches
    /// zero, so a card is played only after about 0.3 seconds of scaled game time.
    /// </summary>
    private void player_4_single()
    {
        // Time.deltaTime is scaled, so while Time.timeScale is 0 (as player_4_on_again can set it)
        // the countdown stops and no card is played here.
        seconds -= 1 * Time.deltaTime;
        if (seconds <= 0)
        {
            // The countdown is rearmed at once, so a further call after this one waits another 0.3
            // seconds before acting.
            seconds = 0.3f;
            int sortordering = 0;
            // i starts at -1 and is raised before each store, so it ends as the index of the last
            // filled slot, one less than the card count. It is passed on as num, the inclusive
            // upper bound the choosers loop to.
            int i = -1;
            string[] aal_card = new string[8];
            Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                // Only short names are cards, such as "cj", "h1a" or "s10"; longer names are
                // skipped. Every child that passes this test must carry a SpriteRenderer.
                if (child.gameObject.name.Length < 4)
                {
                    sortordering = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
                    // Orders 12–15 and 28–31 are player 4's hand. A card played below gets an
                    // order of 32 or more, so it drops out of this filter on later turns.
                    if (sortordering >= 12 && sortordering < 16 || (sortordering >= 28 && sortordering < 32))
                    {
                        i++;
                        aal_card[i] = child.gameObject.name;
                    }
                }
            }
            // With one card there is nothing to choose, so it is played directly. With two or
            // more, player_4_on_single writes its pick into player_4_card.
            if (i == 0)
            {
                player_4_card = aal_card[i];
            }
            else
            {
                player_4_on_single(aal_card, i);
            }
            // A second pass over the same children finds the chosen card by name. The break means
            // only the first child with that name is moved.
            foreach (Transform child in allChildren)
            {
                if (child.gameObject.name == player_4_card)
                {
                    // The new order is no_of_play + 4 * (how_many_times + 1) + 32. For example,
                    // no_of_play 2 and how_many_times 0 give 2 + 4 + 32 = 38. That is above 31, so
                    // the hand filter and the > 31 checks in the choosers treat the card as
                    // played.
                    child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = no_of_play + 4 * (how_many_times + 1) + 32;
                    card_suffling.allingment();
                    child.gameObject.transform.position = new Vector3(0.1f, 0f, 0f);
                    // The clip is assigned before Play so the click sound is the one heard, and
                    // loop is turned off so it does not repeat.
                    GetComponent<AudioSource>().clip = click;
                    GetComponent<AudioSource>().Play();
                    GetComponent<AudioSource>().loop = false;
                    // Turn passes to player 1 and no_of_play advances. Both values feed the order
                    // formula above and the no_of_play branches in the choosers on their next
                    // call.
                    current_player = 1;
                    no_of_play++;
                    // State is saved through card_suffling.save: on_quit_click when start_game is
                    // set, otherwise on_zero.
                    if (card_suffling.start_game)
                    {
                        card_suffling.save.on_quit_click();
                    }
                    else
                    {
                        card_suffling.save.on_zero();
                    }
                    break;
                }
            }
        }
    }


    /// <summary>
    /// Chooses player 4's card from aal_card[0..num]. When card_name is "0", the pick is treated as
    /// a lead and written to both card_name and player_4_card. Any other card_name is handed to
    /// player_4_on_again to choose a reply.
    /// </summary>
    private void player_4_on(string[] aal_card, int num)
    {
        bool player_4_assaign = false;
        bool opponent_has_tram = false;
        int index;
        // final_tram values 1 to 4 map to suit letters c, d, h and s. Any other value leaves tram
        // as it was.
        if (card_suffling.final_tram == 1)
            tram = 'c';
        if (card_suffling.final_tram == 2)
            tram = 'd';
        if (card_suffling.final_tram == 3)
            tram = 'h';
        if (card_suffling.final_tram == 4)
            tram = 's';
        if (card_name == "0")
        {
            int sort = 0;
            Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
            // Scans the sorting-order bands 0–3, 8–11, 16–19 and 24–27. These are every band
            // outside player 4's own except 4–7 and 20–23. The first card in them whose suit
            // letter equals tram sets opponent_has_tram.
            foreach (Transform child in allChildren)
            {
                if (child.gameObject.name.Length < 4)
                {
                    sort = child.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
                    if ((sort >= 0 && sort < 4) || (sort >= 16 && sort < 20) || (sort >= 8 && sort < 12) || (sort >= 24 && sort < 28))
                    {
                        if (child.gameObject.name[0] == tram)
                        {
                            opponent_has_tram = true;
                            break;
                        }
                    }
                }
            }
            // When one of those bands holds a trump, tiers run from jacks down. Each tier runs
            // only if no earlier tier assigned a card, and within a tier the first card in hand
            // order wins.
            if (opponent_has_tram)
            {
                // Tier 1: the first jack of any suit, trump included.
                for (index = 0; index <= num; index++)
                {
                    if (aal_card[index][1] == 'j')
                    {
                        card_name = aal_card[index];
                        player_4_card = aal_card[index];
                        player_4_assaign = true;
                        break;
                    }
                }
                if (!player_4_assaign)
                {
                    // Tier 2: a 9, but only once the jack of its own suit has an order above 31
                    // and not 100. For example, "h9" is led when "hj" is at 38 and skipped when
                    // "hj" is at 13. The continue keeps a skipped 9 from reaching the later name
                    // tests.
                    for (index = 0; index <= num; index++)
                    {
                        if (aal_card[index] == "c9")
                        {
                            if (GameObject.Find("cj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("cj").GetComponent<SpriteRenderer>().sortingOrder != 100)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "d9")
                        {
                            if (GameObject.Find("dj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("dj").GetComponent<SpriteRenderer>().sortingOrder != 100)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "h9")
                        {
                            if (GameObject.Find("hj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("hj").GetComponent<SpriteRenderer>().sortingOrder != 100)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "s9")
                        {
                            if (GameObject.Find("sj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("sj").GetComponent<SpriteRenderer>().sortingOrder != 100)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                        }
                    }
                }
                if (!player_4_assaign)
                {
                    // Tier 3: an ace ("1a"), only when both the jack and the 9 of its suit have
                    // orders above 31.
                    for (index = 0; index <= num; index++)
                    {
                        if (aal_card[index] == "c1a")
                        {
                            if (GameObject.Find("cj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("c9").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "d1a")
                        {
                            if (GameObject.Find("dj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("d9").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "h1a")
                        {
                            if (GameObject.Find("hj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("h9").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "s1a")
                        {
                            if (GameObject.Find("sj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("s9").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                        }
                    }
                }
                if (!player_4_assaign)
                {
                    // Tier 4: a 10, only when the jack, 9 and ace of its suit all have orders
                    // above 31. The "s10" case puts all its tests in one condition because it is
                    // the last test in the loop and needs no continue.
                    for (index = 0; index <= num; index++)
                    {
                        if (aal_card[index] == "c10")
                        {
                            if (GameObject.Find("cj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("c9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("c1a").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "d10")
                        {
                            if (GameObject.Find("dj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("d9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("d1a").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "h10")
                        {
                            if (GameObject.Find("hj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("h9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("h1a").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "s10" && GameObject.Find("sj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("s9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("s1a").GetComponent<SpriteRenderer>().sortingOrder > 31)
                        {
                            card_name = aal_card[index];
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                    }
                }
                if (!player_4_assaign)
                {
                    // Tier 5: the first card whose rank letter is 7, 8, q or k.
                    for (index = 0; index <= num; index++)
                    {
                        if (aal_card[index][1] == '7' || aal_card[index][1] == '8' || aal_card[index][1] == 'q' || aal_card[index][1] == 'k')
                        {
                            card_name = aal_card[index];
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                    }
                }
                if (!player_4_assaign)
                {
                    // Tier 6: any card whose second character is '1'. That covers an ace or a 10
                    // whose suit conditions above were not met.
                    for (index = 0; index <= num; index++)
                    {
                        if (aal_card[index][1] == '1')
                        {
                            card_name = aal_card[index];
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                    }
                }
                if (!player_4_assaign)
                {
                    // Last resort: the first card in the hand. This relies on num being at least 0
                    // so that aal_card[0] is filled.
                    card_name = aal_card[0];
                    player_4_card = aal_card[0];
                    player_4_assaign = true;
                }
            }
            else if (!opponent_has_tram)
            {
                // No other band holds a trump, so every tier here also requires the card's suit
                // letter to differ from tram. Otherwise the tiers mirror the branch above.
                for (index = 0; index <= num; index++)
                {
                    if (aal_card[index][1] == 'j' && aal_card[index][0] != tram)
                    {
                        card_name = aal_card[index];
                        player_4_card = aal_card[index];
                        player_4_assaign = true;
                        break;
                    }
                }
                if (!player_4_assaign)
                {
                    // The 9 tier here only needs its jack above 31. It has no != 100 test, unlike
                    // the trump-holding branch.
                    for (index = 0; index <= num; index++)
                    {
                        if (aal_card[index] == "c9" && aal_card[index][0] != tram)
                        {
                            if (GameObject.Find("cj").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "d9" && aal_card[index][0] != tram)
                        {
                            if (GameObject.Find("dj").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "h9" && aal_card[index][0] != tram)
                        {
                            if (GameObject.Find("hj").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "s9" && aal_card[index][0] != tram && GameObject.Find("sj").GetComponent<SpriteRenderer>().sortingOrder > 31)
                        {
                            card_name = aal_card[index];
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                    }
                }
                // Ace tier for non-trump suits: the jack and the 9 of the same suit must both be
                // above 31.
                if (!player_4_assaign)
                {
                    for (index = 0; index <= num; index++)
                    {
                        if (aal_card[index] == "c1a" && aal_card[index][0] != tram)
                        {
                            if (GameObject.Find("cj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("c9").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "d1a" && aal_card[index][0] != tram)
                        {
                            if (GameObject.Find("dj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("d9").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "h1a" && aal_card[index][0] != tram)
                        {
                            if (GameObject.Find("hj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("h9").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "s1a" && aal_card[index][0] != tram && GameObject.Find("sj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("s9").GetComponent<SpriteRenderer>().sortingOrder > 31)
                        {
                            card_name = aal_card[index];
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                    }
                }
                // 10 tier for non-trump suits: the jack, 9 and ace of the same suit must all be
                // above 31.
                if (!player_4_assaign)
                {
                    for (index = 0; index <= num; index++)
                    {
                        if (aal_card[index] == "c10" && aal_card[index][0] != tram)
                        {
                            if (GameObject.Find("cj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("c9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("c1a").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "d10" && aal_card[index][0] != tram)
                        {
                            if (GameObject.Find("dj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("d9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("d1a").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "h10" && aal_card[index][0] != tram)
                        {
                            if (GameObject.Find("hj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("h9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("h1a").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                card_name = aal_card[index];
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index] == "s10" && aal_card[index][0] != tram && GameObject.Find("sj").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("s9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find("s1a").GetComponent<SpriteRenderer>().sortingOrder > 31)
                        {
                            card_name = aal_card[index];
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                    }
                }
                if (!player_4_assaign)
                {
                    // Non-trump 7, 8, q or k, in hand order.
                    for (index = 0; index <= num; index++)
                    {
                        if (aal_card[index][0] != tram && (aal_card[index][1] == '7' || aal_card[index][1] == '8' || aal_card[index][1] == 'q' || aal_card[index][1] == 'k'))
                        {
                            card_name = aal_card[index];
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                    }
                }
                if (!player_4_assaign)
                {
                    // Non-trump '1' cards, i.e. an ace or 10 whose suit conditions failed above.
                    for (index = 0; index <= num; index++)
                    {
                        if (aal_card[index][1] == '1' && aal_card[index][0] != tram)
                        {
                            card_name = aal_card[index];
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                    }
                }
                if (!player_4_assaign)
                {
                    // A tier absent from the trump-holding branch: any non-trump 9, even while its
                    // jack has an order of 31 or less.
                    for (index = 0; index <= num; index++)
                    {
                        if (aal_card[index][1] == '9' && aal_card[index][0] != tram)
                        {
                            card_name = aal_card[index];
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                    }
                }
                if (!player_4_assaign)
                {
                    // Reached when every card is a trump or nothing else matched. The first card
                    // is then led even if it is a trump.
                    card_name = aal_card[0];
                    player_4_card = aal_card[0];
                    player_4_assaign = true;
                }
            }
            // allingment is called here only on the lead path. The reply path calls it inside
            // player_4_on_again.
            card_suffling.allingment();
        }
        else
        {
            player_4_on_again(aal_card, num);
        }
    }

    /// <summary>
    /// Picks player_4_card for player_4_single from aal_card[0..num] without changing card_name.
    /// Only when no_of_play is 2 does it try to follow the suit of card_name[0], weighing each
    /// candidate against the rank character of player_1_card. At any other count it goes straight
    /// to the rank-only tiers below.
    /// </summary>
    private void player_4_on_single(string[] aal_card, int num)
    {
        int index;
        bool player_4_assaign = false;
        if (no_of_play == 2)
        {
            for (index = 0; index <= num; index++)
            {
                // Only cards whose suit letter matches card_name[0] are tested, in hand order, and
                // the first match wins.
                if (card_name[0] == aal_card[index][0])
                {
                    if (aal_card[index][1] == 'j')
                    {
                        player_4_card = aal_card[index];
                        player_4_assaign = true;
                        break;
                    }
                    // A 9 is played unless player_1_card is a jack. Example: card_name "h7",
                    // player_1_card "hj", hand {"h9", "h7"}. "h9" fails this test and the tests
                    // after it, "h7" matches none, and the reverse scan below then picks "h7".
                    if (aal_card[index][1] == '9' && player_1_card[1] != 'j')
                    {
                        player_4_card = aal_card[index];
                        player_4_assaign = true;
                        break;
                    }
                    // The ace test ends in continue so an ace never reaches the 10 test, which
                    // also starts with '1'.
                    if (aal_card[index][1] == '1' && aal_card[index][2] == 'a')
                    {
                        if (player_1_card[1] != 'j' && player_1_card[1] != '9')
                        {
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                        continue;
                    }
                    // A 10 needs player_1_card's rank character to be none of j, 9 or '1'. Only
                    // the rank is compared; player_1_card's suit is not tested.
                    if (aal_card[index][1] == '1' && aal_card[index][2] == '0' && player_1_card[1] != 'j' && player_1_card[1] != '9' && player_1_card[1] != '1')
                    {
                        player_4_card = aal_card[index];
                        player_4_assaign = true;
                        break;
                    }
                }
            }
            if (!player_4_assaign)
            {
                // No led-suit card qualified, so the last card of that suit in hand order is
                // played, scanning down from num.
                for (index = num; index >= 0; index--)
                {
                    if (card_name[0] == aal_card[index][0])
                    {
                        player_4_card = aal_card[index];
                        player_4_assaign = true;
                        break;
                    }
                }
            }
        }
        if (!player_4_assaign)
        {
            // Rank-only tiers, reached when no led-suit card exists or no_of_play is not 2. In
            // order: the first 7, 8, q or k, then any '1' card, then any 9. Suit is not
            // considered.
            for (index = 0; index <= num; index++)
            {
                if (aal_card[index][1] == '7' || aal_card[index][1] == '8' || aal_card[index][1] == 'q' || aal_card[index][1] == 'k')
                {
                    player_4_card = aal_card[index];
                    player_4_assaign = true;
                    break;
                }
            }
        }
        if (!player_4_assaign)
        {
            for (index = 0; index <= num; index++)
            {
                if (aal_card[index][1] == '1')
                {
                    player_4_card = aal_card[index];
                    player_4_assaign = true;
                    break;
                }
            }
        }
        if (!player_4_assaign)
        {
            for (index = 0; index <= num; index++)
            {
                if (aal_card[index][1] == '9')
                {
                    player_4_card = aal_card[index];
                    player_4_assaign = true;
                    break;
                }
            }
        }
        if (!player_4_assaign)
        {
            // Only jacks, or nothing matched: the first card is played.
            player_4_card = aal_card[0];
            player_4_assaign = true;
        }
        // card_suffling.allingment runs whichever tier made the pick.
        card_suffling.allingment();
    }

    /// <summary>
    /// Chooses a reply when card_name is already set. For no_of_play 1 it follows the led suit like
    /// player_4_on_single, but weighs player_3_card and checks which higher cards of that suit
    /// already have orders above 31. It can also play a trump or pause the game. Counts 2 and 3 go
    /// to player_4_on_again2 and player_4_on_again3, and any other count leaves player_4_card
    /// untouched.
    /// </summary>
    private void player_4_on_again(string[] aal_card, int num)
    {
        int index;
        bool player_4_assaign = false;
        if (no_of_play == 1)
        {
            // When show_tram_by_player_4 is set, the follow-suit step is skipped and the trump
            // step below runs first.
            if (!show_tram_by_player_4)
            {
                for (index = 0; index <= num; index++)
                {
                    if (card_name[0] == aal_card[index][0])
                    {
                        if (aal_card[index][1] == 'j')
                        {
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                        // A 9 needs player_3_card not to be a jack, and the led suit's jack to
                        // have an order above 31 other than 100. Both failing cases continue, so a
                        // 9 never reaches the '1' tests.
                        if (aal_card[index][1] == '9' && player_3_card[1] != 'j')
                        {
                            // A char plus a string concatenates, so card_name[0] + "j" builds a
                            // name such as "hj" for the led suit.
                            if (GameObject.Find(card_name[0] + "j").GetComponent<SpriteRenderer>().sortingOrder <= 31)
                                continue;
                            if (GameObject.Find(card_name[0] + "j").GetComponent<SpriteRenderer>().sortingOrder != 100)
                            {
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        if (aal_card[index][1] == '1' && aal_card[index][2] == 'a')
                        {
                            // An ace needs player_3_card to be neither j nor 9, and the led suit's
                            // jack and 9 both above 31.
                            if (player_3_card[1] != 'j' && player_3_card[1] != '9' && GameObject.Find(card_name[0] + "j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0] + "9").GetComponent<SpriteRenderer>().sortingOrder > 31)
                            {
                                player_4_card = aal_card[index];
                                player_4_assaign = true;
                                break;
                            }
                            continue;
                        }
                        // A 10 needs player_3_card to be none of j, 9 or '1', and the led suit's
                        // jack, 9 and ace all above 31.
                        if (aal_card[index][1] == '1' && aal_card[index][2] == '0' && player_3_card[1] != 'j' && player_3_card[1] != '9' && player_3_card[1] != '1' && GameObject.Find(card_name[0] + "j").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0] + "9").GetComponent<SpriteRenderer>().sortingOrder > 31 && GameObject.Find(card_name[0] + "1a").GetComponent<SpriteRenderer>().sortingOrder > 31)
                        {
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                    }
                }
                if (!player_4_assaign)
                {
                    // The same fallback as player_4_on_single: the last card of the led suit in
                    // hand order.
                    for (index = num; index >= 0; index--)
                    {
                        if (card_name[0] == aal_card[index][0])
                        {
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                    }
                }
                // No led-suit card while tram_control.show_tram is false. pause_player_4 is raised
                // and Time.timeScale is set to 0. The method then returns with player_4_card
                // unchanged, so show_tram_by_player_4 is not cleared either.
                if (!player_4_assaign && !tram_control.show_tram)
                {
                    pause_player_4 = true;
                    card_suffling.allingment();
                    Time.timeScale = 0;
                    return;
                }
            }
            // Trump step: the scan runs from the end and stops at the first trump it meets, which
            // is the last trump in hand order.
            if (!player_4_assaign)
            {
                for (index = num; index >= 0; index--)
                {
                    if (aal_card[index][0] == tram)
                    {
                        if (index >= 2)
                        {
                            // Prefers the trump 9 when it sits just before that trump and the card
                            // before the 9 is not a trump. If the trump jack's order is 32 or
                            // more, the scan continues one slot down instead. Example: tram 's',
                            // hand {"h7", "s9", "sk"}. At index 2 the 9 test passes, so "s9" is
                            // chosen if "sj" is below 32. Otherwise index 1 finds "s9" itself and
                            // plays it, because "h7" is not a trump 9.
                            if (aal_card[index - 1][0] == tram && aal_card[index - 1][1] == '9' && aal_card[index - 2][0] != tram)
                            {
                                if (GameObject.Find(tram + "j").GetComponent<SpriteRenderer>().sortingOrder >= 32)
                                    continue;
                                player_4_card = aal_card[index - 1];
                                player_4_assaign = true;
                                break;
                            }
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                        if (index == 1)
                        {
                            // At index 1 there is no card two back, so only the preceding card is
                            // tested. At index 0 the trump found is played as is.
                            if (aal_card[index - 1][0] == tram && aal_card[index - 1][1] == '9')
                            {
                                if (GameObject.Find(tram + "j").GetComponent<SpriteRenderer>().sortingOrder >= 32)
                                    continue;
                                player_4_card = aal_card[index - 1];
                                player_4_assaign = true;
                                break;
                            }
                            player_4_card = aal_card[index];
                            player_4_assaign = true;
                            break;
                        }
                        player_4_card = aal_card[index];
                        player_4_assaign = true;
                        break;
                    }
                }
            }
            // No trump in hand: the rank-only tiers of player_4_on_single apply. These are the
            // first 7, 8, q or k, then any '1' card, then any 9.
            if (!player_4_assaign)
            {
                for (index = 0; index <= num; index++)
                {
                    if (aal_card[index][1] == '7' || aal_card[index][1] == '8' || aal_card[index][1] == 'q' || aal_card[index][1] == 'k')
                    {
                        player_4_card = aal_card[index];
                        player_4_assaign = true;
                        break;
                    }
                }
            }
            if (!player_4_assaign)
            {
                for (index = 0; index <= num; index++)
                {
                    if (aal_card[index][1] == '1')
                    {
                        player_4_card = aal_card[index];
                        player_4_assaign = true;
                        break;
                    }
                }
            }
            if (!player_4_assaign)
            {
                for (index = 0; index <= num; index++)
                {
                    if (aal_card[index][1] == '9')
                    {
                        player_4_card = aal_card[index];
                        player_4_assaign = true;
                        break;
                    }
                }
            }
            if (!player_4_assaign)
            {
                // Only jacks, or nothing matched: the first card is played.
                player_4_card = aal_card[0];
                player_4_assaign = true;
            }
            // The flag is cleared once a card is chosen, so the next no_of_play 1 reply tries to
            // follow suit first again.
            show_tram_by_player_4 = false;
            card_suffling.allingment();
        }
        else if (no_of_play == 2)
        {
            // The second and third counts are handled elsewhere, with the same hand and inclusive
            // bound.
            player_4_on_again2(aal_card, num);
        }
        else if (no_of_play == 3)
        {
            player_4_on_again3(aal_card, num);
        }
    }
}
