/*
 * Checks the home screen by running the example once per command script and searching what it
 * prints: the title, mode and Play buttons, the music toggle saved in prefs, the credits panel,
 * quitting, and the level each Play button asks for. Tests that split output on blank lines take
 * shows[i] as the i-th show.
 */
using System.IO;
using Xunit;

public class HomeTests
{
    [Fact]
    public void HomeScreenShowsTitleModesAndPlayButtons()
    {
        using GameRun run = new GameRun();
        string screen = run.Play("frames 2; show");
        Assert.Contains("Label [128,72 1024x72] \"29 Card Game\"", screen);
        Assert.Contains("\"Single  Player\"", screen);
        Assert.Contains("\"Multi  Player\\n(Online)\"", screen);
        Assert.Contains("\"Multi  Player\\n(Bluetooth)\"", screen);
        // Splitting on the quoted word gives one more piece than there are matches, so three Play
        // buttons give four pieces.
        Assert.Equal(3, screen.Split("\"Play\"").Length - 1);
        Assert.Contains("Sound Main Camera = home_sound volume 1", screen);
    }

    [Fact]
    public void SoundButtonTurnsMusicOffAndTheChoiceOutlivesTheProgram()
    {
        using GameRun run = new GameRun();
        string off = run.Play("click 340 610; show");
        Assert.Contains("(Soundoff)", off);
        Assert.Contains("home_sound volume 0", off);
        Assert.Contains("Sound2\t1", File.ReadAllText(run.Prefs));

        // This run reuses the same GameRun and so its prefs file, so music is off from the first
        // frame and no home_sound line is printed.
        string again = run.Play("frames 2; show");
        Assert.Contains("(Soundoff)", again);
        Assert.DoesNotContain("home_sound", again);
        string on = run.Play("click 340 610; frames 1; show");
        Assert.Contains("(Soundon)", on);
        Assert.Contains("home_sound volume 1", on);
    }

    [Fact]
    public void CreditsShowAndBackOrTheBackKeyReturns()
    {
        using GameRun run = new GameRun();
        string screen = run.Play("click 440 610; show; click 600 650; show; click 440 610; key escape; show");
        string[] shows = screen.Split("\n\n");
        Assert.Contains("\"Credits\"", shows[0]);
        Assert.Contains("Created  By:", shows[0]);
        Assert.DoesNotContain("\"Single  Player\"", shows[0]);
        Assert.Contains("\"Single  Player\"", shows[1]);
        Assert.Contains("\"Single  Player\"", shows[2]);
        Assert.DoesNotContain("\"Credits\"", shows[2]);
    }

    [Theory]
    [InlineData("click 540 610")]
    [InlineData("key escape")]
    public void QuitOrTheBackKeyEndsTheProgram(string command)
    {
        using GameRun run = new GameRun();
        string output = run.Play(command + "; show");
        Assert.EndsWith("The game has quit.\n", output);
    }

    [Theory]
    [InlineData(165, 1)]
    [InlineData(338, 2)]
    [InlineData(475, 3)]
    public void EachPlayButtonHidesTheBannerAndAsksForItsLevel(int y, int level)
    {
        using GameRun run = new GameRun();
        string output = run.Play("frames 1; click 165 " + y);
        // The banner is hidden before the level line; y values 165, 338 and 475 give levels 1, 2
        // and 3.
        Assert.Contains("[ad] banner hidden\nLevel " + level + " ", output);
    }
}
