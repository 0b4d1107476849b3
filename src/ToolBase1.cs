using UnityEngine;

public class ToolBase1 : DragObjectBase1 {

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
