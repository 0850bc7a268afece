/*
 * Drives the 2D player. Update reads input and handles jumping, sprint speed, facing, animation,
 * foot dust and the end of knockback, and turns experience past the threshold into skill levels.
 * FixedUpdate applies the movement force, the speed cap and drag. The Player_Skills instance it
 * owns raises melee damage or range through PlayerCombat when a skill unlocks. Input is ignored
 * while the game is paused or a dialogue is running.
 */
using UnityEngine;
using UnityEngine.Events;

public class Player : MonoBehaviour
{
    public Rigidbody2D rb;
    public Animator anim;
    public BoxCollider2D feet;
    public LayerMask groundLayers;
    public LayerMask interactableLayer;

    public float maxMovementSpeed = 10f;

    public float jumpForce = 20f;
    public float jumpTime;
    /// <summary>
    /// Seconds of held-jump boost remaining. Jump sets it to jumpTime, and it counts down while
    /// Space is held.
    /// </summary>
    private float jumpTimeCounter;

    private float knockbackStartTime;
    [SerializeField] 
    private float knockbackDuration;

    public float hangTime = 0.2f;
    /// <summary>
    /// Kept at hangTime while grounded and counted down in the air, so a jump still works for up to
    /// hangTime seconds after leaving the ground.
    /// </summary>
    private float hangCounter;

    public Vector3 attackPoint;

    [SerializeField]
    private float movementAccelreation = 50f;
    [SerializeField]
    private float linearDrag = 10f;
    [SerializeField]
    private float airLinearDrag = 8f;
    [SerializeField]
    private Vector2 knockbackSpeed = new Vector2 (10f, 5f);

    float horizontalDirection;
    float mx;
    bool isJumping;
    bool knockback;

    [HideInInspector]
    public bool isFacingLeft;

    public bool isGrounded;

    public ParticleSystem footsteps;
    public ParticleSystem.EmissionModule footEmission;

    public Player_Skills Player_Skills;
    public PlayerCombat playerCombat;
    public AwokeScriptt AwokeScriptt;
    public LevelUping LevelUping;
    


    private void Awake()
    {
       Player_Skills = new Player_Skills();
        // The handler calls playerCombat, which is only assigned in Start, so skills must unlock
        // after Start has run.
        Player_Skills.OnSkillUnlocked += Player_Skills_OnSkillUnlocked;
    }

    private void Player_Skills_OnSkillUnlocked(object sender, Player_Skills.OnSkillUnlockedEventArgs e)
    {
        // Each unlock adds to the current value rather than replacing it: MeleDmgUp_1 adds 10
        // damage, MeleDmgUp_2 adds 5, and RangeUp adds 0.5 to the attack radius. Other skill types
        // do nothing here.
        switch (e.skillType)
        {

            case Player_Skills.SkillType.MeleDmgUp_1:
                SetMeleDmg(10);
            break;

            case Player_Skills.SkillType.MeleDmgUp_2:
                SetMeleDmg(5);
                break;

            case Player_Skills.SkillType.RangeUp:
                SetRange(.5f);
                break;
        }
    }

    private void Start()
    {
        footEmission = footsteps.emission;
        playerCombat = GetComponent<PlayerCombat>();
    }

    // Update is called once per frame
    void Update()
    {
        // The surplus is kept. With toLevelUp 50 and currentExp 65, experience drops to 15, one
        // level is granted and the threshold rises to 70. Only one level is granted per frame, so
        // a larger surplus is handled on later frames.
        if(LevelUping.currentExp >= LevelUping.toLevelUp)
        {
            LevelUping.currentExp -= LevelUping.toLevelUp;
            Player_Skills.LevelUp();
            LevelUping.toLevelUp = LevelUping.toLevelUp + 20;
            GetComponent<PlaySound>().Play(3);
            LevelUping.ExpBar.ResetBar();
        }

        if (PauseMenu.isPaused == false && DialogueManager.isTalking == false)
        {
            horizontalDirection = GetInput().x;

            mx = Input.GetAxisRaw("Horizontal");


            // Grounded frames refill the coyote window, and airborne frames drain it by the frame
            // time.
            if (isGrounded)
            {
                hangCounter = hangTime;
                
            }
            else
            {
                hangCounter -= Time.deltaTime;
            }


            if (Input.GetButtonDown("Jump") && hangCounter > 0f)
            {
                CreateFootParticles();
                Jump();
                GetComponent<PlaySound>().Play(1);

            }


            // While Space is held after a jump, each frame zeroes vertical speed and applies
            // another jumpForce impulse until jumpTimeCounter runs out. Releasing Space ends the
            // boost early.
            if (Input.GetKey(KeyCode.Space) && isJumping == true)
            {
                if (jumpTimeCounter > 0f)
                {


                    rb.velocity = new Vector2(rb.velocity.x, 0f);
                    rb.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);

                    jumpTimeCounter -= Time.deltaTime;

                }
                else
                {
                    isJumping = false;
                }
            }

            if (Input.GetKeyUp(KeyCode.Space))
            {
                isJumping = false;
            }

            // Overrides maxMovementSpeed every frame: 12 while Left Shift is held, otherwise 8.
            // MoveCharacter uses this value as its speed cap.
            if (Input.GetKey(KeyCode.LeftShift))
            {
                maxMovementSpeed = 12f ;
            }
            else{
                maxMovementSpeed = 8f;
            }
            
            // The 0.05 dead zone keeps tiny axis values from playing the run animation.
            if(Mathf.Abs(mx) > 0.05f)
             {
                 anim.SetBool("isRunning", true);

            }
             else{
                  anim.SetBool("isRunning", false);
         }

            //flips player in direction player is moving
            if (mx > 0f)
            {
                // Negating the x scale mirrors the sprite. With no input (mx is 0) the last facing
                // is kept, and Shoting and Spawn read it through isFacingLeft.
                transform.localScale = new Vector3(4.673125f, 4.650455f, 1f);
                isFacingLeft = false;

            }
            else if (mx < 0f)
            {
                transform.localScale = new Vector3(-4.673125f, 4.650455f, 1f);
                isFacingLeft = true;
            }

            
            // set animation
            anim.SetBool("isGrounded", isGrounded);

            CheckKnockback();

        }
        // Zeroing horizontalDirection removes the movement force in FixedUpdate, so the player
        // stops pushing while paused or talking.
        if (DialogueManager.isTalking == true || PauseMenu.isPaused == true)
        {
            horizontalDirection = 0f;
            anim.SetBool("isRunning", false);
        }

