/*
 * Plays a clip chosen by index from AudioClips. The clip plays either on this object's AudioSource
 * or on the one on the object tagged MainCamera.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    public AudioSource source;
    public AudioSource cameraSource;

    public List<AudioClip> AudioClips = new List<AudioClip>();

    void Start()
    {
        source = GetComponent<AudioSource>();
        cameraSource = GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>();
    }

    public void Play(int sound)
    {
        source.clip = AudioClips[sound];
        source.Play();
    }

    public void PlayCamera(int sound)
    {
        cameraSource.clip = AudioClips[sound];
        cameraSource.Play();
    }
}
