/*
 * Moves a projectile sideways at bulletForce, leftward with a mirrored x scale when facing left;
 * on touching any trigger collider it deals 20 damage if that object has an Enemy, then destroys
 * itself either way.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    [SerializeField]
    public float bulletForce = 20f;
    public Player Player;
    public Animator anima;


    public void StartShoot(bool isFacingLeft)
    {
        Rigidbody2D rb = GetComponent<Rigidbody2D>();
        if (isFacingLeft)
        {
            transform.localScale = new Vector3(-0.6918922f, 0.4829183f, 1f);
            rb.velocity = new Vector2(-bulletForce, 0f);
            return;
        }
        rb.velocity = new Vector2(bulletForce, 0f);
        
    }
    private void OnTriggerEnter2D(Collider2D hitInfo)
    {
        Enemy enemy = hitInfo.GetComponent<Enemy>();
        if (enemy != null)
        {
            enemy.TakeDamage(20);
        }
        Destroy(gameObject);
    }
}
