/*
 * Wraps a UI slider: SetMaxHealth sets both the range and the value to full health, and SetHealth
 * changes only the value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public Slider sliderH;

    public void SetMaxHealth (int health) 
    {
        sliderH.maxValue = health;
        sliderH.value = health;
    }

    public void SetHealth (int health) 
    {
        sliderH.value = health;
    }
}
