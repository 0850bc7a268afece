using UnityEngine;
using UnityEngine.UI;

public class InventoryScript : MonoBehaviour
{
    public bool isPaused;
    public GameObject inventory;
    public GameObject ininventory;
    public GameObject skills;
    public GameObject map;
    PauseMenu PauseMenu;
    TooltipSystem TooltipSystem;
    
    private void Start() {
        inventory.SetActive(false);
    }
    private void Update() 
    {
        Cursor.visible = true;
        if (Input.GetKeyDown(KeyCode.U)) 
        {
            isPaused = true;
            PauseGame();
            skills.SetActive(true);
            ininventory.SetActive(false);
            map.SetActive(false);
        }
        if (Input.GetKeyDown(KeyCode.I)) 
        {
            isPaused = true;
            PauseGame();
            skills.SetActive(false);
            ininventory.SetActive(true);
            map.SetActive(false);
        }

        if (Input.GetKeyDown(KeyCode.M)) 
        {
            isPaused = true;
            PauseGame();
            skills.SetActive(false);
            ininventory.SetActive(false);
            map.SetActive(true);
        }


        if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            if (isPaused) 
            {
               ResumeGame();
               isPaused = false;
               TooltipSystem.current.tooltip.gameObject.SetActive(false);
            }

        }
    }

    public void PauseGame () 
    {
        // A small positive scale, not zero, is used here, so time-scaled motion nearly stops.
        Time.timeScale = 0.001f;
        inventory.SetActive(true);
        isPaused = true;
    }

    public void ResumeGame () 
    {
        inventory.SetActive(false);
        Time.timeScale = 1f;
        isPaused = false;
    }
}
