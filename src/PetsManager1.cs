/*
 * Makes its emotion sprite array reachable through the static Instance field set in Awake.
 */
using UnityEngine;

public class PetsManager1 : MonoBehaviour {
    public static PetsManager1 Instance;
    public Sprite[] emotionImages;

    // Use this for initialization
    void Awake () {
        Instance = this;
    }
}
