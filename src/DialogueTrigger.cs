/*
 * Starts this object's dialogue on the first DialogueManager found, but only when no dialogue is
 * running.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;

    public void TriggerDialouge()
    {
        if (DialogueManager.isTalking == false) 
        {
            FindObjectOfType<DialogueManager>().StartDialouge(dialogue);
        }
    }
}
