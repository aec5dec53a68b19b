/*
 * Runs a Unity physics scene in which clicking a tube plays a squeeze-and-release animation, drops
 * a droplet down its left side and then its right side, and lets OnClickMoveButton push the right
 * droplet along while two receivers tilt. Start captures the receivers' starting poses, wires both
 * restart buttons and shows the first step prompt. Update then runs every stage as a flag-driven
 * sequence, with isPlay, diGuanDongHua and diGuanIsNie handing control between the squeeze
 * animation, the left and right droplet phases, and the front, left and right views of the tube.
 * Update also keeps the prompt canvas, the raycasters and receiver selection in step with
 * CameraMain_S.IsChange and IsVR, and restarting reloads the scene so Start runs again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_gao_070 : MonoBehaviour
{
    /// <summary>
    /// 单例
    /// </summary>
    public static phy_gao_070 instance;

    private Button againButton;                //按钮-重新开始
    private Button vragainButton;

    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;  //平板视角
    /// <summary>
    /// Found by name in Start; in VR, Update moves and rescales it into world space every frame.
    /// </summary>
    private Transform canvasTB;    //提示框
    public Animator anim;                       //动画-注射器退针
    public Transform rightDownShuiDi;    // 右边注射器推出来的水滴
    public Transform leftUpShuiDi;           //左边漏斗中的水滴
    public Transform rightUpShuiDi;       //右边漏斗中的水滴
    public Transform leftBoli;                   //左边接收器
    public Transform rightBoli;              //右边接收器  
    public Transform diGuan;               //透射管正面
    public Transform diGuanLeft;         // 透射管左侧面
    public Transform diGuanRight;      //透射管右侧面
    public Transform leftYuan;           //左侧小白球
    public bool isMove;                //注射器是否正在推动
    public bool isPlay;                //是否开始实验
    public bool diGuanIsNie;  //透射管是否正在被捏紧
    public bool diGuanDongHua;  //透射管大小改变的动画开始播放
    /// <summary>
    /// Start overwrites this and the next two speeds, so Inspector values for them have no effect;
    /// each feeds a Mathf.Lerp factor or a movement rate scaled by Time.deltaTime.
    /// </summary>
    public float diGuanLeftRightScaleSpeed; //改变透射管左右的缩放速度
    public float diGuanScaleSpeed;   //改变透射管量筒的缩放速度
    public float shuiDiMoveSpeed;    //改变水滴位置的速度
    public bool isSelectLookMove;   // 接收器是否正在归位
    /// <summary>
    /// Unlike the speeds above, Start does not set this, so it comes from the Inspector; at zero
    /// the receivers would never move back and isSelectLookMove would stay true.
    /// </summary>
    public float moveSpeed;              // 接收器的移动速度

    /// <summary>
    /// Start pose of each receiver, captured in Start before anything moves them; the return
    /// animation lerps toward these, and leaving IsChange mode snaps to them.
    /// </summary>
    public Vector3 targetPosLeft, targetPosRight;
    public Quaternion targetRotLeft;
    public Quaternion targetRotRight;

    public Text restartText;    //重新开始的文字
    public Text vrrestartText;      //vr 重新开始的文字

    public Text taiBtnTx;    //开始实验/停止的文字
    public Text vrtaiBtnTx;  //vr 开始实验/停止的文字

    public TextMesh clearTx;
    public TextMesh laTx;       //拉TextMesh

    //改变语言
    public void ChangeLanguage()
    {
        // Takes the restart and start/stop labels from the shared language table, so the flat and
        // VR canvases get identical text.
        restartText.text = Lab3D.languagesDic["40"];
        vrrestartText.text = Lab3D.languagesDic["40"];
        taiBtnTx.text = Lab3D.languagesDic["36385"];
        vrtaiBtnTx.text = Lab3D.languagesDic["36385"];
    }

    /// <summary>
    /// 实验初始化
    /// </summary>
    void Start()
    {
        Lab3D.currentSceneName = "phy_gao_070";       //实验区分名称
        Lab3D.currentSceneTitleName = "v27_studyGuide_title197";            //标题的中文名称
        Lab3D.titleNamePY = "inLesson_myLesson_phy_title197";            //标题的拼音名称
        Lab3D.currentSceneNotesName = "v27_studyGuide_notes201";                //实验背景的中文名称

        ChangeLanguage();

        if (true)
        {
            isMove =false;
            canvasTB = GameObject.Find("TiShiKuang").transform;          
            // Starting true makes the first tube animation squeeze before it releases.
            diGuanIsNie = true;   //初始为真
            canvas = GameObject.Find("Canvas").transform;


            againButton = canvas.Find("Button_Restart").GetComponent<Button>();   //调用重新开始按钮
            againButton.onClick.AddListener(RestartScene);  //点击重新开始

            vrcanvas = GameObject.Find("Canvas_VR").transform;
            vragainButton = vrcanvas.Find("Button_Restart").GetComponent<Button>();   //调用重新开始按钮
            vragainButton.onClick.AddListener(RestartScene);  //点击重新开始


            Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.88f, -1.34f);    //初始镜头位置
            Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0);        //初始镜头朝向
            targetPosLeft = leftBoli.position;
            targetPosRight = rightBoli.position;
            targetRotLeft = leftBoli.rotation;
            targetRotRight = rightBoli.rotation;
            isPlay = false;    //初始为假，点击开始实验后为真
            diGuanDongHua = false;   //初始为假，点击开始实验后为真
            diGuanLeftRightScaleSpeed = 2f;
            diGuanScaleSpeed =5f;
            shuiDiMoveSpeed = 0.3f;
            instance = this;
            // Shows the step-one prompt; TiShiCtrl.instance must already be set when this runs, or
            // the call fails with a null reference.
            BuZhouYi();

        }
    }
    /// <summary>
    /// Only waits 0.1 seconds; Update starts it by name when the left droplet lands, and the flags
    /// set after it do not wait for it.
    /// </summary>
    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    void Update()
    {
        if (true)
        {
            // The VR canvas accepts world-space raycasts only while IsChange is set, re-evaluated
            // every frame.
            if (CameraMain_S.IsChange)
            {
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else if (!CameraMain_S.IsChange)
            {
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            }

            // In VR the prompt canvas is forced into world space every frame, positioned and
            // scaled in front of the scene, and bound to the VRCamera object when one exists.
            if (CameraMain_S.IsVR)
            {
                canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
                if (GameObject.Find("VRCamera") != null)
                {
                    canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("VRCamera").GetComponent<Camera>();
                }
                canvasTB.position = new Vector3(0, 0.781f, 0.584f);
                canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);

                // Exactly one raycaster is enabled on the prompt canvas: the world-canvas one
                // while IsChange is set, the standard GraphicRaycaster otherwise.
                if (CameraMain_S.IsChange)
                {
                    canvasTB.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;
                    canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
                else if (!CameraMain_S.IsChange)
                {
                    canvasTB.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
                    canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
                }
            }

            // Layer 8 together with mouseState 1 counts as a click on the tube. The run starts
            // only while the lower right droplet is still hidden; either way the layer, the
            // ShowLine selection and the collider are cleared, and this class never re-enables the
            // collider, so the click works once per scene load.
            if (diGuan.gameObject.layer == 8 && Lab3D.mouseState == 1)   //点击透射管
            {
                if (!rightDownShuiDi.gameObject.activeSelf)
                {
                    isPlay = true;
                    diGuanDongHua = true;
                }
                diGuan.gameObject.layer = 0;
                ShowLine.UseObj = null;
                diGuan.GetComponent<BoxCollider>().enabled = false;
            }

            if (diGuanDongHua)   //透射管大小改变的动画
            {
                // Squeeze phase: child 2's x scale is lerped toward 1 with factor diGuanScaleSpeed
                // times deltaTime; at 60 fps that is about 0.083, so from 1.55 the first frame
                // gives about 1.504. Once it reaches 1.01 the flag flips and the else branch lerps
                // it back toward 1.55.
                if (diGuan.GetChild(2).localScale.x > 1.01f && diGuanIsNie)  // 捏紧
                {
                    diGuan.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuan.GetChild(2).localScale.x, 1, diGuanScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                    if (diGuan.GetChild(2).localScale.x <= 1.01f)
                    {
                        diGuanIsNie = false;
                    }
                }
                else
                {
                    diGuan.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuan.GetChild(2).localScale.x, 1.55f, diGuanScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                }

                // The release counts as done at 1.54 because Lerp only approaches 1.55. The side
                // view shown depends on leftYuan: while it is inactive the left side runs, and
                // once the left droplet has produced it, the next cycle ends on the right side.
                if (!diGuanIsNie && diGuan.GetChild(2).localScale.x > 1.54)
                {
                    diGuan.gameObject.SetActive(false);
                    if (leftYuan.gameObject.activeSelf)
                    {
                        diGuanRight.gameObject.SetActive(true);
                    }
                    else
                    {
                        diGuanLeft.gameObject.SetActive(true);
                    }
                    diGuanDongHua = false;
                }
            }

            if (isPlay)
            {
                // Left phase. While the droplet is below 0.95 scale, child 2 shrinks toward 1.2
                // and both the droplet and child 4 follow it linearly: at x 1.375 the droplet
                // scale is 0.5 and child 4's y scale is 0.003. The droplet passes 0.95 once x
                // falls to about 1.2175, which ends this phase.
                if (diGuanLeft.gameObject.activeSelf)     // 透射管左侧面
                {
                    if (leftUpShuiDi.localScale.x < 0.95f)
                    {
                        diGuanLeft.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuanLeft.GetChild(2).localScale.x, 1.2f, diGuanLeftRightScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                        diGuanLeft.GetChild(4).localScale = new Vector3(diGuanLeft.GetChild(4).localScale.x, (diGuanLeft.GetChild(2).localScale.x - 1.2f) / 0.3499999f * 0.006f, diGuanLeft.GetChild(4).localScale.z);
                        leftUpShuiDi.gameObject.SetActive(true);
                        leftUpShuiDi.position = new Vector3(-0.25f, 0.0685f, 0);
                        leftUpShuiDi.localScale = Vector3.one * (1.55f - diGuanLeft.GetChild(2).localScale.x) / 0.3499999f;
                    }
                    else
                    {
                        // From here the droplet stays at full size, so later frames skip the
                        // shrinking branch.
                        leftUpShuiDi.localScale = Vector3.one;
                        diGuanLeft.GetChild(4).localScale = new Vector3(diGuanLeft.GetChild(4).localScale.x, 0, diGuanLeft.GetChild(4).localScale.z);

                        if (diGuanLeft.GetChild(2).localScale.x < 1.54f)
                        {
                            diGuanLeft.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuanLeft.GetChild(2).localScale.x, 1.55f, diGuanLeftRightScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                        }
                        else
                        {
                            diGuanLeft.GetChild(2).localScale = new Vector3(1.55f, 1.55f, 1.55f);
                        }

                        // The droplet falls in world space at shuiDiMoveSpeed units per second, so
                        // from 0.0685 it takes about 0.23 seconds at 0.3. Below 0.013 the ball
                        // under it grows in x and z as 0.02*(0.013-y)/0.013, e.g. 0.01 at y
                        // 0.0065.
                        if (leftUpShuiDi.position.y > 0)   //上下移动
                        {
                            leftUpShuiDi.position = new Vector3(-0.25f, leftUpShuiDi.position.y - Time.deltaTime * shuiDiMoveSpeed, 0);
                            if (leftUpShuiDi.position.y < 0.013f)
                            {
                                leftYuan.gameObject.SetActive(true);
                                leftYuan.localScale = new Vector3(0.02f * (0.013f - leftUpShuiDi.position.y )/ 0.013f, leftYuan.localScale.y,0.02f * (0.013f - leftUpShuiDi.position.y) / 0.013f);
                            }
                        }
                        else
                        {
                            // On landing the ball takes its final size and the front tube returns
                            // with diGuanIsNie and diGuanDongHua set, so a second squeeze runs;
                            // because leftYuan is now active, that cycle ends on the right side
                            // view while isPlay stays true.
                            leftUpShuiDi.position = new Vector3(-0.25f, 0, 0);  //停止上下移动
                            leftUpShuiDi.gameObject.SetActive(false);
                            leftYuan.localScale = new Vector3(0.02f , 0.002f, 0.02f );
                            StartCoroutine("ChangeViewPos");
                            diGuanDongHua = true;
                            diGuanIsNie = true;
                            diGuanLeft.gameObject.SetActive(false);
                            diGuan.gameObject.SetActive(true);
                        }
                    }
                }

                // Same sequence as the left side, but the droplet falls at x 0.25 and grows
                // rightDownShuiDi instead, up to scale 2 rather than 0.02.
                if (diGuanRight.gameObject.activeSelf)     // 透射管右侧面
                {
                    if ( rightUpShuiDi.localScale.x < 0.95f)
                    {
                        diGuanRight.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuanRight.GetChild(2).localScale.x, 1.2f, diGuanLeftRightScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                        diGuanRight.GetChild(4).localScale = new Vector3(diGuanRight.GetChild(4).localScale.x, (diGuanRight.GetChild(2).localScale.x - 1.2f) / 0.3499999f * 0.006f, diGuanRight.GetChild(4).localScale.z);
                        rightUpShuiDi.gameObject.SetActive(true);
                        rightUpShuiDi.position = new Vector3(0.25f, 0.0685f, 0);
                        rightUpShuiDi.localScale = Vector3.one * (1.55f - diGuanRight.GetChild(2).localScale.x) / 0.3499999f;
                    }
                    else
                    { 
                        rightUpShuiDi.localScale = Vector3.one; 
                        diGuanRight.GetChild(4).localScale = new Vector3(diGuanRight.GetChild(4).localScale.x, 0, diGuanRight.GetChild(4).localScale.z);

                        if (diGuanRight.GetChild(2).localScale.x < 1.54f)
                        {
                            diGuanRight.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuanRight.GetChild(2).localScale.x, 1.55f, diGuanLeftRightScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                        }
                        else
                        {
                            diGuanRight.GetChild(2).localScale = new Vector3(1.55f, 1.55f, 1.55f);
                        }

                        if (rightUpShuiDi.position.y > 0)   //上下移动
                        {
                            rightUpShuiDi.position = new Vector3(0.25f, rightUpShuiDi.position.y- Time.deltaTime * shuiDiMoveSpeed, 0);
                            if (rightUpShuiDi.position.y < 0.013f)
                            {
                                rightDownShuiDi.gameObject.SetActive(true);
                                rightDownShuiDi.localScale = 2 * Vector3.one * (0.013f - rightUpShuiDi.position.y) / 0.013f;
                            }
                        }
                        else
                        {
                            // Landing here ends the run: isPlay is cleared and the front view
                            // returns, and with rightDownShuiDi now active a later tube click
                            // would not start it again.
                            rightUpShuiDi.position = new Vector3(0.25f, 0, 0);  //停止上下移动
                            rightUpShuiDi.gameObject.SetActive(false);
                            rightDownShuiDi.localScale = new Vector3(2, 2, 2);
                            diGuanRight.gameObject.SetActive(false);
                            diGuan.gameObject.SetActive(true);
                            isPlay = false;
                        }
                    }
                }
            }

            // While the push runs, both receivers are held at 340 degrees about x every frame. The
            // droplet moves back 0.025 units per second in local z, so one at z 0.1 would take 2
            // seconds to reach the 0.05 stop, after which the receivers return to 0 degrees.
            if (isMove)
            {
                leftBoli.localEulerAngles = new Vector3(340, 0, 0);
                rightBoli.localEulerAngles = new Vector3(340, 0, 0);

                if (rightDownShuiDi.localPosition.z > 0.05f)   //注射器里的水
                {
                    rightDownShuiDi.localPosition += Vector3.back * Time.deltaTime * 0.025f;
                }
                else
                {
                    isMove = false;
                    leftBoli.localEulerAngles = new Vector3(0, 0, 0);
                    rightBoli.localEulerAngles = new Vector3(0, 0, 0);
                }
            }

            // leftBoli's tag stands for both receivers; checking it first means
            // UpdatePlayerAndPlayerControl runs only when the selectable state changes, not every
            // frame. The receivers stay untagged while the run or the tube animation is in
            // progress.
            if (CameraMain_S.IsChange)
            {
                if (isPlay || diGuanDongHua)
                {
                    if (leftBoli.tag == "Selectable")
                    {
                        leftBoli.tag = "Untagged";
                        rightBoli.tag = "Untagged";
                        Lab3D.UpdatePlayerAndPlayerControl();
                    }
                }
                else if (leftBoli.tag == "Untagged")
                {
                    leftBoli.tag = "Selectable";
                    rightBoli.tag = "Selectable";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }

                // The receivers glide back only once the mouse is out of state 1, and snap exactly
                // when both are within 0.001 of their start positions; rotations snap then too,
                // even if their own lerp has not finished.
                if (isSelectLookMove && Lab3D.mouseState != 1)   //接收器归位
                {
                    leftBoli.position = Vector3.Lerp(leftBoli.position, targetPosLeft, moveSpeed * Time.deltaTime);
                    rightBoli.position = Vector3.Lerp(rightBoli.position, targetPosRight, moveSpeed * Time.deltaTime);

                    leftBoli.rotation = Quaternion.Lerp(leftBoli.rotation, targetRotLeft, moveSpeed * Time.deltaTime);
                    rightBoli.rotation = Quaternion.Lerp(rightBoli.rotation, targetRotRight, moveSpeed * Time.deltaTime);
                    if ((leftBoli.position - targetPosLeft).magnitude < 0.001f && (rightBoli.position - targetPosRight).magnitude < 0.001f)
                    {
                        leftBoli.position = targetPosLeft; rightBoli.position = targetPosRight; leftBoli.rotation = targetRotLeft; rightBoli.rotation = targetRotRight;
                        isSelectLookMove = false;
                    }
                }

                // Selecting either receiver arms the return, which the block above holds until the
                // mouse state changes.
                if ((leftBoli.gameObject.layer == 8 || rightBoli.gameObject.layer == 8) && Lab3D.mouseState == 1)  //移动接收器中
                {
                    isSelectLookMove = true;
                }
            }
            else if (!CameraMain_S.IsChange)
            {
                // Leaving IsChange mode makes the receivers unselectable and snaps them straight
                // back to their start poses without animation.
                if (leftBoli.tag == "Selectable")
                {
                    leftBoli.tag = "Untagged";
                    rightBoli.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    leftBoli.position = targetPosLeft; rightBoli.position = targetPosRight; leftBoli.rotation = targetRotLeft; rightBoli.rotation = targetRotRight;
                }
            }
        }
    }
    /// <summary>
    /// 点击推动注射器按钮后
    /// </summary>
    public void OnClickMoveButton()
    {
        // The push starts only while the right droplet exists and has not reached the 0.05 stop;
        // the animator's Speed parameter is set to 1.5 at the same time.
        if (rightDownShuiDi.gameObject.activeSelf && rightDownShuiDi.localPosition.z > 0.05f)   //注射器中有水且未推到底
        {
            isMove = true;

            anim.SetFloat("Speed", 1.5f);
        }
    }
    /// <summary>
    /// Waits two seconds, then swaps the front tube for its right side view without the leftYuan
    /// check that Update applies.
    /// </summary>
    private IEnumerator SetDiGuanRight()
    {

        yield return new WaitForSeconds(2);

        if (true)
        {
            diGuan.gameObject.SetActive(false);
            diGuanRight.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 重新开始实验
    /// </summary>
    void RestartScene()
    {
        // Reloading the scene runs Start again on fresh objects, which rebuilds every flag, speed
        // and target pose.
        SceneManager.LoadScene("phy_gao_070");
    }
    // 步骤一
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["36244"], Lab3D.languagesDic["36254"]);
    }

    public void OnApplicationQuit()
    {

    }
}
