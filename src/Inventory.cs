/*
 * Holds the coin count and a list of Items capped at space, reached through the static instance
 * set in Awake. Add and Remove notify listeners such as InventoryUI through onItemChangedCallBack.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public int coins;
    public int coinscapality;

    public static Inventory instance;

    private void Awake()
    {
        instance = this;
    }

    public delegate void OnItemChanged();
    public OnItemChanged onItemChangedCallBack;

    public int space = 20;
    public List<Item> items = new List<Item>();

    /// <summary>
    /// Default items report success without being stored or notifying anyone. Other items fail once
    /// the list is full, e.g. the 21st item when space is 20.
    /// </summary>
    public bool Add(Item item)
    {
        if (!item.isDefaultItem)
        {
            if (items.Count >= space)
            {
                return false;
            }

            items.Add(item);

            if (onItemChangedCallBack != null)
            {
                onItemChangedCallBack.Invoke();
            }
        }
        return true;
    }

    public void Remove(Item item)
    {
        items.Remove(item);

        if (onItemChangedCallBack != null)
        {
            onItemChangedCallBack.Invoke();
        }
    }
}
