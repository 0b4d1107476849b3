/*
 * Returns this object to its pool via the DestroyAPS extension, timeDelay seconds after each time
 * it is enabled.
 */
using UnityEngine;

public class DestryPoolObj1 : MonoBehaviour {
    public float timeDelay = 1;
	// Use this for initialization
	void OnEnable () {
        Invoke("DestroyMe", timeDelay);
	}

    void DestroyMe()
    {
        gameObject.DestroyAPS();
    }


}
