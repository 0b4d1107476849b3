/*
 * In Awake, sets this camera's orthographic size to 5.4 when its aspect is 1.7 or less (4:3 gives
 * 1.33); wider screens keep the scene value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CamResolSet1 : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
        Camera cam = GetComponent<Camera>();
        Debug.Log("@@@@@@ Resolution " + cam.aspect);
        if(cam.aspect>1.7f)
        {

        }
        else
        {
            cam.orthographicSize = 5.4f;
        }
    }
	void Update () {
	
	}
}
