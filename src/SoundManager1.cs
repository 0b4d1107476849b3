/*
 * Plays background music from MUSICSOURCE and effects from four sources, each effect source fed by
 * index from its own clip array. Awake stores the instance in static obj and, if PlayMusicDefault
 * is set, starts bg_music_clip 0 on MUSICSOURCE 0 and, when there are two or more music sources,
 * clip 1 on MUSICSOURCE 1. Two static mute flags, set by the Enable and Disable methods, are
 * checked by the play and stop methods.
 */
using UnityEngine;

public class SoundManager1 : MonoBehaviour
{

	public AudioSource[] MUSICSOURCE;
	public AudioSource SORUCE1;
	public AudioSource SOURCE2;
	public AudioSource SOURCE3;
	public AudioSource SOURCE4;
	
	
	public   AudioClip[] source1clips = new AudioClip[0];
	
	public   AudioClip[] source2clips = new AudioClip[0];
	
	public   AudioClip[] source3clips = new AudioClip[0];
	
	public   AudioClip[] source4clips = new AudioClip[0];
	
	public   AudioClip[] bg_music_clip;
	
	
	/// <summary>
	/// These flags are static, so the mute state is shared by all instances and persists across
	/// scene loads for the app session.
	/// </summary>
	public static bool ismutesound = false;
	public static bool ismutemusic = false;
	
	public   static SoundManager1 obj;
	public float bgMusicDelay;
	
	
	public bool PlayMusicDefault = true;
	
	
	public bool PlayMusicLoop = true;

	
	
	public  delegate  void musicStatus ();

	public  static  event   musicStatus musicStatusEvent;
	
	
	void Awake ()
	{
		obj = this;
		
		
		if (PlayMusicDefault) {
		
			
			// PlayBgM reads bg_music_clip and MUSICSOURCE at index 0, so both need at least one
			// entry here.
			PlayBgM (PlayMusicLoop, bgMusicDelay);
			
			if (MUSICSOURCE.Length > 1) {
				PlayBgM2 (PlayMusicLoop, 0);
			}
		
			

		}



	}
	
	public void EnableSounds ()
	{
		ismutesound = false;
		
		if (SORUCE1)
			SORUCE1.enabled = true;
		
		if (SOURCE2)
			SOURCE2.enabled = true;
		
		if (SOURCE3)
			SOURCE3.enabled = true;
		
		if (SOURCE4)
			SOURCE4.enabled = true;
		
		if (SORUCE1)
			SORUCE1.mute = false;
		
		if (SOURCE2)
			SOURCE2.mute = false;
		
		if (SOURCE3)
			SOURCE3.mute = false;
		
		if (SOURCE4)
			SOURCE4.mute = false;
		
		
	}
	
	public void DisableSounds ()
	{
		ismutesound = true;
		
		if (SORUCE1)
			SORUCE1.enabled = false;
		
		if (SOURCE2)
			SOURCE2.enabled = false;
		
		if (SOURCE3)
			SOURCE3.enabled = false;
		
		if (SOURCE4)
			SOURCE4.enabled = false;
		
		if (SORUCE1)
			SORUCE1.mute = true;
		
		if (SOURCE2)
			SOURCE2.mute = true;
		
		if (SOURCE3)
			SOURCE3.mute = true;
		
		if (SOURCE4)
			SOURCE4.mute = true;
		
		
	}
	
	
	public void EnableMusic ()
	{
	
		
		// Music sources are re-enabled before PlayBgM so that the restart on source 0 can play;
		// source 1 is unmuted but not restarted here.
		for (int i = 0; i < MUSICSOURCE.Length; i++) {
			MUSICSOURCE [i].enabled = true;
			MUSICSOURCE [i].mute = false;
		}
		
		ismutemusic = false;
		PlayBgM (true, 0);

		print ("EnableMusic");
	}
	
