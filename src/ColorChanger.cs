/*
 * Links four UI sliders to the "_HSVAAdjust" vector of one material, held in x, y, z and w as hue,
 * saturation, brightness and alpha. SetMaterial picks the material and copies its vector into the
 * sliders. colorUpdate writes the slider values back, and resetfun sets all four to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorChanger : MonoBehaviour 
{
    Material changemat;
    public static ColorChanger obj;
    public Slider hue_slider;
    public Slider saturation_slider;
    public Slider bright_slider;
    public Slider alpha_slider;
	void Awake () 
    {
        obj = this;
	}
    public void SetMaterial(Material mat)
    {
        // changemat is assigned before the sliders move, so any handler writing to changemat while
        // they change targets the new material.
        changemat = mat;
        Vector4 val = mat.GetVector("_HSVAAdjust");

        hue_slider.value = val.x;
        saturation_slider.value = val.y;
        bright_slider.value = val.z;
        alpha_slider.value = val.w;

    }
    public void colorUpdate()
    {
        // Until SetMaterial has run, slider changes are ignored.
        if (changemat != null)
        {
            changemat.SetVector("_HSVAAdjust", new Vector4(hue_slider.value, saturation_slider.value, bright_slider.value, alpha_slider.value));
        }
    }

    public void resetfun()
    {
        if (changemat != null)
        {
            hue_slider.value =0;
            saturation_slider.value =0;
            bright_slider.value =0;
            alpha_slider.value =0;
            changemat.SetVector("_HSVAAdjust", new Vector4(hue_slider.value, saturation_slider.value, bright_slider.value, alpha_slider.value));
        }
    }
}
