/*
 * Sets a software-rendered custom cursor with its hotspot at the top-left corner. The cursor is
 * shown only while the pause menu, the shop or the inventory reports a paused state, and hidden
 * otherwise.
 */
using UnityEngine;

public class Mouse : MonoBehaviour
{
    public PauseMenu PauseMenu;
    public ShopManager ShopManager;
    public InventoryScript InventoryScript;
    public Texture2D cursorArrow;

    private void Start() 
    {
        Cursor.SetCursor(cursorArrow, Vector2.zero, CursorMode.ForceSoftware);
    }

    private void Update() 
    {
        if (PauseMenu.isPaused) 
        {
            Cursor.visible = true;
        }
        else if (ShopManager.isPaused) 
        {
            Cursor.visible = true;
        }
        else if (InventoryScript.isPaused) 
        {
            Cursor.visible = true;
        }
        else
            Cursor.visible = false;
    }
}
