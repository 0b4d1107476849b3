using UnityEngine;

public class ToolBase21 : DragObjectBase2 {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		UpdateFun ();
	}

	public override void UpdateFun()
	{
		base.UpdateFun ();
	}
}
