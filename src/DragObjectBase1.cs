/*
 * Base for draggable items. A mouse press on the collider sets holds, and UpdateFun, which
 * something must call every frame, eases the object toward the pointer while held and back to
 * originalPos after release. With ShouldClone, the pressed object stays put and spawns a copy of
 * cloneObject, which is dragged instead. On mouse-up the clone destroys itself, sliding away first
 * if ImCloneMovable is set. LockMe pins the object and blocks pickup; UnLockMe restores pickup and
 * return.
 */
using UnityEngine;

public class DragObjectBase1 : MonoBehaviour
{
    //common script for all dragable item
    public delegate void ObjectHolds();
    public delegate void UbObjectHolds();
    public event ObjectHolds objectHoldEvent;
    public event UbObjectHolds objectUnHoldEvent;

    /// <summary>
    /// Return target: captured in Awake and replaced by LockMe or SetOriginalPosition.
    /// </summary>
    Vector3 originalPos;
    public GameObject LockObj;


    bool holds;
    bool ImClone;
    /// <summary>
    /// Set on the first held frame so the grab offset and any clone are created once per press;
    /// cleared while not held.
    /// </summary>
    bool once;
    /// <summary>
    /// A Vector2, so the z difference is dropped and the object keeps its own z.
    /// </summary>
    Vector2 initDef;

    /// <summary>
    /// 1 means free to pick up and 0 means locked; isLocked turns this into a bool.
    /// </summary>
    public int isLock = 1;
    public bool ShouldClone;
    public bool ShouldReset=true;
    public bool ImCloneMovable;
    public GameObject cloneObject;

    public bool needObjUp=true; float upVal;
    public void SetOriginalPosition()
    {
        originalPos = transform.position;
    }

    void Awake()
    {
        SetOriginalPosition();
    }

    void OnEnable()
    {
    }

   
     void Start () {
	
	}

    void OnMouseDown()
    {
        // Locked objects ignore presses, though OnMouseUp still clears holds.
        if(isLock==0)return;
        holds = true;
        if (objectHoldEvent != null)
        {
            objectHoldEvent();
        }

    }

    void OnMouseUp()
    {
        holds = false;
        if (objectUnHoldEvent != null)
        {
            objectUnHoldEvent();
        }
    }


    public virtual void UpdateFun()
    {
      
            if (holds)
            {
                if (!once)
                {
                    // Offset between object and pointer, so the object keeps its grab point
                    // instead of jumping to centre under the cursor.
                    initDef=transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    once = true;

                    if (ShouldClone)
                    {
                        GameObject go = Instantiate(cloneObject);


                        // The clone starts already held, with ImClone set so it self-destructs on
                        // release and ShouldClone off so it does not clone again. cloneObject must
                        // carry DragObjectBase1.
                        go.GetComponent<DragObjectBase1>().ShouldClone = false;
                        go.GetComponent<DragObjectBase1>().once = false;
                        go.GetComponent<DragObjectBase1>().holds = true;
                        go.GetComponent<DragObjectBase1>().ImClone = true;
                        go.GetComponent<DragObjectBase1>().ImCloneMovable = ImCloneMovable;

                        Vector3 mousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                        go.transform.position = new Vector3(mousePoint.x+initDef.x, mousePoint.y+initDef.y, transform.position.z);
                    }
                }

                // The source object of a clone drag stays where it is.
                if(ShouldClone)return;

                
                Vector3 holdPoint=Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Lifts the held object 0.5 world units above the pointer.
                if (needObjUp)
                {
                    upVal = 0.5f;
                }
                else
                {
                    upVal = 0;
                }
               
                // Each frame covers 15·deltaTime of the remaining gap, e.g. about a quarter at 60
                // fps, so the object trails the pointer smoothly.
                transform.position = Vector3.Lerp(transform.position, new Vector3(holdPoint.x+initDef.x, holdPoint.y+initDef.y
                    + upVal, transform.position.z), Time.deltaTime * 15f);


               
                
            }
            else
            {
                once = false;

                // Locked objects, or those with ShouldReset off, stay where they were dropped; the
                // return also skips the mouse-up check below for that frame.
                if (!ShouldReset || isLocked())
                {
                    return;
                }

                // At 60 fps, about 10% of the remaining distance home is covered each frame.
                transform.position = Vector3.Lerp(transform.position, originalPos, Time.deltaTime * 6f);
            }

            // Polling button 0 here ends a clone's hold, since a clone created mid-drag never got
            // its own OnMouseDown.
            if (Input.GetMouseButtonUp(0))
            {
                holds = false;
                if (ImClone)
                {
                    float delayTimer=0.1f;
                    
                    if (ImCloneMovable)
                    {
                        // A movable clone slides 5 units along x from 0.2 s to 0.7 s, before its 1
                        // s destroy.
                        delayTimer=1f;
                        iTween.MoveBy(gameObject,iTween.Hash("x",5,"time",0.5f,"delay",0.2f));
                    }
                    else
                    {
                        delayTimer = 0.1f;
                    }
                    Destroy(gameObject, delayTimer);
                }
            }
        
       
	}

    public void LockMe()
    {
        isLock = 0;
        holds = false;
        ShouldReset = false;
        // The current spot becomes the new home, so after UnLockMe the object returns here.
        originalPos = transform.position;
    }

    public void UnLockMe()
    {
        isLock = 1;
        ShouldReset = true;
    }

    public bool isLocked()
    {
        if (isLock == 1)
            return false;
        else
            return true;
    }

    public bool isHolded()
    {
        return holds;
    }
}
