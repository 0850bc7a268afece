/*
 * Holds a shooter's settings: shootDamage is read by its bullets, attackRate and isAttacking by
 * Enemy_Run_to_Player. Shoot spawns bulletPrefab, starts it with EnemyWatch's facing and then
 * places it at firePoint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyFlipShot : MonoBehaviour
{
    public int shootDamage;
    public float attackRate = 20f;
    public Transform firePoint;
    public GameObject bulletPrefab;
    public Animator anim;
    public EnemyWatch EnemyWatch;
    public bool isAttacking;

    private void Shoot() 
    {
        GameObject bullet = Instantiate(bulletPrefab);
        bullet.GetComponent<EnemyFlipShoting>().StartShoot(EnemyWatch.isFlipped);
        bullet.transform.position = firePoint.transform.position;
    }

    IEnumerator AttackCharge(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }

}
