using UnityEngine;

public class Racket : MonoBehaviour
{
    private bool autopilot;
    public float speed = 5f;
    private float AxisH;
    private Rigidbody2D rigidbody;


    // Start is called before the first frame update
    void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (autopilot)
        {
            // Autopilot snaps the paddle under the ball at a fixed height every frame.
            gameObject.transform.position = new Vector2(GameObject.FindGameObjectWithTag("Ball").transform.position.x, -5.82f);
        }
    }

    void FixedUpdate()
    {
        AxisH = Input.GetAxisRaw("Horizontal");
        rigidbody.velocity = Vector2.right * AxisH * speed;
    }

    public void StartAutopilot(){
        autopilot = true;
    }
}
