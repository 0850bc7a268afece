/*
 * Runs a dialogue box. A caller passes a Dialogue, whose name and portrait are shown and whose
 * sentences are queued; each press of E then shows the next sentence, typed out one character per
 * frame, until the queue is empty. The static isTalking flag lets other scripts avoid starting a
 * second dialogue, and readyToNext keeps E from working until typing has begun.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class Dialogue
{
    public string name;
    public Sprite npcimage;

    [TextArea (3, 10)] 
    public string[] sentences;
}

public class DialogueManager : MonoBehaviour
{
    public GameObject Image;
    public Text nameText;
    public SpriteRenderer characterSite;

    public Text dialogueText;

    public static bool isTalking;
    public static bool readyToNext;
    public Animator animator;

    public Queue <string> sentences;

    void Start()
    {
        sentences = new Queue<string>();
        Image.SetActive(false);
    }

    void Update() 
    {
        if (Input.GetKeyDown(KeyCode.E) && readyToNext) 
        {
            DisplayNextSentence();
        }    
    }
    public void StartDialouge (Dialogue dialogue) 
    {
        animator.SetBool("IsOpen", true);
        Image.SetActive(true);
        isTalking = true;
        readyToNext = false;

        nameText.text = dialogue.name;
        characterSite.sprite = dialogue.npcimage;

        // Clearing first drops any sentences left over from an earlier dialogue that was cut
        // short.
        sentences.Clear();

        foreach(string sentence in dialogue.sentences) 
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();
    }

    public void DisplayNextSentence ()
    {
        // The dialogue closes instead of advancing when the queue is empty or Space was pressed on
        // the frame this runs.
        if (sentences.Count == 0 || Input.GetKeyDown(KeyCode.Space)) 
        {
            EndDialouge();
            return;
        }

        string sentence = sentences.Dequeue();
        // Stopping the running typing coroutine keeps two sentences from being written into the
        // same text at once.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));

    }

    IEnumerator TypeSentence (string sentence)
    {
        dialogueText.text = "";
        foreach(char letter in sentence.ToCharArray()) 
        {
            dialogueText.text += letter;
            yield return null;  
            // This is set only after the first character has shown and a frame has passed, so E
            // can skip ahead mid-sentence but not on the opening frame.
            readyToNext = true;  
        }
    }

    void EndDialouge() 
    {
        animator.SetBool("IsOpen", false);
        Image.SetActive(false);
        isTalking = false;
    }
}
