/*
 * Each frame, follows the mouse in world space while keeping the object within radius of centerPt,
 * at centerPt's depth.
 */
using UnityEngine;

public class RadialMotion1 : MonoBehaviour 
{
	public Vector3 centerPt;
	public float radius;

	void Update()
	{
		Vector3 mousePoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		Vector3 newPos = new Vector3(mousePoint.x, mousePoint.y, centerPt.z);

		Vector3 relativePos = newPos - centerPt;
		transform.position = centerPt + Vector3.ClampMagnitude(relativePos ,radius);
	}
}
