/*
 * Kill zone. The player entering it loads the game-over scene, while other objects are destroyed,
 * except ones tagged "pausedGUI" or "sky".
 */
using UnityEngine;

public class DestroyerScript : MonoBehaviour {
		void OnTriggerEnter2D(Collider2D other)
		{
				if (other.tag == "Player")
				{
						Application.LoadLevel("gameOver");
				}
				else if (other.tag == "pausedGUI")
				{
						return;
				}
				else if (other.tag == "sky")
				{
						return;
				}
				else if (other.gameObject.transform.parent)
				{
						Destroy(other.gameObject.transform.parent.gameObject);
				}
				else
						Destroy (other.gameObject);
		}
}
