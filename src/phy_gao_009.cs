/*
 * Runs one Unity lab scene. Start caches both canvases and sets the scene values in Lab3D, then
 * localizes the labels and wires both restart buttons to reload the scene. Update runs every
 * frame: it slides the data panel, switches raycast blockers and world-space canvas settings from
 * the static CameraMain_S flags, and shows finishButton once the current data set has more than
 * three goodData entries. It also moves yanShiQi or puts it back. FinishButtonOnClick and
 * ClearButtonOnClick keep dataNum, goodData, isLineShow and the curve list of
 * phy_gao_009_QuXianSetting in step with each other.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
public partial class phy_gao_009 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so another script that reads it before this object's Start has run gets
    /// null.
    /// </summary>
    public static phy_gao_009 instance;
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    public Transform canvasTB;
    public GameObject gmePanelBody;
    public RectTransform data;
    public RectTransform buZhouYi;
    public RectTransform buZhouEr;
    public RectTransform buZhouSan;
    public RectTransform FinishTiShi;
    public Button finishButton;
    /// <summary>
    /// Chooses the target of the panel slide in Update: true moves data to local y 115, false to y
    /// 225. It also gates the finish check for data set 0.
    /// </summary>
    public bool isdataOpen;
    /// <summary>
    /// Lerp parameter for the data panel. Update only advances it while it is at most 1, so Start
    /// sets it to 2 to keep the panel still until DataOnClick resets it to 0.
    /// </summary>
    public float time;
    public Transform tanhuang10;
    public Transform tanhuang15;
    public Transform gangchi;
    public Transform gouma1;
    public Transform gouma2;
    public Transform gouma3;
    public Transform gouma4;
    public Transform gouma5;
    public Transform noFanWeiText;

    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;

    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;
    public Camera cameraMain;
    /// <summary>
    /// 两组表格数据是否填写
    /// </summary>
    public bool[] isLineShow;

    public RectTransform biaoGe;
    public RectTransform tuXiang;
   

    public Transform yanShiQi;
    /// <summary>
    /// Set when yanShiQi is on layer 8 while Lab3D.mouseState is 1. Update then eases the object
    /// back to targetPos and targetRot and clears the flag on arrival.
    /// </summary>
    public bool isSelectLookMove;
    public float moveSpeed;
    /// <summary>
    /// Captured from yanShiQi in Start; this is the pose the object is snapped or eased back to.
    /// </summary>
    public Quaternion targetRot;
    /// <summary>
    /// startLocalPosition is the origin of the panel lerp. DataOnClick overwrites it with the
    /// current position, so a reversal in mid-slide starts from where the panel is and does not
    /// jump.
    /// </summary>
    public Vector3 targetPos, startLocalPosition;

    public Text restartText;
    public Text vrrestartText;
    public Text biaoTitleText;
    public Text biaoLeft1Text;
    public Text biaoLeft2Text;
    public Text biaoLeft3Text;
    public Text biaoLeft4Text;
    public Text biaoLeft5Text;

    public Text biaoRecordButtonText;
    public Text biaoClearButtonText;
    public Text tuTitleText;
    public Text tuNiHeButtonText;
    public Text tuDeleteButtonText;

    private void Awake()
    {

    }

    /// <summary>
    /// Both restart labels, on the screen canvas and the VR canvas, read the same key, so they
    /// always show the same text.
    /// </summary>
    public void ChangeLanguage()
    {

        biaoTitleText.text = Lab3D.languagesDic["phy_gao_009_title"];
        biaoLeft1Text.text = Lab3D.languagesDic["phy_gao_009_biaoLeft1Text"];
        biaoLeft2Text.text = Lab3D.languagesDic["phy_gao_009_biaoLeft2Text"];
        biaoLeft3Text.text = Lab3D.languagesDic["phy_gao_009_biaoLeft3Text"];
        biaoLeft4Text.text = Lab3D.languagesDic["phy_gao_009_biaoLeft4Text"];
        biaoLeft5Text.text = Lab3D.languagesDic["phy_gao_009_biaoLeft5Text"];

        biaoRecordButtonText.text = Lab3D.languagesDic["phy_biao_record"];
        biaoClearButtonText.text = Lab3D.languagesDic["phy_biao_clear"];
        tuTitleText.text = Lab3D.languagesDic["phy_gao_009_tuTitleText"];
        tuNiHeButtonText.text = Lab3D.languagesDic["phy_tu_line"];

        tuDeleteButtonText.text = Lab3D.languagesDic["phy_gao_009_tuDeleteButtonText"];

        restartText.text = Lab3D.languagesDic["phy_gao_009_restartText"];
        vrrestartText.text = Lab3D.languagesDic["phy_gao_009_restartText"];
    }

    void Start()
    {
        // GameObject.Find only finds active objects; if either canvas is missing or inactive,
        // reading .transform throws and Start stops here.
        canvas = GameObject.Find("CanvasPanels").transform;
        vrcanvas = GameObject.Find("VRCanvasPanels").transform;
        againButton = canvas.Find("BiaoTa/Button_againButton").GetComponent<Button>();
        vragainButton = vrcanvas.Find("BiaoTa/Button_againButton").GetComponent<Button>();

        // Only the start state. Update sets this button's visibility again on every frame.
        finishButton.gameObject.SetActive(false);

        Lab3D.currentSceneName = "phy_gao_009";
        

        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.49f, 0f);

        startLocalPosition = new Vector3(210, 208, 0);
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        time = 2f;

        ChangeLanguage();

        Lab3D.titleNamePY = "cdjlc maxie sudu shengao dianxian diancheng";


        Lab3D.currentSceneTitleName = "测定金属材料中的一部分元素";
        Lab3D.currentSceneNotesName = "缩小图片";

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.55f, -1.25f);

        // Index 0 and index 1 match the dataNum values 0 and 1 of the two data sets.
        isLineShow = new bool[2];
        isdataOpen = true;

        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        instance = this;

        BuZhouYi();



    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    private void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_009");
    }

    void Update()
    {
        if (isdataOpen)
        {
            // Example: after DataOnClick sets time to 0, at 60 fps time grows by about 0.0167 per
            // frame, so the slide takes about 60 frames. Vector3.Lerp clamps t, so a final step
            // past 1 still lands exactly on the target.
            if (time <= 1)
            {
                time += Time.deltaTime;
                data.localPosition = Vector3.Lerp(startLocalPosition, new Vector3(210, 115, 0), time);
            }
        }
        else
        {
            if (time <= 1)
            {
                time += Time.deltaTime;
                data.localPosition = Vector3.Lerp(startLocalPosition, new Vector3(210, 225, 0), time);
            }
        }

        // Forces 50 physics steps per second on every frame.
        Time.fixedDeltaTime = 0.02f;

        if (CameraMain_S.IsChange == true)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);

            // Hides the eight siblings at child indices 6 to 13 of the parent of tuVRNoClickTop.
            // GetChild throws if that parent has fewer than 14 children.
            for (int i = 6; i < 14; i++)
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

        // In VR the canvas is switched to world space and given a fixed position and scale on
        // every frame. The world camera is assigned only when "PlayerWorldCanvas(Clone)" exists.
        if (CameraMain_S.IsVR == true)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("PlayerWorldCanvas(Clone)") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("PlayerWorldCanvas(Clone)").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);

            // Exactly one of the two raycasters stays enabled, chosen by IsChange.
            if (CameraMain_S.IsChange == true)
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

        // Data set 0 also needs the panel open; data set 1 does not. Example: goodData[0] = 4,
        // dataNum = 0 and isdataOpen true show the button and call BuZhouSan, and both repeat on
        // every frame while this holds.
        if (isdataOpen && phy_gao_009_BiaoGeData.goodData[0] > 3 && phy_gao_009_BiaoGeData.dataNum == 0)
        {
            finishButton.gameObject.SetActive(true);
            BuZhouSan();
        }
        else if (phy_gao_009_BiaoGeData.goodData[1] > 3 && phy_gao_009_BiaoGeData.dataNum == 1)
        {
            finishButton.gameObject.SetActive(true);
            BuZhouSan();
        }
        else
        {
            finishButton.gameObject.SetActive(false);
        }

        if (CameraMain_S.IsChange == true)
        {
            // While isHange is true the object loses the IsLookTuXiang tag and snaps to its rest
            // pose. Otherwise it gets the tag back. Each tag change is followed by
            // Lab3D.UpdatePlayerAndPlayerControl.
            if (phy_gao_009_HangUp.instance.isHange == true)
            {
                if (yanShiQi.tag == "IsLookTuXiang")
                {
                    yanShiQi.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else
            {
                if (yanShiQi.tag == "Untagged")
                {
                    yanShiQi.tag = "IsLookTuXiang";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            // Each frame closes the fraction moveSpeed * deltaTime of the remaining gap, and the
            // pose snaps once the gap is under 0.001. Layer 0 takes the object off layer 8, so the
            // trigger below stops firing during the move.
            if (isSelectLookMove == true && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            // The move starts only on a later frame, after mouseState is no longer 1.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else
        {
            // Outside IsChange mode the tag is removed and the pose is reset once; the tag check
            // keeps this from repeating on every frame.
            if (yanShiQi.tag == "IsLookTuXiang")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
    }

    public void DataOnClick()
    {
        isdataOpen = !isdataOpen;
        time = 0;
        startLocalPosition = data.localPosition;
    }

    /// <summary>
    /// Clears the entered rows first and marks the current data set as done. dataNum is then
    /// rebuilt from isLineShow: both sets done gives 2, only set 0 done gives 1, and any other case
    /// gives 0. Example: finishing set 0 first leaves isLineShow {true, false}, so dataNum becomes
    /// 1 and BuZhouYi is shown again.
    /// </summary>
    public void FinishButtonOnClick()
    {
        phy_gao_009_BiaoGeData.ClearData();

        if (phy_gao_009_BiaoGeData.dataNum == 0)
        {
            isLineShow[0] = true;
        }
        else if (phy_gao_009_BiaoGeData.dataNum == 1)
        {
            isLineShow[1] = true;
        }

        if (isLineShow[0])
        {
            if (isLineShow[1])
            {
                phy_gao_009_BiaoGeData.dataNum = 2;
            }
            else
            {
                phy_gao_009_BiaoGeData.dataNum = 1;
            }
            
        }
        else
        {
            phy_gao_009_BiaoGeData.dataNum = 0;
        }

        if (phy_gao_009_BiaoGeData.dataNum == 1)
        {
            BuZhouYi();
        }

        // A second curve is created only while fewer than two exist, so finishing again adds no
        // extra curve.
        if (phy_gao_009_QuXianSetting.instance.panelSetting.labObjCurve.curves.Count < 2)
        {
            phy_gao_009_QuXianSetting.instance.CreateNewQuXian();
        }
        phy_gao_009_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();

        phy_gao_009_HangUp.instance.isHange = false;

        tanhuang10.GetComponent<phy_gao_009_TanHuang>().Reset();
        tanhuang15.GetComponent<phy_gao_009_TanHuang>().Reset();
        gangchi.GetComponent<phy_gao_009_GangChi>().Reset();
        // The shared counter is zeroed before each hook object is reset.
        phy_gao_009_GouMa.hangGouMaNum = 0;

        gouma1.GetComponent<phy_gao_009_GouMa>().Reset();

        gouma2.GetComponent<phy_gao_009_GouMa>().Reset();

        gouma3.GetComponent<phy_gao_009_GouMa>().Reset();

        gouma4.GetComponent<phy_gao_009_GouMa>().Reset();

        gouma5.GetComponent<phy_gao_009_GouMa>().Reset();
    }


    /// <summary>
    /// Finds the row and column toggles among the children of gmePanelBody by the name
    /// "phy_biao_data" plus the localized header plus a suffix. Without a column toggle, a row
    /// toggle must exist.
    /// </summary>
    public void ClearButtonOnClick()
    {
        Transform hangToggle = null;
        Transform lieToggle = null;
        foreach (Transform child in gmePanelBody.transform)
        {
            if (child.gameObject.name.StartsWith("phy_biao_data")){

                if (child.gameObject.name == "phy_biao_data" + Lab3D.languagesDic["phy_biao_tou"] + "phy_biao_hang")
                {
                    hangToggle = child;
                }
                else if (child.gameObject.name == "phy_biao_data" + Lab3D.languagesDic["phy_biao_tou"] + "phy_biao_lie")
                {
                    lieToggle = child;
                }
            }
        }

        if (lieToggle == null)
        {
            // With only a row toggle, the parameterless ClearAllData runs and only goodData[0] is
            // reset; dataNum and isLineShow are left as they are.
            if (hangToggle.gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn)
            {
                phy_gao_009_BiaoGeData.instance.ClearAllData();
                phy_gao_009_BiaoGeData.goodData[0] = 0;
            }
            return;
        }

        if (hangToggle.gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn && lieToggle.gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn)
        {
            // Both toggles on: both sets are cleared, the second curve is dropped if present, and
            // all progress returns to data set 0.
            phy_gao_009_BiaoGeData.instance.ClearAllData(0);
            phy_gao_009_BiaoGeData.instance.ClearAllData(1);
            phy_gao_009_BiaoGeData.ClearData();
            phy_gao_009_BiaoGeData.dataNum = 0;
            if (phy_gao_009_QuXianSetting.instance.panelSetting.labObjCurve.curves.Count > 1)
            {
                phy_gao_009_QuXianSetting.instance.panelSetting.labObjCurve.curves.RemoveAt(1);
            }
            isLineShow[0] = false;
            isLineShow[1] = false;
            phy_gao_009_BiaoGeData.goodData[0] = 0;
            phy_gao_009_BiaoGeData.goodData[1] = 0;
            phy_gao_009_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else if (hangToggle.gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn)
        {
            // Row only: set 0 is cleared. If set 1 is already done, dataNum returns to 0 so set 0
            // is entered again; otherwise dataNum becomes 1.
            phy_gao_009_BiaoGeData.instance.ClearAllData(0);
            phy_gao_009_BiaoGeData.goodData[0] = 0;
            isLineShow[0] = false;

            if (isLineShow[1])
            {
                phy_gao_009_BiaoGeData.dataNum = 0;
                phy_gao_009_BiaoGeData.ClearData();
            }
            else
            {
                phy_gao_009_BiaoGeData.dataNum = 1;
            }
            phy_gao_009_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else if (lieToggle.gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn)
        {
            // Column only: set 1 is cleared and dataNum set to 1. No curve refresh is called here.
            isLineShow[1] = false;
            phy_gao_009_BiaoGeData.dataNum = 1;
            phy_gao_009_BiaoGeData.goodData[1] = 0;
            phy_gao_009_BiaoGeData.instance.ClearAllData(1);
            phy_gao_009_BiaoGeData.ClearData();
        }
    }

    public void FinishTiShiClose()
    {
        FinishTiShi.gameObject.SetActive(false);
    }

    /// <summary>
    /// Has to be started with StartCoroutine; it hides the text two seconds later.
    /// </summary>
    public IEnumerator NoFanWeiSetFalse()
    {
        yield return new WaitForSeconds(2f);
        noFanWeiText.gameObject.SetActive(false);
    }

    public void RemoveHangeTiShi()
    {
        string str = Lab3D.languagesDic["phy_gao_009_TiShiRemove"];
        TiShiCtrl.instance.TiShiMess(str, 3);
    }
    /// <summary>
    /// Static, so it can be called without an instance, but it needs TiShiCtrl.instance and the key
    /// in Lab3D.languagesDic.
    /// </summary>
    public static void TiShiKeDuChiBeiYiDong()
    {
        string str = Lab3D.languagesDic["phy_gao_009_TiShiBeiYiDong"];
        TiShiCtrl.instance.TiShiMess(str, 4);
    }
    /// <summary>
    /// BuZhouYi, BuZhouEr and BuZhouSan each look up a title key and a description key and pass the
    /// pair to TiShiCtrl.instance.BuZhouMess.
    /// </summary>
    public static void BuZhouYi()
    {
        string str1 = Lab3D.languagesDic["phy_gao_009_BuZhouYi"];
        string str2 = Lab3D.languagesDic["phy_gao_009_BuZhouMiaoShu1"];
        TiShiCtrl.instance.BuZhouMess(str1, str2);
    }
    public static void BuZhouEr()
    {
        string str1 = Lab3D.languagesDic["phy_gao_009_BuZhouEr"];
        string str2 = Lab3D.languagesDic["phy_gao_009_BuZhouMiaoShu2"];
        TiShiCtrl.instance.BuZhouMess(str1, str2);
    }
    public static void BuZhouSan()
    {
        string str1 = Lab3D.languagesDic["phy_gao_009_BuZhouSan"];
        string str2 = Lab3D.languagesDic["phy_gao_009_BuZhouMiaoShu3"];
        TiShiCtrl.instance.BuZhouMess(str1, str2);
    }
    public void OnApplicationQuit()
    {
    }
}
