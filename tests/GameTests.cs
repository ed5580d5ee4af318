/*
 * Drives the game through Example's Open, Type and Frame, then reads positions and components
 * straight from the static scene that the stubs keep. Each saloon test starts from Saloon, which
 * clears and rebuilds the scene. Application.quit, once set, stays set for later tests.
 */
using UnityEngine;
using Xunit;

// One class: the tests share the stand-in's scene.
public class GameTests
{
    /// <summary>
    /// An empty line holds no keys and runs up to five frames, so every object has had Start before
    /// the test acts.
    /// </summary>
    private static PlayerController Saloon()
    {
        Example.Open("InsideSaloon");
        Example.Type("");
        return Example.player;
    }

    /// <summary>
    /// Positions of pickups in the open scene, in the order they were created.
    /// </summary>
    private static IEnumerable<Vector3> PowerUps() => GameObject.FindObjectsOfType<PowerUp>().Select(o => o.transform.position);

    /// <summary>
    /// Spawn points sit at x = 3 * (index + 1): Spawn(0) is (3,0,0) and Spawn(13) is (42,0,0).
    /// </summary>
    private static Vector3 Spawn(int index) => Example.player.PowerUpSpawnPositions.transform.GetChild(index).position;

    [Fact]
    public void MenuButtonsOpenTheirScenesAndQuit()
    {
        Example.Open("TitleScreen");
        Example.Type("howto");
        Assert.Equal("HowToPlay", Example.scene);
        Example.Type("quit");
        Assert.True(Application.quit);
        Example.Type("play");
        Assert.Equal("InsideSaloon", Example.scene);
    }

    [Fact]
    public void KeysPushTheBallTurnedByTheCamera()
    {
        var body = Saloon().GetComponent<Rigidbody>();
        Assert.Equal(0, body.velocity.magnitude);
        Example.Type("w");
        // The camera's yaw is 90: forward is +x.
        Assert.True(body.velocity.x > 0 && Math.Abs(body.velocity.z) < 0.001f);
    }

    [Fact]
    public void HatFloatsAboveTheBallAndTurnsTowardTravel()
    {
        var hat = Saloon().CowboyHat.transform;
        Example.Type("w");
        Assert.Equal(Example.player.transform.position + new Vector3(0, 2, 0), hat.position);
        Assert.InRange(hat.eulerAngles.y, 1, 89);
    }

    [Fact]
    public void PowerUpsSpawnInOrderAndStartOverAfter14()
    {
        var player = Saloon();
        for (int i = 1; i < 15; i++)
        {
            player.SpawnPowerUp();
        }
        // With the pickup made in Saloon plus 14 more, 15 are expected, and the 15th wraps to
        // Spawn(14 % 14) = Spawn(0).
        Assert.Equal(Enumerable.Range(0, 15).Select(i => Spawn(i % 14)), PowerUps());
    }

    [Fact]
    public void RollingIntoAPowerUpPicksItUp()
    {
        var player = Saloon();
        // This puts the player at flat distance 0 from the pickup at Spawn(0), well under 1, so
        // the next Frame sends it OnTriggerEnter.
        player.transform.position = Spawn(0);
        Example.Frame();
        Assert.Equal([Spawn(1)], PowerUps());
        Assert.Equal(1, player.WinCounter);
        Assert.Same(player.transform, player.LastBall.transform.parent);
        // Only the sound made at pickup should carry a clip; the pickups' own AudioSources are
        // copied with no clip set.
        Assert.Single(GameObject.FindObjectsOfType<AudioSource>(), a => a.clip != null);
    }

    [Fact]
    public void TrainBallsArePulledTowardTheBallAhead()
    {
        var player = Saloon();
        player.AddBall();
        player.AddBall();
        var ball = player.LastBall.transform;
        // With deltaTime at 0.02 the factor is 50 * 0.02 = 1, so after one frame the velocity
        // should equal the flat offset to the ball ahead.
        var pull = ((ball.parent.position - ball.position) with { y = 0 }) * 50 * Time.deltaTime;
        Example.Frame();
        Assert.Equal(pull, ball.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void TouchingTheTrainReturnsToTheTitleScreen()
    {
        var player = Saloon();
        player.AddBall();
        // A non-trigger ball on the player's spot is at flat distance 0, so Frame sends it
        // OnCollisionEnter. The test expects this to request the title screen, which Type then
        // opens.
        player.LastBall.transform.position = player.transform.position;
        Example.Type("");
        Assert.Equal("TitleScreen", Example.scene);
    }

    [Fact]
    public void ScoreTextShowsThePickups()
    {
        Saloon().AddBall();
        Example.Frame();
        Assert.Equal("1", GameObject.FindObjectsOfType<ScoreUI>()[0].scoreText.text);
    }
}
