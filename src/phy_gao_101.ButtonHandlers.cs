using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public partial class phy_gao_101 : MonoBehaviour
{
    /// <summary>
    /// Each accepted call flips isStart. The first call starts a run and the next one resets the
    /// scene, so the button label and both branches below must stay paired.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickStartButton()
    {
        // While isKaiGuan is false the press only shows the KaiGuanTurnOnTiShi prompt and returns
        // before isStart is toggled, so nothing starts or resets.
        if (!isKaiGuan)
        {
            KaiGuanTurnOnTiShi();
            return;
        }

        isStart = !isStart;

        if (isStart)
        {
            // Starting enables the two box colliders and disables the MeshColliders on leftDown
            // and rightDown. The reset branch reverses exactly these four switches.
            leftBoxCollider.enabled = true;
            rightBoxCollider.enabled = true;
            leftDown.GetComponent<MeshCollider>().enabled = false;
            rightDown.GetComponent<MeshCollider>().enabled = false;

            startText.text = Lab3D.languagesDic["Reset"];
            vrstartText.text = Lab3D.languagesDic["Reset"];

            // Empties the result columns left from the previous run. The mass cells are not
            // cleared there; the loop below rewrites them.
            OnClickBiaoClearButton();

            // Rows 1 to 4 of panelBody child 3 alternate masses. Odd rows 1 and 3 get m1Slider and
            // even rows 2 and 4 get m2Slider, each with one decimal, e.g. 2 becomes "2.0".
            for (int i = 1; i < 5; i++)
            {
                if (i % 2 == 1)
                {
                    float ii = 0;
                    ii = m1Slider.value;
                    panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = ii.ToString("f1");
                }
                else
                {
                    float ii = 0;
                    ii = m2Slider.value;
                    panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = ii.ToString("f1");
                }
            }

            // Launches both bodies along +x at the slider speeds. A slider left at 0 leaves that
            // body at rest.
            leftRigid.velocity = Vector3.right * v1Slider.value;
            rightRigid.velocity = Vector3.right * v2Slider.value;

            // v1Late and v2Late are the after values that OnClickBiaoRecordButton tabulates. They
            // start each run at 0 and stay 0 unless changed elsewhere.
            v1Late = 0;
            v2Late = 0;

            // Stores the starting x of each body so that the reset branch can put it back there.
            leftPengZhuangForwardPosX = left.position.x;
            rightPengZhuangForwardPosX = right.position.x;

            // Each tag change on the two bodies is followed by Lab3D.UpdatePlayerAndPlayerControl,
            // here and again in the reset branch.
            left.gameObject.tag = "BianJie";
            right.gameObject.tag = "BianJie";
            Lab3D.UpdatePlayerAndPlayerControl();
            return;
        }

        leftBoxCollider.enabled = false;
        rightBoxCollider.enabled = false;
        leftDown.GetComponent<MeshCollider>().enabled = true;
        rightDown.GetComponent<MeshCollider>().enabled = true;

        startText.text = Lab3D.languagesDic["Start"];
        vrstartText.text = Lab3D.languagesDic["Start"];

        // Returns each body to its stored start x and keeps y and z. This must run before the
        // stored values are overwritten with -10 further down.
        left.position = new Vector3(leftPengZhuangForwardPosX, left.position.y, left.position.z);
        right.position = new Vector3(rightPengZhuangForwardPosX, right.position.y, right.position.z);

        // Restores the default label texts and hides all four labels until a new run.
        leftText1.text = string.Format("V1:");
        leftText2.text = string.Format("V1':");
        rightText1.text = string.Format("V1:");
        rightText2.text = string.Format("V2':");

        leftText1.gameObject.SetActive(false);
        leftText2.gameObject.SetActive(false);
        rightText1.gameObject.SetActive(false);
        rightText2.gameObject.SetActive(false);

        SetNumber(0f);

        rightRigid.velocity = Vector3.zero;
        leftRigid.velocity = Vector3.zero;

        left.gameObject.tag = "Untagged";
        right.gameObject.tag = "Untagged";
        Lab3D.UpdatePlayerAndPlayerControl();

        // All four stored x values become -10. The start branch overwrites only the two forward
        // ones.
        leftPengZhuangForwardPosX = -10;
        rightPengZhuangForwardPosX = -10;
        leftPengZhuangBackPosX = -10;
        rightPengZhuangBackPosX = -10;

        // Clears the collision and timing state. The next run then begins with nothing recorded,
        // and the check in OnClickBiaoRecordButton fails until new data arrives.
        isPengZhuang = false;

        leftNoRecordAfter = true;
        rightNoRecordAfter = true;
        leftNoRecordBefore = true;
        rightNoRecordBefore = true;

        isFirstCollision = true;

        isRecordT11 = false;
        isRecordT12 = false;
        isRecordT21 = false;
        isRecordT22 = false;

        t11 = 0;
        t12 = 0;
        t21 = 0;
        t22 = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickBiaoRecordButton()
    {
        // Only the left body launched. If leftTiePianNum equals rightTiePianNum, T11 and T22 are
        // required; otherwise T12 is required too. Any missing flag shows MissDataTiShi and leaves
        // the table untouched.
        if (v1Slider.value != 0 && v2Slider.value == 0)
        {
            if (leftTiePianNum == rightTiePianNum)
            {
                if (!isRecordT11 || !isRecordT22)
                {
                    MissDataTiShi();
                    return;
                }
            }
            else if (!isRecordT11 || !isRecordT12 || !isRecordT22)
            {
                MissDataTiShi();
                return;
            }
        }
        else if (v1Slider.value == 0 && v2Slider.value != 0)
        {
            // Mirror case with only the right body launched. It requires T12 and T21, plus T22
            // when leftTiePianNum and rightTiePianNum differ.
            if (leftTiePianNum == rightTiePianNum)
            {
                if (!isRecordT12 || !isRecordT21)
                {
                    MissDataTiShi();
                    return;
                }
            }
            else if (!isRecordT12 || !isRecordT21 || !isRecordT22)
            {
                MissDataTiShi();
                return;
            }
        }
        else
        {
            // Reached when both speeds are nonzero or both are zero. All four before and after
            // flags must be false and all four times recorded.
            if (leftNoRecordAfter || rightNoRecordAfter || leftNoRecordBefore || rightNoRecordBefore
                || !isRecordT11 || !isRecordT12 || !isRecordT21 || !isRecordT22)
            {
                MissDataTiShi();
                return;
            }
        }

        int i, j, k, l, m;
        for (i = 1; i < 5; i++)
        {
            if (i % 2 == 1)
            {
                float ii = 0;
                ii = m1Slider.value;
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = ii.ToString("f1");
            }
            else
            {
                float ii = 0;
                ii = m2Slider.value;
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = ii.ToString("f1");
            }
        }

        // Child 5 rows 1 to 4 hold v1, v2, v1Late and v2Late, each with two decimals.
        for (j = 1; j < 5; j++)
        {
            float jj = 0;
            if (j == 1)
            {
                jj = v1Slider.value;
            }
            else if (j == 2)
            {
                jj = v2Slider.value;
            }
            else if (j == 3)
            {
                jj = v1Late;
            }
            else
            {
                jj = v2Late;
            }
            panelBody.GetChild(5).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = jj.ToString("f2");
        }

        // Child 7 holds the sum of m·v before (row 1) and after (row 2) with three decimals. For
        // example, m1=2, v1=0.5, m2=1, v2=0 gives 1.000.
        for (k = 1; k < 3; k++)
        {
            float kk = 0;
            if (k == 1)
            {
                kk = m1Slider.value * v1Slider.value + m2Slider.value * v2Slider.value;
            }
            else
            {
                kk = m1Slider.value * v1Late + m2Slider.value * v2Late;
            }
            panelBody.GetChild(7).GetChild(k).GetChild(0).GetChild(1).GetComponent<Text>().text = kk.ToString("f3");
        }

        // Child 9 holds the sum of m·v² with no one-half factor. The same example gives 2·0.25 =
        // 0.500.
        for (l = 1; l < 3; l++)
        {
            float kk = 0;
            if (l == 1)
            {
                kk = m1Slider.value * v1Slider.value * v1Slider.value + m2Slider.value * v2Slider.value * v2Slider.value;
            }
            else
            {
                kk = m1Slider.value * v1Late * v1Late + m2Slider.value * v2Late * v2Late;
            }
            panelBody.GetChild(9).GetChild(l).GetChild(0).GetChild(1).GetComponent<Text>().text = kk.ToString("f3");
        }

        // Child 11 holds the sum of v/m. The same example gives 0.5/2 + 0/1 = 0.250.
        for (m = 1; m < 3; m++)
        {
            float kk = 0;
            if (m == 1)
            {
                kk = v1Slider.value / m1Slider.value + v2Slider.value / m2Slider.value;
            }
            else
            {
                kk = v1Late / m1Slider.value + v2Late / m2Slider.value;
            }
            panelBody.GetChild(11).GetChild(m).GetChild(0).GetChild(1).GetComponent<Text>().text = kk.ToString("f3");
        }
    }

    /// <summary>
    /// Blanks the value cells of the velocity block (child 5) and of child blocks 7, 9 and 11, the
    /// same cells OnClickBiaoRecordButton fills. The mass block (child 3) is left as it is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickBiaoClearButton()
    {
        int j, k, l, m;
        for (j = 1; j < 5; j++)
        {
            panelBody.GetChild(5).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        for (k = 1; k < 3; k++)
        {
            panelBody.GetChild(7).GetChild(k).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        for (l = 1; l < 3; l++)
        {
            panelBody.GetChild(9).GetChild(l).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        for (m = 1; m < 3; m++)
        {
            panelBody.GetChild(11).GetChild(m).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
    }
}
