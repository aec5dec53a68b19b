/*
 * Runs a Unity lab scene in which a top mover (TopMove) is pulled by left and right strings that
 * pass over rolls, with counts leftGouMaNum and rightGouMaNum changed outside this class. Update
 * runs in a fixed order each frame. It picks the camera and label sizes, handles dragging of
 * yanShiQi and of the direction handles, and decides which lines aim at the ring topTorus. From
 * the counts it computes pull forces, projects their sum onto the top mover's axis to get the
 * spring reading tanHuangF, and redraws the strings and spring board. When the ring is centred on
 * TopMove it locks the result and draws labelled force arrows. It shares the flags isLockMove and
 * isLockTopLine, and Lab3D.mouseState, with the phy_gao_011_TanHuang singleton, whose state it can
 * also reset. The UI buttons restart the scene or toggle the display flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_gao_011 : MonoBehaviour {

    /// <summary>
    /// Assigned in Start to the running component, so it stays null until Start has run; a scene
    /// reload assigns the new instance.
    /// </summary>
    public static phy_gao_011 instance;

    /// <summary>
    /// Both restart buttons, one on the screen canvas and one on the VR canvas, are wired to
    /// RestartScene in Start.
    /// </summary>
    private Button againButton, vragainButton;

    private Transform canvas, vrcanvas;

    #region 物体
    /// <summary>
    /// 上面木块的移动物体
    /// </summary>
    public Transform LeftMove, RightMove, TopMove;
    /// <summary>
    /// 上面木块的移动物体方向
    /// </summary>
    public Transform LeftMoveDir, RightMoveDir, TopMoveDir;
    /// <summary>
    /// 线的缩放
    /// </summary>
    public Transform LeftLineScale, RightLineScale;

    /// <summary>
    /// 线的滚轮缩放
    /// </summary>
    public Transform LeftDropLine, RightDropLine;
    /// <summary>
    /// y滚轮
    /// </summary>
    public Transform LeftRoll, RightRoll;

    /// <summary>
    /// topTorus is the ring whose x,y position drives the aim, locking and one-line decisions;
    /// leftTorus and rightTorus are repositioned under the drop lines each frame.
    /// </summary>
    public Transform topTorus, leftTorus, rightTorus;

    /// <summary>
    /// Its local z is pushed back by 0.0181 per unit of tanHuangF, starting from -0.025.
    /// </summary>
    public Transform tanHuangBoard;
    /// <summary>
    /// TopLineTra is hidden while yanShiQi is dragged, and otherwise turned each frame toward the
    /// pull direction or straight down.
    /// </summary>
    public Transform TopLineTra;

    public Transform yanShiQi;
    /// <summary>
    /// All ten are reset together by AllGoumaReset, and each must carry a phy_gao_011_GouMa
    /// component.
    /// </summary>
    public Transform gouma1, gouma2, gouma3, gouma4, gouma5, gouma6, gouma7, gouma8, gouma9, gouma10;
    /// <summary>
    /// Shown only while a result is locked and the camera is on the negative-z side.
    /// </summary>
    public Transform arrowTra;

    /// <summary>
    /// F0Shadow, F1 and F2 get a z scale of 1.3 per unit of force when a result locks;
    /// F1VirtualLine and F2VirtualLine are re-parented to F1 and F2 by the reset block; zeroImage
    /// is toggled by load and camera side.
    /// </summary>
    public Transform F0Shadow, F1, F2, F0VirtualLine, F1VirtualLine, F2VirtualLine, F1VirtualLineDir, F2VirtualLineDir, topMoveTanhuang, tanhuangDir,zeroImage;

    /// <summary>
    /// The *Fixed transforms are placed at the tip of the matching arrow and given its length; the
    /// *NText transforms carry the TextMesh labels that show the values in N.
    /// </summary>
    public Transform F0ShadowFixed, F1Fixed, F2Fixed, F0ShadowNText, F1NText, F2NText;
    #endregion

    /// <summary>
    /// Reassigned every frame in Update to either the VR head or the object named "Main Camera".
    /// </summary>
    public Transform cameraMain;

    /// <summary>
    /// leftQuXian and rightQuXian are hidden whenever the matching one-line flag is set.
    /// </summary>
    public Transform leftQuXian, rightQuXian;
    /// <summary>
    /// 左边木块和右边木块距离更远 这个线就无用
    /// </summary>
    public bool isLeftOneLine;
    /// <summary>
    /// 右边木块和左边木块距离更远 这个线就无用
    /// </summary>
    public bool isRightOneLine;


    /// <summary>
    /// x,y of topTorus, filled only during the lock check.
    /// </summary>
    public Vector2 torus;
    /// <summary>
    /// x,y of TopMove, compared with torus to decide whether the ring is centred.
    /// </summary>
    public Vector2 middle;
    /// <summary>
    /// LLTop/LRDown and RLTop/RRDown are the upper-left and lower-right corners of a 0.02-wide
    /// square around each side mover's tip. The *OldPos values are snapshots taken at lock time;
    /// any later difference from them triggers the reset block in Update.
    /// </summary>
    public Vector3 LLTop, LRDown, RLTop, RRDown, totalFV, oldTotalFV, targetPos, oldYanShiQiPos, leftLineOriginalLocalPos, rightLineOriginalLoaclPos, LeftMoveDirOldPos, RightMoveDirOldPos, TopMoveDirOldPos;
    /// <summary>
    /// Button captions, rewritten by ChangeLanguage and by the two toggle methods.
    /// </summary>
    public Text showFrictionText, showAngleText, vrshowFrictionText, vrshowAngleText;


    /// <summary>
    /// Read in Update while a result is locked, to show or hide the force labels.
    /// </summary>
    public bool isShowFriction;
   
    /// <summary>
    /// Flipped by ShowAngle, which also swaps the button captions.
    /// </summary>
    public bool isShowAngle;

    /// <summary>
    /// 摩擦力最大线是否指向顶点
    /// </summary>
    public bool isTopLookAt;
    /// <summary>
    /// 拉力线是否指向顶点
    /// </summary>
    public bool isLeftLookAt, isRightLookAt;

    /// <summary>
    /// Its active state is set several times in Update; the zeroImage block near the end of Update
    /// runs last, so that block decides the final state each frame.
    /// </summary>
    public Transform vrFangDa;

    /// <summary>
    /// 延时器是否可以移动
    /// </summary>
    public bool isLockMove;
    /// <summary>
    /// 是否锁定摩擦力线
    /// </summary>
    public bool isLockTopLine;

    /// <summary>
    /// 左边勾码数量
    /// </summary>
    public int leftGouMaNum;
    /// <summary>
    /// 右边勾码数量
    /// </summary>
    public int rightGouMaNum;


    /// <summary>
    /// 顶端穿过地板速度
    /// </summary>
    public float topMoveSpeed;

    /// <summary>
    /// 顶端穿过地板偏移距离
    /// </summary>
    public float topTorusOffset;
    /// <summary>
    /// 滚轮到线的距离
    /// </summary>
    public float distanceRightToTorus;
    /// <summary>
    /// 滚轮到线的距离
    /// </summary>
    public float distanceLeftToTorus;
    /// <summary>
    /// 摩擦力线长度
    /// </summary>
    public float tanHuangF;
    /// <summary>
    /// 拉力线长度
    /// </summary>
    public float leftF, rightF;
    /// <summary>
    /// The min and max bounds of these controllers are rewritten from yanShiQi's x whenever
    /// yanShiQi has left its start position, followed by Refresh.
    /// </summary>
    public TCControler LeftMoveDirTC, RightMoveDirTC;
    /// <summary>
    /// Offsets from yanShiQi's x, set in Start to 0.014 and 0.155. With yanShiQi at x = 0.3 the
    /// left range becomes 0.145..0.286 and the right range 0.314..0.455.
    /// </summary>
    public float leftRightMoveDirTCXMin, leftRightMoveDirTCXMax;


    /// <summary>
    /// They widen the window around a tip square in which the top line stops following the pull;
    /// Start sets Y to 0.1 and X to 0.
    /// </summary>
    public float topLineOffsetY, topLineOffsetX;
    //显示拉力摩擦力文字偏移量
    public float textOffset;
    /// <summary>
    /// Magnitude of the pull used this frame: one side's force when only that side is loaded, or
    /// the length of the vector sum when both are loaded.
    /// </summary>
    public float totalF;
    /// <summary>
    /// Length of the resultant of the F1 and F2 directions, recomputed only at lock time.
    /// </summary>
    public float coverFAll;


    /// <summary>
    /// Set while yanShiQi is grabbed; once released, yanShiQi eases toward targetPos until it
    /// arrives.
    /// </summary>
    public bool isSelectLookMove;

    /// <summary>
    /// moveSpeed, resetRotation and targetPos are not set in this class, so their values come from
    /// the inspector or from other code.
    /// </summary>
    public float moveSpeed;
    public Quaternion resetRotation;
    public Text restart, vrrestart;

    /// <summary>
    /// 文字显示偏移量
    /// </summary>
    public float zOffset;
    /// <summary>
    /// Fills every caption with the Lab3D.languagesDic entry for the current language, for the
    /// screen and VR copies alike. It then passes each VR text to Lab3D.ChangePanelControlButton.
    /// Start calls it first, so the dictionary must already be loaded by then.
    /// </summary>
    public void ChangeLanguage()
    {
        showFrictionText.text = Lab3D.languagesDic ["PHY_GAO_011_ShowFriction"];
        vrshowFrictionText.text = Lab3D.languagesDic ["PHY_GAO_011_ShowFriction"];
        showAngleText.text = Lab3D.languagesDic ["PHY_GAO_011_ShowAngle"];
        vrshowAngleText.text = Lab3D.languagesDic ["PHY_GAO_011_ShowAngle"];
        restart.text = Lab3D.languagesDic ["PHY_GAO_003_Restart"];
        vrrestart.text = Lab3D.languagesDic ["PHY_GAO_003_Restart"];
        Lab3D.ChangePanelControlButton (vrshowFrictionText);
        Lab3D.ChangePanelControlButton (vrshowAngleText);
        Lab3D.ChangePanelControlButton (vrrestart);
    }


    #region 初始
    // Use this for initialization
    void Start()
    {
        // ChangeLanguage uses no fields that Start sets, so calling it before the rest of the
        // setup works.
        ChangeLanguage();
        instance = this;
        totalFV = Vector3.zero;
        oldTotalFV = Vector3.zero;
        // The handle rest point is 0.15 along each mover's forward. Update uses the same distance
        // when it snaps the handles back or checks how far they have been pulled.
        RightMoveDirOldPos = RightMove.position + RightMove.forward * 0.15f;
        LeftMoveDirOldPos = LeftMove.position + LeftMove.forward * 0.15f;
        // The top handle rests on TopMove's first child, whose local z is later used as the
        // adjustable top distance.
        TopMoveDir.position = TopMove.GetChild(0).position ;
        TopMoveDirOldPos = TopMoveDir.position ;
        //拉力起始长度
        leftF = 0;
        rightF = 0f;
        coverFAll = 0;
        tanHuangF = 0f;
        textOffset = 0.035f;
        isShowFriction = true;
        isShowAngle = true;

        isLeftOneLine = false;
        isRightOneLine = false; ;
        isLeftLookAt = false;
        isRightLookAt = false;
        isTopLookAt = false;
        isLockMove = false;
        isLockTopLine = false;
        topMoveSpeed = 10f;
        topTorusOffset = 0.0015f;
        // These bounds feed the TCControler min/max rewrite in Update; a smaller Max than Min
        // would invert the ranges.
        leftRightMoveDirTCXMin = 0.014f;
        leftRightMoveDirTCXMax = 0.155f;
        topLineOffsetX = 0f;
        // Captured once; nothing in Update restores them.
        leftLineOriginalLocalPos = LeftLineScale.localPosition;
        rightLineOriginalLoaclPos = RightLineScale.localPosition;
        // Update compares this start position with yanShiQi's current one to decide whether to
        // rewrite the controller bounds.
        oldYanShiQiPos = yanShiQi.position;
        leftGouMaNum = 0;
        rightGouMaNum = 0;
        // Scene identity and note names handed to the shared Lab3D state.
        Lab3D.currentSceneNotesName = "phy_gao_011_NotesCH";
        Lab3D.currentSceneName = "phy_gao_011";

        topLineOffsetY = 0.1f;

        // GameObject.Find returns null when nothing has that name, so the scene needs objects
        // named "Canvas" and "VRCanvas", each with a child "Restart" that carries a Button.
        canvas = GameObject.Find ("Canvas").transform;
        vrcanvas = GameObject.Find ("VRCanvas").transform;
        againButton = canvas.Find ("Restart").GetComponent<Button> ();
        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find ("Restart").GetComponent<Button> ();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.titleNamePY = "PHY_GAO_003_TitleName";
        Lab3D.currentSceneTitleName = "PHY_GAO_003_TitleName";
        // Initial look-at target and camera position for the lab view.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.55f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.75f, -1.3f);
    }

    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    #endregion

    // Update is called once per frame

    #region 更新

    void Update()
    {
        // Used throughout Update; the phy_gao_011_TanHuang singleton has to exist before the first
        // frame.
        phy_gao_011_TanHuang tanHuang = phy_gao_011_TanHuang.instance;

        // In VR mode the labels follow the VR head and use font size 250. Otherwise they follow
        // "Main Camera" with size 300, and the four tanHuang labels are also moved to ±50, ±20 at
        // depth zOffset.
        if (CameraMain_S.IsChange)
        {
            cameraMain = ShowLine.VR_Head.transform;
            F1NText.GetChild(0).GetComponent<TextMesh>().fontSize = 250;
            F2NText.GetChild(0).GetComponent<TextMesh>().fontSize = 250;
            F0ShadowNText.GetChild(0).GetComponent<TextMesh>().fontSize = 250;
            tanHuang.F0NText.GetChild(0).GetComponent<TextMesh>().fontSize = 250;
            tanHuang.F3NText.GetChild(0).GetComponent<TextMesh>().fontSize = 250;
            tanHuang.F1Text.GetComponent<TextMesh>().fontSize = 200;
            tanHuang.F13Text.GetComponent<TextMesh>().fontSize = 200;
            tanHuang.F2Text.GetComponent<TextMesh>().fontSize = 200;
            tanHuang.F23Text.GetComponent<TextMesh>().fontSize = 200;
        }
        else
        {
            // GameObject.Find runs by name on every frame in the non-VR branch.
            cameraMain = GameObject.Find("Main Camera").transform;
            F1NText.GetChild(0).GetComponent<TextMesh>().fontSize = 300;
            F2NText.GetChild(0).GetComponent<TextMesh>().fontSize = 300;
            F0ShadowNText.GetChild(0).GetComponent<TextMesh>().fontSize = 300;
            tanHuang.F0NText.GetChild(0).GetComponent<TextMesh>().fontSize = 300;
            tanHuang.F3NText.GetChild(0).GetComponent<TextMesh>().fontSize = 300;
            tanHuang.F1Text.GetComponent<TextMesh>().fontSize = 200;
            tanHuang.F13Text.GetComponent<TextMesh>().fontSize = 200;
            tanHuang.F2Text.GetComponent<TextMesh>().fontSize = 200;
            tanHuang.F23Text.GetComponent<TextMesh>().fontSize = 200;
            tanHuang.F1Text.localPosition = new Vector3(50, -20, zOffset);
            tanHuang.F13Text.localPosition = new Vector3(-50, -20, zOffset);
            tanHuang.F2Text.localPosition = new Vector3(50, 20, zOffset);
            tanHuang.F23Text.localPosition = new Vector3(-50, 20, zOffset);
        }

        // This setting can be overwritten later in the same Update by the zeroImage block.
        if (CameraMain_S.IsVR)
        {
            vrFangDa.gameObject.SetActive(true);
        }
        else
        {
            vrFangDa.gameObject.SetActive(false);
        }

        #region 延时器
        // Dragging yanShiQi is allowed only in VR-change mode, with nothing locked and both counts
        // at zero. If any of these fails, the else branch removes the tag again.
        if (CameraMain_S.IsChange && !isLockMove && !isLockTopLine && leftGouMaNum == 0 && rightGouMaNum == 0)
        {
            // Tagging it "SliderFace" makes it grabbable, and UpdatePlayerAndPlayerControl
            // refreshes the player so the tag change takes effect.
            if (yanShiQi.gameObject.tag == "Untagged")
            {
                yanShiQi.gameObject.tag = "SliderFace";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // After release (mouseState not 1), yanShiQi glides toward targetPos. Within 0.0001 it
            // snaps there and the hidden string lines come back.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                vrFangDa.gameObject.SetActive(false);
                yanShiQi.gameObject.layer = 0;
                // The blend factor is moveSpeed*deltaTime. With moveSpeed 5 at 60 fps about 8% of
                // the remaining gap closes each frame, so the approach slows as it nears the
                // target.
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, resetRotation, moveSpeed * Time.deltaTime);
                if ((yanShiQi.position - targetPos).magnitude < 0.0001f)
                {
                    yanShiQi.position = targetPos;
                    isSelectLookMove = false;
                    LeftDropLine.parent.gameObject.SetActive(true);
                    RightDropLine.parent.gameObject.SetActive(true);
                    TopLineTra.gameObject.SetActive(true);
                }
            }

            // Layer 8 combined with mouse down counts as a grab. The lines are hidden during the
            // move and are only re-shown in the arrival branch above or in the untag branch below.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
                if (TopLineTra.gameObject.activeSelf)
                {
                    LeftDropLine.parent.gameObject.SetActive(false);
                    RightDropLine.parent.gameObject.SetActive(false);
                    TopLineTra.gameObject.SetActive(false);
                }
            }
        }
        else if (yanShiQi.gameObject.tag == "SliderFace")
        {
            // Undoes the tag and restores the lines as soon as the drag conditions stop holding,
            // for example when a count becomes non-zero.
            yanShiQi.gameObject.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            LeftDropLine.parent.gameObject.SetActive(true);
            RightDropLine.parent.gameObject.SetActive(true);
            TopLineTra.gameObject.SetActive(true);
        }
        #endregion

        #region 移动物体
        // A handle closer than 0.13 to its mover is pushed back to 0.15 along the mover's forward,
        // so a mover can never aim at a point inside itself.
        if ((RightMoveDir.position - RightMove.position).magnitude < 0.13f)
        {
            RightMoveDir.position = RightMove.position + RightMove.forward.normalized * 0.15f;
        }
        if ((LeftMoveDir.position - LeftMove.position).magnitude < 0.13f)
        {
            LeftMoveDir.position = LeftMove.position + LeftMove.forward.normalized * 0.15f;
        }

        // Layer 8 is what the checks below treat as a grabbed handle; moving the handles to layer
        // 0 while locked stops any mover from turning.
        if (isLockMove)
        {
            TopMoveDir.gameObject.layer = 0;
            RightMoveDir.gameObject.layer = 0;
            LeftMoveDir.gameObject.layer = 0;
        }

        //文字随着摄像机旋转
        F0ShadowNText.LookAt(cameraMain, cameraMain.right);
        // Passing the camera's right as the up vector keeps each label facing the camera with a
        // consistent roll.
        F1NText.LookAt(cameraMain, cameraMain.right);
        F2NText.LookAt(cameraMain, cameraMain.right);
        tanHuang.F0NText.LookAt(cameraMain, cameraMain.right);
        tanHuang.F3NText.LookAt(cameraMain, cameraMain.right);
        tanHuang.F1Text.parent.LookAt(cameraMain, cameraMain.right);
        tanHuang.F13Text.parent.LookAt(cameraMain, cameraMain.right);
        tanHuang.F2Text.parent.LookAt(cameraMain, cameraMain.right);
        tanHuang.F23Text.parent.LookAt(cameraMain, cameraMain.right);

        // With no mouse input, every handle snaps back to its mover's rest point, so any offset
        // exists only while a drag is going on.
        if (Lab3D.mouseState == 0)
        {
            LeftMoveDir.position = LeftMove.position + LeftMove.forward * 0.15f;
            RightMoveDir.position = RightMove.position + RightMove.forward * 0.15f;
            TopMoveDir.position = TopMove.GetChild(0).position;
            TopMoveDir.rotation = TopMove.rotation;
        }
        else if (Lab3D.mouseState == 1)
        {
            // Only one mover turns per frame, checked in the order left, right, top. Each turns to
            // face its grabbed handle with world forward as up.
            if (LeftMoveDir.gameObject.layer == 8)
            {
                LeftMove.LookAt(LeftMoveDir.position, Vector3.forward);
            }
            else if (RightMoveDir.gameObject.layer == 8)
            {
                RightMove.LookAt(RightMoveDir.position, Vector3.forward);
            }
            else if (TopMoveDir.gameObject.layer == 8)
            {
                // Dragging the top handle turns TopMove and sets the handle distance, clamped to
                // 0.145..0.24, as the local z of TopMove's first child.
                TopMove.LookAt(TopMoveDir, Vector3.forward);
                float topDistance = (TopMove.position - TopMoveDir.position).magnitude;
                if (topDistance <= 0.145f)
                {
                    topDistance = 0.145f;
                }
                else if (topDistance >= 0.24f)
                {
                    topDistance = 0.24f;
                }

                // With only one side loaded and 8 or more units on it, the minimum distance rises
                // by 0.015 per unit above 7. For example, 10 units gives 0.145 + 3*0.015 = 0.19.
                if ((rightGouMaNum > 0 && leftGouMaNum == 0) || (rightGouMaNum == 0 && leftGouMaNum > 0))
                {
                    if (Mathf.Abs(rightGouMaNum - leftGouMaNum) >= 8 && topDistance < 0.145f + (Mathf.Abs(rightGouMaNum - leftGouMaNum) - 7) * 0.015f)
                    {
                        topDistance = 0.145f + (Mathf.Abs(rightGouMaNum - leftGouMaNum) - 7) * 0.015f;
                    }
                }
                TopMove.GetChild(0).localPosition = new Vector3(0, 0, topDistance);
            }
        }

        // The same minimum is enforced every frame, not only while dragging, by moving TopMove's
        // first child outward when it is too close.
        if ((rightGouMaNum > 0 && leftGouMaNum == 0) || (rightGouMaNum == 0 && leftGouMaNum > 0))
        {
            float topDirDistance = (TopMove.position - TopMoveDir.position).magnitude;
            if (Mathf.Abs(rightGouMaNum - leftGouMaNum) >= 8 && topDirDistance < 0.145f + (Mathf.Abs(rightGouMaNum - leftGouMaNum) - 7) * 0.015f)
            {
                topDirDistance = 0.145f + (Mathf.Abs(rightGouMaNum - leftGouMaNum) - 7) * 0.015f;
                TopMove.GetChild(0).localPosition = new Vector3(0, 0, topDirDistance);
            }
        }

        // Keeps the left handle range left of yanShiQi and the right range right of it whenever
        // yanShiQi has left its start position.
        if (oldYanShiQiPos != yanShiQi.position)
        {
            LeftMoveDirTC.min = new Vector3(yanShiQi.position.x - leftRightMoveDirTCXMax, LeftMoveDirTC.min.y, LeftMoveDirTC.min.z);
            LeftMoveDirTC.max = new Vector3(yanShiQi.position.x - leftRightMoveDirTCXMin, LeftMoveDirTC.max.y, LeftMoveDirTC.max.z);
            LeftMoveDirTC.Refresh();
            RightMoveDirTC.min = new Vector3(yanShiQi.position.x + leftRightMoveDirTCXMin, RightMoveDirTC.min.y, RightMoveDirTC.min.z);
            RightMoveDirTC.max = new Vector3(yanShiQi.position.x + leftRightMoveDirTCXMax, RightMoveDirTC.max.y, RightMoveDirTC.max.z);
            RightMoveDirTC.Refresh();
        }

        // The drop lines always point straight down, whatever their parents do.
        LeftDropLine.LookAt(LeftDropLine.position + Vector3.down, Vector3.forward);
        RightDropLine.LookAt(RightDropLine.position + Vector3.down, Vector3.forward);
        #endregion

        // zeroImage appears only when something is loaded or the spring is detached (fatherisDir
        // false), and only while the camera is on the negative-z side.
        if ((leftGouMaNum > 0 || rightGouMaNum > 0 || !tanHuang.fatherisDir) && cameraMain.position.z < 0f)
        {
            zeroImage.gameObject.SetActive(true);
            if (CameraMain_S.IsVR)
            {
                vrFangDa.gameObject.SetActive(true);
            }
            else
            {
                vrFangDa.gameObject.SetActive(false);
            }
        }
        else
        {
            zeroImage.gameObject.SetActive(false);
            vrFangDa.gameObject.SetActive(false);
        }

        #region 步骤提示
        // Step prompt priority is: locked result first, then both sides loaded, then either side
        // empty.
        if (isLockMove)
        {
            BuZhouSan();
        }
        else if (leftGouMaNum > 0 && rightGouMaNum > 0)
        {
            BuZhouEr();
        }
        else if (leftGouMaNum == 0 || rightGouMaNum == 0)
        {
            BuZhouYi();
        }
        #endregion

        #region 左右顶端是否正确检查
        // Each square is centred 0.148 along the mover's forward and spans ±0.01 in x and y. For a
        // tip at (0.2, 0.5) the corners are (0.19, 0.51) and (0.21, 0.49).
        LLTop = LeftMove.position + LeftMove.forward * 0.148f + new Vector3(-0.010f, 0.010f, 0);
        LRDown = LeftMove.position + LeftMove.forward * 0.148f + new Vector3(0.01f, -0.01f, 0);
        RLTop = RightMove.position + RightMove.forward * 0.148f + new Vector3(-0.010f, 0.010f, 0);
        RRDown = RightMove.position + RightMove.forward * 0.148f + new Vector3(0.01f, -0.01f, 0);

        // With nothing loaded all three lines aim at the ring. Otherwise, a ring inside one side's
        // tip square stops that side's line from aiming, and its length becomes zero below.
        if (leftGouMaNum == 0 && rightGouMaNum == 0)
        {
            isLeftLookAt = true;
            isRightLookAt = true;
            isTopLookAt = true;
        }
        else
        {
            if (topTorus.position.x > LLTop.x && topTorus.position.x < LRDown.x && topTorus.position.y < LLTop.y && topTorus.position.y > LRDown.y)
            {
                isLeftLookAt = false;
                isRightLookAt = true;
            }
            else if (topTorus.position.x > RLTop.x && topTorus.position.x < RRDown.x && topTorus.position.y < RLTop.y && topTorus.position.y > RRDown.y)
            {
                isLeftLookAt = true;
                isRightLookAt = false;
            }
            else
            {
                isLeftLookAt = true;
                isRightLookAt = true;
            }

            // The top line stops following the pull when the ring lies in the left square
            // (extended vertically by topLineOffsetY and rightward by topLineOffsetX) and the left
            // count is at least the right. The mirror test covers the right side; equal counts can
            // match either side.
            if (topTorus.position.x > LLTop.x && topTorus.position.x < LRDown.x + topLineOffsetX && topTorus.position.y < LLTop.y + topLineOffsetY && topTorus.position.y > LRDown.y - topLineOffsetY && leftGouMaNum >= rightGouMaNum)
            {
                isTopLookAt = false;
            }
            else if (topTorus.position.x > RLTop.x - topLineOffsetX && topTorus.position.x < RRDown.x && topTorus.position.y < RLTop.y + topLineOffsetY && topTorus.position.y > RRDown.y - topLineOffsetY && leftGouMaNum <= rightGouMaNum)
            {
                isTopLookAt = false;
            }
            else
            {
                isTopLookAt = true;
            }
        }
        #endregion

        #region 摩擦力计算
        // Each counted unit adds 0.5 to its side's force, so 3 units give 1.5.
        leftF = 0.5f * leftGouMaNum;
        rightF = 0.5f * rightGouMaNum;

        // With nothing loaded and the top line unlocked, the pull is zero and the top line hangs
        // straight down; tanHuangF is zeroed in the clamp block below.
        if (leftGouMaNum == 0 && rightGouMaNum == 0 && !isLockTopLine)
        {
            totalF = 0;
            TopLineTra.LookAt(TopLineTra.position + Vector3.down, Vector3.forward);
        }
        else if (leftGouMaNum > 0 && rightGouMaNum == 0)
        {
            // The top line eases toward the left roll's direction at rate deltaTime*topMoveSpeed,
            // about 0.17 per frame at 60 fps with the default speed of 10.
            if (isTopLookAt)
            {
                TopLineTra.LookAt(TopLineTra.position + Vector3.Lerp(TopLineTra.forward, LeftRoll.forward, Time.deltaTime * topMoveSpeed), Vector3.forward);
            }
            // A ring left of the left tip square overrides the easing and points the top line
            // straight down.
            if (topTorus.position.x < LLTop.x)
            {
                TopLineTra.forward = Vector3.down;
            }
            totalF = leftF;
            //上面木块的水平面的向量
            Vector3 tanHuangTemp = new Vector3(TopLineTra.parent.forward.x, TopLineTra.parent.forward.y, 0);
            // The top mover's axis is flattened onto the XY plane and the pull is projected onto
            // it. A projection pointing against the axis becomes the reading, for example 1.5 at
            // 60° gives 0.75; one along the axis gives 0. If neither exact equality holds,
            // tanHuangF keeps its previous value.
            Vector3 projectV = Vector3.Project(LeftRoll.forward.normalized * totalF, tanHuangTemp.normalized);
            if (projectV.normalized == -tanHuangTemp.normalized)
            {
                tanHuangF = projectV.magnitude;
            }
            else if (projectV.normalized == tanHuangTemp.normalized)
            {
                tanHuangF = 0f;
            }
        }
        else if (leftGouMaNum == 0 && rightGouMaNum > 0)
        {
            // Mirror of the left-only case, using the right roll, with the ring tested against the
            // right edge of the right square.
            if (isTopLookAt)
            {
                TopLineTra.LookAt(TopLineTra.position + Vector3.Lerp(TopLineTra.forward, RightRoll.forward, Time.deltaTime * topMoveSpeed), Vector3.forward);
            }
            if (topTorus.position.x > RRDown.x)
            {
                TopLineTra.forward = Vector3.down;
            }
            totalF = rightF;
            Vector3 tanHuangTemp = new Vector3(TopLineTra.parent.forward.x, TopLineTra.parent.forward.y, 0);
            Vector3 projectV = Vector3.Project(RightRoll.forward.normalized * totalF, tanHuangTemp.normalized);
            if (projectV.normalized == -tanHuangTemp.normalized)
            {
                tanHuangF = projectV.magnitude;
            }
            else if (projectV.normalized == tanHuangTemp.normalized)
            {
                tanHuangF = 0f;
            }
        }
        else if (leftGouMaNum > 0 && rightGouMaNum > 0)
        {
            // With both sides loaded the pull is the vector sum of the two roll directions
            // weighted by their forces. totalF and the reading only update while the top line is
            // following.
            totalFV = LeftRoll.forward.normalized * leftF + RightRoll.forward.normalized * rightF;
            if (isTopLookAt)
            {
                TopLineTra.LookAt(TopLineTra.position + Vector3.Lerp(TopLineTra.forward, totalFV, Time.deltaTime * topMoveSpeed), Vector3.forward);
                totalF = totalFV.magnitude;
                Vector3 tanHuangTemp = new Vector3(TopLineTra.parent.forward.x, TopLineTra.parent.forward.y, 0);
                Vector3 projectV = Vector3.Project(totalFV, tanHuangTemp.normalized);
                if (projectV.normalized == -tanHuangTemp.normalized)
                {
                    tanHuangF = projectV.magnitude;
                }
                else if (projectV.normalized == tanHuangTemp.normalized)
                {
                    tanHuangF = 0f;
                }
            }
        }

        // Unless the top line is locked, the reading is clamped to 0..5 and forced to 0 when
        // nothing is loaded. The board depth is then -0.025 - 0.0181*F, so F = 5 gives -0.1155.
        if (!isLockTopLine)
        {
            if (tanHuangF < 0f)
            {
                tanHuangF = 0f;
            }
            else if (tanHuangF > 5f)
            {
                tanHuangF = 5f;
            }
            if (leftGouMaNum == 0 && rightGouMaNum == 0)
            {
                tanHuangF = 0f;
            }
            tanHuangBoard.localPosition = new Vector3(tanHuangBoard.localPosition.x, tanHuangBoard.localPosition.y, -0.025f - 0.018099999f * tanHuangF);
        }
        #endregion

        #region 左右瞄向线
        // Distances are measured in the XY plane only, from each tip (0.15 along forward) to the
        // ring, minus 0.0044. The line z scale is that distance divided by 0.1, so 0.25 becomes
        // 2.5.
        Vector3 rightTipToTorus = topTorus.position - (RightMove.position + RightMove.forward * 0.15f);
        distanceRightToTorus = Mathf.Sqrt(rightTipToTorus.x * rightTipToTorus.x + rightTipToTorus.y * rightTipToTorus.y) - 0.0044f;

        Vector3 leftTipToTorus = topTorus.position - (LeftMove.position + LeftMove.forward * 0.15f);
        distanceLeftToTorus = Mathf.Sqrt(leftTipToTorus.x * leftTipToTorus.x + leftTipToTorus.y * leftTipToTorus.y) - 0.0044f;

        if (isLeftLookAt)
        {
            LeftLineScale.localScale = new Vector3(1, 1, distanceLeftToTorus / 0.1f);
        }
        else
        {
            LeftLineScale.localScale = new Vector3(1, 1, 0);
        }
        if (isRightLookAt)
        {
            RightLineScale.localScale = new Vector3(1, 1, distanceRightToTorus / 0.1f);
        }
        else
        {
            RightLineScale.localScale = new Vector3(1, 1, 0);
        }

        // Each roll aims at its tip plus a small offset. Subtracting the z gap between mover and
        // roll keeps the aim point near the roll's own depth.
        if (isRightLookAt)
        {
            RightRoll.forward = RightMove.position + RightMove.forward * 0.15f + new Vector3(0.005f, 0.008f, 0) +
             Vector3.back * (RightMove.position.z - RightRoll.position.z) - RightRoll.position;
        }
        if (isLeftLookAt)
        {
            LeftRoll.forward = LeftMove.position + LeftMove.forward * 0.15f + new Vector3(-0.005f, 0.01f, 0) +
             Vector3.back * (LeftMove.position.z - LeftRoll.position.z) - LeftRoll.position;
        }

        // When the ring is within 0.005 of a tip square's outer edge or beyond it, that side
        // switches to one straight vertical line and its curve object is hidden.
        if (topTorus.position.x < LLTop.x + 0.005f)
        {
            isLeftOneLine = true;
            leftQuXian.gameObject.SetActive(false);
        }
        else
        {
            isLeftOneLine = false;
            leftQuXian.gameObject.SetActive(true);
        }
        if (topTorus.position.x > RRDown.x - 0.005f)
        {
            isRightOneLine = true;
            rightQuXian.gameObject.SetActive(false);
        }
        else
        {
            isRightOneLine = false;
            rightQuXian.gameObject.SetActive(true);
        }

        // In one-line mode the roll points down and the drop line slides down by the aim distance;
        // otherwise it returns to its parent's origin.
        if (isLeftOneLine)
        {
            LeftRoll.forward = Vector3.down;
            LeftDropLine.position = LeftRoll.position + Vector3.down * distanceLeftToTorus;
        }
        else
        {
            LeftDropLine.localPosition = Vector3.zero;
        }
        if (isRightOneLine)
        {
            RightRoll.forward = Vector3.down;
            RightDropLine.position = RightRoll.position + Vector3.down * distanceRightToTorus;
        }
        else
        {
            RightDropLine.localPosition = Vector3.zero;
        }

        // Drop length grows as the aim distance shrinks: 0.25 - d, so d = 0.1 gives scale 1.5.
        // Above 0.24 the previous scale is kept.
        if (distanceLeftToTorus <= 0.24f)
        {
            LeftDropLine.localScale = new Vector3(1, 1, (0.25f - distanceLeftToTorus) / 0.1f);
        }
        if (distanceRightToTorus <= 0.24f)
        {
            RightDropLine.localScale = new Vector3(1, 1, (0.25f - distanceRightToTorus) / 0.1f);
        }
        // Each side ring hangs 0.004 below the end of its drop line, whose length is z scale times
        // 0.1.
        leftTorus.position = LeftDropLine.position + Vector3.down * (LeftDropLine.localScale.z * .1f + .004f);
        rightTorus.position = RightDropLine.position + Vector3.down * (RightDropLine.localScale.z * .1f + .004f);
        #endregion

        #region 锁定结果
        // A result can only lock while the top handle is grabbed and nothing is locked yet, and
        // only once the ring is within topTorusOffset (0.0015) of TopMove's centre in XY.
        if (!isLockMove && TopMoveDir.gameObject.layer == 8)
        {
            torus = new Vector2(topTorus.position.x, topTorus.position.y);
            middle = new Vector2(TopMove.position.x, TopMove.position.y);

            // Arrow lengths use 1.3 per unit of force. A reading of 2 gives F0Shadow z = 2.6, and
            // 3 left units (1.5) give F1 z = 1.95.
            if (leftGouMaNum > 0 && rightGouMaNum > 0)
            {
                Vector2 topV = torus - middle;
                if (topV.magnitude <= topTorusOffset)
                {
                    TiShiSuccess();
                    TopMoveDir.gameObject.layer = 0;
                    BuZhouSan();
                    arrowTra.gameObject.SetActive(true);
                    F0VirtualLine.gameObject.SetActive(true);
                    F0Shadow.localScale = new Vector3(F0Shadow.localScale.x, F0Shadow.localScale.y, tanHuangF * 1.3f);
                    F1.localScale = new Vector3(F1.localScale.x, F1.localScale.y, leftGouMaNum * 0.5f / 1f * 1.3f);
                    F2.localScale = new Vector3(F2.localScale.x, F2.localScale.y, rightGouMaNum * 0.5f / 1f * 1.3f);
                    // Guards the reciprocal; the child line's scale cancels F0Shadow's stretch.
                    if (F0Shadow.localScale.z > 0f)
                    {
                        F0VirtualLine.localScale = new Vector3(1, 1, 1 / F0Shadow.localScale.z);
                    }
                    F1.LookAt(LeftRoll.position + LeftRoll.forward, Vector3.forward);
                    F2.LookAt(RightRoll.position + RightRoll.forward, Vector3.forward);

                    // A reading under 0.05 counts as none: the shadow arrow is hidden, the units
                    // are reset, and further down isLockTopLine is set instead of isLockMove.
                    if (tanHuangF >= 0.05f)
                    {
                        F0Shadow.gameObject.SetActive(true);
                        F0ShadowFixed.gameObject.SetActive(true);
                        F0ShadowNText.gameObject.SetActive(true);
                        // fAll is TopMove's position minus the resultant pull, so F0Shadow faces
                        // against the pull. TopMove then faces along F0Shadow and the top line
                        // faces the opposite way.
                        Vector3 fAll = TopMove.position - (LeftRoll.forward.normalized * leftF + RightRoll.forward.normalized * rightF);
                        F0Shadow.LookAt(fAll, Vector3.forward);
                        TopMove.LookAt(F0Shadow.position + F0Shadow.forward, Vector3.forward);
                        TopLineTra.LookAt(F0Shadow.position - F0Shadow.forward, Vector3.forward);
                    }
                    else
                    {
                        F0Shadow.gameObject.SetActive(false);
                        F0ShadowFixed.gameObject.SetActive(false);
                        F0ShadowNText.gameObject.SetActive(false);
                        AllGoumaReset();
                        leftGouMaNum = 0;
                        rightGouMaNum = 0;
                    }

                    // Arrow heads sit at 0.143 per unit of force, because dividing the scale by
                    // 1.3 brings it back to force. A reading of 2 puts the head 0.286 along the
                    // arrow.
                    F0ShadowFixed.position = F0Shadow.position + F0Shadow.forward.normalized * 0.143f * F0Shadow.localScale.z / 1.3f;
                    F0ShadowFixed.GetChild(1).localScale = new Vector3(F0ShadowFixed.GetChild(1).localScale.x, F0ShadowFixed.GetChild(1).localScale.y, F0Shadow.localScale.z);
                    F0ShadowFixed.LookAt(F0ShadowFixed.position + F0Shadow.forward, Vector3.forward);
                    // Readings below 1.9 shift the label sideways by textOffset; larger ones keep
                    // it on the arrow head.
                    if (tanHuangF < 1.9f)
                    {
                        F0ShadowNText.position = F0ShadowFixed.position + F0ShadowFixed.right.normalized * textOffset;
                    }
                    else
                    {
                        F0ShadowNText.position = F0ShadowFixed.position;
                    }
                    // The reading is shown with two decimals, while leftF and rightF use default
                    // formatting, which works because they are multiples of 0.5.
                    F0ShadowNText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}N", tanHuangF);

                    F1Fixed.gameObject.SetActive(true);
                    F1NText.GetChild(0).gameObject.SetActive(true);
                    F1Fixed.position = F1.position + F1.forward.normalized * 0.143f * F1.localScale.z / 1.3f;
                    F1Fixed.GetChild(1).localScale = new Vector3(F1Fixed.GetChild(1).localScale.x, F1Fixed.GetChild(1).localScale.y, F1.localScale.z);
                    F1Fixed.LookAt(F1Fixed.position + F1.forward, Vector3.forward);
                    F1NText.position = F1Fixed.position;
                    F1NText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}N", leftF);

                    F2Fixed.gameObject.SetActive(true);
                    F2NText.GetChild(0).gameObject.SetActive(true);
                    F2Fixed.position = F2.position + F2.forward.normalized * 0.143f * F2.localScale.z / 1.3f;
                    F2Fixed.GetChild(1).localScale = new Vector3(F2Fixed.GetChild(1).localScale.x, F2Fixed.GetChild(1).localScale.y, F2.localScale.z);
                    F2Fixed.LookAt(F2Fixed.position + F2.forward, Vector3.forward);
                    F2NText.position = F2Fixed.position;
                    F2NText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}N", rightF);

                    // topMoveTanhuang depth is 0.1445 + 0.0181 times the length of the resultant
                    // built from the turned F1 and F2 directions.
                    Vector3 coverFV = F1.forward.normalized * leftGouMaNum * 0.5f + F2.forward.normalized * rightGouMaNum * 0.5f;
                    coverFAll = coverFV.magnitude;
                    topMoveTanhuang.localPosition = new Vector3(topMoveTanhuang.localPosition.x, topMoveTanhuang.localPosition.y, 0.1445f + 0.018099999f * coverFV.magnitude);

                    // These snapshots are compared each frame by the reset block; any later change
                    // in handle position clears the spring state.
                    LeftMoveDirOldPos = LeftMove.position + LeftMove.forward * 0.15f;
                    RightMoveDirOldPos = RightMove.position + RightMove.forward * 0.15f;
                    TopMoveDir.position = TopMove.GetChild(0).position;
                    TopMoveDirOldPos = TopMoveDir.position;

                    // Only a real reading locks the movers; otherwise the top line locks, the top
                    // handle is released and ShowLine.UseObj is cleared.
                    if (tanHuangF >= 0.05f)
                    {
                        isLockMove = true;
                    }
                    else
                    {
                        isLockMove = false;
                        isLockTopLine = true;
                        TopMoveDir.gameObject.layer = 0;
                        ShowLine.UseObj = null;
                    }
                }
            }
            else if ((leftGouMaNum > 0 && rightGouMaNum == 0) || (leftGouMaNum == 0 && rightGouMaNum > 0))
            {
                // The single-side branch always shows the shadow arrow and always sets isLockMove,
                // whatever the reading.
                Vector2 topV = torus - middle;
                if (topV.magnitude <= topTorusOffset)
                {
                    TiShiSuccess();
                    TopMoveDir.gameObject.layer = 0;
                    BuZhouSan();
                    arrowTra.gameObject.SetActive(true);
                    F0VirtualLine.gameObject.SetActive(true);
                    F0Shadow.localScale = new Vector3(F0Shadow.localScale.x, F0Shadow.localScale.y, tanHuangF * 1.3f);
                    F1.localScale = new Vector3(F1.localScale.x, F1.localScale.y, leftGouMaNum * 0.5f / 1f * 1.3f);
                    F2.localScale = new Vector3(F2.localScale.x, F2.localScale.y, rightGouMaNum * 0.5f / 1f * 1.3f);
                    // With one side loaded the reading is taken from the projection above, and its
                    // reciprocal is used without the zero check of the two-sided branch.
                    F0VirtualLine.localScale = new Vector3(1, 1, 1 / F0Shadow.localScale.z);
                    F1.LookAt(LeftRoll.position + LeftRoll.forward, Vector3.forward);
                    F2.LookAt(RightRoll.position + RightRoll.forward, Vector3.forward);

                    F0Shadow.gameObject.SetActive(true);
                    F0ShadowFixed.gameObject.SetActive(true);
                    F0ShadowNText.gameObject.SetActive(true);
                    Vector3 fAll = TopMove.position - (LeftRoll.forward.normalized * leftF + RightRoll.forward.normalized * rightF);
                    F0Shadow.LookAt(fAll, Vector3.forward);
                    TopMove.LookAt(F0Shadow.position + F0Shadow.forward, Vector3.forward);
                    TopLineTra.LookAt(F0Shadow.position - F0Shadow.forward, Vector3.forward);

                    F0ShadowFixed.position = F0Shadow.position + F0Shadow.forward.normalized * 0.143f * F0Shadow.localScale.z / 1.3f;
                    F0ShadowFixed.GetChild(1).localScale = new Vector3(F0ShadowFixed.GetChild(1).localScale.x, F0ShadowFixed.GetChild(1).localScale.y, F0Shadow.localScale.z);
                    F0ShadowFixed.LookAt(F0ShadowFixed.position + F0Shadow.forward, Vector3.forward);
                    // The shadow label is offset to the arrow's right, and the side labels below
                    // to their left.
                    F0ShadowNText.position = F0ShadowFixed.position + F0ShadowFixed.right.normalized * textOffset;
                    F0ShadowNText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}N", tanHuangF);

                    // Only the loaded side's arrow head and label are shown; the empty side's are
                    // hidden.
                    if (leftGouMaNum > 0)
                    {
                        F1Fixed.gameObject.SetActive(true);
                        F1NText.GetChild(0).gameObject.SetActive(true);
                        F1Fixed.position = F1.position + F1.forward.normalized * 0.143f * F1.localScale.z / 1.3f;
                        F1Fixed.GetChild(1).localScale = new Vector3(F1Fixed.GetChild(1).localScale.x, F1Fixed.GetChild(1).localScale.y, F1.localScale.z);
                        F1Fixed.LookAt(F1Fixed.position + F1.forward, Vector3.forward);
                        F1NText.position = F1Fixed.position - F1Fixed.right.normalized * textOffset;
                        F1NText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}N", leftF);
                    }
                    else
                    {
                        F1Fixed.gameObject.SetActive(false);
                        F1NText.GetChild(0).gameObject.SetActive(false);
                    }

                    if (rightGouMaNum > 0)
                    {
                        F2Fixed.gameObject.SetActive(true);
                        F2NText.GetChild(0).gameObject.SetActive(true);
                        F2Fixed.position = F2.position + F2.forward.normalized * 0.143f * F2.localScale.z / 1.3f;
                        F2Fixed.GetChild(1).localScale = new Vector3(F2Fixed.GetChild(1).localScale.x, F2Fixed.GetChild(1).localScale.y, F2.localScale.z);
                        F2Fixed.LookAt(F2Fixed.position + F2.forward, Vector3.forward);
                        F2NText.position = F2Fixed.position - F2Fixed.right.normalized * textOffset;
                        F2NText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}N", rightF);
                    }
                    else
                    {
                        F2Fixed.gameObject.SetActive(false);
                        F2NText.GetChild(0).gameObject.SetActive(false);
                    }

                    Vector3 coverFV = F1.forward.normalized * leftGouMaNum * 0.5f + F2.forward.normalized * rightGouMaNum * 0.5f;
                    coverFAll = coverFV.magnitude;
                    topMoveTanhuang.localPosition = new Vector3(topMoveTanhuang.localPosition.x, topMoveTanhuang.localPosition.y, 0.1445f + 0.018099999f * coverFV.magnitude);

                    LeftMoveDirOldPos = LeftMove.position + LeftMove.forward * 0.15f;
                    RightMoveDirOldPos = RightMove.position + RightMove.forward * 0.15f;
                    TopMoveDir.position = TopMove.GetChild(0).position;
                    TopMoveDirOldPos = TopMoveDir.position;
                    // Snapshots and the move lock are set exactly as in the two-sided branch.
                    isLockMove = true;
                }
            }
        }

        //旋转过弹簧后，摩擦力归0并锁定
        if (tanHuang.tanHuangDir.gameObject.layer == 8 && Lab3D.mouseState == 1 && isLockMove)
        {
            // Grabbing the spring direction handle while locked zeroes both counts, locks the top
            // line, resets all units and returns the board to its rest depth. isLockMove stays
            // set.
            leftGouMaNum = 0;
            rightGouMaNum = 0;
            isLockTopLine = true;
            AllGoumaReset();
            tanHuangBoard.localPosition = new Vector3(tanHuangBoard.localPosition.x, tanHuangBoard.localPosition.y, -0.025f);
        }

        // When the spring is detached and covered, or the reading is under 0.05, any load or
        // handle movement since the lock snapshot restores the spring and virtual lines to rest
        // and unlocks the top line.
        if ((!tanHuang.fatherisDir && tanHuang.isCover) || tanHuangF < 0.05f)
        {
            if (leftGouMaNum > 0 || rightGouMaNum > 0 || LeftMoveDirOldPos != LeftMoveDir.position || RightMoveDirOldPos != RightMoveDir.position || TopMoveDirOldPos != TopMoveDir.position)
            {
                arrowTra.gameObject.SetActive(false);
                F1VirtualLine.SetParent(F1);
                F1VirtualLine.localPosition = new Vector3(0, -0.0047f, 0);
                F1VirtualLine.gameObject.SetActive(false);
                F2VirtualLine.SetParent(F2);
                F2VirtualLine.localPosition = new Vector3(0, -0.0047f, 0);
                F2VirtualLine.gameObject.SetActive(false);
                F1VirtualLineDir.localPosition = Vector3.zero;
                F2VirtualLineDir.localPosition = Vector3.zero;
                tanHuang.transform.SetParent(tanHuang.tanHuangDir);
                tanHuang.tanHuangDir.rotation = tanHuang.ResetRotaion;
                tanHuang.tanHuangDir.position = tanHuang.ResetPos;
                tanHuang.transform.localPosition = Vector3.zero;
                tanHuang.transform.localRotation = Quaternion.identity;
                tanHuang.tanHuangL.localPosition = new Vector3(0, 0, 0.025f);
                tanHuang.fatherisDir = true;
                tanHuang.F0.gameObject.SetActive(false);
                tanHuang.F3.gameObject.SetActive(false);
                tanHuang.F0Fixed.gameObject.SetActive(false);
                tanHuang.F3Fixed.gameObject.SetActive(false);
                tanHuang.F0NText.gameObject.SetActive(false);
                tanHuang.F3NText.gameObject.SetActive(false);
                tanHuang.isCover = false;
                tanHuang.TextTra.gameObject.SetActive(false);
                isLockTopLine = false;
            }
        }

        // While anything is locked, labels follow isShowFriction. The shadow label additionally
        // needs a reading above 0.05 and an uncovered spring, and the arrow shows only when the
        // camera is at negative z.
        if (isLockMove || isLockTopLine)
        {
            if (isShowFriction)
            {
                if (tanHuangF > 0.05f && !tanHuang.isCover)
                {
                    F0ShadowNText.gameObject.SetActive(true);
                }
                F1NText.gameObject.SetActive(true);
                F2NText.gameObject.SetActive(true);
            }
            else
            {
                F0ShadowNText.gameObject.SetActive(false);
                F1NText.gameObject.SetActive(false);
                F2NText.gameObject.SetActive(false);
            }

            // Same camera-side rule as zeroImage: the arrow is shown only when viewed from the
            // negative-z side.
            if (cameraMain.position.z < 0f)
            {
                arrowTra.gameObject.SetActive(true);
            }
            else
            {
                arrowTra.gameObject.SetActive(false);
            }
        }
        #endregion
    }
    #endregion

    //重置左右拉动物体
    public void AllGoumaReset()
    {
        // GetComponent returns null when the component is absent, so every object gouma1..gouma10
        // must carry phy_gao_011_GouMa.
        gouma1.GetComponent<phy_gao_011_GouMa>().Reset();
        gouma2.GetComponent<phy_gao_011_GouMa>().Reset();
        gouma3.GetComponent<phy_gao_011_GouMa>().Reset();
        gouma4.GetComponent<phy_gao_011_GouMa>().Reset();
        gouma5.GetComponent<phy_gao_011_GouMa>().Reset();
        gouma6.GetComponent<phy_gao_011_GouMa>().Reset();
        gouma7.GetComponent<phy_gao_011_GouMa>().Reset();
        gouma8.GetComponent<phy_gao_011_GouMa>().Reset();
        gouma9.GetComponent<phy_gao_011_GouMa>().Reset();
        gouma10.GetComponent<phy_gao_011_GouMa>().Reset();
    }

    /// <summary>
    /// Shows the success message from languagesDic through TiShiCtrl, with 3 as the second
    /// argument.
    /// </summary>
    public void TiShiSuccess()
    {
        // TiShiCtrl.instance must already exist when a lock happens.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["PHY_GAO_003_TiShiSuccess"], 3);
    }
    public void TiShiIsLock()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["PHY_GAO_003_TiShiIsLock"], 5);
    }
    /// <summary>
    /// Step prompts pair a text key with a step label key; Update calls one of them every frame
    /// according to the load and lock state.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic ["PHY_GAO_003_ShiTiShiOver"], Lab3D.languagesDic ["PHY_GAO_001_YA"]);
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic ["PHY_GAO_003_ShiTiShi"], Lab3D.languagesDic ["PHY_GAO_001_SHANG"]);
    }
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic ["PHY_GAO_003_TiShi"], Lab3D.languagesDic ["PHY_GAO_001_SAN"]);
    }


    private void RestartScene()
    {
        // Reloading by name discards every counter and lock, and Start runs again on the new
        // instance.
        SceneManager.LoadScene("phy_gao_011");

    }


    public void ShowFriction()
    {
        // Only flips the flag and the captions; Update applies the flag to the labels on its next
        // run while a result is locked.
        isShowFriction = !isShowFriction;
        if (isShowFriction)
        {
            //show text

            showFrictionText.text = Lab3D.languagesDic["PHY_GAO_011_ShowFriction"];
            vrshowFrictionText.text = Lab3D.languagesDic["PHY_GAO_011_ShowFriction"];
        }
        else
        {
            //hide text
            showFrictionText.text = Lab3D.languagesDic["PHY_GAO_011_UnShowFriction"];
            vrshowFrictionText.text = Lab3D.languagesDic["PHY_GAO_011_UnShowFriction"];
        }
    }

    public void ShowAngle()
    {
        // Flips isShowAngle and swaps the screen and VR captions to match.
        isShowAngle = !isShowAngle;
        if (isShowAngle)
        {
            //show text
            showAngleText.text = Lab3D.languagesDic["PHY_GAO_011_ShowAngle"];
            vrshowAngleText.text = Lab3D.languagesDic["PHY_GAO_011_ShowAngle"];
        }
        else
        {
            //hide text
            showAngleText.text = Lab3D.languagesDic["PHY_GAO_011_UnShowAngle"];
            vrshowAngleText.text = Lab3D.languagesDic["PHY_GAO_011_UnShowAngle"];
        }
    }


    public void OnApplicationQuit()
    {

    }



}
