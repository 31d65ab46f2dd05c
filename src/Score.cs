using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    private int score;
    public Text text;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Awake()
    {
        // Score resets to zero before any Start runs. The label refreshes each frame.
        text = GetComponent<Text>();
        score = 0;
    }


    // Update is called once per frame
    void Update()
    {
        text.text = "Score: " + score;
    }

    public void AddScore(int amount)
    {
        score += amount;
    }

}
