/*
 * Plays the game through Host.Run as the console host would, sending button labels, ContextMenu
 * items and key commands, and checks the screen text or the ball's Rigidbody2D. xUnit makes a new
 * instance for each test, so the constructor resets quit and time scale, reloads the menu and
 * presses Play, giving every test a fresh game scene whose first screen is kept in start.
 */
using UnityEngine;
using Xunit;

// One class, so the tests take turns on the engine's static state.
public class GameTests
{
    readonly string start;

    public GameTests()
    {
        Engine.quit = false;
        Time.timeScale = 1f;
        Host.Start();
        start = Host.Run("Play");
    }

    static Rigidbody2D Ball => GameObject.FindGameObjectWithTag("Ball").GetComponent<Rigidbody2D>();

    static void Place(float x, float y, float vx, float vy)
    {
        Ball.transform.position = new Vector3(x, y);
        Ball.linearVelocity = new Vector2(vx, vy);
    }

    [Fact]
    public void MenuPlayLoadsGamePlaySceneAndQuitQuits()
    {
        Assert.StartsWith("RedStick", start);
        Host.Start();
        Host.Run("Quit");
        Assert.True(Engine.quit);
    }

    [Theory]
    [InlineData("RedStick (-8.00, ", "W", "S")]
    [InlineData("BlueStick (8.00, ", "UpArrow", "DownArrow")]
    public void StickMovesWithItsKeysAndStopsAtBorder(string stick, string up, string down)
    {
        // 30 frames are half a second, so 2.50 means 5 units a second; further frames stop at 3.58
        // going up and at -3.58 going down.
        Assert.Contains(stick + "2.50)", Host.Run(up + " x30"));
        Assert.Contains(stick + "3.58)", Host.Run(up + " x100"));
        Assert.Contains(stick + "-3.58)", Host.Run(down + " x300"));
    }

    [Fact]
    public void BallIsSpawnedStillThenLaunchedAfterOneSecond()
    {
        // 50 frames are under a second, so the ball still sits at the centre; 20 more frames pass
        // one second and it has been launched.
        Assert.EndsWith("Ball (0.00, 0.00) v(0.00, 0.00) | time 1", Host.Run("x50"));
        Host.Run("x20");
        Assert.Equal(10f, Math.Abs(Ball.linearVelocity.x));
        Assert.InRange(Ball.linearVelocity.y, -10f, 10f);
    }

    [Fact]
    public void BallGainsSpeedOverTimeUpToItsMaximum()
    {
        Host.Run("x70");
        // Moving straight up from the centre, the ball only bounces between the walls, so the long
        // runs meet no stick or goal.
        Place(0, 0, 0, 10);
        foreach (var (frames, speed) in new[] { (800, 10f), (60, 11f), (1900, 15f) })
        {
            Host.Run("x" + frames);
            Assert.Equal(speed, Ball.linearVelocity.magnitude, 0.001f);
        }
    }

    [Fact]
    public void BallLeavesStickAtAngleSetByWhereItHitsAndBouncesOffWalls()
    {
        Host.Run("x70");
        Place(-7.5f, 0.5f, -10, 0);
        Host.Run("x5");
        Assert.Equal(new Vector2(1, 0.5f).normalized * 10, Ball.linearVelocity);
        Place(0, 4, 5, 10);
        Host.Run("x5");
        Assert.Equal(new Vector2(5, -10), Ball.linearVelocity);
    }

    [Fact]
    public void GoalScoresForTheOtherSideAndSpawnsANewBall()
    {
        // One frame first, so that a ball exists to place.
        Host.Run("");
        Place(-10, 0, 0, 0);
        Assert.EndsWith("\"0 - 1\" | Pause (0.00, 0.00) | Ball (0.00, 0.00) v(0.00, 0.00) | time 1", Host.Run(""));
        Place(10, 0, 0, 0);
        Assert.Contains("\"1 - 1\"", Host.Run(""));
    }

    [Theory]
    [InlineData("Increase Red Score", "5 - 0", "Player 1 Win!")]
    [InlineData("Increase Blue Score", "0 - 5", "Player 2 Win!")]
    public void FifthPointShowsTheWinnerAndStopsTime(string item, string score, string winner)
    {
        for (int i = 0; i < 5; i++)
            Host.Run(item);
        var screen = Host.Run("");
        Assert.Contains($"\"{score}\" | VictoryPanel (0.00, 0.00) \"{winner}\"", screen);
        Assert.EndsWith("time 0", screen);
    }

    [Fact]
    public void EscapePausesAndResumesAndPanelRestartsAndExits()
    {
        Host.Run("x70");
        // Escape counts as pressed only on the first of the two frames; with time stopped, holding
        // W for 60 frames leaves the screen unchanged.
        var paused = Host.Run("Escape x2");
        Assert.Matches("PausePanel.* time 0$", paused);
        Assert.Equal(paused, Host.Run("W x60"));
        Assert.DoesNotContain("PausePanel", Host.Run("Escape"));
        Host.Run("Escape");
        Assert.DoesNotContain("PausePanel", Host.Run("Resume"));
        Assert.Equal(1f, Time.timeScale);
        Host.Run("Escape");
        // Restart reloads the scene without running a frame, so the screen matches the one right
        // after Play.
        Assert.Equal(start, Host.Run("Restart"));
        Host.Run("Escape");
        Host.Run("Exit");
        Assert.True(Engine.quit);
    }
}
