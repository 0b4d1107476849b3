/*
 * Shows one of four background objects at random and hides the rest. The static instance set in
 * Awake lets other code call changebgnow on the most recently awakened component.
 */
using UnityEngine;

public class changebackground : MonoBehaviour
{
public int RandomNumber;
	public GameObject Bg1;
	public GameObject Bg2;
	public GameObject Bg3;
	public GameObject bg4;
	public static changebackground instance;

	void Awake ()
	{
		instance = this;
	}

	public void changebgnow ()
	{
	    Bg1.SetActive(false);
		Bg2.SetActive(false);
		Bg3.SetActive(false);
		bg4.SetActive(false);
		// The integer overload excludes the upper bound, so the value is 0 to 3 and each of the
		// branches below matches one value.
		RandomNumber = Random.Range(0 ,4);
		 if (RandomNumber == 0)
			{
				Bg1.SetActive(true);
				Bg2.SetActive(false);
				Bg3.SetActive(false);
				bg4.SetActive(false);
			}
				 
			if (RandomNumber == 1)
			{
				Bg1.SetActive(false);
				Bg2.SetActive(true);
				Bg3.SetActive(false);
				bg4.SetActive(false);

			}

 			if (RandomNumber == 2)
			{
				Bg1.SetActive(false);
				Bg2.SetActive(false);
				Bg3.SetActive(true);
				bg4.SetActive(false);
				
			}
				 
			if (RandomNumber == 3)
			{
				Bg1.SetActive(false);
				Bg2.SetActive(false);
				Bg3.SetActive(false);
				bg4.SetActive(true);
			}
	}
}
