/*
 * Mirrors Inventory.instance into the Inventory_Slot children of itemParent. After each inventory
 * change, slot i shows item i and any remaining slots are cleared.
 */
using UnityEngine;

public class InventoryUI : MonoBehaviour
{
    public Transform itemParent;

    Inventory inventory;
    Inventory_Slot[] slots;

    void Start()
    {
        // Depends on Inventory.Awake having already set the static instance when this Start runs.
        inventory = Inventory.instance;
        inventory.onItemChangedCallBack += UpdateUI;

        // item slots
        slots = itemParent.GetComponentsInChildren<Inventory_Slot>();
    }

    void UpdateUI()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            if (i < inventory.items.Count)
            {
                slots[i].AddItem(inventory.items[i]);
            }
            else
            {
                slots[i].ClearSlot();
            }
        }
    }
}
