/*
 * Ranged attack for the frog enemy. While the Player stays in this trigger and the frog is idle,
 * it fires at most once per 1/attackRate seconds: it plays the attack animation and spawns a
 * bullet one second later, aimed by the frog's facing. isAttacking stays true for that second,
 * which pauses FrogEnemy's idle timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyShoting : MonoBehaviour
{
    private float nextAttackTime = 0f;
    public int shootDamage;
    public float attackRate = 0.50f;
    public Transform firePoint;
    public GameObject bulletPrefab;
    public Animator anim;
    public FrogEnemy FrogEnemy;
    public bool isAttacking;

    private void OnTriggerStay2D(Collider2D other) 
    {
        if (Time.time >= nextAttackTime && this.FrogEnemy.isIdle)
        {
            if (other.gameObject.CompareTag("Player")) 
            {
                isAttacking = true;    
                anim.SetTrigger("isAttacking");       
                StartCoroutine(AttackCharge(1));
                // With the default attackRate of 0.5, the next shot is allowed 2 seconds later.
                nextAttackTime = Time.time + 1f / attackRate;
            }          
        }
    }

    private void Shoot() 
    {
        GameObject bullet = Instantiate(bulletPrefab);
        bullet.GetComponent<EnemyBullet>().StartShoot(FrogEnemy.isFacingRight);
        bullet.transform.position = firePoint.transform.position; 
    }

    IEnumerator AttackCharge(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Shoot();
        isAttacking = false;
    }

}
