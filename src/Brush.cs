/*
 * Treats a demage-type DeseaseType1 that it touches. On entry it spawns one bubbles or Fur effect
 * through EffectsController1. While overlapping, it calls MyFun, moves that effect to the tool,
 * emits one particle and shakes the tool's scale. Leaving the trigger or releasing the mouse stops
 * the shake.
 */
using UnityEngine;

public class Brush : MonoBehaviour
{
	public DeseaseType1 targetType;
	
	public GameObject bubEffect;
	
	public bool isTrimmer;
	
	// Use this for initialization
	void Start ()
	{
	
	
	}
	
	private void OnTriggerStay (Collider other)
	{
		
		targetType = other.GetComponent<DeseaseType1> ();
		if (targetType && targetType.myType == DeseaseType1.ThisType.demage) {
			targetType.MyFun ();
			ShowEffect (transform.position);
		}
	}
	
	private void OnTriggerExit ()
	{
		HideEffect ();
	}
	
	private void OnTriggerEnter (Collider other)
	{
		targetType = other.GetComponent<DeseaseType1> ();
		// The !bubEffect check keeps a single effect per Brush, so later entries reuse it even
		// after an exit has stopped its particles.
		if (targetType && targetType.myType == DeseaseType1.ThisType.demage && !bubEffect) {
			
			if (!isTrimmer) {
				bubEffect = EffectsController1.instance.ShowEffect ("bubbles", transform.position);
			}
			else {
				bubEffect = EffectsController1.instance.ShowEffect ("Fur", transform.position);
			}
			
			
		}
				
	}


	void VibrateTool ()
	{
		iTween.ShakeScale (gameObject, iTween.Hash ("y", 0.05f,"time", 0.2f, "loopType", iTween.LoopType.loop, "easeType", iTween.EaseType.linear, "islocal",true));
	}
	
	void StopVibrating ()
	{
		iTween.Stop (gameObject);
		// iTween.Stop leaves the scale wherever the shake was, so it is reset to one.
		gameObject.transform.localScale = Vector3.one;
	}
	
	void ShowEffect (Vector3 pos)
	{
		if (bubEffect) {
			bubEffect.transform.position = pos;
			
			bubEffect.GetComponent<ParticleSystem> ().Emit (1);
		}
		
		
		VibrateTool ();
	}
	
	void HideEffect ()
	{
		if (bubEffect) {
			bubEffect.GetComponent<ParticleSystem> ().Stop ();
		}
		
		StopVibrating ();
	}
	
	
	void OnDisable ()
	{
		StopVibrating ();
	}

	void Update ()
	{
		if (Input.GetMouseButtonUp (0)) {		
			StopVibrating ();
			
		}
	}
}
