/*
 * Keeps each pair of sliders, a standard one and a "vr" one, holding the same value for the right
 * body's mass and for two speeds. When isStart is set, each handler undoes the change by copying
 * the partner slider's value back and calls TiShiStop. Otherwise it updates labels or rounds the
 * value, then writes it to the partner slider.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_101 : MonoBehaviour
{
    void M2SliderChange(float f)
    {
        // While isStart is set, the edit is reverted to the VR slider's value, so the mass, labels
        // and rigidbody stay unchanged.
        if (isStart)
        {
            m2Slider.value = vrm2Slider.value;
            TiShiStop();
            return;
        }
        m2Text.text = string.Format("{0}KG", f);
        rightMNum.text = string.Format("{0}kg", f);
        // Children 1 to 4 of child 3 alternate: odd indices show m1 and even ones show m2, each to
        // two decimals.
        for (int i = 1; i < 5; i++)
        {
            Text text = panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>();
            if (i % 2 == 1)
            {
                text.text = m1Slider.value.ToString("0.00");
            }
            else
            {
                text.text = m2Slider.value.ToString("0.00");
            }
        }
        // The new value is also applied as the right rigidbody's mass.
        rightRigid.mass = f;
        vrm2Slider.value = f;
    }
    void VRM2SliderChange(float f)
    {
        if (isStart)
        {
            vrm2Slider.value = m2Slider.value;
            TiShiStop();
            return;
        }
        vrm2Text.text = string.Format("{0}KG", f);
        rightMNum.text = string.Format("{0}kg", f);
        for (int i = 1; i < 5; i++)
        {
            Text text = panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>();
            if (i % 2 == 1)
            {
                text.text = m1Slider.value.ToString("0.00");
            }
            else
            {
                text.text = m2Slider.value.ToString("0.00");
            }
        }
        rightRigid.mass = f;
        m2Slider.value = f;
    }
    void V1SliderChange(float f)
    {
        if (isStart)
        {
            v1Slider.value = vrv1Slider.value;
            TiShiStop();
            return;
        }
        // Rounds to two decimals, e.g. 1.236 gives RoundToInt(123.6) = 124, so 1.24, and both
        // sliders get that same value.
        v1Slider.value = Mathf.RoundToInt(f * 100) / 100f;
        vrv1Slider.value = Mathf.RoundToInt(f * 100) / 100f;
    }
    void VRV1SliderChange(float f)
    {
        if (isStart)
        {
            vrv1Slider.value = v1Slider.value;
            TiShiStop();
            return;
        }
        vrv1Slider.value = Mathf.RoundToInt(f * 100) / 100f;
        v1Slider.value = Mathf.RoundToInt(f * 100) / 100f;
    }
    void V2SliderChange(float f)
    {
        if (isStart)
        {
            v2Slider.value = vrv2Slider.value;
            TiShiStop();
            return;
        }
        // Uses the same two-decimal rounding as the v1 pair.
        v2Slider.value = Mathf.RoundToInt(f * 100) / 100f;
        vrv2Slider.value = Mathf.RoundToInt(f * 100) / 100f;
    }
    void VRV2SliderChange(float f)
    {
        if (isStart)
        {
            vrv2Slider.value = v2Slider.value;
            TiShiStop();
            return;
        }
        vrv2Slider.value = Mathf.RoundToInt(f * 100) / 100f;
        v2Slider.value = Mathf.RoundToInt(f * 100) / 100f;
    }
}
