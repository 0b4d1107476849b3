/*
 * Once at Start, remaps the x position through UIResolutionSet.newPosX and may remap the scale
 * through newScaleValue.
 */
using UnityEngine;

public class adjustToScreen : MonoBehaviour {

    public bool ShouldScale;
    public bool scalexy;


    void Awake(){
       


    }


    void Start () {


        transform.position = new Vector3 (UIResolutionSet.newPosX(transform.position.x), transform.position.y, transform.position.z);

        // ShouldScale wins when both flags are set and changes only the x scale; scalexy alone
        // changes x and y, and z never changes.
        if (ShouldScale) {
            
            transform.localScale = new Vector3 (UIResolutionSet.newScaleValue (transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        else if (scalexy) {
            transform.localScale = new Vector3 (UIResolutionSet.newScaleValue (transform.localScale.x), UIResolutionSet.newScaleValue(transform.localScale.y), transform.localScale.z);

        }



    }

    void Update () {
	
	}
}
