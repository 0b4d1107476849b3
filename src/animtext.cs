/*
 * Animates a sprite by setting each frame on the SpriteRenderer, waiting _speed seconds between
 * frames, and when looping replays the frames after a one-second pause.
 */
using System.Collections;
using UnityEngine;

public class animtext : MonoBehaviour
{
    #region

    public Sprite[] frames = new Sprite[1];
    private SpriteRenderer spr;
    public float _speed = 1f;
    private bool isloop;

    #endregion
    void Awake()
    {
        spr = GetComponent<SpriteRenderer>();
        PlayAnim(true, _speed);
    }
    void Start()
    {
        PlayAnim(true, _speed);
    }
    public void PlayAnim(bool loop, float speed)
    {
        isloop = loop;
        // Seconds per frame, not a rate: a larger value plays slower.
        this._speed = speed;
        StartCoroutine(FramePlay());
    }

    IEnumerator FramePlay()
    {
        for (var i = 0; i < frames.Length; i++)
        {
            spr.sprite = frames[i];
            yield return new WaitForSeconds(_speed);
        }
        if (isloop)
        {
            yield return new WaitForSeconds(1);//pause for 1 seconds
            // A new coroutine is started for the next pass, and this one then ends.
            StartCoroutine(FramePlay());
        }
    }
}
