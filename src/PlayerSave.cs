/*
 * Loads the saved player data and moves this object to the saved position. The saved health goes
 * into loadedhealth and is not applied. Nothing happens without a save file.
 */
using UnityEngine;

public class PlayerSave : MonoBehaviour
{
    public int loadedhealth;

    public void LoadPlayer()
    {
        PlayerData data = SaveSystem.LoadPlayer();
        if (data == null) return;

        loadedhealth = data.health;

        Vector3 position;
        position.x = data.position[0];
        position.y = data.position[1];
        position.z = data.position[2];

        transform.position = position;
    }
}
