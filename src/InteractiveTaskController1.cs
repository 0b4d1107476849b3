/*
 * Makes the most recently awakened instance reachable through the static Instance field.
 */
using UnityEngine;
using UnityEngine.UI;

public class InteractiveTaskController1 : MonoBehaviour {
    public static InteractiveTaskController1 Instance;

	// Use this for initialization
	void Awake () {
        Instance = this;
        
    }

   
}
