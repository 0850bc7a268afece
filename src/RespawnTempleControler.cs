/*
 * Checkpoint: when the Player enters its trigger, it moves the scene object named RespawnPoint to
 * this temple's position, marks itself activated and plays the activation animation.
 */
using UnityEngine;

public class RespawnTempleControler : MonoBehaviour
{
    public GameObject RespawnPoint;
    public GameObject RespawnTemple;
    public Animator anim;
    public bool isActivated;

    private void Start()
    {
        RespawnPoint = GameObject.Find("RespawnPoint");
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if (other.gameObject.CompareTag("Player")) 
        { 
            SetSpawnPoint();
        }
    }

    public void SetSpawnPoint() 
    {
        isActivated = true;
        RespawnPoint.transform.position = RespawnTemple.transform.position;
        anim.SetBool("isActivated", true);
    }
}
