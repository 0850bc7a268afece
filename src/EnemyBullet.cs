/*
 * Projectile fired by EnemyShoting. StartShoot gives it a constant horizontal velocity in the
 * shooter's facing direction. Contact with any trigger destroys it, and if the contact is tagged
 * Player it first deals the shootDamage of the EnemyShoting on the dragon_frog object.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    [SerializeField]
    public float bulletForce = 30f;
    public FrogEnemy FrogEnemy;
    public EnemyShoting EnemyShoting;
    public Animator anima;

    public void StartShoot(bool isFacingRight) 
    {
        Rigidbody2D rb = GetComponent<Rigidbody2D>();

        if (isFacingRight) 
            rb.velocity = new Vector2(bulletForce, 0);
        else 
        {
            // When the bullet faces left, a negative x scale mirrors its sprite.
            transform.localScale = new Vector3(-0.4918922f, 0.2829183f, 1f);
            rb.velocity = new Vector2(-bulletForce, 0);
        }
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        this.EnemyShoting = GameObject.Find("dragon_frog").GetComponent<EnemyShoting>();
        if (other.gameObject.CompareTag("Player")) 
        {
            other.GetComponent<PlayerDeath>().DeacreaseHealth(EnemyShoting.shootDamage);
        }

        Destroy(gameObject);
    }
}
