/*
 * Moves a 2D physics character. FixedUpdate checks for ground and feeds the animator, and Move
 * sets the horizontal speed and applies jumps. Up to two extra jumps are allowed in the air.
 */
using UnityEngine;

public class PlatformerCharacter2D : MonoBehaviour {
    [SerializeField]
    float maxSpeed = 10.0f;
    [SerializeField]
    float jumpForce = 400.0f;
    [SerializeField]
    bool airControl = false;
    [SerializeField]
    LayerMask whatIsGround;

    Transform groundCheck;
    float groundedRadius = .2f;
    bool grounded = false;
    Animator anim;
    int doubleJump;

    void Awake()
    {
        groundCheck = transform.Find("GroundCheck");
        anim = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        // A circle of radius 0.2 at the GroundCheck child is tested against the whatIsGround
        // layers.
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundedRadius, whatIsGround);
        anim.SetBool("Ground", grounded);
        anim.SetFloat("vSpeed", GetComponent<Rigidbody2D>().velocity.y);
        if (grounded == true)
        {
            // Landing resets the air-jump count.
            doubleJump = 0;
        }
    }

    public void Move(float move, bool jump)
    {
        // Without ground contact or airControl, the horizontal velocity is left unchanged, so the
        // character keeps its momentum.
        if (grounded || airControl)
        {
            anim.SetFloat("Speed", Mathf.Abs(move));
            GetComponent<Rigidbody2D>().velocity = new Vector2(move * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
        }

        // In the air the counter goes 0, then 1, and then 2. The third air press fails because 2 >
        // 1.
        if ((grounded || !(doubleJump > 1)) && jump)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("totalJumps", PlayerPrefs.GetInt("totalJumps", 0) + 1);
            anim.SetBool("Ground", false);
            // Vertical velocity is zeroed before the force is added, so each jump gets the same
            // lift even while falling.
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce));
            if (!grounded)
            {
                doubleJump++;
            }
        }
    }
}
