/*
 * Plays scene 1 as a user would, through a separate game process. Each test builds a Table, feeds
 * it text commands such as frames, click, tap, key, type and show, and asserts on the screen dumps
 * and on the prefs file the game saves. Do keeps commands and output in step by waiting for the
 * prompt after each command. Tests that edit a save follow one order: Prefs ends the run, the file
 * is rewritten, Start launches a new process, and ToGame with a click on the saved-game offer
 * resumes or refuses that game. PlayUntil advances the game with plain choices until a predicate
 * on the screen holds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The single-player game (scene 1) played through the example host, as a user would.</summary>
public partial class SinglePlayerTests
{
    /// <summary>
    /// Commands are joined with "; " because Do splits on ';' and trims each piece before sending
    /// it.
    /// </summary>
    const string ToGame = "frames 1; click 165 201; frames 3";
    const string Bid16 = "click 440 320", Bid28 = "click 640 490", BidPass = "click 780 490";
    const string DoubleOk = "click 773 478", SingleYes = "click 470 445", SingleNo = "click 700 445";
    // Seed 1, the first deal: the human bids 16 and passes, South bids 17, West doubles.
    const string ToPlay = ToGame + "; " + Bid16 + "; frames 100; " + BidPass + "; frames 100; " + DoubleOk + "; frames 1; " + SingleNo + "; frames 3";

    /// <summary>A game running in its own process, its commands given one at a time.</summary>
    sealed class Table : IDisposable
    {
        /// <summary>
        /// The same GameRun serves every process this Table starts, so a restarted game finds the
        /// prefs file the previous one left.
        /// </summary>
        public readonly GameRun Run = new GameRun();
        /// <summary>
        /// Start replaces p. In these tests it runs either first in the constructor or after Prefs,
        /// so the previous process has already ended.
        /// </summary>
        Process p;

        public Table(string commands = ToGame) { Start(); Do(commands); }

        public void Start() { p = Run.Start(); }

        /// <summary>
        /// Each command is followed by an "end" line, and output is collected up to the next line
        /// starting with "Commands:", so the result holds only this call's output. A null read,
        /// when the process closes its output, stops the wait early. An empty piece, as from a
        /// trailing ';', is still sent as an empty line.
        /// </summary>
        public string Do(string commands)
        {
            StringBuilder output = new StringBuilder();
            foreach (string c in commands.Split(';'))
            {
                p.StandardInput.WriteLine(c.Trim());
                p.StandardInput.WriteLine("end");
                string line;
                while ((line = p.StandardOutput.ReadLine()) != null && !line.StartsWith("Commands:")) output.AppendLine(line);
            }
            return output.ToString();
        }

        public string Show() { return Do("show"); }

        /// <summary>
        /// Returns a click at the centre of the first button with exactly this label that has no
        /// "disabled" later on its line; integer division rounds the centre down. Example: Button
        /// [393,188 490x88] "BID" gives click 638 232. The label is escaped, so regex characters in
        /// it are taken literally. With no match, the test fails and the message shows the whole
        /// screen.
        /// </summary>
        public static string Click(string screen, string text)
        {
            Match m = Regex.Match(screen, @"Button \[(\d+),(\d+) (\d+)x(\d+)\] """ + Regex.Escape(text) + @"""(?!.*disabled)");
            Assert.True(m.Success, "no button " + text + " in\n" + screen);
            int[] r = m.Groups.Cast<Group>().Skip(1).Select(g => int.Parse(g.Value)).ToArray();
            return "click " + (r[0] + r[2] / 2) + " " + (r[1] + r[3] / 2);
        }

        /// <summary>The human's hand: the faces on the bottom row.</summary>
        public static string[] Hand(string screen)
        {
            // The backreference keeps only sprites whose image is their own face at y -3.2.
            // Face-down cards and dumps reading "= c7 deck2 at" are therefore skipped, and the
            // cards come back in dump order.
            return Regex.Matches(screen, @"Sprite (\w+) = \1 at \([-\d.]+,-3.2\)").Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>Plays on as a plain user (first card that is accepted, OK, no single hand, pass) until the screen shows what is awaited.</summary>
        public string PlayUntil(Func<string, bool> awaited, int steps = 600)
        {
            for (int i = 0; i < steps; i++)
            {
                string s = Do("frames 10; show");
                if (awaited(s)) return s;
                if (s.Contains("\"Your Turn\""))
                {
                    // Cards are tried left to right in dump order. A Wrong Move is closed with OK
                    // and the next card is tried, and the first card with no warning ends the
                    // loop. If every card is refused, the next step starts over.
                    foreach (string card in Hand(s))
                    {
                        string after = Do("tap " + card + "; show");
                        if (!after.Contains("Wrong Move")) break;
                        Do(Click(after, "OK"));
                    }
                }
                else if (s.Contains("Want to play single")) Do(SingleNo);
                else if (s.Contains("\"BID\"")) Do(BidPass);
                else if (s.Contains("\"Set Trump\"")) Do(Click(s, "Club"));
                else if (Regex.IsMatch(s, @"Button \[[^\]]*\] ""OK""")) Do(Click(s, "OK"));
            }
            throw new Exception("not reached:\n" + Do("show"));
        }

        public string Prefs()
        {
            // Closing standard input ends the command stream. The file is read only after
            // GameRun.Finish returns for this process, and the Table has no running game until
            // Start is called again.
            p.StandardInput.Close();
            GameRun.Finish(p);
            return File.ReadAllText(Run.Prefs);
        }

        public void Dispose()
        {
            // HasExited skips ending a process that a final call to Prefs has already ended; Run
            // is disposed either way.
            if (!p.HasExited) { p.StandardInput.Close(); GameRun.Finish(p); }
            Run.Dispose();
        }
    }

    /// <summary>
    /// Splits the output at blank lines. Where a call holds two "show" commands, elements 0 and 1
    /// are taken as the two screens, which holds only while no blank line comes before the second.
    /// </summary>
    static string[] Shows(string output) { return output.Split("\n\n"); }

    [Fact]
    public void NewDealBidsWithTheComputerSeatsWhoSetTrumpThenDoublesAndOffersSingleHand()
    {
        using Table t = new Table();
        string first = t.Show();
        Assert.Contains("Button [393,188 490x88] \"BID\"", first);
        for (int b = 16; b <= 28; b++) Assert.Contains("\"" + b + "\"", first);
        Assert.Equal(4, Table.Hand(first).Length);
        Assert.Equal(4, Regex.Matches(first, @"= back1 at \(5,").Count);

        string bids = t.Do(Bid16 + "; frames 100; show");
        Assert.Contains("Label [1139,432 116x72] \"Pass\"", bids);
        Assert.Contains("Label [19,432 116x72] \"17\"", bids);
        Assert.Contains("\"16\" disabled", bids);
        // The newline right after "17" means nothing, such as "disabled", may follow it, so 17 is
        // open while 16 is not.
        Assert.Contains("Button [491,276 98x88] \"17\"\n", bids);

        string doubles = t.Do(BidPass + "; frames 100; show");
        Assert.Contains("\"Top Bidder: South\\nTop Bid: 17\"", doubles);
        Assert.Contains("\"West Say Double\"", doubles);
        Assert.Equal(8, Table.Hand(doubles).Length);

        string single = t.Do(DoubleOk + "; frames 1; show");
        Assert.Contains("\"Want to play single??\"", single);
        string play = t.Do(SingleNo + "; frames 3; show");
        Assert.Contains("\"Your Turn\"", play);
        Assert.Contains("\"Top Bidder:\\nSouth - 17\"", play);
        // Prefs ends the game, so the saved top bidder, the double and a trump other than 0 are
        // read from the file the game wrote.
        string prefs = t.Prefs();
        Assert.Contains("cs_top_caller\t4", prefs);
        Assert.Contains("cs_player_3_double\t1", prefs);
        Assert.DoesNotContain("cs_final_tram\t0", prefs);
    }

    [Theory]
    [InlineData("Club", 1)]
    [InlineData("Diamond", 2)]
    [InlineData("Heart", 3)]
    [InlineData("Spade", 4)]
    public void TopBidderSetsTheTrumpSuit(string suit, int code)
    {
        using Table t = new Table(ToGame + "; " + Bid28 + "; frames 100");
        string panel = t.Show();
        Assert.Contains("\"Set Trump\"", panel);
        string doubles = t.Do(Table.Click(panel, suit) + "; frames 3; show");
        Assert.Contains("\"Top Bidder: East\\nTop Bid: 28\"", doubles);
        Assert.Contains("cs_final_tram\t" + code + "\n", t.Prefs());
    }

    [Fact]
    public void DoubledAndReDoubledBidCountsFourMarks()
    {
        using Table t = new Table(ToGame + "; " + Bid28 + "; frames 100; click 510 320; frames 3");
        string doubled = t.Show();
        Assert.Contains("\"North Say Double\"", doubled);
        string redoubled = t.Do(Table.Click(doubled, "Re-Double") + "; show");
        Assert.Contains("\"East Say Re-Double\"", redoubled);
        Assert.DoesNotContain("\"Re-Double\"", redoubled);
        string result = t.PlayUntil(s => s.Contains("Points gain"));
        Assert.True(int.Parse(Regex.Match(result, @"""Points gain: (\d+)""").Groups[1].Value) < 28);
        Assert.Contains("Sprite h6 = back1 at (2.7,0.13) order 1", result);
    }

    [Fact]
    public void SeventhCardTrumpIsSetAsideAndComesBackWhenShown()
    {
        using Table t = new Table(ToGame + "; " + Bid28 + "; frames 100; click 736 380; frames 3");
        string doubles = t.Show();
        // The set-aside card waits at (20,20), apart from the hand row at y -3.2, so the hand
        // shows seven cards.
        Assert.Contains("Sprite s10 = s10 at (20,20) order 100", doubles);
        Assert.Equal(7, Table.Hand(doubles).Length);
        string taken = t.Do(DoubleOk + "; frames 1; " + SingleNo + "; frames 3; tap hq; frames 92; show");
        Assert.Contains("Sprite hq = hq at (1.7,4) order 36", taken);
        Assert.Contains("Sprite s10 = s10 at (20,20) order 100", taken);
        string shown = t.PlayUntil(s => s.Contains("Tram Card = sprite_spade"));
        Assert.Matches(@"Sprite s10 = s10 at \([-\d.]+,-3.2\) order 18", shown);
        Assert.Contains("cs_seven_card_name\ts10", t.Prefs());
    }

    [Fact]
    public void TrickFollowsSuitGivesWrongMoveThenIsCollectedWithItsPoints()
    {
        using Table t = new Table(ToPlay);
        string led = t.Do("tap hq; frames 30; show");
        // Played cards carry rising orders, hq 36 then hj 38. After 70 more frames the trick has
        // moved to (1.7,4) and its points, 3 here, are credited to the human's side.
        Assert.Contains("Sprite hq = hq at (0.6,-0.45) order 36", led);
        Assert.Contains("Sprite hj = hj at (0.6,0.45) order 38", led);
        string taken = t.Do("frames 70; show");
        Assert.Contains("Sprite hj = hj at (1.7,4) order 38", taken);
        Assert.Contains("\"Our Point: 3\\nTheir Point: 0\"", taken);
        string turn = t.PlayUntil(s => s.Contains("\"Your Turn\""));
        Assert.Contains("Sprite d8 = d8 at (0.6,0.45) order 40", turn);
        // With d8 led, c7 gives a Wrong Move that names Diamond, and the card stays on the hand
        // row at a negative x instead of moving to the play spot.
        string wrong = t.Do("tap c7; show");
        Assert.Contains("\"Wrong Move\"", wrong);
        Assert.Contains("\"Diamond\"", wrong);
        Assert.Contains("Sprite c7 = c7 at (-", wrong);
        string right = t.Do(Table.Click(wrong, "OK") + "; tap d10; show");
        Assert.Contains("Sprite d10 = d10 at (0.6,-0.45) order 42", right);
    }

    [Fact]
    public void DealEndsWithTheResultWindowScoreMarkersAndTheNextDeal()
    {
        using Table t = new Table(ToPlay);
        string result = t.PlayUntil(s => s.Contains("Points gain"));
        Assert.Contains("\"Top Bidder: South\"", result);
        Match gain = Regex.Match(result, @"""Points gain: (\d+)""[^\n]*\n[^\n]*""Opponent gain: (\d+)""");
        // The two gains are read from consecutive lines and must add up to 28.
        Assert.Equal(28, int.Parse(gain.Groups[1].Value) + int.Parse(gain.Groups[2].Value));
        // South made the bid that West doubled: two points for South's team, the marker turned twice.
        Assert.Contains("\"Points gain: 19\"", result);
        Assert.Contains("Sprite c6 = back1 at (-2.7,0.25) order 1", result);
        Assert.Contains("Sprite d6 = d6 at (-2.7,0.6) order 0", result);
        string next = t.Do(Table.Click(result, "OK") + "; frames 2; show");
        Assert.Equal(4, Table.Hand(next).Length);
        Assert.DoesNotContain("Points gain", next);
    }

    const string Quit = "click 1203 663", NewGame = "click 1203 65", Yes = "click 520 445", No = "click 760 445";

    [Fact]
    public void LeftMidDealTheSavedGameResumesWhereItWas()
    {
        using Table t = new Table(ToPlay + "; tap hq; frames 100");
        string ask = t.Do(Quit + "; show");
        Assert.Contains("\"Do you really want to\\nquit the game?\"", ask);
        Assert.Contains("Level 0 loaded.", t.Do(Yes + "; frames 2"));
        t.Prefs();
        t.Start();
        string saved = t.Do(ToGame + "; show");
        Assert.Contains("\"Do you want to play\\nsaved game?\"", saved);
        // 540 396 takes up the saved game; the refusal test clicks 740 396 instead.
        string resumed = t.Do("click 540 396; frames 2; show");
        Assert.Contains("\"Our Point: 3\\nTheir Point: 0\"", resumed);
        Assert.Contains("Sprite d8 = d8 at (0.6,0.45) order 40", resumed);
        // Hand keeps dump order, so both sides are sorted ordinally. The seven cards are the
        // eight-card hand without the hq played before quitting.
        Assert.Equal(new[] { "c7", "c8", "d10", "d1a", "h7", "s10", "s8" }, Table.Hand(resumed).OrderBy(c => c, StringComparer.Ordinal).ToArray());
        Assert.Contains("\"Your Turn\"", t.Do("frames 15; show"));
        Assert.Contains("\"Level: 1   Amature\"", t.Do("click 77 65; show"));
        Assert.Contains("a new game?", t.Do("key escape; frames 1; " + NewGame + "; show"));
    }

    [Fact]
    public void RefusingTheSavedGameCountsALossShowsTheNewLevelAndStartsAfresh()
    {
        using Table t = new Table(ToPlay + "; tap hq; frames 10; " + Quit + "; " + Yes + "; frames 2");
        // The prefs are edited between runs. With Save_progress at 200, the loss counted for
        // refusing is expected to bring level 2.
        File.WriteAllText(t.Run.Prefs, t.Prefs().Replace("Save_progress\t0", "Save_progress\t200"));
        t.Start();
        string level = t.Do(ToGame + "; click 740 396; frames 1; show");
        Assert.Contains("\"You are upgraded to Level: 2\"", level);
        string fresh = t.Do(Table.Click(level, "Next") + "; frames 3; show");
        Assert.Contains("Level 1 loaded.", fresh);
        Assert.Contains("\"BID\"", fresh);
        Assert.DoesNotContain("Our Point", fresh);
        string prefs = t.Prefs();
        Assert.Contains("Lose\t1\n", prefs);
    }

    [Fact]
    public void QuitAndNewGameAskFirstAndNoOrTheBackKeyGoesBack()
    {
        using Table t = new Table();
        string no = t.Do(Quit + "; " + No + "; frames 1; show");
        Assert.DoesNotContain("quit the game?", no);
        Assert.Contains("\"BID\"", no);
        // Two screens: the first has the new-game question without a warning sprite, and the
        // second, after Escape, has no question.
        string back = t.Do(NewGame + "; show; key escape; frames 1; show");
        Assert.Contains("\"Do you want to start\\na new game?\"", Shows(back)[0]);
        Assert.DoesNotContain("= warning", Shows(back)[0]);
        Assert.DoesNotContain("a new game?", Shows(back)[1]);
        Assert.Contains("\"BID\"", t.Do(Bid16 + "; frames 100; show"));
        string again = t.Do(NewGame + "; " + Yes + "; frames 3; show");
        Assert.Contains("Level 1 loaded.", again);
        // The text between the level load and the BID button must hold no "Pass" label, so nothing
        // of the abandoned deal's bidding is left.
        Assert.DoesNotContain("\"Pass\"\n", again.Split("Level 1 loaded.")[1].Split("Button [393,188")[0]);
        Assert.Contains("Lose\t1\n", t.Prefs());
    }

    [Fact]
    public void MenuSettingsAppearanceStatisticsHelpAndBack()
    {
        using Table t = new Table();
        string menu = t.Do("click 77 65; show");
        Assert.Contains("\"Level: 1   Amature\"", menu);
        Assert.DoesNotContain("\"BID\"", menu);
        // A name is typed and a model chosen in the settings; the name is later saved as Player1
        // and shown under the table.
        string settings = t.Do("click 180 210; click 790 324; type Rina; click 1170 497; show");
        Assert.Contains("TextField [666,288 256x72] \"Rina\"", settings);
        Assert.Contains("(model_2)", settings);
        string sound = t.Do("click 690 483; show; click 640 650; key escape; frames 1; show");
        Assert.Contains("Button [640,432 102x102] \"\" (SoundOff)", Shows(sound)[0]);
        Assert.Contains("Sound Play Card = suffle volume 0", Shows(sound)[0]);
        Assert.DoesNotContain("Your Name", Shows(sound)[1]);
        string look = t.Do("click 77 65; click 488 212; click 640 90; click 640 270; click 640 450; show");
        Assert.Contains("Button [550,7 182x165] \"\" (guistyle22) disabled", look);
        Assert.Contains("Sprite Background = Board_Black", look);
        Assert.Contains("Button [550,187 182x165] \"\" (guistyle26) disabled", look);
        Assert.Contains("Button [550,367 182x165] \"\" (guistyle30) disabled", look);
        string table = t.Do("click 640 650; key escape; frames 1; show");
        Assert.Contains("= back2 at (5,", table);
        // With the second deck the faces read "deck2", which Hand's pattern does not match, so the
        // hand is counted with its own pattern here.
        Assert.Equal(4, Regex.Matches(table, @"Sprite (\w+) = \1 deck2 at \([-\d.]+,-3.2\)").Count);
        // Statistics show the player's name and level, and the help button is expected to print
        // the URL it would open.
        string stats = t.Do("click 77 65; click 790 210; show; click 640 650; click 1100 210; click 380 446; show");
        Assert.Contains("Player Name: Rina\\nLevel: 1", stats);
        Assert.Contains("Open URL: http://en.wikipedia.org/wiki/Twenty-eight_%28card_game%29", stats);
        string game = t.Do("click 640 650; click 640 650; frames 1; show");
        Assert.Contains("\"BID\"", game);
        Assert.Contains("Label [566,670 160x48] \"Rina\"", game);
        string prefs = t.Prefs();
        Assert.Contains("Player1\tRina", prefs);
        Assert.Contains("Background\t2", prefs);
        Assert.Contains("Model_no_2\t2", prefs);
    }

    [Fact]
    public void SoundButtonSilencesTheTable()
    {
        using Table t = new Table();
        string off = t.Do("click 77 663; frames 1; show");
        Assert.Contains("(SoundOff)", off);
        Assert.Contains("Sound Play Card = suffle volume 0", off);
        Assert.Contains("Sound\t1", t.Prefs());
    }

    [Fact]
    public void SingleHandLostAtTheFirstTrickTheOpponentsTake()
    {
        using Table t = new Table(ToGame + "; " + Bid16 + "; frames 100; " + BidPass + "; frames 100; " + DoubleOk + "; frames 1; " + SingleYes + "; frames 3");
        string lead = t.Show();
        Assert.Contains("\"Your Turn\"", lead);
        string lost = t.Do("tap hq; frames 30; show");
        // In the single hand, hj is not played to the spot where it lands in the normal first
        // trick.
        Assert.DoesNotContain("Sprite hj = hj at (0.6,0.45)", lost);
        string result = t.PlayUntil(s => s.Contains("Single Hand Play"));
        Assert.Contains("\"LOSE\"", result);
        string next = t.Do(Table.Click(result, "OK") + "; frames 2; show");
        Assert.Contains("Sprite h6 = back1 at (3.13,-0.6) order 1", next);
        Assert.Contains("pc_point\t-3", t.Prefs());
    }

    [Fact]
    public void SingleHandWonWithEveryJackAndNine()
    {
        using Table t = new Table(SavedBeforeSingleHand);
        // The save is rewritten before the next Start, so the resumed deal has the edited hand.
        File.WriteAllText(t.Run.Prefs, JacksAndNines(t.Prefs()));
        t.Start();
        string offer = t.Do(ToGame + "; click 540 396; frames 2; show");
        Assert.Contains("\"Want to play single??\"", offer);
        Assert.Equal(new[] { "cj", "dj", "hj", "sj", "c9", "d9", "h9", "s9" }, Table.Hand(offer));
        t.Do(SingleYes + "; frames 2");
        string result = t.PlayUntil(s => s.Contains("Single Hand Play"));
        Assert.Contains("\"WIN\"", result);
        Assert.Contains("Sprite s6 = back1 at (3.13,-0.6) order 1", t.Do(Table.Click(result, "OK") + "; frames 1; show"));
    }

    /// <summary>
    /// Quits right after the double is acknowledged, so resuming the save offers the single hand
    /// again.
    /// </summary>
    const string SavedBeforeSingleHand = ToGame + "; " + Bid16 + "; frames 100; " + BidPass + "; frames 100; " + DoubleOk + "; frames 1; " + Quit + "; " + Yes + "; frames 1";

    /// <summary>The saved game, its deal changed: the human holds the four jacks (orders 0-3) and the four nines (16-19).</summary>
    static string JacksAndNines(string prefs)
    {
        // Reads the 32 card_order values. Each escaped index must be followed by ']', so index 1
        // never matches card_order[10].
        int[] order = Enumerable.Range(0, 32).Select(i => int.Parse(Regex.Match(prefs, @"card_order\[" + i + @"\]\t(\d+)").Groups[1].Value)).ToArray();
        for (int s = 0; s < 4; s++)
        {
            // For suit index s, position 8s receives value s and position 8s+1 receives value
            // 16+s, each by a swap that keeps the order a permutation. For s=0, if order[0]=5 and
            // value 0 sits at index 12, index 12 becomes 5 and index 0 becomes 0. A later swap
            // never disturbs an earlier placement, since the value it looks for has not been
            // placed yet.
            foreach ((int card, int wanted) in new[] { (8 * s, s), (8 * s + 1, 16 + s) })
            {
                int other = Array.IndexOf(order, wanted);
                order[other] = order[card];
                order[card] = wanted;
            }
        }
        for (int i = 0; i < 32; i++) prefs = Regex.Replace(prefs, @"card_order\[" + i + @"\]\t\d+", "card_order[" + i + "]\t" + order[i]);
        return prefs;
    }

    [Fact]
    public void ComputerSeatVoidInTheLedSuitAsksForTheTrump()
    {
        using Table t = new Table(ToPlay);
        string asks = t.PlayUntil(s => s.Contains("know the trump"));
        Assert.Contains("Sprite Tram Card = back1", asks);
        string shown = t.Do(Table.Click(asks, "OK") + "; frames 1; show");
        Assert.Matches(@"Sprite Tram Card = sprite_(club|diamond|heart|spade) ", shown);
    }

    [Fact]
    public void SkipOnADecidedDealGoesStraightToTheResult()
    {
        using Table t = new Table(ToPlay);
        string decided = t.PlayUntil(s => s.Contains("\"Skip\""));
        Assert.Contains("\"Points gain: ", t.Do(Table.Click(decided, "Skip") + "; frames 2; show"));
    }

    [Fact]
    public void MarriageOfTrumpKingAndQueenChangesTheBid()
    {
        using Table t = new Table(ToPlay);
        string married = t.PlayUntil(s => s.Contains("got Marriage"), 3000);
        Match m = Regex.Match(married, @"""Call (increased|reduced) to (\d+)""");
        Assert.True(m.Success);
        // The new call must also appear in the label that gives the top bidder, then " - ", then
        // the bid.
        Assert.Contains(" - " + m.Groups[2].Value + "\"", married);
        Assert.DoesNotContain("got Marriage", t.Do(Table.Click(married, "OK") + "; frames 1; show"));
    }

    /// <summary>The human's turn in a trick whose led suit he lacks, the trump still hidden.</summary>
    static bool VoidInTheLedSuit(string s)
    {
        if (!s.Contains("\"Your Turn\"") || !s.Contains("Tram Card = back")) return false;
        // Candidates are the cards played to the three spots other than the human's. Orders grow
        // as cards are played, so the lowest is the lead. A card name's first letter is its suit,
        // and every hand card must differ from the lead's. With no card played yet, as when the
        // human leads, it returns false.
        Match led = Regex.Matches(s, @"Sprite (\w+) = \1 at \((0.6,0.45|1.1,0|0.1,0)\) order (\d+)").OrderBy(m => int.Parse(m.Groups[3].Value)).FirstOrDefault();
        return led != null && Table.Hand(s).All(c => c[0] != led.Groups[1].Value[0]);
    }

    [Fact]
    public void VoidHumanMayAskForTheTrumpButNotWhenLeading()
    {
        using Table t = new Table(ToPlay);
        // Tapping the trump while leading only brings a warning; click 700 436 closes it.
        Assert.Contains("\"You can't know\\n the trump now\"", t.Do("tap Tram Card; show"));
        t.Do("click 700 436; frames 1");
        string turn = t.PlayUntil(VoidInTheLedSuit, 4000);
        string shown = t.Do("tap Tram Card; frames 1; show");
        Match trump = Regex.Match(shown, @"Sprite Tram Card = sprite_(\w)");
        Assert.True(trump.Success, shown);
        // Trump cards are picked by comparing first letters with the shown sprite; for example,
        // sprite_spade gives 's'.
        string[] trumps = Table.Hand(turn).Where(c => c[0] == trump.Groups[1].Value[0]).ToArray();
        string[] others = Table.Hand(turn).Except(trumps).ToArray();
        // The move check runs only when the hand holds both trumps and other cards; otherwise
        // showing the trump is all the test checks.
        if (trumps.Length > 0 && others.Length > 0)
        {
            string wrong = t.Do("tap " + others[0] + "; show");
            Assert.Contains("\"Wrong Move\"", wrong);
            Assert.Contains("Sprite " + trumps[0] + " = " + trumps[0] + " at (0.6,-0.45)", t.Do(Table.Click(wrong, "OK") + "; tap " + trumps[0] + "; show"));
        }
    }

    [Fact]
    public void MatchOverAtSixShowsGameOverThenTheAwardAndANewMatch()
    {
        using Table t = new Table(ToPlay + "; tap hq; frames 10; " + Quit + "; " + Yes + "; frames 2");
        string saved = t.Prefs();
        // pt_point 4 lets the doubled deal end the match, and Award7_count 10 is expected to earn
        // Award7 at Game Over.
        File.WriteAllText(t.Run.Prefs, saved.Replace("pt_point\t0", "pt_point\t4").Replace("Award7_count\t0", "Award7_count\t10"));
        t.Start();
        t.Do(ToGame + "; click 540 396; frames 2");
        string over = t.PlayUntil(s => s.Contains("Game Over"));
        Assert.Contains("\"Loser\"", over);
        string award = t.Do(Table.Click(over, "Next") + "; frames 1; show");
        Assert.Contains("\"You got an achivement\"", award);
        Assert.Contains("Level 1 loaded.", t.Do(Table.Click(award, "Next") + "; frames 2"));
        string prefs = t.Prefs();
        Assert.Contains("Lose\t1\n", prefs);
        Assert.Contains("Award7\t2\n", prefs);
    }

    [Fact]
    public void MatchOverWithNoWindowToFollowKeepsItsCountsWhenNextStartsANewMatch()
    {
        // Lost: South's doubled 17 takes the opponents from 4 marks to 6.
        using (Table t = new Table(ToPlay + "; tap hq; frames 10; " + Quit + "; " + Yes + "; frames 2"))
        {
            File.WriteAllText(t.Run.Prefs, t.Prefs().Replace("pt_point\t0", "pt_point\t4"));
            t.Start();
            NextAfterGameOver(t, ToGame + "; click 540 396; frames 2", "Loser", "No of Win: 0\\nNo of lose: 1", "Box [512,22 384x72] \"<Empty>\"\n");
        }
        // Won: a single hand takes the human's team from 5 marks to 8; its own awards already got.
        using (Table t = new Table(SavedBeforeSingleHand))
        {
            string prefs = JacksAndNines(t.Prefs()).Replace("pc_point\t0", "pc_point\t5");
            foreach (int award in new[] { 1, 6, 9 }) prefs = prefs.Replace("Award" + award + "\t0", "Award" + award + "\t2");
            File.WriteAllText(t.Run.Prefs, prefs);
            t.Start();
            NextAfterGameOver(t, ToGame + "; click 540 396; frames 2; " + SingleYes + "; frames 2", "Winner", "No of Win: 1\\nNo of lose: 0", "Box [512,22 125x72] \"<Full>\"");
        }
    }

    /// <summary>
    /// Resumes, plays to Game Over and checks that Next loads a new match at once. It then opens
    /// the menu and the statistics, taking two screens.
    /// </summary>
    static void NextAfterGameOver(Table t, string resume, string result, string counted, string bar)
    {
        t.Do(resume);
        string over = t.PlayUntil(s => s.Contains("Game Over"));
        Assert.Contains("\"" + result + "\"", over);
        Assert.Contains("Level 1 loaded.", t.Do(Table.Click(over, "Next") + "; frames 2"));
        string menu = t.Do("click 77 65; show; click 790 210; show");
        Assert.Contains(bar, Shows(menu)[0]);
        // With bar removed, no other box may read <Full>. In the lost case bar itself reads
        // <Empty>, so no box may be full.
        Assert.DoesNotContain("<Full>", Shows(menu)[0].Replace(bar, ""));
        Assert.Contains(counted, Shows(menu)[1]);
    }

    [Fact]
    public void BackKeyClosesTheWarningsAndPlayGoesOn()
    {
        using Table t = new Table(ToPlay);
        Assert.Contains("the trump now", t.Do("tap Tram Card; show"));
        string led = t.Do("key escape; frames 1; tap hq; frames 1; show");
        Assert.DoesNotContain("the trump now", led);
        Assert.Contains("Sprite hq = hq at (0.6,-0.45) order 36", led);
        Assert.Contains("\"Wrong Move\"", t.Do("frames 115; tap c7; show"));
        string played = t.Do("key escape; frames 2; tap d10; frames 1; show");
        Assert.DoesNotContain("Wrong Move", played);
        Assert.Contains("Sprite d10 = d10 at (0.6,-0.45) order 42", played);
        // Left and resumed, the game comes back with neither warning open.
        t.Do(Quit + "; " + Yes + "; frames 2");
        t.Prefs();
        t.Start();
        string resumed = t.Do(ToGame + "; click 540 396; frames 2; show");
        Assert.DoesNotContain("Wrong Move", resumed);
        Assert.Contains("Sprite d10 = d10 at (0.6,-0.45) order 42", resumed);
    }
}
