/*
 * Models one treatable problem spot whose myStrength drops as MyFun is called, once per treatment
 * step. MyFun sends each ThisType to a handler; most handlers decrement strength and some also
 * fade the material's alpha. At a threshold, DestroyMe shows a pooled blink effect, raises the
 * static ProblemResolvedEvent and destroys the object after a delay. TreatingFunEvent fires after
 * every MyFun call. Start has to run before MyFun, because it captures the material and the
 * starting strength.
 */
using UnityEngine;

public class DeseaseType1 : MonoBehaviour
{ 
	public DeseaseType1.ThisType myType;

	/// <summary>
	/// Number of treatment calls needed; 150 unless set in the inspector.
	/// </summary>
	public int myStrength=150;
	/// <summary>
	/// Kept as a float so 1 / orgStrength is a fractional fade step, e.g. 1/150 ≈ 0.0067 per call.
	/// </summary>
	float orgStrength;

    public Material myMet;
    public Color metClr;
	
    GameObject blinkAnim;

    public delegate void ProblemResolved();
    /// <summary>
    /// Static, so a single subscription hears every instance being resolved.
    /// </summary>
    public static event ProblemResolved ProblemResolvedEvent;

    public delegate void TreatingFun();
    public  event TreatingFun TreatingFunEvent;

    public enum ThisType { fungus1,fungus2,removable,sideInfection,
    waterInside,mouthWater,toothHoles,mouthInjury,microObjects,innerViewObj,fungus3,blackInfection,brokenTooth,infectionBubble,demage};
	void Start ()
    {
        // Renderer.material gives this spot its own material instance, so fading it leaves others
        // that share the asset untouched.
        myMet = GetComponentInChildren<Renderer>().material;
        metClr = myMet.color;
        orgStrength = myStrength;
	}

    public void MyFun()
    {
        // Types with no branch here, such as innerViewObj or brokenTooth, change nothing but still
        // raise TreatingFunEvent below.
        if (myType == ThisType.fungus1)
        {
            fungus1Fun();
        }
        else if (myType == ThisType.toothHoles)
        {
            fungus1Fun();
        }
        
        else if (myType ==ThisType.blackInfection)
        {
            fungus1Fun();
        }
        else if (myType == ThisType.fungus2)
        {
            fungus2Fun();
        }
        else if (myType == ThisType.fungus3)
        {
            fungus2Fun();
        }
        else if (myType == ThisType.removable)
        {
            RemoveFun();
        }
        else if (myType == ThisType.sideInfection)
        {
            SideInfectionFun();
        }
        else if (myType == ThisType.waterInside)
        {
            WaterFillFun();
        }
        else if (myType == ThisType.mouthWater)
        {
            mouthWaterFun();
        }
        else if (myType == ThisType.mouthInjury)
        {
            mouthInjuryFun();
        }
        else if (myType == ThisType.microObjects)
        {
            fungus1Fun();
        }
        else if (myType == ThisType.demage)
        {
            fungus1Fun();
        }
        else if (myType == ThisType.infectionBubble)
        {
            infectionBubbleFun();
        }

        if (TreatingFunEvent != null)
        {
            TreatingFunEvent();
        }
    }

    void fungus1Fun()
    {
        myStrength--;
        // Resolves at 10 rather than 0: starting from 150, the 140th call brings it to 10 and
        // destroys the object with no delay.
        if (myStrength <= 10)
        {
            DestroyMe(0f);
        }
            metClr.a -= (1 / orgStrength);
            myMet.color = metClr;
        }
    void fungus2Fun()
    {
        myStrength--;
        if (myStrength <= 0)
        {
            DestroyMe(1f);
            // Once resolved, the spot gets a Rigidbody so it falls and loses its collider; the
            // null check keeps later calls from adding a second one.
            if (gameObject.GetComponent<Rigidbody>() == null)
            {
                gameObject.AddComponent<Rigidbody>();
                Destroy(gameObject.GetComponent<Collider>());
            }
        }
        
    }

    
    void RemoveFun()
    {
        myStrength--;
        if (myStrength <= 0)
        {

        }
    }

    void SideInfectionFun()
    {
        myStrength--;
        if (myStrength <= 0)
        {
            DestroyMe(1f);

        }
            metClr.a -= (1 / orgStrength);
            myMet.color = metClr;
    }
    void mouthWaterFun()
    {
        myStrength--;
        if (myStrength <= 0)
        {
            DestroyMe(1f);

        }
            metClr.a -= (1 / orgStrength);
            myMet.color = metClr;
    }
    void mouthInjuryFun()
    {
        // Resolves on the first call, fading alpha to 0 over 1.5 s inside the 2 s destroy delay.
        DestroyMe(2f);
        iTween.FadeTo(gameObject, iTween.Hash("a", 0, "time",1.5f));
    }



    /// <summary>
    /// Raises strength by one per call, capped at 100; WaterCollectFun lowers it, floored at 0.
    /// Neither one resolves the spot.
    /// </summary>
    void WaterFillFun()
    {
        myStrength++;
        if (myStrength >= 100)
        {
            myStrength = 100;
        }
    }

    public void WaterCollectFun()
    {
        myStrength--;
        if (myStrength <= 0)
        {
            myStrength = 0;
        }
    }

    public void infectionBubbleFun()
    {
        myStrength--;
        // Shrinks by 0.01 on each axis per call, so 150 calls remove 1.5 from each axis of the
        // scale.
        transform.localScale -= Vector3.one * 0.01f;
        if (myStrength <= 0)
        {
            DestroyMe(0f);
        }
        
    }





    public void DestroyMe(float delay)
    {
            blinkAnim= EffectsController1.instance.ShowEffect("BlinkAnim", transform.position);

            if (ProblemResolvedEvent != null)
            {
                ProblemResolvedEvent();
                // Reset runs only when the event has subscribers; it restores the starting
                // strength and full alpha before the object is destroyed.
                Reset();
            }
            Destroy (gameObject, delay);
    }

    void Reset()
    {
        // orgStrength is a float copy of the int, so it is rounded back, e.g. 150.0 → 150.
        myStrength = Mathf.RoundToInt(orgStrength);
        metClr.a = 1f;
        myMet.color = metClr;
    }
}
