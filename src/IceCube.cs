/*
 * Calls MyFun on each overlapping DeseaseType1 of type sideInfection, but only after the left
 * mouse button has been released once since this component began updating.
 */
using UnityEngine;

public class IceCube : MonoBehaviour {

    public DeseaseType1 targetType;

    bool allowNow;

    void Start () {
	
	}

    void OnTriggerStay(Collider other){

        if (!allowNow) {
            return;
        }

        targetType = other.GetComponent<DeseaseType1> ();
       
        if (targetType) {
            if (targetType.myType == DeseaseType1.ThisType.sideInfection) {
                targetType.MyFun ();
            }

        }
    }

    public void Update(){

        if (Input.GetMouseButtonUp (0)) {
            allowNow = true;
        }
    }
}
