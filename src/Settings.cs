/*
 * Drives the settings panel. On Start it plays the intro animations, starts the looping clip and
 * makes the sound button sprite match the SoundManager mute flag, copying that flag to
 * LoopSoundManager. The home and sound buttons act only when BribeviaMoreGames.mee.IsExitShowing
 * is false, and the sound button flips both managers' mute flags together with the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
	
	public GameObject bg;
	public GameObject setting_board;
	
	public GameObject homebtn;
	public GameObject soundbtn;
	
	public Sprite soundoff;
	public Sprite soundon;
	// Use this for initialization
	void Start ()
	{		
		
		if (GirlGameConfigs.mee) {
		
		}
		
		
		menuanim ();
		
		LoopSoundManager.Instance.Playclip (SoundManager.Instance.Clips[0]);
		
		
		// Assigning IsMute again here keeps LoopSoundManager in step with SoundManager at scene
		// start.
		if (SoundManager.Instance.IsMute) {
		
		
			soundbtn.GetComponent<Image> ().sprite = soundoff;
			SoundManager.Instance.IsMute = true;
			LoopSoundManager.Instance.IsMute = true;
		}
		else {
		
			
			soundbtn.GetComponent<Image> ().sprite = soundon;
			
			
			SoundManager.Instance.IsMute = false;
			LoopSoundManager.Instance.IsMute = false;
		}



	}
	
	void menuanim ()
	{
		
		
		
		// Each ScaleFrom grows a part from 0.01 scale, and the rising delays of 0.3, 0.7 and 0.9
		// make the board, then home, then the sound button pop in turn.
		iTween.FadeFrom (bg, iTween.Hash ("alpha", 200, "time", 0.5, "delay", 0.2));
		iTween.ScaleFrom (setting_board, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.7, "delay", 0.3, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleFrom (homebtn, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "delay", 0.7, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.ScaleFrom (soundbtn, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "delay", 0.9, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		
		
	}
	
	public void clicked_home ()
	{
		
		if (!BribeviaMoreGames.mee.IsExitShowing) {
			Application.LoadLevel ("Menu");
		}
		
		
	}

	public void clicked_soundbtn ()
	{
		
		
		if (!BribeviaMoreGames.mee.IsExitShowing) {
		
			print("Soundbtn == "+SoundManager.Instance.IsMute);
			
			if (SoundManager.Instance.IsMute) {
				soundbtn.GetComponent<Image> ().sprite = soundon;
				SoundManager.Instance.IsMute = false;
				LoopSoundManager.Instance.IsMute = false;
			}
			else {
				
				soundbtn.GetComponent<Image> ().sprite = soundoff;
				SoundManager.Instance.IsMute = true;
				LoopSoundManager.Instance.IsMute = true;
			}
			
			

		}
		
		
	}
}
