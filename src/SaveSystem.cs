/*
 * Saves and loads the player as a fixed binary record in the persistent data folder. The record
 * holds health as an Int32, then x, y and z as Singles. LoadPlayer must read the fields in exactly
 * the order SavePlayer writes them.
 */
using System.IO;
using UnityEngine;

public static class SaveSystem
{
    public static void SavePlayer(PlayerDeath player)
    {
        string path = Application.persistentDataPath + "/player.fun";
        FileStream stream = new FileStream(path, FileMode.Create);

        PlayerData data = new PlayerData(player);

        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write(data.health);
        writer.Write(data.position[0]);
        writer.Write(data.position[1]);
        writer.Write(data.position[2]);
        // Closing the writer also closes the FileStream underneath it.
        writer.Close();
    }

    public static PlayerData LoadPlayer()
    {
        string path = Application.persistentDataPath + "/player.fun";
        // With no file it logs an error and returns null, which both shown LoadPlayer callers
        // check.
        if (File.Exists(path))
        {
            FileStream stream = new FileStream(path, FileMode.Open);
            BinaryReader reader = new BinaryReader(stream);

            PlayerData data = new PlayerData();
            data.health = reader.ReadInt32();
            data.position = new float[3];
            data.position[0] = reader.ReadSingle();
            data.position[1] = reader.ReadSingle();
            data.position[2] = reader.ReadSingle();
            reader.Close();

            return data;
        }
        else
        {
            Debug.LogError("Save file not found in " + path);
            return null;
        }
    }
}
