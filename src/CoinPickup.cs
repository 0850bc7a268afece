/*
 * When the player enters this trigger, it plays a sound here, adds pickupQuantity to the coins of
 * the GameManager's Inventory, and destroys the pickup shortly after.
 */
using UnityEngine;

public class CoinPickup : MonoBehaviour
{
    public enum PickupObject
    {
        COIN = 0
    };

    public Inventory inventory;

    public AudioClip rcoinSound;
    public PickupObject currentObject;
    public int pickupQuantity;


    void OnTriggerEnter2D(Collider2D other)
    {

        inventory = GameObject.Find("GameManager").GetComponent<Inventory>();

        if (other.gameObject.CompareTag("Player"))
        {

            AudioSource.PlayClipAtPoint(rcoinSound, transform.position);
            inventory.coins += pickupQuantity;
            Destroy(gameObject, 0.1f);
        }
    }
}
