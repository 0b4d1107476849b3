using UnityEngine;
using System.Collections;

public class TestMove1 : MonoBehaviour
{
	
	public Transform destinationPos;
	
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (MoveLeft ());
	}
	
	IEnumerator MoveLeft ()
	{
		// Steps 0.1 units along -right each tick until within 0.1 units of destinationPos.
		while (Vector3.Distance(transform.position,destinationPos.position)>0.1f) {
			transform.position -= transform.right * 0.1f;
			yield return new WaitForSeconds (.01f);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
