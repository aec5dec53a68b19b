/*
 * Simulates tossing four coins and builds a table of how many throws gave 0 to 4 coins on the
 * upright face, then plots that table on a curve panel. Throw launches the coins with random lift
 * and spin. Update detects each landing, picks the face at random, adds to zhengMian and shows the
 * count once all four coins are down. The count buttons change per-outcome counters that are
 * written into the Line3 input fields. Update reads those fields back into data each frame, and
 * UpdateData rescales the curve and pushes the values through phy_gao_066_DataSetting. Update also
 * switches canvases, coin tags and coin poses between normal, CameraMain_S.IsChange and IsVR
 * modes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public partial class phy_gao_066 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so it is still null during any Awake call made while the scene
    /// loads.
    /// </summary>
    public static phy_gao_066 instance;

    /// <summary>
    /// Both restart buttons are found by a fixed hierarchy path in Start and wired to RestartScene.
    /// </summary>
    Button againButton;
    Button vragainButton;//vr重开按钮

    /// <summary>
    /// These overlay objects are shown only while CameraMain_S.IsChange is set.
    /// </summary>
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;

    /// <summary>
    /// Found by scene object name in Start; if GameObject.Find returns null, the .transform access
    /// there throws.
    /// </summary>
    Transform canvas;//菜单文本

    Transform vrcanvas;//vr菜单文本
    Transform cameraMain;//vr相机
    Transform canvasTB;//图标菜单文本

    //面板Body
    public Transform panelBody; //对象面板
    /// <summary>
    /// Child 0 holds the total and children 1 to 5 hold the counts for 0 to 4 upright coins; each
    /// child's first child must carry an InputField.
    /// </summary>
    public Transform Line3;

    /// <summary>
    /// Each coin needs a Rigidbody and a BoxCollider, because Throw and Update fetch both every
    /// time.
    /// </summary>
    public Transform yingBi1;
    public Transform yingBi2;
    public Transform yingBi3;
    public Transform yingBi4;

    /// <summary>
    /// Shows zhengMian once all four coins are resting.
    /// </summary>
    public TextMesh tiShiText;//提示文本

    /// 是否可以绘制线
    public bool isShowLine;
    /// <summary>
    /// Five entries where the index is the number of upright coins; -10000 marks an entry with no
    /// value yet, and goodData skips it.
    /// </summary>
    public int[] data;//记录数据
    /// <summary>
    /// Number of entries in data that are non-negative, so 0 to 5.
    /// </summary>
    public int goodData;

    /// <summary>
    /// Counters that the +/- buttons change; each one is mirrored as text into its Line3 field.
    /// </summary>
    public int totalNum;
    public int zeroNum;
    public int oneNum;
    public int twoNum;
    public int threeNum;
    public int fourNum;
    /// <summary>
    /// Upright-coin count for the current throw; Throw resets it and each landing may add one.
    /// </summary>
    public int zhengMian;

    /// <summary>
    /// Set in change mode when a coin is on layer 8 and Lab3D.mouseState is 1; cleared once every
    /// coin is back at its target.
    /// </summary>
    public bool isSelectLookMove;//是否选择人看向点击的物体

    /// 训练运动的速度
    public float moveSpeed;
    /// 记录运动的目标旋转
    public Vector3 targetPos1, targetPos2, targetPos3, targetPos4;
    /// <summary>
    /// Rest rotations start as identity and are replaced by the landed rotation at each landing, so
    /// a returning coin keeps the face it showed.
    /// </summary>
    public Quaternion targetRot1;
    public Quaternion targetRot2;
    public Quaternion targetRot3;
    public Quaternion targetRot4;

    public RectTransform biaoGe;
    public RectTransform tuXiang;

    public Text restartText;
    public Text vrrestartText;
    public Text paoBtnTx;
    public Text vrpaoBtnTx;
    public Text biaoTitle;
    public Text biaoL1Tx;
    public Text biaoT1Tx;
    public Text biaoBtnTx;
    public Text tuTitle;
    public Text tudrawTx;
    public Text tudeleteTx;

    void Awake()
    {

    }
    /// <summary>
    /// Sets every localized label from Lab3D.languagesDic; the restart and back texts are set on
    /// both the desktop and the VR canvases.
    /// </summary>
    public void ChangeLanguage()
    {
        biaoTitle.text = Lab3D.languagesDic["LANG_Tip7"];
        paoBtnTx.text = Lab3D.languagesDic["LANG_Back"];
        vrrestartText.text = Lab3D.languagesDic["LANG_NewSimulation"];
        vrpaoBtnTx.text = Lab3D.languagesDic["LANG_Back"];
        restartText.text = Lab3D.languagesDic["LANG_NewSimulation"];
        biaoL1Tx.text = Lab3D.languagesDic["LANG_VoteCoin"];
        biaoT1Tx.text = Lab3D.languagesDic["LANG_PleaseSelectOneThrowNumber"];
        biaoBtnTx.text = Lab3D.languagesDic["LANG_DetermineValuation"];
        tuTitle.text = Lab3D.languagesDic["LANG_DrawingTip"];
        tudrawTx.text = Lab3D.languagesDic["LANG_DrawingTip2"];
        tudeleteTx.text = Lab3D.languagesDic["LANG_DrawingTip4"];
    }
    // Use this for initialization
    void Start()
    {
        instance = this;
        canvas = GameObject.Find("canvas").transform;
        vrcanvas = GameObject.Find("vrCanvas").transform;
        canvasTB = GameObject.Find("canvasTB").transform;
        // Fixed paths under each canvas; if a path changes, Find returns null and GetComponent
        // throws here.
        vragainButton = vrcanvas.Find("zongDi/cameraPoss/fudierTrans/huaBiao/againButton").GetComponent<Button>();
        againButton = canvas.Find("zongDi/cameraPoss/fudierTrans/huaBiao/againButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        againButton.onClick.AddListener(RestartScene);

        
        // Rest positions are wherever the coins sit when the scene starts; coins glide or snap
        // back to them in Update.
        targetPos1 = yingBi1.position;
        targetPos2 = yingBi2.position;
        targetPos3 = yingBi3.position;
        targetPos4 = yingBi4.position;

        targetRot1 = Quaternion.identity;
        targetRot2 = Quaternion.identity;
        targetRot3 = Quaternion.identity;
        targetRot4 = Quaternion.identity;

        Lab3D.titleNamePY = "zhiLiangQieHuanLv";
        Lab3D.currentSceneName = "phy_gao_066";
        Lab3D.currentSceneTitleName = "Majority";
        Lab3D.currentSceneNotesName = "Majority";

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.3f, -1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0);

        isShowLine = false;
        // Every entry starts at the -10000 marker, so goodData is 0 until fields are filled.
        data = new int[5];
        goodData = 0;
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = -10000;
        }
        zhengMian = 0;
        // Shows the step messages first, then applies the current language to the labels.
        BuZhouYi();
        ChangeLanguage();

    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            // Hides children 5 to 12 of the shared overlay parent, which must therefore have at
            // least 13 children.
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
            // In VR the icon canvas is moved into world space at a fixed spot and scale, and it
            // uses the VIVE eye camera when that object exists.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("vrCamera_VIVE_Eye") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("vrCamera_VIVE_Eye").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            // Only one raycaster is active at a time: the world raycaster in change mode, the
            // normal GraphicRaycaster otherwise.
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

        // A coin counts as landed on the first frame it is below 0.001 while gravity is still on;
        // turning gravity off makes this block run once per throw. Throw disabled the collider, so
        // this height test ends the fall instead of a collision.
        if ((yingBi1.position.y < 0.001f) && yingBi1.GetComponent<Rigidbody>().useGravity)
        {
            yingBi1.GetComponent<Rigidbody>().velocity = Vector3.zero;
            yingBi1.GetComponent<Rigidbody>().useGravity = false;
            yingBi1.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            yingBi1.GetComponent<BoxCollider>().enabled = true;
            // Sets y to exactly 0.001, the value Throw compares with ==.
            yingBi1.position = new Vector3(yingBi1.position.x, 0.001f, yingBi1.position.z);
            // The face is a 50/50 draw made here, not taken from the physical spin; rotation
            // (0,0,0) counts as upright. If two of the four draws pass, zhengMian ends at 2.
            if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
            {
                yingBi1.localEulerAngles = new Vector3(0, 0, 0);
                zhengMian++;
            }
            else
            {
                yingBi1.localEulerAngles = new Vector3(180f, 180f, 0);
            }
            // Keeps the landed face as the rest rotation used by the glide and snap below.
            targetRot1 = yingBi1.rotation;
        }
        if ((yingBi2.position.y < 0.001f) && yingBi2.GetComponent<Rigidbody>().useGravity)
        {
            yingBi2.GetComponent<Rigidbody>().velocity = Vector3.zero;
            yingBi2.GetComponent<Rigidbody>().useGravity = false;
            yingBi2.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            yingBi2.GetComponent<BoxCollider>().enabled = true;
            yingBi2.position = new Vector3(yingBi2.position.x, 0.001f, yingBi1.position.z);
            if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
            {
                yingBi2.localEulerAngles = new Vector3(0, 0, 0);
                zhengMian++;
            }
            else
            {
                yingBi2.localEulerAngles = new Vector3(180f, 180f, 0);
            }
            targetRot2 = yingBi2.rotation;
        }
        if ((yingBi3.position.y < 0.001f) && yingBi3.GetComponent<Rigidbody>().useGravity)
        {
            yingBi3.GetComponent<Rigidbody>().velocity = Vector3.zero;
            yingBi3.GetComponent<Rigidbody>().useGravity = false;
            yingBi3.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            yingBi3.GetComponent<BoxCollider>().enabled = true;
            yingBi3.position = new Vector3(yingBi3.position.x, 0.001f, yingBi1.position.z);
            if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
            {
                yingBi3.localEulerAngles = new Vector3(0, 0, 0);
                zhengMian++;
            }
            else
            {
                yingBi3.localEulerAngles = new Vector3(180f, 180f, 0);
            }
            targetRot3 = yingBi3.rotation;
        }
        if ((yingBi4.position.y < 0.001f) && yingBi4.GetComponent<Rigidbody>().useGravity)
        {
            yingBi4.GetComponent<Rigidbody>().velocity = Vector3.zero;
            yingBi4.GetComponent<Rigidbody>().useGravity = false;
            yingBi4.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            yingBi4.GetComponent<BoxCollider>().enabled = true;
            yingBi4.position = new Vector3(yingBi4.position.x, 0.001f, yingBi1.position.z);
            if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
            {
                yingBi4.localEulerAngles = new Vector3(0, 0, 0);
                zhengMian++;
            }
            else
            {
                yingBi4.localEulerAngles = new Vector3(180f, 180f, 0);
            }
            targetRot4 = yingBi4.rotation;
        }

        // Refreshed every frame while all four coins are at or below the landing height.
        if ((yingBi4.position.y <= 0.001f) &&
            (yingBi3.position.y <= 0.001f) &&
            (yingBi2.position.y <= 0.001f) &&
            (yingBi1.position.y <= 0.001f))
        {
            tiShiText.text = string.Format("{0}", zhengMian);
        }

        // Child i fills data[i-1], so child 1 (zero upright) feeds data[0]; child 0, the total, is
        // never read into data.
        for (int i = 1; i < Line3.childCount; i++)
        {
            if (Line3.GetChild(i).GetChild(0).GetComponent<InputField>().text == "")
            {
                continue;
            }
            // A "0." prefix resets the entry to the -10000 marker and recomputes, and this repeats
            // every frame while that text stays.
            if (Line3.GetChild(i).GetChild(0).GetComponent<InputField>().text.StartsWith("0."))
            {
                data[i - 1] = -10000;
                UpdateData();
            }
            else
            {
                // Negative or non-numeric entries are ignored, and the stored value stays.
                int value;
                if (!int.TryParse(Line3.GetChild(i).GetChild(0).GetComponent<InputField>().text, out value) || value < 0)
                {
                    continue;
                }
                // An unchanged value is skipped, so the curve is rescaled only when a count
                // actually changes.
                if (data[i - 1] == value)
                {
                    continue;
                }
                data[i - 1] = value;
                UpdateData();
            }
        }
        // Runs every frame; SetZZero returns early once the panel is already flat.
        SetZZero();

        if (CameraMain_S.IsChange)
        {
            // yingBi1's tag acts as the flag that the mode switch has already been handled, so the
            // retagging and the Lab3D refresh happen once per switch.
            if (yingBi1.tag == "Wupin")
            {
                yingBi1.tag = "Untagged";
                yingBi2.tag = "Untagged";
                yingBi3.tag = "Untagged";
                yingBi4.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            if (isSelectLookMove)
            {
                // A coin on layer 8 is left where it is; the others ease toward their rest pose.
                if (yingBi1.gameObject.layer != 8)
                {
                    yingBi1.position = Vector3.Lerp(yingBi1.position, targetPos1, moveSpeed * Time.deltaTime);
                    yingBi1.rotation = Quaternion.Lerp(yingBi1.rotation, targetRot1, moveSpeed * Time.deltaTime);
                }
                if (yingBi2.gameObject.layer != 8)
                {
                    yingBi2.position = Vector3.Lerp(yingBi2.position, targetPos2, moveSpeed * Time.deltaTime);
                    yingBi2.rotation = Quaternion.Lerp(yingBi2.rotation, targetRot2, moveSpeed * Time.deltaTime);
                }
                if (yingBi3.gameObject.layer != 8)
                {
                    yingBi3.position = Vector3.Lerp(yingBi3.position, targetPos3, moveSpeed * Time.deltaTime);
                    yingBi3.rotation = Quaternion.Lerp(yingBi3.rotation, targetRot3, moveSpeed * Time.deltaTime);
                }
                if (yingBi4.gameObject.layer != 8)
                {
                    yingBi4.position = Vector3.Lerp(yingBi4.position, targetPos4, moveSpeed * Time.deltaTime);
                    yingBi4.rotation = Quaternion.Lerp(yingBi4.rotation, targetRot4, moveSpeed * Time.deltaTime);
                }

                // Lerp alone never reaches the target, so once every coin is within 0.001 all are
                // placed exactly and the glide stops.
                if ((Vector3.Magnitude(yingBi1.position - targetPos1) < 0.001f) &&
                    (Vector3.Magnitude(yingBi2.position - targetPos2) < 0.001f) &&
                    (Vector3.Magnitude(yingBi3.position - targetPos3) < 0.001f) &&
                    (Vector3.Magnitude(yingBi4.position - targetPos4) < 0.001f))
                {
                    yingBi1.position = targetPos1;
                    yingBi2.position = targetPos2;
                    yingBi3.position = targetPos3;
                    yingBi4.position = targetPos4;
                    yingBi1.rotation = targetRot1;
                    yingBi2.rotation = targetRot2;
                    yingBi3.rotation = targetRot3;
                    yingBi4.rotation = targetRot4;
                    isSelectLookMove = false;
                }
            }

            if (((yingBi1.gameObject.layer == 8) ||
                (yingBi2.gameObject.layer == 8) ||
                (yingBi3.gameObject.layer == 8) ||
                (yingBi4.gameObject.layer == 8)) &&
                (Lab3D.mouseState == 1))
            {
                isSelectLookMove = true;
            }
        }
        else
        {
            // Leaving change mode restores the tags once and snaps the coins straight to their
            // rest pose with no glide.
            if (yingBi1.tag == "Untagged")
            {
                yingBi1.tag = "Wupin";
                yingBi2.tag = "Wupin";
                yingBi3.tag = "Wupin";
                yingBi4.tag = "Wupin";
                Lab3D.UpdatePlayerAndPlayerControl();

                yingBi1.position = targetPos1;
                yingBi2.position = targetPos2;
                yingBi3.position = targetPos3;
                yingBi4.position = targetPos4;
                yingBi1.rotation = targetRot1;
                yingBi2.rotation = targetRot2;
                yingBi3.rotation = targetRot3;
                yingBi4.rotation = targetRot4;
            }
        }
    }
    public void Throw()
    {
        // The landing step in Update sets exactly 0.001, so a new throw is refused while any coin
        // is still in flight.
        if ((yingBi1.position.y != 0.001f) ||
            (yingBi2.position.y != 0.001f) ||
            (yingBi3.position.y != 0.001f) ||
            (yingBi4.position.y != 0.001f))
        {
            return;
        }
        zhengMian = 0;

        yingBi1.GetComponent<Rigidbody>().useGravity = true;
        yingBi2.GetComponent<Rigidbody>().useGravity = true;
        yingBi3.GetComponent<Rigidbody>().useGravity = true;
        yingBi4.GetComponent<Rigidbody>().useGravity = true;

        // Raises the Rigidbody spin cap above Unity's default of 7 rad/s, which would otherwise
        // clip the spin set below.
        yingBi1.GetComponent<Rigidbody>().maxAngularVelocity = 1000f;
        yingBi2.GetComponent<Rigidbody>().maxAngularVelocity = 1000f;
        yingBi3.GetComponent<Rigidbody>().maxAngularVelocity = 1000f;
        yingBi4.GetComponent<Rigidbody>().maxAngularVelocity = 1000f;

        // Spin about z ranges from 3 to 103 rad/s; a draw of 0.5 gives 3 + 5*10 = 53.
        yingBi1.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 3f + UnityEngine.Random.Range(0f, 10f) * (10));
        yingBi2.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 3f + UnityEngine.Random.Range(0f, 10f) * (10));
        yingBi3.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 3f + UnityEngine.Random.Range(0f, 10f) * (10));
        yingBi4.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 3f + UnityEngine.Random.Range(0f, 10f) * (10));

        // Upward launch speed ranges from 2 to 4.
        yingBi1.GetComponent<Rigidbody>().velocity = new Vector3(0, 2 + 1 * UnityEngine.Random.Range(0f, 2f), 0);
        yingBi2.GetComponent<Rigidbody>().velocity = new Vector3(0, 2 + 1 * UnityEngine.Random.Range(0f, 2f), 0);
        yingBi3.GetComponent<Rigidbody>().velocity = new Vector3(0, 2 + 1 * UnityEngine.Random.Range(0f, 2f), 0);
        yingBi4.GetComponent<Rigidbody>().velocity = new Vector3(0, 2 + 1 * UnityEngine.Random.Range(0f, 2f), 0);
        // Colliders are turned off so the coins fall past the table and Update's height test ends
        // the flight; each collider comes back on at that coin's landing.
        yingBi1.GetComponent<BoxCollider>().enabled = false;
        yingBi2.GetComponent<BoxCollider>().enabled = false;
        yingBi3.GetComponent<BoxCollider>().enabled = false;
        yingBi4.GetComponent<BoxCollider>().enabled = false;
    }
    /// <summary>
    /// goodData can be at most 5, so goodData &gt; 4 means all five entries hold non-negative
    /// values; otherwise a warning tip is shown.
    /// </summary>
    public void OnClickDrawLine()
    {
        if (goodData > 4)
        {
            // 显示统计图
            isShowLine = true;
            phy_gao_066_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else
        {
            LessGoodData();
        }
    }

    /// 更新曲线坐标
    public void UpdateData()
    {
        goodData = 0;
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] >= 0)
            {
                goodData += 1;
            }
        }

        // Doubles the scale until no entry exceeds three times the scale; i = -1 restarts the scan
        // at 0 after each doubling. With a scale of 5 and a maximum of 40: 40 > 15 gives 10, 40 >
        // 30 gives 20, and 40 > 60 is false, so the scale stays 20.
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] > phy_gao_066_DataSetting.instance.panelSetting.labObjCurve.fScaleY * 3)
            {
                phy_gao_066_DataSetting.instance.panelSetting.labObjCurve.fScaleY *= 2;
                i = -1;
            }
        }

        // Halves the scale when five entries, counting -10000 markers, are below twice the scale
        // and the scale is above 5. With a scale of 20 and every entry under 40, it drops to 10.
        int k = 0;
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] < phy_gao_066_DataSetting.instance.panelSetting.labObjCurve.fScaleY * 2)
            {
                k += 1;
                if (k == 5)
                {
                    if (phy_gao_066_DataSetting.instance.panelSetting.labObjCurve.fScaleY > 5)
                    {
                        phy_gao_066_DataSetting.instance.panelSetting.labObjCurve.fScaleY /= 2;
                    }
                    k = 0;
                    i = 0;
                }
            }
        }

        // Points use x = i and y = data[i], so unset entries are written as -10000; curves[0]
        // needs at least five curveDatas.
        for (int i = 0; i < 5; i++)
        {
            phy_gao_066_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = i;
            phy_gao_066_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = data[i];
        }
        phy_gao_066_DataSetting.instance.panelSetting.OnButtonRefreshClick();
    }

    /// 清除所有位置
    public void BiaoClearAll()
    {

        isShowLine = false;

        phy_gao_066_DataSetting.instance.ResetData();
        for (int i = 0; i < Line3.childCount; i++)
        {
            Line3.GetChild(i).GetChild(0).GetComponent<InputField>().text = "";
        }
        totalNum = 0;
        zeroNum = 0;
        oneNum = 0;
        twoNum = 0;
        threeNum = 0;
        fourNum = 0;

        phy_gao_066_DataSetting.instance.panelSetting.OnButtonRefreshClick();

    }
    public void SetZZero()
    {
        // Uses the last child of child 0 being at z 0 as the sign that flattening is already done;
        // panelBody needs at least two children.
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition.z == 0)
        {
            return;
        }
        // Sets local z to 0 for the children of child 0, then for each direct child, then for the
        // children of child 1.
        for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
        {
            panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
        }
        for (int j = 0; j < panelBody.childCount; j++)
        {
            panelBody.GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(j).transform.localPosition.x, panelBody.GetChild(j).transform.localPosition.y, 0);
        }
        for (int k = 0; k < panelBody.GetChild(1).childCount; k++)
        {
            panelBody.GetChild(1).GetChild(k).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(k).transform.localPosition.x, panelBody.GetChild(1).GetChild(k).transform.localPosition.y, 0);
        }

    }
    public void BuZhouYi()
    {
        // Shows the step header and the step text through TiShiCtrl.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["LANG_NoTip"], Lab3D.languagesDic["LANG_NoTip2"]);
    }
    public void LessGoodData()
    {
        // Shown when fewer than five table entries are filled.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["LANG_Lessthan5"], 3);
    }

    /// <summary>
    /// Each Add raises the total and one outcome counter together, so the total stays their sum.
    /// </summary>
    public void ZeroNumAdd()
    {
        TotalChange(1);
        ZeroChange(1);
    }
    public void ZeroNumMinus()
    {
        // Returning early keeps the total from dropping while this counter is already zero.
        if (zeroNum == 0)
        {
            return;
        }
        TotalChange(-1);
        ZeroChange(-1);
    }
    public void OneNumAdd()
    {

        TotalChange(1);
        OneChange(1);

    }
    public void OneNumMinus()
    {
        if (oneNum == 0)
        {
            return;
        }
        TotalChange(-1);
        OneChange(-1);
    }
    public void TwoNumAdd()
    {
        TotalChange(1);
        TwoChange(1);
    }
    public void TwoNumMinus()
    {
        if (twoNum == 0)
        {
            return;
        }
        TotalChange(-1);
        TwoChange(-1);
    }
    public void ThreeNumAdd()
    {
        TotalChange(1);

        ThreeChange(1);
    }
    public void ThreeNumMinus()
    {
        if (threeNum == 0)
        {
            return;
        }
        TotalChange(-1);

        ThreeChange(-1);
    }
    public void FourNumAdd()
    {
        TotalChange(1);
        FourChange(1);
    }
    public void FourNumMinus()
    {
        if (fourNum == 0)
        {
            return;
        }
        TotalChange(-1);

        FourChange(-1);
    }
    /// <summary>
    /// A negative step on a zero counter is ignored, so steps of -1 cannot take it below zero. For
    /// example, totalNum 0 with i = -1 returns without writing the field. Otherwise the new value
    /// is written as text into Line3 child 0.
    /// </summary>
    public void TotalChange(int i)
    {
        if (totalNum == 0)
        {
            if (i < 0)
            {
                return;
            }
            else
            {
                totalNum += i;
            }
        }
        else
        {
            totalNum += i;
        }
        Line3.GetChild(0).GetChild(0).GetComponent<InputField>().text = totalNum + "";
    }
    /// <summary>
    /// Writes into Line3 child 1, which Update parses into data[0] on the next frame.
    /// </summary>
    public void ZeroChange(int i)
    {
        if (zeroNum == 0)
        {
            if (i < 0)
            {
                return;
            }
            else
            {
                zeroNum += i;
            }
        }
        else
        {
            zeroNum += i;
        }
        Line3.GetChild(1).GetChild(0).GetComponent<InputField>().text = zeroNum + "";
    }
    /// <summary>
    /// Writes into child 2, which Update parses into data[1].
    /// </summary>
    public void OneChange(int i)
    {
        if (oneNum == 0)
        {
            if (i < 0)
            {
                return;
            }
            else
            {
                oneNum += i;
            }
        }
        else
        {
            oneNum += i;
        }
        Line3.GetChild(2).GetChild(0).GetComponent<InputField>().text = oneNum + "";
    }
    /// <summary>
    /// Writes into child 3, which Update parses into data[2].
    /// </summary>
    public void TwoChange(int i)
    {
        if (twoNum == 0)
        {
            if (i < 0)
            {
                return;
            }
            else
            {
                twoNum += i;
            }
        }
        else
        {
            twoNum += i;
        }
        Line3.GetChild(3).GetChild(0).GetComponent<InputField>().text = twoNum + "";
    }
    /// <summary>
    /// Writes into child 4, which Update parses into data[3].
    /// </summary>
    public void ThreeChange(int i)
    {
        if (threeNum == 0)
        {
            if (i < 0)
            {
                return;
            }
            else
            {
                threeNum += i;
            }
        }
        else
        {
            threeNum += i;
        }
        Line3.GetChild(4).GetChild(0).GetComponent<InputField>().text = threeNum + "";
    }
    /// <summary>
    /// Writes into child 5, which Update parses into data[4].
    /// </summary>
    public void FourChange(int i)
    {
        if (fourNum == 0)
        {
            if (i < 0)
            {
                return;
            }
            else
            {
                fourNum += i;
            }
        }
        else
        {
            fourNum += i;
        }
        Line3.GetChild(5).GetChild(0).GetComponent<InputField>().text = fourNum + "";
    }
    /// 重开场景
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_066");
    }


    public void OnApplicationQuit()
    {
    }
}
