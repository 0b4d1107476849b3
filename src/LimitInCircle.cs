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
            Vector3 hand1 = mousePos - initialPos;
            hand1 = Vector3.ClampMagnitude(hand1, 2f);
            
            transform.position = Vector3.Lerp(transform.position, initialPos + hand1, Time.deltaTime * 15);
			}
			else
			{
            transform.position = Vector3.Lerp(transform.position, initialPos, Time.deltaTime * 15);
			}
        
		
		
	    
	}
}
