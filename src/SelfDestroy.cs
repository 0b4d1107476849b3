/*
 * Destroys its object 1.5 seconds after Start, replacing any inspector dietime.
 */
using UnityEngine;



public class SelfDestroy : MonoBehaviour
{
		public float dietime;

		void Start ()
		{
				dietime = 1.5f;
				Destroy (this.gameObject, dietime);	
		}

}
