/*
 * Drives the presentation animations for a chosen item: camera zoom tweens, a flying sprite copy,
 * delayed star effects, sounds and a randomly picked text popup. animEffect2 stores the item and
 * object indices in shared fields and schedules playSound, animEffect and inv with Invoke, so
 * these later callbacks read whichever indices were stored last. camzoomin and resetCameraSize
 * tween and restore the camera, with iTween calling changezoom and changeheight by name on each
 * update. animtextimg gates the text popups: textimagefun clears it and textimageOff sets it again
 * one second later.
 */
using UnityEngine;
public class Presentationtweens : MonoBehaviour 
{
	public GameObject maincam;
	public GameObject eff1;
	public GameObject effect_obj;
	public GameObject Game_buttons;
	public GameObject slider_box;
	public GameObject textimg1;
	public GameObject textimg2;
	public GameObject textimg3;
	public Transform[] GO_pos;
	/// <summary>
	/// Item and object indices saved by animEffect2, because the delayed Invoke callbacks cannot
	/// take arguments.
	/// </summary>
	int _loc_itemnum;
	int _loc_objno;
	int rnum;
	/// <summary>
	/// True while no text popup is showing; textimagefun sets it false so a popup is not restarted
	/// before textimageOff runs.
	/// </summary>
	private bool animtextimg=true;
	/// <summary>
	/// Set in Awake, so other scripts reach whichever instance awoke last.
	/// </summary>
	public static Presentationtweens instance;
	float _planeDist;
	float _camsize;
	float _cam_Ypos;
	float _colorSlider;
	/// <summary>
	/// Hides and resets the three text images before any popup can be shown.
	/// </summary>
	void Awake()
	{
		instance=this;
		textimageOff();
	}
	/// <summary>
	/// One entry per item index; obj_prese holds the objects whose sprite and scale animEffect2
	/// copies, indexed by objno.
	/// </summary>
	[System.Serializable]
	public class ItemsData
	{
		public GameObject[] obj_prese;
	}
	public ItemsData[] myDat;
	void setbuttons(float val){
		Game_buttons.GetComponent<Canvas> ().planeDistance = val;
	}

	void setcolorSlider(float val){
		slider_box.GetComponent<Canvas> ().planeDistance = val;
	}

	/// <summary>
	/// iTween calls this by method name as an onupdate target, so renaming it requires changing the
	/// hash strings too.
	/// </summary>
	void changezoom(float val){
		maincam.GetComponent<Camera>().orthographicSize=val;
	}
	void changeheight(float val){
		maincam.transform.position=new Vector3(maincam.transform.position.x,val, maincam.transform.position.z);
	}

	/// <summary>
	/// Reads the current camera size and height as tween start points, then eases both over 1.5
	/// seconds to a per-item target: item 6 goes to size 3 at height 0, items 1 to 3 go to 1.61 at
	/// 2.48, and any other item goes to 1.55 at 1.81.
	/// </summary>
	public void camzoomin(int itemnum)
	{
		_planeDist=Game_buttons.GetComponent<Canvas>().planeDistance;
		_camsize=maincam.GetComponent<Camera>().orthographicSize;
		_cam_Ypos=maincam.transform.position.y;
		_colorSlider=slider_box.GetComponent<Canvas>().planeDistance;
		if(itemnum==6)
		{
			iTween.ValueTo(this.gameObject ,iTween.Hash("from",_camsize, "to", 3f, "time", 1.5f,"onupdate","changezoom","easetype",iTween.EaseType.easeInOutQuad));
			iTween.ValueTo(this.gameObject,iTween.Hash("from",_cam_Ypos,"to",0f,"time",1.5f,"onupdate","changeheight","easetype",iTween.EaseType.easeInOutQuad));

		}else if(itemnum==1 || itemnum==2 || itemnum==3)
		{
			iTween.ValueTo(this.gameObject ,iTween.Hash("from",_camsize, "to", 1.61f, "time", 1.5f,"onupdate","changezoom","easetype",iTween.EaseType.easeInOutQuad));
			iTween.ValueTo(this.gameObject,iTween.Hash("from",_cam_Ypos,"to",2.48f,"time",1.5f,"onupdate","changeheight","easetype",iTween.EaseType.easeInOutQuad));
			
		}else if(itemnum!=6)
		{
			iTween.ValueTo(this.gameObject ,iTween.Hash("from",_camsize, "to", 1.55f, "time", 1.5f,"onupdate","changezoom","easetype",iTween.EaseType.easeInOutQuad));
			iTween.ValueTo(this.gameObject,iTween.Hash("from",_cam_Ypos,"to",1.81f,"time",1.5f,"onupdate","changeheight","easetype",iTween.EaseType.easeInOutQuad));
		
		}
		
	}
	/// <summary>
	/// Stops the tweens on this object first so a running zoom cannot overwrite the restored
	/// values. It then sets the plane distances to 100 and 50, the size to 3.6 and the height to 0
	/// directly.
	/// </summary>
	public void resetCameraSize(){
		iTween.Stop (this.gameObject);
		Game_buttons.GetComponent<Canvas>().planeDistance=100;
		slider_box.GetComponent<Canvas>().planeDistance=50;
		maincam.GetComponent<Camera>().orthographicSize=3.6f;
		maincam.transform.position=new Vector3(maincam.transform.position.x,0.0f, maincam.transform.position.z);

	}

