using UnityEngine;

public class TestDrag1 : MonoBehaviour
{
	
	Vector3 point;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
		}
		
		if (Input.GetMouseButton (0)) {
			
			// Projects the cursor at the near plane, then keeps the object's own z so only x and y
			// follow.
			point = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane));
			Debug.Log ("----point" + point);
			transform.position = new Vector3 (point.x, point.y, transform.position.z);
			
			
		}
	
	}
}
