/*
 * Drops an item prefab one unit in front of the player, to the left or right depending on
 * Player.isFacingLeft, at the player's height with no rotation. The player is looked up by tag on
 * every call.
 */
using UnityEngine;


public class Spawn : MonoBehaviour
{
    private Transform player;
    Player Player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    public void SpawnDroppedItem(GameObject item)
    {
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        player = Player.transform;

        if(Player.isFacingLeft == true)
        {
            Vector2 playerPosition = new Vector2(player.position.x - 1f, player.position.y);
            Instantiate(item, playerPosition, Quaternion.identity);
        }
        else
        {
            Vector2 playerPosition = new Vector2(player.position.x + 1f, player.position.y);
            Instantiate(item, playerPosition, Quaternion.identity);
        }

        
    }
}
