/*
 * Removes this object once it enters a trigger tagged Deadzone.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col){
        if (col.gameObject.CompareTag("Deadzone"))
        {
            Destroy(gameObject);
        }
    }
}
