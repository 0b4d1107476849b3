/*
 * Tweens the object's color to clr over two seconds with an elastic ease-out on Start.
 */
using UnityEngine;

public class TestShake : MonoBehaviour
{
	public Color clr;
	
	// Use this for initialization
	void Start ()
	{
		
		iTween.ColorTo (gameObject, iTween.Hash ("color", clr, "time", 2, "easeType", iTween.EaseType.easeOutElastic));
	
	}
}
