/*
 * Checks what scene 1 reports to Play Games. Each test seeds or edits the saved prefs before a
 * game process runs, drives the menu or the Game Over window by clicks, and looks for the lines
 * the Play Games side prints. A run must end before its prefs file is rewritten, and a new process
 * is started only after that.
 */
using System.IO;
using Xunit;

/// <summary>Leaderboard and achievements of scene 1, through Maingui and the Play Games stand-in.</summary>
public partial class SinglePlayerTests
{
    const string Menu = "click 76 65; frames 1", MenuLeaderboard = "click 488 442; frames 3", MenuAchievements = "click 795 442; frames 3";

    /// <summary>
    /// The "frames 0" run does nothing but create the prefs file. Prefs ends that run so the file
    /// can be replaced whole with the given text, and the new process reads it when it starts.
    /// </summary>
    static Table WithPrefs(string prefs)
    {
        Table t = new Table("frames 0");
        t.Prefs();
        File.WriteAllText(t.Run.Prefs, prefs);
        t.Start();
        t.Do(ToGame);
        return t;
    }

    [Fact]
    public void MenuLeaderboardSignsInReportsTheScoreAndShowsIt()
    {
        using Table t = WithPrefs("Save_progress\t400\n");
        string output = t.Do(Menu + "; " + MenuLeaderboard);
        Assert.Contains("[play games] signed in as Player\n[play games] leaderboard LEADERBOARD_ID: Player 400", output);
    }

    [Fact]
    public void AchievementsReportTheEarnedOnesAndTheCountedOnesByTheirIncrements()
    {
        using Table t = WithPrefs("Award1\t2\nAward2_count\t3\n");
        string first = t.Do(Menu + "; " + MenuAchievements);
        Assert.Contains("[play games] achievements: ACHIEVEMENT_ID_1 100%, ACHIEVEMENT_ID_2 3 steps", first);
        string again = t.Do(MenuAchievements);
        Assert.Contains("[play games] achievements: ACHIEVEMENT_ID_1 100%, ACHIEVEMENT_ID_2 3 steps", again);
    }

    [Fact]
    public void GameOverLeaderboardButtonShowsTheLeaderboard()
    {
        using Table t = new Table(ToPlay + "; tap hq; frames 10; " + Quit + "; " + Yes + "; frames 2");
        string saved = t.Prefs();
        // Replace changes the file only where it reads exactly pt_point\t0; starting the opponents
        // at 4 lets this one deal end the match.
        File.WriteAllText(t.Run.Prefs, saved.Replace("pt_point\t0", "pt_point\t4"));
        t.Start();
        t.Do(ToGame + "; click 540 396; frames 2");
        t.PlayUntil(s => s.Contains("Game Over"));
        Assert.Contains("[play games] leaderboard LEADERBOARD_ID: Player", t.Do("click 256 576; frames 3"));
    }
}