	public void DisableMusic ()
	{
		print ("DisableMusic");
		ismutemusic = true;
		for (int i = 0; i < MUSICSOURCE.Length; i++) {
			MUSICSOURCE [i].enabled = false;
			MUSICSOURCE [i].mute = true;
		}
	}

	public  void PlayBgM (bool sloop, float _delay = 0)
	{
		// When music is muted, nothing changes: the clip, loop flag and delay are not applied.
		if (!ismutemusic) {
			MUSICSOURCE [0].clip = bg_music_clip [0];
			MUSICSOURCE [0].loop = sloop;
			MUSICSOURCE [0].GetComponent<AudioSource> ().PlayDelayed (_delay);
		}

			
		
	}
	
	public  void PlayBgM2 (bool sloop, float _delay = 0)
	{
		if (!ismutemusic) {
			MUSICSOURCE [1].enabled = false;
			MUSICSOURCE [1].clip = bg_music_clip [1];
			MUSICSOURCE [1].loop = sloop;
			MUSICSOURCE [1].GetComponent<AudioSource> ().PlayDelayed (_delay);
			
			MUSICSOURCE [1].enabled = true;
		}
		
	}
	
	public void StopBgM ()
	{
		if (!ismutemusic) {
			MUSICSOURCE [0].Stop ();
		}
		
	}
	
	public void PlaySource1Clip (int clipindex, float _delay)
	{
		
		// An index at or past the array's end makes the call do nothing; for example, index 3 with
		// three clips returns here.
		if (clipindex >= source1clips.Length)
			return;
		
		
		if (!ismutesound) {
			SORUCE1.clip = source1clips [clipindex];
			SORUCE1.PlayDelayed (_delay);
		}
		
	}


	
	public void PlaySource2Clip (int clipindex, float _delay)
	{
		if (clipindex >= source2clips.Length)
			return;
		
		// Unlike the other effect sources, an empty slot in source2clips is skipped rather than
		// assigned.
		if (source2clips [clipindex] == null)
			return;
		
		if (!ismutesound && clipindex < source2clips.Length) {
			SOURCE2.clip = source2clips [clipindex];
			SOURCE2.PlayDelayed (_delay);
		}
		
	}
	
	public void PlaySource3Clip (int clipindex, float _delay, string Empty = " no char sound")
	{
		if (clipindex >= source3clips.Length)
			return;
	
		
		if (!ismutesound) {
			SOURCE3.clip = source3clips [clipindex];
			SOURCE3.PlayDelayed (_delay);
		}
		
	}
	
	
	public void PlaySource4Clip (int clipindex, float _delay)
	{
		if (clipindex >= source4clips.Length)
			return;
		
		
		// SOURCE4 is not interrupted, so a request made while it is playing is dropped;
		// playButtonSound uses the same source without this check and restarts it.
		if (!ismutesound && !SOURCE4.isPlaying) {
			SOURCE4.clip = source4clips [clipindex];
			SOURCE4.PlayDelayed (_delay);
		}
		
	}



	
	public void playButtonSound (int clipindex, float _delay)
	{
		if (clipindex >= source4clips.Length)
			return;
		
		
		if (!ismutesound) {
			SOURCE4.clip = source4clips [clipindex];
			SOURCE4.PlayDelayed (_delay);
		}
		
		
	}
	
	
	/// <summary>
	/// The pitch stays on SOURCE4 for every later clip it plays, including button sounds, until it
	/// is set again.
	/// </summary>
	public void setPitch (float _pitch)
	{
		
		SOURCE4.pitch = _pitch;
		
	}


	

	public void stopBikeSound ()
	{
		
		
		if (!ismutesound) {
			SOURCE4.Stop ();
		}
		
	}

	public void StopSource2 ()
	{
		
		if (!ismutesound) {
			SOURCE2.Stop ();
		}
		
	}
	
	public bool IsSource2Playing ()
	{
		return SOURCE2.isPlaying;
	}
	
	
}
