/*
 * Tracks ability points and unlocked skills as a plain object rather than a component. LevelUp
 * adds a point, and TryUnlockSkill checks the prerequisite from GetSkillRequirement, then spends
 * one point and records the skill. Listeners hear OnSkillPointChanged whenever the count moves,
 * and OnSkillUnlocked only the first time a skill enters the list.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Player_Skills
{

    public enum SkillType
    {
        None,
        Fireball,
        ManaGain,
        Lifesteal,
        RangeUp,
        MeleDmgUp_1,
        MeleDmgUp_2,
    }
    public event EventHandler<OnSkillUnlockedEventArgs> OnSkillUnlocked;
    public class OnSkillUnlockedEventArgs: EventArgs
    {
        public SkillType skillType;
    }
    public EventHandler OnSkillPointChanged;


    public int abilityPoint;
    private List<SkillType> unlockedSkillTypeList;

    //Gain an ability point
    public void LevelUp()
    {
        abilityPoint++;
        OnSkillPointChanged?.Invoke(this, EventArgs.Empty);
    }
    public Player_Skills()
    {
        unlockedSkillTypeList = new List<SkillType>();
    }
    private void UnlockSkill(SkillType skillType)
    {
        // Checking the list first keeps each skill in it once and fires the unlock event only for
        // a new entry.
        if (!isSkillUnlocked(skillType))
        {
            unlockedSkillTypeList.Add(skillType);
            OnSkillUnlocked?.Invoke(this, new OnSkillUnlockedEventArgs { skillType = skillType });
        }
    }
    public bool isSkillUnlocked(SkillType skillType)
    {
        return unlockedSkillTypeList.Contains(skillType);
    }

    //Is there a skill that will make it unable to unlock
    public bool CanUnlock(SkillType skillType)
    {
        SkillType skillRequirement = GetSkillRequirement(skillType);

        if (skillRequirement != SkillType.None)
        {
            if (isSkillUnlocked(skillRequirement))
            {
                //It is unlocked so it can be unlocked
                return true;
            } else
            {
                //Not unlocked so it cant be unlocked
                return false;
            }
        } else
        {
            return true;//Extra check
        }
    }

    /// <summary>
    /// Returns the available ability points
    /// </summary>
    /// <returns></returns>
    public int GetSkillPoints()
    {
        return abilityPoint;
    }

    //Min requirements for a skill (id requirement)
    public SkillType GetSkillRequirement(SkillType skillType)
    {
        // Only MeleDmgUp_2 has a prerequisite, MeleDmgUp_1; every other skill, None included, gets
        // None back and so always passes CanUnlock.
        switch (skillType)
        {
            case SkillType.MeleDmgUp_2: return SkillType.MeleDmgUp_1;
        }
        return SkillType.None;
    }

    //If you have ability points and the skill it can be unlocked
    // then take the ability points and unlock the skill 
    public bool TryUnlockSkill(SkillType skillType)
    {
        if (CanUnlock(skillType) && !isSkillUnlocked(skillType))
        {
            // Example: with MeleDmgUp_1 locked, MeleDmgUp_2 fails CanUnlock and returns false with
            // points untouched; with MeleDmgUp_1 unlocked but 0 points, it also returns false.
            if (abilityPoint > 0)
            {
                abilityPoint--;
                OnSkillPointChanged?.Invoke(this, EventArgs.Empty);
                UnlockSkill(skillType);
                return true;
            }
        }

        return false;
    }

}
