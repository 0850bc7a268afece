/*
 * Uses the item in this object's slot. It compares the slot's drop prefab with the HealPotion and
 * ManaPotion prefabs, restores 35 health or 35 mana to the player, and then removes the item.
 */
using UnityEngine;

public class ItemOnUse : MonoBehaviour
{
    PlayerDeath PlayerDeath;
    Shoting Shoting;
    Inventory_Slot Inventory_Slot;

    public GameObject HealPotion;
    public GameObject ManaPotion;

    public void UseItem()
    {
         Inventory_Slot = GetComponent<Inventory_Slot>();
        if(Inventory_Slot.itemSpawnPrefab == HealPotion)
        {
            UseHealPotion();
        }else if(Inventory_Slot.itemSpawnPrefab == ManaPotion)
        {
            UseManaPotion();
        }
        // This runs for any item, so an item matching neither potion is removed without any
        // effect.
        Inventory_Slot.DestroyItem();
    }

    public void UseHealPotion()
    {
        PlayerDeath = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerDeath>();

        PlayerDeath.RegenHealth(35);

    }


    public void UseManaPotion()
    {
        Shoting = GameObject.FindGameObjectWithTag("Player").GetComponent<Shoting>();

        Shoting.RegenMana(35);
    }
}
