/*
 * Scene-wide respawn service reached through the static instance set in Awake. Respawn spawns a
 * new player at respawnPoint, clears the shared pause flag, hides the death screen and points the
 * camera at the new player.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{

    public static LevelManager instance;
    public Transform respawnPoint;
    public GameObject playerPrefab;
    public CinemachineVirtualCameraBase cam;
    public GameObject deadScreen;

    private void Awake() {
        instance = this;
    }

    public void Respawn() 
    {
        GameObject player = Instantiate(playerPrefab, respawnPoint.position, Quaternion.identity);
        PauseMenu.isPaused = false;
        deadScreen.SetActive(false);
        cam.Follow = player.transform;
    }

}
