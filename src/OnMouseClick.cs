/*
 * When the mouse is pressed over this object's collider, plays click clip 3 and then acts by
 * object name: closebtn loads the Menu scene and sharebtn posts the captured image.
 */
using UnityEngine;

public class OnMouseClick : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}

    void OnMouseDown()
    {
       
        if (SoundManager.Instance)
        {
                SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[3], 1f);

        }

        // Objects with any other name only play the sound.
        switch (name)
        {
            
            case "closebtn":
                Application.LoadLevel("Menu");
                break;

            case "sharebtn":
                capture.instance.postimage();
            	break;
        }

        
    }
}
