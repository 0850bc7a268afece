/*
 * Checks the final enemy and the player every frame. When the enemy named Golem is dead, it plays
 * camera sound 6 once, guarded by the end screen not yet being active, sets the shared pause flag
 * and shows the end screen. When the player's health is zero or less, it sets the pause flag and
 * shows the death screen. TryRespawn hands off to LevelManager, restores health and then looks the
 * player up again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndScreen : MonoBehaviour
{
    public Enemy FinalEnemy;
    public GameObject endScreen;
    public GameObject deadScreen;
    public PlaySound playSound;
    public PlayerDeath playerDeath;

    void Start()
    {
        FinalEnemy = GameObject.Find("Golem").GetComponent<Enemy>();
        deadScreen.SetActive(false);
    }

    void Awake()
    {
        playSound = GameObject.FindWithTag("Player").GetComponent<PlaySound>();
        playerDeath = GameObject.FindWithTag("Player").GetComponent<PlayerDeath>();
    }

    void Update()
    {
        if (playerDeath == null && GameObject.FindWithTag("Player"))
            playerDeath = GameObject.FindWithTag("Player").GetComponent<PlayerDeath>();

        if (FinalEnemy.isDead) 
        {
            if (!endScreen.activeSelf) playSound.PlayCamera(6);
            PauseMenu.isPaused = true;
            endScreen.SetActive(true);
        }

        if (playerDeath.currentHealth <= 0) 
        {
            PauseMenu.isPaused = true;
            deadScreen.SetActive(true); 
        }
    }

    public void TryRespawn() 
    {
        LevelManager.instance.Respawn();
        playerDeath.currentHealth = playerDeath.maxHealth;
        playerDeath.healthBar.SetHealth(playerDeath.currentHealth);
        // Respawn instantiates a new player, so the cached components are fetched again by tag
        // afterwards.
        playSound = GameObject.FindWithTag("Player").GetComponent<PlaySound>();
        playerDeath = GameObject.FindWithTag("Player").GetComponent<PlayerDeath>();
    }
}
