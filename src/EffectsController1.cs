/*
 * Shared access point that spawns a named effect from PoolingSystem1 at a position with no
 * rotation and returns the spawned object.
 */
using UnityEngine;

public class EffectsController1 : MonoBehaviour {

    public static EffectsController1 instance;
	// Use this for initialization
	void Awake () {
        instance = this;
	}

    public GameObject ShowEffect(string str, Vector3 pos)
    {
        return PoolingSystem1.Instance.InstantiateAPS(str,pos,Quaternion.identity);
    }
}
