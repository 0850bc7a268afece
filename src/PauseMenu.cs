/*
 * Escape toggles the pause menu, unless the inventory is open. Pausing slows time to 0.1 and sets
 * the static isPaused flag, which other scripts also set and read. GoToMainMenu restores normal
 * time before loading the MainMenu scene, because timeScale carries across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{
    public GameObject pauseMenu;
    public static bool isPaused;
    public InventoryScript InventoryScript;

    void Start()
    {
        pauseMenu.SetActive(false);
        isPaused = false;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            if (isPaused) 
            {
               ResumeGame();
            }
            else if (InventoryScript.isPaused != true)
            {
               PauseGame();
            }
        }
    }

    public void PauseGame () 
    {
        Time.timeScale = 0.1f;
        pauseMenu.SetActive(true);
        isPaused = true;
    }

    public void ResumeGame () 
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1f;
        isPaused = false;
    }



    public void GoToMainMenu () 
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("MainMenu");
        pauseMenu.SetActive(false);
    }

    public void QuitGame () 
    {
        Debug.Log("Quit !");
        Application.Quit();
    }
}
