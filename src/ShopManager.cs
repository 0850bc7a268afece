/*
 * Runs a shop that pauses play: ActiveShop sets time scale to zero and shows the window, and
 * DisableShop, or Escape while paused, reverses both. shopItems holds item IDs in row 1, prices in
 * row 2 and bought counts in row 3, with each column matching a button's ItemID. Buy takes the
 * button the EventSystem has selected, charges that price from the shared Inventory, raises the
 * count and spawns the button's item one unit right of the shopkeeper.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Start fills only columns 1 to 4 of rows 1 to 3, so row 0, row 4 and column 0 all stay zero.
    /// </summary>
    public int[,] shopItems = new int[5, 5];

    public Inventory inventory;
    public TextMeshProUGUI CoinsTXT;
    public TextMeshProUGUI CoinsTXT2;

    public GameObject ShopWindow;

    Transform shopkeper;
    public bool isPaused;

    private void Start()
    {
        CoinsTXT.text = "Coins:" + inventory.coins.ToString();
        CoinsTXT2.text = "Coins:" + inventory.coins.ToString();
        
        shopItems[1, 1] = 1;
        shopItems[1, 2] = 2;
        shopItems[1, 3] = 3;
        shopItems[1, 4] = 4;

        shopItems[2, 1] = 5;
        shopItems[2, 2] = 20;
        shopItems[2, 3] = 30;
        shopItems[2, 4] = 40;

        shopItems[3, 1] = 0;
        shopItems[3, 2] = 0;
        shopItems[3, 3] = 0;
        shopItems[3, 4] = 0;

        ShopWindow.SetActive(false);
    }

    private void Update()
    {
        //Disable with ESC
        if (Input.GetKeyDown(KeyCode.Escape) && isPaused)
        {
            DisableShop();
        }

        CoinsTXT.text = "Coins:" + inventory.coins.ToString();
        CoinsTXT2.text = "Coins:" + inventory.coins.ToString();
    }

    public void ActiveShop()
    {
        Time.timeScale = 0f;
        ShopWindow.SetActive(true);
        isPaused = true;
    }

    public void DisableShop()
    {
        ShopWindow.SetActive(false);
        Time.timeScale = 1f;
        isPaused = false;
    }
    public void Buy()
    {
        GameObject ButtonRef = GameObject.FindGameObjectWithTag("Event").GetComponent<EventSystem>().currentSelectedGameObject;

        //buy a pot
        if (inventory.coins >= shopItems[2, ButtonRef.GetComponent<ButtonInfo>().ItemID])
        {
            inventory.coins -= shopItems[2, ButtonRef.GetComponent<ButtonInfo>().ItemID];
            shopItems[3, ButtonRef.GetComponent<ButtonInfo>().ItemID]++;
            CoinsTXT.text = "Coins:" + inventory.coins.ToString();
            CoinsTXT2.text = "Coins:" + inventory.coins.ToString();
            ButtonRef.GetComponent<ButtonInfo>().QuantityTxt.text = shopItems[3, ButtonRef.GetComponent<ButtonInfo>().ItemID].ToString();
            //Drop the item next to the shopkeeper
            shopkeper = GameObject.FindGameObjectWithTag("ShopKeeper").transform;
            Vector2 shopKeeperPosition = new Vector2(shopkeper.position.x + 1, shopkeper.position.y);
            Instantiate(ButtonRef.GetComponent<ButtonInfo>().BuyedItem, shopKeeperPosition, Quaternion.identity);
        }
    }
}
