using UnityEngine;

public class Anchor : MonoBehaviour
{

    private float zrotation;
    private GameObject[] childs;
    // Start is called before the first frame update
    void Start()
    {
        // Children are cached once here. Children added later are not activated by
        // activateChildren.
        childs = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            childs[i] = transform.GetChild(i).gameObject;
        }
    }

    // Update is called once per frame
    void Update()
    {

        zrotation += 20f * Time.deltaTime;
        gameObject.transform.rotation = Quaternion.Euler(0, 0, zrotation);
    }

    public void activateChildren(){
         for (int i = 0; i < childs.Length; i++)
        {
            childs[i].SetActive(true);
        }
    }


}
