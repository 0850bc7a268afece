using UnityEngine;

public class ItemPickup : Interactable
{
    public Item item;

    void OnTriggerEnter2D(Collider2D other)
    {
        Interact();

    }

    public void Interact()
    {
        PickUp();
        Destroy(gameObject);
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