        // Dust is emitted only while grounded with horizontal input in either direction.
        if((horizontalDirection > 0f && isGrounded) ||
            (horizontalDirection < 0f && isGrounded))
        {
            footEmission.rateOverTime = 35f;
        }
        else
        {
            footEmission.rateOverTime = 0f;
        }
    }


    private void FixedUpdate()
    {
        // Feeds both the drag choice below and the next Update's coyote window and animation.
        isGrounded = feet.IsTouchingLayers(groundLayers);

        MoveCharacter();
        // Ground drag is chosen first. In the air it is always overwritten with airLinearDrag,
        // whatever the input.
        ApplyLinearDrag();
        if (!isGrounded)
        ApplyAirLinearDrag();

    }

    void MoveCharacter()
    {
        // The force scales with raw input in the range -1 to 1. The cap below clamps only
        // horizontal speed and keeps its direction, e.g. a speed of -15 with a cap of 8 becomes
        // -8.
        rb.AddForce(new Vector2(horizontalDirection, 0f) * movementAccelreation);

        if (Mathf.Abs(rb.velocity.x) > maxMovementSpeed)
        {
            rb.velocity = new Vector2(Mathf.Sign(rb.velocity.x) * maxMovementSpeed, rb.velocity.y);
        }
    }

    void ApplyLinearDrag()
    {
        // Drag is applied only when input is near zero, so the player slides to a stop instead of
        // being slowed while running.
        if (Mathf.Abs(horizontalDirection) < 0.4f)
        {
            rb.drag = linearDrag;
        }
        else{
            rb.drag = 0f;
        }
    }

    void ApplyAirLinearDrag()
    {
        rb.drag = airLinearDrag;
    }

    void Jump()
    {
        // Zeroing vertical speed first makes every jump start the same, whether the player was
        // rising or falling.
        rb.velocity = new Vector2(rb.velocity.x, 0f);
        rb.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);

        isJumping = true;
        jumpTimeCounter = jumpTime;
    }

    Vector2 GetInput()
    {
        return new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
    }

    void CreateFootParticles()
    {
        footsteps.Play();
    }

    
    /// <summary>
    /// direction (+1 or -1) sets the horizontal sign of knockbackSpeed. CheckKnockback later clears
    /// the horizontal speed once knockbackDuration has passed.
    /// </summary>
    public void Knockback(int direction)
    {
        knockback = true;
        knockbackStartTime = Time.time;

        rb.velocity = new Vector2(knockbackSpeed.x * direction , knockbackSpeed.y);
    }

    void CheckKnockback()
    {
        // This runs only from the unpaused, non-dialogue branch of Update, so the knockback end
        // can be delayed by a pause.
        if(Time.time >= knockbackStartTime + knockbackDuration && knockback)
        {
            knockback = false;
            rb.velocity = new Vector2(0.0f, rb.velocity.y);
        }
    }

    public Player_Skills GetPlayer_Skills()
    {
        return Player_Skills;
    }

    public bool canThrowFireball()
    {
        return Player_Skills.isSkillUnlocked(Player_Skills.SkillType.Fireball);

    }

    public bool doKillGainMana()
    {
        return Player_Skills.isSkillUnlocked(Player_Skills.SkillType.ManaGain);
    }

    public bool HaveLifeSteal()
    {
        return Player_Skills.isSkillUnlocked(Player_Skills.SkillType.Lifesteal);
    }

    public void SetMeleDmg(int dmg)
    {
        playerCombat.SetAttackDamage(dmg);
    }

    public void SetRange(float range)
    {
        attackPoint = new Vector3(.2f, .04f, 0f);
        playerCombat.SetAttackRange(range);
    }
}
