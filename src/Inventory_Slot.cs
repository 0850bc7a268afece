/*
 * One inventory UI slot. AddItem and ClearSlot copy an Item's icon, its tooltip text (into Window)
 * and its drop prefab into the slot, or blank them. OnRemoveButton drops the prefab into the world
 * before removing the item, while DestroyItem only removes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Inventory_Slot : MonoBehaviour
{
    public Image icon;
    public Button removeButton;

    Item item;

    public GameObject itemSpawnPrefab;
    Spawn spawn;
     Window Window;

    public void AddItem(Item newItem)
    {
        item = newItem;
        Window = GetComponent<Window>();

        icon.sprite = item.icon;


        //window
        Window.header= item.header;
        Window.content= item.content;

        icon.color = new Color32(255, 255, 225, 225);
        icon.enabled = true;
        removeButton.interactable = true;

        itemSpawnPrefab = item.ItemPrefab;
    }

    public void ClearSlot()
    {
        item = null;
        Window = GetComponent<Window>();

        //window
        Window.header = "" ;
        Window.content = "";
        
        icon.sprite = null;
        icon.enabled = false;
        removeButton.interactable = false;
        itemSpawnPrefab = null;
    }

    public void OnRemoveButton()
    {
        spawn = GetComponent<Spawn>();
        spawn.SpawnDroppedItem(itemSpawnPrefab);
        // Removing the item fires the inventory callback, which refills every slot. This slot may
        // then show the next item in the list.
        Inventory.instance.Remove(item);
    }

    public void DestroyItem()
    {
        Inventory.instance.Remove(item);
    }

    public void UseItem()
    {
        if (item != null)
        {
            item.Use();
        }
    }
}
