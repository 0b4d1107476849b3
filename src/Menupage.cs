/*
 * Runs the main menu. On Start it slides the menu in, staggers entry tweens for the title, buttons
 * and character, starts the looping music, shows a rotation ad, and loads or seeds the saved
 * strings under the AllObjs key. The buttons load the levels, Settings, settings or Store scenes
 * unless the exit screen is showing. The static instance is assigned in Start rather than Awake,
 * so other scripts can see it only after this Start has run.
 */
using UnityEngine;

public class Menupage : MonoBehaviour {
    public int isitfirsttime;
	
	public static Menupage instance;
    public GameObject bg,charimg,title,storebtn,settingsbtn,playbtn,settings;
    public GameObject char1;
    public GameObject eyes;


	// Use this for initialization
	void Start () {
        // MoveFrom starts the menu at y 22.1 and z 44 and moves it to its placed position over 2
        // s.
        iTween.MoveFrom(this.gameObject, iTween.Hash("y", (21.1f + 1), "z", (43f + 1), "time", 2f, "easeType", iTween.EaseType.easeInSine));
	    instance = this;  
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(1, AdsPageType.menu, false);
        }
        menuanim();

        if (LoopSoundManager.Instance)
        {
            // The guard checks LoopSoundManager, but the clip is read from SoundManager.Instance,
            // so both objects must exist.
            LoopSoundManager.Instance.Playclip(SoundManager.Instance.Clips[0]);
        }

        // The first run writes eight default strings; later runs read back the saved ones.
        if (!PlayerPrefs.HasKey("AllObjs"))
        {
            arr_obj = new string[8] { "0000111111", "0001", "00", "00011", "0000111111", "0000111111", "0000111111", "0000111111"};
            PlayerPrefsX.SetStringArray("AllObjs", arr_obj);
        }
        else
        {
            arr_obj = PlayerPrefsX.GetStringArray("AllObjs");
        }
	}
    void showads() {
        GirlGameConfigs.mee.showRotationAds(1, AdsPageType.menu, false);
    }
    string[] arr_obj; 
    public void unlockAll()
    {
        arr_obj = PlayerPrefsX.GetStringArray("AllObjs");
        // The array read on the previous line is replaced at once. Every character of every string
        // becomes 0, and each string keeps its default length.
        arr_obj = new string[8] { "0000000000", "0000", "00", "00000", "0000000000", "0000000000", "0000000000", "0000000000"};
        PlayerPrefsX.SetStringArray("AllObjs", arr_obj);
    }
	
    void menuanim()
    {
        
        
        iTween.MoveFrom(title, iTween.Hash("y", 800, "time", 0.5, "delay", 2, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.ScaleFrom(playbtn, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.5, "delay", 2.5, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.ScaleFrom(settingsbtn, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.5, "delay", 2.7, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.ScaleFrom(storebtn, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.5, "delay", 3, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.ScaleFrom(char1, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.9, "delay", 3.5, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.ScaleFrom(eyes, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.9, "delay", 3, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
    
        // isitfirsttime is incremented right after this call is queued, so callad runs 2.5 s later
        // and sees a value above zero.
        Invoke("callad", 2.5f);
        
        isitfirsttime++; 
        Invoke("playtitle", 2);
        Invoke("PlayBtnAnim", 2);
    }
    void callad() {
        // Trace: menuanim raises isitfirsttime from 0 to 1, so at 2.5 s this check passes and
        // showads runs at 3.5 s.
        if (GirlGameConfigs.mee && isitfirsttime > 0)
        {
            Invoke("showads", 1f);

        }
}

    public void clicked_play()
    {
        if (!BribeviaMoreGames.mee.IsExitShowing)
        {
            Application.LoadLevel("levels");
        }
    }

    public void clicked_settings()
    {
        if (!BribeviaMoreGames.mee.IsExitShowing)
        {
            Application.LoadLevel("Settings");
        }
    }

    public void clicked_store()
    {
        if (!BribeviaMoreGames.mee.IsExitShowing)
        {
            Application.LoadLevel("Store");
        }
    }

    public void settings1()
    {
        if (!BribeviaMoreGames.mee.IsExitShowing)
        {
            Application.LoadLevel("settings");
        }
    }
    
    void playtitle() {
    }
    /// <summary>
    /// Tweens the title to local y 24 over 1.5 s and queues playtitle to run 1.3 s later.
    /// </summary>
    void playtitle2() {
        Invoke("playtitle", 1.3f);
        iTween.MoveTo(title, iTween.Hash("y", 24, "time", 1.5, "delay", 0, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
    
    }

    void PlayBtnAnim()
    {
        // The Animator is enabled only if the play button is active in the hierarchy when this
        // runs, 2 s after menuanim.
        if (playbtn.activeInHierarchy)
        {
            playbtn.GetComponent<Animator>().enabled = true;
        }
    }
}
