/*
 * Owns the player's health and mirrors every change to the HealthBar found by name. Enemy and
 * Spikes collisions deal damage with knockback unless the player is immortal. MapEnd collisions
 * deal damage, destroy the player and request a respawn. Damage starts invulnerability in both
 * this class and PlayerImmortality, and save and load go through SaveSystem.
 */
using System.Collections;
using UnityEngine;

public class PlayerDeath : MonoBehaviour
{


    public int maxHealth = 100;
    public int currentHealth;

    public HealthBar healthBar;
    public Player PC;
    public PlayerImmortality PI;

    public Animator animator;

    [SerializeField]
    private float immortalityTime;

    public bool IsImmortal { get; set; }

    //-------------------------------------------------------| START

    #region START
   private void Awake()
    {
        healthBar = GameObject.Find("HealthBar").GetComponent<HealthBar>();
    }

    private void Start()
    {
        currentHealth = maxHealth;
        healthBar.SetMaxHealth(maxHealth);
        PI = GetComponent<PlayerImmortality>();
        IsImmortal = false;
    }

    #endregion
    //-------------------------------------------------------| UPDATE

    void Update()
    {

       // Heals can push health past maxHealth, and the cap is applied on the next frame, e.g. 90
       // plus a 35 potion gives 125, then 100.
       if(currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
            healthBar.SetMaxHealth(currentHealth);
        }
    }

    //-------------------------------------------------------| HEALTH
    #region Health
    public void DeacreaseHealth(int amount)
    {
        // Health has no floor at zero, so it can go negative before Death runs.
        currentHealth -= amount;

        GetComponent<PlaySound>().Play(0);
        animator.SetTrigger("isHurted");

        healthBar.SetHealth(currentHealth);

        // Every hit starts PlayerImmortality's coroutine. Collisions also go through Damage, which
        // starts this class's own coroutine.
        PI.StartCoroutine(PI.Immortality());

        if(currentHealth <= 0)
        {
            GetComponent<PlaySound>().Play(2);
            Death();
        }

    }

    public void GainHealth(int amount)
    {
        // Life steal heals only after the Lifesteal skill is unlocked, while RegenHealth (used by
        // potions) always heals.
        if(PC.HaveLifeSteal() == true)
        {
        currentHealth += amount;
        healthBar.SetHealth(currentHealth);
        }
    }

    public void RegenHealth(int amount)
    {
        currentHealth += amount;
        healthBar.SetHealth(currentHealth);
    }

    #endregion
    //-------------------------------------------------------| DEATH

    #region Death
    public void Death()
    {
        Destroy(gameObject);
    }

    #endregion
    //-------------------------------------------------------|DAMAGE

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // IsImmortal guards only the Enemy and Spikes checks. MapEnd always applies damage and a
        // respawn.
        if(!IsImmortal)
        {
        if (collision.gameObject.CompareTag("Enemy") == true)
        {
            Damage(25, collision.gameObject.transform.position.x);
            healthBar.SetHealth(currentHealth);
        }

        if (collision.gameObject.CompareTag("Spikes") == true)
        {
            Damage(15, collision.gameObject.transform.position.x);
            healthBar.SetHealth(currentHealth);
        }
        }

        if (collision.gameObject.CompareTag("MapEnd") == true)
        {
            Damage(10, collision.gameObject.transform.position.x);
            Destroy(gameObject);
            LevelManager.instance.Respawn();
           
        }
    }

    private void Damage(int amount, float attackerPositionX)
    {
        DeacreaseHealth(amount);

        int direction;

        // Knockback pushes away from the attacker: an attacker to the left gives +1, and an
        // attacker to the right or at the same x gives -1.
        if (attackerPositionX < transform.position.x)
        {
            direction = 1;

        }
        else
        {
            direction = -1;

        }

        PC.Knockback(direction);

        // This runs on the PlayerImmortality component and sets this class's IsImmortal, the flag
        // the collision check reads. It stops if that host component is disabled.
        PI.StartCoroutine(Immortality());
    }

    

    IEnumerator Immortality()
    {
        IsImmortal = true;
        
        yield return new WaitForSeconds(immortalityTime);

        IsImmortal = false;
    }

    public void SavePlayer()
    {
        SaveSystem.SavePlayer(this);
        
    }

    public void LoadPlayer()
    {
        PlayerData data = SaveSystem.LoadPlayer();
        // With no save file nothing changes, and only the position is restored, not health.
        if (data == null) return;

        Vector3 position;
        position.x = data.position[0];
        position.y = data.position[1];
        position.z = data.position[2];

        transform.position = position;
    }
}
