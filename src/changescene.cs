/*
 * Button handlers that each load a scene by name; changefasion and changemaingame load the same
 * scene, and the latter also logs a message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class changescene : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
		}

		public void changelevel ()
		{
				Application.LoadLevel("levels");
		}

		public void changespa ()
		{
				Application.LoadLevel("MainGame");
		}

		public void changefasion ()
		{
				Application.LoadLevel("Game");

		}

		public void changemaingame ()
		{
				Application.LoadLevel("Game");
				Debug.Log("working");
		}

		public void backtomenu ()
		{
				Application.LoadLevel("Menu");
		}


}
