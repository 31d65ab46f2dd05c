/*
 * Holds the ball on the racket until Fire1 launches it straight up, then keeps its speed fixed
 * every frame. Racket, wall and block hits play a sound and adjust direction; entering a trigger
 * costs a life and either spawns a new ball or shows game over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ball : MonoBehaviour
{
    public float deviateAmount = 5f;
    public float speed;
    private AudioSource BoopAudio;
    public GameObject GameoverText;
    public ParticleSystem smoke;
    public GameObject RestartButton;

    private Rigidbody2D rigidbody;
    private Rigidbody2D racketbody;
    private GameObject racket;
    private float deviateFactor;
    /// <summary>
    /// False until launch; while false the ball is pinned 0.704 units above the racket each frame.
    /// </summary>
    private bool active;

    // Start is called before the first frame update
    void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        BoopAudio = GetComponent<AudioSource>();
        racket = GameObject.FindGameObjectWithTag("Racket");
        racketbody = racket.GetComponent<Rigidbody2D>();
    }

    private void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1") && !active)
        {
            rigidbody.velocity = Vector2.up * speed;
            active = !active;
        }

        if (!active)
        {
            rigidbody.position = racketbody.position + (Vector2.up * 0.704f);
        }
    }

    void LateUpdate()
    {
        // Rescales velocity to speed every frame, so the sideways push from racket hits changes
        // only direction, not speed.
        rigidbody.velocity = speed * rigidbody.velocity.normalized;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.gameObject.CompareTag("Racket") || col.collider.gameObject.CompareTag("Wall") || col.collider.gameObject.CompareTag("Block"))
        {
            //Play sound
            BoopAudio.Play();

            if (col.collider.gameObject.CompareTag("Racket"))
            {
                // Hit offset from racket centre scaled by half its width: ball 0.5 right of a
                // racket 2 wide gives 0.5, adding 2.5 to x velocity when deviateAmount is 5.
                deviateFactor = (transform.position.x - col.transform.position.x) / (col.collider.bounds.size.x / 2);
                rigidbody.velocity += Vector2.right * deviateFactor * deviateAmount;
            }
            else
            {
                // Nearly flat motion after a wall or block hit gets a small upward y, so the ball
                // cannot slide sideways forever.
                if (Mathf.Abs(rigidbody.velocity.y) < 0.05f)
                {
                    rigidbody.velocity = new Vector2(rigidbody.velocity.x, Random.Range(0.05f, 0.15f));
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        GameObject livesobj = GameObject.FindGameObjectWithTag("Lives");
        livesobj.GetComponent<Lives>().SubLives();
        Instantiate(smoke, transform.position, Quaternion.identity);

        if (livesobj.GetComponent<Lives>().GetLives() > 0)
        {
            Instantiate(this);
        }
        else
        {
            Instantiate(GameoverText);
            RestartButton.SetActive(true);
        }
    }
}
