/*
 * Refreshes the Player reference every frame, so a newly spawned player is picked up. LookAtPlayer
 * mirrors this object's x scale to face the player, and isFlipped is true after turning toward a
 * player on the right.
 */
using UnityEngine;

public class EnemyWatch : MonoBehaviour
{
    public Transform player;
    public bool isFlipped;

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }
    public void LookAtPlayer()
    {
        if (transform.position.x > player.position.x && isFlipped)
        {
            transform.localScale = new Vector3(0.8855438f, 0.8371216f, 1f);
            isFlipped = false;   
        }

        else if (transform.position.x < player.position.x && !isFlipped)
        {
            transform.localScale = new Vector3(-0.8855438f, 0.8371216f, 1f);
            isFlipped = true;
        }

    }
}
