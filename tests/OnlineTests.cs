/*
 * Drives the online game through one or more example processes, each wrapped in a Table that owns
 * its own GameRun folder and pipes. A Table writes commands followed by show, reads up to the
 * blank line that ends the screen, and keeps the latest screen in Screen and every screen so far
 * in Seen; the tests then search those texts. Processes given the same PLAYGAMES_ROOM_PORT end up
 * at one table, so each test uses a port of its own. Step is a plain player that answers whatever
 * the screen asks, and tests loop on it, with a cap on iterations, until a wanted text appears.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>One player's process of the online game, driven a screen at a time as a user would.</summary>
sealed class Table : IDisposable
{
    public readonly GameRun Run = new GameRun();
    readonly Process process;
    public string Screen = string.Empty;
    /// <summary>
    /// Every screen read so far, joined, so a test can find something that was shown only briefly.
    /// </summary>
    public string Seen = string.Empty;

    public Table(int port, int size, string player = "Player Blue")
    {
        // Room port, room size and player name reach the process as environment settings; the seed
        // stays at GameRun's default.
        process = Run.Start(("PLAYGAMES_ROOM_PORT", port.ToString()), ("PLAYGAMES_ROOM_SIZE", size.ToString()), ("PLAYGAMES_PLAYER", player));
    }

    /// <summary>Home, its second Play button, then the lobby's Sign In.</summary>
    public static Table InLobby(int port, int size, string player = "Player Blue")
    {
        Table t = new Table(port, size, player);
        t.Do("frames 1; click 165 338; frames 2; click 640 324; frames 2");
        return t;
    }

    /// <summary>Gives commands, then shows the screen and returns it.</summary>
    public string Do(string commands)
    {
        Send(commands);
        return Read();
    }

    void Send(string commands)
    {
        // Each "; " becomes a new line and one show is added, so exactly one screen comes back for
        // Read. A bare ";" is left as it is.
        process.StandardInput.Write(commands.Replace("; ", "\n") + "\nshow\n");
        process.StandardInput.Flush();
    }

    /// <summary>Gives two players the same commands at once, as two users pressing together.</summary>
    public static void Together(Table a, Table b, string commands)
    {
        // Both writes go out before either read, so the two processes get the commands at about
        // the same time instead of one after the other's screen.
        a.Send(commands);
        b.Send(commands);
        a.Read();
        b.Read();
    }

    string Read()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // A null line means standard output closed, so the process has ended; its error output
        // goes into the exception.
        for (string line; (line = process.StandardOutput.ReadLine()) != "";)
        {
            if (line == null) throw new Exception("the game ended:\n" + sb + process.StandardError.ReadToEnd());
            sb.AppendLine(line);
        }
        Screen = sb.ToString();
        Seen += Screen;
        return Screen;
    }

    public bool Has(string text) { return Screen.Contains(text); }

    /// <summary>Runs paced frames until the screen shows the text (what other processes send takes real time).</summary>
    public string WaitFor(string text)
    {
        // Each try lets a tenth of a second of real time pass; after fifty tries (about five
        // seconds) it returns whatever is on screen without failing, and the caller asserts.
        for (int i = 0; i < 50 && !Do("wait 0.1").Contains(text); i++) { }
        return Screen;
    }

    public Match Button(string text)
    {
        // The text must match exactly and the line must end right after the optional style, so a
        // line carrying more text after it, such as " disabled", does not match.
        return Regex.Match(Screen, @"Button \[(\d+),(\d+) (\d+)x(\d+)\] """ + Regex.Escape(text) + @"""( \(\w+\))?\n");
    }

    public string Click(string text) { return ClickAt(Button(text), text); }

    public string ClickAt(Match m, string what)
    {
        // One extra frame runs after the click before the screen is shown.
        return Do(ClickOn(m, what) + "; frames 1");
    }

    /// <summary>The command that clicks the middle of a button found on the screen.</summary>
    public string ClickOn(Match m, string what)
    {
        // Fails with the whole screen when the button is absent. The centre uses integer halves:
        // [600,620 80x60] gives click 640 650.
        Assert.True(m.Success, "no button " + what + " on\n" + Screen);
        int x = int.Parse(m.Groups[1].Value) + int.Parse(m.Groups[3].Value) / 2, y = int.Parse(m.Groups[2].Value) + int.Parse(m.Groups[4].Value) / 2;
        return "click " + x + " " + y;
    }

    /// <summary>The cards of this device's hand, left to right.</summary>
    public string[] Hand()
    {
        // Hand cards are the sprites at y -2.35, sorted by x as a number; e.g. x values -1.2, 0.4,
        // -0.4 give the order -1.2, -0.4, 0.4.
        return Regex.Matches(Screen, @"Sprite (\w+) = \w+ at \((-?[\d.]+),-2\.35\)").Cast<Match>()
            .OrderBy(m => float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture)).Select(m => m.Groups[1].Value).ToArray();
    }

    /// <summary>One move of a plain player: whatever the screen asks for (low: his lowest card that may be played).</summary>
    public void Step(bool single = false, bool low = false)
    {
        // Makes one move in a fixed order of priority: deal buttons, then bidding (16 when
        // offered, else Pass), Club as trump, Yes or No by the single flag, OK, a card on his
        // turn, and otherwise fifteen frames so time passes.
        if (Button("New Deal").Success) Click("New Deal");
        else if (Button("Next Deal").Success) Click("Next Deal");
        else if (Button("Pass").Success) Click(Button("16").Success ? "16" : "Pass");
        else if (Has("\"Set Trump\"")) ClickAt(Regex.Match(Screen, @"Button \[(\d+),(\d+) (\d+)x(\d+)\] """" \(Club\)"), "Club");
        else if (Button("Yes").Success) Click(single ? "Yes" : "No");
        else if (Button("OK").Success) Click("OK");
        else if (Has("\"Your\\nTurn\""))
        {
            // With low, a rank later in this array comes first: 7, 8, q, k, 10, 1a, 9, j, so a
            // hand hj, c7, s10 is tried as c7, s10, hj. Cards are tapped in turn until the turn
            // label goes away, which passes over cards the rules refuse.
            foreach (string card in low ? Hand().OrderByDescending(c => Array.IndexOf(new[] { "j", "9", "1a", "10", "k", "q", "8", "7" }, c.Substring(1))).ToArray() : Hand())
                if (Do("tap " + card).Contains("Your\\nTurn") == false) break;
        }
        else Do("frames 15");
    }

    public void Dispose()
    {
        // Returns once the folder is gone, so a second Dispose, an explicit call followed by the
        // using, does nothing.
        if (Run.Folder == null || !System.IO.Directory.Exists(Run.Folder)) return;
        // Any failure while closing input or waiting, including error output, ends with the
        // process killed if it still runs.
        try { process.StandardInput.Close(); GameRun.Finish(process); }
        catch (Exception) { if (!process.HasExited) process.Kill(true); }
        process.Dispose();
        Run.Dispose();
    }
}

/// <summary>The online game (Home's second Play): one process alone, or several on a room port of their own per test.</summary>
public class OnlineTests
{
    /// <summary>
    /// The text right after the bounds, so Label("Game aborted.") matches any element whose text is
    /// exactly that.
    /// </summary>
    static string Label(string text) { return "] \"" + text + "\""; }

    [Fact]
    public void LobbySignsInShowsTheLeaderboardSignsOutAndGoesBackHome()
    {
        using Table t = new Table(47310, 1);
        // Home's second Play without signing in: only Sign In is offered until the click below.
        t.Do("frames 1; click 165 338; frames 2");
        Assert.Contains("Level 2 loaded.", t.Screen);
        Assert.True(t.Button("Sign In").Success);
        Assert.False(t.Button("Quick Game").Success);
        t.Click("Sign In");
        Assert.Contains("[play games] signed in as Player Blue", t.Screen);
        foreach (string b in new[] { "Quick Game", "Invite", "Inbox", "Leaderboard", "Back" }) Assert.True(t.Button(b).Success, b);
        Assert.DoesNotContain("Sprite", t.Screen);
        Assert.Contains("[play games] leaderboard YOUR_LEADERBOARD_ID: Player Blue 0", t.Click("Leaderboard"));
        Assert.Contains("[play games] signed out", t.Click("Sign Out"));
        Assert.True(t.Button("Sign In").Success);
        Assert.False(t.Button("Quick Game").Success);
        Assert.Contains("Level 0 loaded.", t.Click("Back"));
        Assert.Contains("\"29 Card Game\"", t.Screen);
    }

    /// <summary>
    /// Each answer uses its own port, so the two cases never share a room.
    /// </summary>
    [Theory]
    [InlineData("Accept")]
    [InlineData("Decline")]
    public void AnInvitationFromAnotherProcessIsAcceptedOrTakenFromTheInbox(string answer)
    {
        using Table a = Table.InLobby(answer == "Accept" ? 47314 : 47315, 2, "Player Blue");
        using Table b = Table.InLobby(answer == "Accept" ? 47314 : 47315, 2, "Player Red");
        Assert.Contains("Waiting for opponents", b.Click("Invite"));
        a.WaitFor("invited you");
        Assert.Contains(Label("Player Red invited you to play"), a.Screen);
        // After Decline the invitation is gone, yet Inbox still takes a into b's room.
        a.Click(answer);
        if (answer == "Decline")
        {
            Assert.DoesNotContain("invited you", a.Screen);
            a.Click("Inbox");
        }
        a.WaitFor("P- Red");
        b.WaitFor("P- Blue");
        Assert.Contains(Label("P- Red"), a.Screen);
        Assert.Contains(Label("P- Blue"), b.Screen);
        // b, who invited, has New Deal while a is told to wait.
        Assert.True(b.Button("New Deal").Success);
        Assert.Contains(Label("Please\\nWait..."), a.Screen);
    }

    [Fact]
    public void WaitingShowsProgressAndAbortOrAFailedRoomReturnsToTheLobby()
    {
        using Table t = Table.InLobby(47316, 2);
        t.Click("Quick Game");
        t.WaitFor("1 Player is connected");
        Assert.Contains(Label("Waiting for opponents...\\n1 Player is connected so far"), t.Screen);
        // Bar is the width of the progress foreground; it must start between 448 and 896 * 56 /
        // 100, which is 501 with integer division, and grow with frames.
        int Bar() { return int.Parse(Regex.Match(t.Screen, @"Box \[192,450 (\d+)x36\] ""<ProgressBarFgTexture>""").Groups[1].Value); }
        int before = Bar();
        Assert.InRange(before, 448, 896 * 56 / 100);
        t.Do("frames 60");
        Assert.True(Bar() > before);
        t.Click("<< Abort");
        Assert.True(t.Button("Quick Game").Success);

        // With no invitations, the Inbox room fails after a couple of frames; OK clears the
        // message and leaves the lobby in place.
        Assert.Contains("[play games] inbox: no invitations", t.Click("Inbox"));
        t.Do("frames 2");
        Assert.Contains(Label("Game setup failed."), t.Screen);
        t.Click("OK");
        Assert.True(t.Button("Inbox").Success);
        Assert.DoesNotContain("Game setup failed.", t.Screen);
    }

    [Fact]
    public void AlonePlaysWholeDealsAgainstTheThreeEmptySeats()
    {
        using Table t = Table.InLobby(47317, 1);
        t.Click("Quick Game");
        t.WaitFor("New Deal");
        Assert.Contains(Label("North"), t.Screen);
        Assert.Contains(Label("West"), t.Screen);
        Assert.Contains(Label("South"), t.Screen);
        // At most 400 steps until North is shown as max bidder; then everything a deal passes
        // through is looked for in Seen.
        for (int i = 0; i < 400 && !t.Has("Max Bidder : North"); i++) t.Step();
        t.Click("OK");
        for (int i = 0; i < 20 && !t.Has("(Player2Think)") && !t.Has("\"Pass\""); i++) t.Step();
        string seen = t.Seen;
        foreach (string step in new[] { "\"New Deal\"", "\"BID\"", "\"Set Trump\"", "Top Bidder: P- Blue\\nTop Bid: 16", "\"Double\"", "North is\\nsetting the Trump",
            "\"Next Deal\"", "Want to play single??", "Your\\nTurn", "Max Bidder : P- Blue" })
            Assert.Contains(step, seen);
        Assert.Matches(@"Sprite [hs]6 = (Heart|Spade)Card", seen);
        Assert.Matches(@"Sprite [dc]6 = (Diamond|Club)Card", seen);
        // Each of the four spots where played cards land must have been used at least once.
        foreach (string spot in new[] { "(0.7,-0.5)", "(1.4,0)", "(0.7,0.5)", "(0,0) order 4" }) Assert.Matches(@"Sprite \w+ = \w+ at \" + spot.Replace(")", "\\)"), seen);
        Assert.Contains(Label("Top Bidder :\\nWest - 16"), t.Screen);
    }

    /// <summary>Blue and Red in a room of two by Quick Game, Blue at his New Deal.</summary>
    static Table[] Pair(int port)
    {
        // Blue enters Quick Game before Red starts, and only Blue is waited on for New Deal;
        // callers wait on Red themselves.
        Table a = Table.InLobby(port, 2, "Player Blue");
        a.Click("Quick Game");
        Table b = Table.InLobby(port, 2, "Player Red");
        b.Click("Quick Game");
        a.WaitFor("New Deal");
        return new[] { a, b };
    }

    [Fact]
    public void TwoProcessesPlayTheSameDealsEachFromHisOwnSeat()
    {
        Table[] pair = Pair(47318);
        using Table a = pair[0], b = pair[1];
        b.WaitFor("P- Blue");
        for (int i = 0; i < 400 && !(a.Has("Max Bidder") && b.Has("Max Bidder")); i++)
        {
            a.Step();
            // Red holds back his Double until Blue shows Wait!, then lets half a second of real
            // time pass before doubling.
            if (!b.Button("Double").Success) b.Step();
            else if (a.Has(Label("Wait!")))
            {
                b.Do("wait 0.5");
                b.Click("Double");
                Assert.Contains(Label("P- Red Say Double"), b.Click("OK"));
            }
        }
        Assert.Contains(Label("P- Red Say Double"), a.Seen);
        Assert.Contains("\"Re-Double\"", a.Seen);
        Assert.Contains("Max Bidder : P- Blue\\nMax Bid : 16", b.Screen);
        // The same points on both screens show both processes played the same deal.
        Assert.Equal(Regex.Match(a.Screen, "Points Gain : \\d+").Value, Regex.Match(b.Screen, "Points Gain : \\d+").Value);
        Assert.Contains("Label [19,432 116x72] \"16\"", b.Seen);
        Assert.Contains("Label [1139,432 116x72] \"Pass\"", a.Seen);
        // The card Blue played at his own spot (0.7,-0.5) shows at (0,0) for Red, and Red's at
        // (1.4,0) for Blue: each sees the table turned to his seat.
        string mine = Regex.Match(a.Seen, @"Sprite (\w+) = \w+ at \(0.7,-0.5\)").Groups[1].Value;
        Assert.Contains("Sprite " + mine + " = " + mine + " at (0,0)", b.Seen);
        string his = Regex.Match(b.Seen, @"Sprite (\w+) = \w+ at \(0.7,-0.5\)").Groups[1].Value;
        Assert.Contains("Sprite " + his + " = " + his + " at (1.4,0)", a.Seen);
    }

    [Fact]
    public void TheFirstPlayerLeavesAfterHisSeventhCardBidAndTheOthersPlayTheDealOutTillOneIsLeft()
    {
        using Table a = Table.InLobby(47319, 3, "Player Blue");
        using Table b = Table.InLobby(47319, 3, "Player Red");
        using Table c = Table.InLobby(47319, 3, "Player Green");
        // Red clicks first, then Blue and Green; the loop has Blue take the seventh card as trump
        // while Red always passes, until Blue's first turn.
        b.Click("Quick Game");
        a.Click("Quick Game");
        c.Click("Quick Game");
        b.WaitFor("New Deal");
        for (int i = 0; i < 400 && !a.Has("Your\\nTurn"); i++)
        {
            if (a.Has("\"Set Trump\"")) a.Click("7'th\\nCard");
            else a.Step();
            if (b.Button("Pass").Success) b.Click("Pass");
            else b.Step();
            c.Step();
        }
        Assert.Contains(Label("7'th card is :\\nq of Heart"), a.Seen);
        // Blue's process is closed in the middle of the deal; the others then see his seat named
        // North.
        a.Dispose();
        b.WaitFor("\"North\"");
        c.WaitFor("\"North\"");
        Assert.Contains("Label [1110,240 160x48] \"North\"", b.Screen);
        Assert.Contains("Label [9,240 160x48] \"North\"", c.Screen);
        for (int i = 0; i < 400 && !(b.Has("Max Bidder") && c.Has("Max Bidder")); i++)
        {
            b.Step(low: true);
            c.Step(low: true);
        }
        Assert.Contains("Max Bidder : North", c.Screen);
        // The trump was shown and the seventh card, hq, was later played at (1.4,0) on Red's
        // screen.
        Assert.Contains("Sprite Tram Card = spriteImage3", b.Seen);
        Assert.Contains("Sprite hq = hq at (1.4,0)", b.Seen);

        // Red leaves by the back-styled button with no text and is at once in the lobby; Green is
        // then told the game aborted.
        Assert.True(b.ClickAt(Regex.Match(b.Screen, @"Button \[(\d+),(\d+) (\d+)x(\d+)\] """" \(BackStyle\)"), "back").Contains("\"Quick Game\""));
        c.WaitFor("Game aborted.");
        Assert.Contains(Label("Game aborted."), c.Screen);
        c.Click("OK");
        Assert.True(c.Button("Quick Game").Success);
    }

    [Fact]
    public void GameOverAtSixReturnsToTheLobbyAndTheSoundButtonToggles()
    {
        using Table t = Table.InLobby(47320, 1);
        t.Click("Quick Game");
        t.WaitFor("New Deal");
        // Every single question is answered Yes, until the first one-shot sound is heard.
        for (int i = 0; i < 400 && !t.Has("Sound One shot audio = Grab"); i++) t.Step(true);
        Assert.Contains("Sound One shot audio = Grab volume 1 at (0,0)", t.Screen);
        Assert.Contains("(SoundOff)", t.ClickAt(Regex.Match(t.Screen, @"Button \[(\d+),(\d+) (\d+)x(\d+)\] """" \(SoundOn\)"), "sound"));
        t.Do("frames 31");
        // Output from here on is checked, after sound off and 31 frames, for any one-shot audio.
        int quiet = t.Seen.Length;
        for (int i = 0; i < 400 && !t.Has("Game Over"); i++) t.Step(true);
        Assert.DoesNotContain("One shot audio", t.Seen.Substring(quiet));
        Assert.Contains(Label("Single hand played\\nby P- Blue"), t.Seen);
        Assert.Contains(Label("You Lose"), t.Screen);
        t.Click("OK");
        Assert.True(t.Button("Quick Game").Success);
        // This lost match counts 5 on the leaderboard.
        Assert.Contains("[play games] leaderboard YOUR_LEADERBOARD_ID: Player Blue 5", t.Click("Leaderboard"));
    }

    [Fact]
    public void TwoPlayersEachCountTheirMatchOnceThoughEverySeatConfirmsItsEnd()
    {
        Table[] pair = Pair(47323);
        using Table a = pair[0], b = pair[1];
        // Both play on to the end of the match, each deal's result confirmed by both at once.
        static bool Result(Table t) { return (t.Has("Single hand played") || t.Has("Max Bidder")) && t.Button("OK").Success; }
        // At most 800 rounds: when both show a deal result with OK, one click goes to both
        // together and a shared frame follows; otherwise each steps alone, Blue choosing single
        // hands.
        for (int i = 0; i < 800 && !(a.Has("Game Over") && b.Has("Game Over")); i++)
        {
            if (Result(a) && Result(b))
            {
                // Blue's OK position is used for both, so both screens must place OK alike.
                Table.Together(a, b, a.ClickOn(a.Button("OK"), "OK"));
                Table.Together(a, b, "frames 1");
            }
            if (!a.Has("Game Over") && !Result(a)) a.Step(true);
            if (!b.Has("Game Over") && !Result(b)) b.Step();
        }
        a.Do("wait 0.5");
        b.Do("wait 0.5");
        // The first OK leaves the room, which may take the other back too.
        foreach (Table t in new[] { a, b }) if (!t.Button("Quick Game").Success) t.Click("OK");
        // Opposite teams: one win (10) and one loss (5).
        string blue = Regex.Match(a.Click("Leaderboard"), @"Player Blue (\d+)").Groups[1].Value, red = Regex.Match(b.Click("Leaderboard"), @"Player Red (\d+)").Groups[1].Value;
        // Ordering by length puts "5" before "10" whoever won, so the check needs one score of
        // each.
        Assert.Equal(new[] { "5", "10" }, new[] { blue, red }.OrderBy(s => s.Length).ToArray());
    }

    [Fact]
    public void OnHisTurnAPlayerMustFollowTheLedSuitWhenHeHoldsIt()
    {
        using Table t = Table.InLobby(47321, 1);
        t.Click("Quick Game");
        t.WaitFor("New Deal");
        for (int i = 0; i < 400; i++)
        {
            // A card from another seat on the table: one of the other three spots, with a draw
            // order from 41 to 79.
            Match led = Regex.Match(t.Screen, @"Sprite (\w+) = \w+ at \((1.4,0|0.7,0.5|0,0)\) order (4[1-9]|[5-7]\d)\n");
            string[] hand = t.Hand();
            // Acts only when he can follow and also holds another suit, so a refused tap and an
            // accepted one can both be tried.
            if (t.Has("Your\\nTurn") && led.Success && hand.Any(c => c[0] == led.Groups[1].Value[0]) && hand.Any(c => c[0] != led.Groups[1].Value[0]))
            {
                string other = hand.First(c => c[0] != led.Groups[1].Value[0]), follow = hand.First(c => c[0] == led.Groups[1].Value[0]);
                Assert.Contains("Your\\nTurn", t.Do("tap " + other));
                Assert.Contains(other, t.Hand());
                Assert.DoesNotContain("Your\\nTurn", t.Do("tap " + follow));
                // The accepted card moves to his own spot at (0.7,-0.5).
                Assert.Contains("Sprite " + follow + " = " + follow + " at (0.7,-0.5)", t.Screen);
                return;
            }
            t.Step();
        }
        Assert.Fail("no trick to follow");
    }

    [Fact]
    public void WhoShowsTheTrumpWhenHeCannotFollowMustPlayTrump()
    {
        using Table t = Table.InLobby(47322, 1);
        t.Click("Quick Game");
        t.WaitFor("New Deal");
        bool outOfTurn = false;
        for (int i = 0; i < 600; i++)
        {
            Match led = Regex.Match(t.Screen, @"Sprite (\w+) = \w+ at \((1.4,0|0.7,0.5|0,0)\) order (4[1-9]|[5-7]\d)\n");
            // He holds nothing of the suit of a card from another seat and the trump is still face
            // down.
            bool voidAndHidden = led.Success && !t.Hand().Any(c => c[0] == led.Groups[1].Value[0]) && t.Has("Sprite Tram Card = BackCard");
            // The check on (0.7,-0.5) leaves out tricks where he has already played.
            if (!outOfTurn && voidAndHidden && !t.Has("Your\\nTurn") && !Regex.IsMatch(t.Screen, @"at \(0.7,-0.5\) order (4[1-9]|[5-7]\d)\n"))
            {
                // Another seat led and his turn is yet to come: the trump stays hidden.
                Assert.Contains("Sprite Tram Card = BackCard", t.Do("tap Tram Card; frames 1"));
                outOfTurn = true;
            }
            if (outOfTurn && voidAndHidden && t.Has("Your\\nTurn"))
            {
                // On his own turn the tap shows the trump; the image number 1 to 4 picks c, d, h
                // or s, so spriteImage3 gives h.
                string trump = Regex.Match(t.Do("tap Tram Card; frames 1"), @"Sprite Tram Card = spriteImage(\d)").Groups[1].Value;
                Assert.NotEqual("", trump);
                char suit = "cdhs"[int.Parse(trump) - 1];
                string[] hand = t.Hand();
                // Needs both a trump and another card; otherwise the loop goes on to look for a
                // later trick.
                if (hand.Any(c => c[0] == suit) && hand.Any(c => c[0] != suit))
                {
                    string other = hand.First(c => c[0] != suit);
                    Assert.Contains("Your\\nTurn", t.Do("tap " + other));
                    Assert.DoesNotContain("Your\\nTurn", t.Do("tap " + hand.First(c => c[0] == suit)));
                    return;
                }
            }
            t.Step();
        }
        // Reached only when 600 steps brought no such trick.
        Assert.Fail("no trick to trump");
    }
}
