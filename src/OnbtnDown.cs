/*
 * On a UI pointer press, unless the exit screen is showing, plays clip 10 in the Game scene or
 * clip 3 in any other scene, then briefly punches the pressed object's scale.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class OnbtnDown : MonoBehaviour, IPointerDownHandler {
	
	// Use this for initialization
	void Start () {
	
	}



    public void OnPointerDown(PointerEventData eventData)
    {
        if (!BribeviaMoreGames.mee.IsExitShowing)
        {
            if (SoundManager.Instance)
            {
                if (Application.loadedLevelName == "Game")
                {
                        SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[10], 1f);
                }
                else
                {
                        SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[3], 1f);
                }

            }
            // The negative punch values make the object shrink by about 0.3 and spring back within
            // 0.15 s.
            iTween.PunchScale(gameObject, iTween.Hash("x", -0.3, "y", -0.3, "time", 0.15, "islocal", true, "easetype", iTween.EaseType.easeInBounce));
        }

    }
}
