/*
 * Melee combat. A left click, when not paused and past the cooldown, triggers the body and sword
 * attack animations. It then damages every Enemy collider on enemyLayers within attackRange of
 * attackPoint.
 */
using UnityEngine;

public class PlayerCombat : MonoBehaviour
{
    public Animator animator;
    public Animator swordAnimator;

    public Transform attackPoint;
    public LayerMask enemyLayers;
    
    public float attackRange = 1.5f;
    public int attackDamage = 40;
    public float attackRate = 1f;
    float nextAttackTime = 0f;

    public Player player;

    void Update()
    {
        if (PauseMenu.isPaused == false)
        {
            if (Time.time >= nextAttackTime)
            {
                if (Input.GetKeyDown(KeyCode.Mouse0))
                {
                    Attack();
                    // The cooldown is 1/attackRate seconds, so attackRate 1 allows one swing per
                    // second. A click during the cooldown is dropped, not queued.
                    nextAttackTime = Time.time + 1f / attackRate;
                }
            }
        }
    }

    void Attack()
    {
        //play attak animation
        animator.SetTrigger("Attack");
        swordAnimator.SetTrigger("Attack");

        //detect enemies in range
        Collider2D[] hitEnemies = Physics2D.OverlapCircleAll(attackPoint.position, attackRange, enemyLayers);

        //Damage enemies
        foreach(Collider2D enemy in hitEnemies)
        {
            enemy.GetComponent<Enemy>().TakeDamage(attackDamage);
        }
    }

    void OnDrawGizmosSelected()
    {
        if(attackPoint == null)
        {
            return;
        }
        Gizmos.DrawWireSphere(attackPoint.position, attackRange);
    }

    /// <summary>
    /// This adds to the damage, so repeated skill unlocks stack. SetAttackRange works the same way
    /// for the radius.
    /// </summary>
    public void SetAttackDamage(int dmg)
    {
        attackDamage += dmg;
    }

    public void SetAttackRange(float range)
    {
        attackRange += range;
    }
}
