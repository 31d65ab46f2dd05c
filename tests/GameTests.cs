/*
 * Plays the game through Program.Command and checks what run prints and where bodies, blocks and
 * pick-ups end up. Load rebuilds a scene and sends stop, since the static Input keeps a held axis
 * between tests. Shoot moves a body and sets its velocity just before the frames, so a test can
 * place a collision exactly, and the positions follow the level BuildScene makes and the
 * 0.02-second frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in keeps one world, so the tests stay in this one class and run one at a time.
public class GameTests
{
    private static string Run(int frames) => Program.Command("run " + frames);
    private static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();
    private static Rigidbody2D Body(Component component) => component.GetComponent<Rigidbody2D>();

    private static void Load(int scene)
    {
        SceneManager.builder = Program.BuildScene;
        SceneManager.LoadScene(scene);
        Program.Command("stop");
    }

    private static Rigidbody2D Launch()
    {
        Program.Command("fire");
        Run(1);
        return Body(All<Ball>()[0]);
    }

    // Puts the body at (x, y), moving at (dx, dy), and plays the frames.
    private static void Shoot(Rigidbody2D body, float x, float y, float dx, float dy, int frames = 1)
    {
        body.position = new Vector2(x, y);
        body.velocity = new Vector2(dx, dy);
        Run(frames);
    }

    [Fact]
    public void StartGameLoadsTheLevel()
    {
        Load(0);
        Assert.Equal("Start", Run(1));
        Program.Command("click StartButton StartGame");
        Assert.Equal("Score: 0 | Lives: 3", Run(1));
    }

    [Fact]
    public void PaddleMovesAtItsSpeedWithTheBallUntilOneFireLaunchesIt()
    {
        Load(1);
        Program.Command("left");
        Run(10);
        Program.Command("stop");
        Run(1);
        Rigidbody2D ball = Body(All<Ball>()[0]);
        Assert.Equal(-1f, ball.position.x, 3);
        Assert.Equal(-5.82f + 0.704f, ball.position.y, 3);
        Launch();
        Run(5);
        Launch();
        // A second fire leaves the flying ball as it was: straight up at the speed 8 set in
        // BuildScene.
        Assert.Equal(new Vector2(0f, 8f), ball.velocity);
        Assert.True(ball.position.y > -4f);
    }

    [Fact]
    public void PaddleHitsTurnTheBallFlatBouncesRiseAndTheSpeedStays()
    {
        Load(1);
        Rigidbody2D ball = Launch();
        // One 0.16 step takes the ball to y = -5.56, where it overlaps the racket by 0.35 - 0.26 =
        // 0.09, 0.5 right of the racket's centre.
        Shoot(ball, 0.5f, -5.4f, 0f, -8f);
        Assert.Equal(5f * 0.5f / 8f, ball.velocity.x / ball.velocity.y, 3);
        Assert.True(ball.GetComponent<AudioSource>().isPlaying);
        // The step to x = -8.36 overlaps the left wall by 0.65 - 0.64 = 0.01.
        Shoot(ball, -8.2f, 0f, -8f, 0f);
        Assert.True(ball.velocity.y > 0f);
        Assert.Equal(8f, ball.velocity.magnitude, 3);
    }

    [Fact]
    public void MissedBallsCostLivesUntilGameOverAndRestartStartsAgain()
    {
        Load(1);
        for (int lives = 2; lives > 0; lives--)
        {
            // The step to y = -6.96 overlaps the deadzone by 0.65 - 0.54 = 0.11; x = 4 keeps the
            // ball off the racket.
            Shoot(Launch(), 4f, -6.8f, 0f, -8f);
            Assert.Equal("Score: 0 | Lives: " + lives, Run(1));
            Assert.Equal(-5.82f + 0.704f, Assert.Single(All<Ball>()).transform.position.y, 3);
        }
        Shoot(Launch(), 4f, -6.8f, 0f, -8f);
        Assert.Equal("Score: 0 | Lives: 0 | Restart | Game Over", Run(1));
        Assert.Empty(All<Ball>());
        Program.Command("click RestartButton OnClickRestart");
        Assert.Equal("Score: 0 | Lives: 3", Run(1));
    }

    [Fact]
    public void BallHitsWearBlocksDownAndTheLastReleasesItsPickUps()
    {
        Load(1);
        Rigidbody2D ball = Launch();
        Block[] blocks = All<Block>();
        // Blocks enter the scene row by row, so index 7 is row 1, column -3: x = -6, y = 3.5, two
        // hit points.
        blocks[7].SpawnChance = 1f;
        Shoot(ball, -6f, 4.1f, 0f, -8f);
        Assert.Equal(0.5f, blocks[7].GetComponent<SpriteRenderer>().color.a);
        Assert.Equal("Score: 100 | Lives: 3", Run(1));
        Shoot(ball, -6f, 4.1f, 0f, -8f);
        Assert.Equal(3, All<PowerUp>().Length);
        Assert.DoesNotContain(blocks[7], All<Block>());
    }

    [Fact]
    public void PickUpsFlyOffAndGoOnTheirHitsOrAfterTheirLifetime()
    {
        Load(1);
        Rigidbody2D ball = Launch();
        Block[] blocks = All<Block>();
        blocks[0].SpawnChance = 0f;
        // Indices 0 to 2 are the one-hit row-0 blocks at x = -6, -4 and -2; each shot steps to y =
        // 2.06 and overlaps its block by 0.01.
        blocks[1].SpawnChance = blocks[2].SpawnChance = 1f;
        blocks[1].CoinAmount = blocks[2].CoinAmount = 1;
        Shoot(ball, -6f, 1.9f, 0f, 8f);
        Shoot(ball, -4f, 1.9f, 0f, 8f);
        Shoot(ball, -2f, 1.9f, 0f, 8f);
        Run(1);
        Rigidbody2D[] coins = All<coin>().Select(Body).ToArray(), powerUps = All<PowerUp>().Select(Body).ToArray();
        Assert.Equal(3, coins.Length);
        Assert.Equal(10f, powerUps[0].velocity.magnitude, 3);
        int particles = All<ParticleSystem>().Length;
        // Zero frames only places a body, so the two frames below play every contact at once:
        // coins on the racket and the ball, a coin in the left wall, a power-up in the right wall
        // and one at the centre.
        Shoot(coins[0], 0f, -5.82f, 0f, 0f, 0);
        Shoot(coins[1], ball.position.x, ball.position.y, 0f, 0f, 0);
        Shoot(coins[2], -8.5f, 0f, 0f, 0f, 0);
        Shoot(powerUps[0], 8.5f, 0f, 0f, 0f, 0);
        Shoot(powerUps[1], 0f, 0f, 0f, 0f, 0);
        Assert.Equal("Score: 400 | Lives: 3", Run(2));
        Assert.Equal(particles + 2, All<ParticleSystem>().Length);
        Assert.Same(coins[2], Body(Assert.Single(All<coin>())));
        Assert.Same(powerUps[1], Body(Assert.Single(All<PowerUp>())));
        Run(140);
        Assert.Equal(2, All<coin>().Length + All<PowerUp>().Length);
        Run(10);
        Assert.Empty(All<coin>().Concat<Object>(All<PowerUp>()));
    }

    [Fact]
    public void ClearingTheBlocksWinsOnce()
    {
        Load(1);
        foreach (Block block in All<Block>())
        {
            // Destroy only queues the blocks; they leave the scene at the end of the frame Launch
            // plays.
            Object.Destroy(block.gameObject);
        }
        System.IO.StringWriter log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        Shoot(Launch(), 3f, 0f, 0f, 8f);
        Run(5);
        Assert.Equal(3f, Body(All<Racket>()[0]).position.x, 3);
        Assert.True(GameObject.Find("Blocks").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Ich bin ein Debug" + System.Environment.NewLine, log.ToString());
    }

    [Fact]
    public void AnchorSpinsAndItsSmallBallsBreakOnBlocksOnly()
    {
        Load(1);
        Rigidbody2D ball = Launch();
        Run(49);
        // Launch's frame and these 49 make 50 frames, one second, for 20 degrees.
        Assert.Equal(20f, All<Anchor>()[0].transform.rotation.eulerAngles.z, 3);
        Program.Command("click Anchor activateChildren");
        smallBalls[] shown = All<smallBalls>();
        Assert.Equal(2, shown.Length);
        // The ball starts 0.2 below the first small ball and rises into it; that small ball is
        // expected to remain after 30 frames, while the other is gone.
        Shoot(ball, shown[0].transform.position.x, shown[0].transform.position.y - 0.2f, 0f, 8f);
        Run(30);
        Assert.Same(shown[0], Assert.Single(All<smallBalls>()));
    }
}
