/*
 * Pickup that flies off in a random direction at speed, disappears after lifetime seconds, and is
 * destroyed by its first collision with anything.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour
{
    public ParticleSystem ps;

    public float speed = 10f;
    private Rigidbody2D rigidbody;
    [Range(0f, 5f)]
    public float lifetime = 3f;


    private GameObject[] fu;
    public int points = 50;
    // Start is called before the first frame update
    void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();

        // Sampled from a square then normalized, so the direction is random while the magnitude
        // comes from speed.
        float x = Random.Range(-1f, 1f);
        float y = Random.Range(-1f, 1f);

        Vector2 direction = new Vector2(x, y);
        direction.Normalize();


        rigidbody.velocity = direction * speed;

        Destroy(gameObject, lifetime);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D col) {
        if (!col.collider.gameObject.CompareTag("Ball"))
        {
            if (col.collider.gameObject.CompareTag("Racket")) {
                
            }
        }
        Destroy(gameObject);
    }

}