	/// <summary>
	/// Item 2 plays its sound after 2 s and the effect after 1.9 s. Item 7 uses 0.6 s and 0.5 s and
	/// passes the selected sprite to LipstickAnim. Any other item gets the effect at 0.5 s, a
	/// flying sprite copy and a punch on _obj, with the sound and texture assignment run through
	/// inv at 0.6 s.
	/// </summary>
	public void animEffect2(Transform _obj,int  itemNum,GameObject charobj,int objno)
	{

		_loc_itemnum=itemNum;
		_loc_objno=objno;

		if(itemNum==2){

			Invoke("playSound",2f);
			Invoke ("animEffect", 1.9f);

		}
		else if(itemNum==7)
		{


			Invoke("playSound",0.6f);
			Invoke ("animEffect", 0.5f);

			LipstickAnim.instance.anim_lipstick.GetComponent<SpriteRenderer>().sprite=myDat[itemNum].obj_prese[objno].GetComponent<SpriteRenderer>().sprite;
		}else{

			Invoke ("animEffect", 0.5f);


			// Parented to _obj first so the local position (0,0,-10) places the copy at the item.
			// It is then reparented three levels up; Unity keeps the world position, so later
			// local moves happen in that ancestor's space.
			GameObject animobj=new GameObject();
			animobj.name="animimg";
			animobj.transform.parent=_obj;
			animobj.transform.localPosition=new Vector3(0,0,-10);
			animobj.transform.parent=_obj.parent.parent.parent;
			animobj.AddComponent<SpriteRenderer>();
			animobj.GetComponent<SpriteRenderer>().sprite=myDat[itemNum].obj_prese[objno].GetComponent<SpriteRenderer>().sprite;
			// The copy's scale is 100 times the source object's local scale.
			animobj.transform.localScale=myDat[itemNum].obj_prese[objno].transform.localScale*100;
			
			animobj.AddComponent<SelfDestroy>();
			// The target is moved under the same parent so that its localPosition is in the space
			// used by the local MoveTo.
			GO_pos[itemNum].parent=animobj.transform.parent;

			// Timeline: move to the target over 0.5 s, grow to 26 from 0.1 s, fade out from 0.3 s
			// over 0.2 s, then shrink to 0.3 from 1.5 s.
			iTween.MoveTo(animobj, iTween.Hash("x",GO_pos[itemNum].localPosition.x , "y",GO_pos[itemNum].localPosition.y,"z",-30,"time",0.5,"delay",0.01, "islocal", true,"easetype",iTween.EaseType.easeOutSine));
			
			iTween.ScaleTo(animobj, iTween.Hash("x", 26.0, "y",26.0, "z", 1.3, "time", 0.5, "delay",0.1,"islocal", true));


			iTween.FadeTo(animobj, iTween.Hash("alpha",0f, "time",0.2,"delay",0.3, "islocal", true));
			iTween.ScaleTo(animobj, iTween.Hash("x", 0.3, "y", 0.3, "z", 0.3, "time", 0.5, "delay",1.5,"islocal", true));

			iTween.PunchScale(_obj.gameObject, iTween.Hash("x", 0.5, "y", 0.5, "time", 0.5, "islocal", true));
			Invoke ("inv", 0.6f);
		}

	
	
	}

