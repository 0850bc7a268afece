/*
 * Flips this object's sprite to match the path follower's desired horizontal direction; speeds
 * between -0.01 and 0.01 keep the last facing.
 */
using UnityEngine;
using Pathfinding;

public class EnemyGFX : MonoBehaviour
{
    public AIPath aiPath;
    // Update is called once per frame
    void Update()
    {
        if (aiPath.desiredVelocity.x >= 0.01f) 
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (aiPath.desiredVelocity.x <= -0.01f) 
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }
}
