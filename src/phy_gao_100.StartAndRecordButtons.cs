/*
 * Drives a two-body collision demo and its results table. OnClickStartButton toggles between a
 * running state and a reset state. Running launches both bodies along +x at the slider speeds.
 * Reset puts them back at their saved start x and clears every text, timing value and record flag.
 * OnClickBiaoRecordButton reads those flags and the after-collision speeds v1Late and v2Late to
 * decide whether enough data exists. If it does, it fills rows 3, 5, 7, 9 and 11 under panelBody
 * from the sliders and those speeds.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_100: MonoBehaviour
{

    //开始动画按钮函数
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnClickStartButton()
    {
        // If isKaiGuan is false, the prompt is shown and the method returns before isStart flips,
        // so nothing starts or resets.
        if (isKaiGuan == false)
        {
            KaiGuanTurnOnTiShi();
            return;
        }
        //开关按钮切换
        isStart = !isStart;
        // While running, the button label reads "clear", so the next press takes the else branch
        // and resets the scene.
        if (isStart)
        {
            // The box colliders and the MeshColliders on leftDown and rightDown are swapped as a
            // pair; the reset branch reverses this swap.
            leftBoxCollider.enabled = true;
            rightBoxCollider.enabled = true;
            leftDown.GetComponent<MeshCollider>().enabled = false;
            rightDown.GetComponent<MeshCollider>().enabled = false;
            //开始文字切换
            startText.text = Lab3D.languagesDic["clear"];
            vrstartText.text = Lab3D.languagesDic["clear"];
            OnClickBiaoClearButton();
            // Rows 1 to 4 of table section 3 alternate masses: rows 1 and 3 get m1, rows 2 and 4
            // get m2, each with one decimal.
            for (int num1 = 1; num1 < 5; num1++)
            {
                if (num1 % 2 == 1)
                {
                    panelBody.GetChild(3).GetChild(num1).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("0.0");
                }
                else
                {
                    panelBody.GetChild(3).GetChild(num1).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("0.0");
                }
            }
            // Launch speeds come straight from the sliders along world +x; for example, v1 = 0.5
            // gives leftRigid a velocity of (0.5, 0, 0).
            leftRigid.velocity = Vector3.right * v1Slider.value;
            rightRigid.velocity = Vector3.right * v2Slider.value;
            // Clearing these stops a previous run's speeds from reaching the table; the record
            // button's both-moving case also compares them with zero.
            v1Late = 0;
            v2Late = 0;
            // The start x of each body is saved here so that the reset branch can move it back.
            leftPengZhuangForwardPosX = left.position.x;
            rightPengZhuangForwardPosX = right.position.x;
            // Tags are changed for the run and set back to "Player" on reset, with
            // UpdatePlayerAndPlayerControl called after each change.
            left.gameObject.tag = "fasatisdas";
            right.gameObject.tag = "fasatisdas";
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else
        {
            leftBoxCollider.enabled = false;
            rightBoxCollider.enabled = false;
            leftDown.GetComponent<MeshCollider>().enabled = true;
            rightDown.GetComponent<MeshCollider>().enabled = true;
            //开始文字切换
            startText.text = Lab3D.languagesDic["start"];
            vrstartText.text = Lab3D.languagesDic["start"];
            // Only x is restored; the current y and z are kept.
            left.position = new Vector3(leftPengZhuangForwardPosX, left.position.y, left.position.z);
            right.position = new Vector3(rightPengZhuangForwardPosX, right.position.y, right.position.z);
            //文字隐藏并且清除
            leftText1.text = string.Format("{0}km/s", 0);
            leftText2.text = string.Format("{0}km/s", 0);
            rightText1.text = string.Format("{0}km/s", 0);
            rightText2.text = string.Format("{0}kg*m/s", 0);
            leftText1.gameObject.SetActive(false);
            leftText2.gameObject.SetActive(false);
            rightText1.gameObject.SetActive(false);
            rightText2.gameObject.SetActive(false);
            SetNumber(0);
            rightRigid.velocity = Vector3.zero;
            leftRigid.velocity = Vector3.zero;
            left.gameObject.tag = "Player";
            right.gameObject.tag = "Player";
            Lab3D.UpdatePlayerAndPlayerControl();
            // All four collision positions are reset to the same value, -10.
            leftPengZhuangForwardPosX = -10;
            rightPengZhuangForwardPosX = -10;
            leftPengZhuangBackPosX = -10;
            rightPengZhuangBackPosX = -10;
            // These lines put the record state back to "nothing recorded, first collision
            // pending", which is the state the record button's checks start from.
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
    }


    //显示记录数据按钮函数
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnClickBiaoRecordButton()
    {
        // b is set only when both bodies move and exactly one after-speed is still zero; it lets
        // the table fill without the full flag check.
        bool b = false;
        bool leftMove = v1Slider.value != 0;
        bool rightMove = v2Slider.value != 0;
        // Left body only: T11 and T22 are always needed. With equal tiePian counts, T12 is needed
        // only when the material's bounciness is not 1. With unequal counts, all three are needed.
        if (leftMove && !rightMove)
        {
            if (leftTiePianNum == rightTiePianNum)
            {
                if (!isRecordT11 || !isRecordT22 || (huanPhysicMaterial.bounciness != 1 && !isRecordT12))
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
        else if (!leftMove && rightMove)
        {
            // Mirror of the left-only case: T12 and T21 are always needed. T22 is conditional on
            // bounciness when the tiePian counts match.
            if (leftTiePianNum == rightTiePianNum)
            {
                if (!isRecordT12 || !isRecordT21 || (huanPhysicMaterial.bounciness != 1 && !isRecordT22))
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
            // Example: v1Late = 0.3 and v2Late = 0 gives false != true, which is true, so b is set
            // and the flag check below is skipped.
            if (leftMove && rightMove && (v1Late == 0) != (v2Late == 0))
            {
                b = true;
            }
            else if (leftNoRecordAfter || rightNoRecordAfter || leftNoRecordBefore || rightNoRecordBefore
                     || !isRecordT11 || !isRecordT12 || !isRecordT21 || !isRecordT22)
            {
                MissDataTiShi();
                return;
            }
        }

        bool noRecord = leftNoRecordAfter || rightNoRecordAfter || leftNoRecordBefore || rightNoRecordBefore;
        if (noRecord && leftMove == rightMove && !b)
        {
            return;
        }

        for (int num1 = 1; num1 < 5; num1++)
        {
            if (num1 % 2 == 1)
            {
                panelBody.GetChild(3).GetChild(num1).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("0.0");
            }
            else
            {
                panelBody.GetChild(3).GetChild(num1).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("0.0");
            }
        }

        //v1Slider和v2Slider输入栏显示与输出栏的显示
        for (int num2 = 1; num2 < 5; num2++)
        {
            // Section 5 holds speeds to two decimals: cell 1 is v1 before, cell 2 is v2 before,
            // cell 3 is v1Late, cell 4 is v2Late.
            if (num2 == 1)
            {
                panelBody.GetChild(5).GetChild(num2).GetChild(0).GetChild(1).GetComponent<Text>().text = v1Slider.value.ToString("0.00");
            }
            else if (num2 == 2)
            {
                panelBody.GetChild(5).GetChild(num2).GetChild(0).GetChild(1).GetComponent<Text>().text = v2Slider.value.ToString("0.00");
            }
            else if (num2 == 3)
            {
                panelBody.GetChild(5).GetChild(num2).GetChild(0).GetChild(1).GetComponent<Text>().text = v1Late.ToString("0.00");
            }
            else
            {
                panelBody.GetChild(5).GetChild(num2).GetChild(0).GetChild(1).GetComponent<Text>().text = v2Late.ToString("0.00");
            }
        }

        for (int num3 = 1; num3 < 3; num3++)
        {
            if (num3 == 1)
            {
                // Section 7 holds the total m·v, before and after. For example, m1 = 2, v1 = 1, m2
                // = 1, v2 = 0 gives 2.00.
                panelBody.GetChild(7).GetChild(num3).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Slider.value + m2Slider.value * v2Slider.value).ToString("0.00");
            }
            else
            {
                panelBody.GetChild(7).GetChild(num3).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Late + m2Slider.value * v2Late).ToString("0.00");
            }
        }

        for (int num4 = 1; num4 < 3; num4++)
        {
            if (num4 == 1)
            {
                // Section 9 holds the sum of m times v squared. With the same example, 2·1·1 +
                // 1·0·0 gives 2.00.
                panelBody.GetChild(9).GetChild(num4).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Slider.value * v1Slider.value
                                                                                                         + m2Slider.value * v2Slider.value * v2Slider.value).ToString("0.00");
            }
            else
            {
                panelBody.GetChild(9).GetChild(num4).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Late * v1Late
                                                                                                         + m2Slider.value * v2Late * v2Late).ToString("0.00");
            }
        }

        for (int num5 = 1; num5 < 3; num5++)
        {
            if (num5 == 1)
            {
                // Section 11 holds the sum of v divided by m. With v1 = 1, m1 = 2, v2 = 0, this
                // gives 0.50.
                panelBody.GetChild(11).GetChild(num5).GetChild(0).GetChild(1).GetComponent<Text>().text =
                (v1Slider.value / m1Slider.value + v2Slider.value / m2Slider.value).ToString("0.00");
            }
            else
            {
                panelBody.GetChild(11).GetChild(num5).GetChild(0).GetChild(1).GetComponent<Text>().text =
                (v1Late / m1Slider.value + v2Late / m2Slider.value).ToString("0.00");
            }
        }
    }
}
