/*
 * When the player touches this pickup, it plays a sound, credits score and CPU to the HUD, and
 * then removes itself.
 */
using UnityEngine;

public class CPUPowerUpScript : MonoBehaviour
{
    HUDScript hud;
    public float volume = 0.5f;
    public AudioClip clip;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            AudioSource.PlayClipAtPoint(clip, other.transform.position, volume);
            // The HUD is looked up on the "Main Camera" object at each pickup. Ten here shows as
            // 1000 points, because the HUD multiplies by 100.
            hud = GameObject.Find("Main Camera").GetComponent<HUDScript>();
            hud.IncreaseScore(10);
            hud.IncreaseCPU(1);
            hud.CloudCPU(1);
            Destroy(gameObject);
        }
    }
}
