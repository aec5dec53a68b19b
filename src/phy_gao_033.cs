////////
//模拟电路
////////

using System.Collections.Generic; //C#里处理多个类型相同变量时可以用数组，也可以用集合
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Runtime.CompilerServices;

using DG.Tweening;

/// <summary>
/// Runs one scene that simulates a wire-resistance circuit. A draggable clip picks one of six wires
/// and a point along it, the resulting resistance drives a damped meter needle, and a step prompt
/// advances as the user measures and records data. It also switches its canvases between screen and
/// world-space modes for VR.
/// </summary>
public class phy_gao_033 : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so other scripts can reach the live scene controller only after this object
    /// has started.
    /// </summary>
    public static phy_gao_033 instance;

    Button againButton;
    Button vragainButton;

    public Transform tuVRNoClickButtom, tuVRNoClickTop;

    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    public Transform canvasTB;

    public GameObject zhi_zhen;
    public GameObject resistanceText;

    public bool isRotate;
    float u;//单位为N  
    float r;//单位为分格数  
    float fIMaxg;
    /// <summary>
    /// Needle angle in degrees about local Z, integrated every frame in Update; the angular speed
    /// is kept in fSpeed.
    /// </summary>
    float angle_current;
    float fSpeed;

    public GameObject jiazi;
    public GameObject allPosition;
    /// <summary>
    /// True while the clip is held (layer 8 with the mouse down). It is consumed on release so the
    /// drop logic runs once per release.
    /// </summary>
    bool isjiazi;

    /// <summary>
    /// True once the clip has snapped to one of the entries in positions during the current
    /// release, so later non-matching entries in the same loop do not move it again.
    /// </summary>
    bool isxifu;

    public List<Transform> linePositions;   //0为a线 1为b线 2为c线 3为d线 4为e线 5为f线

    /// <summary>
    /// 1, 2 or 3, naming the pair of wires (0–1, 2–3, 4–5) the clip was last dropped on;
    /// ChoseLineNum uses it to stay within that pair.
    /// </summary>
    int materialIndex;
    /// <summary>
    /// Index into linePositions for the wire currently clipped, 0 to 5, and the case passed to
    /// ChoseLine.
    /// </summary>
    int index;
    /// <summary>
    /// When true, the next drop searches all six wires by height; it is re-armed on each pick-up
    /// unless isRemeber is set.
    /// </summary>
    bool choseLine;

    public bool isRemeber;
    public List<Transform> positions;
    public float length;
    public float dianzu;
    float zhijing;
    public float seare;
    public float dianzulv;
    public float proportion;

    public GameObject connect;
    /// <summary>
    /// The row lists resistance, lengths, areas, impurity and proportions are read by index i in
    /// UpDataTable, so each must have at least as many entries as resistance. A resistance of 0
    /// marks an empty row.
    /// </summary>
    public List<float> resistance;
    public List<float> lengths;
    public List<float> areas;
    public List<float> impurity;

    public List<float> proportions;

    public bool refushTable;
    public List<bool> isNihe;
    public int clearNum;

    public GameObject image;
    public bool canClick;

    public GameObject auxiliaryLine;

    int stepNum;

    public bool isShowTuBiao;

    float gI;

    public RectTransform tuXiang, biaoGe;
    public Text restartText, vrrestartText, biaoTitle, biaoLeft1, biaoLeft2, biaoLeft3, biaoLeft4, biaoLeft6,
        biaoRecordBtnTx, biaoDeleteBtnTx, biaoClearBtnTx, biaoAddBtnTx, biaoChangeBtnTx, tuTitle, tuBtnTx;
    public TextMesh dianZuDingLvTx, N2Tx, N3Tx, NCu2Tx, NCu5Tx, Cu1Tx, Cu2Tx;

    [MethodImpl(MethodImplOptions.NoInlining)]

    // Use this for initialization  
    private void Awake() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
                   
        restartText.text = Lab3D.languagesDic["12"];
        vrrestartText.text = Lab3D.languagesDic["12"];

        biaoTitle.text = Lab3D.languagesDic["48"];
        biaoLeft1.text = Lab3D.languagesDic["30"];
        biaoLeft2.text = Lab3D.languagesDic["33"];
        biaoLeft3.text = Lab3D.languagesDic["34"];
        biaoLeft4.text = Lab3D.languagesDic["35"];
        biaoLeft6.text = Lab3D.languagesDic["36"];
        biaoRecordBtnTx.text = Lab3D.languagesDic["24"];
        biaoDeleteBtnTx.text = Lab3D.languagesDic["37"];
        biaoClearBtnTx.text = Lab3D.languagesDic["20"];
        biaoAddBtnTx.text = Lab3D.languagesDic["38"];
        biaoChangeBtnTx.text = Lab3D.languagesDic["50"];

        tuTitle.text = Lab3D.languagesDic["50"];
        tuBtnTx.text = Lab3D.languagesDic["47"];
        Lab3D.ChangePanelControlButton(vrrestartText);//按钮进行处理

        dianZuDingLvTx.text = Lab3D.languagesDic["4"];
        N2Tx.text = Lab3D.languagesDic["5"];
        N3Tx.text = Lab3D.languagesDic["6"];
        NCu2Tx.text = Lab3D.languagesDic["7"];
        NCu5Tx.text = Lab3D.languagesDic["8"];
        Cu1Tx.text = Lab3D.languagesDic["9"];
        Cu2Tx.text = Lab3D.languagesDic["10"];

    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    // Use this for initialization  
    void Start()
    {
        // Runs before the UI lookups below, so it depends only on the inspector-assigned Text and
        // TextMesh fields and the language dictionary.
        ChangeLanguage();

        instance = this;
        canvas = GameObject.Find("Canvas").transform;   
        vrcanvas= GameObject.Find("VRCanvas").transform;
        
        againButton = canvas.Find("reset").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("reset").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.82f, -1.34f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0); //场景初始化视角
        Lab3D.currentSceneName = "phy_gao_033";
        Lab3D.currentSceneTitleName = "1024";
        Lab3D.currentSceneNotesName = "1052";
        Lab3D.titleNamePY = "1069";

        isjiazi = false;
        isxifu = false;
        choseLine = true;
        // index is still 0 here, so wire 0's diameter and resistivity are loaded before any drop;
        // Update's area and resistance math needs zhijing to be nonzero.
        ChoseLine(index);
        isRemeber = false;
        //指针
        u = -0.0015f;
        r = 15f;
        // fIMaxg = -0.0015 / 15 = -0.0001, the current with zero wire resistance; Update scales gI
        // against it to get the needle's full swing.
        fIMaxg = u /r;
        gI = 0;
        //步骤条
        stepNum = 0;

        isShowTuBiao = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    void RestartScene()
    {
        // Reloading the scene creates fresh objects, which resets every field, the step counter
        // and the recorded lists to their initial values.
        SceneManager.LoadScene("phy_gao_033");    
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    void Update()
    {
        // In the alternate camera mode the no-click overlays are shown, and siblings 5 through 12
        // of tuVRNoClickTop are hidden. World-canvas raycasting is then enabled on the VR canvas
        // instead.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int childIndex = 5; childIndex < 13; childIndex++)
            {
                tuVRNoClickTop.parent.GetChild(childIndex).gameObject.SetActive(false);
            }
            ((WorldCanvasRaycast)(vrcanvas.GetComponent(typeof(WorldCanvasRaycast)))).enabled = true;
        }
        else
        {
            ((WorldCanvasRaycast)(vrcanvas.GetComponent(typeof(WorldCanvasRaycast)))).enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            ((Canvas)canvasTB.GetComponent(typeof(Canvas))).renderMode = RenderMode.WorldSpace;

            if (GameObject.Find("CanvasCamera") != null)
            {
                ((Canvas)canvasTB.GetComponent(typeof(Canvas))).worldCamera = GameObject.Find("CanvasCamera").GetComponent<Camera>();
            }

            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);

            // Only one raycaster is active on the table canvas, chosen by the camera mode, so
            // clicks are not handled twice.
            if (CameraMain_S.IsChange)
            {
                ((GraphicRaycaster)(canvasTB.GetComponent(typeof(GraphicRaycaster)))).enabled = false;
                ((WorldCanvasRaycast)(canvasTB.GetComponent(typeof(WorldCanvasRaycast)))).enabled = true;
            }
            else
            {
                ((GraphicRaycaster)(canvasTB.GetComponent(typeof(GraphicRaycaster)))).enabled = true;
                ((WorldCanvasRaycast)(canvasTB.GetComponent(typeof(WorldCanvasRaycast)))).enabled = false;
            }
        }

        // Layer 8 with the mouse down means the clip is being dragged. The three marker children
        // of allPosition follow it. Child 6 sits at the clip, child 5 at the same x with y scaled
        // by 19/20, and child 4 at half of child 5's y, each keeping its own z.
        if (jiazi.layer == 8 && Lab3D.mouseState == 1)
        {
            allPosition.transform.GetChild(6).transform.position = jiazi.transform.position;

            allPosition.transform.GetChild(5).transform.position = new Vector3(

              allPosition.transform.GetChild(6).transform.position.x,

              allPosition.transform.GetChild(6).transform.position.y * 19 / 20,

              allPosition.transform.GetChild(5).transform.position.z);

            allPosition.transform.GetChild(4).transform.position = new Vector3(

              allPosition.transform.GetChild(5).transform.position.x,

              allPosition.transform.GetChild(5).transform.position.y / 2,

              allPosition.transform.GetChild(4).transform.position.z);

            // Closes the clip jaws to ±1 degree while held; the last snap point opens them to ±9
            // on release.
            jiazi.transform.GetChild(0).transform.localEulerAngles = new Vector3(1, 0, 90);
            jiazi.transform.GetChild(2).transform.localEulerAngles = new Vector3(-1, 0, 90);

            isjiazi = true;
            isxifu = false;
            isRotate = false;
            auxiliaryLine.SetActive(false);

            // Without isRemeber, every pick-up lets the next drop pick any of the six wires again.
            if (!isRemeber)
                choseLine = true;
        }

        if (Lab3D.mouseState == 0 && isjiazi)
        {
            jiazi.layer = 0;

            // A drop at x of 0.52 or more is off the wires. The needle is then released back to
            // zero current and the length is cleared.
            if (jiazi.transform.position.x < 0.52f)
            {
                if (choseLine)
                {
                    choseLine = false;

                    // Picks the first wire whose height is within 0.021 of the clip. Integer
                    // division maps h to a pair: h = 0 or 1 gives 0 and materialIndex 1, h = 2 or
                    // 3 gives 1 and materialIndex 2, and h = 4 or 5 gives materialIndex 3. If no
                    // wire is within range, index and the wire constants stay as they were.
                    for (int h = 0; h < linePositions.Count; h++)
                    {
                        float nowDis = linePositions[h].position.y - jiazi.transform.position.y;
                        if (nowDis >= -0.021f && nowDis <= 0.021f)
                        {
                            if (h / 2 == 0)
                                materialIndex = 1;
                            else if (h / 2 == 1)
                                materialIndex = 2;
                            else
                                materialIndex = 3;

                            index = h;
                            ChoseLine(index);
                            break;
                        }
                    }
                }

                // With isRemeber set, the wire is instead re-chosen on every drop as the nearer of
                // the two wires in the last material pair.
                if (isRemeber)
                    ChoseLineNum();

                // Each snap point within 0.02 in x pulls the clip to that x and onto the chosen
                // wire's height at z 0.115. If none matches, the clip keeps its x and is only
                // moved onto the wire.
                for (int i = 0; i < positions.Count; i++)
                {
                    float dis = jiazi.transform.position.x - positions[i].position.x;
                    if (dis < 0.02f && dis > -0.02f)
                    {
                        if (i == positions.Count - 1)
                        {
                            jiazi.transform.GetChild(0).transform.localEulerAngles = new Vector3(9, 0, 90);
                            jiazi.transform.GetChild(2).transform.localEulerAngles = new Vector3(-9, 0, 90);
                        }

                        jiazi.transform.position = new Vector3(positions[i].position.x, linePositions[index].position.y, 0.115f);

                        allPosition.transform.GetChild(6).transform.position = jiazi.transform.position;

                        allPosition.transform.GetChild(5).transform.position = new Vector3(

                          allPosition.transform.GetChild(6).transform.position.x,

                          allPosition.transform.GetChild(6).transform.position.y * 19 / 20,

                          allPosition.transform.GetChild(5).transform.position.z);

                        allPosition.transform.GetChild(4).transform.position = new Vector3(

                          allPosition.transform.GetChild(5).transform.position.x,

                          allPosition.transform.GetChild(5).transform.position.y / 2,

                          allPosition.transform.GetChild(4).transform.position.z);

                        isxifu = true;
                    }
                    else if (!isxifu)
                    {
                        jiazi.transform.position = new Vector3(jiazi.transform.position.x, linePositions[index].position.y, 0.115f);

                        allPosition.transform.GetChild(6).transform.position = jiazi.transform.position;

                        allPosition.transform.GetChild(5).transform.position = new Vector3(

                          allPosition.transform.GetChild(6).transform.position.x,

                          allPosition.transform.GetChild(6).transform.position.y * 19 / 20,

                          allPosition.transform.GetChild(5).transform.position.z);

                        allPosition.transform.GetChild(4).transform.position = new Vector3(

                          allPosition.transform.GetChild(5).transform.position.x,

                          allPosition.transform.GetChild(5).transform.position.y / 2,

                          allPosition.transform.GetChild(4).transform.position.z);
                    }
                }

                // The guide line is moved to the clip's x so it marks the measured length.
                isRotate = true;
                auxiliaryLine.SetActive(true);
                auxiliaryLine.transform.position = new Vector3(jiazi.transform.position.x,
                    auxiliaryLine.transform.position.y, auxiliaryLine.transform.position.z);
            }
            else
            {
                isRotate = false;
                length = 0;
                auxiliaryLine.SetActive(false);
            }

            isjiazi = false;
        }

        if (isRotate)  //转动指针
        {
            // Length runs from x = -0.5. For example, a clip at x = 0 gives 0.5, and on wire 0
            // dianzu = 1e-6 * 0.5 / 3.14e-8 ≈ 15.9 Ω.
            length = jiazi.transform.position.x + 0.5f;
            // Cross-section area from diameter: zhijing 0.0002 gives PI * 0.0001 * 0.0001 ≈
            // 3.14e-8. zhijing is first set by ChoseLine in Start, so seare is never 0 and dianzu
            // stays finite.
            seare = Mathf.PI * zhijing / 2 * zhijing / 2;
            dianzu = dianzulv * length / seare;
            // gI = u / (r + dianzu); with 15.9 Ω this is -0.0015 / 30.9 ≈ -4.85e-5.
            gI = u / (r + dianzu);
        }
        else
        {
            dianzu = 0;
            gI = 0;
        }

        float targetSpeed, rotateDis, lastSpeed, accel;
        // Despite its name, this is the gap between the target angle and the current angle. The
        // target is 51.4 - (gI / fIMaxg) * 102.8 degrees, so zero current rests at 51.4 and full
        // current at -51.4. With gI ≈ -4.85e-5 the ratio is 0.485 and the target is about 1.5
        // degrees.
        targetSpeed = 51.4f - gI / fIMaxg * 51.4f * 2 - angle_current;
        rotateDis = fSpeed * 1f;

        // Both signed branches reduce to accel = gap - fSpeed, so the needle behaves as a damped
        // spring. Zero speed takes the gap alone.
        if (fSpeed > 0)
        {
            accel = targetSpeed - Mathf.Abs(rotateDis);
        }
        else
            if (fSpeed < 0)
        {
            accel = targetSpeed + Mathf.Abs(rotateDis);
        }
        else
        {
            accel = targetSpeed;
        }

        lastSpeed = fSpeed;
        fSpeed += accel * Time.deltaTime * 13;

        // Trapezoidal step: the angle advances by the average of the old and new speed. The factor
        // 13 speeds up the time scale for both speed and angle.
        angle_current += ((lastSpeed + fSpeed) * 0.5f) * Time.deltaTime * 13;

        Quaternion euler = zhi_zhen.transform.localRotation;
        zhi_zhen.transform.localRotation = Quaternion.Euler(euler.x, euler.y, angle_current);

        // Values of 5 Ω or less get six decimals and larger ones four; UpDataTable uses the same
        // split at 5.
        if (dianzu <= 5)
        {
            resistanceText.GetComponent<TextMesh>().text = dianzu.ToString("f6") + "Ω";
        }
        else
        {
            resistanceText.GetComponent<TextMesh>().text = dianzu.ToString("f4") + "Ω";
        }

        if (image.activeSelf)
        {
            // While shown, the image follows the child of its parent's first child at index
            // clearNum, so clearNum must be a valid child index there.
            image.transform.position = image.transform.parent.GetChild(0).GetChild(clearNum).transform.position;
        }

        // Step prompt state machine. The current step's message is re-sent every frame until its
        // condition is met. Steps advance when the needle is active, when isRemeber is set, when
        // at least three impurity entries are nonzero, and when the chart is shown. Step 4 is
        // final.
        switch (stepNum)
        {
            case 0:
                StepOne();
                if (isRotate)
                    stepNum = 1;
                break;
            case 1:
                StepTwo();
                if (isRemeber)
                    stepNum = 2;
                break;
            case 2:
                {
                    StepThree();
                    int recordCount = 0;
                    for (int n = 0; n < impurity.Count; n++)
                    {
                        if (impurity[n] != 0)
                            recordCount++;
                    }
                    if (recordCount >= 3)
                        stepNum = 3;
                }
                break;
            case 3:
                StepFour();
                if (isShowTuBiao)
                    stepNum = 4;
                break;
            case 4:
                StepFive();
                break;
            default:
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void FixedUpdate()
    {
        // A left click that is not on a UI-controlled button hides the image half a second later,
        // but only when canClick is set.
        if (Lab3D.mouseState == 1)//鼠标左键点击
        {
            if (!Lab3D.isMouseCtrlButton)
            {
                if (canClick)
                {
                    if (image.activeSelf)
                    {
                        StartCoroutine(DelateImage());
                    }
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    IEnumerator DelateImage()
    {
        yield return new WaitForSeconds(0.5f);
        image.SetActive(false);
    }

    /// <summary>
    /// Loads diameter, resistivity and proportion for wire num, matching the pairs in
    /// linePositions: 0–1 share one resistivity, 2–3 another, and 4–5 a third. Any num outside 0–5
    /// leaves the previous values in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]


    //选择导线合金与直径大小(直径)
    public void ChoseLine(int num)
    {
        switch (num)
        {
            case 0:
                zhijing = 0.0002f;
                dianzulv = 1e-6f;
                proportion = 100;
                break;
            case 1:
                zhijing = 0.0003f;
                dianzulv = 1e-6f;
                proportion = 100;
                break;
            case 2:
                zhijing = 0.0002f;
                dianzulv = 5e-7f;
                proportion = 50;
                break;
            case 3:
                zhijing = 0.0005f;
                dianzulv = 5e-7f;
                proportion = 50;
                break;
            case 4:
                zhijing = 0.0001f;
                dianzulv = 1.7e-8f;
                proportion = 1.7f;
                break;
            case 5:
                zhijing = 0.0002f;
                dianzulv = 1.7e-8f;
                proportion = 1.7f;
                break;
        }
    }

    /// <summary>
    /// Keeps the material pair from the last height search and picks whichever of its two wires is
    /// closer in y. Ties go to the lower index. For example, with materialIndex 2 and the clip
    /// nearer wire 3, index becomes 3. It then reloads the wire constants.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChoseLineNum()
    {
        if (materialIndex == 1)
        {
            if (Mathf.Abs(jiazi.transform.position.y - linePositions[0].position.y) <=
                    Mathf.Abs(jiazi.transform.position.y - linePositions[1].position.y))
            {
                index = 0;
            }
            else
            {
                index = 1;
            }
        }
        else if (materialIndex == 2)
        {
            if (Mathf.Abs(jiazi.transform.position.y - linePositions[2].position.y) <=
                    Mathf.Abs(jiazi.transform.position.y - linePositions[3].position.y))
            {
                index = 2;
            }
            else
            {
                index = 3;
            }
        }
        else
        {
            if (Mathf.Abs(jiazi.transform.position.y - linePositions[4].position.y) <=
                    Mathf.Abs(jiazi.transform.position.y - linePositions[5].position.y))
            {
                index = 4;
            }
            else
            {
                index = 5;
            }
        }

        ChoseLine(index);
    }

    /// <summary>
    /// Writes each recorded row into its table row. connect's child i is the row, and children 1 to
    /// 5 hold resistance, length, area, impurity and proportion inputs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpDataTable()
    {
        for (int i = 0; i < resistance.Count; i++)
        {
            // A row is filled only when it has data and its resistance cell is still empty, so
            // text already in a row is left unchanged.
            if (resistance[i] != 0 && connect.transform.GetChild(i).GetChild(1).GetChild(0)
                                      .GetComponent<InputField>().text == "")
            {
                if (resistance[i] > 5)
                {
                    connect.transform.GetChild(i).GetChild(1).GetChild(0)
                                          .GetComponent<InputField>().text = resistance[i].ToString("f4");
                }
                else
                {
                    connect.transform.GetChild(i).GetChild(1).GetChild(0)
                                          .GetComponent<InputField>().text = resistance[i].ToString("f6");
                }
                connect.transform.GetChild(i).GetChild(2).GetChild(0)
                                          .GetComponent<InputField>().text = lengths[i].ToString("f4");

                connect.transform.GetChild(i).GetChild(3).GetChild(0)
                                          .GetComponent<InputField>().text = areas[i].ToString("f7");

                connect.transform.GetChild(i).GetChild(4).GetChild(0)
                                          .GetComponent<InputField>().text = impurity[i].ToString("f2");

                connect.transform.GetChild(i).GetChild(5).GetChild(0)
                                          .GetComponent<InputField>().text = proportions[i].ToString("f6");
            }

            // Rows whose resistance is 0 are blanked, so deleting a record is done by zeroing its
            // resistance entry.
            if (resistance[i] == 0)
            {
                connect.transform.GetChild(i).GetChild(1).GetChild(0)
                                      .GetComponent<InputField>().text = "";
                connect.transform.GetChild(i).GetChild(2).GetChild(0)
                                      .GetComponent<InputField>().text = "";
                connect.transform.GetChild(i).GetChild(3).GetChild(0)
                                      .GetComponent<InputField>().text = "";
                connect.transform.GetChild(i).GetChild(4).GetChild(0)
                                      .GetComponent<InputField>().text = "";
                connect.transform.GetChild(i).GetChild(5).GetChild(0)
                                      .GetComponent<InputField>().text = "";
            }
        }

        // Flags other code that the table contents changed; nothing here clears it.
        refushTable = true;
    }

    /// <summary>
    /// StepOne through StepFive each push one title and body pair to the step panel; Update calls
    /// only the one matching stepNum.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public void StepOne()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["15"],Lab3D.languagesDic["16"]);

    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    public void StepTwo()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["17"], Lab3D.languagesDic["18"]);

    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    public void StepThree()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["19"], Lab3D.languagesDic["20"]);

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StepFour()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["21"], Lab3D.languagesDic["22"]);

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StepFive()
    {

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["23"], Lab3D.languagesDic["24"]);

    }

    /// <summary>
    /// The static hint methods each show one localized message through TiShiCtrl for the given
    /// number of seconds, so they can be called without a reference to this instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiXianCeShuJu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["26"],3f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void TiShiShuJuWeiZhiCuoWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["27"], 4f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void TiShiZhengQueShuZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["2"], 3f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void TiShiJieTongDianLu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["28"], 3f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void TiShiXiangTongShuJu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["29"], 3f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void TiShiXuanZeShanChuShuJu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["30"], 3f);
    }

  

    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void TiShiWuXuQingChu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["5"], 3f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void TiShiSanGeShuJuDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["31"], 3f);

    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void TiShiShuJuDianBuZu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["32"], 3f);
    }







    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {
    }
}