	/// <summary>
	/// Maps _loc_itemnum 0 to 7 to a clip index. Other values play nothing, and nothing plays while
	/// SoundManager.Instance is absent.
	/// </summary>
	void playSound()
	{
		if(SoundManager.Instance){
			
			if(_loc_itemnum==0)
			{
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[9], 1f);
			}
			else if(_loc_itemnum==1)
			{
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[13], 1f);
			}
			else if(_loc_itemnum==2)
			{
				
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[8], 1f);
			}
			else if(_loc_itemnum==3)
			{
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[7], 1f);
			}
			else if(_loc_itemnum==4)
			{
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[6], 1f);
			}
			else if(_loc_itemnum==5)
			{
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[12], 1f);
			}
			else if(_loc_itemnum==6)
			{
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[5], 1f);
			}
			else if(_loc_itemnum==7)
			{
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[11], 1f);
			}
			


			
		}
	}

	/// <summary>
	/// Runs 0.6 s after animEffect2's default branch; it plays the item sound, then asks
	/// Changesubbuttons to assign its texture.
	/// </summary>
	void inv()
	{
		playSound();
		Changesubbuttons.instance.Assigntxturenow();
	}

	/// <summary>
	/// Also invoked 1 s after a popup. Each text image is reset to scale 1 at local position
	/// (4,1,-5), so the next MoveFrom and ScaleFrom end at the same pose.
	/// </summary>
	void textimageOff()
	{
	animtextimg=true;
		textimg1.SetActive(false);
		textimg1.transform.localScale=new Vector3(1,1,1);
		textimg1.transform.localPosition=new Vector3(4,1,-5);

		textimg2.SetActive(false);
		textimg2.transform.localScale=new Vector3(1,1,1);
		textimg2.transform.localPosition=new Vector3(4,1,-5);

		textimg3.SetActive(false);
		textimg3.transform.localScale=new Vector3(1,1,1);
		textimg3.transform.localPosition=new Vector3(4,1,-5);
	}
	/// <summary>
	/// Spawns the starseffect3_small prefab from Resources. Item 6 may also start a text popup,
	/// items 2 and 3 add a second copy under effect_obj at zero scale, and items 4 and 6 place
	/// their copy at the local origin.
	/// </summary>
	void animEffect()
	{

	
		print (_loc_itemnum+"  _loc_itemnum");

		if(_loc_itemnum==6)
		{
			if(animtextimg){
				textimagefun();
			}
			
			GameObject anim=(GameObject)Instantiate (Resources.Load ("starseffect3_small"));

		
			
			anim.transform.localPosition=Vector3.zero;
		}
		else if(_loc_itemnum==4)
		{
			GameObject anim=(GameObject)Instantiate (Resources.Load ("starseffect3_small"));

			anim.transform.localPosition=Vector3.zero;
		}
		else if(_loc_itemnum==3 || _loc_itemnum==2)
		{
			Instantiate (Resources.Load ("starseffect3_small"));
			GameObject anim1=(GameObject)Instantiate (Resources.Load ("starseffect3_small"));

			anim1.transform.parent=effect_obj.transform;
			anim1.transform.localPosition=Vector3.zero;
			anim1.transform.localScale=Vector3.zero;
		}
		else{
			Instantiate (Resources.Load ("starseffect3_small"));
		}
	
}
	void textimagefun(){
		// Integer Random.Range excludes the upper bound, so rnum is 0 to 3. A value of 3 matches
		// no branch, so about one call in four shows no popup and leaves animtextimg true.
		rnum =Random.Range(0, 4);
		if(rnum==0){
			if(SoundManager.Instance){
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[14], 1f);
			}
			animtextimg=false;
			textimg1.SetActive(true);
			// MoveFrom and ScaleFrom animate from y -0.3 and scale 0.01 back to the pose set by
			// textimageOff, overshooting with easeOutBack.
			iTween.MoveFrom(textimg1,iTween.Hash("y",-.3, "time", 0.5, "islocal", true,"easetype",iTween.EaseType.easeOutBack));
			iTween.ScaleFrom(textimg1, iTween.Hash("x", .01, "y",.01, "time", 0.5,"islocal", true,"easetype",iTween.EaseType.easeOutBack));
			Invoke("textimageOff",1f);

		}
		else if(rnum==1){
			if(SoundManager.Instance){
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[15], 1f);
			}
			animtextimg=false;

			textimg2.SetActive(true);
			iTween.MoveFrom(textimg2,iTween.Hash("y",-.3, "time", 0.5, "islocal", true,"easetype",iTween.EaseType.easeOutBack));
			iTween.ScaleFrom(textimg2, iTween.Hash("x", .01, "y",.01, "time", 0.5,"islocal", true,"easetype",iTween.EaseType.easeOutBack));
			Invoke("textimageOff",1f);

		}else if(rnum==2){
			// Picks one of two voice clips with value 0 or 1.
			int rnumvoice =Random.Range(0, 2);
			

			if(rnumvoice==0){
				if(SoundManager.Instance){
					SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[16], 1f);
				}
			}else if(rnumvoice==1){
				if(SoundManager.Instance){
					SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[17], 1f);
				}
			}
			animtextimg=false;
			textimg3.SetActive(true);
			iTween.MoveFrom(textimg3,iTween.Hash("y",-.3, "time", 0.5, "islocal", true,"easetype",iTween.EaseType.easeOutBack));
			iTween.ScaleFrom(textimg3, iTween.Hash("x", .01, "y",.01, "time", 0.5,"islocal", true,"easetype",iTween.EaseType.easeOutBack));
			Invoke("textimageOff",1f);

		}
	}
}
