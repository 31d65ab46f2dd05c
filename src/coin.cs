/*
 * Coin flung in a random direction at spawn that expires after lifetime seconds; touching the ball
 * or racket spawns particles, adds points to the Score object and removes it.
 */
using UnityEngine;

public class coin : MonoBehaviour
{
    public ParticleSystem ps;

    public float speed = 10f;
    private Rigidbody2D rigidbody;
    [Range(0f, 5f)]
    public float lifetime = 3f;

    public int points = 50;
    // Start is called before the first frame update
    void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();

        float x = Random.Range(-1f, 1f);
        float y = Random.Range(-1f, 1f);

        Vector2 direction = new Vector2(x, y);
        direction.Normalize();

        rigidbody.velocity = direction * speed;

        // Uncollected coins vanish after lifetime; collecting destroys them sooner.
        Destroy(gameObject, lifetime);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D col) {
        // Contacts with colliders of other tags leave the coin in play.
        if (col.collider.gameObject.CompareTag("Ball") || col.collider.gameObject.CompareTag("Racket"))
        {
            Instantiate(ps, transform.position, Quaternion.identity);
            GameObject scoreobj = GameObject.FindGameObjectWithTag("Score");
            scoreobj.GetComponent<Score>().AddScore(points);
            Destroy(gameObject);
        }
    }

}
