/*
 * Runs a loading screen: fades one object out at once, fades another in, spins this object each
 * frame and cycles trailing dots on a text.
 */
using UnityEngine;

public class BribeviaLoading : MonoBehaviour {

	public GameObject timuzlogo;
	public GameObject plystore;
	public TextMesh loadingTxt;

	void  Awake (){
		loadingTxt.text="Loading.";
		iTween.FadeTo(plystore,iTween.Hash("a",0,"time",0.1,"delay", 0));
		iTween.FadeFrom(timuzlogo,iTween.Hash("a",0,"time",1,"delay", 0.1));
		InvokeRepeating("loadingprogress",1f,0.5f);
	}
	void Update () {

		transform.Rotate(Vector3.back*3);

	}

	void loadingprogress () {
		loadingTxt.text=loadingTxt.text+".";
		// Adding a third dot makes the length 11, so the text cycles from one to three dots.
		if(loadingTxt.text.Length>10){
		loadingTxt.text="Loading.";
		}
	}
}
