/*
 * Drives a cart experiment in the physics step and keeps a timer's on/off state mirrored between a
 * desktop slider and a VR slider. While carASpeed is positive and the car is past z 0.08,
 * FixedUpdate pushes the rigidbody along -car.right. Past z 0.21, with isJiShiQiStart set, it
 * drops black dot copies at the jiShiQi position under dotTra. Dropping below 0.08 stops and
 * resets the car, detaches zhiDai and switches the scene to OnlyShowZhiDaiAndZhiChi; ShowYanShiQi
 * reverses that switch. Both slider handlers set isJiShiQiStart, which JiShiQiButtonChangePos then
 * shows through the button position, material colour and both sliders.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using vJiGl01UUJfXfNWas3;
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;

public partial class phy_gao_012 : MonoBehaviour
{
    IEnumerator SetJianTouSZero()
    {
        yield return null;
    }

    public void LateUpdate()
    {
        
    }

    public void FixedUpdate()
    {
        // Only positive values act, and the reset branch negates carASpeed, so after one reset the
        // car is left alone until a positive value is set again.
        if (carASpeed > 0)
        {
            if (car.localPosition.z >= 0.08f)
            {
                Rigidbody rigid = carRigid;
                // Adds speed times step each physics tick; with carASpeed 2 and fixedDeltaTime
                // 0.02 that is 0.04 per step along -car.right.
                rigid.velocity += -car.right.normalized * (carASpeed * Time.fixedDeltaTime);

                if (car.localPosition.z >= 0.21f && isJiShiQiStart)
                {
                    // Skips adding a dot when the last dot already sits at the spot it would use,
                    // so a stationary timer marker leaves one dot per position. The offset and z
                    // here must stay equal to those set on the new dot below.
                    if (dotTra.childCount > 0 && dotTra.GetChild(dotTra.childCount - 1).position == new Vector3(jiShiQi.transform.position.x, jiShiQi.transform.position.y + 0.0175f+0.0004f, 0.007150429f))
                    {
                        return;
                    }
                    Transform dotTra1 = Instantiate(blackDot);
                    // Activating the copy makes it visible even if blackDot itself is inactive.
                    dotTra1.gameObject.SetActive(true);
                    dotTra1.transform.position = new Vector3(jiShiQi.transform.position.x, jiShiQi.transform.position.y + 0.0175f+0.0004f, 0.007150429f);
                    // SetParent keeps world position by default, so the position just set survives
                    // reparenting.
                    dotTra1.transform.SetParent(dotTra);
                }
            }
            else if (car.localPosition.z < 0.08f)
            {
                carRigid.velocity = Vector3.zero;
                // Flipping the sign makes the outer check false from the next step on.
                carASpeed = -carASpeed;
                car.localPosition = carResetLocalPos;
                zhiDai.parent = null;
                zhiDai.rotation = Quaternion.Euler(0, 180, 0);
                zhiDai.position = new Vector3(-0.3f,0,0);
                zhiDai.GetComponent<BoxCollider>().enabled = true;
                // The delayed close runs only when the start slider reads exactly 1.
                if (startSlider.value==1)
                {
                    StartCoroutine(WaitShowCloseDaDian());
                }
                OnlyShowZhiDaiAndZhiChi();
            }
        }
    }

    IEnumerator WaitShowCloseDaDian()
    {
        yield return new WaitForSeconds(0.8f);
        // Adding the difference leaves localPosition equal to yanShiQiResetPos.
        yanShiQi.localPosition += yanShiQiResetPos - yanShiQi.localPosition;
        yield return new WaitForSeconds(0.5f);
        // Re-checks the state after 1.3 seconds in total, since the run may have been switched off
        // meanwhile.
        if (isJiShiQiStart && car.localPosition.z >= 0.21f)
        {
            zhiDai.localScale += zhiDaiResetLocalScale - zhiDai.localScale;
            StopCoroutine(WaitShowCloseDaDian());
            // Clearing this flag stops FixedUpdate from placing further dots.
            isJiShiQiStart = false;
            gameObject.GetComponent<JiShuiSoundPlay>().PlayJiShui();
        }
    }

    public void AandMChangeMassTiShi()
    {
        // Acts only in the mode where isAandF is false, and only once that table cell holds text.
        if (!isAandF && biao3.GetChild(1).GetChild(3).GetChild(1).GetChild(0).GetChild(1).GetComponent<Text>().text != "")
        {
            ChangeFTishi();
        }
    }

    public void AandFChangeMassTiShi()
    {
        if (isAandF && biao2.GetChild(1).GetChild(4).GetChild(1).GetChild(0).GetChild(1).GetComponent<Text>().text != "")
        {
            ChangeMassTishi();
        }
    }

    /// <summary>
    /// Shows gangChi and hides all the parts that ShowYanShiQi turns on.
    /// </summary>
    void OnlyShowZhiDaiAndZhiChi()
    {
        gangChi.gameObject.SetActive(true);
        Lab3D.UpdatePlayerAndPlayerControl();
        yanShiQi.gameObject.SetActive(false);
        chaZuo.gameObject.SetActive(false);
        lineTra.gameObject.SetActive(false);
        blackLine.gameObject.SetActive(false);
        leftDir.gameObject.SetActive(false);
        gouMa20.gameObject.SetActive(false);
        gouMa21.gameObject.SetActive(false);
        gouMa22.gameObject.SetActive(false);
        gouMa23.gameObject.SetActive(false);
        gouMa24.gameObject.SetActive(false);
        gouMa25.gameObject.SetActive(false);
        text2g.gameObject.SetActive(false);
        gouMa501.gameObject.SetActive(false);
        gouMa502.gameObject.SetActive(false);
        gouMa503.gameObject.SetActive(false);
        gouMa504.gameObject.SetActive(false);
        gouMa505.gameObject.SetActive(false);
        gouMa506.gameObject.SetActive(false);
    }

    private void ShowYanShiQi()
    {
        // zhiDai rides on the car again at unit scale, and gangChi goes back to its reset pose
        // while hidden.
        zhiDai.SetParent(car);
        zhiDai.localScale = Vector3.one;
        gangChi.gameObject.SetActive(false);
        gangChi.localScale = gangchiResetLocalScale;
        gangChi.position = gangchiResetPos;
        gangChi.rotation = Quaternion.Euler(0, 180, 0);
        yanShiQi.gameObject.SetActive(true);
        chaZuo.gameObject.SetActive(true);
        lineTra.gameObject.SetActive(true);
        // Both spline meshes are refreshed after their objects are activated.
        lineTra.GetChild(1).GetComponent<SplinePathMeshBuilder>().Refresh();
        blackLine.gameObject.SetActive(true);
        blackLine.GetComponent<SplinePathMeshBuilder>().Refresh();
        leftDir.gameObject.SetActive(true);
        gouMa20.gameObject.SetActive(true);
        gouMa21.gameObject.SetActive(true);
        gouMa22.gameObject.SetActive(true);
        gouMa23.gameObject.SetActive(true);
        gouMa24.gameObject.SetActive(true);
        gouMa25.gameObject.SetActive(true);
        text2g.gameObject.SetActive(true);
        gouMa501.gameObject.SetActive(true);
        gouMa502.gameObject.SetActive(true);
        gouMa503.gameObject.SetActive(true);
        gouMa504.gameObject.SetActive(true);
        gouMa505.gameObject.SetActive(true);
        gouMa506.gameObject.SetActive(true);
    }

    /// <summary>
    /// index is 1-based among red dots only. With red flags [false, true, false, true], index 2
    /// returns 3. Zero, a negative index or more than the red count returns -1.
    /// </summary>
    public int GetDotTraChild(int index)
    {
        int j = 0;
        for (int i = 0; i < dotTra.childCount; i++)
        {
            if (dotTra.GetChild(i).GetComponent<phy_gao_012_Dot>().isRed)
            {
                j++;
                if (j==index)
                {
                    return i;
                }
            }
        }

        return -1;
    }

    private void JiShiQiButtonChangePos()
    {
        if (isJiShiQiStart)
        {
            jiShiQiButton.localPosition = new Vector3(-0.107f,jiShiQiButton.localPosition.y, jiShiQiButton.localPosition.z);
            // The same colour property is set to red when the timer runs and to black when it
            // stops.
            lightMat.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(35958), new Color(1, 0, 0));
            startSlider.value = 1;
            vrstartSlider.value = 1;
        }
        else
        {
            jiShiQiButton.localPosition = new Vector3(-0.0825f, jiShiQiButton.localPosition.y, jiShiQiButton.localPosition.z);
            lightMat.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(35958), new Color(0,0,0));
            startSlider.value = 0;
            vrstartSlider.value = 0;
        }
    }

    public void HandPushCarAnim()
    {
        // Each frame covers deltaTime×4 of the remaining gap, so about 8% at 0.02 s. The hand only
        // nears the target, which is why it finishes once x is within 0.001.
        hand.position = Vector3.Lerp(hand.position, handDestPostion, Time.deltaTime * 4);
        if (Mathf.Abs(handDestPostion.x - hand.position.x) < 0.001f)
        {
            isClickHand = false;
            hand.gameObject.SetActive(false);
            hand.position = handResetPostion;
        }
    }

    public void OnChangeValueJiShiQi()
    {
        // Without balance, or while deskLine is shown, the timer is forced off and both sliders
        // are set to zero.
        if (!isBalance || deskLine.gameObject.activeSelf)
        {
            isJiShiQiStart = false;
            JiShiQiButtonChangePos();
            startSlider.value = 0;
            vrstartSlider.value = 0;
            return;
        }

        // Only 0 or 1 change anything; any other value leaves the VR slider and the flag as they
        // were.
        if (startSlider.value == 1)
        {
            vrstartSlider.value = 1;
        }
        else if (startSlider.value == 0)
        {
            vrstartSlider.value = 0;
        }

        if (startSlider.value == 0)
        {
            isJiShiQiStart = false;
        }
        else if (startSlider.value == 1)
        {
            isJiShiQiStart = true;
        }
        JiShiQiButtonChangePos();
    }

    public void OnChangeValueJiShiQiVR(float f)
    {
        if (!isBalance || deskLine.gameObject.activeSelf)
        {
            isJiShiQiStart = false;
            JiShiQiButtonChangePos();
            startSlider.value = 0;
            vrstartSlider.value = 0;
            return;
        }

        // Same as the desktop handler, with the VR slider as the source of the value.
        if (vrstartSlider.value == 1)
        {
            startSlider.value = 1;
        }
        else if (vrstartSlider.value == 0)
        {
            startSlider.value = 0;
        }

        if (vrstartSlider.value == 0)
        {
            isJiShiQiStart = false;
        }
        else if (vrstartSlider.value == 1)
        {
            isJiShiQiStart = true;
        }
        JiShiQiButtonChangePos();
    }
}
