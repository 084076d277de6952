using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The Bluetooth game (Home's third Play, level 3), played as people would: several processes of the
/// example at once, each with its own prefs, device name and the table's loopback ports.
/// </summary>
public class BluetoothTests
{
    const string ToLobby = "frames 1; click 165 475; frames 1";

    /// <summary>One phone: a process of the example, given commands and read screen by screen.</summary>
    sealed class Device : IDisposable
    {
        readonly GameRun run = new GameRun();
        readonly Process process;
        public readonly StringBuilder Log = new StringBuilder();
        public string Screen = "", LastAction;
        public bool Host, Bid, Double, Single, ShowedTrump;
        public Func<Device, string> Lead;

        public Device(string name, int port, string commands, string seed = "1", string bluetooth = "on")
        {
            process = run.Start(("GAME_DEVICE_NAME", name), ("GAME_NETWORK_PORT", port.ToString()), ("GAME_BLUETOOTH_PORT", (port + 1).ToString()), ("GAME_SEED", seed), ("GAME_BLUETOOTH", bluetooth));
            Do(ToLobby + "; click 780 72; type " + name + "; " + commands);
        }

        public void Send(string commands)
        {
            try
            {
                process.StandardInput.Write(commands.Replace("; ", "\n") + "\nshow\n");
                process.StandardInput.Flush();
            }
            catch (System.IO.IOException) { throw new Exception("The game ended: " + process.StandardError.ReadToEnd()); }
        }

        public string Read()
        {
            StringBuilder screen = new StringBuilder();
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null && line != "") screen.AppendLine(line);
            Screen = screen.ToString();
            Log.AppendLine(Screen);
            return Screen;
        }

        public string Do(string commands)
        {
            Send(commands);
            return Read();
        }

        public string Click(string text, string style = null) { return Do(Button(Screen, text, style)); }

        public void Dispose()
        {
            process.StandardInput.Close();
            if (!process.WaitForExit(10000)) process.Kill(true);
            process.Dispose();
            run.Dispose();
        }
    }

    static readonly Regex ButtonLine = new Regex(@"^Button \[(\d+),(\d+) (\d+)x(\d+)\] ""(.*?)""(?: \((\w+)\))?( disabled)?$", RegexOptions.Multiline);
    static readonly Regex SpriteLine = new Regex(@"^Sprite (\S+) = (\S+) at \(([-\d.]+),([-\d.]+)\) order (\d+)$", RegexOptions.Multiline);
    const string Ranks = "7 8 q k 10 1a 9 j";

    /// <summary>A click on the enabled button with that text (and style), or null when there is none.</summary>
    static string Button(string screen, string text, string style = null)
    {
        Match m = ButtonLine.Matches(screen).FirstOrDefault(b => b.Groups[5].Value == text && (style == null || b.Groups[6].Value == style) && !b.Groups[7].Success);
        if (m == null) return null;
        return "click " + (int.Parse(m.Groups[1].Value) + int.Parse(m.Groups[3].Value) / 2) + " " + (int.Parse(m.Groups[2].Value) + int.Parse(m.Groups[4].Value) / 2);
    }

    static List<(string name, string sprite, float x, float y, int order)> Sprites(string screen)
    {
        return SpriteLine.Matches(screen).Select(m => (m.Groups[1].Value, m.Groups[2].Value, float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture),
            float.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture), int.Parse(m.Groups[5].Value))).ToList();
    }

    /// <summary>The cards in this player's hand, left to right.</summary>
    static List<string> Hand(string screen)
    {
        return Sprites(screen).Where(s => s.y == -2.35f && s.name.Length < 4).OrderBy(s => s.x).Select(s => s.name).ToList();
    }

    /// <summary>The cards of the trick on the table, in the order they were played.</summary>
    static List<string> Table(string screen)
    {
        return Sprites(screen).Where(s => s.order > 40 && s.order < 100 && s.x < 10 && s.y != -2.35f).OrderBy(s => s.order).Select(s => s.name).ToList();
    }

    static int Rank(string card) { return Ranks.Split(' ').ToList().IndexOf(card.Substring(1)); }

    /// <summary>What the person at this device does next, read from his screen; null when nothing is his to do.</summary>
    static string Next(Device d)
    {
        string s = d.Screen;
        foreach (string text in new[] { "Start", "New Deal", "Next Deal" }) if (Button(s, text) != null) return Button(s, text);
        if (s.Contains("\"BID\"")) return Button(s, d.Bid ? "28" : "Pass");
        if (s.Contains("\"Set Trump\"")) return Button(s, "", new[] { "Club", "Diamond", "Heart", "Spade" }["cdhs".IndexOf(Hand(s)[0][0])]);
        if (s.Contains("Want to play single??")) return Button(s, d.Single ? "Yes" : "No");
        if (d.Double && Button(s, "Double") != null) return Button(s, "Double");
        if (Button(s, "OK") != null) return Button(s, "OK");
        List<string> hand = Hand(s), table = Table(s);
        if (s.Contains("\"Your\\nTurn\""))
        {
            if (table.Count == 0) return "tap " + (d.Lead != null ? d.Lead(d) : hand.OrderBy(Rank).Last());
            List<string> follow = hand.Where(c => c[0] == table[0][0]).OrderBy(Rank).ToList();
            if (follow.Count > 0) return "tap " + follow.Last();
            // One who cannot follow shows the trump, then must play one if he has it.
            Match shown = Regex.Match(s, "Sprite Tram Card = spriteImage(\\d)");
            if (!shown.Success && !d.ShowedTrump)
            {
                d.ShowedTrump = true;
                return "tap Tram Card";
            }
            char trump = shown.Success ? "cdhs"[shown.Groups[1].Value[0] - '1'] : '0';
            return "tap " + (hand.Where(c => c[0] == trump).OrderBy(Rank).LastOrDefault() ?? hand[0]);
        }
        if (table.Count > 0 && !s.Contains("Think)") && !s.Contains("Window")) return "tap " + table[0];
        return null;
    }

    /// <summary>Each device does its next move, then all run a tenth of a second (the host a second of frames more, for its empty seats).</summary>
    static void Play(Device[] devices, Func<bool> done, Func<Device, string> next = null)
    {
        for (int step = 0; step < 600 && !done(); step++)
        {
            foreach (Device d in devices)
            {
                string move = (next ?? Next)(d);
                // The screen may not show the last move's outcome yet: it is not made twice running.
                if (move != null && move == d.LastAction) move = null;
                d.LastAction = move;
                d.Send((move ?? "frames 1") + "; wait 0.1" + (d.Host ? "; frames 30" : ""));
            }
            foreach (Device d in devices) d.Read();
        }
        Assert.True(done(), string.Join("\n----\n", devices.Select(d => d.Screen)));
    }

    /// <summary>A host presses New and his friends Join, one after another.</summary>
    static Device[] Seat(int port, string seed, params string[] names)
    {
        List<Device> devices = new List<Device> { new Device(names[0], port, "click 360 252; frames 2", seed) };
        devices[0].Host = true;
        foreach (string name in names.Skip(1))
        {
            // One after another, each once the host shows his name: the order of the links is then
            // the order of the seats.
            devices.Add(new Device(name, port, "click 360 432"));
            Play(devices.ToArray(), () => devices[0].Screen.Contains(devices.Count - 1 + " of your friend is connected") && devices[0].Screen.Contains("\"" + name + "\""), d => null);
        }
        return devices.ToArray();
    }

    static void Leave(Device d)
    {
        Assert.Contains("Do you really want to\\nquit the game?", d.Do("click 1208 65"));
        d.Click("No");
        Assert.DoesNotContain("quit the game?", d.Screen);
        d.Do("click 1208 65");
        d.Click("Yes");
    }

    [Fact]
    public void LobbyKeepsTheNameAndAJoinWithNoHostShowsWhyUntilOk()
    {
        using GameRun run = new GameRun();
        string output = run.Play(ToLobby + "; show; click 780 72; type Ravindra; click 360 432; wait 0.3; show; click 640 630; show; click 640 630",
            ("GAME_NETWORK_PORT", "28100"), ("GAME_BLUETOOTH_PORT", "28101"));
        string[] shows = output.Split("\n\n");
        Assert.Contains("TextField [653,36 256x72] \"X\"", shows[0]);
        Assert.Contains("\"Join\"", shows[0]);
        Assert.Contains("You  can  not  join  the  game  at  this  moment", shows[1]);
        Assert.DoesNotContain("\"Join\"", shows[1]);
        Assert.Contains("TextField [653,36 256x72] \"Ravindr\"", shows[2]);
        Assert.DoesNotContain("can  not  join", shows[2]);
        Assert.EndsWith("Level 0 loaded.\n[ad] banner shown\n", output);
        Assert.Contains("My_Name\tRavindr", System.IO.File.ReadAllText(run.Prefs));
        Assert.Contains("TextField [653,36 256x72] \"Ravindr\"", run.Play(ToLobby + "; show"));
    }

    [Fact]
    public void WithTheAdapterOffNewAndJoinGoOnOnceItIsOnAndWithNoBluetoothTheLobbySaysSoUntilBack()
    {
        using (Device host = new Device("Hosty", 28240, "click 360 252; frames 2", bluetooth: "off"), guest = new Device("Guesty", 28240, "click 360 432", bluetooth: "off"))
            Play(new[] { host, guest }, () => host.Screen.Contains("1 of your friend is connected") && host.Screen.Contains("\"Guesty\""), d => null);
        using GameRun run = new GameRun();
        // The user refuses to turn Bluetooth on: the lobby's buttons come back.
        string refused = run.Play(ToLobby + "; click 360 252; frames 2; show", ("GAME_BLUETOOTH", "refused"));
        Assert.Contains("\"New\"", refused);
        Assert.Contains("\"Join\"", refused);
        string[] shows = run.Play(ToLobby + "; show; click 640 630; frames 1; show", ("GAME_BLUETOOTH", "absent")).Split("\n\n");
        Assert.Contains("\"Bluetooth not available. Are you running this on Bluetooth-capable Android device?\"", shows[0]);
        Assert.DoesNotContain("\"Join\"", shows[0]);
        Assert.Contains("\"29 Card Game\"", shows[1]);
    }

    [Fact]
    public void TheHostSeesHisFriendJoinAndStartsAndEachSeesTheTableFromHisSeat()
    {
        Device[] devices = Seat(28110, "1", "Hosty", "Guesty");
        using Device host = devices[0], guest = devices[1];
        Assert.Contains("1 of your friend is connected", host.Screen);
        host.Click("Start");
        Assert.Contains("\"New Deal\"", host.Screen);
        Play(devices, () => host.Screen.Contains("\"BID\""), d => d.Host ? Button(d.Screen, "New Deal") : null);
        guest.Do("wait 0.2");
        // Each sees the others around him: his right, across, his left; the empty seats keep their names.
        Assert.Contains("Label [1110,240 160x48] \"Guesty\"", host.Screen);
        Assert.Contains("Label [633,36 160x48] \"West\"", host.Screen);
        Assert.Contains("Label [9,240 160x48] \"Hosty\"", guest.Screen);
        Assert.Contains("Label [1110,240 160x48] \"West\"", guest.Screen);
        // Four cards each, from his own part of the deck.
        Assert.Equal(4, Hand(host.Screen).Count);
        Assert.Equal(4, Hand(guest.Screen).Count);
        Assert.Empty(Hand(host.Screen).Intersect(Hand(guest.Screen)));
        Assert.All(Sprites(host.Screen).Where(s => Hand(host.Screen).Contains(s.name)), s => Assert.InRange(s.order, 0, 3));
        Assert.All(Sprites(guest.Screen).Where(s => Hand(guest.Screen).Contains(s.name)), s => Assert.InRange(s.order, 8, 11));
        Assert.Contains("(Player4Think)", guest.Screen);
    }

    [Fact]
    public void TwoFriendsAndTwoEmptySeatsPlayAWholeDealAndTheNext()
    {
        // Seed 4 deals a hand where one of them cannot follow suit and shows the trump.
        Device[] devices = Seat(28120, "4", "Hosty", "Guesty");
        using Device host = devices[0], guest = devices[1];
        host.Bid = true;
        guest.Double = true;
        Assert.Contains("(SoundOff)", guest.Click("", "SoundOn"));
        bool refused = false;
        Play(devices, () => Button(guest.Screen, "New Deal") != null, d =>
        {
            // Once, the guest taps a card of another suit while he can follow: it stays in his hand.
            List<string> table = Table(d.Screen), hand = Hand(d.Screen);
            if (d == guest && !refused && d.Screen.Contains("\"Your\\nTurn\"") && table.Count > 0 && hand.Any(c => c[0] == table[0][0]) && hand.Any(c => c[0] != table[0][0]))
            {
                string other = hand.First(c => c[0] != table[0][0]);
                Assert.Contains(other, Hand(d.Do("tap " + other + "; wait 0.1")));
                Assert.Contains("\"Your\\nTurn\"", d.Screen);
                refused = true;
            }
            // The host's OK waits for the guest's Double: a click that comes while another is on its way is dropped.
            if (d == host && d.Screen.Contains("Top Bidder: ") && !d.Screen.Contains("Say Double")) return null;
            return Next(d);
        });
        string h = host.Log.ToString(), g = guest.Log.ToString();
        Assert.True(refused);
        Assert.Contains("Label [19,432 116x72] \"28\"", g);
        Assert.Contains("\"Guesty Say Double\"", h);
        Assert.Contains("\"Re-Double\"", h);
        Assert.Contains("\"Next Deal\"", h);
        Assert.Contains("Want to play single??", g);
        Assert.Contains("Sprite Tram Card = spriteImage", h + g);
        Assert.Contains("\"Max Bidder : Hosty\\nMax Bid : 28\"", g);
        Assert.Contains("\"Points Gain : ", h);
        // A card played is heard where the sound is on, and not where it is off.
        Assert.Contains("Sound One shot audio = Play volume 1 at (0,0)", h);
        Assert.DoesNotContain("One shot audio", g);
        Assert.Contains(Sprites(h.Split("\n\n").Last(s => s.Contains("Max Bidder"))), s => s.x == 10 && s.y == 0.6f);
        // The empty seats (across and left of the host) followed suit whenever they could.
        foreach (string screen in h.Split("\n\n"))
        {
            var sprites = Sprites(screen);
            List<string> trick = Table(screen);
            foreach ((float x, float y, int seat) in new[] { (0.7f, 0.5f, 3), (0f, 0f, 4) })
            {
                var played = sprites.FirstOrDefault(c => c.x == x && c.y == y && c.order > 40 && c.order < 100);
                if (trick.Count > 0 && played.name != null && played.name[0] != trick[0][0])
                    Assert.DoesNotContain(sprites, c => c.order >= 8 * seat - 8 && c.order < 8 * seat && c.name[0] == trick[0][0]);
            }
        }
    }

    [Fact]
    public void FourFriendsPlayAWholeDeal()
    {
        Device[] devices = Seat(28130, "1", "Ana", "Bo", "Cy", "Di");
        try
        {
            devices[2].Bid = true;
            Play(devices, () => devices.All(d => d.Screen.Contains("\"Max Bidder : Cy\\nMax Bid : 28\"")));
            Assert.Contains("Label [633,36 160x48] \"Cy\"", devices[0].Log.ToString());
            Assert.Contains("Label [633,36 160x48] \"Di\"", devices[1].Log.ToString());
            Assert.Contains("Label [633,36 160x48] \"Ana\"", devices[2].Log.ToString());
            Assert.Contains("Label [633,36 160x48] \"Bo\"", devices[3].Log.ToString());
        }
        finally
        {
            foreach (Device d in devices) d.Dispose();
        }
    }

    [Fact]
    public void ExitAsksFirstAndTheSeatOfAFriendWhoLeavesIsPlayedByTheHost()
    {
        Device[] devices = Seat(28140, "5", "Hosty", "Bo", "Cy", "Di");
        using Device host = devices[0], bo = devices[1], cy = devices[2], di = devices[3];
        // Seed 5: Cy bids, sets the seventh card as trump and has a point; no one shows the trump, the deal goes to its last trick.
        cy.Bid = true;
        host.ShowedTrump = bo.ShowedTrump = true;
        Func<Device, string> next = d => d == cy && d.Screen.Contains("\"Set Trump\"") ? Button(d.Screen, "7'th\\nCard") : Next(d);
        // Di leaves while the others wait for his OK.
        Play(devices, () => host.Screen.Contains("\"Wait!\"") && bo.Screen.Contains("\"Wait!\"") && cy.Screen.Contains("\"Wait!\"") && di.Screen.Contains("Top Bidder: "),
            d => d == di && d.Screen.Contains("Top Bidder: ") ? null : next(d));
        Leave(di);
        Assert.Contains("Level 3 loaded.", di.Do("wait 0.3"));
        Assert.Contains("\"Join\"", di.Screen);
        // Cy leaves at his first turn, his seventh card still set aside.
        Play(new[] { host, bo, cy }, () => cy.Screen.Contains("\"Your\\nTurn\""), d => d == cy && d.Screen.Contains("\"Your\\nTurn\"") ? null : next(d));
        Leave(cy);
        cy.Do("wait 0.3");
        int left = host.Log.Length;
        Play(new[] { host, bo }, () => bo.Screen.Contains("Max Bidder : Cy"));
        // The host plays Cy's seat (across from him) to the end of the deal: out of cards at the last trick, it shows the trump.
        string played = host.Log.ToString(left, host.Log.Length - left);
        Assert.Contains(Sprites(played), s => s.x == 0.7f && s.y == 0.5f && s.order > 40);
        Assert.Contains("Sprite Tram Card = spriteImage", played);
        Assert.Contains("\"Max Bidder : Cy\\nMax Bid : 28\"", host.Screen);
    }

    [Fact]
    public void TheSeatOfABidderWhoLeavesBeforeConfirmingHisSeventhCardConfirmsIt()
    {
        Device[] devices = Seat(28180, "1", "Hosty", "Bo", "Cy");
        using Device host = devices[0], bo = devices[1], cy = devices[2];
        cy.Bid = true;
        Func<Device, string> next = d => d == cy && d.Screen.Contains("\"Set Trump\"") ? Button(d.Screen, "7'th\\nCard") : Next(d);
        Play(devices, () => cy.Screen.Contains("You Have point"), d => d == cy && d.Screen.Contains("You Have point") ? null : next(d));
        Assert.Contains("Cy has point\\nPlease wait......", host.Screen);
        Leave(cy);
        cy.Do("wait 0.3");
        Play(new[] { host, bo }, () => bo.Screen.Contains("Max Bidder : Cy"));
    }

    [Fact]
    public void TheHostLeavingEndsTheGameAndHisFriendsReturnToTheLobby()
    {
        Device[] devices = Seat(28150, "1", "Hosty", "Guesty");
        using Device host = devices[0], guest = devices[1];
        host.Click("Start");
        Leave(host);
        Assert.Contains("\"Join\"", host.Do("wait 0.2"));
        string back = guest.Do("wait 0.3");
        Assert.Contains("Level 3 loaded.", back);
        Assert.Contains("\"Join\"", back);
        Assert.Contains("TextField [653,36 256x72] \"Guesty\"", back);
    }

    [Fact]
    public void TwoLostSingleHandsEndTheGameAtMinusSix()
    {
        Device[] devices = Seat(28160, "1", "Hosty", "Guesty");
        using Device host = devices[0], guest = devices[1];
        host.Bid = true;
        guest.Single = true;
        // The guest leads a card the host can beat: the single hand is lost at its first trick.
        guest.Lead = d => Hand(d.Screen).OrderBy(Rank).First(c => Hand(host.Screen).Any(o => o[0] == c[0] && Rank(o) > Rank(c)));
        Play(devices, () => guest.Screen.Contains("\"Game Over\""));
        Assert.Contains("\"Single hand played\\nby Guesty\"", host.Log.ToString());
        Assert.Contains("\"Lose\"", guest.Log.ToString());
        Assert.Contains("\"You Lose\"", guest.Screen);
        Assert.Contains("\"You Win\"", host.Do("wait 0.1"));
        // Both OK: a new game from 0, its first deal dealt by the empty seat whose turn it is.
        Play(devices, () => Hand(host.Screen).Count == 4 && Hand(guest.Screen).Count == 4, d => Button(d.Screen, "OK"));
        Assert.Contains("Sprite c6 = BackCard at (-2.6,0.6)", host.Screen);
    }

    [Fact]
    public void AJoinAfterTheStartIsRefusedWithTheFailedJoinPanel()
    {
        Device[] devices = Seat(28180, "1", "Hosty", "Guesty");
        using Device host = devices[0], guest = devices[1];
        host.Click("Start");
        using Device late = new Device("Late", 28180, "click 360 432");
        Play(new[] { host, guest, late }, () => late.Screen.Contains("You  can  not  join"), d => null);
        Assert.Contains("\"OK\"", late.Screen);
        Assert.Contains("\"New Deal\"", host.Screen);
        Assert.DoesNotContain("of your friend is connected", host.Screen);
    }

    [Fact]
    public void TwoFriendsWhoseNamesComeInTheSameFrameStillLetTheHostDeal()
    {
        using Device host = new Device("Hosty", 28190, "click 360 252; frames 2"), bo = new Device("Bo", 28190, "click 360 432"), cy = new Device("Cy", 28190, "click 360 432");
        bo.Do("wait 0.2");
        cy.Do("wait 0.2");
        host.Do("wait 0.2");
        // Both are let in at once; their names reach the host while he is between frames.
        bo.Do("wait 0.2");
        cy.Do("wait 0.2");
        host.Do("wait 0.2");
        Assert.Contains("2 of your friend is connected", host.Screen);
        Assert.Contains("\"Bo\"", host.Screen);
        Assert.Contains("\"Cy\"", host.Screen);
        Assert.Contains("\"New Deal\"", host.Click("Start"));
    }

    [Fact]
    public void TwoFriendsWhoLeaveInTheSameFrameLetTheOthersPlayOn()
    {
        Device[] devices = Seat(28200, "1", "Hosty", "Bo", "Cy", "Di");
        using Device host = devices[0], bo = devices[1], cy = devices[2], di = devices[3];
        host.Click("Start");
        // Both links drop while the host is between frames.
        cy.Do("click 1208 65");
        di.Do("click 1208 65");
        cy.Click("Yes");
        di.Click("Yes");
        cy.Do("wait 0.2");
        di.Do("wait 0.2");
        host.Do("wait 0.3");
        Assert.Contains("\"New Deal\"", host.Screen);
        host.Click("New Deal");
        Play(new[] { host, bo }, () => bo.Screen.Contains("\"BID\""));
    }

    [Fact]
    public void TheSoundButtonTurnsTheGameSoundOffAndTheChoiceIsKept()
    {
        using GameRun run = new GameRun();
        string output = run.Play(ToLobby + "; click 360 252; wait 0.2; show; click 56 65; show",
            ("GAME_NETWORK_PORT", "28170"), ("GAME_BLUETOOTH_PORT", "28171"));
        string[] shows = output.Split("\n\n");
        Assert.Contains("None of your friends is connected.", shows[0]);
        Assert.Contains("(SoundOn)", shows[0]);
        Assert.Contains("(SoundOff)", shows[1]);
        Assert.Contains("Volumn_Control\t2", System.IO.File.ReadAllText(run.Prefs));
    }
}
