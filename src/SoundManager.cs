using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {

    public static SoundManager Instance;
    public AudioClip[] Clips;
    public List<AudioSource> AudioSources = new List<AudioSource>();
    bool isMute;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Mutes every source, so a clip already playing falls silent too.
    /// </summary>
    public bool IsMute
    {
        get { return isMute; }
        set
        {
            isMute = value;
            foreach (AudioSource source in AudioSources)
            {
                source.mute = value;
            }
        }
    }

    /// <summary>
    /// Plays on a source that is not busy, adding one when all are; nothing while muted.
    /// </summary>
    public void PlayAudioClip(AudioClip clip, float volume)
    {
        if (isMute)
        {
            return;
        }
        AudioSource source = AudioSources.Find(s => !s.isPlaying);
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
            AudioSources.Add(source);
        }
        source.clip = clip;
        source.volume = volume;
        source.Play();
    }
}
