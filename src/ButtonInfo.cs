/*
 * Refreshes this shop button's price and quantity labels every frame from the ShopManager's
 * shopItems table, showing row 2 as the price and row 3 as the quantity for column ItemID.
 */
using UnityEngine;
using TMPro;

public class ButtonInfo : MonoBehaviour
{
    public int ItemID;
    public TextMeshProUGUI PriceTxt;
    public TextMeshProUGUI QuantityTxt;

    public GameObject ShopManager;
    public GameObject BuyedItem;

    void Update()
    {
        PriceTxt.text = "Price $" + ShopManager.GetComponent<ShopManager>().shopItems[2, ItemID].ToString();        
        QuantityTxt.text = ShopManager.GetComponent<ShopManager>().shopItems[3, ItemID].ToString();
        

    }
}
