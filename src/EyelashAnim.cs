/*
 * Plays the eyelash animation, then applies the stored choice. animEyelashes shows the animated
 * object, saves the selection and fires the "starlashes" trigger. animdone calls
 * Changesubbuttons.gotoEyelashesAnim and deactivates this component's GameObject.
 */
using UnityEngine;

public class EyelashAnim : MonoBehaviour {
    public static EyelashAnim instance;
    public GameObject anim_eyelashes;
    int _itemnum;
    int _btnno;
    bool _colorbox;
	// Use this for initialization
	void Awake () {
        instance = this;
	}
	
    public void animEyelashes(int itemNum, int btn_objno, bool colorbox)
    {
        anim_eyelashes.SetActive(true);
        _itemnum = itemNum;
        _btnno = btn_objno;
        _colorbox = colorbox;
        anim_eyelashes.GetComponent<Animator>().SetTrigger("starlashes");
    
    }

    void animdone()
    {
        Changesubbuttons.instance.gotoEyelashesAnim( _itemnum,  _btnno,  _colorbox);
        gameObject.SetActive(false);
    }

}
