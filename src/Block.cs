/*
 * Brick that loses one HP and awards points on every ball hit, fades its sprite as HP falls, and
 * at zero scatters CoinAmount coins and destroys itself.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
    public int MaxHP;
    private int currentHP;
    public GameObject coin;
    public GameObject BigCoin;
    private SpriteRenderer renderer;

    [Range(0f, 1f)]
    public float SpawnChance;

    public int points = 100;
    public int CoinAmount = 3;

    // Start is called before the first frame update
    void Start()
    {
        renderer = GetComponent<SpriteRenderer>();
        currentHP = MaxHP;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.gameObject.CompareTag("Ball"))
        {
            currentHP--;
            GameObject scoreobj = GameObject.FindGameObjectWithTag("Score");
            scoreobj.GetComponent<Score>().AddScore(points);
            if (currentHP <= 0)
            {
                for (int i = 0; i < CoinAmount; i++)
                {
                    // Each coin rolls separately: with SpawnChance 0.2, each of 3 drops has a
                    // one-in-five chance to be a big coin.
                    if (Random.Range(0f, 1f) <= SpawnChance)
                    {
                        Instantiate(BigCoin, transform.position, Quaternion.identity);
                    }
                    else
                    {
                        Instantiate(coin, transform.position, Quaternion.identity);
                    }
                }
                Destroy(gameObject);
            }

            // Still runs after Destroy, which waits until frame end, so the renderer exists.
            UpdateAlpha();
        }
    }

    private void UpdateAlpha()
    {
        Color c = renderer.color;
        // Float cast avoids integer division; MaxHP 3 after one hit gives alpha 2/3.
        c.a = (float)currentHP / MaxHP;
        renderer.color = c;
    }
}
