/*
 * Holds an enemy's health, hit reactions and death. TakeDamage subtracts health, plays the Hurt
 * trigger and a sound, and at zero or below calls Die. Die marks the enemy dead, disables its
 * collider and this component, gives the player 20 mana and 15 health, spawns loot and experience
 * drops, and destroys the object. Knockback sets a velocity that CheckKnockback, run each Update,
 * stops horizontally after knockbackDuration. isInRange tracks whether the player is inside this
 * trigger.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public int maxHealth = 100;
    public Animator animator;
    public Rigidbody2D rb;
    public int currentHealth;
    Shoting shoting;
    PlayerDeath playerDeath;
    Player player;
    LevelUping levelUping;
    [SerializeField]
    private Vector2 knockbackSpeed = new Vector2 (10,5);
    private float knockbackStartTime = 0;
    [SerializeField]
    private float knockbackDuration;
    private bool knockback = false;
    public bool isInRange = false;

    public AudioClip getDamage;
    public AudioClip GiveExp;

    public GameObject LootDrop;
    public GameObject ExpDrop;   
    /// <summary>
    /// Set on the first hit and never cleared in this class; BossHealth reads it to start updating
    /// its slider.
    /// </summary>
    public bool takedDamage;

    public bool isDead;

    void Start()
    {
        currentHealth = maxHealth;
    }

    void Update()
    {
        CheckKnockback();
 
    }

    /// <summary>
    /// The player's components are looked up by tag in Awake, so an object tagged Player must exist
    /// when this enemy is created.
    /// </summary>
    void Awake() 
    {
        shoting = GameObject.FindWithTag("Player").GetComponent<Shoting>();
        playerDeath = GameObject.FindWithTag("Player").GetComponent<PlayerDeath>();
        player = GameObject.FindWithTag("Player").GetComponent<Player>();
        levelUping = GameObject.FindWithTag("Player").GetComponent<LevelUping>();
    }

    private void OnTriggerEnter2D(Collider2D collision) 
    {
        if (collision.gameObject.CompareTag("Player")) 
        {
            isInRange = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision) 
    {
        if (collision.gameObject.CompareTag("Player")) 
        {
            isInRange = false;
        }
    }

    public void TakeDamage (int damage) 
    {
        takedDamage = true;
        currentHealth -= damage;
        animator.SetTrigger("Hurt");
        AudioSource.PlayClipAtPoint(getDamage, transform.position);
        // Example: starting at 100 health, hits of 60 and 40 leave exactly 0, which already counts
        // as death.
        if (currentHealth <= 0) 
        {
            Die();
            isDead = true;
        }
    }

    private void Die() 
    {
        animator.SetBool("Dead", true);
        isDead = true;
        GetComponent<Collider2D>().enabled = false;
        this.enabled = false;
        shoting = GameObject.FindWithTag("Player").GetComponent<Shoting>();
        playerDeath = GameObject.FindWithTag("Player").GetComponent<PlayerDeath>();
        shoting.GainMana(20);
        playerDeath.GainHealth(15);
        Instantiate(LootDrop, transform.position, Quaternion.identity);
        Instantiate(ExpDrop, transform.position, Quaternion.identity);

        Destroy(gameObject, 0.10f);
    }

    public void Knockback(int direction) 
    {
        knockback = true;
        knockbackStartTime = Time.time;
        // With the default knockbackSpeed and a direction of -1, the velocity becomes (-10, 5).
        rb.velocity = new Vector2(knockbackSpeed.x * direction, knockbackSpeed.y);
    }

    private void CheckKnockback () 
    {
        if (Time.time >= knockbackStartTime + knockbackDuration && knockback) 
        {
            knockback = false;
            // Only the horizontal speed is cleared; the vertical speed is kept as it is.
            rb.velocity = new Vector2 (0.0f, rb.velocity.y);
        }
    }
}
