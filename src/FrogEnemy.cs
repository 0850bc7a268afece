/*
 * Drives a hopping enemy. While it is idle and not attacking, a timer counts up to idleTime; the
 * frog then turns around and jumps diagonally in its new facing. Each physics step checks whether
 * its feet touch ground: touching ground while not rising makes it idle again and stops it.
 * Otherwise its height is compared with the last step to track whether it is rising. ViewRotation
 * mirrors the shooting area to match the facing.
 */
using UnityEngine;

public class FrogEnemy : MonoBehaviour
{

    public LayerMask GroundLayers; 
    public bool isJumping;
    public bool isGrounded;
    public bool isFacingRight;

    public bool isIdle = true;
    public float jumpForceX = 2f;
    public float jumpForceY = 4f;
    public float idleTime = 2f;
    public float currentIdleTime;
    public float lastYPos;

    public Animator anim;
    public SpriteRenderer spriteRenderer;
    public Rigidbody2D rb;
    public BoxCollider2D feet;
    public GameObject ShootCircle;

    public EnemyShoting enemyShoting;

    void Start()
    {
        lastYPos = transform.position.y;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        if (isIdle && !enemyShoting.isAttacking)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so with idleTime 2 the frog
            // waits about 2 seconds.
            currentIdleTime += Time.deltaTime;
            if (currentIdleTime >= idleTime) 
            { 
                currentIdleTime = 0;
                isFacingRight = !isFacingRight;
                spriteRenderer.flipX = isFacingRight;
                currentIdleTime = 0;
                Jump();
            }
        }
        isGrounded = feet.IsTouchingLayers(GroundLayers);
        // Right after Jump, isJumping is true, so this landing branch waits until the frog starts
        // falling and isJumping is cleared.
        if (isGrounded && !isJumping)       
        {
            isIdle = true;
            isJumping = false;
            rb.velocity = Vector2.zero;
            anim.SetBool("isJumping", false);
        }
        else if (transform.position.y > lastYPos && !isGrounded && !isIdle) 
        {
            isJumping = true;
        }
        else if (transform.position.y < lastYPos && !isGrounded && !isIdle) 
        {
            isJumping = false;
        }
        lastYPos = transform.position.y;
        ViewRotation();
        
    }

    public void Jump() 
    {
        isJumping = true;
        isIdle = false;
        anim.SetBool("isJumping", true);
        int direction = 0;
        if (isFacingRight) 
        {
            direction = 1;
        }
        else 
        {
            direction = -1;
        }
        rb.velocity = new Vector2(jumpForceX * direction ,jumpForceY); 
    }

    public void ViewRotation() 
    {
        if (isFacingRight) 
        {
            ShootCircle.transform.localScale = new Vector3 (-1f, 1f, 1f);
        }
        else
            ShootCircle.transform.localScale = new Vector3 (1f, 1f, 1f);
    }
}
