/*
 * Pulses the scale between the original size and 1.3 times it in four-second legs; clicking stops
 * the pulse and restores the original size.
 */
using UnityEngine;


public class ScaleLoop1 : MonoBehaviour {

	Vector3 orgScale;

	void Awake()
	{
		orgScale = transform.localScale;

	}
	
	void OnEnable () {
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", orgScale * 1.3f, "time", 4, "loopType", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
	}
	
	void OnMouseDown()
	{
		iTween.Stop (gameObject);
		transform.localScale = orgScale;
	}
}
