/*
 * Shows an Enemy's health on a UI slider: the range and value start at maxHealth, and from the
 * enemy's first hit (its takedDamage flag) the value follows currentHealth every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossHealth : MonoBehaviour
{
    public Slider sliderH;
    public Enemy Enemy;

    void Start()
    {
        SetMaxHealth();
    }

    void Update()
    {
       if (Enemy.takedDamage)
       {
            SetHealth();
       }
    }

    public void SetMaxHealth() 
    {
        sliderH.maxValue = Enemy.maxHealth;
        sliderH.value = Enemy.maxHealth;
    }

    public void SetHealth() 
    {
        sliderH.value = Enemy.currentHealth;
    }
}
