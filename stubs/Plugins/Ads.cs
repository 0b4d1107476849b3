// Ad stand-ins for the ad and more-games plug-ins (not their code). No ad is shown: a rotation
// ad logs the page it would show on; the rewarded video plays to its end at once and hands the
// reward to the game. No exit prompt is shown here.
using UnityEngine;

public enum AdsPageType { menu, ingame, lc }

public class GirlGameConfigs : MonoBehaviour
{
    public static GirlGameConfigs mee;
    public string[] skus;

    void Awake()
    {
        mee = this;
    }

    public void showRotationAds(int number, AdsPageType page, bool flag = true)
    {
        Debug.Log("Ads stand-in: an ad would show on the " + page + " page");
    }

    public void ShowAd(string placement)
    {
        Debug.Log("Ads stand-in: the rewarded video played to its end");
        Changesubbuttons.instance.unlockvideoSucess();
    }
}

public class BribeviaMoreGames : MonoBehaviour
{
    public static BribeviaMoreGames mee;
    public bool IsExitShowing;

    void Awake()
    {
        mee = this;
    }
}
