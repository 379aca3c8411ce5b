/*
 * Removes any object tagged "sky" that enters this object's trigger.
 */
using UnityEngine;

public class BackgroundDestroyerScript : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "sky")
            Destroy(other.gameObject);
    }
}
