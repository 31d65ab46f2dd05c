// A plain stand-in for the Unity engine: components; colliders are boxes, sounds are only marked.
namespace UnityEngine;

public class Rigidbody2D : Component
{
    public bool isKinematic;
    public Vector2 velocity { get; set; } // runtime state: Instantiate leaves it out
    public Vector2 position { get => transform.position; set => transform.position = value; }
}

public class Collider2D : Component
{
    public Vector2 size;
    public bool isTrigger;
    public Bounds bounds => new() { size = size };
}

public struct Bounds
{
    public Vector3 size;
}

public class Collision2D
{
    public Collider2D collider;
    public Transform transform => collider.transform;
    public GameObject gameObject => collider.gameObject;
}

public class SpriteRenderer : Component
{
    public Color color = new() { a = 1f };
}

public class AudioSource : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
}

public class ParticleSystem : Component
{
}
