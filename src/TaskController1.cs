/*
 * Holds task sprites, task names and a static pause flag, and exposes a static taskCompletedEvent
 * that FireTaskCompleteEvent raises whenever handlers are subscribed. Awake sets the static
 * instance and queues ShowTaskUnlockAlert by name for 2 s later. OnEnable calls GetAllTasks except
 * in scenes whose name contains Help.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TaskController1 : MonoBehaviour {		
	public Sprite[] taskImgs;
	public Sprite finishImg;	
	public InteractiveTaskController1 interactiveTaskRef;
	public Transform coinsTargetPos;
	/// <summary>
	/// Index 0 is an empty entry, so Task1 is at index 1 and each task number matches its index.
	/// </summary>
	public string[] tasks = { "",
	                          "Task1",
	                         "Task2",
	                         "Task3",
	                         "Task4",
	                         "Task5",
	                         "Task6" };	                        

	public static bool isGamePause;
	
	public static TaskController1 instance = null;	
	List<int> unlocksVals = new List<int>() { 2, 5, 8, 11, 13 };
	
	
	public delegate void taskCompleted();
    public static event taskCompleted taskCompletedEvent;
	
	void Awake () 
	{
		instance = this;
        Invoke("ShowTaskUnlockAlert", 2);	
    }		

    void OnEnable()
    {
        if (Application.loadedLevelName.Contains("Help"))
            return;

        GetAllTasks();
    }
	void GetAllTasks()
	{

	}
	public static void FireTaskCompleteEvent()
	{
		// Raising an event with no subscribers would throw a NullReferenceException, so the call
		// is made only when a handler exists.
		if (taskCompletedEvent != null)
			taskCompletedEvent ();
	}
	
	
}
