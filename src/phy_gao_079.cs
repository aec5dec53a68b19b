/*
 * Runs a pendulum-timing experiment scene. The user drags a handle to set the string length and
 * the release point, and a hinge-jointed ball swings once it is released. Update counts full
 * swings and divides the stopwatch time by that count to get a period. Update is a per-frame state
 * machine driven by flags such as isStart, isRemeber, isClear, isChiMove and isCeliang; the start
 * button, clicks on scene objects (seen as layer 8 while Lab3D.mouseState is 1) and other scripts
 * all set them, so the order of their changes matters. Measured periods go into timeTs, whose
 * slots follow the rows of the table held by phy_gao_079_TableData.instance. Start must run first,
 * since it caches the canvases, sets the static instance and wires the restart buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using LitJson;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using StringTable = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;


public partial class phy_gao_079 : MonoBehaviour
{
    /// <summary>
    /// Set in Start so other scripts can reach this scene controller; it holds the most recently
    /// started one.
    /// </summary>
    public static phy_gao_079 instance;
    private Button againButton;
    private Button vragainButton;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    public Transform canvasTB;
    public Transform panelBody;
    public Transform smallBall;
    public Transform smallBallDir;
    public Transform hangUpChild;
    /// <summary>
    /// String length used to place the ball and the hinge anchor. A drag sets it to twice the
    /// handle-to-pivot distance, so the one-unit clamp in Update caps it at 2.
    /// </summary>
    public float length;
    /// <summary>
    /// Holds the ball's x position at its current extreme on the release side. It is reset to 0
    /// whenever the ball crosses x = 0, and a drag stores the release x here.
    /// </summary>
    public float angle;
    /// <summary>
    /// Copy of the last extreme, taken when the ball crosses to the far side. Zero means no
    /// crossing has been recorded yet, which both stop paths check.
    /// </summary>
    public float angleLater;
    public Transform zhizhenDuan;
    public Transform zhizhenchang;
    public GameObject jishi;
    public GameObject guiling;
    private float angle01;
    private float angle02;
    /// <summary>
    /// Seconds accumulated while isRemeber is true; it also drives the dial hands and is divided by
    /// num to give the period.
    /// </summary>
    private float time;
    public GameObject gangzhichi;
    public bool isChiMove;//摆动的伸缩尺
    public GameObject startButton;//计时
    public GameObject vrStartButton;
    private bool isStart;
    private bool isStop;
    public bool isCeliang;//是否点击测量角，场景中测量杆是否存在
    public bool isClear;//是否点击清空
    public bool isRemeber;//是否点击记录
    /// <summary>
    /// isChange lets a crossing of x = 0 record angleLater only once per swing. isAdd lets a
    /// turnaround on the release side be counted only once. isBallStop marks that the ball has been
    /// on the far side since the last count, which the stop logic needs before it can end timing.
    /// </summary>
    private bool isChange;
    private bool isAdd;
    private bool isBallStop;
    public bool isRefush;
    public bool isAngle;
    public GameObject data;
    public GameObject vrData;

    /// <summary>
    /// timeTs is indexed by table row through remeberNum and numClears[0]; when it holds more
    /// entries than lengths, a reset or drag removes the last one. numClears holds row indices
    /// whose period was cleared, so the next measurement refills the lowest of them.
    /// </summary>
    public List<float> lengths;//存储测量长度
    public List<float> timeTs;
    public List<int> numClears;
    /// <summary>
    /// Index of the table row whose period input is cleared when the stopwatch is reset or the ball
    /// is dragged; reaching 1 advances the step prompt from step two to step three.
    /// </summary>
    public int remeberNum;
    /// <summary>
    /// Table row whose child the moving image is pinned to every frame.
    /// </summary>
    public int numClear;
    public bool canclick;

    public bool refushLine;
    public bool choseLine;
    public bool isRefushLine;
    public bool isNihe;
    public bool isShow;

    public int buzhouNum;//判断是第几步

    public Transform yanShiQi;
    public bool isSelectLookMove;

    public float moveSpeed;//移动速度
    public Vector3 targetPos;
    public Quaternion targetRot;//目标旋转值

    public Text restartText;
    public Text vrrestartText;
    public Text biaoTitle;
    public Text biaoL1Tx;
    public Text biaoL2Tx;
    public Text biaoL3Tx;
    public Text biaoL4Tx;
    public Text biaoL5Tx;
    public Text biaoRecordBtnTx;
    public Text biaoClearBtnTx;
    public Text biaoDeleteBtnTx;
    public Text biaoAddBtnTx;
    public Text biaoChangeBtnTx;
    public Text tuTitle;
    public Text tuFitBtnTx;
    public Text tuChangeBtnTx;
    public Text infoTitle;
    public Text infoL1;
    public Text infoL2;
    public Text infoL3;

    public Text vrinfoTitle;
    public Text vrinfoL1;
    public Text vrinfoL2;
    public Text vrinfoL3;

    public Text tuTitleLine;
    public Text tuChangeBtnLine;
    /// <summary>
    /// Fills every label from Lab3D.languagesDic, using keys read from the string table, for both
    /// the desktop and VR copies of the controls. The dictionary must be loaded before Start calls
    /// this.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[StringTable.Get(35642)];

        vrrestartText.text = Lab3D.languagesDic[StringTable.Get(35642)];

        startButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[StringTable.Get(39990)];

        vrStartButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[StringTable.Get(39990)];

        biaoTitle.text = Lab3D.languagesDic[StringTable.Get(42188)];

        biaoL1Tx.text = Lab3D.languagesDic[StringTable.Get(35742)];

        biaoL2Tx.text = Lab3D.languagesDic[StringTable.Get(42200)];

        biaoL3Tx.text = Lab3D.languagesDic[StringTable.Get(42212)];

        biaoL4Tx.text = Lab3D.languagesDic[StringTable.Get(42224)];

        biaoL5Tx.text = Lab3D.languagesDic[StringTable.Get(42236)];

        biaoRecordBtnTx.text = Lab3D.languagesDic[StringTable.Get(35674)];

        biaoClearBtnTx.text = Lab3D.languagesDic[StringTable.Get(35686)];

        biaoDeleteBtnTx.text = Lab3D.languagesDic[StringTable.Get(38668)];

        biaoAddBtnTx.text = Lab3D.languagesDic[StringTable.Get(48622)];

        biaoChangeBtnTx.text = Lab3D.languagesDic[StringTable.Get(60542)];


        tuTitle.text = Lab3D.languagesDic[StringTable.Get(60542)];

        tuFitBtnTx.text = Lab3D.languagesDic[StringTable.Get(38738)];
        // Appends to the current text instead of replacing it, so each call adds the localized
        // text after whatever the label already shows.
        tuChangeBtnTx.text += Lab3D.languagesDic[StringTable.Get(35658)];

        infoTitle.text = Lab3D.languagesDic[StringTable.Get(77950)];

        infoL1.text = Lab3D.languagesDic[StringTable.Get(49314)];

        infoL2.text = Lab3D.languagesDic[StringTable.Get(77970)];

        infoL3.text = Lab3D.languagesDic[StringTable.Get(77884)];


        vrinfoTitle.text = Lab3D.languagesDic[StringTable.Get(77950)];

        vrinfoL1.text = Lab3D.languagesDic[StringTable.Get(49314)];

        vrinfoL2.text = Lab3D.languagesDic[StringTable.Get(77970)];

        vrinfoL3.text = Lab3D.languagesDic[StringTable.Get(77884)];
    }
    /// <summary>
    /// Puts every flag in the idle state: stopwatch cleared (isClear true), not running (isStop
    /// true), no swings counted, string length 1.6 and step 0.
    /// </summary>
    private void Start()
    {
        canclick = true;
        angle = 0;
        angleLater = 0;
        isCeliang = false;

        Lab3D.currentSceneName = "phy_gao_079";
        Lab3D.currentSceneTitleName = StringTable.Get(77990);
        Lab3D.currentSceneNotesName = StringTable.Get(78018);
        Lab3D.titleNamePY = StringTable.Get(78104);
        canvas = GameObject.Find(StringTable.Get(498)).transform;
        isChange = true;
        isAdd = false;
        isBallStop = false;
        // The initial camera position and look-at point are handed to the shared lab scene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 1.0f, -1.5f);
        isStop = true;
        isRemeber = false;
        isRefushLine = false;
        isClear = true;
        angle01 = 0;
        time = 0;
        vrcanvas = GameObject.Find(StringTable.Get(4228)).transform;
        timeT = 0;
        isStart = false;
        isRefush = false;
        length = 1.6f;
        remeberNum = 0;

        // A low sleep threshold keeps the rigidbody simulating as the ball slows near its turning
        // points, where counting depends on small changes in x.
        Physics.sleepThreshold = 0.005f;

        ChangeLanguage();

        choseLine = true;
        // The current pose becomes the target that the object is returned to, or eased toward, in
        // Update.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, 0);
        angle02 = 0;
        againButton = canvas.Find(StringTable.Get(35754)).GetComponent<Button>();
        vragainButton = vrcanvas.Find(StringTable.Get(35754)).GetComponent<Button>();
        instance = this;
        isNihe = false;
        isShow = false;
        num = 0;
        buzhouNum = 0;
        isChiMove = false;
        refushLine = false;

        // Both the desktop and the VR restart buttons reload this scene.
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
    }

    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    private void RestartScene()
    {
        // sleepThreshold is a global physics setting that survives scene loads, so it is reset
        // here; Start sets it back to 0.005 after the reload.
        Physics.sleepThreshold = 0.0f;
        SceneManager.LoadScene("phy_gao_079");
    }
    /// <summary>
    /// num counts full swings since release and goes up each time the ball turns back on the
    /// release side; it is the divisor for the period.
    /// </summary>
    int num;
    float timeT;
    private void Update()
    {
        // In the changed camera mode the VR blockers are shown and children 5 to 12 of their
        // parent are hidden, eight objects in all. Ray casting on the VR canvas follows the same
        // flag.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // In VR the table canvas becomes a world-space panel at a fixed spot with scale 0.0035, so
        // 1000 canvas units span 3.5 world units. Only one of its two raycasters is enabled at a
        // time.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find(StringTable.Get(20070)) != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find(StringTable.Get(20070)).GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        if (isRemeber)
        {
            time += Time.deltaTime;
            // The long hand turns 12° per second, one revolution every 30 s, and the short hand
            // 0.4° per second, one revolution every 900 s. Both start from (-90, 90, -90).
            zhizhenchang.localEulerAngles = new Vector3(-90f - time * 12f, 90f, -90f);
            zhizhenDuan.localEulerAngles = new Vector3(-90f - time * 0.4f, 90f, -90f);
        }

        // A click on the stopwatch body toggles timing. If a run is going and the ball has already
        // passed the centre, the click only shows a prompt, so a counted run has to be stopped
        // through OnStartButtonClick. An uncleared stopwatch or an attached rod also only shows a
        // prompt.
        if (jishi.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isStart && angleLater != 0)
            {
                TiShiDianJiTingZhi();
            }
            else if (isClear)
            {
                if (isChiMove)
                {
                    TiShiXianJiLu();
                }
                else
                {
                    jishi.GetComponent<Animation>().Play();
                    // Any elapsed time means the stopwatch must be reset with the other control
                    // before the next start.
                    if (time != 0)
                    {
                        isClear = false;
                    }
                    // Stopping here ends timing at once, without counting a final swing or storing
                    // a period. Starting releases the ball under gravity and disables the handle
                    // collider so the handle cannot be dragged mid-swing.
                    if (isRemeber)
                    {
                        isRemeber = false;
                        isStart = false;
                        isStop = true;
                        startButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[StringTable.Get(39990)];
                        vrStartButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[StringTable.Get(39990)];
                        smallBallDir.GetComponent<SphereCollider>().enabled = true;
                    }
                    else
                    {
                        isRemeber = true;
                        isStart = true;
                        isStop = false;
                        isChange = true;
                        startButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[StringTable.Get(45756)];
                        vrStartButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[StringTable.Get(45756)];
                        smallBall.GetComponent<Rigidbody>().useGravity = true;
                        smallBall.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        smallBallDir.GetComponent<SphereCollider>().enabled = false;
                    }
                }
            }
            else
            {
                TiShiMiaoBiaoGuiLing();
            }
            // The layer and ShowLine.UseObj are cleared so the click is handled in this frame
            // only.
            jishi.layer = 0;
            ShowLine.UseObj = null;
        }

        // Reset is refused while running or timing. Otherwise it zeroes time, the hands and num,
        // and clears the period readouts.
        if (guiling.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isStart || isRemeber)
            {
                TiShiBuNengGuiLing();
            }
            else
            {
                guiling.GetComponent<Animation>().Play();
                isClear = true;
                zhizhenchang.localEulerAngles = new Vector3(-90, 90, -90);
                zhizhenDuan.localEulerAngles = new Vector3(-90, 90, -90);
                time = 0;
                isRemeber = false;
                num = 0;
                data.transform.GetChild(2).GetComponent<Text>().text = null;
                vrData.transform.GetChild(2).GetComponent<Text>().text = null;
                // When table length entry is not active, the period stored for row remeberNum is
                // discarded. An extra entry is removed from timeTs; with equal counts the slot is
                // kept, and it is set to 0 if rows have been cleared.
                if (!phy_gao_079_TableData.instance.isLength)
                {
                    if (timeTs.Count > lengths.Count)
                    {
                        phy_gao_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(remeberNum).GetChild(3).GetChild(0).GetComponent<InputField>().text = "";
                        timeTs.Remove(timeTs[timeTs.Count - 1]);
                    }
                    else if (timeTs.Count == lengths.Count && timeTs.Count > 0)
                    {
                        phy_gao_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(remeberNum).GetChild(3).GetChild(0).GetComponent<InputField>().text = "";
                        if (numClears.Count > 0)
                        {
                            timeTs[remeberNum] = 0;
                        }
                    }
                }
                // Marks the table as no longer holding a time for the current row.
                phy_gao_079_TableData.instance.isTime = false;
            }
            guiling.layer = 0;
            ShowLine.UseObj = null;
        }

        // Keeps the drag handle within one unit of the pivot; for example, an offset of 1.4 is
        // pulled back to 1.0 along the same direction.
        Vector3 offset = smallBallDir.position - hangUpChild.position;
        if (offset.magnitude > 1f)
        {
            smallBallDir.position = hangUpChild.position + offset.normalized;
        }

        // Set on the frame the handle is let go, so the rest of the swing logic, readouts
        // included, is skipped for that frame.
        bool ballReleased = false;
        // While the handle is dragged, the ball is frozen and rebuilt around the handle: new
        // length, pivot aim, hinge anchor, stretched child and release side.
        if (smallBallDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // With isCeliang set, the length is left as it is. Otherwise a drag after a recorded
            // time also clears that time from the readout, the table and timeTs.
            if (!isCeliang)
            {
                length = (smallBallDir.position - hangUpChild.position).magnitude * 2f;
                if (phy_gao_079_TableData.instance.isTime)
                {
                    num = 0;
                    time = 0;
                    data.transform.GetChild(2).GetComponent<Text>().text = "";
                    phy_gao_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(remeberNum).GetChild(3).GetChild(0).GetComponent<InputField>().text = "";
                    phy_gao_079_TableData.instance.isTime = false;
                    // With cleared rows waiting, the row's slot is zeroed and numClears is tidied;
                    // otherwise the last timeTs entry is dropped.
                    if (numClears.Count != 0)
                    {
                        timeTs[remeberNum] = 0;
                        if (!phy_gao_079_TableData.instance.isLength)
                        {
                            // Drops values already present earlier in numClears and decrements the
                            // table's clearNums for each removal. List.Remove deletes the first
                            // element equal to the value, so one copy of the repeat goes.
                            for (int c = 0; c < numClears.Count - 1; c++)
                            {
                                for (int d = c + 1; d < phy_gao_079_TableData.instance.clearNums; d++)
                                {
                                    if (numClears[c] == numClears[d])
                                    {
                                        numClears.Remove(numClears[d]);
                                        phy_gao_079_TableData.instance.clearNums--;
                                    }
                                }
                            }
                            // Comparing every pair and swapping when the first is smaller leaves
                            // numClears in ascending order, so numClears[0] is the lowest cleared
                            // row; for example, [4, 1, 3] ends as [1, 3, 4].
                            for (int f = 0; f < numClears.Count; f++)
                            {
                                for (int g = 0; g < numClears.Count; g++)
                                {
                                    if (numClears[f] < numClears[g])
                                    {
                                        int h = numClears[f];
                                        numClears[f] = numClears[g];
                                        numClears[g] = h;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        timeTs.Remove(timeTs[timeTs.Count - 1]);
                    }
                }
            }
            // Aims the pivot at the handle with world forward as up. The ball is then placed along
            // local z at half the length, so it hangs toward the handle.
            hangUpChild.LookAt(smallBallDir, Vector3.forward);
            smallBall.GetComponent<Rigidbody>().useGravity = false;
            smallBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            smallBall.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            smallBall.localEulerAngles = new Vector3(-90f, 0f, 0f);
            smallBall.localPosition = new Vector3(0, 0, 0.5f * length);
            // The hinge anchor height is 25 times the length; a length of 1.6 gives an anchor
            // height of 40.
            smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0f, 25f * length, 0f);
            // The child's y scale is set to the length, divided by the ball's scale relative to
            // 0.02 to cancel the parent's scale; a ball scale of 0.04 with length 1.6 gives (0.5,
            // 0.8, 0.5).
            smallBall.GetChild(0).localScale = new Vector3(1, length, 1) / (smallBall.localScale.x / 0.02f);
            smallBall.localPosition = new Vector3(0, 0, 0.5f * length);
            // Both cases store the release x; isAngle only selects which sign of x the counting
            // below treats as the release side.
            if (hangUpChild.localEulerAngles.y < 180)
            {
                angle = smallBallDir.position.x;
                isAngle = true;
            }
            else
            {
                angle = smallBallDir.position.x;
                isAngle = false;
            }
        }
        else
        {
            // When not dragged, the handle follows the ball so the next grab starts where the ball
            // is.
            smallBallDir.transform.position = smallBall.transform.position;
            if (smallBallDir.gameObject.layer == 8)
            {
                smallBallDir.gameObject.layer = 0;
                ballReleased = true;
            }
        }

        if (!ballReleased)
        {
            // Clicking the rod while stopped attaches it at the pivot, aims it at the ball and
            // disables the handle collider. A second click with isCeliang set returns it to its
            // rest pose. While running, or when attached without isCeliang, the click only shows a
            // prompt.
            if (gangzhichi.layer == 8 && Lab3D.mouseState == 1)
            {
                if (isStart || isRemeber)
                {
                    TiShiBuNengCeLiang();
                }
                else if (gangzhichi.transform.position != hangUpChild.transform.position)
                {
                    isChiMove = true;
                    gangzhichi.transform.position = hangUpChild.transform.position;
                    gangzhichi.transform.LookAt(smallBallDir, Vector3.forward);
                    smallBallDir.GetComponent<SphereCollider>().enabled = false;
                }
                else if (isCeliang)
                {
                    isChiMove = false;
                    gangzhichi.transform.position = new Vector3(-1.26f, 0.004f, 0.01f);
                    gangzhichi.transform.eulerAngles = new Vector3(180f, -90f, 0f);
                    smallBallDir.GetComponent<SphereCollider>().enabled = true;
                }
                else
                {
                    TiShiJuLu();
                }
                gangzhichi.layer = 0;
                ShowLine.UseObj = null;
            }

            // While running, one swing is counted per cycle. Crossing to the far side records the
            // last extreme in angleLater and arms isAdd, rising on the release side tracks the new
            // extreme, and the first frame of moving back increments num.
            if (isStart)
            {
                if (isAngle)
                {
                    // Example on the positive side: released at x 0.3, the ball passes x ≤ 0 and
                    // angleLater becomes 0.3. It swings back up to a peak, and the first frame
                    // where x drops below that peak makes num 1.
                    if (smallBallDir.position.x <= 0)
                    {
                        if (isChange)
                        {
                            angleLater = angle;
                            isChange = false;
                            isAdd = true;
                            isBallStop = true;
                        }
                        angle = 0;
                    }
                    else if (angle <= smallBallDir.position.x)
                    {
                        isChange = true;
                        angle = smallBallDir.position.x;
                    }
                    else if (isAdd)
                    {
                        num++;
                        isAdd = false;
                        isBallStop = false;
                    }
                }
                else
                {
                    // Mirror of the branch above for a release on the negative side, with the x
                    // comparisons reversed.
                    if (smallBallDir.position.x >= 0)
                    {
                        if (isChange)
                        {
                            angleLater = angle;
                            isChange = false;
                            isAdd = true;
                            isBallStop = true;
                        }
                        angle = 0;
                    }
                    else if (angle >= smallBallDir.position.x)
                    {
                        isChange = true;
                        angle = smallBallDir.position.x;
                    }
                    else if (isAdd)
                    {
                        num++;
                        isAdd = false;
                        isBallStop = false;
                    }
                }
            }
            else if (isRemeber)
            {
                // After stopping, timing runs on until the ball has visited the far side and then
                // turns back on the release side. This counts the final swing whole, and the
                // period is time / num.
                if (isAngle)
                {
                    if (smallBallDir.position.x >= 0)
                    {
                        if (angle <= smallBallDir.position.x)
                        {
                            angle = smallBallDir.position.x;
                        }
                        else if (isBallStop)
                        {
                            // Ends the run: it counts the final swing, freezes the ball and stores
                            // the period. The period goes into the lowest cleared row when
                            // numClears has entries, otherwise it is appended to timeTs; for
                            // example, 8.0 s over 5 swings stores 1.6.
                            jishi.GetComponent<Animation>().Play();
                            num++;
                            isAdd = false;
                            isRemeber = false;
                            isBallStop = false;
                            smallBall.GetComponent<Rigidbody>().useGravity = false;
                            smallBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
                            smallBall.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                            if (numClears.Count != 0)
                            {
                                timeTs[numClears[0]] = time / num;
                            }
                            else
                            {
                                timeTs.Add(time / num);
                            }
                            data.transform.GetChild(2).GetComponent<Text>().text = (time / num).ToString(StringTable.Get(39726)) + StringTable.Get(14132);
                            vrData.transform.GetChild(2).GetComponent<Text>().text = (time / num).ToString(StringTable.Get(39726)) + StringTable.Get(14132);
                            smallBallDir.GetComponent<SphereCollider>().enabled = true;
                            isCeliang = false;
                            isRefush = true;
                        }
                    }
                    else
                    {
                        // Being on the far side arms isBallStop, so the next turnaround on the
                        // release side can end the run.
                        angle = 0;
                        isBallStop = true;
                    }
                }
                else
                {
                    if (smallBallDir.position.x <= 0)
                    {
                        if (angle >= smallBallDir.position.x)
                        {
                            angle = smallBallDir.position.x;
                        }
                        else if (isBallStop)
                        {
                            jishi.GetComponent<Animation>().Play();
                            num++;
                            isAdd = false;
                            isRemeber = false;
                            isBallStop = false;
                            smallBall.GetComponent<Rigidbody>().useGravity = false;
                            smallBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
                            smallBall.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                            if (numClears.Count != 0)
                            {
                                timeTs[numClears[0]] = time / num;
                            }
                            else
                            {
                                timeTs.Add(time / num);
                            }
                            // Both the desktop and the VR readouts are written in this branch, as
                            // on the other side.
                            data.transform.GetChild(2).GetComponent<Text>().text = (time / num).ToString(StringTable.Get(39726)) + StringTable.Get(14132);
                            vrData.transform.GetChild(2).GetComponent<Text>().text = (time / num).ToString(StringTable.Get(39726)) + StringTable.Get(14132);
                            smallBallDir.GetComponent<SphereCollider>().enabled = true;
                            isCeliang = false;
                            isRefush = true;
                        }
                    }
                    else
                    {
                        angle = 0;
                        isBallStop = true;
                    }
                }
                // Any elapsed time means the stopwatch must be reset before another start.
                if (time != 0)
                {
                    isClear = false;
                }
            }

            // Elapsed time and swing count are shown each frame on both the desktop and VR
            // readouts.
            data.transform.GetChild(0).GetComponent<Text>().text = time.ToString(StringTable.Get(39726)) + StringTable.Get(14132);
            data.transform.GetChild(1).GetComponent<Text>().text = num.ToString();
            vrData.transform.GetChild(0).GetComponent<Text>().text = time.ToString(StringTable.Get(39726)) + StringTable.Get(14132);
            vrData.transform.GetChild(1).GetComponent<Text>().text = num.ToString();
            SetZZero();
        }
        // Keeps the moving image pinned to child 2 of row numClear under its parent's first child.
        phy_gao_079_MoveImage.instance.image.transform.position = phy_gao_079_MoveImage.instance.image.transform.parent.GetChild(0).GetChild(numClear).GetChild(2).position;

        // Steps advance in order from 0 to 3. The checks run in sequence, so a step's message is
        // posted in the same frame its predecessor's condition is met. Steps one and three advance
        // on the same condition: a nonzero angle with isCeliang set.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (angle != 0 && isCeliang)
            {
                buzhouNum = 1;
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (remeberNum == 1)
            {
                buzhouNum = 2;
            }
        }
        if (buzhouNum == 2)
        {
            BuZhouSan();
            if (angle != 0 && isCeliang)
            {
                buzhouNum = 3;
            }
        }
        if (buzhouNum == 3)
        {
            BuZhouSi();
        }

        // Outside the changed camera mode the object is returned to its stored pose and tag, and
        // everything below is skipped.
        if (!CameraMain_S.IsChange)
        {
            if (yanShiQi.tag == StringTable.Get(150))
            {
                yanShiQi.tag = StringTable.Get(36152);
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
            return;
        }

        // While the rod is attached or a run is going, the object is held at its stored pose;
        // otherwise its tag is switched and player control is updated.
        if (isChiMove || isStart)
        {
            if (yanShiQi.tag == StringTable.Get(150))
            {
                yanShiQi.tag = StringTable.Get(36152);
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
        else if (yanShiQi.tag == StringTable.Get(36152))
        {
            yanShiQi.tag = StringTable.Get(150);
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            yanShiQi.gameObject.layer = 0;
            // Each frame the object eases toward the stored pose by moveSpeed × deltaTime of the
            // remaining gap, for example 10% with moveSpeed 5 at 0.02 s, and snaps into place once
            // within 0.001.
            yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
            yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
            if ((yanShiQi.position - targetPos).magnitude < 0.001f)
            {
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                isSelectLookMove = false;
            }
        }
        if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
    }

    private void FixedUpdate()
    {
        // Hides the moving image half a second after a click that is not on a control button, if
        // canclick allows it. Each fixed step that meets the condition before then starts another
        // delay.
        if (Lab3D.mouseState == 1 && !Lab3D.isMouseCtrlButton)
        {
            if (phy_gao_079_MoveImage.instance.image.activeSelf)
            {
                if (canclick)
                {
                    StartCoroutine(DelateImage());
                }
            }
        }
    }

    /// <summary>
    /// Starting requires a reset stopwatch and a detached rod; it then releases the ball and starts
    /// timing and counting.
    /// </summary>
    public void OnStartButtonClick()
    {
        if (!isStart)
        {
            if (!isClear)
            {
                TiShiMiaoBiaoGuiLing();
                return;
            }

            if (isChiMove)
            {
                TiShiXianJiLu();
                return;
            }
            isClear = false;
            isStart = true;
            isStop = false;
            isRemeber = true;
            isChange = true;
            startButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[StringTable.Get(45756)];
            vrStartButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[StringTable.Get(45756)];
            smallBall.GetComponent<Rigidbody>().useGravity = true;
            smallBall.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            jishi.GetComponent<Animation>().Play();
            smallBallDir.GetComponent<SphereCollider>().enabled = false;
        }
        else
        {
            // Stopping clears isStart only, and timing continues in Update until the swing
            // completes. If no crossing has been recorded and angle is below 1e-10, timing ends at
            // once, and with no time elapsed the stopwatch counts as reset.
            isStart = false;
            isStop = true;
            if (angleLater == 0 && angle < 1e-10f)
            {
                isRemeber = false;
                jishi.GetComponent<Animation>().Play();
                smallBallDir.GetComponent<SphereCollider>().enabled = true;
                if (time == 0)
                {
                    isClear = true;
                }
            }
            startButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[StringTable.Get(39990)];
            vrStartButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[StringTable.Get(39990)];
        }
    }

    /// <summary>
    /// Waits half a second, then hides the moving image.
    /// </summary>
    IEnumerator DelateImage()
    {
        yield return new WaitForSeconds(0.5f);
        phy_gao_079_MoveImage.instance.image.SetActive(false);
    }

    /// <summary>
    /// Sets the local z of the panel's children, and of the grandchildren under its first two
    /// children, to 0. The last grandchild of the first child is checked as the sign that this has
    /// already been done.
    /// </summary>
    public void SetZZero()
    {
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition.z == 0)
        {
            return;
        }
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0f);
        }
        for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
        {
            panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0f);
        }
        for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
        {
            panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0f);
        }
    }

    /// <summary>
    /// Each step method posts its localized title and text to TiShiCtrl; Update calls one of them
    /// every frame according to buzhouNum.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[StringTable.Get(36244)], Lab3D.languagesDic[StringTable.Get(36254)]);   
    }

    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[StringTable.Get(36268)], Lab3D.languagesDic[StringTable.Get(36278)]);
    }

    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[StringTable.Get(36292)],Lab3D.languagesDic[StringTable.Get(36302)]);
    }

    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[StringTable.Get(36316)], Lab3D.languagesDic[StringTable.Get(36326)]);
    }

    /// <summary>
    /// Each prompt method passes a localized message and a number to TiShiCtrl. This one is shown
    /// when a start is attempted without resetting the stopwatch.
    /// </summary>
    private static void TiShiMiaoBiaoGuiLing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78132)], 3);
    }

    /// <summary>
    /// Shown when the stopwatch body is clicked during a run in which the ball has already passed
    /// the centre.
    /// </summary>
    private static void TiShiDianJiTingZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(64788)], 5);
    }

    /// <summary>
    /// Shown when a reset is attempted while running or timing.
    /// </summary>
    private static void TiShiBuNengGuiLing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78148)], 5);
    }
    /// <summary>
    /// Shown when a start is attempted with the rod still attached.
    /// </summary>
    private static void TiShiXianJiLu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78164)], 2);
    }

    /// <summary>
    /// Shown when the rod is clicked at the pivot while isCeliang is false.
    /// </summary>
    private static void TiShiJuLu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78178)], 5);
    }

    /// <summary>
    /// Shown when the rod is clicked while running or timing.
    /// </summary>
    private static void TiShiBuNengCeLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78190)], 3);
    }

    /// <summary>
    /// The public prompts follow the same pattern, each with its own message key and number.
    /// </summary>
    public static void TiShiXianCeLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78206)], 2);
    }

    public static void TiShiTianXieWeiZhiCuoWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78220)], 3);
    }

    public static void TiShiXianChangGuDing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78240)], 3);
    }

    public static void TiShiShuRuZhengQueXianChang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78256)], 3);
    }

    public static void TiShiXianXuanZe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78276)], 3);
    }

    public static void TiShiWuFaShanChu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78290)], 4);
    }

    public static void TiShiWuXuShanChu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78306)], 4);
    }

    public static void TiShiWuFaNiHe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[StringTable.Get(78322)], 4);
    }

    public void OnApplicationQuit()
    {
    }
}
