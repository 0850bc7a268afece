/*
 * Experience slider: SetMaxExp sets the range and empties the bar, AddExponBar sets the value, and
 * ResetBar raises the maximum by 20 and shows LevelUping's currentExp.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpBar : MonoBehaviour
{
    public Slider sliderExp;
    public LevelUping LevelUping;

    public void SetMaxExp (int exp) 
    {
        sliderExp.maxValue = exp;
        sliderExp.value = 0;
    }

    public void ResetBar() 
    {
        sliderExp.value-= LevelUping.toLevelUp;
        sliderExp.maxValue += 20;
        sliderExp.value = LevelUping.currentExp;
    }

    public void AddExponBar (int exp) 
    {
        sliderExp.value = exp;
    }
}
