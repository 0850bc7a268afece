/*
 * Item asset holding an icon, a world prefab, tooltip text and a flag that Inventory.Add skips
 * storing, plus a virtual Use that only logs.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Item", menuName = "Inventory/Item")]
public class Item : ScriptableObject
{
    new public string name = "New Item";
    public Sprite icon;
    public bool isDefaultItem ;

    public GameObject ItemPrefab;

    public string header;
    [Multiline]
    public string content;


    public virtual void Use()
    {
        Debug.Log("Using " + name );
    }
}
