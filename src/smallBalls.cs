using UnityEngine;

public class smallBalls : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Activate(){
        gameObject.SetActive(true);
    }

    void OnCollisionEnter2D(Collision2D col) {
        // Removed on first contact with a block. Other hits leave it.
        if (col.gameObject.CompareTag("Block"))
        {
            Destroy(gameObject);
        }
    }
}
