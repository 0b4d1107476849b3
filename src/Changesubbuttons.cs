/*
 * Builds the row of option buttons for one item category and applies the chosen option to the
 * character. changeAllButtons clears the row and creates one button per sprite in myDat[itemNum],
 * recording each transform and showing a lock icon on locked options. A click calls Assigntexture,
 * which stores the selection in three fields. If the option is locked, it starts an ad or the
 * store; otherwise it hands off to Presentationtweens, with an extra animation for categories 2
 * and 7. Assigntxturenow and unlockvideoSucess later read those stored fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Changesubbuttons : MonoBehaviour {

    /// <summary>
    /// Per category: thisObj holds the button sprites, thisObj_trans is refilled with the new
    /// buttons' transforms on every rebuild, and colorbox says whether the color slider applies.
    /// </summary>
    [System.Serializable]
    public class ItemsData
    {
        public Sprite[] thisObj;
        public Transform[] thisObj_trans;
        public bool colorbox;
    }

    public GameObject sub_group;
    public GameObject btn_group;
  
    public GameObject subbtn;

    /// <summary>
    /// One parent object per category, indexed like myDat; its children are the selectable options,
    /// and child 0 is the option shown after a reset.
    /// </summary>
    public GameObject[] char_aces;

   
    public GameObject hair_g;
    public GameObject eyebrows_g;
    public GameObject eyelashes_g;
    public GameObject eyes_g;
    public GameObject earrings_g;
    public GameObject necklace_g;
    public GameObject dress_g;
    public GameObject skin_g;

    public Sprite videolockimg;
    public Sprite lockimg;

    /// <summary>
    /// Set to the last instance that ran Awake; button listeners and the animation scripts call
    /// back through it.
    /// </summary>
    public static Changesubbuttons instance;

    int lengthofSubgroup;

    /// <summary>
    /// Selection saved by Assigntexture and read by Assigntxturenow and unlockvideoSucess, so
    /// Assigntexture has to run before either of them.
    /// </summary>
    int _loc_itemnum;
    int _loc_btn_objno;
    bool _loc_colorbox;

    public ItemsData[] myDat;
    
    void Awake()
    {
        instance = this;
        lengthofSubgroup = 0;
        // Every category starts with only its first child visible.
        resetAllimages();
    }

    void Delete_subbtns()
    {
        int children = btn_group.transform.childCount;
        // Walks from the last child down; Destroy takes effect at the end of the frame, so the old
        // buttons still count as children until then.
        for (int i = children - 1; i >= 0; --i)
        {
            Destroy(btn_group.transform.GetChild(i).gameObject);
        }


    }

    public void changeAllButtons(int itemNum)
    {
        Delete_subbtns();

        // Shows the done button the first time any category is opened.
        GameController.instance.donebtnActivate();
        // An itemNum past the end of myDat leaves the row empty, since the old buttons are already
        // deleted, and skips the camera zoom.
        if (itemNum < myDat.Length)
        {
            lengthofSubgroup = myDat[itemNum].thisObj.Length;
            // A fresh array on each rebuild keeps index b matched to the b-th new button, which
            // CheckObjAvailability looks up by option index.
            myDat[itemNum].thisObj_trans = new Transform[lengthofSubgroup];
            for (int b = 0; b < lengthofSubgroup; b++)
            {
                GameObject newbtn = Instantiate(subbtn);
                // Reparenting this way keeps the world transform, so local scale is forced back to
                // one next.
                newbtn.transform.parent = btn_group.transform;

                newbtn.transform.localScale = Vector3.one;
                 
                                newbtn.GetComponent<Image>().sprite =
                                    myDat[itemNum].thisObj[b];

                                myDat[itemNum].thisObj_trans[b] = newbtn.transform;

                                newbtn.GetComponent<SubbtnsClick>().objnum = b;
                                // Runs once per button; a category without colorbox hides the
                                // slider, and for colorbox categories the slider is left as it
                                // was.
                                if (!myDat[itemNum].colorbox)
                                {
                                    GameController.instance.deactiveColorSlider();
                                }
                                // The lambda captures itemNum and this iteration's newbtn and
                                // reads objnum at click time, so each button reports its own index
                                // b.
                                newbtn.GetComponent<Button>().onClick.AddListener
                               (() =>
                                {
                                    instance.Assigntexture(itemNum, newbtn.GetComponent<SubbtnsClick>().objnum,
                                        myDat[itemNum].colorbox);


                                });

                                // The button prefab's first child is its lock icon.
                                Transform lockIcon = newbtn.transform.GetChild(0);

                                // Locked options 0 to 6 show the video lock sprite and 7 or more
                                // the plain lock sprite. This matches CheckObjAvailability, which
                                // shows an ad under 7 and opens the store from 7.
                                if (GameController.instance.isitLocked(itemNum, b))
                                {
                                    if (b < 7)
                                    {
                                        lockIcon.gameObject.GetComponent<Image>().sprite = videolockimg;


                                    }
                                    else if (b >= 7)
                                    {
                                        lockIcon.gameObject.GetComponent<Image>().sprite = lockimg;
                                    }


                                    lockIcon.gameObject.SetActive(true);

                                }
                                else
                                {

                                    lockIcon.gameObject.SetActive(false);

                                }
  
                  }

            Presentationtweens.instance.camzoomin(itemNum);
        }
    }


    void removeObj(GameObject obj)
    {
        // Hides every option of the category so ChangeImage can turn exactly one back on.
        for (int i = 0; i < obj.transform.childCount; i++)
        {
          obj.transform.GetChild(i).gameObject.SetActive(false);

        }
    }

    void removeObjAll(GameObject obj)
    {
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            obj.transform.GetChild(i).gameObject.SetActive(false);

        }
        // Needs at least one child; child 0 is the default option left visible.
        obj.transform.GetChild(0).gameObject.SetActive(true);
    }

    void resetAllimages()
    {
        for (int i = 0; i < char_aces.Length; i++)
        {
           removeObjAll(char_aces[i]);
            
        }
    }

    void ChangeImage(GameObject obj, int objno,bool colorbox)
    {
        if(colorbox)
        {
            GameController.instance.activeColorSlider();
        }
        else if(!colorbox)
        {
            GameController.instance.deactiveColorSlider();
        }
        obj.transform.GetChild(objno).gameObject.SetActive(true);
        // For colorbox options, ColorChanger is pointed at the chosen child's SpriteRenderer
        // material, so the sliders edit that option's colors.
        if(colorbox)
            ColorChanger.obj.SetMaterial(obj.transform.GetChild(objno).gameObject.GetComponent<SpriteRenderer>().material);
    }

    /// <summary>
    /// Applies the selection stored by the last Assigntexture: hide all options of that category,
    /// then show the stored one.
    /// </summary>
    public void Assigntxturenow()
    {
        removeObj(char_aces[_loc_itemnum]);
        ChangeImage(char_aces[_loc_itemnum], _loc_btn_objno, _loc_colorbox);
    }
    public void Assigntexture(int itemNum, int btn_objno,bool colorbox)
    {
        _loc_itemnum = itemNum;
        _loc_btn_objno = btn_objno;
        _loc_colorbox = colorbox;

        CheckObjAvailability(_loc_itemnum, char_aces[_loc_itemnum], _loc_btn_objno, _loc_colorbox);
    }

    /// <summary>
    /// Called from EyelashAnim.animdone when the eyelash animation ends; it applies the stored
    /// selection rather than the passed values.
    /// </summary>
    public void gotoEyelashesAnim(int itemNum, int btn_objno, bool colorbox)
    {
        Assigntxturenow();
       
    } 
    public void gotoLipstickAnim(int itemNum, int btn_objno, bool colorbox)
    {
        Assigntxturenow();
      
    }

    /// <summary>
    /// Unlocks the stored option and rebuilds the row so its lock icon disappears, then sets
    /// sub_group's local y to 0.
    /// </summary>
    public void unlockvideoSucess()
    {
        print("sub_gr==="+sub_group.transform.localPosition);
        Debug.Log("kkk_AudioListener.volume==="+AudioListener.volume+" ?? "+SoundManager.Instance+"--"+SoundManager.Instance.AudioSources.Count+"--");
        // The unlock is written to PlayerPrefs before the rebuild, so isitLocked inside
        // changeAllButtons already sees the option as open.
        GameController.instance.unlockitem(_loc_itemnum, _loc_btn_objno);
        changeAllButtons(_loc_itemnum);

        sub_group.transform.localPosition = new Vector3(sub_group.transform.localPosition.x,0,
            sub_group.transform.localPosition.z);
        print("sub_gr==="+sub_group.transform.localPosition);
    }

   

    /// <summary>
    /// A locked option never gets applied: under 7 it requests an ad, and from 7 it creates a new
    /// GameObject carrying Store and calls clicked_unlockall. Then it returns.
    /// </summary>
    void CheckObjAvailability(int itemNum, GameObject obj,int btn_objno,bool colorbox)
    {
      if (GameController.instance.isitLocked(itemNum, btn_objno))
      {
          if (btn_objno < 7)
          {
              GirlGameConfigs.mee.ShowAd(string.Empty);
          }
          else if (btn_objno >= 7)
          {
              new GameObject().AddComponent<Store>().clicked_unlockall();
          }

        return;
      }
        // The option index must be below the category object's child count; otherwise only an
        // error is logged.
        if (obj.transform.childCount > 0 && 
            obj.transform.childCount > btn_objno)
        {
            // Every case runs animEffect2 with the clicked button's transform. Case 2 first starts
            // the eyelash animation and case 7 the lipstick one, and an itemNum above 7 does
            // nothing.
            switch (itemNum)
            {
                case 0:
                    Presentationtweens.instance
                        .animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno],itemNum,char_aces[itemNum], btn_objno);

                    break;
                case 1:
                    Presentationtweens.instance
                                    .animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
                    break;
                case 2:
                    GameController.instance.animEyelashes();
                    EyelashAnim.instance.animEyelashes(itemNum, _loc_btn_objno, colorbox);
                    Presentationtweens.instance
                                    .animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
                    break;

                case 3:
                    Presentationtweens.instance
                                    .animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
                    break;

                case 4:
                    Presentationtweens.instance
                                    .animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
                    break;

                case 5:
                    Presentationtweens.instance
                                    .animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
                    break;

                case 6:
                    Presentationtweens.instance
                                    .animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
                    break;

                case 7:
                    GameController.instance.animlipstick();
                    LipstickAnim.instance.animlipstick(itemNum, btn_objno, colorbox);
                     Presentationtweens.instance
                                    .animEffect2(myDat[itemNum].thisObj_trans[_loc_btn_objno], itemNum, char_aces[itemNum], btn_objno);
                    break;

            }
        }
        else
        {
            Debug.Log("Error__this Object is not there__pls add it kk___more buttons are created");
        }




    }
}
