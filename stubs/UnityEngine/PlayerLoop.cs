// A plain stand-in for the Unity engine: the player loop, box physics, time and input.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class PlayerLoop
{
    internal static double time;
    internal static readonly List<(Object target, double due)> destroys = new();
    private static HashSet<(Collider2D, Collider2D)> contacts = new();

    public static void RunFrame()
    {
        time += Time.deltaTime;
        MonoBehaviour[] fresh = Behaviours(false);
        Send(fresh, "Awake");
        System.Array.ForEach(fresh, behaviour => behaviour.started = true);
        Send(fresh, "Start");
        Send(Behaviours(true), "Update");
        // FixedUpdate and physics run once per frame; Unity may run them zero or several times in
        // a frame.
        Send(Behaviours(true), "FixedUpdate");
        Physics();
        Send(Behaviours(true), "LateUpdate");
        Input.pressed.Clear();
        destroys.RemoveAll(destroy => destroy.due <= time + 1e-6 && Remove(destroy.target));
    }

    private static bool Remove(Object target)
    {
        (target as GameObject)?.transform.SetParent(null);
        // Children of a destroyed object stay in the scene; Unity destroys them with it.
        GameObject.scene.Remove(target as GameObject);
        (target as Component)?.gameObject.components.Remove(target as Component);
        return true;
    }

    private static MonoBehaviour[] Behaviours(bool started) => Object.FindObjectsOfType<MonoBehaviour>().Where(behaviour => behaviour.started == started).ToArray();
    private static void Send(MonoBehaviour[] behaviours, string message) => System.Array.ForEach(behaviours, behaviour => behaviour.Send(message, null));

    // Bodies move by velocity. Boxes that start to overlap, one with a body, get one message each.
    private static void Physics()
    {
        foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
        {
            // No gravity acts, unlike Unity's Rigidbody2D with its default gravity scale.
            body.position += body.velocity * Time.fixedDeltaTime;
        }
        Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
        HashSet<(Collider2D, Collider2D)> touching = new();
        for (int i = 0; i < colliders.Length; i++)
        {
            for (int j = i + 1; j < colliders.Length; j++)
            {
                Collider2D a = colliders[i], b = colliders[j];
                Rigidbody2D bodyA = a.GetComponent<Rigidbody2D>(), bodyB = b.GetComponent<Rigidbody2D>();
                Vector2 d = (Vector2)b.transform.position - a.transform.position;
                float overlapX = (a.size.x + b.size.x) / 2 - Mathf.Abs(d.x), overlapY = (a.size.y + b.size.y) / 2 - Mathf.Abs(d.y);
                if ((bodyA != null || bodyB != null) && overlapX > 0 && overlapY > 0 && touching.Add((a, b)) && !contacts.Contains((a, b)))
                {
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Bounce(bodyA, overlapX < overlapY, d);
                        Bounce(bodyB, overlapX < overlapY, d * -1f);
                        a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b });
                        b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a });
                    }
                }
            }
        }
        contacts = touching;
    }

    // A body moving into the other turns back on the axis of least overlap.
    private static void Bounce(Rigidbody2D body, bool onX, Vector2 toOther)
    {
        if (body != null && !body.isKinematic)
        {
            Vector2 velocity = body.velocity;
            velocity.x *= onX && velocity.x * toOther.x > 0 ? -1 : 1;
            velocity.y *= !onX && velocity.y * toOther.y > 0 ? -1 : 1;
            body.velocity = velocity;
        }
    }
}

public static class Time
{
    /// <summary>
    /// Fixed here; Unity's deltaTime follows the real time of each frame.
    /// </summary>
    public static float deltaTime => 0.02f;
    public static float fixedDeltaTime => 0.02f;
}

// The start presses buttons for the next frame and holds axes at a value.
public static class Input
{
    public static readonly HashSet<string> pressed = new();
    public static readonly Dictionary<string, float> axes = new();
    public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
    /// <summary>
    /// An axis never set gives 0, where Unity throws for an axis that is not set up.
    /// </summary>
    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
}
