/*
 * Bullet for EnemyFlipShot. It flies horizontally at bulletForce in the direction given to
 * StartShoot. Contact with any trigger destroys it, and if the contact is tagged Player it first
 * deals the shootDamage read from the EnemyFlipShot on the Golem object.
 */
using UnityEngine;

public class EnemyFlipShoting : MonoBehaviour
{
    [SerializeField]
    public float bulletForce = 30f;
    public EnemyFlipShot EnemyFlipShot;
    public EnemyWatch EnemyWatch;
    public Animator anima;

    public void StartShoot(bool isFacingRight) 
    {
        Rigidbody2D rb = GetComponent<Rigidbody2D>();

        if (isFacingRight) 
            rb.velocity = new Vector2(bulletForce, 0);
        else 
        {
            transform.localScale = new Vector3(-0.4918922f, 0.2829183f, 1f);
            rb.velocity = new Vector2(-bulletForce, 0);
        }
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        this.EnemyFlipShot = GameObject.Find("Golem").GetComponent<EnemyFlipShot>();
        if (other.gameObject.CompareTag("Player")) 
        {
            // Damage is applied to whichever object FindGameObjectWithTag returns for the Player
            // tag.
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerDeath>().DeacreaseHealth(EnemyFlipShot.shootDamage);
        }

        Destroy(gameObject);
    }
}
