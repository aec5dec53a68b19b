/*
 * Runs one interactive measuring exercise in a Unity scene and walks the user through its steps
 * with localized prompts. Start sets up the scene camera and values, caches the TCControler
 * components on Object002 and its parent, and shows the first step. On a middle-mouse release,
 * Update recomputes the min/max drag limits of those controllers from the sphere, pipe and cup
 * positions and from the shared Instance046.instance values, then picks the next step prompt. Each
 * frame, Move turns the drag delta of Object002 into rotation of Cylinder002 or a shift of
 * JinShuGuan2. The End_* input handlers check six parameter fields against reference values chosen
 * by Instance046.instance.YBKC_YBC_Length, count correct answers in Right_Index, and call
 * CheckRight, which places the next object once the count reaches 6.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_gao_046 : MonoBehaviour
{
    /// <summary>
    /// Move reacts to drags only while this is true. Start clears it, and no shown method sets it
    /// again.
    /// </summary>
    public bool IsMove;
    public GameObject Cylinder002;
    public GameObject Object002;
    public GameObject Cylinder001;
    public GameObject JinShuGuan;
    public GameObject JinShuGuan1;
    public GameObject JinShuGuan2;
    public GameObject LiangTong01;
    public GameObject LiangTong1;
    public Cylinder001Ctrl cylinder001ctrl;
    /// <summary>
    /// Update reads IsVertical from ybkcSelect. Update and CheckRight write snapshots of
    /// Object002's local position and its parent's world position into it.
    /// </summary>
    public YbkcSelect ybkcSelect;
    public InputField Input_ZC_LiangCheng;
    public InputField Input_ZC_JingDu;
    public InputField Input_YBC_TotalLength;
    public InputField Input_YBC_TotalGridCount;
    public InputField Input_YBC_DivisionValue;
    public InputField Input_YBC_JingDu;
    /// <summary>
    /// Counts parameter fields answered correctly. Each End_* handler adds one per accepted field
    /// and locks that field, so the count can reach 6 only once all six are accepted.
    /// AutoWrite_CanShu forces it to 6. CheckRight acts only at exactly 6.
    /// </summary>
    public float Right_Index;
    public float Min;

    /// <summary>
    /// Distance between SphereLeft and SphereRight. It is refreshed only in the Update branch where
    /// JinShuGuan1 is inactive. The JinShuGuan1-active branch reuses the last stored value, which
    /// stays 0 until that refresh has run once.
    /// </summary>
    float SphereDis;
    public Transform SphereLeft, SphereRight;
    public Button Btn;
    public RawImage Rawimage, RawimageVR;

    public bool IsAllowJSG2;
    public bool IsAllowDown;
    /// <summary>
    /// Set in Update when both spheres sit outside the band around JinShuGuan1. Update branches
    /// that then refresh a TCControler clear it, so each such refresh runs once per set.
    /// </summary>
    public bool IsChange;
    /// <summary>
    /// While true, Update skips all middle-click handling, and IFWrongReturn holds off clearing the
    /// rejected field.
    /// </summary>
    public bool IsClickText;
    public float DownValue;
    /// <summary>
    /// DownPosition holds Object002's local position from the previous Move frame, so subtracting
    /// it gives a per-frame drag delta. The other three vectors are filled only by RecordPos.
    /// </summary>
    public Vector3 DownPosition, Obj002_Pos, Cyl002_Pos, Cyl001_Pos;
    /// <summary>
    /// Object002TC and Object002ParentTC clamp Object002 and its parent between their min and max
    /// vectors. Update rewrites those bounds and calls Refresh. Both are fetched in Start, so
    /// Update depends on Start having run.
    /// </summary>
    public TCControler Object002TC;
    public TCControler Object002ParentTC;

    /// <summary>
    /// IsFirstFrameDown gates the step-choosing block in Update. That block clears it on entry, so
    /// it runs at most once per time the flag is set.
    /// </summary>
    bool IsFirstFrameUp, IsFirstFrameDown;

    //pc
    public Text restartText, vrrestartText;
    public Text showBtnTx, vrshowBtnTx;
    public Text fenbu1Text, vrfenbu1Text, fenbu2Text, vrfenbu2Text, fenbu3Text, vrfenbu3Text;

    //biao1
    public Text biao1Title, biao1L1Tx, biao1L2Tx, biao1M1Tx, biao1M2Tx, biao1M3Tx, biaoR1Tx, biaoR2Tx, biaoR3Tx, biao1BtnTx;
    //biao2
    public Text biao2Title, biao2L1Tx, biao2L2Tx, biao2L3Tx, biao2L31Tx, biao2L32Tx, biao2L33Tx, biao2L34Tx, biao2L4Tx, biao2L41Tx, biao2L42Tx, biao2L43Tx, biao2L44Tx, biao2BtnTx;
    //biao3
    public Text biao3Title, biao3L1Tx, biao3L2Tx, biao3L3Tx, biao3L31Tx, biao3L32Tx, biao3L33Tx, biao3L34Tx, biao3L4Tx, biao3L41Tx, biao3L42Tx, biao3L43Tx, biao3L44Tx, biao3BtnTx;
    //biao4
    public Text biao4Title, biao4L1Tx, biao4L2Tx, biao4L3Tx, biao4L31Tx, biao4L32Tx, biao4L33Tx, biao4L34Tx, biao4L4Tx, biao4L41Tx, biao4L42Tx, biao4L43Tx, biao4L44Tx, biao4BtnTx;

    //grid
    public Text jingDu2Tx, jingDu5Tx, jingDu10Tx;
    public Transform fenBu, vrfenBu;
    public TextMesh gunLunTx;

    /// <summary>
    /// Writes the restart and show-button captions into both the PC and the VR text copies, looking
    /// each caption up in Lab3D.languagesDic by its key.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["重开"];
        vrrestartText.text = Lab3D.languagesDic["重开"];
        showBtnTx.text = Lab3D.languagesDic["布周醒目"];
        vrshowBtnTx.text = Lab3D.languagesDic["布周醒目"];
    }

    /// <summary>
    /// Order matters here: captions first, then camera and scene registration, then the TCControler
    /// lookups that Update needs, then a reset of counters and flags, and last the first step
    /// prompt.
    /// </summary>
    void Start()
    {
        ChangeLanguage();

        Lab3D.labScene.iniTCamrea(GameObject.Find("TCamrea").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_gao_046";
        Lab3D.currentSceneTitleName = "双折表面几何测量与CAD赋能";
        Lab3D.titleNamePY = "Shuangzhebiaomianjihecelianguoyugong";
        Lab3D.currentSceneNotesName = "公开课";
        // The same channel value is used three times, so the background is a neutral gray of about
        // 0.31 per channel.
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255, 80f / 255, 80f / 255, 1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0943f, 0.28f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.0943f, 0.39f, -0.9f);

        // Object002ParentTC comes from the parent transform, so Object002 must have a parent that
        // carries a TCControler.
        Object002TC = Object002.GetComponent<TCControler>();
        Object002ParentTC = Object002.transform.parent.GetComponent<TCControler>();
        _ = Object002.transform.localPosition;
        _ = Cylinder002.transform.parent.localPosition;
        _ = Cylinder001.transform.localPosition;
        // These values are reset so the parameter count and movement gates start from zero even if
        // the Inspector held other values.
        Right_Index = 0;
        Min = 0;
        IsAllowJSG2 = false;
        IsAllowDown = true;
        IsMove = false;

        BuZhouYi();
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// All limit and step logic runs only on the frame the middle mouse button (button 2) is
    /// released. Move runs on every frame, after that logic.
    /// </summary>
    private void Update()
    {
        if (Input.GetMouseButtonUp(2))
        {
            if (IsClickText)
                return;

            // JinShuGuan2 gates the recomputation. When it is inactive, the parent controller is
            // only refreshed, at the bottom of this block.
            if (JinShuGuan2.activeSelf)
            {
                Object002ParentTC.Refresh();
                // A local x of at least 0.95 on Object002 selects the first set of parent limits.
                // Smaller values lock the parent to a narrow strip beside LiangTong1.
                if (Object002.transform.localPosition.x >= 0.95f)
                {
                    if (JinShuGuan1.activeSelf)
                    {
							if (ybkcSelect.IsVertical)
                        {
                            if (Instance046.instance.Index < 3)
                            {
                                if (IsChange)
                                {
                                    Object002ParentTC.Refresh();
                                    IsChange = false;
                                }
                            }
                        }

                        // When the parent is more than 0.01 to the right of LiangTong1, the left
                        // limit is pinned 0.046 past the cup, and y keeps its old minimum. For
                        // example, with LiangTong1 at x 0.6, min.x becomes 0.646.
                        if (Object002.transform.parent.position.x > LiangTong1.transform.position.x + 0.01f)
                        {
                            Object002ParentTC.min = new Vector3(LiangTong1.transform.position.x + 0.046f, Object002ParentTC.min.y, 0);
                            Object002ParentTC.max = new Vector3(1, 1, 0);
                        }
                        else
                        {
                            Object002ParentTC.min = new Vector3(-1, Object002ParentTC.min.y, 0);
                            Object002ParentTC.max = new Vector3(1, 1, 0);
                            if (IsChange)
                            {
                                Object002ParentTC.Refresh();
                                IsChange = false;
                            }
                        }
                    }
                    else
                    {
                        if (IsChange)
                        {
                            IsChange = false;
                        }
                    }

                }
                else
                {
                    if (LiangTong1.activeSelf)
                    {
                        // LiangTong1's min.y and max.y get the same value, 0.106 + (LiangTongIndex
                        // − 3) × 0.008, so it can only slide sideways. With LiangTongIndex 1 that
                        // height is 0.090. Its left limit follows the parent x plus 0.046.
                        if (IsChange)
                        {
                            ((LiangTong1.transform).GetComponent<TCControler>()).min = new Vector3(Object002.transform.parent.position.x + 0.046f, 0.106f + (Instance046.instance.LiangTongIndex - 3) * 0.008f, 0);
                            ((LiangTong1.transform).GetComponent<TCControler>()).max = new Vector3(1, 0.106f + (Instance046.instance.LiangTongIndex - 3) * 0.008f, 0);
                            ((LiangTong1.transform).GetComponent<TCControler>()).Refresh();
                        }
                    }


                    if (Object002.transform.parent.position.x > LiangTong1.transform.position.x + 0.01f)
                    {
                        // This allows a 0.012-wide x window around LiangTong1, from x − 0.003 to x
                        // + 0.009. The y floor is raised with the cup index by 0.0171 per step, so
                        // LiangTongIndex 4 gives 0.5711.
                        Object002ParentTC.min = new Vector3(LiangTong1.transform.position.x - 0.003f, 0.554f + (Instance046.instance.LiangTongIndex - 3) * 0.0171f, 0);
                        Object002ParentTC.max = new Vector3(LiangTong1.transform.position.x + 0.009f, 1, 0);
                    }
                    else
                    {
                        Object002ParentTC.max = new Vector3(LiangTong1.transform.position.x + 0.009f, 1, 0);
                    }

                }




                if (JinShuGuan1.activeSelf)
                {
                    // Tests whether SphereLeft is low enough and inside the pipe's x band, both of
                    // which scale with JSG_Scale. With JSG_Scale 4, y must be below 0.041567 and x
                    // within ±0.02 of JinShuGuan1.
                    if (((SphereLeft).transform.position.y < (0.0015670000575482845f + (Instance046.instance.JSG_Scale) * 0.01f)) && (((SphereLeft).transform.position.x > (JinShuGuan1.transform.position.x + (-0.005f * Instance046.instance.JSG_Scale)) && ((SphereLeft).transform.position.x < (JinShuGuan1.transform.position.x + (0.005f * Instance046.instance.JSG_Scale))))))
                    {
                        if (Instance046.instance.Index < 3)
                        {

							
                            // If the YBKC_canshu panel is open, this release only closes it. The
                            // parent refresh happens only when the inner-diameter table is also
                            // showing.
                            if (Instance046.instance.YBKC_canshu.activeSelf)
                            {
                                Instance046.instance.YBKC_canshu.gameObject.SetActive(false);
                                if (IsChange)
                                {
                                    if (Instance046.instance.Data_Table_NeiJing.activeSelf)
                                    {
                                        Object002ParentTC.Refresh();
                                        IsChange = false;
                                    }
                                }


                            }
                            else
                            {
                                // With the panel closed, the prompt moves to BuZhouSi_2 and the
                                // parent's right limit is opened to 1. These min/max values are
                                // overwritten a few lines below.
                                BuZhouSi_2();
                                if (Object002.transform.parent.position.x > LiangTong1.transform.position.x + 0.01f)
                                {
                                    Object002ParentTC.min = new Vector3(LiangTong1.transform.position.x + 0.046f, Object002ParentTC.min.y, 0);
                                }

                                Object002ParentTC.max = new Vector3(1, 1, 0);

                            }
                        }
                        else
                        {
                            // Before the parameters are complete, the parent controller is
                            // refreshed. Once all six are accepted, Object002's own controller is
                            // refreshed instead.
                            if (Right_Index != 6)
                            {
                                if (IsChange)
                                {
                                    Object002ParentTC.Refresh();
                                    IsChange = false;
                                }
                            }
                            else
                            {
                                if (IsChange)
                                {
                                    Object002TC.Refresh();
                                    IsChange = false;
                                }

                            }

                        }

                    }


                    // This always runs while JinShuGuan1 is active, so it overrides any limits set
                    // above. With JinShuGuan1 at x 0.725, SphereDis 0.05 and JSG_Scale 5, min.x =
                    // 0.725 − 0.05 + 0.0895 + 0.0099 ≈ 0.7744. The floor is y 0.097.
                    Object002ParentTC.min = new Vector3(JinShuGuan1.transform.position.x - SphereDis + 0.08950812f + 0.004947805f * (Instance046.instance.JSG_Scale - 3), 0.097f, 0);



                    // The right limit shrinks as JSG_Scale grows. With x 0.725 and JSG_Scale 5 it
                    // is 0.725 + 0.045249 + 0.004948 ≈ 0.7752, just above the min from the line
                    // above.
                    Object002ParentTC.max = new Vector3(JinShuGuan1.transform.position.x + 0.045249276f + 0.004947805f * (6 - Instance046.instance.JSG_Scale), 1, 0);

                }
                else
                {
                    // Object002's own limits are pinned to y −0.37, so it moves only along x. The
                    // left limit is 0.187 − 0.26864 × (JSG_Scale − 3): 0.187 at scale 3, about
                    // −0.3503 at scale 5.
                    Object002TC.min = new Vector3(0.187f - 0.26864f * (Instance046.instance.JSG_Scale - 3), -0.37f, 0);
                    // The right limit scales the gap between SphereLeft and JinShuGuan1 by 33 and
                    // shifts it by 0.16283756 per step that JSG_Scale is below 6. With the two at
                    // the same x and JSG_Scale 6, it is −0.0284287.
                    Object002TC.max = new Vector3((((SphereLeft).transform.position.x - JinShuGuan1.transform.position.x)) * (33) - 0.0284287f + 0.16283756f * (6 - Instance046.instance.JSG_Scale), -0.37f, 0);

                    // SphereDis is refreshed here, before the parent min on the next line uses it.
                    // The active-pipe branch above then inherits this value.
                    SphereDis = Vector3.Distance((SphereLeft).position, (SphereRight).position);

                    Object002ParentTC.min = new Vector3(JinShuGuan1.transform.position.x - SphereDis + 0.08950812f + 0.004947805f * (Instance046.instance.JSG_Scale - 3), 0.097f, 0);



                    // This is the same parent formula as the active-pipe branch, with a right
                    // offset of 0.045444984.
                    Object002ParentTC.max = new Vector3(JinShuGuan1.transform.position.x + 0.045444984f + 0.004947805f * (6 - Instance046.instance.JSG_Scale), 1, 0);

                }

            }
            else
            {
                Object002ParentTC.Refresh();
            }

            // The step choice runs only when Lab3D.mouseState is 0 and the first-down flag is set.
            if (Lab3D.mouseState == 0)
            {
                if (IsFirstFrameDown)
                {
                    IsFirstFrameDown = false;
                    // Enters when either sphere lies outside the ±0.005 × JSG_Scale band around
                    // JinShuGuan1.
                    if (((SphereLeft).transform.position.x <= (JinShuGuan1.transform.position.x + (-0.005f * Instance046.instance.JSG_Scale))) || ((SphereRight).transform.position.x >= (JinShuGuan1.transform.position.x + (0.005f * Instance046.instance.JSG_Scale))))
                    {
                        // A 0.0003 tolerance widens the check. When both spheres clear the band on
                        // their own sides, only IsChange is set and no prompt changes.
                        if (((SphereLeft).transform.position.x - 0.0003f <= (JinShuGuan1.transform.position.x - (0.005f * Instance046.instance.JSG_Scale))) && ((SphereRight).transform.position.x + 0.0003f >= (JinShuGuan1.transform.position.x + (0.005f * Instance046.instance.JSG_Scale))))
                        {
                            IsChange = true;
                        }
                        else
                        {
                            // Otherwise the prompt cascade runs. An open parameter panel is closed
                            // first. Else the visible data table decides the prompt: inner
                            // diameter goes to BuZhouWu_3, depth or outer diameter to BuZhouEr,
                            // and no table to BuZhouQi.
                            if (Instance046.instance.YBKC_canshu.activeSelf)
                            {
                                Instance046.instance.YBKC_canshu.SetActive(false);
                            }
                            else
                            {
                                if (Instance046.instance.Data_Table_NeiJing.activeSelf)
                                {
                                    BuZhouWu_3();
                                    // Only when Cyl001Ctrl.CheckJinGu returns true does the prompt
                                    // jump ahead to BuZhouSi_1 and BuZhouLiu, with a fresh
                                    // position snapshot for ybkcSelect. If it returns false, only
                                    // a log line is written.
                                    if (Instance046.instance.Cyl001Ctrl.CheckJinGu())
                                    {
                                        BuZhouSi_1();
                                        BuZhouLiu();
                                        ybkcSelect.Obj002Pos = Object002.transform.localPosition;
                                        ybkcSelect.Obj002partPos = Object002.transform.parent.position;
                                        Object002ParentTC.Refresh();
                                    }
                                    else
                                    {
                                        Debug.Log("未拧进铜杯，不必测铜");
                                    }
                                }
                                else
                                {
                                    if (Instance046.instance.Data_Table_ShenDu.activeSelf)
                                    {
                                        BuZhouEr();
                                    }
                                    else
                                    {
                                        if (Instance046.instance.Data_Table_WaiJing.activeSelf)
                                        {
                                            BuZhouEr();
                                        }
                                        else
                                        {
                                            BuZhouQi();
                                        }
                                    }
                                }

                            }



                        }




                    }
                    else
                    {
                        // Reached when both spheres are inside the band. It runs the same cascade
                        // as above, except that the inner-diameter case shows BuZhouWu_2 instead
                        // of BuZhouWu_3.
                        if (Instance046.instance.YBKC_canshu.activeSelf)
                        {
                            Instance046.instance.YBKC_canshu.SetActive(false);
                        }
                        else
                        {
                            if (Instance046.instance.Data_Table_NeiJing.activeSelf)
                            {
                                BuZhouWu_2();
                                if (Instance046.instance.Cyl001Ctrl.CheckJinGu())
                                {
                                    BuZhouSi_1();
                                    BuZhouLiu();
                                    ybkcSelect.Obj002Pos = Object002.transform.localPosition;
                                    ybkcSelect.Obj002partPos = Object002.transform.parent.position;
                                    Object002ParentTC.Refresh();
                                }
                                else
                                {
                                    Debug.Log("未拧进铜杯，不必测铜");
                                }
                            }
                            else
                            {
                                if (Instance046.instance.Data_Table_ShenDu.activeSelf)
                                {
                                    BuZhouEr();
                                }
                                else
                                {
                                    if (Instance046.instance.Data_Table_WaiJing.activeSelf)
                                    {
                                        BuZhouEr();
                                    }
                                    else
                                    {
                                        BuZhouQi();
                                    }
                                }

                            }



                        }

                    }

                }



            }
        }



        Move();
    }

    /// <summary>
    /// Runs every frame but acts only while Lab3D.mouseState is 1. Whenever it acts, it ends by
    /// storing Object002's position in DownPosition, so each frame's delta covers only that frame.
    /// </summary>
    void Move()
    {
        if (Lab3D.mouseState == 1)
        {
            if (IsMove)
            {
                if (JinShuGuan2.activeSelf)
                {
                    // Nothing is applied while Index is below 7. Above that, the x part of the
                    // drag drives Cylinder002 or JinShuGuan2.
                    if (Instance046.instance.Index < 7)
                    {

                    }
                    else
                    {

                        Vector3 value = Object002.transform.localPosition - DownPosition;
                        if (JinShuGuan1.activeSelf)
                        {
                            if (value.x < 0)
                            {

                                // Both signs take the same path: y rotation drops by 80 degrees
                                // per unit of local x dragged. For example, a 0.01 drag to the
                                // right turns the cylinder by −0.8°.
                                Cylinder002.transform.localEulerAngles = Cylinder002.transform.localEulerAngles - new Vector3(0, (value.x) * 80, 0);

                            }
                            else
                            {
                                Cylinder002.transform.localEulerAngles = Cylinder002.transform.localEulerAngles - new Vector3(0, (value.x) * 80, 0);
                            }
                        }
                        else
                        {
                            // With JinShuGuan1 hidden, the pipe instead slides opposite the drag
                            // at 1/66 of its size. A 0.066 drag moves it by −0.001 on x.
                            JinShuGuan2.transform.position = JinShuGuan2.transform.position - new Vector3((value.x) / 66, 0, 0);
                        }




                    }
                    // DownPosition has not changed since value was computed, so Juli1 equals
                    // value. When CameraMain_S.IsChange is set and Index is above 6, the rotation
                    // or shift below is added to the one already applied this frame.
                    Vector3 Juli1 = Object002.transform.localPosition - DownPosition;
                    if (CameraMain_S.IsChange)
                    {

                        if (Instance046.instance.Index > 6)
                        {



                            if (JinShuGuan1.activeSelf)
                            {
                                if (Juli1.x > 0)
                                {

                                    Cylinder002.transform.localEulerAngles = Cylinder002.transform.localEulerAngles - new Vector3(0, (Juli1.x) * 80, 0);



                                }
                                else
                                {
                                    Cylinder002.transform.localEulerAngles = Cylinder002.transform.localEulerAngles - new Vector3(0, (Juli1.x) * 80, 0);

                                }
                            }
                            else
                            {

                                JinShuGuan2.transform.position = JinShuGuan2.transform.position - new Vector3((Juli1.x) / 66, 0, 0);
                            }
                        }
                        else
                        {
                            if (JinShuGuan2.activeSelf)
                            {

                                // Re-syncing DownPosition here keeps a later delta from building
                                // up while Index is 6 or below.
                                DownPosition = Object002.transform.localPosition;
                            }
                            else
                            {
                            }

                        }
                    }

                }

            }
            // Updating this on every active frame is what makes every delta above a per-frame
            // step, not a distance from where the drag started.
            DownPosition = Object002.transform.localPosition;
        }
    }



    /// <summary>
    /// An empty field is ignored, but CheckRight still runs. The match is exact text, so "65"
    /// without the unit falls to the general range prompt. For lengths other than 10, 20 or 50,
    /// nothing is checked.
    /// </summary>
    public void End_ZC_LiangCheng()
    {
        if (Input_ZC_LiangCheng.text != "")
        {
            // For length 10, "50mm" or "65mm" is accepted and "25mm" shows the decimal-part
            // prompt. For lengths 20 and 50, "65mm" takes that prompt and "25mm" is accepted
            // instead.
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                if (Input_ZC_LiangCheng.text == "50mm" || Input_ZC_LiangCheng.text == "65mm")
                {
                    // Locking the field keeps a second end-edit from counting the same answer
                    // twice.
                    Input_ZC_LiangCheng.interactable = false;
                    Right_Index++;
                }
                else if (Input_ZC_LiangCheng.text == "25mm")
                {
                    TiShiXiaoShuWeiShuBuZhengQue();
                    // A wrong entry shows its prompt. IFWrongReturn then empties the field and
                    // focuses it again.
                    StartCoroutine(IFWrongReturn(Input_ZC_LiangCheng));
                }
                else
                {
                    TiShiZhuChiYouWu();
                    StartCoroutine(IFWrongReturn(Input_ZC_LiangCheng));
                }
            }
            else if (Instance046.instance.YBKC_YBC_Length == 20 || Instance046.instance.YBKC_YBC_Length == 50)
            {
                if (Input_ZC_LiangCheng.text == "50mm" || Input_ZC_LiangCheng.text == "25mm")
                {
                    Input_ZC_LiangCheng.interactable = false;
                    Right_Index++;
                }
                else if (Input_ZC_LiangCheng.text == "65mm")
                {
                    TiShiXiaoShuWeiShuBuZhengQue();
                    StartCoroutine(IFWrongReturn(Input_ZC_LiangCheng));
                }
                else
                {
                    TiShiZhuChiYouWu();
                    StartCoroutine(IFWrongReturn(Input_ZC_LiangCheng));
                }
            }
        }

        CheckRight();
    }

    public void End_ZC_JingDu()
    {
        if (Input_ZC_JingDu.text != "")
        {
            float jingDu;
            // float.TryParse without a culture argument uses the current culture. "1" or "1.0"
            // passes and is rewritten as "1mm", while "1mm" itself fails the parse and is
            // rejected.
            if (float.TryParse(Input_ZC_JingDu.text, out jingDu) && jingDu == 1)
            {
                Input_ZC_JingDu.interactable = false;
                Input_ZC_JingDu.text = "1mm";
                Right_Index++;
            }
            else
            {
                TiShiZhuChiYouWu();
                StartCoroutine(IFWrongReturn(Input_ZC_JingDu));
            }
        }

        CheckRight();
    }

    public void End_YBC_TotalLength()
    {
        if (Input_YBC_TotalLength.text != "")
        {
            float totalLength;
            // The parse is done once and reused by all three length checks below. These are
            // separate ifs, but YBKC_YBC_Length holds one value, so at most one of them runs.
            bool isNumber = float.TryParse(Input_YBC_TotalLength.text, out totalLength);

            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                if (isNumber && totalLength == 9)
                {
                    // The value must be the length minus one, and the text must match exactly. For
                    // length 10, "9" or "9.0" is accepted, while "9.00" parses to 9 but still gets
                    // the decimal-part prompt.
                    if (Input_YBC_TotalLength.text == "9" || Input_YBC_TotalLength.text == "9.0")
                    {
                        Input_YBC_TotalLength.interactable = false;
                        Right_Index++;
                    }
                    else
                    {
                        TiShiXiaoShuWeiShuBuZhengQue();
                        StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                    }
                }
                else
                {
                    TiShiZongChangYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                }
            }

            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                if (isNumber && totalLength == 19)
                {
                    if (Input_YBC_TotalLength.text == "19" || Input_YBC_TotalLength.text == "19.0")
                    {
                        Input_YBC_TotalLength.interactable = false;
                        Right_Index++;
                    }
                    else
                    {
                        TiShiXiaoShuWeiShuBuZhengQue();
                        StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                    }
                }
                else
                {
                    TiShiZongChangYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                }
            }

            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                if (isNumber && totalLength == 49)
                {
                    if (Input_YBC_TotalLength.text == "49" || Input_YBC_TotalLength.text == "49.0")
                    {
                        Input_YBC_TotalLength.interactable = false;
                        Right_Index++;
                    }
                    else
                    {
                        TiShiXiaoShuWeiShuBuZhengQue();
                        StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                    }
                }
                else
                {
                    TiShiZongChangYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalLength));
                }
            }
        }

        CheckRight();
    }

    public void End_YBC_TotalGridCount()
    {
        if (Input_YBC_TotalGridCount.text != "")
        {
            float gridCount;
            bool isNumber = float.TryParse(Input_YBC_TotalGridCount.text, out gridCount);

            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                // The grid count must equal the length itself: 10, 20 or 50. Any numeric form such
                // as "10.0" passes and is normalized.
                if (isNumber && gridCount == 10)
                {
                    Input_YBC_TotalGridCount.interactable = false;
                    Input_YBC_TotalGridCount.text = "10";
                    Right_Index++;
                }
                else
                {
                    TiShiZongGeShuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalGridCount));
                }
            }

            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                if (isNumber && gridCount == 20)
                {
                    Input_YBC_TotalGridCount.interactable = false;
                    Input_YBC_TotalGridCount.text = "20";
                    Right_Index++;
                }
                else
                {
                    TiShiZongGeShuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalGridCount));
                }
            }

            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                if (isNumber && gridCount == 50)
                {
                    Input_YBC_TotalGridCount.interactable = false;
                    Input_YBC_TotalGridCount.text = "50";
                    Right_Index++;
                }
                else
                {
                    TiShiZongGeShuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_TotalGridCount));
                }
            }
        }

        CheckRight();
    }

    public void End_YBC_DivisionValue()
    {
        if (Input_YBC_DivisionValue.text != "")
        {
            decimal divisionValue;
            // decimal keeps these fractions exact, so 0.95 compares equal with no float rounding.
            // The expected value is (length − 1) / length: 9/10 = 0.9, 19/20 = 0.95 and 49/50 =
            // 0.98.
            bool isNumber = decimal.TryParse(Input_YBC_DivisionValue.text, out divisionValue);

            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                if (isNumber && divisionValue == 0.9m)
                {
                    Input_YBC_DivisionValue.interactable = false;
                    Input_YBC_DivisionValue.text = "0.9mm";
                    Right_Index++;
                }
                else
                {
                    TiShiFenDuZhiYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_DivisionValue));
                }
            }

            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                if (isNumber && divisionValue == 0.95m)
                {
                    Input_YBC_DivisionValue.interactable = false;
                    Input_YBC_DivisionValue.text = "0.95mm";
                    Right_Index++;
                }
                else
                {
                    TiShiFenDuZhiYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_DivisionValue));
                }
            }

            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                if (isNumber && divisionValue == 0.98m)
                {
                    Input_YBC_DivisionValue.interactable = false;
                    Input_YBC_DivisionValue.text = "0.98mm";
                    Right_Index++;
                }
                else
                {
                    TiShiFenDuZhiYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_DivisionValue));
                }
            }
        }

        CheckRight();
    }

    public void End_YBC_JingDu()
    {
        if (Input_YBC_JingDu.text != "")
        {
            decimal jingDu;
            // The expected precision is 1 / length, which is also 1 minus the division value: 0.1,
            // 0.05 or 0.02 for lengths 10, 20 and 50.
            bool isNumber = decimal.TryParse(Input_YBC_JingDu.text, out jingDu);

            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                if (isNumber && jingDu == 0.1m)
                {
                    Input_YBC_JingDu.interactable = false;
                    Input_YBC_JingDu.text = "0.1mm";
                    Right_Index++;
                }
                else
                {
                    TiShiJingDuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_JingDu));
                }
            }

            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                if (isNumber && jingDu == 0.05m)
                {
                    Input_YBC_JingDu.interactable = false;
                    Input_YBC_JingDu.text = "0.05mm";
                    Right_Index++;
                }
                else
                {
                    TiShiJingDuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_JingDu));
                }
            }

            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                if (isNumber && jingDu == 0.02m)
                {
                    Input_YBC_JingDu.interactable = false;
                    Input_YBC_JingDu.text = "0.02mm";
                    Right_Index++;
                }
                else
                {
                    TiShiJingDuYouWu();
                    StartCoroutine(IFWrongReturn(Input_YBC_JingDu));
                }
            }
        }

        CheckRight();
    }

    /// <summary>
    /// Runs after every input handler but acts only at exactly 6. Index then chooses the placement:
    /// 3 or below shows BuZhouSi_1 and places JinShuGuan; 4 to 6 does the same with BuZhouSi_2;
    /// above 6 sets up LiangTong01.
    /// </summary>
    public void CheckRight()
    {
        if (Right_Index == 6)
        {
            TiShiCanShuZhengQue();
            if (Instance046.instance.Index <= 3)
            {
                BuZhouSi_1();
                JinShuGuan.SetActive(true);
                // The pipe is placed at fixed x 0.725 and z 0.38. Its height and its x/y scale
                // come from the JSG values the mode buttons set.
                JinShuGuan.transform.position = new Vector3(0.725f, Instance046.instance.JSG_PosY, 0.38f);
                JinShuGuan.transform.localScale = new Vector3(Instance046.instance.JSG_Scale, (Instance046.instance.JSG_Scale), 1);
            }
            else if (Instance046.instance.Index <= 6)
            {
                BuZhouSi_2();
                JinShuGuan.SetActive(true);
                JinShuGuan.transform.position = new Vector3(0.725f, Instance046.instance.JSG_PosY, 0.38f);
                JinShuGuan.transform.localScale = new Vector3(Instance046.instance.JSG_Scale, (Instance046.instance.JSG_Scale), 1);
            }
            else
            {
                BuZhouSi_3();
                ybkcSelect.Obj002Pos = Object002.transform.localPosition;
                ybkcSelect.Obj002partPos = Object002.transform.parent.position;
                // The cup's height scale grows by 0.02 per LiangTongIndex step, and its y moves by
                // 0.008 per step from 0.106 at index 3. So index 3 gives a y scale of 0.24 at y
                // 0.106.
                LiangTong01.transform.localScale = new Vector3(0.25f, 0.18f + (Instance046.instance.LiangTongIndex) * 0.02f, 0.25f);
                LiangTong01.transform.position = new Vector3(0.6f, 0.106f + (Instance046.instance.LiangTongIndex - 3) * 0.008f, 0.2f);
                LiangTong01.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Takes a snapshot of Object002's local position, Cylinder002's parent local position and
    /// Cylinder001's local position.
    /// </summary>
    public void RecordPos()
    {
        Obj002_Pos = Object002.transform.localPosition;
        Cyl002_Pos = Cylinder002.transform.parent.localPosition;
        Cyl001_Pos = Cylinder001.transform.localPosition;
    }

    /// <summary>
    /// The reset depends only on Obj002_Pos. If that snapshot was exactly the origin, the other two
    /// vectors are left as they are.
    /// </summary>
    public void ClearRecordPos()
    {
        if (Obj002_Pos != Vector3.zero)
        {
            Obj002_Pos = Vector3.zero;
            Cyl002_Pos = Vector3.zero;
            Cyl001_Pos = Vector3.zero;

        }
    }

    /// <summary>
    /// UnityEngine.Random.Range with int arguments excludes the upper bound, so JSG_Scale is 2 to 5
    /// and JSG_PosY is 0.010 to 0.025. Index 0 then puts CheckRight on its first branch.
    /// </summary>
    public void WJ_btn()
    {
        Instance046.instance.JSG_Scale = UnityEngine.Random.Range(2, 6);
        Instance046.instance.JSG_PosY = Instance046.instance.JSG_Scale * 0.005f;
        Instance046.instance.Index = 0;
        Instance046.instance.readData.UpdateData();
    }
    /// <summary>
    /// Same randomization as WJ_btn, but Index 3. That still satisfies Index ≤ 3 in CheckRight.
    /// </summary>
    public void NJ_btn()
    {
        Instance046.instance.JSG_Scale = UnityEngine.Random.Range(2, 6);
        Instance046.instance.JSG_PosY = Instance046.instance.JSG_Scale * 0.005f;
        Instance046.instance.Index = 3;
        Instance046.instance.readData.UpdateData();
    }
    /// <summary>
    /// LiangTongIndex is drawn from 1 to 4. Index 6 lands in CheckRight's second branch.
    /// </summary>
    public void SD_btn()
    {
        Instance046.instance.LiangTongIndex = UnityEngine.Random.Range(1, 5);
        Instance046.instance.Index = 6;
        Instance046.instance.readData.UpdateData();
    }



    public void MouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }



    /// <summary>
    /// Waits 0.05 s, then waits further while IsClickText is true, then another 0.05 s. Only after
    /// that does it empty the field and focus it, so the current end-edit call finishes before the
    /// text changes.
    /// </summary>
    IEnumerator IFWrongReturn(InputField IF)
    {
        yield return new WaitForSeconds(0.05f);
        if (IsClickText)
        {
            yield return new WaitUntil(ReturnBool);
        }
        yield return new WaitForSeconds(0.05f);
        IF.text = "";
        IF.ActivateInputField();

    }

    /// <summary>
    /// Predicate for the WaitUntil above; it turns true once IsClickText is false.
    /// </summary>
    bool ReturnBool()
    {
        return !IsClickText;
    }

    /// <summary>
    /// Does nothing once the count is already 6. Only fields that are still empty get the reference
    /// answers for the current length. Every field is then locked, and the count is forced to 6
    /// whatever text the user left in place.
    /// </summary>
    public void AutoWrite_CanShu()
    {
        if (Right_Index >= 6)
        {
            return;
        }

        if (Input_ZC_LiangCheng.text == "")
        {
            // "65mm" is written for every length.
            Input_ZC_LiangCheng.text = "65mm";
        }
        if (Input_ZC_JingDu.text == "")
        {
            Input_ZC_JingDu.text = "1mm";
        }

        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            if (Input_YBC_TotalLength.text == "")
            {
                Input_YBC_TotalLength.text = "9";
            }
            if (Input_YBC_TotalGridCount.text == "")
            {
                Input_YBC_TotalGridCount.text = "10";
            }
            if (Input_YBC_DivisionValue.text == "")
            {
                Input_YBC_DivisionValue.text = "0.9mm";
            }
            if (Input_YBC_JingDu.text == "")
            {
                Input_YBC_JingDu.text = "0.1mm";
            }
        }

        if (Instance046.instance.YBKC_YBC_Length == 20)
        {
            if (Input_YBC_TotalLength.text == "")
            {
                Input_YBC_TotalLength.text = "19";
            }
            if (Input_YBC_TotalGridCount.text == "")
            {
                Input_YBC_TotalGridCount.text = "20";
            }
            if (Input_YBC_DivisionValue.text == "")
            {
                Input_YBC_DivisionValue.text = "0.95mm";
            }
            if (Input_YBC_JingDu.text == "")
            {
                Input_YBC_JingDu.text = "0.05mm";
            }
        }

        if (Instance046.instance.YBKC_YBC_Length == 50)
        {
            if (Input_YBC_TotalLength.text == "")
            {
                Input_YBC_TotalLength.text = "49";
            }
            if (Input_YBC_TotalGridCount.text == "")
            {
                Input_YBC_TotalGridCount.text = "50";
            }
            if (Input_YBC_DivisionValue.text == "")
            {
                Input_YBC_DivisionValue.text = "0.98mm";
            }
            if (Input_YBC_JingDu.text == "")
            {
                Input_YBC_JingDu.text = "0.02mm";
            }
        }

        Input_YBC_DivisionValue.interactable = (false);
        Input_YBC_JingDu.interactable = (false);
        Input_YBC_TotalGridCount.interactable = (false);
        Input_YBC_TotalLength.interactable = (false);
        Input_ZC_JingDu.interactable = (false);
        Input_ZC_LiangCheng.interactable = (false);

        Right_Index = 6;
        CheckRight();
    }

    /// <summary>
    /// The BuZhou* methods each call BuZhouMess with the same heading key and a step-specific text
    /// key. Lab3D.languagesDic must contain both.
    /// </summary>
    public static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["实验步骤【由易到难】"], Lab3D.languagesDic["1、两铜杯分离，安放被测物（设置完参数后再拧紧）"]);
    }
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["实验步骤【由易到难】"], Lab3D.languagesDic["2、顺时针拧两铜杯叠合"]);
    }
    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["实验步骤【由易到难】"], Lab3D.languagesDic["3、金属管移动到吸附铜杯位置"]);
    }
    /// <summary>
    /// BuZhouSi_1, _2 and _3 match CheckRight's three Index ranges. Update also calls _1 and _2.
    /// </summary>
    public static void BuZhouSi_1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["实验步骤【由易到难】"], Lab3D.languagesDic["4、重设游标尺参数（布周醒目的蓝框和铜杯碰金属管知道游标当前判定位置）"]);
    }
    public static void BuZhouSi_2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["实验步骤【由易到难】"], Lab3D.languagesDic["4、重设游标尺参数（布周醒目的黄圈可知游标尺的判定位置）"]);
    }
    public static void BuZhouSi_3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["实验步骤【由易到难】"], Lab3D.languagesDic["4、重设游标尺参数（布周醒目的第N个蓝格可知游标尺的判定位置）"]);
    }
    public static void BuZhouWu_1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["实验步骤【由易到难】"], Lab3D.languagesDic["5、鼠标左键长按拨管(非游标尺的管子)，不放手"]);
    }
    public static void BuZhouWu_2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["实验步骤【由易到难】"], Lab3D.languagesDic["5、顺时针拧动游标尺中间（非铜柱）的管子，铜杯朝金属管靠拢"]);
    }
    public static void BuZhouWu_3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["实验步骤【由易到难】"], Lab3D.languagesDic["5、顺时针拧动游标尺带铜杯的管子，铜杯朝金属管靠拢"]);
    }
    public static void BuZhouLiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["实验步骤【由易到难】"], Lab3D.languagesDic["6、贴合金属管的铜杯为吸附铜杯"]);
    }
    public static void BuZhouQi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["实验步骤【由易到难】"], Lab3D.languagesDic["7、读第一条与管子对齐的金属管度数为：整数部分+小数部分"]);
    }

    #region 提示

    public static void TiShiWeiJinTieBeiCeWuTi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["未紧贴被测物，无法测量"], 5);
    }

    public static void TiShiYiJinGu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["已进固"], 3);
    }

    public static void TiShiYiSongKai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["已经松开"], 3);
    }

    public static void TiShiJinGuZhuangTai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["进固状态下，请先拧松量程再拖拽铜杯"], 3);
    }

    public static void TiShiXianJinGu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["先进固才能测铜"], 3);
    }

    public static void TiShiTongGuoGunLunYiDong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["通过滚轮转动或拖拽铜柱移动"], 3);
    }

    public static void TiShiZhengQueWeiZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["正确位置：紧贴被测物上的铜杯，才是吸附"], 4);
    }

    public static void TiShiWaiBiWeiTieJin()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["外壁位未紧贴测物，鼠标右键挪动游标测题右歪"], 5);
    }

    public static void TiShiNeiBiWeiTieJin()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["内壁位未紧贴测物，鼠标右键挪动读数找准"], 5);
    }

    public static void TiShiWeiBuWeiTieJin()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["尾布位未紧贴测物，鼠标右键挪动读数找准"], 5);
    }

    public static void TiShiXianJinGuHouDuShu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["先進固后读数，避免测量过程中铜杯移动"], 4);
    }

    public static void TiShiXiaoShuWeiShuBuZhengQue()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["小数部分读数，貌似没有读准，找被测物挪游标"], 4);
    }

    /// <summary>
    /// The private prompts are used only by the End_* input handlers and CheckRight in this class.
    /// </summary>
    private static void TiShiZhuChiYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["量程参数不合理"], 3);
    }



    private static void TiShiZongChangYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["尾部值：小数部分总长不合理"], 3);
    }

    private static void TiShiZongGeShuYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["中部值：总间隔数不合理"], 3);
    }

    private static void TiShiFenDuZhiYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["中部值：单间隔值不合理"], 3);
    }

    private static void TiShiJingDuYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["头部值：精度值不合理"], 3);
    }

    /// <summary>
    /// Shown by CheckRight when all six parameters are accepted.
    /// </summary>
    private static void TiShiCanShuZhengQue()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请鼠标滚轮【向上滚】赋值，或直接填写参数"], 4);
    }

    public static void TiShiXuanZe_2()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["在【新建游标卡尺】界面，已写量程参数为[65mm]，需确认在2秒内赋值！"], 6);
    }

    public static void TiShiXuanZe_3()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["在【新建游标卡尺】界面，已写量程参数为[50mm]等，需确认在2秒内赋值！"], 6);
    }

    public static void TiShiChongXinTianXieKeDuShuJu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请正确填写量程，或重新填写可读数据"], 4);
    }


    public static void TiShiKeDuChaoChuFanWei()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["可读数据超出范围"], 3);
    }

    public static void TiShiZhuChiDuShuYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["量程的读数尾数有误"], 3);
    }

    public static void TiShiYouBiaoChiDuShuYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["游标尺的读数尾数有误"], 3);
    }

    public static void TiShiGuanChaGuangBiao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["观察光标【布周醒目】对应游标尺的第几个刻度即可往下读尾数"], 4);
    }

    public static void TiShiZiXiGuanChaShuRuKuDu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["仔细观察【输入框刻度】，确认布周对应的游标刻度位置"], 3);
    }

    public static void TiShiDuShuGongShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["少幼算法（开发中）"], 3600);
    }

    public static void TiShiXiaoShuGongShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["少幼算法（开发中）"], 3600);
    }

    public static void TiShiCeLiangZhiGongShi_1()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["高职高专公开课"], 3600);
    }

    public static void TiShiCeLiangZhiGongShi_2()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["高职高专公开课"], 3600);
    }


    public static void TiShiZhuChiWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["量程尾数有误"], 4);
    }

    public static void TiShiYouBiaoChiWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["游标尺尾数为空"], 4);
    }

    public static void TiShiDuiQiKeDuWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["对齐可读数值的尾数为空"], 3);
    }

    public static void TiShiCeLiangZhiWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["读数值尾数为空"], 3);
    }



    public static void TiShiJiSuanYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请输入算式"], 3);
    }

    public static void TiShiZhengShuBuFenYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["整数部分的读数有误"], 3);
    }


    public static void TiShiXiaoShuBuFenYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["小数部分的读数有误"], 3);
    }


    public static void TiShiZhengShuWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["整数部分为空"], 4);
    }


    public static void TiShiXiaoShuWeiKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["小数部分为空"], 4);
    }


    public static void TiShiCeLiangZhiYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["测量值有误"], 3);
    }

    public static void TiShiCeLiangWaiJing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请测量被测物的外壁"], 3);
    }

    public static void TiShiCeLiangNeiJing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请测量被测物的内孔内壁"], 3);
    }

    public static void TiShiCeLiangShenDu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请测量被测物的深度"], 3);
    }

    public static void TiShiYouBiaoChiBiHe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["已经游标尺与被测物的的角度符合要求"], 3);
    }

    public static void TiShiDaKaiHeShiKuanDu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["测外壁时打开内度尺并且调节合适宽度"], 4);
    }

    public static void TiShiYiDongJinShuGuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["已经移动金属管使其靠近被测外壁了"], 5);
    }

    public static void TiShiZaiCiCeLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请左右移动【黄色铜柱】使与切换后的铜杯可进固，然后再次测量"], 4);
    }
    public static void TiShiLiangTongZaiCiCeLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["仅在【未进固状态】下，左右移动【黄色铜柱】，使切换后的铜杯可进固，然后再次测量"], 4);
    }
    public static void TiShiCeLiangWanCheng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["测量完成"], 4);
    }

    public static void TiShiJieShu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["完成本实验"], 3);
    }

    /// <summary>
    /// Unlike the others, this passes an empty string directly, with no dictionary lookup, and 0 as
    /// the second argument.
    /// </summary>
    public static void TiShiNull()
    {
        TiShiCtrl.instance.TiShiMess("", 0);
    }

    #endregion

    public void OnApplicationQuit()
    {
    }
}
