/*
 * Carries health and an x, y, z position between PlayerDeath and SaveSystem. One constructor takes
 * a snapshot from a PlayerDeath, and SaveSystem.LoadPlayer fills the empty one.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData : MonoBehaviour
{
    public int health;
    public float[] position;

    internal PlayerData()
    {
    }

    public PlayerData (PlayerDeath player)
    {
        health = player.currentHealth;
        
        position = new float[3];
        position[0] = player.transform.position.x;
        position[1] = player.transform.position.y;
        position[2] = player.transform.position.z;

    }
}
