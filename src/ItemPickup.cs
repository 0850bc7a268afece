/*
 * Adds its Item to the inventory as soon as the player enters the trigger, and destroys itself
 * only if Inventory.Add returned true.
 */
using UnityEngine;

public class ItemPickup : Interactable
{
    public Item item;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
            Interact();

    }

    public void Interact()
    {
        PickUp();
    }

    void PickUp()
    {
        bool wasPickedUp = Inventory.instance.Add(item);

        if (wasPickedUp == true)
        {
            Destroy(gameObject);
        }
    }

}
