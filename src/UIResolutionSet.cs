using UnityEngine;

/// <summary>
/// Fits values of a design made for a 16:9 screen to the screen's aspect.
/// </summary>
public static class UIResolutionSet {

    public static float newPosX(float x)
    {
        return x * ((float)Screen.width / Screen.height) / (16f / 9f);
    }

    public static float newScaleValue(float value)
    {
        return value * ((float)Screen.width / Screen.height) / (16f / 9f);
    }
}
