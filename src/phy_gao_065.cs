/*
 * Runs a Unity lab scene in which dragging the handle `move` sets a value v from its local height
 * and p = 1.01 / v, turns `rotation` to match, and records the readings in one of two ways. In
 * automatic mode it reveals segments of a 300-object line; in manual mode it fills a six-row table
 * backed by curve 0 of phy_gao_065_DataSetting. Update runs each frame: it switches the
 * change-mode and VR canvases, derives v and p while `move` is on layer 8, and springs `move` back
 * toward v = 1 in automatic mode while it is on layer 0. It also advances the step hints, flattens
 * the chart panel's z and eases yanShiQi toward a target pose. The table handlers share ceLiangNum
 * (next slot), goodData (filled slots) and clearInt (row picked for deletion), and each change to
 * the curve data is followed by a panel refresh. Update depends on Start having set instance,
 * found the canvases and filled lineShowList with 300 entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public partial class phy_gao_065 : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_gao_065 instance;
    private Button againButton;
    private Button vragainButton;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    private Transform canvasTB;
    public Transform move;
    public Transform rotation;
    public Transform shou;
    public Transform biaoGe;
    public Transform biaoPanelBody;
    public Transform tuPanelBody;
    public SphereCollider moveSphereCollider;
    public Dropdown recordDropDown;
    public Dropdown vrrecordDropDown;
    /// <summary>
    /// Line segments addressed by index 0 to 299; Update reveals them only when the list holds
    /// exactly 300 entries.
    /// </summary>
    public List<GameObject> lineList;
    /// <summary>
    /// Flags parallel to lineList; every reveal or clear sets both lists at the same index.
    /// </summary>
    public List<bool> lineShowList;
    public bool isRecord;
    public bool autoRecord;
    /// <summary>
    /// Chooses the x mapping: true stores 2v as x, false stores 1.01 / (2v); it also changes which
    /// segment indices a given v reveals.
    /// </summary>
    public bool isPV;
    public Text recordText;
    public Text changeButtonText;
    public Text XText;
    public Text title;
    /// <summary>
    /// Derived from move's local y as ((y - 0.055) / 0.045 + 1) * 0.5: y = 0.055 gives 0.5, y = 0.1
    /// gives 1, y = 0.145 gives 1.5.
    /// </summary>
    public float v;
    /// <summary>
    /// Recomputed as 1.01 / v wherever v changes, so p * v stays 1.01; v = 0.5 gives p = 2.02.
    /// </summary>
    public float p;
    public float lerpSpeed;
    /// <summary>
    /// Index of the next of the six curve slots that OnClickBiaoRecordButton fills; deleting an
    /// earlier slot pulls it back to that slot.
    /// </summary>
    public int ceLiangNum;
    /// <summary>
    /// Count of filled slots; manual mode needs at least two before OnClickRecordButton sets
    /// canShowLine.
    /// </summary>
    public int goodData;
    /// <summary>
    /// One-based table row picked for deletion, so its data slot is clearInt - 1; -1 means no row
    /// is picked.
    /// </summary>
    public int clearInt;
    public bool canShowLine;
    /// <summary>
    /// Hint step: 1 after BuZhouYi, 2 after BuZhouEr.
    /// </summary>
    public int buZhouNum;
    public Transform yanShiQi;
    public bool isSelectLookMove;
    public float moveSpeed;
    public Vector3 targetPos;
    public Quaternion targetRot;
    public TCControler moveTc;
    public RectTransform tuXiang;
    public Text restartText;
    public Text vrrestartText;
    public Text tuRecordBtnTx;
    public Text tudeleteBtnTx;
    public Text tuTitleTx;
    public Text biaoTitle;
    public Text biaoL1Tx;
    public Text biaoL2Tx;
    public Text biaoL3Tx;
    public Text biaoL4Tx;
    public Text biaoRecordBtnTx;
    public Text biaoDeleteBtnTx;
    public Text biaoClearBtnTx;
    public TextMesh biaoTx;

    void Awake()
    {
    }
    /// <summary>
    /// Fills the table, chart and restart labels from Lab3D.languagesDic; both restart labels use
    /// the same key.
    /// </summary>
    public void ChangeLanguage()
    {
        biaoL1Tx.text = Lab3D.languagesDic["IDH_35742"];
        biaoL2Tx.text = Lab3D.languagesDic["IDH_42200"];
        biaoL3Tx.text = Lab3D.languagesDic["IDH_42212"];
        biaoL4Tx.text = Lab3D.languagesDic["IDH_42224"];
        biaoTitle.text = Lab3D.languagesDic["IDH_42188"];
        tuTitleTx.text = Lab3D.languagesDic["IDH_42248"];
        tuRecordBtnTx.text = Lab3D.languagesDic["IDH_74204"];
        tudeleteBtnTx.text = Lab3D.languagesDic["IDH_42260"];
        vrrestartText.text = Lab3D.languagesDic["IDH_35642"];
        restartText.text = Lab3D.languagesDic["IDH_35642"];
        biaoRecordBtnTx.text = Lab3D.languagesDic["IDH_35674"];
        biaoDeleteBtnTx.text = Lab3D.languagesDic["IDH_38668"];
        biaoClearBtnTx.text = Lab3D.languagesDic["IDH_35686"];
    }
    // Use this for initialization
    void Start()
    {
        instance = this;

        canvas = GameObject.Find("Canvas").transform;

        vrcanvas = GameObject.Find("VRCanvas").transform;

        canvasTB = GameObject.Find("CanvasTuZhu").transform;

        // Each canvas has a restart button under the child name "重新开始", and both buttons reload
        // the scene.
        againButton = canvas.Find("重新开始").GetComponent<Button>();
        vragainButton = vrcanvas.Find("重新开始").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        
        v = 1f;
        p = 1f;
        lerpSpeed = 1f;
        ChangeLanguage();
        // Sizes lineShowList to 300 flags to match lineList, so Update and OnClickClearButton can
        // index both lists with the same segment number.
        for (int i = 0; i < 300; i++)
        {
            lineShowList.Add(false);
        }
        buZhouNum = 0;
        // Shows the first hint and sets buZhouNum to 1; Update moves on to the second hint once
        // recording is on and move leaves y = 0.1.
        BuZhouYi();
        isRecord = false;
        canShowLine = false;

        targetPos = UnityEngine.Vector3.zero;
        targetRot = UnityEngine.Quaternion.identity;

        Lab3D.currentSceneName = "phy_gao_065";
        Lab3D.labScene.initCameraPosition1 = new UnityEngine.Vector3(0, 1, -1.25f);
        Lab3D.labScene.initLookAtPosition1 = new UnityEngine.Vector3(0, 0.62f, 0);
        Lab3D.currentSceneTitleName = "IDH_74224";
        autoRecord = true;
        isPV = true;
        // Both dropdowns share this handler, which keeps their values in step.
        recordDropDown.onValueChanged.AddListener(RecordDropDownChange);
        vrrecordDropDown.onValueChanged.AddListener(RecordDropDownChange);
        Lab3D.currentSceneNotesName = "IDH_74250";
        Lab3D.titleNamePY = "IDH_74336";
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Switches between automatic recording (index 0) and manual table entry (any other index);
    /// both branches reset the data set.
    /// </summary>
    void RecordDropDownChange(int f)
    {
        if (f == 0)
        {
            autoRecord = true;
            // Automatic mode hides shou and biaoGe, disables the handle collider and stops
            // recording.
            shou.gameObject.SetActive(false);
            biaoGe.gameObject.SetActive(false);
            moveSphereCollider.enabled = false;
            isRecord = false;
            recordText.text = Lab3D.languagesDic["IDH_74204"];
        }
        else
        {
            autoRecord = false;
            // Manual mode shows the table and collider, hides the fitted line and empties the
            // table and counters.
            shou.gameObject.SetActive(true);
            biaoGe.gameObject.SetActive(true);
            moveSphereCollider.enabled = true;
            canShowLine = false;
            recordText.text = Lab3D.languagesDic["IDH_38738"];
            OnClickBiaoClearButton();
        }
        phy_gao_065_DataSetting.instance.ResetData();
        // A Unity Dropdown fires onValueChanged only when its value actually changes. Setting the
        // other dropdown to f therefore runs this handler once more with the same f, and that
        // nested call finds both values already at f and stops.
        recordDropDown.value = f;
        vrrecordDropDown.value = f;
    }

    // Update is called once per frame
    void Update()
    {
        // In change mode both no-click overlays are shown and the world-canvas raycaster on
        // vrcanvas is enabled; children 5 to 12 beside the chart overlay are hidden. The else
        // branch hides only the table overlays.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            biaoVRNoClickButtom.gameObject.SetActive(true);
            biaoVRNoClickTop.gameObject.SetActive(true);
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            biaoVRNoClickButtom.gameObject.SetActive(false);
            biaoVRNoClickTop.gameObject.SetActive(false);
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            // In VR the chart canvas is moved into world space at a fixed position and scale; its
            // camera is assigned only when the named camera object exists.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("CAMERA_PLACEHOLDER") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CAMERA_PLACEHOLDER").GetComponent<Camera>();
            }
            canvasTB.position = new UnityEngine.Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new UnityEngine.Vector3(0.0035f, 0.0035f, 0.0035f);
            // Only one raycaster is active at a time on the chart canvas: the world one in change
            // mode, the graphic one otherwise.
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

        if (CameraMain_S.IsVR || CameraMain_S.IsChange)
        {
            // The VR restart button is hidden whenever the VR dropdown has more than three
            // children, which is the case while its list is open.
            if (vrrecordDropDown.transform.childCount > 3)
            {
                vragainButton.gameObject.SetActive(false);
            }
            else
            {
                vragainButton.gameObject.SetActive(true);
            }
        }

        // A mouse state of 0 puts move back on layer 0; this ends the layer-8 branch below and
        // lets the automatic spring-back branch run.
        if (Lab3D.mouseState == 0)
        {
            move.gameObject.layer = 0;
        }

        if (move.gameObject.layer == 8)
        {
            v = ((move.localPosition.y - 0.055f) / 0.045f + 1f) * 0.5f;
            p = 1.01f / v;
            // The dial turns less per unit above v = 1 than below: v = 1.5 gives 130 degrees, v =
            // 1 gives 155, v = 0.5 gives 255.
            if (v > 1)
            {
                rotation.localEulerAngles = new UnityEngine.Vector3(0, 0, 155 - 50 * (v - 1));
            }
            else
            {
                rotation.localEulerAngles = new UnityEngine.Vector3(0, 0, 155 + 200 * (1 - v));
            }
            // While the handle is dragged, every segment between index 99/100 and the index for
            // the current v is revealed, so fast drags leave no gaps.
            if (isRecord && lineList.Count == 300)
            {
                if (isPV)
                {
                    // With isPV set, v = 1.5 reveals 99 through 199 and v = 0.5 reveals 100 down
                    // to 0.
                    if (v >= 1)
                    {
                        for (int i = 99; i < 100 + (int)((v - 1f) * 200); i++)
                        {
                            lineList[i].SetActive(true);
                            lineShowList[i] = true;
                        }
                    }
                    else
                    {
                        for (int i = 100; i >= 100 - (int)((1 - v) * 200); i--)
                        {
                            lineList[i].SetActive(true);
                            lineShowList[i] = true;
                        }
                    }
                }
                else
                {
                    // With isPV cleared, v = 1.5 reveals 100 down to 50 and v = 0.5 reveals 99
                    // through 299.
                    if (v >= 1)
                    {
                        for (int i = 100; i >= 100 - (int)((v - 1) * 100); i--)
                        {
                            lineList[i].SetActive(true);
                            lineShowList[i] = true;
                        }
                    }
                    else
                    {
                        for (int i = 99; i < 100 + (int)((1 - v) * 400); i++)
                        {
                            lineList[i].SetActive(true);
                            lineShowList[i] = true;
                        }
                    }
                }
            }
        }

        // In automatic mode the released handle eases back toward y = 0.1 (v = 1), and the dial
        // eases toward 155 degrees.
        if (autoRecord && move.gameObject.layer == 0)
        {
            // Mathf.Lerp clamps its factor to 0..1; with lerpSpeed 1 each frame closes about
            // deltaTime of the remaining gap.
            rotation.localEulerAngles = new UnityEngine.Vector3(0, 0, Mathf.Lerp(rotation.localEulerAngles.z, 155, lerpSpeed * UnityEngine.Time.deltaTime));
            move.localPosition = new UnityEngine.Vector3(0, Mathf.Lerp(move.localPosition.y, 0.1f, lerpSpeed * UnityEngine.Time.deltaTime), 0);
            // Keeps the moveTc controller at the same local position as the handle it drives.
            moveTc.localPosition = move.localPosition;
            v = ((move.localPosition.y - 0.055f) / 0.045f + 1f) * 0.5f;
            p = 1.01f / v;
            if (isRecord && lineList.Count == 300)
            {
                if (isPV)
                {
                    // Reveals a single segment per frame: (int)((2v - 1) * 100) maps v = 1 to 100
                    // and v = 1.25 to 150.
                    int pvIndex = (int)((2 * v - 1) * 100);
                    lineList[pvIndex].SetActive(true);
                    lineShowList[pvIndex] = true;
                    // Above v = 1.5 the next nine segments are also revealed, clipped at 299.
                    if (v > 1.5f)
                    {
                        for (int g = 1; g < 10; g++)
                        {
                            if (pvIndex + g < 300)
                            {
                                lineList[pvIndex + g].SetActive(true);
                                lineShowList[pvIndex + g] = true;
                            }
                        }
                    }
                }
                else
                {
                    // (int)((1 / (2v) - 0.25) * 400) maps v = 1 to 100 and v = 0.75 to 166.
                    int ivIndex = (int)((1 / (2 * v) - 0.25f) * 400);
                    lineList[ivIndex].SetActive(true);
                    lineShowList[ivIndex] = true;
                    // Below v = 0.75 the next nine segments are also revealed, clipped at 299.
                    if (v < 0.75f)
                    {
                        for (int h = 1; h < 10; h++)
                        {
                            if (ivIndex + h < 300)
                            {
                                lineList[ivIndex + h].SetActive(true);
                                lineShowList[ivIndex + h] = true;
                            }
                        }
                    }
                }
            }
        }

        // In manual mode a click (mouse state 1) while the highlight image is visible hides it 0.3
        // s later. canSetFalse is cleared first, so later frames start no second coroutine until
        // it is set again.
        if (!autoRecord && phy_gao_065_ShadowImage.biaoImageTra != null && phy_gao_065_ShadowImage.biaoImageTra.gameObject.activeSelf && Lab3D.mouseState == 1 && phy_gao_065_ShadowImage.canSetFalse)
        {
            phy_gao_065_ShadowImage.canSetFalse = false;
            // Started by name, so the string must match the method name.
            StartCoroutine("SetImageFalse");
        }

        // Uses an exact float comparison, so any movement away from exactly 0.1 while recording
        // moves on to the second hint.
        if (buZhouNum == 1 && isRecord && move.localPosition.y != 0.1f)
        {
            BuZhouEr();
        }

        SetZZero();

        // On entering change mode yanShiQi's tag is swapped once, Lab3D refreshes player control,
        // and yanShiQi can be eased toward targetPos and targetRot.
        if (CameraMain_S.IsChange)
        {
            if (yanShiQi.tag == "noOneMove")
            {
                yanShiQi.tag = "TAG_PLACEHOLDER";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            // Once armed, the easing runs each frame while the mouse is not in state 1 and keeps
            // yanShiQi on layer 0.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = UnityEngine.Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * UnityEngine.Time.deltaTime);

                yanShiQi.rotation = UnityEngine.Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * UnityEngine.Time.deltaTime);

                Vector3 cha = yanShiQi.position - targetPos;
                // Lerp never lands exactly on the target, so within 0.001 the pose snaps to the
                // target and the easing stops.
                if (cha.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }
            // Layer 8 together with mouse state 1 arms the easing; it begins only after the mouse
            // leaves state 1.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "TAG_PLACEHOLDER")
        {
            // On leaving change mode the tag is restored, player control is refreshed and yanShiQi
            // jumps straight to the target pose.
            yanShiQi.tag = "noOneMove";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }

    /// <summary>
    /// Hides the highlight image and clears the row selection, so OnClickBiaoDeleteButton does
    /// nothing until a row is picked again.
    /// </summary>
    IEnumerator SetImageFalse()
    {
        yield return new WaitForSeconds(0.3f);
        phy_gao_065_ShadowImage.biaoImageTra.gameObject.SetActive(false);
        clearInt = -1;
    }

    /// <summary>
    /// 更新好数据的数量
    /// </summary>
    public void UpdateGoodData()
    {
        // Counts every slot with a positive x, gaps included: x values 1.2, 0.8, -10000, 2.0 give
        // 3.
        goodData = 0;
        for (int i = 0; i < 6; i++)
        {
            if (phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX > 0)
            {
                goodData++;
            }
        }
    }

    /// <summary>
    /// Counts only the leading run of positive x values, stopping at the first gap: 1.2, 0.8,
    /// -10000, 2.0 give 2.
    /// </summary>
    public void UpdateCeLiangNum()
    {
        int i = 0;
        ceLiangNum = 0;
        for (i = 0; i < 6; i++)
        {
            if (phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX > 0)
            {
                ceLiangNum++;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Writes the current reading into slot ceLiangNum, mirrors it into table row ceLiangNum + 1,
    /// and then moves ceLiangNum past slots that are already filled.
    /// </summary>
    public void OnClickBiaoRecordButton()
    {
        if(ceLiangNum < 6)
        {
            if (isPV)
            {

                // Rounds to two decimals through a string round trip so the stored value matches
                // the text shown in the table.
                phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX = float.Parse((v * 2).ToString("f2"));
            }
           else
           {
              
                phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX = float.Parse(( 1.01f / (v * 2)).ToString("f2"));
            }
            phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataY = float.Parse(p.ToString("f2"));
            // The increment comes before the UI writes, which makes table rows one-based. For v =
            // 0.5 the row shows 1.00, 1.01 and 2.02 in columns 3, 4 and 5.
            ceLiangNum++;
            goodData++;
            ((biaoPanelBody.GetChild(3).GetChild(ceLiangNum).GetChild(0) as RectTransform).GetComponent<InputField>()).text = (v * 2).ToString("f2");
            ((biaoPanelBody.GetChild(4).GetChild(ceLiangNum).GetChild(0) as RectTransform).GetComponent<InputField>()).text = (1.01f / (v * 2)).ToString("f2");
            ((biaoPanelBody.GetChild(5).GetChild(ceLiangNum).GetChild(0) as RectTransform).GetComponent<InputField>()).text = (p).ToString("f2");
            phy_gao_065_DataSetting.instance.panelSetting.OnButtonRefreshClick();

            // Skips over slots that still hold data, stopping at the first negative x, such as the
            // -10000 left by a delete.
            if (ceLiangNum < 6)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX < 0)
                    {
                        break;
                    }
                    ceLiangNum++;
                }
            }
        }
    }

    public void OnClickBiaoDeleteButton()
    {
        // Acts only when a row is picked and at least one slot holds data.
        if (goodData > 0 && clearInt > 0)
        {
            phy_gao_065_ShadowImage.biaoImageTra.gameObject.SetActive(false);
            // Clears columns 3 through childCount - 2 of the picked row; the last child of
            // biaoPanelBody is left alone.
            for(int i = 3; i < biaoPanelBody.childCount - 1; i++)
            {
                (biaoPanelBody.GetChild(i).GetChild(clearInt).GetChild(0)as RectTransform).GetComponent<InputField>().text = "";
            }
            // goodData is lowered only when the slot held a positive pair, so deleting an empty
            // row does not change the count.
            if(phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt-1].fDataX > 0 && phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt-1].fDataY > 0)
            {
                goodData--;
            }
            // -10000 marks the slot as empty for the counting loops and the record skip loop.
            phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt-1].fDataX = -10000;
            phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt-1].fDataY = -10000;
            // The next recording refills the earliest freed slot: with ceLiangNum 4 and row 2
            // deleted, ceLiangNum becomes 1.
            if(ceLiangNum > clearInt - 1)
            {
                ceLiangNum = clearInt - 1;
            }
            clearInt = -1;
            // With fewer than two points left, the fitted line is hidden.
            if(goodData < 2)
            {
                canShowLine = false;
            }
            phy_gao_065_DataSetting.instance.panelSetting.ReFreshCurveTable();
        }
    }

    public void OnClickBiaoClearButton()
    {

        // Empties every row from 1 up in columns 3 through childCount - 2; row 0 is left as it is.
        for(int i = 3; i < biaoPanelBody.childCount - 1; i++)
        {
            for(int j = 1; j < biaoPanelBody.GetChild(i).childCount; j++)
            {
                (biaoPanelBody.GetChild(i).GetChild(j).GetChild(0) as RectTransform).GetComponent<InputField>().text = "";
            }
        }
        canShowLine = false;
        ceLiangNum = 0;
        goodData = 0;
        phy_gao_065_DataSetting.instance.ResetData();
    }

    /// <summary>
    /// Shows the first hint pair and sets the step to 1.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["IDH_36244"], Lab3D.languagesDic["IDH_36254"]);
        buZhouNum = 1;
    }
    /// <summary>
    /// Shows the second hint pair and sets the step to 2.
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["IDH_36268"], Lab3D.languagesDic["IDH_36278"]);
        buZhouNum = 2;
    }

    public void OnClickChangeButton()
    {
        isPV = !isPV;
        // In manual mode each stored positive x becomes 1.01 / x, which maps 2v to 1.01 / (2v) and
        // back, for example 2.02 to 0.5. y values and empty slots are left as they are.
        if (!autoRecord)
        {
            for (int i = 0; i < 6; i++)
            {
                if (phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX > 0)
                {

                    phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = 1.01f / (phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX);
                }

            }
        }
        // The isPV axis uses x scale 1 and the other axis uses 0.25; both branches refresh the
        // panel so the curve is redrawn.
        if (isPV)
        {
            changeButtonText.text = "ID_BTN_74362";
            XText.text = "I/V";
            title.text = "ID_CURVE_74384" + Lab3D.languagesDic["IDH_35658"];
            phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.strX = "ID_CURVE_74396";
            phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.fScaleX = 1f;
            phy_gao_065_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else
        {
            changeButtonText.text = "ID_BTN_74408";
            XText.text = "V/I";
            title.text = "ID_CURVE_74430" + Lab3D.languagesDic["IDH_35658"];
            phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.strX = "ID_CURVE_74446";
            phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.fScaleX = 0.25f;
            phy_gao_065_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        }
    }

    public void OnClickRecordButton()
    {
        // In automatic mode the button toggles segment recording and its label; in manual mode it
        // shows the fitted line once two or more points exist.
        if (autoRecord)
        {
            isRecord = !isRecord;
            if (!isRecord)
            {
                recordText.text = Lab3D.languagesDic["IDH_74204"];
            }
            else
            {
                recordText.text = Lab3D.languagesDic["IDH_40568"];

            }
        }
        else if (goodData > 1)
        {
            canShowLine = true;
            phy_gao_065_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        }
    }

    public void OnClickClearButton()
    {
        if (autoRecord)
        {
            // Hides every segment and clears its flag, so the next recording starts from a blank
            // line.
            for (int i = 0; i < lineList.Count; i++)
            {
                lineList[i].SetActive(false);
                lineShowList[i] = false;
            }
        }
        else
        {
            OnClickBiaoClearButton();
            canShowLine = false;
            goodData = 0;
            ceLiangNum = 0;
            phy_gao_065_DataSetting.instance.ResetData();
        }
    }


    /// <summary>
    /// Sets z to 0 on every child of tuPanelBody and on the children of its first two children. It
    /// returns early when the last child of the first child already has z 0, which is taken to mean
    /// the panel is already flat.
    /// </summary>
    public void SetZZero()
    {
        if (tuPanelBody.GetChild(0).GetChild(tuPanelBody.GetChild(0).childCount - 1).transform.localPosition.z == 0)
        {
            return;
        }
        for(int i = 0; i < tuPanelBody.childCount; i++)
        {
            tuPanelBody.GetChild(i).transform.localPosition = new UnityEngine.Vector3(tuPanelBody.GetChild(i).transform.localPosition.x, tuPanelBody.GetChild(i).transform.localPosition.y, 0);

        }
        for(int i = 0; i < tuPanelBody.GetChild(0).childCount; i++)
        {
            tuPanelBody.GetChild(0).GetChild(i).transform.localPosition = new UnityEngine.Vector3(tuPanelBody.GetChild(0).GetChild(i).transform.localPosition.x, tuPanelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
        }
        for (int i = 0; i < tuPanelBody.GetChild(1).childCount; i++)
        {
            tuPanelBody.GetChild(1).GetChild(i).transform.localPosition = new UnityEngine.Vector3(tuPanelBody.GetChild(1).GetChild(i).transform.localPosition.x, tuPanelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
        }
    }

    /// <summary>
    /// Reloads the scene by name, which rebuilds every object and resets all state, including the
    /// static instance.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_065");
    }


    public void OnApplicationQuit()
    {
       
    }
}
