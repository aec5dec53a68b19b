/*
 * Keeps four pairs of sliders in step, one pair for each mass and each speed, where each pair has
 * a plain slider and a "vr" slider. While isStart is true, a moved slider is set back to its
 * partner's value and TiShiStop is called, so the values stay fixed once the run has started.
 * Otherwise the mass handlers write the label texts, refresh the table under panelBody child 3 and
 * set the matching Rigidbody mass. The speed handlers round to two decimals and copy the value to
 * both sliders of the pair.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_100 : MonoBehaviour
{
    void VRM1SliderChange(float f)
    {
        // Setting Slider.value raises onValueChanged only when the value actually differs, so
        // copying the partner's value back to an unchanged slider does nothing further.
        if (isStart)
        {
            vrm1Slider.value = m1Slider.value;
            TiShiStop();
        }
        else
        {
            vrm1Text.text = $"质量：{ f }Kg";
            leftMNum.text = $"质量：{ f }Kg";

            // Children 1 to 4 of panelBody child 3 alternate: odd indices show m1Slider's value
            // and even ones show m2Slider's, each with one decimal, so a mass of 2 shows as "2.0".
            for (int i = 1; i < 5; i++)
            {
                if (i % 2 == 1)
                {
                    panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("0.0");
                }
                else
                {
                    panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("0.0");
                }
            }

            // The mass goes onto leftRigid, then m1Slider is given the same value so both sliders
            // of the pair match.
            leftRigid.mass = f;
            m1Slider.value = f;
        }
    }
    void M2SliderChange(float f)
    {
        if (isStart)
        {
            m2Slider.value = vrm2Slider.value;
            TiShiStop();
        }
        else
        {
            m2Text.text = $"质量：{ f }Kg";
            rightMNum.text = $"质量：{ f }Kg";

            for (int i = 1; i < 5; i++)
            {
                if (i % 2 == 1)
                {
                    panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("0.0");
                }
                else
                {
                    panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("0.0");
                }
            }

            // The right body's mass follows whichever of the two m2 sliders moved.
            rightRigid.mass = f;
            vrm2Slider.value = f;
        }
    }
    void VRM2SliderChange(float f)
    {
        if (isStart)
        {
            vrm2Slider.value = m2Slider.value;
            TiShiStop();
        }
        else
        {
            vrm2Text.text = $"质量：{ f }Kg";
            rightMNum.text = $"质量：{ f }Kg";

            for (int i = 1; i < 5; i++)
            {
                if (i % 2 == 1)
                {
                    panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("0.0");
                }
                else
                {
                    panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("0.0");
                }
            }

            rightRigid.mass = f;
            m2Slider.value = f;
        }
    }
    void V1SliderChange(float f)
    {
        if (isStart)
        {
            v1Slider.value = vrv1Slider.value;
            TiShiStop();
        }
        else
        {
            // Rounds to hundredths: f = 1.237 gives RoundToInt(123.7) = 124, so both sliders get
            // 1.24.
            v1Slider.value = Mathf.RoundToInt(f * 100) / 100f;
            vrv1Slider.value = Mathf.RoundToInt(f * 100) / 100f;
        }
    }
    void VRV1SliderChange(float f)
    {
        if (isStart)
        {
            vrv1Slider.value = v1Slider.value;
            TiShiStop();
        }
        else
        {
            // Uses the same two-decimal rounding as V1SliderChange and applies it to both sliders
            // of this pair.
            vrv1Slider.value = Mathf.RoundToInt(f * 100) / 100f;
            v1Slider.value = Mathf.RoundToInt(f * 100) / 100f;
        }
    }
    void V2SliderChange(float f)
    {
        if (isStart)
        {
            v2Slider.value = vrv2Slider.value;
            TiShiStop();
        }
        else
        {
            v2Slider.value = Mathf.RoundToInt(f * 100) / 100f;
            vrv2Slider.value = Mathf.RoundToInt(f * 100) / 100f;
        }
    }
    void VRV2SliderChange(float f)
    {
        if (isStart)
        {
            vrv2Slider.value = v2Slider.value;
            TiShiStop();
        }
        else
        {
            vrv2Slider.value = Mathf.RoundToInt(f * 100) / 100f;
            v2Slider.value = Mathf.RoundToInt(f * 100) / 100f;
        }
    }
}
