/*
 * Takes a screenshot of part of the screen, shows it on a quad, saves it as t1.png under the
 * persistent data path and can share that file through an Android send intent. capturephoto
 * flashes Flashimg and starts Capturedata1. The coroutine's code before its first yield runs at
 * once inside StartCoroutine, so the texture is ready when applyphoto puts it on photo_img and
 * hides the character. postimage shares whatever file the last capture saved.
 */
using UnityEngine;
using System.Collections;
using System;


public class capture : MonoBehaviour
{
    public GameObject Flashimg, blackbg, Quads_g, photo_img;

    /// <summary>
    /// Static and shared across instances; only slot 0 is filled here, and Resetcapture empties all
    /// ten.
    /// </summary>
    public static byte[][] Photosarray = new byte[10][];

    public static capture instance;

    Texture2D[] tex = new Texture2D[2];

    void Awake()
    {
        // If several instances exist, the most recent Awake wins.
        instance = this;

        Resetcapture();
        Flashimg.SetActive(false);
        Quads_g.SetActive(false);
    }

    void capkk ()
    {
       blackbg.SetActive(false);

        // Same capture as Capturedata1 but with a narrower strip starting at width/5.2; the result
        // is shown but not saved to disk.
        tex[0] = new Texture2D(Mathf.CeilToInt(Screen.width / 5.2f), Screen.height, TextureFormat.RGB24, false);

        tex[0].ReadPixels(new Rect(Screen.width / 5.2f,0, tex[0].width, Screen.height), 0, 0);
      
        tex[0].Apply();
        Photosarray[0] = tex[0].EncodeToPNG();
        tex[0].LoadImage(Photosarray[0]);

        Quads_g.SetActive(true);
        photo_img.GetComponent<MeshRenderer>().material.mainTexture = tex[0];
      
    }


    public static void ShareImage(string imageFileName, string subject, string title, string message) {

        // AndroidJavaClass only works in the Android player.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "image/*");

        // add subject
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), title);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);

        // setting image from persistent data path

        // get URI from file path first
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", imageFileName);
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("fromFile", fileObject);
        bool fileExists = fileObject.Call<bool>("exists");
        

        Debug.Log("File exist : " + fileExists);

        // put it into intent
        if (fileExists)
        {
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        }

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void postimage ()
    {
        ShareImage(Application.persistentDataPath + "/t1.png" , string.Empty, string.Empty, string.Empty);
    }

    public void capturephoto ()
    {
        Flashimg.SetActive(true);
        iTween.FadeTo(Flashimg, iTween.Hash("a", 1, "time", 0, "easetype", "easeinexpo"));
        iTween.FadeTo(Flashimg, iTween.Hash("a", 0, "time", 0.01, "delay", 0.02, "easetype", "easeoutexpo"));
        blackbg.SetActive(true);

        StartCoroutine(Capturedata1());

        applyphoto ();
    }

    void applyphoto ()
    {
        Quads_g.SetActive(true);
        photo_img.GetComponent<MeshRenderer>().material.mainTexture = tex[0];
        GameController.instance.char_obj.SetActive(false);
    }

    public IEnumerator Capturedata1()
    {
        // Example: a screen width of 1080 gives a 600-pixel strip starting at x 270, at full
        // height.
        tex[0] = new Texture2D(Mathf.CeilToInt(Screen.width / 1.8f), Screen.height, TextureFormat.RGB24, false);

        // ReadPixels copies from the currently active render target into tex[0].
        tex[0].ReadPixels(new Rect(Screen.width / 4f, 0, tex[0].width, Screen.height), 0, 0);
      

        tex[0].Apply();
        Photosarray[0] = tex[0].EncodeToPNG();
        tex[0].LoadImage(Photosarray[0]);


        // Overwrites the previous t1.png on each capture.
        System.IO.File.WriteAllBytes(Application.persistentDataPath + "/t1.png", tex[0].EncodeToPNG());

        yield return new WaitForEndOfFrame();

    }



    public void Resetcapture()
    {


        for (int i = 0; i < Photosarray.Length; i++)
        {
            Photosarray[i] = null;

        }
    }


}
