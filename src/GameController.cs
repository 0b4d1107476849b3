/*
 * Runs the dress-up scene. Awake starts ads and music, loads or seeds the per-category unlock
 * strings in PlayerPrefs, and plays the intro fades and slides. Each category has one string under
 * "AllObjs" with one character per option: '1' means locked, and isitLocked treats any other
 * character as unlocked. unlockitem writes '0' for the unlocked option. GameCompleted hides the
 * controls, plays the level-complete sound and tweens, and uses Invoke to schedule ads, music and
 * the character's return.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {

    public GameObject colorslider;
    public GameObject effect_obj;
    public GameObject eff1;
    public GameObject donebtn;
    public GameObject mainbtns_group;
    public GameObject sub_group;
    public GameObject levelcomplete_go;
    public GameObject char_obj;
    public GameObject game_btns;
    public GameObject blackimg;
    public GameObject anim_eyelashes;
    public GameObject anim_lipstick;
    
    /// <summary>
    /// Cached copy of "AllObjs", re-read from PlayerPrefs on each lock check and unlock.
    /// </summary>
    string[] arr_obj;

    public static GameController instance;
   
	// Use this for initialization
    void Awake()
    {
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.showRotationAds(1, AdsPageType.ingame);
        }
        
        // The looping background clip starts only when both sound managers exist.
        if (LoopSoundManager.Instance&&SoundManager.Instance)
        {
            LoopSoundManager.Instance.Playclip(SoundManager.Instance.Clips[(int)AudioType.GameBG]);
        }
       
       
        instance = this;
        if (!PlayerPrefs.HasKey("AllObjs"))
        {
            // First-run seed with 8 strings for 8 categories. For example, "0001" leaves options 0
            // to 2 open and locks option 3. Any option past a string's end counts as locked.
            arr_obj = new string[8] { "0000111111", "0001","00","00011","0000111111","0000111111", "0000111111" ,"0000111111"};
            PlayerPrefsX.SetStringArray("AllObjs", arr_obj);
        }
        else
        {
            arr_obj = PlayerPrefsX.GetStringArray("AllObjs");
        }

        levelcomplete_go.SetActive(false);
        anim_eyelashes.SetActive(false);
        anim_lipstick.SetActive(false);

        // The black cover fades out while the main buttons fade in from transparent after 0.5 s.
        iTween.FadeTo(blackimg, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0));
        iTween.FadeFrom(mainbtns_group, iTween.Hash("alpha", 0, "time", 1, "delay", 0.5,
            "islocal", true));

        char_obj.SetActive(true);

        // The character slides in from local x -8.
        iTween.MoveFrom(char_obj, iTween.Hash("x", -8, "time", .5, "delay", 0.1, "islocal", true));

        donebtn.SetActive(false);
        eff1.SetActive(false);

        changebackground.instance.changebgnow();
	}

    public void donebtnActivate()
    {
        // Only the first activation animates; later calls do nothing.
        if (donebtn.activeInHierarchy != true)
        {
            donebtn.SetActive(true);
            iTween.ScaleFrom(donebtn, iTween.Hash("x",0.01, "y", 0.01,
                "time", 0.7, "delay", 0.6, "islocal", true, "easetype", iTween.EaseType.easeOutBack));

        }
    }

    public void unlockitem(int itemNum, int objno)
    {
        Debug.Log("pls watch video  ");
        arr_obj = PlayerPrefsX.GetStringArray("AllObjs");
        // PadRight adds '1's so any new slots stay locked, then the character at objno is swapped
        // for '0'. For example, "0001" with objno 5 pads to "000111" and becomes "000110".
        arr_obj[itemNum] = arr_obj[itemNum].PadRight(objno + 1, '1').Remove(objno, 1).Insert(objno, "0");


        PlayerPrefsX.SetStringArray("AllObjs", arr_obj);
   
        arr_obj = PlayerPrefsX.GetStringArray("AllObjs");
    }

    public bool isitLocked(int itemNum, int objno)
    {
        // Reads PlayerPrefs on every call, so an unlock is seen straight away.
        arr_obj = PlayerPrefsX.GetStringArray("AllObjs");
        string unlocks = arr_obj[itemNum];
        // An index past the string's end logs an error and counts as locked.
        if (unlocks.Length> objno)
        {
            if (unlocks[objno] == '1')
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            Debug.Log("ERROR__no of objects created more..but in playerfrefer given less string pls check "+objno+"=asking[array value]=====but=length="+unlocks.Length);
            return true;
        }
    }

    public void activeColorSlider()
    {
        colorslider.SetActive(true);
    }

    public void deactiveColorSlider()
    {
        colorslider.SetActive(false);
    }

    public void animEyelashes()
    {
        anim_eyelashes.SetActive(true);
    }
    public void animlipstick()
    {
        anim_lipstick.SetActive(true);
    }

    public void resetGame()
    { 
        // Restarts by reloading the scene that is currently loaded.
        Application.LoadLevel(Application.loadedLevelName);
    }

    void playbgContinue()
    {
        LoopSoundManager.Instance.Playclip(SoundManager.Instance.Clips[(int)AudioType.lcbg]);

    }
    void showads()
    {
        GirlGameConfigs.mee.showRotationAds(1, AdsPageType.lc);
    }
    void callads()
    {
        // Ads are only scheduled when the config object exists; with callads at 3 s, showads runs
        // about 4 s after completion.
        if(GirlGameConfigs.mee)
        Invoke("showads", 1f);
       

    }
    public void GameCompleted()
    {
        // Timeline after completion: act at 1 s, the ad check at 3 s, and background music back at
        // 6 s if a SoundManager exists.
        Invoke("callads", 3f);
        LoopSoundManager.Instance.Pause();
        if (SoundManager.Instance)
        {
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[(int)AudioType.LevelComplete], 1f);
            Invoke("playbgContinue", 6f);
        }
        Presentationtweens.instance.resetCameraSize();
        game_btns.SetActive(false);
        deactiveColorSlider();

        levelcomplete_go.SetActive(true);

        // The black cover jumps to opaque, then settles at half alpha from 0.5 s.
        iTween.FadeFrom(blackimg, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0));
        iTween.FadeTo(blackimg, iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 0.5));

        // With time 0, the character is moved at once far off to the left; act brings it back
        // after 1 s.
        iTween.MoveTo(char_obj, iTween.Hash("x", -44.5, "time", 0, "delay",0, "islocal", true));
        // The main buttons slide up to local y 800.
        iTween.MoveTo(mainbtns_group, iTween.Hash("y", 800, "time", 0.5, "delay", 0.5, "islocal", true));

        LevelComplete.instance.animatelc();
        Invoke("act", 1f);
    }

    void act()
    {
        char_obj.SetActive(true);
        // The return x comes from UIResolutionSet.newPosX(0), so the final position follows that
        // method's result rather than a fixed value.
        iTween.MoveTo(char_obj, iTween.Hash("x", UIResolutionSet.newPosX(0), "time", .5, "delay", 0.2, "islocal", true));
    }
  
}
