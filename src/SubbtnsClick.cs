using UnityEngine;

public class SubbtnsClick : MonoBehaviour
{

	/// <summary>
	/// Public, so each button can carry its own number from the inspector.
	/// </summary>
	public int objnum;
	public static SubbtnsClick instance;

	// Use this for initialization
	void Start ()
	{
	
	}

}
