/*
 * Plays one looping background clip on its object's AudioSource, reached through the static
 * Instance that Awake sets; the source is cached once there, so it must already be on the object.
 */
using UnityEngine;

public class LoopSoundManager : MonoBehaviour {

    public static LoopSoundManager Instance;
    AudioSource source;

    void Awake()
    {
        Instance = this;
        source = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Loops the clip; a clip already playing goes on undisturbed.
    /// </summary>
    public void Playclip(AudioClip clip)
    {
        if (source.clip == clip && source.isPlaying)
        {
            return;
        }
        source.clip = clip;
        source.loop = true;
        source.Play();
    }

    public void Pause()
    {
        source.Pause();
    }

    public bool IsMute
    {
        get { return source.mute; }
        set { source.mute = value; }
    }
}
