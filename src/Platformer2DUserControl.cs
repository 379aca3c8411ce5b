/*
 * Turns input into calls on the character, with constant full-speed movement to the right and an
 * optional jump.
 */
using UnityEngine;

[RequireComponent(typeof(PlatformerCharacter2D))]
public class Platformer2DUserControl : MonoBehaviour
{
    private PlatformerCharacter2D character;
    private bool jump;


    private void Awake()
    {
        character = GetComponent<PlatformerCharacter2D>();
    }


    private void Update()
    {
        if (Input.GetButtonDown("Jump") || Input.GetMouseButtonDown(0))
        {
            // The press is latched in Update because press events last one frame, while
            // FixedUpdate may not run on that frame.
            jump = true;
        }
    }

    private void FixedUpdate()
    {
        character.Move(1, jump);
        // The flag is cleared after one Move, so each press gives at most one jump attempt.
        jump = false;
    }
}
