/*
 * Inspector-editable entry pairing an object with a transform property, an AnimObject direction
 * and a multiplier.
 */
using UnityEngine;

public enum TransformProperty
{
    position,
    rotation,
    scale
}

[System.Serializable]
public class ObjectCustom  {

    public GameObject MainObject;
    public TransformProperty transformPropery;
    public AnimObject.Direction direction;

    [Range(-10,10)]
    public float Multiply;

}
