/*
 * Wraps the mana slider: SetMaxMana sets the range and fills the bar, and SetMana changes only the
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManaBar : MonoBehaviour
{
    public Slider sliderM;

    public void SetMaxMana (int mana) 
    {
        sliderM.maxValue = mana;
        sliderM.value = mana;
    }

    public void SetMana (int mana) 
    {
        sliderM.value = mana;
    }
}
