/*
 * Drives the skill tree UI for one Player_Skills instance, which SetPlayerSkills must supply
 * before any button or visual method runs, since they all read player_Skills. Each button method
 * funnels into Unlocking, which asks Player_Skills to spend a point and shows a warning tooltip
 * when that fails. Subscribed events keep the screen current: a point change rewrites the points
 * label, and an unlock recolours every skill icon and link path through CheckAllVisuales.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Skilltree_Script : MonoBehaviour
{

    [System.Serializable]
    public class SkillUnlockPath
    {
        public Player_Skills.SkillType skillType;
        /// <summary>
        /// The link images drawn for one skill, turned white whenever that skill is unlocked or
        /// unlockable.
        /// </summary>
        public Image[] linkImageArray;
    }

    [SerializeField]
    public SkillUnlockPath[] SkillUnlockPathsArray;
    public GameObject Dmg_2;
    public GameObject Dmg_1;
    public GameObject Range_Up;
    public GameObject lifeSteal;
    public GameObject manaGain;
    public GameObject Firebal;
    public GameObject Abilitytext;
    Player_Skills player_Skills;
    TooltipSystem TooltipSystem;
    private TextMeshProUGUI skillPointsText;
    
    //Setup of the text
    private void Awake()
    {
        // Both references are cached in Awake so they already exist when SetPlayerSkills first
        // updates the label.
        skillPointsText = Abilitytext.GetComponent<TextMeshProUGUI>();
        TooltipSystem = GetComponent<TooltipSystem>();
    }


    //Buttons  for the skill tree
    //Methods to easy access
    //Unlocks the Skillnames
    public void Unlockfireball()
    {
        Unlocking(Player_Skills.SkillType.Fireball);

    }
    public void UnlockManaGain()
    {
        Unlocking(Player_Skills.SkillType.ManaGain);
    }
    public void UnlockLifeSteal()
    {
        Unlocking(Player_Skills.SkillType.Lifesteal);
    }
    public void UnlockDmgUp_1()
    {
        Unlocking(Player_Skills.SkillType.MeleDmgUp_1);
    }
    public void UnlockDmgUp_2()
    {
        Unlocking(Player_Skills.SkillType.MeleDmgUp_2);
    }
    public void UnlockRangeUp()
    {
        Unlocking(Player_Skills.SkillType.RangeUp);

    }

    //Needs an input of which skill to unlock 
    //Enter the skill >Check if skill unlocked if not then  Unlocked Gameobject >
    // else if yes it can be unlocked back to skill tree it not unlocked  >
    // back to skill tree else if unlock dont found the skill / error happend do the warning
    private void Unlocking(Player_Skills.SkillType skillType)
    {
        // Owned skills are skipped, so clicking an owned skill shows no warning.
        if (!player_Skills.isSkillUnlocked(skillType))
        {
            // False means a missing prerequisite or zero points, and both show the same warning.
            if (!player_Skills.TryUnlockSkill(skillType))
            {
                WarningError();
            }
        }

    }

    //Connects the skill tree to the player's skills
    public void SetPlayerSkills(Player_Skills player_Skills)
    {
        this.player_Skills = player_Skills;
        // TryUnlockSkill raises the point event before the unlock event, so the label updates
        // before the icons are recoloured.
        player_Skills.OnSkillUnlocked += PlayerSkills_OnSkillUnlocked;

        player_Skills.OnSkillPointChanged += Player_Skills_OnSkillPointChanged;

        // Draws the starting state, since no event fires for skills or points the player already
        // had before this call.
        CheckAllVisuales();
        UpdateSkillPoints();
    }

    //This where the event handler of of OnSkillPointChange
    // if skill points is changed then update that value
    private void Player_Skills_OnSkillPointChanged(object sender, EventArgs e)
    {
        UpdateSkillPoints();
    }

    private void Player_Skills_OnSkillUnlocked(object sender, Player_Skills.OnSkillUnlockedEventArgs e)
    {
    }
    //Update the amount of abilitypoints
    private void UpdateSkillPoints()
    {
        skillPointsText.SetText(player_Skills.GetSkillPoints().ToString());
        
    }

    //Showoff which skill is being unlocked or being colored !
    public void CheckAllVisuales()
    {

        UpdateVisuals(Firebal, Player_Skills.SkillType.Fireball);
        UpdateVisuals(Firebal, Player_Skills.SkillType.Fireball);
        UpdateVisuals(manaGain, Player_Skills.SkillType.ManaGain);
        UpdateVisuals(Range_Up, Player_Skills.SkillType.RangeUp);
        UpdateVisuals(Dmg_1, Player_Skills.SkillType.MeleDmgUp_1);
        UpdateVisuals(Dmg_2, Player_Skills.SkillType.MeleDmgUp_2);
        UpdateVisuals(lifeSteal, Player_Skills.SkillType.Lifesteal);

    }

    public void WarningError()
    {
        //Hides the tooltipSystem
        TooltipSystem.Hide();
        //Displays a tooltip with the header Cannot obtain !
        TooltipSystem.Show("", "Cannot obtain !");
    }

    public void PlayerSkills_OnSkillUnlocked(object sender, Player_Skills.OnSkillUnlockedEventArgs e)
    {

        CheckAllVisuales();
    }

    //Visual functions
    //For unlocking visuals /checks each skill is being unlocked /if notunlocked Check if we are able to unlock next skill tree
    //Else ist too far away from that lays in by checking the paths 
    //if we have ability point can be unlocked and seen from that
    public void UpdateVisuals(GameObject skillIcon, Player_Skills.SkillType skillType)
    {
        //Display the visuals when these object are being unlocked
        
        if (player_Skills.isSkillUnlocked(skillType))
        {
            // An unlocked skill returns here, before the path pass, so link paths are refreshed
            // only by calls for skills still locked.
            skillIcon.GetComponent<Image>().color = Color.white;
            return;
        }
        else
        {
            if (player_Skills.CanUnlock(skillType))
            {
                //Changes color if we are allowed to unlock skill 
                skillIcon.GetComponent<Image>().color = Color.gray;
            }
            else
            {
                // Darker than the gray of an unlockable skill; with the current requirements only
                // MeleDmgUp_2 lands here, while MeleDmgUp_1 is locked.
                skillIcon.GetComponent<Image>().color = new Color(.3f, .3f, .3f);
            }
        }

        // Every path is reset to mid gray and the next loop whitens those whose skill is unlocked
        // or unlockable, so each call redraws all paths from the current state, not just this
        // skill's.
        foreach (SkillUnlockPath skillUnlockPath in SkillUnlockPathsArray)
        {

            foreach (Image image in skillUnlockPath.linkImageArray)
            {
                //Changes the path of the lined gray which is not being able to unlock
                image.color = Color.gray;
            }

        }

        foreach (SkillUnlockPath skillUnlockPath in SkillUnlockPathsArray)
        {
            if (player_Skills.isSkillUnlocked(skillUnlockPath.skillType) ||
                player_Skills.CanUnlock(skillUnlockPath.skillType))
            {
                foreach (Image image in skillUnlockPath.linkImageArray)
                {
                    //Unlocked or could be unlocked = white color 
                    image.color = Color.white;
                }

                //to indicate that it can be unlock / being able to touch paths which haven't been unlocked
            }

        }
    }
}
