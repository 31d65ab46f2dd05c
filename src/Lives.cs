using UnityEngine;
using UnityEngine.UI;

public class Lives : MonoBehaviour
{
    public Text text;
    private int lives = 3;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        // Resets to 3 on every scene load. The label refreshes each frame.
        lives = 3;
    }

    // Update is called once per frame
    void Update()
    {
        text.text = "Lives: " + lives;
    }

    public void SubLives()
    {
        lives--;
    }

    public int GetLives()
    {
        return lives;
    }
}
