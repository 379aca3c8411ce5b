/*
 * Slides this object to the right at three quarters of the player's horizontal speed, so it lags
 * behind the player.
 */
using UnityEngine;

public class GroundMover : MonoBehaviour
{
    Rigidbody2D player;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        float moveSpeed = player.velocity.x * 0.75f;
        // Time.deltaTime inside FixedUpdate gives the fixed step, so the movement matches physics
        // ticks.
        transform.position +=
          Vector3.right *
          moveSpeed *
          Time.deltaTime;
    }
}
