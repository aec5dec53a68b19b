/*
 * Drives a colour swatch from four RGBA sliders and hands the final colour to gmeReturn's Image
 * when the component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ColorSetting_S : MonoBehaviour //控制颜色的设定
{
    public Color color;
    public GameObject gmePanelColor;
    public Slider sliderR, sliderG, sliderB, sliderA;

    public GameObject gmeReturn;

    /// <summary>
    /// Stays false until the first Update. Start's slider assignments can trigger OnSliderChanger,
    /// which would otherwise rebuild the colour from partly updated sliders.
    /// </summary>
    bool isCanSlider;

    // Start is called before the first frame update
    void Start()
    {
        gmePanelColor.GetComponent<Image>().color = color;
        sliderR.value = color.r;
        sliderG.value = color.g;
        sliderB.value = color.b;
        sliderA.value = color.a;
    }
    private void Update()
    {
        isCanSlider = true;
    }
    public void OnSliderChanger()
    {
        if (!isCanSlider)
            return;
        color = new Color(sliderR.value, sliderG.value, sliderB.value, sliderA.value);
        gmePanelColor.GetComponent<Image>().color = color;
    }

    public void OnDisable()
    {
        if (gmeReturn != null)
        {
            gmeReturn.GetComponent<Image>().color = color;
        }
    }
}
