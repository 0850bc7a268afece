/*
 * Manages mana and fireballs. Fire2, past the cooldown with at least 15 mana and the Fireball
 * skill unlocked, spawns a bullet at firePoint heading the way the player faces, for 15 mana. Mana
 * changes go to the ManaBar found by name, and Update caps mana at maxMana.
 */
using UnityEngine;
using UnityEngine.Events;

public class Shoting : MonoBehaviour
{
    public Transform firePoint;
    public GameObject bulletPrefab;

    public float attackRate = 0.5f;
    float nextAttackTime;

    public int currentMana;
    public int maxMana = 100;

    public ManaBar manaBar;


    // skills
    public Player Player;
    public Player_Skills player_Skills;

    private void Awake()
    {
        manaBar = GameObject.Find("ManaBar").GetComponent<ManaBar>();
    }

    

    private void Start()
    {
        currentMana = maxMana;
        manaBar.SetMaxMana(maxMana);
    }


    public void DeacreaseMana(int amount)
    {
        currentMana -= amount;
        manaBar.SetMana(currentMana);
    }

    public void GainMana(int amount)
    {
        // Kill rewards add mana only once ManaGain is unlocked, while RegenMana (used by potions)
        // always adds.
        if (Player.doKillGainMana() == true)
        {
            currentMana += amount;
            manaBar.SetMana(currentMana);
        }

    }

    public void RegenMana(int amount)
    {
        currentMana += amount;
        manaBar.SetMana(currentMana);
    }


    // Update is called once per frame
    void Update()
    {
        if(Time.time >= nextAttackTime)
        {
            if(Input.GetButtonDown("Fire2") && currentMana >= 15 && Player.canThrowFireball() == true)
            {
                Shoot();
                GetComponent<PlaySound>().Play(2);
                DeacreaseMana(15);
                // With attackRate 0.5 the cooldown is 1/0.5 = 2 seconds.
                nextAttackTime = Time.time + 1f /attackRate;
            }
        }
        if(currentMana > maxMana)
        {
            currentMana = maxMana;
            manaBar.SetMana(currentMana);
        }

    }

    void Shoot()
    {
        GameObject Fire = Instantiate(bulletPrefab);
        // The bullet's direction is set before it is moved to firePoint.
        Fire.GetComponent<Bullet>().StartShoot(Player.isFacingLeft);
        Fire.transform.position = firePoint.transform.position;
    }
}
