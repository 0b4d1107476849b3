/*
 * Once the left mouse button has been released, calls MyFun each physics step on an overlapping
 * sideInfection DeseaseType1 and snaps onto it.
 */
using UnityEngine;

public class BandAid : MonoBehaviour
{
	public DeseaseType1 targetType;
	
	private bool allowNow;
	
	private void OnTriggerStay (Collider other)
	{
		if (!allowNow)
			return;
		
		targetType = other.GetComponent<DeseaseType1> ();
		if (targetType && targetType.myType == DeseaseType1.ThisType.sideInfection) {
			targetType.MyFun ();
			transform.position = targetType.transform.position;
			
			if (targetType.myStrength <= 0) {
			}
		}
	}

	public void Update ()
	{
		// Releasing the button arms the trigger check; before the first release, overlaps are
		// ignored.
		if (Input.GetMouseButtonUp (0)) {		
			allowNow = true;
			if (targetType) {
				transform.position = targetType.transform.position;
			}
		}
	}
}
