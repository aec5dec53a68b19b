/*
 * Drives a draggable 3D lab scene frame by frame. Start must run first: it sets the static
 * instance, caches the left/right local positions, wires both canvases' restart buttons and speed
 * sliders, resets the three signed charge values and their maxima, and shows step one. Each Update
 * then draws the sign markers for each charge, spins discs and scrolls belt textures in proportion
 * to the shared slider value, and flashes a four-frame spark with sound when two points come
 * close. It also keeps three draggable objects from overlapping along x and moves a step counter
 * from 1 to 4, showing a prompt at each step. Objects count as selected only while they are on
 * layer 8 and Lab3D.mouseState is 1; all four draggable objects are put back on layer 0 whenever
 * mouseState is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Events;

public partial class phy_gao_028 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_gao_028 instance;
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;

    /// <summary>
    /// When mouseState is 0, Update snaps each Dir transform back onto its Bing transform. When
    /// mouseState is 1 and a Dir transform is on layer 8, left or right turns to face it.
    /// </summary>
    public Transform leftBing, leftBingDir, rightBing, rightBingDir;
    public Transform left, right, rotateCenter, yuanPanForward, yuanPanBack;

    public Transform hand;
    /// <summary>
    /// The two local positions are captured in Start and written back every Update, so LookAt can
    /// turn left and right without them drifting. While isMoveHand is set, hand moves toward
    /// handTarget.
    /// </summary>
    Vector3 leftLocalPos, rightLocalPos, handTarget;
    public Transform zuoChuDian, youChuDian, qiDianJiLeftDianHe, qiDianjiRightDianHe;
    public Transform fangDian, yanDianQi, qiDianJi, jinShuKuang, quDianQi;


    #region 挂机飞的
    /// <summary>
    /// Each sign marker group is passed to SetZhengFu, which needs at least five children under it.
    /// </summary>
    public Transform yanDianQiZheng, yanDianQiLeftZheng, yanDianQiRightZheng, yanDianQiFu, yanDianQiLeftFu, yanDianQiRightFu, quDianQiZheng
        , quDianQiFu, jinShuQiuZheng, jinShuQiuFu, jinShuKuangZheng, jinShuKuangFu, yanDianQiBall, yanDianQiBoxLeft, yanDianQiBoxRight
        , jinShuKuangBall, quDianQiDianHe, yanDianQiDianHe, qiDianJiDianHe, jinShuKuangDianHe, jinShuKuangNeiZheng, jinShuKuangNeiFu
        , jinShuKuangGanYingZheng, jinShuKuangGanYingFu, diPan;
    #endregion


    public Text showButtonText, vrshowButtonText;
    /// <summary>
    /// Update rewrites min and max on these controllers and calls Refresh after each change.
    /// </summary>
    public TCControler jinShuKuangTc, qiDianJiTc;
    public AudioSource qiDianSound;

    public Slider speedSlider, vrspeedSlider;

    /// <summary>
    /// 判断金属块是否推杆
    /// </summary>
    public bool isJinShuKuangPush;


    /// <summary>
    /// While true, Update shows hand and moves it toward handTarget at 0.3 units per second. It
    /// clears itself and hides hand on arrival, and HandReturn then reports true.
    /// </summary>
    public bool isMoveHand;

    /// <summary>
    /// 判断电荷是否显示
    /// </summary>
    public bool isShowDianHe;

    /// <summary>
    /// 判断选择的
    /// </summary>
    public bool isSelectJinShuKuang, isSelectQiDianJi, isSelectYanDianQi;

    /// <summary>
    /// 当前的电荷
    /// </summary>
    public float quDianQiQ, yanDianQiQ, jinShuKuangQ;
    public float jinShuKuangK;
    /// <summary>
    /// Start resets these maxima, so values set in the inspector are overwritten.
    /// </summary>
    public float yanDianQiQMax = 20, quDianQiQMax = 10, jinShuKuangQMax = 20;

    public Material piDaiForward, piDaiBack;

    /// <summary>
    /// 旋转速度
    /// </summary>
    public float rotateSpeed = 5, paDaiSpeed = 0.05f;

    /// <summary>
    /// 实验步骤
    /// </summary>
    public int buZhouNum;


    /// <summary>
    /// Looks up each label in Lab3D.languagesDic and writes it to the flat canvas, the VR canvas
    /// and the scene text meshes. Start calls it before anything else.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["restartText"];
        vrrestartText.text = Lab3D.languagesDic["restartText"];
        showBtnTx.text = Lab3D.languagesDic["showMoveElectric"];
        vrshowBtnTx.text = Lab3D.languagesDic["showMoveElectric"];
        zhuanDongSuLv.text = Lab3D.languagesDic["rotateSpeed"];
        vrzhuanDongSuLv.text = Lab3D.languagesDic["rotateSpeed"];
        yanDianQiTx.text = Lab3D.languagesDic["167_jinShu"];
        quDianQiTx.text = Lab3D.languagesDic["167_daoTi"];
        qiDianJiTx.text = Lab3D.languagesDic["167_bian"];
        dianChaTx.text = Lab3D.languagesDic["167_dianCha"];
        jueYuanTx.text = Lab3D.languagesDic["167_guoChuan"];
    }

    /// <summary>
    /// Order matters: instance is set first, and BuZhouYi runs last so the step-one prompt appears
    /// only after all state has been reset. GameObject.Find returns null if either canvas is
    /// missing, which throws at the .transform access.
    /// </summary>
    void Start()
    {
        instance = this;
        ChangeLanguage();
        canvas = GameObject.Find("Canvas").transform;
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        // Both restart buttons reload this scene, which rebuilds every field from scratch.
        againButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.83f, -1.4f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.55f, 0);
        // Cached before the first Update, which restores these positions every frame.
        leftLocalPos = left.localPosition;
        rightLocalPos = right.localPosition;
        isMoveHand = false;
        // These resets override any inspector values, so they are the real starting state.
        rotateSpeed = 5;
        paDaiSpeed = 0.05f;
        speedSlider.onValueChanged.AddListener(SpeedSliderChange);
        isJinShuKuangPush = true;
        Lab3D.currentSceneName = "phy_gao_028";
        jinShuKuangQ = 0;
        yanDianQiQ = 0;
        quDianQiQ = 0;
        yanDianQiQMax = 20;
        quDianQiQMax = 10;
        jinShuKuangQMax = 20;
        isSelectJinShuKuang = false;
        isSelectQiDianJi = false;
        isSelectYanDianQi = false;
        // Marker display starts switched on; OnClickShowButton toggles it.
        isShowDianHe = true;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        Lab3D.currentSceneTitleName = "控制变量法";
        Lab3D.currentSceneNotesName = "实验室：物理//高中物理//电场//探究静电力.zip";
        Lab3D.titleNamePY = "物理";
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        // Same handler as the flat canvas button.
        vragainButton.onClick.AddListener(RestartScene);
        // Each slider's handler copies its value to the other, so both stay in step.
        vrspeedSlider.onValueChanged.AddListener(VRSpeedSliderChange);
        buZhouNum = 0;
        BuZhouYi();
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    public Text restartText, vrrestartText, showBtnTx, vrshowBtnTx;
    void RestartScene()
    {
        // Reloads by name, so the scene must be in the build under this exact name.
        SceneManager.LoadScene("phy_gao_028");
    }

    void Update()
    {
        // The VR canvas takes raycast input only while CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // When mouseState is 1, the rotating parts aim at their dragged direction handles. When
        // mouseState is 0, the handles are snapped back onto their anchors.
        if (Lab3D.mouseState == 1)
        {
            if (leftBingDir.gameObject.layer == 8)
            {
                left.LookAt(leftBingDir, Vector3.back);
            }
            if (rightBingDir.gameObject.layer == 8)
            {
                right.LookAt(rightBingDir, Vector3.forward);
            }
        }
        else if (Lab3D.mouseState == 0)
        {
            leftBingDir.position = leftBing.position;
            leftBingDir.rotation = leftBing.rotation;
            rightBingDir.position = rightBing.position;
            rightBingDir.rotation = rightBing.rotation;
        }

        // For each charge, zero hides both sign groups, and a nonzero value shows one group sized
        // by SetZhengFu.
        if (isShowDianHe)
        {
            if (quDianQiQ > 0)
            {
                quDianQiZheng.gameObject.SetActive(true);
                quDianQiFu.gameObject.SetActive(false);
                SetZhengFu(quDianQiZheng, quDianQiQ, quDianQiQMax);
            }
            else if (quDianQiQ < 0)
            {
                quDianQiFu.gameObject.SetActive(true);
                quDianQiZheng.gameObject.SetActive(false);
                SetZhengFu(quDianQiFu, -quDianQiQ, quDianQiQMax);
            }
            else if (quDianQiQ == 0)
            {
                quDianQiZheng.gameObject.SetActive(false);
                quDianQiFu.gameObject.SetActive(false);
            }

            // Any nonzero charge here also hides both GanYing groups.
            if (jinShuKuangQ > 0)
            {
                jinShuQiuZheng.gameObject.SetActive(true);
                jinShuKuangZheng.gameObject.SetActive(true);
                jinShuQiuFu.gameObject.SetActive(false);
                jinShuKuangFu.gameObject.SetActive(false);
                jinShuKuangGanYingZheng.gameObject.SetActive(false);
                jinShuKuangGanYingFu.gameObject.SetActive(false);
                SetZhengFu(jinShuQiuZheng, jinShuKuangQ, jinShuKuangQMax);
                SetZhengFu(jinShuKuangZheng, jinShuKuangQ, jinShuKuangQMax);
            }
            else if (jinShuKuangQ < 0)
            {
                jinShuQiuFu.gameObject.SetActive(true);
                jinShuKuangFu.gameObject.SetActive(true);
                jinShuQiuZheng.gameObject.SetActive(false);
                jinShuKuangZheng.gameObject.SetActive(false);
                jinShuKuangGanYingZheng.gameObject.SetActive(false);
                jinShuKuangGanYingFu.gameObject.SetActive(false);
                SetZhengFu(jinShuQiuFu, -jinShuKuangQ, jinShuKuangQMax);
                SetZhengFu(jinShuKuangFu, -jinShuKuangQ, jinShuKuangQMax);
            }
            else if (jinShuKuangQ == 0)
            {
                jinShuQiuZheng.gameObject.SetActive(false);
                jinShuKuangZheng.gameObject.SetActive(false);
                jinShuQiuFu.gameObject.SetActive(false);
                jinShuKuangFu.gameObject.SetActive(false);
                jinShuKuangGanYingZheng.gameObject.SetActive(false);
                jinShuKuangGanYingFu.gameObject.SetActive(false);
            }

            if (yanDianQiQ > 0)
            {
                yanDianQiZheng.gameObject.SetActive(true);
                yanDianQiLeftZheng.gameObject.SetActive(true);
                yanDianQiRightZheng.gameObject.SetActive(true);
                yanDianQiFu.gameObject.SetActive(false);
                yanDianQiLeftFu.gameObject.SetActive(false);
                yanDianQiRightFu.gameObject.SetActive(false);
                SetZhengFu(yanDianQiZheng, yanDianQiQ, yanDianQiQMax);
                SetZhengFu(yanDianQiLeftZheng, yanDianQiQ, yanDianQiQMax);
                SetZhengFu(yanDianQiRightZheng, yanDianQiQ, yanDianQiQMax);
            }
            else if (yanDianQiQ < 0)
            {
                yanDianQiFu.gameObject.SetActive(true);
                yanDianQiLeftFu.gameObject.SetActive(true);
                yanDianQiRightFu.gameObject.SetActive(true);
                yanDianQiZheng.gameObject.SetActive(false);
                yanDianQiLeftZheng.gameObject.SetActive(false);
                yanDianQiRightZheng.gameObject.SetActive(false);
                SetZhengFu(yanDianQiFu, -yanDianQiQ, yanDianQiQMax);
                SetZhengFu(yanDianQiLeftFu, -yanDianQiQ, yanDianQiQMax);
                SetZhengFu(yanDianQiRightFu, -yanDianQiQ, yanDianQiQMax);
            }
            else if (yanDianQiQ == 0)
            {
                yanDianQiZheng.gameObject.SetActive(false);
                yanDianQiLeftZheng.gameObject.SetActive(false);
                yanDianQiRightZheng.gameObject.SetActive(false);
                yanDianQiFu.gameObject.SetActive(false);
                yanDianQiLeftFu.gameObject.SetActive(false);
                yanDianQiRightFu.gameObject.SetActive(false);
            }
        }

        // The left and right markers appear only while the slider is above zero and display is on.
        // This overrides the values OnClickShowButton sets for them.
        if (speedSlider.value > 0 && isShowDianHe)
        {
            qiDianJiLeftDianHe.gameObject.SetActive(true);
            qiDianjiRightDianHe.gameObject.SetActive(true);
        }
        else
        {
            qiDianJiLeftDianHe.gameObject.SetActive(false);
            qiDianjiRightDianHe.gameObject.SetActive(false);
        }

        // Re-applied every frame so the LookAt calls above never move these parts away from their
        // start positions.
        left.localPosition = leftLocalPos;
        right.localPosition = rightLocalPos;
        // rotateCenter and yuanPanBack turn one way and yuanPanForward turns the other. A slider
        // value of 0 stops all three.
        rotateCenter.localEulerAngles = new Vector3(rotateCenter.localEulerAngles.x, rotateCenter.localEulerAngles.y + rotateSpeed * speedSlider.value, rotateCenter.localEulerAngles.z);
        yuanPanForward.localEulerAngles = new Vector3(yuanPanForward.localEulerAngles.x, yuanPanForward.localEulerAngles.y - rotateSpeed * speedSlider.value, yuanPanForward.localEulerAngles.z);
        yuanPanBack.localEulerAngles = new Vector3(yuanPanBack.localEulerAngles.x, yuanPanBack.localEulerAngles.y + rotateSpeed * speedSlider.value, yuanPanBack.localEulerAngles.z);
        // The two belt materials scroll in opposite directions at paDaiSpeed times the slider
        // value per frame.
        piDaiForward.mainTextureOffset = new Vector2(piDaiForward.mainTextureOffset.x - paDaiSpeed * speedSlider.value, piDaiForward.mainTextureOffset.y);
        piDaiBack.mainTextureOffset = new Vector2(piDaiBack.mainTextureOffset.x + paDaiSpeed * speedSlider.value, piDaiBack.mainTextureOffset.y);

        if (isMoveHand)
        {
            hand.gameObject.SetActive(true);
            // MoveTowards lands exactly on the target, so the equality test below does end the
            // move.
            hand.position = Vector3.MoveTowards(hand.position, handTarget, 0.3f * Time.deltaTime);
            if (hand.position == handTarget)
            {
                hand.gameObject.SetActive(false);
                isMoveHand = false;
            }
        }

        // The spark shows only when the two points are within 0.025 and the slider is above zero.
        // Time.time % 0.5 splits each half second into four 0.125 s frames. For example, Time.time
        // 3.3 gives t = 0.3, so only child 2 is shown.
        Vector3 v3 = zuoChuDian.position - youChuDian.position;
        if (v3.magnitude < 0.025f && speedSlider.value > 0)
        {
            fangDian.position = youChuDian.position;
            fangDian.LookAt(zuoChuDian);
            float t = Time.time % 0.5f;
            if (t < 0.125f)
            {
                fangDian.GetChild(1).gameObject.SetActive(false);
                fangDian.GetChild(2).gameObject.SetActive(false);
                fangDian.GetChild(3).gameObject.SetActive(false);
                fangDian.GetChild(0).gameObject.SetActive(true);
            }
            else if (t < 0.25f)
            {
                fangDian.GetChild(2).gameObject.SetActive(false);
                fangDian.GetChild(3).gameObject.SetActive(false);
                fangDian.GetChild(0).gameObject.SetActive(false);
                fangDian.GetChild(1).gameObject.SetActive(true);
            }
            else if (t < 0.375f)
            {
                fangDian.GetChild(3).gameObject.SetActive(false);
                fangDian.GetChild(0).gameObject.SetActive(false);
                fangDian.GetChild(1).gameObject.SetActive(false);
                fangDian.GetChild(2).gameObject.SetActive(true);
            }
            else if (t < 0.5f)
            {
                fangDian.GetChild(0).gameObject.SetActive(false);
                fangDian.GetChild(1).gameObject.SetActive(false);
                fangDian.GetChild(2).gameObject.SetActive(false);
                fangDian.GetChild(3).gameObject.SetActive(true);
            }
            // The parent is activated after its child frames are set. The sound component is
            // enabled for exactly as long as the spark shows.
            fangDian.gameObject.SetActive(true);
            qiDianSound.enabled = true;
        }
        else
        {
            fangDian.gameObject.SetActive(false);
            qiDianSound.enabled = false;
        }

        // The checks run in priority order: jinShuKuang wins over yanDianQi, which wins over
        // qiDianJi. Any frame with no selection starts IsSelectSetFalse, which clears all three
        // flags after the frame ends.
        if (jinShuKuang.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectJinShuKuang = true;
        }
        else if (yanDianQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectYanDianQi = true;
        }
        else if (qiDianJi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectQiDianJi = true;
        }
        else
        {
            StartCoroutine("IsSelectSetFalse");
        }

        // Push is turned off above y 0.36 and back on below it once x is more than 0.14 from
        // yanDianQi. Between 0.13 and 0.14 the previous setting is kept.
        if (isSelectJinShuKuang)
        {
            if (jinShuKuang.position.y > 0.36f)
            {
                isJinShuKuangPush = false;
            }
            if (jinShuKuang.position.y < 0.36f && Mathf.Abs(yanDianQi.position.x - jinShuKuang.position.x) > 0.14f)
            {
                isJinShuKuangPush = true;
            }
            // When the object is low and within 0.13 of yanDianQi in x, its x range shrinks to
            // yanDianQi.x ± 0.04, and qiDianJi is kept at least 0.37 to its right.
            if (jinShuKuang.position.y < 0.36f && Mathf.Abs(yanDianQi.position.x - jinShuKuang.position.x) < 0.13f)
            {
                jinShuKuangTc.min = new Vector3(yanDianQi.position.x - 0.04f, 0, 0);
                jinShuKuangTc.max = new Vector3(yanDianQi.position.x + 0.04f, jinShuKuangTc.max.y, 0);
                jinShuKuangTc.Refresh();
                if (qiDianJi.position.x <= jinShuKuang.position.x + 0.37f)
                {
                    qiDianJi.position = new Vector3(jinShuKuang.position.x + 0.37f, qiDianJi.position.y, qiDianJi.position.z);
                }
            }
            else if (jinShuKuang.position.y > 0.36f)
            {
                // When the object is raised, it may travel left to -1.01 but no further right than
                // yanDianQi.x + 0.04.
                jinShuKuangTc.min = new Vector3(-1.01f, 0, 0);
                jinShuKuangTc.max = new Vector3(yanDianQi.position.x + 0.04f, jinShuKuangTc.max.y, 0);
                jinShuKuangTc.Refresh();
            }
            else
            {
                // Otherwise the full range from -1.01 to 0.5 applies.
                jinShuKuangTc.min = new Vector3(-1.01f, 0, 0);
                jinShuKuangTc.max = new Vector3(0.5f, jinShuKuangTc.max.y, 0);
                jinShuKuangTc.Refresh();
            }
            // Pushing keeps yanDianQi at least 0.28 and qiDianJi at least 0.5 to the right. For
            // example, with jinShuKuang at x 0.1 and yanDianQi at 0.3, the gap of 0.2 is under
            // 0.28, so yanDianQi moves to 0.38.
            if (isJinShuKuangPush)
            {
                if (yanDianQi.position.x - jinShuKuang.position.x < 0.28f)
                {
                    yanDianQi.position = new Vector3(jinShuKuang.position.x + 0.28f, yanDianQi.position.y, yanDianQi.position.z);
                }
                if (qiDianJi.position.x - jinShuKuang.position.x < 0.5f)
                {
                    qiDianJi.position = new Vector3(jinShuKuang.position.x + 0.5f, qiDianJi.position.y, qiDianJi.position.z);
                }
            }
        }
        else if (isSelectYanDianQi)
        {
            // Dragging yanDianQi left pushes jinShuKuang ahead of it, but only while jinShuKuang
            // is below y 0.4. It also drags qiDianJi to at least 0.22 on its right.
            if (yanDianQi.position.x - jinShuKuang.position.x < 0.28f && jinShuKuang.position.y < 0.4f)
            {
                jinShuKuang.position = new Vector3(yanDianQi.position.x - 0.28f, jinShuKuang.position.y, jinShuKuang.position.z);
            }
            if (qiDianJi.position.x - yanDianQi.position.x < 0.22f)
            {
                qiDianJi.position = new Vector3(yanDianQi.position.x + 0.22f, qiDianJi.position.y, qiDianJi.position.z);
            }
        }
        else if (isSelectQiDianJi)
        {
            // When jinShuKuang sits low over yanDianQi, qiDianJi's lower x limit is raised to
            // jinShuKuang.x + 0.37. Otherwise qiDianJi pushes the other two left and its limit
            // returns to -0.5.
            if (jinShuKuang.position.y < 0.4f && Mathf.Abs(yanDianQi.position.x - jinShuKuang.position.x) < 0.12f)
            {
                qiDianJiTc.min = new Vector3(jinShuKuang.position.x + 0.37f, qiDianJiTc.min.y, qiDianJiTc.min.z);
                qiDianJiTc.Refresh();
            }
            else
            {
                if (qiDianJi.position.x - yanDianQi.position.x < 0.22f)
                {
                    yanDianQi.position = new Vector3(qiDianJi.position.x - 0.22f, yanDianQi.position.y, yanDianQi.position.z);
                }
                if (jinShuKuang.position.y < 0.2f && qiDianJi.position.x - jinShuKuang.position.x < 0.5f)
                {
                    jinShuKuang.position = new Vector3(qiDianJi.position.x - 0.5f, jinShuKuang.position.y, jinShuKuang.position.z);
                }
                qiDianJiTc.min = new Vector3(-0.5f, qiDianJiTc.min.y, qiDianJiTc.min.z);
                qiDianJiTc.Refresh();
            }
        }

        // Runs after the charge block, so its markers override that block's hiding for this frame.
        // The inner group takes the opposite sign, and the outer groups show a fixed 4 of max 20,
        // which is 4/20*5 = 1 marker.
        if (yanDianQiQ != 0 && jinShuKuangQ == 0 && jinShuKuang.position.y < 0.3f && Mathf.Abs(jinShuKuang.position.x - yanDianQi.position.x) < 0.1f)
        {
            if (yanDianQiQ > 0)
            {
                jinShuKuangNeiFu.gameObject.SetActive(true);
                jinShuKuangNeiZheng.gameObject.SetActive(false);
                jinShuKuangZheng.gameObject.SetActive(true);
                SetZhengFu(jinShuKuangZheng, 4, jinShuKuangQMax);
                jinShuQiuZheng.gameObject.SetActive(true);
                SetZhengFu(jinShuQiuZheng, 4, jinShuKuangQMax);
            }
            else if (yanDianQiQ < 0)
            {
                jinShuKuangNeiFu.gameObject.SetActive(false);
                jinShuKuangNeiZheng.gameObject.SetActive(true);
                jinShuKuangFu.gameObject.SetActive(true);
                SetZhengFu(jinShuKuangFu, 4, jinShuKuangQMax);
                jinShuQiuFu.gameObject.SetActive(true);
                SetZhengFu(jinShuQiuFu, 4, jinShuKuangQMax);
            }
        }
        else
        {
            jinShuKuangNeiFu.gameObject.SetActive(false);
            jinShuKuangNeiZheng.gameObject.SetActive(false);
        }

        // Step 1 ends as soon as quDianQiQ is nonzero. Steps 2 and 3 start a delayed coroutine on
        // every frame their condition holds, and each of those checks buZhouNum after 3 s, so only
        // the first one to finish advances the step.
        if (buZhouNum == 1)
        {
            if (quDianQiQ != 0)
            {
                BuZhouEr();
            }
        }
        else if (buZhouNum == 2)
        {
            v3 = quDianQi.position - yanDianQiBall.position;
            if (v3.magnitude < 0.118f)
            {
                StartCoroutine("BuZhouSanYanChi");
            }
        }
        else if (buZhouNum == 3)
        {
            if (Mathf.Abs(jinShuKuang.position.x - yanDianQi.position.x) < 0.14f && jinShuKuang.position.y < 0.068f)
            {
                v3 = quDianQi.position - jinShuKuang.position;
                if (v3.magnitude < 0.35f)
                {
                    StartCoroutine("BuZhouSiYanChi");
                }
            }
        }

        // Below jinShuKuang.y + 0.45, quDianQi is kept out of the band from x - 0.3 to x + 0.205.
        // It is snapped to the edge on whichever side it is already on.
        if (quDianQi.position.x > jinShuKuang.position.x && quDianQi.position.x < jinShuKuang.position.x + 0.205f && quDianQi.position.y < jinShuKuang.position.y + 0.45f)
        {
            quDianQi.position = new Vector3(jinShuKuang.position.x + 0.205f, quDianQi.position.y, quDianQi.position.z);
        }
        if (quDianQi.position.x < jinShuKuang.position.x && quDianQi.position.x > jinShuKuang.position.x - 0.3f && quDianQi.position.y < jinShuKuang.position.y + 0.45f)
        {
            quDianQi.position = new Vector3(jinShuKuang.position.x - 0.3f, quDianQi.position.y, quDianQi.position.z);
        }
        // When released within 0.05 in x and below y 0.05, jinShuKuang snaps onto diPan's x. Its y
        // and z are set to 0.
        if (Mathf.Abs(jinShuKuang.position.x - diPan.position.x) < 0.05f && jinShuKuang.position.y < 0.05f && Lab3D.mouseState == 0)
        {
            jinShuKuang.position = new Vector3(diPan.position.x, 0, 0);
        }
        // Clearing the layers here keeps the layer 8 selection checks above from firing on a later
        // frame.
        if (Lab3D.mouseState == 0)
        {
            qiDianJi.gameObject.layer = 0;
            yanDianQi.gameObject.layer = 0;
            jinShuKuang.gameObject.layer = 0;
            quDianQi.gameObject.layer = 0;
        }
    }

    /// <summary>
    /// Flips marker display and the button labels on both canvases. Hiding the parents keeps the
    /// groups invisible even though Update still toggles the groups themselves.
    /// </summary>
    public void OnClickShowButton()
    {
        isShowDianHe = !isShowDianHe;
        if (isShowDianHe)
        {
            showButtonText.text = Lab3D.languagesDic["showMoveElectric"];
            vrshowButtonText.text = Lab3D.languagesDic["showMoveElectric"];
        }
        else
        {
            showButtonText.text = Lab3D.languagesDic["showMoveElectricNot"];
            vrshowButtonText.text = Lab3D.languagesDic["showMoveElectricNot"];
        }
        qiDianJiDianHe.gameObject.SetActive(isShowDianHe);
        jinShuKuangDianHe.gameObject.SetActive(isShowDianHe);
        yanDianQiDianHe.gameObject.SetActive(isShowDianHe);
        quDianQiDianHe.gameObject.SetActive(isShowDianHe);

        jinShuKuangZheng.parent.gameObject.SetActive(isShowDianHe);
        jinShuKuangFu.parent.gameObject.SetActive(isShowDianHe);
        yanDianQiLeftZheng.parent.gameObject.SetActive(isShowDianHe);
        yanDianQiRightZheng.parent.gameObject.SetActive(isShowDianHe);

        jinShuKuangNeiZheng.parent.gameObject.SetActive(isShowDianHe);
        jinShuKuangNeiFu.parent.gameObject.SetActive(isShowDianHe);
        jinShuKuangGanYingZheng.parent.gameObject.SetActive(isShowDianHe);
        jinShuKuangGanYingFu.parent.gameObject.SetActive(isShowDianHe);
        qiDianJiLeftDianHe.gameObject.SetActive(isShowDianHe);
        qiDianjiRightDianHe.gameObject.SetActive(isShowDianHe);
    }

    public void ClearJinShuKuangQ()
    {
        jinShuKuangQ = 0;
    }

    /// <summary>
    /// Waits until HandReturn reports the hand hidden, which happens after Update finishes the
    /// hand's move, and then clears the charge.
    /// </summary>
    IEnumerator ClearJinShuKuangQ1()
    {
        yield return new WaitUntil(HandReturn);
        jinShuKuangQ = 0;
    }

    /// <summary>
    /// The flags are cleared at the end of the frame, so code running in this frame still sees
    /// them.
    /// </summary>
    IEnumerator IsSelectSetFalse()
    {
        yield return new WaitForEndOfFrame();
        isSelectJinShuKuang = false;
        isSelectQiDianJi = false;
        isSelectYanDianQi = false;
    }

    public void ClearQuDianQiQ()
    {
        quDianQiQ = 0;
    }

    IEnumerator ClearQuDianQiQ1()
    {
        yield return new WaitUntil(HandReturn);
        quDianQiQ = 0;
    }

    public void ClearYanDianQiQ()
    {
        yanDianQiQ = 0;
    }

    IEnumerator ClearYanDianQiQ1()
    {
        yield return new WaitUntil(HandReturn);
        yanDianQiQ = 0;
    }

    /// <summary>
    /// Returns true exactly when hand is inactive, which makes it usable as a WaitUntil predicate.
    /// </summary>
    public bool HandReturn()
    {
        if (hand.gameObject.activeSelf)
            return false;
        return true;
    }

    /// <summary>
    /// 设置正负符号
    /// </summary>
    /// <param name="max">符号最大值</param>
    public void SetZhengFu(Transform tra, float f, float max)
    {
        // Hides the first five children, then shows ceil(f / max * 5) of them, with at most five.
        // For example, f 10 and max 20 gives 2.5, so 3 markers; f 30 stops at five through the
        // break. A value of f that is zero or below shows none.
        for (int i = 0; i < 5; i++)
        {
            tra.GetChild(i).gameObject.SetActive(false);
        }
        for (int j = 0; j < f / max * 5; j++)
        {
            tra.GetChild(j).gameObject.SetActive(true);
            if (j == 4)
                break;
        }
    }

    /// <summary>
    /// 实验步骤提示一
    /// </summary>
    public void BuZhouYi()
    {
        // Each step method sets the counter before showing its prompt through TiShiCtrl.instance.
        buZhouNum = 1;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouYiDesc"], Lab3D.languagesDic["BuZhouYiTitle"]);
    }

    /// <summary>
    /// 实验步骤提示二
    /// </summary>
    public void BuZhouEr()
    {
        buZhouNum = 2;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouErDesc"], Lab3D.languagesDic["BuZhouErTitle"]);
    }

    /// <summary>
    /// 实验步骤提示三
    /// </summary>
    public void BuZhouSan()
    {
        buZhouNum = 3;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouSanDesc"], Lab3D.languagesDic["BuZhouSanTitle"]);
    }

    IEnumerator BuZhouSanYanChi()
    {
        // After 3 s, the step advances only if it is still at 2, so duplicate coroutines do
        // nothing.
        yield return new WaitForSeconds(3);
        if (buZhouNum == 2)
            BuZhouSan();
    }

    /// <summary>
    /// 实验步骤提示四
    /// </summary>
    public void BuZhouSi()
    {
        buZhouNum = 4;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouSiDesc"], Lab3D.languagesDic["BuZhouSiTitle"]);
    }
    IEnumerator BuZhouSiYanChi()
    {
        // Same guard as step three: only a coroutine that finds the step still at 3 advances it.
        yield return new WaitForSeconds(3);
        if (buZhouNum == 3)
            BuZhouSi();
    }

    public Text zhuanDongSuLv, vrzhuanDongSuLv;

    public void SpeedSliderChange(float f)
    {
        // Setting the other slider fires its handler, which writes back the same value. Slider
        // skips the callback when the value is unchanged, so the exchange ends there.
        vrspeedSlider.value = speedSlider.value;
    }

    public void VRSpeedSliderChange(float f)
    {
        speedSlider.value = vrspeedSlider.value;
    }

    public TextMesh yanDianQiTx, quDianQiTx, qiDianJiTx, dianChaTx, jueYuanTx;

    public void OnApplicationQuit()
    {

    }
}
