/*
 * Invokes interactAction when interactKey is pressed while the player is inside this trigger.
 * Entering and leaving the trigger set and clear isInRange, which Update checks every frame.
 */
using UnityEngine;
using UnityEngine.Events;

public class Interactable : MonoBehaviour
{
    public bool isInRange;
    public KeyCode interactKey;
    public UnityEvent interactAction;

    void Update()
    {
        if(isInRange)
        {
            // GetKeyDown is true only on the frame the key goes down, so holding the key does not
            // repeat the action.
            if(Input.GetKeyDown(interactKey))
            {
                interactAction.Invoke();
            }
        }
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            isInRange = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            isInRange = false;
        }
    }
}
