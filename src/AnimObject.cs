/*
 * Starts one iTween animation on this GameObject once a start delay has passed, using settings
 * from the inspector. Awake launches the Init coroutine. Init waits StartDelay seconds, then packs
 * the axis, amount, time, delay, ease and optional ping-pong looping into one Hashtable. It then
 * makes a single iTween call chosen from the animation type and the from flag. The wrapper methods
 * read that shared Hashtable, so they only work once Init has filled it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class AnimObject : MonoBehaviour
{

    public AnimType _animationType;
    public Direction direction;
    public easeType _easeType;
    public float Value;
    public float _time;
    public float _delay;

    public float StartDelay;
    string DirStr;
    public bool isFromType;

    public bool isLoopType = true;

    /// <summary>
    /// Argument table shared by Init and every wrapper method; it stays null until StartDelay has
    /// elapsed.
    /// </summary>
    Hashtable values;
    [System.Serializable]
    public class MovingType
    {
       
    }
    public enum AnimType
    {
        rotation,
        movement,
        scale,
        fade
    };
    public enum Direction
    {
        x,
        y,
        z,
        a

    };
    public enum easeType
    {
        linear,
        easeInOutSine
    };
    void Awake()
    {
        StartCoroutine(Init());
    }
    

    IEnumerator Init()
    {
        // Awake cannot wait, so the start delay is handled inside the coroutine before anything is
        // built.
        yield return new WaitForSeconds(StartDelay);
        // The enum name becomes the iTween key, so direction x with Value 2 adds the pair "x" → 2,
        // and member a adds key "a".
        DirStr = direction.ToString();
        values = new Hashtable();
        values.Add(DirStr, Value);
        values.Add("time", _time);
        // With isLoopType off, no loopType entry is added, so the tween plays once instead of
        // ping-ponging.
        if (isLoopType)
        {
            values.Add("loopType", iTween.LoopType.pingPong);
        }
        
        values.Add("delay", _delay);
        values.Add("easeType",_easeType.ToString());
        // _animationType holds one value, so only one of these separate checks matches. Rotation
        // has no from branch, so isFromType is ignored for it.
        if (_animationType == AnimType.movement)
        {
            if (!isFromType)
            {
                LoopMove();
            }
            else
            {
                FromMove();
            }
        }

        if (_animationType == AnimType.rotation)
        {
            LoopRotation();
           
        }
        if (_animationType == AnimType.scale)
        {
            if (!isFromType)
            {
                LoopScale();
            }
            else
            {
                ScaleFrom();
            }
        }

        if (_animationType == AnimType.fade)
        {
            if (!isFromType)
            {
                FadeLoop();
            }
            else
            {
                FadeFrom();
            }
        }
    }

    void LoopMove()
    {
        // MoveBy moves relative to where the object is now, by Value along the chosen axis.
        iTween.MoveBy(gameObject, values);
    }

    void FromMove()
    {
        iTween.MoveFrom(gameObject, values);
    }

    void LoopRotation()
    {
        iTween.RotateTo(gameObject,values);
    }
    void LoopScale()
    {
        iTween.ScaleTo(gameObject, values);
    }
    void ScaleFrom()
    {
        iTween.ScaleFrom(gameObject, values);
    }
    void FadeLoop()
    {
        iTween.FadeTo(gameObject, values);
    }
    void FadeFrom()
    {
        Debug.Log("fade from...");
        iTween.FadeFrom(gameObject, values);
    }
}
