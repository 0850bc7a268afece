/*
 * Melee hit for an enemy: Attack damages every collider in attackMask within attackRange of a
 * point shifted along this object's right and up axes. Tryattack also sets the next allowed time
 * 1/attackRate seconds ahead.
 */
using UnityEngine;

public class EnemyMeleAttack : MonoBehaviour
{
    public float attackRange = 3f;
    public int attackDamage = 20;
    public int FuryattackDamage = 30;
    public float attackRate = 5f;
    public float nextAttackTime = 0f;
    public float readyToAttack = 5f;

    public LayerMask attackMask;
    public Vector3 attackOffset;
    public bool isAttacking;

    public void Tryattack() 
    {            
            Attack();
            nextAttackTime = Time.time + 1f / attackRate;       
    }

    public void Attack() 
    {
        isAttacking = true;  

        Vector3 pos = transform.position + (transform.right * attackOffset.x) + (transform.up * attackOffset.y);
        Collider2D[] colInfo = Physics2D.OverlapCircleAll(pos, attackRange, attackMask);

        foreach (Collider2D col in colInfo) 
        {
           // Every collider found must carry PlayerDeath, or this call fails, so attackMask should
           // cover only the player.
           col.GetComponent<PlayerDeath>().DeacreaseHealth(attackDamage);
        }  
        isAttacking = false;   
    }

}
