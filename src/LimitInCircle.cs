/*
 * While the left mouse button is held, eases the object toward the cursor but keeps it no more
 * than 2 units from its starting position; when the button is released, it eases the object back
 * to that position.
 */
using UnityEngine;

public class LimitInCircle : MonoBehaviour {

	public Vector3 mousePos;
	public Vector3 initialPos;
  
	
	// Use this for initialization
	void Start () {
       initialPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
       
        
			if (Input.GetMouseButton(0))
			{
				mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				mousePos.z = initialPos.z;
            Vector3 offset = mousePos - initialPos;
            // ClampMagnitude caps the offset at a 2-unit radius. For example, a cursor 5 units to
            // the right gives an offset of 2 units to the right.
            offset = Vector3.ClampMagnitude(offset, 2f);
            
            transform.position = Vector3.Lerp(transform.position, initialPos + offset, Time.deltaTime * 15);
			}
			else
			{
            transform.position = Vector3.Lerp(transform.position, initialPos, Time.deltaTime * 15);
			}
        
		
		
	    
	}
}
