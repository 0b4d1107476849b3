/*
 * Stores the item number, button number and color-box flag, then starts the lipstick animation
 * through its trigger. When animdonelipstick runs, it passes those values to
 * Changesubbuttons.gotoLipstickAnim and deactivates this object.
 */
using UnityEngine;

public class LipstickAnim : MonoBehaviour {
    public static LipstickAnim instance;
    public GameObject anim_lipstick;
    int _itemnum;
    int _btnno;
    bool _colorbox;
    // Use this for initialization
    void Awake()
    {
        instance = this;  
    }
	
    public void animlipstick(int itemNum,int btn_objno,bool colorbox)
    {
        _itemnum = itemNum;
        _btnno = btn_objno;
        _colorbox = colorbox;
        anim_lipstick.SetActive(true);
        anim_lipstick.GetComponent<Animator>().SetTrigger("startlipstick");
    }
    /// <summary>
    /// No code shown here calls this method. It uses the values saved by the most recent
    /// animlipstick call.
    /// </summary>
    void animdonelipstick()
    {
        Changesubbuttons.instance.gotoLipstickAnim(_itemnum, _btnno, _colorbox);
        this.gameObject.SetActive(false);
    }
}
