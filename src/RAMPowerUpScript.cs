/*
 * When the player touches this pickup, it plays a sound, credits score and RAM to the HUD, and
 * then removes itself.
 */
using UnityEngine;

public class RAMPowerUpScript : MonoBehaviour
{
    HUDScript hud;
    public float volume = 0.5f;
    public AudioClip clip;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            AudioSource.PlayClipAtPoint(clip, other.transform.position, volume);
            // The HUD is found on "Main Camera" at each contact. Adding ten shows as 1000 points.
            hud = GameObject.Find("Main Camera").GetComponent<HUDScript>();
            hud.IncreaseScore(10);
            hud.IncreaseRAM(1);
            hud.CloudRAM(1);
            Destroy(gameObject);
        }
    }
}
