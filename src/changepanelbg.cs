using UnityEngine;
using System.Collections;

public class changepanelbg : MonoBehaviour
{

	public GameObject objectToActivate12;
			// Use this for initialization
	void Start ()
	{
	    StartCoroutine(ActivationRoutine());
	}
	
		
	/// <summary>
	/// Runs once: waits 30 seconds, shows the object for 1 second, then hides it.
	/// </summary>
	IEnumerator ActivationRoutine()
	{
		//Wait for 30 seconds
		yield return new WaitForSeconds(30);
 
		//Activate the GameObject
		objectToActivate12.SetActive(true);
		//Wait for 1 second
		yield return new WaitForSeconds(1);
		objectToActivate12.SetActive(false);
	}
}
