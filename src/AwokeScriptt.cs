/*
 * Wakes an encounter when an object tagged Player enters this trigger: it sets the isAwoken
 * animator bool, plays camera sound 4 and shows the boss health bar. When the player leaves, it
 * plays sound 5 and hides the bar again, and the bar starts hidden.
 */
using UnityEngine;

public class AwokeScriptt : MonoBehaviour
{
    public Animator animator;
    public GameObject BossHealthBar;
    public bool Awoke;

    void Start()
    {
        BossHealthBar.SetActive(false);
    }

    void Update()
    {
        // Awoke is never cleared in this script, so isAwoken stays set even after the player
        // exits.
        if (Awoke) 
        {
            animator.SetBool("isAwoken", true);
        }
    }
  
    private void OnTriggerEnter2D(Collider2D other) 
    {
        if (!other.gameObject.CompareTag("Player")) return;
        Awoke = true;
        other.GetComponent<PlaySound>().PlayCamera(4);
        BossHealthBar.SetActive(true);
    }

    private void OnTriggerExit2D(Collider2D other) 
    {
        if (!other.gameObject.CompareTag("Player")) return;
        other.GetComponent<PlaySound>().PlayCamera(5);
        BossHealthBar.SetActive(false);
    }

}
