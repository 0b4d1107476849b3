/*
 * Links this object to the DeseaseType1 found among its children, caching that component's
 * strength and listening to its treating event only while this object is enabled.
 */
using UnityEngine;

public class InteractiveTask1 : MonoBehaviour {
    public DeseaseType1 myProblem;
    float intProgressVal;

    // Use this for initialization
    void Awake () {
        myProblem = transform.GetComponentInChildren<DeseaseType1>();
        intProgressVal = myProblem.myStrength;
    }

    void OnEnable()
    {
        myProblem.TreatingFunEvent += ChangeProgress;
    }

    void OnDisable()
    {
        // Unsubscribing here matches the subscription in OnEnable, so a disabled object does not
        // keep receiving the event.
        myProblem.TreatingFunEvent -= ChangeProgress;
    }

    void ChangeProgress()
    {
        if (myProblem.myType == DeseaseType1.ThisType.sideInfection)
        {
        }
    }
}
