using UnityEngine;

public class won : MonoBehaviour
{
    private AudioSource youwin;
    // Start is called before the first frame update
    void Start()
    {
        youwin = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Fires once no child blocks remain. Destroying only this component stops it repeating.
        if (transform.childCount <= 0)
        {
            Debug.Log("Ich bin ein Debug");
            GameObject racketobj = GameObject.FindGameObjectWithTag("Racket");
            racketobj.GetComponent<Racket>().StartAutopilot();
            youwin.Play();
            Destroy(this);
        }
    }
}
