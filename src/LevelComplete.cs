/*
 * Plays the level-complete sequence. animatelc shows the canvas, buttons and stars and pops the
 * buttons in with delayed tweens; four seconds later efffun shows a congratulations board, punches
 * it and shrinks it, and closecong hides it. nextgo loads the Menu scene. TakePhoto hides the
 * board and buttons, and 0.3 seconds later takepic captures a photo and hides the canvas. Other
 * scripts reach this class through the static instance set in Awake, and the button handlers do
 * nothing while the BribeviaMoreGames exit screen is showing.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {
    public Camera partical_camera;
    public GameObject cong_board;
    public GameObject nextbtn;
    public GameObject camerabtn;
    public GameObject falling_stars;
    public GameObject canvas_lc;

    public GameObject image2;
	public static LevelComplete instance;
    void Awake() {
		instance = this;
        // The board starts hidden, and efffun is the only method here that shows it.
        cong_board.SetActive(false);
    }

    void icon1()
    {
        
    }
    void icon2()
    {
        
    }
    
    void icon3()
    {
        
    }

    void icon4()
    {
        
    }

    void icon5()
    {
       
    }
    public void animatelc()
    {
        canvas_lc.SetActive(true);
        partical_camera.gameObject.SetActive(true);
        nextbtn.SetActive(true);
        camerabtn.SetActive(true);

        image2.SetActive(true);
        falling_stars.SetActive(true);
        // Invoke calls these methods by their string names, so renaming icon1 to icon5 stops the
        // calls without any compile error.
        Invoke("icon1", 2.5f);
        Invoke("icon2", 2.7f);
        Invoke("icon3", 2.9f);
        Invoke("icon4", 3.1f);
        Invoke("icon5", 3.3f);
        iTween.ScaleFrom(nextbtn, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.7, "delay", 2.4, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.ScaleFrom(camerabtn, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.7, "delay", 3, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        
        // MoveFrom places image2 800 units along local x and eases it back to where it was placed
        // in the scene.
        iTween.MoveFrom(image2, iTween.Hash("x", -800, "time", 1.5, "delay", -1.5, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        
        // At 4 s the icon calls, which run from 2.5 s to 3.3 s, have already fired, and efffun
        // then brings in the board.
        Invoke("efffun", 4f);
    }
    void closecong()
    {
        cong_board.SetActive(false);
    }
    /// <summary>
    /// The board's timeline, counted from this call: it grows from 0 to 0.5 s, the punch starts at
    /// 1.5 s, the shrink starts at 2.3 s, and closecong hides it at 2.5 s.
    /// </summary>
    void efffun(){
        cong_board.SetActive(true);
        iTween.ScaleFrom(cong_board, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.5, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.PunchScale(cong_board, iTween.Hash("x", 0.3, "y", 0.3, "time", 1.5, "delay", 1.5, "islocal", true, "easetype", iTween.EaseType.easeInBack));
        iTween.ScaleTo(cong_board, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.5, "delay", 2.3, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        
        Invoke("closecong", 2.5f);
    }
    public void nextgo()
    {
        if (!BribeviaMoreGames.mee.IsExitShowing)
        {
            canvas_lc.SetActive(false);
            nextbtn.SetActive(false);
            camerabtn.SetActive(false);
            cong_board.SetActive(false);
            Application.LoadLevel("Menu");
        }
        
    }

    public void afterphoto()
    {
        GameController.instance.char_obj.SetActive(false);
    }
    public void TakePhoto()
    {
        if (!BribeviaMoreGames.mee.IsExitShowing)
        {
            if (SoundManager.Instance)
            {
                SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[4], 1f);
            }
            cong_board.SetActive(false);
            nextbtn.SetActive(false);
            camerabtn.SetActive(false);
            // The board and buttons are deactivated first, and the capture runs 0.3 s later, when
            // they are no longer shown.
            Invoke("takepic", 0.3f);
        }
       
    }
    
    void takepic() {
        capture.instance.capturephoto();
        
        canvas_lc.SetActive(false);
    }
}
