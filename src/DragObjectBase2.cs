/*
 * Lets an object be dragged with the mouse, or spawn a draggable clone in its place. The mouse
 * callbacks set the hits flag and raise the static hold and release events. UpdateFun runs only
 * when something calls it and turns hits into motion: easing toward the pointer while held, or
 * back to the Awake position when released. Clones start out already held and destroy themselves
 * after the button is released.
 */
using UnityEngine;

public class DragObjectBase2 : MonoBehaviour {


    public delegate void ToolHolded();
    /// <summary>
    /// Static, so every instance raises the same events and subscribers hear holds of any
    /// draggable.
    /// </summary>
    public static event ToolHolded toolHoldEvent;

    public delegate void ToolRelease();
    public static event ToolRelease toolReleaseEvent;

    Vector3 orgPos;
    /// <summary>
    /// 0 blocks dragging in OnMouseDown and shows LockObj; any other value allows it.
    /// </summary>
    public int isLock = 1;
    public GameObject LockObj;

    bool hits;

    bool ImClone;
    /// <summary>
    /// Marks that the grab offset was captured for the current hold; it is cleared on the first
    /// call where hits is false.
    /// </summary>
    bool once;
    Vector2 initDef;
    public bool ShouldReset = true;

    public bool ShouldClone;
    public bool ImCloneMovable;
    public bool isCloneDestroyable = true;
    
    public GameObject cloneObject;

    public bool needObjUp = true;

    float upVal = 0;
    public int detailIndex = 0;

    void Awake(){
        orgPos = transform.position;
        SetLockUnlockTexture();
    }

    void Start () {
	
	}
	


    void OnMouseDown(){

        if (isLock == 0) {
            return;
        }

        hits = true;

        ShowDetail();
    }

    void OnMouseUp(){
        hits = false;
        HideDetails();
    }

    void OnDisable(){

        hits = false;
        transform.position = orgPos;
    }

    public virtual void UpdateFun () {

        if (hits) {

            if (!once) {
                // Offset from the pointer to the object, so the grabbed point stays under the
                // cursor instead of the centre jumping to it.
                initDef = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);               
                once = true;

                if (ShouldClone) {                   
                    GameObject obj = Instantiate(cloneObject);

                    // cloneObject must carry DragObjectBase2; the clone is marked held and not
                    // cloning, so its own UpdateFun follows the pointer from its next call.
                    obj.GetComponent<DragObjectBase2>().ShouldClone = false;
                    obj.GetComponent<DragObjectBase2>().once = false;
                    obj.GetComponent<DragObjectBase2>().hits = true;
                    obj.GetComponent<DragObjectBase2>().ImClone = true;
                    obj.GetComponent<DragObjectBase2>().ImCloneMovable = ImCloneMovable;

                    Vector3 mousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    obj.transform.position = new Vector3(mousePoint.x + initDef.x,mousePoint.y+initDef.y,transform.position.z);
                    obj.transform.SetParent(transform.parent);
                }
            }

            // The original stays put while its clone is dragged.
            if (ShouldClone == true) {
                return;
            }

            Vector3 holdPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (needObjUp) {
                upVal = 0.5f;               
            }
            else{
                upVal = 0f;
            }
                                       
            // Lerp factor deltaTime*20: at 60 fps t is about 0.33, so each call covers a third of
            // the remaining gap.
            transform.position = Vector3.Lerp(transform.position, new Vector3(holdPoint.x+initDef.x,holdPoint.y+initDef.y + upVal,transform.position.z),Time.deltaTime*20 );           

        }
        else
        {
            once = false;

            if (!ShouldReset) {
                return;
            }

            transform.position = Vector3.Lerp(transform.position, orgPos, Time.deltaTime * 5);
        }

        // Checked globally because a clone never receives OnMouseDown, so OnMouseUp would not
        // clear its hits.
        if (Input.GetMouseButtonUp(0)) {
            hits = false;

            if (ImClone) {

                float delayTimer = 0.1f;

                if (ImCloneMovable == true) {
                    delayTimer = 1f;
                    iTween.MoveBy(gameObject, iTween.Hash("x",5,"time",0.5f,"delay",0.2f));
                }
                else{
                    delayTimer = 0.1f;
                }

                // Overrides the delay above: a non-destroyable clone is locked and lingers 3
                // seconds.
                if (!isCloneDestroyable) {
                    isLock = 0;
                    delayTimer = 3f;
                }

                Destroy(gameObject, delayTimer);
            }

        }

    }



  

    void ShowDetail(){
        if (toolHoldEvent != null) {
            toolHoldEvent();
        }
    }

    void HideDetails(){
        if (toolReleaseEvent != null) {
            toolReleaseEvent();
        }
    }
        

    void SetLockUnlockTexture(){
        
        if (LockObj == null) {
            return;
        }
        if (isLock == 0) {
            LockObj.SetActive(true);
        } else {
            LockObj.SetActive(false);
        }

    }


}
