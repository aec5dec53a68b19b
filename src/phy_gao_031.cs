/*
 * Simulates a small circuit experiment in Unity. A dragged switch closes the circuit, a slider's
 * local x position sets a voltage, and a current-dependent resistance gives the current. The two
 * values drive two lerped needle rotations, two text meshes and a light. Update runs this chain
 * every frame, from the switch and VR canvas state down to the needles and light. Button handlers
 * copy the present voltage/current pair into a scrollable table and into curve 0 of
 * phy_gao_031_DataSetting's panel, where a negative X marks an empty slot. A fitted line is
 * allowed only once at least showLineMinNum distinct voltages are recorded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System.Runtime.CompilerServices;
using alneVikSM2 = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public class phy_gao_031 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_gao_031 instance;
    UnityEngine.UI.Button againButton, vragainButton;
    public Transform tuVRNoClickButtom, tuVRNoClickTop, biaoVRNoClickButtom, biaoVRNoClickTop;
    Transform canvas, vrcanvas, cameraMain, canvasTB;
    public Transform vRotation, aRotation, kaiguan, dir;
    public TCControler dirTC;
    public Transform huaDong, biaoContent, panelBody;
    public GameObject line1Object, line2Object, line3Object;
    /// <summary>
    /// Distinct non-negative X values currently in the curve data, rebuilt by UpdateGoodData;
    /// OnClickBiaoRecordButton uses it to reject a voltage that is already recorded.
    /// </summary>
    public List<float> goodDataList;
    public Light light;
    public TextMesh vTextMesh, aTextMesh;
    public bool isKaiGuanOn;
    /// <summary>
    /// Most of these are overwritten in Start; a is not set in the shown code, yet it feeds the
    /// resistance formula in Update.
    /// </summary>
    public float kaiguanOffset, vNum, aNum, vOneNum, aOneNum, oneAngel, dianChiV, dengPaoR, dengPaoV, dengPaoI, a, lightIntensityNum, lightColorNum, lerpSpeed;
    /// <summary>
    /// ceLiangNum is the curve slot the next record writes to, goodData the count of distinct
    /// recorded voltages, maxData the current slot and column count, and clearInt the selected
    /// column for deletion, where -1 means none.
    /// </summary>
    public int ceLiangNum, goodData, maxData, clearInt, showLineMinNum;
    public bool canShowLine;
    public int buZhouNum;

    //界面UI
    public RectTransform tuXiang, biaoGe;
    public Text restartText, vrrestartText, biaoTitle, biaoLeft1, biaoLeft2, biaoLeft3, tuTitle, biaoRecordBtnTx, biaoDeleteBtnTx, biaoClearBtnTx, tuFitBtnTx, tuDelelteBtnTx;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {       
        // Each label is fetched from Lab3D.languagesDic under a key returned by GetText, so
        // calling this again after a language switch relabels every listed text.
        biaoClearBtnTx.text = Lab3D.languagesDic[alneVikSM2.GetText(35686)];
        restartText.text =vrrestartText.text = Lab3D.languagesDic[alneVikSM2.GetText(35642)];
        biaoTitle.text = Lab3D.languagesDic[alneVikSM2.GetText(42188)];
        biaoLeft1.text = Lab3D.languagesDic[alneVikSM2.GetText(35742)];
        biaoLeft2.text = Lab3D.languagesDic[alneVikSM2.GetText(42200)];
        biaoLeft3.text = Lab3D.languagesDic[alneVikSM2.GetText(42212)];
        tuTitle.text = Lab3D.languagesDic[alneVikSM2.GetText(42248)];
        biaoRecordBtnTx.text = Lab3D.languagesDic[alneVikSM2.GetText(35674)];
        biaoDeleteBtnTx.text = Lab3D.languagesDic[alneVikSM2.GetText(38668)];
        tuFitBtnTx.text = Lab3D.languagesDic[alneVikSM2.GetText(38738)];
        tuDelelteBtnTx.text = Lab3D.languagesDic[alneVikSM2.GetText(42260)];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // The canvases and buttons are found by name at runtime, so the named objects must exist
        // in the scene before Start runs.
        canvas = GameObject.Find(alneVikSM2.GetText(498)).transform;
        vrcanvas = GameObject.Find(alneVikSM2.GetText(4228)).transform;
        againButton = canvas.Find(alneVikSM2.GetText(35754)).GetComponent<UnityEngine.UI.Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find(alneVikSM2.GetText(35754)).GetComponent<UnityEngine.UI.Button>();
        vragainButton.onClick.AddListener(RestartScene);
        canvasTB = GameObject.Find(alneVikSM2.GetText(33978)).transform;
        instance = this;
        // Meter scale: one unit of vOneNum (1 V) or aOneNum (0.2 A) turns a needle by oneAngel
        // degrees, so 0.75 V gives 13.875 degrees and 0.2 A gives 18.5 degrees.
        oneAngel = 18.5f;
        vOneNum = 1;
        aOneNum = 0.2f;
        vNum = 0;
        aNum = 0;
        lightIntensityNum = 20;
        lightColorNum = 300;
        kaiguanOffset = 0.08f;
        // The table starts with 10 columns; OnClickBiaoRecordButton grows it by one whenever every
        // slot is filled.
        maxData = 10;
        goodData = 0;
        lerpSpeed = 8;
        dianChiV = 1.5f;
        dengPaoR = 2.5f;
        isKaiGuanOn = false;
        showLineMinNum = 6;

        Lab3D.currentSceneName = "phy_gao_031";
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.93f, -1.54f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0);
        Lab3D.currentSceneTitleName = alneVikSM2.GetText(59158);
        Lab3D.currentSceneNotesName = alneVikSM2.GetText(59186);
        Lab3D.titleNamePY = alneVikSM2.GetText(59272);

        // Labels are set before the step-one prompt because BuZhouYi also reads its text from
        // Lab3D.languagesDic.
        ChangeLanguage();
        BuZhouYi();
        // Resets the table's scroll content to a fixed starting offset.
        biaoContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 33.82502f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // In this mode the blocker overlays are shown, children 5 through 12 of their parent are
        // hidden, and the VR canvas takes world-space raycasts.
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
            // Moves the table canvas into world space at a fixed spot and scale, and attaches the
            // camera found by name if it exists this frame.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find(alneVikSM2.GetText(20070)) != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find(alneVikSM2.GetText(20070)).GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);

            // Only one raycaster is enabled at a time, so a click is never handled twice.
            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                canvasTB.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        // Euler x of 0 is the closed position. When the switch is open, any angle below 330 snaps
        // to 300 (open). An angle of 330 or more with mouseState 0 snaps shut and turns the
        // circuit on.
        if (isKaiGuanOn)
        {
            if (kaiguan.localEulerAngles.x != 0)
            {
                kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
        }
        else
        {
            if (kaiguan.localEulerAngles.x < 330)
            {
                kaiguan.localEulerAngles = new Vector3(300, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
            else if (kaiguan.localEulerAngles.x >= 330 && Lab3D.mouseState == 0)
            {
                kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
                isKaiGuanOn = true;
            }
        }

        // While the handle is on layer 8 and mouseState is 1, the switch turns to face the
        // handle's child. Unity reports euler x in 0–360, so x above 350 or below 5 means within
        // about 10 degrees of closed.
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            kaiguan.LookAt(dir.GetChild(0).position, Vector3.back);
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dirTC.localPosition = kaiguan.position + kaiguan.forward * kaiguanOffset;

            if (kaiguan.localEulerAngles.x > 350 || kaiguan.localEulerAngles.x < 5)
            {
                isKaiGuanOn = true;
            }
            else
            {
                isKaiGuanOn = false;
            }
        }
        else
        {
            // Otherwise the handle is taken off layer 8 and reattached kaiguanOffset (0.08) along
            // the switch's forward axis, facing the switch. The next drag therefore starts from
            // the blade tip.
            dir.gameObject.layer = 0;
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dirTC.localPosition = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dir.LookAt(kaiguan.position, Vector3.back);
        }

        if (isKaiGuanOn)
        {
            // Voltage is linear in the slider x: x = 0.035 gives 0 V, x = 0 gives 0.75 V, and x =
            // -0.035 gives the full 1.5 V of dianChiV.
            dengPaoV = dianChiV * (0.035f - huaDong.localPosition.x) / 0.07f;
            if (dengPaoV == 0)
            {
                dengPaoR = 2.5f;
            }
            else
            {
                // For positive V and a, V / sqrt(a·V) equals sqrt(V / a), so resistance rises from
                // 2.5 with voltage. For example, with a = 3 and V = 0.75, R = 2.5 + 0.5 = 3 and I
                // = 0.25. The V == 0 branch keeps the resting 2.5.
                dengPaoR = 2.5f + dengPaoV / Mathf.Sqrt(a * dengPaoV);
            }
            dengPaoI = dengPaoV / dengPaoR;
            vNum = dengPaoV;
            aNum = dengPaoI;
        }
        else
        {
            // With the switch open, both readings decay toward zero three times faster than the
            // needles follow them.
            vNum = Mathf.Lerp(vNum, 0, Time.deltaTime * lerpSpeed * 3);
            aNum = Mathf.Lerp(aNum, 0, Time.deltaTime * lerpSpeed * 3);
        }

        // Each needle's z angle eases toward reading / unit × 18.5 degrees by deltaTime ×
        // lerpSpeed per frame, so it settles over several frames instead of jumping.
        vRotation.localEulerAngles = new Vector3(vRotation.localEulerAngles.x, vRotation.localEulerAngles.y, Mathf.Lerp(vRotation.localEulerAngles.z, vNum / vOneNum * oneAngel, Time.deltaTime * lerpSpeed));
        aRotation.localEulerAngles = new Vector3(aRotation.localEulerAngles.x, aRotation.localEulerAngles.y, Mathf.Lerp(aRotation.localEulerAngles.z, aNum / aOneNum * oneAngel, Time.deltaTime * lerpSpeed));
        vTextMesh.text = string.Format(alneVikSM2.GetText(59300), vNum);
        aTextMesh.text = string.Format(alneVikSM2.GetText(59318), aNum);

        if (isKaiGuanOn)
        {
            if (dengPaoI > 0)
            {
                light.gameObject.SetActive(true);
            }
            else
            {
                light.gameObject.SetActive(false);
            }
            // Brightness and the green channel both grow with current: I = 0.2 gives intensity 4
            // and green (150 + 60) / 255. The light's first child copies the same color.
            light.intensity = dengPaoI * lightIntensityNum;
            light.color = new Color(light.color.r, (150 + dengPaoI * lightColorNum) / 255, light.color.b);
            light.transform.GetChild(0).GetComponent<Light>().color = light.color;
        }
        else
        {
            light.gameObject.SetActive(false);
        }

        // While the table's selection image is shown, a press starts a coroutine by its looked-up
        // name. canSetFalse is cleared first so the coroutine starts once per press, not once per
        // frame.
        if (phy_gao_031_ShadowImage.biaoImageTra != null && phy_gao_031_ShadowImage.biaoImageTra.gameObject.activeSelf)
        {
            if (Lab3D.mouseState == 1 && phy_gao_031_ShadowImage.canSetFalse)
            {
                phy_gao_031_ShadowImage.canSetFalse = false;
                StartCoroutine(alneVikSM2.GetText(59336));
            }
        }

        // Runs last in every frame so that any z drift in the graph panel is undone before
        // rendering.
        SetZZero();
    }

    /// <summary>
    /// 设置表图片时的辅助
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator SetImageFalse()
    {
        // The 0.3 s delay keeps the selection image up briefly before it is hidden and the
        // selected column is cleared to -1. A delete button pressed after this point is then
        // ignored.
        yield return new WaitForSeconds(0.3f);
        phy_gao_031_ShadowImage.biaoImageTra.gameObject.SetActive(false);
        clearInt = -1;
    }

    /// <summary>
    /// 点击记录数据时
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickBiaoRecordButton()
    {
        // Exact float comparison: the same slider position gives the same voltage, so a repeated
        // reading is refused before anything is written.
        if (goodDataList.Contains(dengPaoV))
        {
            return;
        }

        // Recording needs a free slot and a closed switch. The pair goes into curve slot
        // ceLiangNum and into row 1 (voltage) and row 2 (current) of that table column.
        if (ceLiangNum < maxData && isKaiGuanOn)
        {
            phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX = dengPaoV;
            phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataY = dengPaoI;

            biaoContent.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = string.Format(alneVikSM2.GetText(36188), dengPaoV);
            biaoContent.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = string.Format(alneVikSM2.GetText(36188), dengPaoI);

            ceLiangNum++;
            goodData++;
            phy_gao_031_DataSetting.instance.panelSetting.OnButtonRefreshClick();

            // Skips slots that already hold data, left after an earlier delete, so ceLiangNum ends
            // on the next negative (empty) slot or on maxData.
            if (ceLiangNum < maxData)
            {
                for (int i = 0; i < maxData && ceLiangNum < maxData; i++)
                {
                    if (phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX < 0)
                    {
                        break;
                    }
                    ceLiangNum++;
                }
            }

            // When every slot is used, a new slot is appended with the -10000 empty marker, and
            // each of the three row templates is cloned one column further right.
            if (ceLiangNum == maxData)
            {
                maxData++;
                phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[maxData - 1].fDataX = -10000;
                phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[maxData - 1].fDataY = -10000;

                GameObject go1 = Instantiate(line1Object);
                go1.transform.parent = line1Object.transform.parent;
                go1.name = (maxData - 1).ToString();
                go1.GetComponent<RectTransform>().localScale = Vector3.one;
                // The new column is 31 units right of the template per column beyond ten: the
                // first growth, maxData 11, is named "10", offset by 31 and labelled "11".
                go1.GetComponent<RectTransform>().anchoredPosition = new Vector3(line1Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 10), line1Object.GetComponent<RectTransform>().anchoredPosition.y);
                go1.GetComponent<RectTransform>().localPosition = new Vector3(go1.GetComponent<RectTransform>().localPosition.x, go1.GetComponent<RectTransform>().localPosition.y, 0);
                go1.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = maxData.ToString();

                GameObject go2 = Instantiate(line2Object);
                go2.transform.parent = line2Object.transform.parent;
                go2.name = (maxData - 1).ToString();
                go2.GetComponent<RectTransform>().localScale = Vector3.one;
                go2.GetComponent<RectTransform>().anchoredPosition = new Vector3(line2Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 10), line2Object.GetComponent<RectTransform>().anchoredPosition.y);
                go2.GetComponent<RectTransform>().localPosition = new Vector3(go2.GetComponent<RectTransform>().localPosition.x, go2.GetComponent<RectTransform>().localPosition.y, 0);
                go2.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "";

                GameObject go3 = Instantiate(line3Object);
                go3.transform.parent = line3Object.transform.parent;
                go3.name = (maxData - 1).ToString();
                go3.GetComponent<RectTransform>().localScale = Vector3.one;
                go3.GetComponent<RectTransform>().anchoredPosition = new Vector3(line3Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 10), line3Object.GetComponent<RectTransform>().anchoredPosition.y);
                go3.GetComponent<RectTransform>().localPosition = new Vector3(go3.GetComponent<RectTransform>().localPosition.x, go3.GetComponent<RectTransform>().localPosition.y, 0);
                go3.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "";

                // The content is widened by the same 31 units so the new column can be scrolled
                // into view.
                biaoContent.GetComponent<RectTransform>().sizeDelta = new Vector2(biaoContent.GetComponent<RectTransform>().sizeDelta.x + 31, biaoContent.GetComponent<RectTransform>().sizeDelta.y);
            }

            // Recounts from the curve data, which replaces the increment of goodData made above.
            UpdateGoodData();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateGoodData()
    {
        // Counts distinct non-negative X values among the first maxData slots. For X values 0.5,
        // 0.5, -10000 and 0.8, goodData becomes 2 and the list holds 0.5 and 0.8.
        goodData = 0;
        goodDataList.Clear();

        for (int i = 0; i < maxData; i++)
        {
            if (phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX >= 0)
            {
                if (!goodDataList.Contains(phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX))
                {
                    goodDataList.Add(phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX);
                    goodData++;
                }
            }
        }
    }

    /**更新被选中的编号**/
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateCeLiangNum()
    {
        // Counts only the unbroken run of filled slots from the start. For 0.3, 0.6, -10000, 0.9
        // the result is 2, so the next record fills the gap.
        ceLiangNum = 0;

        for (int i = 0; i < maxData; i++)
        {
            if (phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX >= 0)
            {
                ceLiangNum++;
            }
            else
            {
                break;
            }
        }
    }

    /***************删除数据界面***************/
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickBiaoDeleteButton()
    {
        // Needs at least one good point and a selected column; clearInt is -1 when nothing is
        // selected.
        if (goodData <= 0)
        {
            return;
        }
        if (clearInt < 0)
        {
            return;
        }
        phy_gao_031_ShadowImage.biaoImageTra.gameObject.SetActive(false);

        // Row 0 of the table is left untouched; every other row's cell in the selected column is
        // blanked.
        for (int i = 1; i < biaoContent.childCount; i++)
        {
            biaoContent.GetChild(i).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "";
        }

        // goodData drops only when both X and Y are strictly positive, so a point with zero
        // voltage or current leaves the count as is.
        if (phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataX > 0)
        {
            if (phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataY > 0)
            {
                goodData--;
            }
        }
        phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataX = -10000;
        phy_gao_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataY = -10000;

        // Pulls the write pointer back so the freed slot is filled first if it lies before the
        // pointer.
        if (ceLiangNum > clearInt)
        {
            ceLiangNum = clearInt;
        }
        clearInt = -1;

        // Dropping under six good points also withdraws a fit line that is already shown.
        if (goodData < showLineMinNum)
        {
            canShowLine = false;
        }
        phy_gao_031_DataSetting.instance.panelSetting.ReFreshCurveTable();
    }

    /***********清除数据界面***********/
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickBiaoClearButton()
    {
        // Blanks every cell in every row after the first. Curve data is reset by
        // phy_gao_031_DataSetting.ResetData, not here.
        for (int i = 1; i < biaoContent.childCount; i++)
        {
            for (int j = 0; j < biaoContent.GetChild(i).childCount; j++)
            {
                biaoContent.GetChild(i).GetChild(j).GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "";
            }
        }
        ceLiangNum = 0;
        goodData = 0;
        canShowLine = false;
        phy_gao_031_DataSetting.instance.ResetData();
    }

    /*****************点击拟合图表时***********/
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickTuNiHeButton()
    {
        // Fitting needs at least showLineMinNum (6) good points; with fewer, only the prompt from
        // MoreGoodData is shown.
        if (goodData >= showLineMinNum)
        {
            canShowLine = true;
            phy_gao_031_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else
        {
            MoreGoodData();
        }
    }


    /***************清除图象界面***************/
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickTuClearButton()
    {
        // Resets the same state as the table clear and then calls it, so ResetData runs twice.
        canShowLine = false;
        ceLiangNum = 0;
        goodData = 0;
        OnClickBiaoClearButton();
        phy_gao_031_DataSetting.instance.ResetData();
    }

    /***** 数据过少使用新实验画图表为空点击拟合时提示***/
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MoreGoodData()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[alneVikSM2.GetText(59366)], 5);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[alneVikSM2.GetText(36244)], Lab3D.languagesDic[alneVikSM2.GetText(36254)]);
        // buZhouNum records that the experiment is at step 1.
        buZhouNum = 1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RestartScene()
    {
        // Reloading the scene drops all recorded data and counters, and Start sets them up again.
        SceneManager.LoadScene("phy_gao_031");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetZZero()
    {
        // The last child of the first panel child is used as a probe. Only when its z is nonzero
        // are z values flattened to 0 for every panelBody child and for the children of its first
        // two children.
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition.z != 0)
        {
            for (int i = 0; i < panelBody.childCount; i++)
            {
                panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
            }

            for (int j = 0; j < panelBody.GetChild(0).childCount; j++)
            {
                panelBody.GetChild(0).GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(j).transform.localPosition.x, panelBody.GetChild(0).GetChild(j).transform.localPosition.y, 0);
            }

            for (int j = 0; j < panelBody.GetChild(1).childCount; j++)
            {
                panelBody.GetChild(1).GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(j).transform.localPosition.x, panelBody.GetChild(1).GetChild(j).transform.localPosition.y, 0);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {

    }
}
