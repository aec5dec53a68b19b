/*
 * Runs an interactive magnet scene and its UI. Each frame it measures how fast the dragged ciTie
 * moves vertically, clamps that speed to maxSpeed, and eases the z angle of the Transform in the
 * rotation field toward an angle offset from 90 degrees; isSUp flips the direction of that offset.
 * The same speed and the isShow flag decide which hint arrows and labels are visible, and
 * CameraMain_S.IsChange and IsVR decide which raycasters and dropdown captions accept input. Start
 * must run before Update because it caches the canvases, the static instance and yanShiQi's
 * starting pose. The record and clear buttons set iRecordState on the shared
 * phy_gao_049_DataSetting singleton, and Update reads that value to advance startTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class phy_gao_049 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so it stays unset for any script that reads it before
    /// this component's Start has run.
    /// </summary>
    public static phy_gao_049 instance;
    Button againButton;

    /// <summary>
    /// Found under the object named DefaultUI_caozuotao_instance_GameObject; it is wired to
    /// RestartScene just like againButton.
    /// </summary>
    Button vragainButton;
    /// <summary>
    /// Shown only while CameraMain_S.IsChange is true, together with tuVRNoClickTop; during that
    /// time Update hides the children at indices 5 to 12 of tuVRNoClickTop's parent.
    /// </summary>
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;

    Transform canvas;

    Transform vrcanvas;
    Transform cameraMain;
    //面板
    public Transform canvasTB;
    //手
    public Transform shou;
    //图纸B箭头
    public Transform jiantouB;
    //图纸I箭头
    public Transform jiantouI;
    //图纸B文字
    public Transform textB;
    //图纸I文字
    public Transform textI;
    //磁体
    public Transform rotation;
    /// <summary>
    /// The draggable magnet. Its world y drives speed, and dragging it below 0.01 snaps it back to
    /// (0, 0.3, 0).
    /// </summary>
    public Transform ciTie;
    /// <summary>
    /// Shown only while speed is non-zero and isShow is set. Its yaw flips with the side the
    /// deflection is on, together with jiantouOut.
    /// </summary>
    public Transform jiantouIn;//图纸
    public Transform jiantouOut;//磁体
    //记录单
    public Transform panelBody;
    /// <summary>
    /// ClearTable expects the rows under this object's third child, starting at index 2. In each
    /// row, columns 2 to 4 each hold a Text two levels down.
    /// </summary>
    public Transform table;
    public Text recordButtonText;
    public Text showButtonText;
    public Text vrshowButtonText;
    //速度
    public float speed = 0;
    /// <summary>
    /// Start resets this to 5, overriding the inspector. A speed of this size gives the full
    /// pianZhuanMax deflection.
    /// </summary>
    public float maxSpeed = 5;
    //缓动速度
    public float lerpSpeed;
    //偏转角度
    public float pianZhuanMax;

    //位置
    public float posY ;
    public float oldPosY ;
    public float startTime;
    /// <summary>
    /// Toggled only by OnClickChangeBButton; it mirrors the sign of the deflection for the same
    /// motion.
    /// </summary>
    public bool isSUp;
    //是否显示
    public bool isShow = true;
    /// <summary>
    /// Set to 1 by BuZhouYi in Start and to 2 by BuZhouEr. Update only advances it from 1, so the
    /// second prompt shows once.
    /// </summary>
    public int buZhouNum = 0;//现在是第几阶段
    /// <summary>
    /// Counts frames with zero speed and an angle within 0.01 of 90. The arrows hide once it passes
    /// 150, so the delay depends on frame rate (about 2.5 s at 60 fps).
    /// </summary>
    public int setFlaseCount = 0;

    //加自磁场
    public Transform jiaZiZheng;
    public Transform jiaZiFu;

    public SplinePathMeshBuilder zhengScript;
    public SplinePathMeshBuilder fuScript;
    //延时器
    public Transform yanShiQi;
    /// <summary>
    /// Set when yanShiQi is grabbed in IsChange mode. While it is true, Update eases yanShiQi back
    /// to its start pose and returns before the magnet logic runs.
    /// </summary>
    public bool isSelectLookMove;
    public float moveSpeed = 2f;
    /// <summary>
    /// Captured from yanShiQi's pose in Start; yanShiQi returns here after a grab or when IsChange
    /// mode ends.
    /// </summary>
    public Quaternion targetRot;
    public Vector3 targetPos;

    //UI设置
    //表格
    public RectTransform biaoGe;
    //图像
    public RectTransform tuXiang;
    /// <summary>
    /// Update treats its enabled flag as the current raycast mode of the images, and swaps their
    /// components only when the flag disagrees with CameraMain_S.IsChange.
    /// </summary>
    public GraphicRaycaster firstGraphic;
    public List<Image> images;
    /// <summary>
    /// IsDropdownOpen and SetDropdownsRaycast index 0 to 3, so each list needs at least four
    /// entries. DestroyDropdownLists loops over dropdowns1.Count and indexes dropdowns2 and
    /// dropdowns3 with the same index, so those two lists must be at least as long as dropdowns1.
    /// </summary>
    public List<Dropdown> dropdowns1;
    public List<Dropdown> dropdowns2;
    public List<Dropdown> dropdowns3;
    //语言切换
    public Text restartText;
    public Text vrrestartText;
    public Text changeBtnTx;
    public Text vrchangeBtnTx;
    public Text showBtnTx;
    public Text vrshowBtnTx;
    public Text tuTitle;
    public Text tuRecordTx;
    public Text tuDeleteTx;
    public Text biaoTitle;
    public Text biaoL1Tx;
    public Text biaoL2Tx;
    public Text biaoL3Tx;
    public Text biaoL4Tx;
    public Text biaoL21Tx;
    public Text biaoL22Tx;
    public Text biaoT1Tx;
    public Text biaoT2Tx;
    public Text biaoT3Tx;
    public Text biaoT4Tx;
    public Text biaoT5Tx;
    public TextMesh BDirTx;
    public TextMesh IDirTx;

    /// <summary>
    /// DestroyDropdownLists looks up an object with this name under canvasTB for each open dropdown
    /// list it removes.
    /// </summary>
    const string dropdownBlockerName = "DropdownBlocker";

    void Awake()
    {
        
    }

    public void ChangeLanguage()
    {
        // Every label comes from Lab3D.languagesDic. Only biaoT5Tx and biaoT4Tx pass through
        // Lab3D.ChangeGeShi before assignment.
        biaoL22Tx.text = Lab3D.languagesDic[TagName.zuxiaoren];
        restartText.text = Lab3D.languagesDic[TagName.zhongxinshiyan_Text];
        showBtnTx.text = Lab3D.languagesDic[TagName.jiantou_Text];
        vrshowBtnTx.text = Lab3D.languagesDic[TagName.jiantou_Text];
        tuTitle.text = Lab3D.languagesDic[TagName.phy_gao_049_tu];
        tuRecordTx.text = Lab3D.languagesDic[TagName.qizi];
        tuDeleteTx.text = Lab3D.languagesDic[TagName.tuichu_Text];
        biaoTitle.text = Lab3D.languagesDic[TagName.phy_gao_049_bg];
        biaoL1Tx.text = Lab3D.languagesDic[TagName.biaoti_Text];
        biaoT3Tx.text = Lab3D.languagesDic[TagName.phy_gao_049_B];
        biaoL3Tx.text = Lab3D.languagesDic[TagName.xihua];
        biaoL2Tx.text = Lab3D.languagesDic[TagName.phy_gao_049_AandV];
        biaoL4Tx.text = Lab3D.languagesDic[TagName.shijian];
        biaoL21Tx.text = Lab3D.languagesDic[TagName.shipin];
        biaoT5Tx.text = Lab3D.ChangeGeShi(Lab3D.languagesDic[TagName.phy_gao_049_q]);
        vrchangeBtnTx.text = Lab3D.languagesDic[TagName.vrqiehuan_Text];
        changeBtnTx.text = Lab3D.languagesDic[TagName.vrqiehuan_Text];
        biaoT4Tx.text = Lab3D.ChangeGeShi(Lab3D.languagesDic[TagName.phy_gao_049_I]);
        biaoT1Tx.text = Lab3D.languagesDic[TagName.B];
        biaoT2Tx.text = Lab3D.languagesDic[TagName.phy_gao_049_T];
        vrrestartText.text = Lab3D.languagesDic[TagName.zhongxinshiyan_Text];
    }
    // Start is called before the first frame update
    void Start()
    {
        // Runs first so the labels hold dictionary strings. RecordButtonOnClick later picks its
        // state by comparing button text with those same strings.
        ChangeLanguage();
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        // GameObject.Find does not return inactive objects and gives null when nothing matches, so
        // both canvases must be active at Start or .transform throws.
        canvas = GameObject.Find("Canvas_main").transform;
        vrcanvas = GameObject.Find("DefaultUI_caozuotao_instance_GameObject").transform;
        //面板
        againButton = canvas.Find("Button_zailaiyiju").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Button_zailaiyiju").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Initial camera position and look-at point that Lab3D.labScene uses for this scene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.41f, -1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0);

        Lab3D.currentSceneName = "phy_gao_049";
        Lab3D.currentSceneTitleName = TagName.PHY_gao_049title;
        Lab3D.currentSceneNotesName = TagName.phy_gao_049Note;
        Lab3D.titleNamePY = "PHY-049";
        // These resets override inspector values. lerpSpeed becomes 10 and, a few lines down,
        // pianZhuanMax becomes 150.
        isSUp = false;
        isShow = true;
        maxSpeed = 5;
        lerpSpeed = 10;
        posY = 0;
        startTime = 0;
        oldPosY = 0;
        // Shows the first instruction pair and sets buZhouNum to 1, which arms the step check in
        // Update.
        BuZhouYi();
        pianZhuanMax = 150;

        jiantouB.gameObject.SetActive(false);
        setFlaseCount = 0;
        //记录单
        StartCoroutine(ClearTable());
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    //清空表格
    IEnumerator ClearTable()
    {
        yield return new WaitForEndOfFrame();
        // The first two children of the rows container are left untouched; from index 2 on, the
        // texts in columns 2, 3 and 4 are emptied.
        for (int i = 2; i < table.GetChild(2).childCount; i++)
        {
            table.GetChild(2).GetChild(i).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "";
            table.GetChild(2).GetChild(i).GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = "";
            table.GetChild(2).GetChild(i).GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>().text = "";
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            // Eight siblings, indices 5 to 12, are hidden in IsChange mode and shown again outside
            // it.
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            if (firstGraphic.enabled)
            {
                foreach (var item in images)
                {
                    item.GetComponent<GraphicRaycaster>().enabled = false;
                    item.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
                // DestroyImmediate removes the lists at once, so the IsDropdownOpen calls just
                // below already see them as closed in this frame.
                DestroyDropdownLists();
            }
            // While any of a group's first four dropdowns is open, that group's caption Texts stop
            // taking raycasts; they take raycasts again once all four are closed.
            SetDropdownsRaycast(dropdowns1, !IsDropdownOpen(dropdowns1));
            SetDropdownsRaycast(dropdowns2, !IsDropdownOpen(dropdowns2));
            SetDropdownsRaycast(dropdowns3, !IsDropdownOpen(dropdowns3));
        }
        else
        {
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            if (!firstGraphic.enabled)
            {
                foreach (var item in images)
                {
                    item.GetComponent<GraphicRaycaster>().enabled = true;
                    item.GetComponent<WorldCanvasRaycast>().enabled = false;
                }
                DestroyDropdownLists();
                SetDropdownsRaycast(dropdowns1, true);
                SetDropdownsRaycast(dropdowns2, true);
                SetDropdownsRaycast(dropdowns3, true);
            }
        }

        if (CameraMain_S.IsVR)
        {
            // In VR, canvasTB is switched to world space and placed at a fixed position and scale
            // every frame; it uses the camera on the named UI object when that object exists.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("DefaultUI_caozuotao_instance_GameObject") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("DefaultUI_caozuotao_instance_GameObject").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            foreach (var item in images)
            {
                item.gameObject.layer = LayerMask.NameToLayer("UI");
            }
            // canvasTB uses the same raycaster choice as the images: WorldCanvasRaycast in
            // IsChange mode, GraphicRaycaster otherwise.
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

        if (CameraMain_S.IsChange)
        {
            // The tag doubles as a one-shot flag. Clearing it on entering IsChange mode, and
            // restoring it on leaving, makes each transition call
            // Lab3D.UpdatePlayerAndPlayerControl only once.
            if (yanShiQi.tag == "XuanZhuanQi")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            // Lerp with moveSpeed times deltaTime closes a fixed share of the remaining gap each
            // frame. With moveSpeed 2 at 60 fps that is about 3.3%, so the 0.001 snap is needed to
            // finish the move.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                // Moving yanShiQi to layer 0 keeps the grab check below from firing again during
                // the return.
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 disV3 = yanShiQi.position - targetPos;
                if (disV3.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    jiaZiZheng.gameObject.SetActive(true);
                    jiaZiFu.gameObject.SetActive(true);
                    // The clamp objects were just re-enabled, so both spline meshes are rebuilt
                    // after a short delay.
                    StartCoroutine(RefreshLine());
                    isSelectLookMove = false;
                }
            }
            // Layer 8 together with mouseState 1 is read as yanShiQi being held. The clamp objects
            // hide while it is held.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                jiaZiZheng.gameObject.SetActive(false);
                jiaZiFu.gameObject.SetActive(false);
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "Untagged")
        {
            yanShiQi.tag = "XuanZhuanQi";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
            jiaZiZheng.gameObject.SetActive(true);
            jiaZiFu.gameObject.SetActive(true);
            StartCoroutine(RefreshLine());
        }

        // During the return, this early exit skips the magnet, arrow, step and record-timer logic
        // for the frame.
        if (isSelectLookMove)
        {
            return;
        }

        //磁铁跟随线
        if (ciTie.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Dragging the magnet below 0.01 resets its pose and moves it to layer 0, so the drag
            // check fails on the next frame.
            if (ciTie.position.y < 0.01f)
            {
                ciTie.eulerAngles = new Vector3(90, 0, 0);
                ciTie.position = new Vector3(0, 0.3f, 0);
                ciTie.gameObject.layer = 0;
            }
            else
            {
                posY = ciTie.position.y;
                // Per-frame finite difference. For example, y moving from 0.30 to 0.29 over 0.02 s
                // gives a speed of -0.5.
                speed = (posY - oldPosY) / Time.deltaTime;
                oldPosY = posY;
            }
            // jiantouB was hidden in Start and first appears once the magnet is dragged.
            jiantouB.gameObject.SetActive(true);
        }
        else
        {
            speed = 0;
            // Keeping oldPosY synced while the magnet is not dragged makes the first difference of
            // the next drag start from the current height.
            posY = ciTie.position.y;
            oldPosY = ciTie.position.y;
        }

        // Target z is 90 plus or minus pianZhuanMax times the speed divided by maxSpeed (as a
        // positive fraction). Example with speed -2.5, maxSpeed 5 and pianZhuanMax 150: the target
        // is 165 when isSUp is set and 15 when it is not.
        if (isSUp)
        {
            if (speed < 0)
            {
                // The clamp writes back into speed, so the stored value stays within the limit for
                // the checks later in this frame.
                if (speed < -maxSpeed)
                {
                    speed = -maxSpeed;
                }
                // localEulerAngles.z reads back in the range 0 to 360, and LerpAngle moves along
                // the shorter arc, so targets beyond 180 stay continuous.
                rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x
                    , rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90 + pianZhuanMax * (speed / -maxSpeed), lerpSpeed * Time.deltaTime));
            }
            else if (speed > 0)
            {
                if (speed > maxSpeed)
                {
                    speed = maxSpeed;
                }
                rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x
                    , rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90 - pianZhuanMax * (speed / maxSpeed), lerpSpeed * Time.deltaTime));
            }
            else if (speed == 0)
            {
                rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x
                    , rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90, lerpSpeed * Time.deltaTime));
            }
        }
        else
        {
            // This branch mirrors the isSUp branch: a downward speed subtracts from 90 and an
            // upward speed adds to it.
            if (speed < 0)
            {
                if (speed < -maxSpeed)
                {
                    speed = -maxSpeed;
                }
                rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x
                    , rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90 - pianZhuanMax * (speed / -maxSpeed), lerpSpeed * Time.deltaTime));
            }
            else if (speed > 0)
            {
                if (speed > maxSpeed)
                {
                    speed = maxSpeed;
                }
                rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x
                    , rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90 + pianZhuanMax * (speed / maxSpeed), lerpSpeed * Time.deltaTime));
            }
            else if (speed == 0)
            {
                rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x
                    , rotation.localEulerAngles.y, Mathf.LerpAngle(rotation.localEulerAngles.z, 90, lerpSpeed * Time.deltaTime));
            }
        }

        if (speed == 0)
        {
            // The angle must settle within 0.01 of 90 before frames are counted. Any non-zero
            // speed resets the count in the else branch.
            if (rotation.localEulerAngles.z <= 90.01f && rotation.localEulerAngles.z >= 89.99f)
            {
                setFlaseCount++;
                // Checking jiantouIn limits the hiding to while the arrows are shown. jiantouB and
                // textB are not affected here.
                if (jiantouIn.gameObject.activeSelf && setFlaseCount > 150)
                {
                    jiantouIn.gameObject.SetActive(false);
                    jiantouOut.gameObject.SetActive(false);
                    jiantouI.gameObject.SetActive(false);
                    shou.gameObject.SetActive(false);
                    textI.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            setFlaseCount = 0;
            if (isShow)
            {
                jiantouIn.gameObject.SetActive(true);
                jiantouOut.gameObject.SetActive(true);
                jiantouI.gameObject.SetActive(true);
                shou.gameObject.SetActive(true);
                textI.gameObject.SetActive(true);
                // Arrow orientation follows which side of 90 the current angle is on, not the sign
                // of speed, so the arrows keep their side while the angle eases back.
                if (rotation.localEulerAngles.z > 90)
                {
                    jiantouIn.localEulerAngles = new Vector3(0, 90, 0);
                    jiantouOut.localEulerAngles = new Vector3(0, -90, 0);
                    jiantouI.localEulerAngles = new Vector3(-90, 90, -90);
                    shou.localEulerAngles = Vector3.zero;
                }
                else
                {
                    jiantouIn.localEulerAngles = new Vector3(0, -90, 0);
                    jiantouOut.localEulerAngles = new Vector3(0, 90, 0);
                    jiantouI.localEulerAngles = new Vector3(90, 90, -90);
                    shou.localEulerAngles = new Vector3(0, 0, 180);
                }
            }
            else
            {
                jiantouIn.gameObject.SetActive(false);
                jiantouOut.gameObject.SetActive(false);
                jiantouI.gameObject.SetActive(false);
                shou.gameObject.SetActive(false);
                textI.gameObject.SetActive(false);
            }
        }

        if (isShow)
        {
            // jiantouB and textB appear only once the magnet is above 0.02; this block does not
            // hide them again when the magnet drops.
            if (ciTie.position.y > 0.02f)
            {
                jiantouB.gameObject.SetActive(true);
                textB.gameObject.SetActive(true);
            }
        }
        else
        {
            jiantouIn.gameObject.SetActive(false);
            jiantouOut.gameObject.SetActive(false);
            jiantouI.gameObject.SetActive(false);
            shou.gameObject.SetActive(false);
            jiantouB.gameObject.SetActive(false);
            textB.gameObject.SetActive(false);
            textI.gameObject.SetActive(false);
        }

        // Moves to the second instruction the first time the magnet moves while it is below 0.2
        // during step 1.
        if (buZhouNum == 1 && speed != 0 && ciTie.position.y < 0.2f)
        {
            BuZhouEr();
        }

        // startTime counts up only while the shared curve recorder's iRecordState is 1.
        if (phy_gao_049_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1)
        {
            startTime += Time.deltaTime;
        }
    }

    void DestroyDropdownLists()
    {
        for (int i = 0; i < dropdowns1.Count; i++)
        {
            // A child count above 2 is taken as an open list at child index 2. Each open list also
            // removes one blocker found by name, so one blocker is expected per open list.
            if (dropdowns1[i].transform.childCount > 2)
            {
                DestroyImmediate(dropdowns1[i].transform.GetChild(2).gameObject);
                DestroyImmediate(canvasTB.Find(dropdownBlockerName).gameObject);
            }
            if (dropdowns2[i].transform.childCount > 2)
            {
                DestroyImmediate(dropdowns2[i].transform.GetChild(2).gameObject);
                DestroyImmediate(canvasTB.Find(dropdownBlockerName).gameObject);
            }
            if (dropdowns3[i].transform.childCount > 2)
            {
                DestroyImmediate(dropdowns3[i].transform.GetChild(2).gameObject);
                DestroyImmediate(canvasTB.Find(dropdownBlockerName).gameObject);
            }
        }
    }

    bool IsDropdownOpen(List<Dropdown> dropdowns)
    {
        // Only the first four dropdowns are checked; entries beyond index 3 are never considered
        // open.
        for (int i = 0; i < 4; i++)
        {
            if (dropdowns[i].transform.childCount > 2)
            {
                return true;
            }
        }
        return false;
    }

    void SetDropdownsRaycast(List<Dropdown> dropdowns, bool raycastTarget)
    {
        for (int i = 0; i < 4; i++)
        {
            // Sets raycastTarget on the Text at child 0 of each of the first four dropdowns.
            dropdowns[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = raycastTarget;
        }
    }

    IEnumerator RefreshLine()
    {
        // Waits 0.05 s, then rebuilds the zheng mesh and then the fu mesh.
        yield return new WaitForSeconds(0.05f);
        zhengScript.Refresh();
        fuScript.Refresh();
    }
    #region  more pannel
    public void RecordButtonOnClick()
    {
        // The recording state is inferred from the button text. Text matching neither dictionary
        // string makes the click do nothing.
        if (recordButtonText.text == Lab3D.languagesDic[TagName.qizi])
        {
            phy_gao_049_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
            recordButtonText.text = Lab3D.languagesDic[TagName.tishi_Text];
        }
        else if (recordButtonText.text == Lab3D.languagesDic[TagName.tishi_Text])
        {
            phy_gao_049_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
            recordButtonText.text = Lab3D.languagesDic[TagName.qizi];
        }
    }
    public void ClearButtonOnClick()
    {
        // Stops recording first, then empties and recreates the curves and refreshes the panel.
        // Finally it resets the timer, the button label and the panel depths.
        phy_gao_049_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;

        phy_gao_049_DataSetting.instance.panelSetting.labObjCurve.curves.Clear();
        phy_gao_049_DataSetting.instance.CreateCurves();

        phy_gao_049_DataSetting.instance.panelSetting.OnButtonRefreshClick();

        startTime = 0;
        recordButtonText.text = Lab3D.languagesDic[TagName.qizi];
        SetZZero();
    }
    IEnumerator SetTuShiFalse()
    {
        yield return new WaitForSeconds(1f);
        jiantouIn.gameObject.SetActive(false);
        jiantouOut.gameObject.SetActive(false);
        jiantouI.gameObject.SetActive(false);
        shou.gameObject.SetActive(false);
    }
    public void OnClickShowButton()
    {
        // Only flips the flag and the labels; Update applies the visibility on the next frame.
        isShow = !isShow;
        if (isShow)
        {
            showButtonText.text = Lab3D.languagesDic[TagName.jiantou_Text];
            vrshowButtonText.text = Lab3D.languagesDic[TagName.jiantou_Text];
            return;
        }
        vrshowButtonText.text = Lab3D.languagesDic[TagName.yincang_Text];
        showButtonText.text = Lab3D.languagesDic[TagName.yincang_Text];
    }

    public void OnClickChangeBButton()
    {
        // Has no effect while the magnet rests at or below 0.01.
        if (ciTie.position.y > 0.01f)
        {
            isSUp = !isSUp;
            if (isSUp)
            {
                jiantouB.localEulerAngles = new Vector3(90, -90, -90);
            }
            else
            {
                jiantouB.localEulerAngles = new Vector3(-90, -90, -90);
            }
            // Adding 180 to the x angle turns the magnet over; an x of 90 becomes 270.
            ciTie.localEulerAngles = new Vector3(ciTie.localEulerAngles.x + 180, ciTie.localEulerAngles.y, ciTie.localEulerAngles.z);
        }
    }


    #endregion
    /// <summary>
    /// 这俩步
    /// </summary>
    public void BuZhouYi()
    {
        // Shows the tishi3 and tishi4 prompt pair and marks step 1.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[TagName.tishi3], Lab3D.languagesDic[TagName.tishi4]);
        buZhouNum = 1;
    }
    public void BuZhouEr()
    {
        // Shows the tishi5 and tishi6 pair; Update calls this only while buZhouNum is 1.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[TagName.tishi5], Lab3D.languagesDic[TagName.tishi6]);
        buZhouNum = 2;
    }

    void RestartScene()
    {
        // Reloads the scene by name, so every field is rebuilt and Start runs again on the new
        // component.
        SceneManager.LoadScene("phy_gao_049");
    }

    public void SetZZero()
    {
        // Uses the last child of panelBody's first child as the indicator: if its local z is
        // already 0, nothing is changed.
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition.z == 0)
        {
            return;
        }
        // Sets local z to 0 on panelBody's direct children and on the children of its first two
        // children; deeper descendants keep their z.
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
        }
        for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
        {
            panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
        }
        for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
        {
            panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
        }
    }

    public void OnApplicationQuit()
    {
        
    }


}
