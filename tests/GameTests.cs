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
        Assert.Equal(new Vector2(0f, 8f), ball.velocity);
        Assert.True(ball.position.y > -4f);
    }
}
