// The engine's part for the Unity stand-in: builds the scenes, reads commands, plays frames.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // LoadScene clears the scene list and calls the builder, so the builder must be set first.
        SceneManager.builder = BuildScene;
        SceneManager.LoadScene(0);
        // Reads until standard input ends, when ReadLine gives null; each line is one command, and
        // a null result prints nothing.
        for (string line; (line = System.Console.ReadLine()) != null;)
        {
            string output = Command(line);
            if (output != null)
            {
                System.Console.WriteLine(output);
            }
        }
    }

    // Carries out one typed command and returns what it prints, or null.
    public static string Command(string line)
    {
        // A blank line gives no words, so FirstOrDefault yields null and the default case reports
        // it.
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "fire":
                // RunFrame clears the pressed set at its end, so the press holds for one frame,
                // and repeated fires before that frame count once.
                Input.pressed.Add("Fire1");
                return null;
            case "left":
            case "right":
            case "stop":
                // The axis value is held across frames until the next left, right or stop: left
                // stores -1, right 1, stop 0.
                Input.axes["Horizontal"] = words[0] == "left" ? -1f : words[0] == "right" ? 1f : 0f;
                return null;
            case "run":
                // int.Parse is re-run on every loop test; a count of zero or less plays no frame
                // but still prints the labels.
                for (int frame = 0; frame < int.Parse(words[1]); frame++)
                {
                    PlayerLoop.RunFrame();
                }
                // Text components of active objects come in scene-list order, so labels made at
                // build time come before copies that Instantiate appends later.
                return string.Join(" | ", Object.FindObjectsOfType<Text>().Select(label => label.text));
            case "click":
                // What a UI button's On Click binding does.
                GameObject target = GameObject.Find(words[1]);
                // Find skips inactive objects; SendMessage tries the method on every component,
                // private ones included.
                target?.SendMessage(words[2]);
                return target == null ? "No active object named " + words[1] : null;
            default:
                return "Unknown command: " + line;
        }
    }

    // Makes scene 0, the menu, or scene 1, the level. An object's tag is its name. Prefabs are
    // inactive objects that only Instantiate copies.
    public static void BuildScene(int index)
    {
        if (index == 0)
        {
            Label("StartButton", "Start").AddComponent<ButtonStartGame>();
            return;
        }
        Label("Score", "").AddComponent<Score>();
        Label("Lives", "").AddComponent<Lives>();
        // The walls close the field at x = ±9 and y = 6.5, leaving the bottom open to the deadzone
        // at y = -7.5.
        Make("Wall", -9f, 0f, 1f, 16f);
        Make("Wall", 9f, 0f, 1f, 16f);
        Make("Wall", 0f, 6.5f, 19f, 1f);
        Make("Deadzone", 0f, -7.5f, 19f, 1f).GetComponent<Collider2D>().isTrigger = true;
        GameObject racket = Make("Racket", 0f, -5.82f, 2f, 0.4f);
        // Kinematic, so Bounce leaves its velocity alone when the ball hits it.
        racket.AddComponent<Rigidbody2D>().isKinematic = true;
        racket.AddComponent<Racket>();

        ParticleSystem particles = Prefab(Make("Particles")).AddComponent<ParticleSystem>();
        GameObject gameoverText = Prefab(Label("GameoverText", "Game Over"));
        GameObject restartButton = Prefab(Label("RestartButton", "Restart"));
        restartButton.AddComponent<Restart>();
        coin coinPrefab = Mover<coin>("Coin", 0f, false);
        coinPrefab.ps = particles;
        PowerUp powerUpPrefab = Mover<PowerUp>("PowerUp", 0f, false);
        // The ball alone of the movers starts active, at y = -5.116, which is 0.704 above the
        // racket's -5.82.
        Ball ball = Mover<Ball>("Ball", -5.116f, true);
        ball.gameObject.AddComponent<AudioSource>();
        ball.speed = 8f;
        ball.smoke = particles;
        ball.GameoverText = gameoverText;
        ball.RestartButton = restartButton;

        GameObject blocks = Make("Blocks");
        blocks.AddComponent<AudioSource>();
        blocks.AddComponent<won>();
        // Columns -3 to 3 give x = -6, -4, …, 6; row 0 at y = 2.5 has MaxHP 1 and row 1 at y = 3.5
        // has MaxHP 2.
        for (int row = 0; row < 2; row++)
        {
            for (int column = -3; column <= 3; column++)
            {
                GameObject block = Make("Block", column * 2f, 2.5f + row, 1.8f, 0.6f);
                // Blocks sits at (0, 0) unturned, so the kept local position equals the world one.
                block.transform.SetParent(blocks.transform);
                block.AddComponent<SpriteRenderer>();
                Block blockScript = block.AddComponent<Block>();
                blockScript.MaxHP = row + 1;
                blockScript.coin = coinPrefab.gameObject;
                blockScript.BigCoin = powerUpPrefab.gameObject;
                blockScript.SpawnChance = 0.1f;
            }
        }

        // The small balls, placed beside the anchor, sweep through the blocks.
        GameObject anchor = Make("Anchor", 0f, 0.5f);
        anchor.AddComponent<Anchor>();
        for (int side = -1; side <= 1; side += 2)
        {
            // The position is set before parenting and kept as local (±3.5, 0), so under the
            // anchor at (0, 0.5) the world place becomes (±3.5, 0.5) and turns with the anchor.
            GameObject smallBall = Prefab(Make("SmallBall", side * 3.5f, 0f, 0.3f, 0.3f));
            // Overrides the tag Make copied from the name, so a check for the Ball tag matches
            // these too.
            smallBall.tag = "Ball";
            smallBall.transform.SetParent(anchor.transform);
            smallBall.AddComponent<Rigidbody2D>().isKinematic = true;
            smallBall.AddComponent<smallBalls>();
        }
    }

    // An object at (x, y), with a box collider where it is given a size.
    private static GameObject Make(string name, float x = 0f, float y = 0f, float width = 0f, float height = 0f)
    {
        GameObject made = new GameObject(name) { tag = name };
        made.transform.position = new Vector2(x, y);
        if (width > 0f)
        {
            made.AddComponent<Collider2D>().size = new Vector2(width, height);
        }
        return made;
    }

    private static GameObject Label(string name, string text)
    {
        GameObject label = Make(name);
        label.AddComponent<Text>().text = text;
        return label;
    }

    private static GameObject Prefab(GameObject made)
    {
        made.SetActive(false);
        return made;
    }

    // A small moving box with its script, removed in the deadzone.
    private static T Mover<T>(string name, float y, bool active) where T : Component
    {
        GameObject made = Make(name, 0f, y, 0.3f, 0.3f);
        made.SetActive(active);
        made.AddComponent<Rigidbody2D>();
        made.AddComponent<AutoDestroy>();
        return made.AddComponent<T>();
    }
}
