/*
 * Shows the store panel. Start publishes the instance in static Store.instance, plays the intro
 * animations and starts the looping clip through LoopSoundManager. The no-ads and unlock-all
 * buttons start a GoogleIAB purchase of skus 0 and 1 from GirlGameConfigs.mee, and home loads the
 * Menu scene. All three buttons act only when BribeviaMoreGames.mee.IsExitShowing is false.
 */
using UnityEngine;


using Prime31;


public class Store : MonoBehaviour
{
	
	public GameObject bg;
	public GameObject store_board;
	
	public GameObject homebtn;
	public GameObject noadsbtn;
	public GameObject unlockallbtn;
	public GameObject noadsimg;
	public GameObject unlockimg;
	
	public static Store instance;
	
	
	void Start ()
	{					
		instance = this;
		
		
		if (GirlGameConfigs.mee) {
		
		}
		
		
		menuanim ();
		
		
		LoopSoundManager.Instance.Playclip (SoundManager.Instance.Clips [0]);
	}
	
	void menuanim ()
	{
		iTween.FadeFrom (bg, iTween.Hash ("alpha", 200, "time", 0.5, "delay", 0.2));
		// Every part grows from 0.01 scale, and the delays order the pop-ins as board at 0.3,
		// images at 0.7 and 0.9, unlock-all at 1.2, no-ads at 1.5 and home at 1.7 seconds.
		iTween.ScaleFrom (store_board, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.7, "delay", 0.3, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleFrom (noadsimg, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "delay", 0.7, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.ScaleFrom (unlockimg, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "delay", 0.9, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		
		iTween.ScaleFrom (noadsbtn, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "delay", 1.5, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.ScaleFrom (unlockallbtn, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "delay", 1.2, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.ScaleFrom (homebtn, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "delay", 1.7, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		
		
	}
	
	public void clicked_home ()
	{
		
		
		if (!BribeviaMoreGames.mee.IsExitShowing) {
			Application.LoadLevel ("Menu");
		}
	}

	
	
	public void clicked_noads ()
	{
		
		if (!BribeviaMoreGames.mee.IsExitShowing) {
			// Nothing here waits for a result; this method only starts the purchase request.
			GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus [0], "payload that gets stored and returned");
		}
		
	}
	
	public void clicked_unlockall ()
	{
		
		if (!BribeviaMoreGames.mee.IsExitShowing) {
			GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus [1], "payload that gets stored and returned");
		}
	}
	
}
