/*
 * Walks an enemy back and forth at speed. FixedUpdate checks for ground in a small circle at
 * groundCheck, and Patrol turns the enemy around when that ground is gone or its body touches the
 * ground layers.
 */
using UnityEngine;

public class EnemyPatrol : MonoBehaviour
{
    [HideInInspector]
    public bool mustPatrol;
    [HideInInspector]
    public bool mustTurn;
    public Rigidbody2D rb;
    public float speed = 2f;
    public LayerMask groundLayers;
    public Transform groundCheck;
    public Collider2D bodyCollider;

    void Start()
    {
        mustPatrol = true;
    }

    void Update()
    {
        if (mustPatrol) 
        {
            Patrol();
        }
    }

    void FixedUpdate() 
    {
        if (mustPatrol) 
        {
            mustTurn = !Physics2D.OverlapCircle(groundCheck.position, 0.1f, groundLayers);
        }
    }

    void Patrol() 
    {

        if (mustTurn || bodyCollider.IsTouchingLayers(groundLayers)) 
        {
            Flip();  
        }
        rb.velocity = new Vector2(speed, rb.velocity.y);
    }

    void Flip() 
    {
        mustPatrol = false;
        transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
        // Negating speed reverses the walk, and the scale flip above mirrors the sprite to match.
        speed *= -1;
        mustPatrol = true;
    }
}
