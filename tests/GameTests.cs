// The game's jobs, typed at the player of stubs/Program.cs as a user types them.
using UnityEngine;
using Xunit;

/// <summary>One test a job, with the rules they rest on.</summary>
public class GameTests
{
    // Starts a game in which only server 1 crashes in time.
    static Server Play()
    {
        Program.Launch();
        Program.Command("space");
        // The scene swap happens only at the start of the frame after a load, so this frame builds
        // the Game scene whose servers the next lines change.
        Program.Command("wait 1");
        // GetComponent gives null for objects with no Server, so only the ten servers take the
        // long delay.
        Program.scene.ForEach(o => o.GetComponent<Server>()?.waitBeforeCrash = 100000);
        var s = Program.scene.Find(o => o.name == "server1").GetComponent<Server>();
        s.waitBeforeCrash = 1000;
        return s;
    }

    static string CrashThenClick(Server s)
    {
        // Sets the counter one past the base delay plus the random part, so the next frame finds
        // the server due to crash.
        s.i = s.waitBeforeCrash + s.GetOneRNG + 1;
        Program.Command("wait 1");
        // "click 1" puts the mouse at (64, 360), and Frame calls ServerFixed on server1 between
        // FixedUpdate and Update.
        return Program.Command("click 1");
    }

    [Fact]
    public void TitleStartsTheGameOrQuits()
    {
        Assert.Equal("TitleScreen", Program.Launch());
        Program.Command("return");
        Assert.StartsWith("Game | Score : 0", Program.Command("wait 1"));
        Program.Launch();
        Program.Command("escape");
        Assert.True(Application.quit);
    }

    [Fact]
    public void CursorScoreAndLifeAreShown()
    {
        Play();
        // ScreenToWorldPoint maps (712, 432) to ((712 - 640) / 72, (432 - 360) / 72), which is 1,
        // 1.
        Assert.Contains("Score : 0 | life bar 1280 | cursor at 1, 1 |", Program.Command("move 712 432"));
    }

    [Fact]
    public void ServerCrashesAfterItsDelayThenBlinksAndDrains()
    {
        var s = Play();
        // One FixedUpdate runs each frame, and frames run at 50 a second.
        Program.Command("wait " + (1000 + s.GetOneRNG));
        Assert.False(s.currentlyCrashed);
        Assert.Contains("server1 crashed", Program.Command("wait 1"));
        // Fifteen frames are 0.3 seconds of game time.
        Assert.Contains("server1 running", Program.Command("wait 15"));
        Assert.Contains("server1 crashed", Program.Command("wait 15"));
        Assert.Equal((1276, 2), (game.life, s.GetComponent<AudioSource>().plays));
    }

    [Fact]
    public void ClickFixesOnlyACrashedServer()
    {
        var s = Play();
        Program.Command("click 1");
        Assert.Equal((0, 1000), (game.score, s.waitBeforeCrash));
        Assert.Contains("server1 running", CrashThenClick(s));
        Assert.Equal((1, 985, 0, false), (game.score, s.waitBeforeCrash, s.i, s.currentlyCrashed));
        // The base delay stops at zero, where the random part is 1.
        s.waitBeforeCrash = 10;
        CrashThenClick(s);
        Assert.Equal((0, 1), (s.waitBeforeCrash, s.GetOneRNG));
    }

    [Fact]
    public void GameOverShowsTheScoreAndWaitsBeforeTheTitle()
    {
        CrashThenClick(Play());
        game.life = 0;
        // The first frame takes the load and the second builds GameOver.
        Assert.Equal("GameOver | Score Final : 1", Program.Command("wait 2"));
        Program.Command("wait 118");
        Program.Command("return");
        // After 120 frames, or 2.4 seconds, a return key still leaves GameOver in place, while the
        // click below ends it.
        Assert.StartsWith("GameOver", Program.Command("wait 1"));
        Program.Command("click");
        Assert.Equal("TitleScreen", Program.Command("wait 1"));
        // All ten servers crashed ends the game with life left.
        Program.Command("return");
        Assert.Equal("GameOver | Score Final : 0", Program.Command("wait 2003"));
        Assert.True(game.life > 0);
    }
}
