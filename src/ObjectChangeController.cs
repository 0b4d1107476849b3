/*
 * Cycles through objs, showing one at a time by a 1-based obj_number, and hands the shown sprite's
 * material to ColorChanger.obj. When no ColorChanger exists yet, changeObject first asks
 * GameController to activate the color slider and then sets the material; changeObjectNew only
 * switches the objects.
 */
using UnityEngine;

public class ObjectChangeController : MonoBehaviour {
    public GameObject[] objs;
    int obj_number;
    public static ObjectChangeController instance;
	// Use this for initialization
	void Awake () {
        instance = this;
        // obj_number is 1-based, and every index into objs subtracts 1 from it.
        obj_number = 1;
        disableObjs();
        objs[obj_number-1].SetActive(true);
        if (ColorChanger.obj)
        {
            ColorChanger.obj.SetMaterial(objs[obj_number-1].GetComponent<SpriteRenderer>().material);
        }
	}
    void disableObjs()
    {
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].SetActive(false);
        }
    }
    public void changeObject()
    {
        if (ColorChanger.obj == null)
        {
            GameController.instance.activeColorSlider();
        }
        objs[obj_number - 1].SetActive(false);
        obj_number++;
        // This wraps past the last object. With 3 objs, a value of 3 becomes 4 and is then reset
        // to 1.
        if (obj_number > objs.Length)
        {
            obj_number = 1;
        }
        objs[obj_number - 1].SetActive(true);
        ColorChanger.obj.SetMaterial(objs[obj_number - 1].GetComponent<SpriteRenderer>().material);

    }
    public void changeObjectNew()
    {
        objs[obj_number - 1].SetActive(false);
        obj_number++;
        if (obj_number > objs.Length)
        {
            obj_number = 1;
        }
        objs[obj_number - 1].SetActive(true);
    }
}
