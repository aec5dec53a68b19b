/*
 * Runs a scene with two pulled gauges, tanHuangL and tanHuangR. Each frame it switches the UI
 * between desktop and VR handling and treats the gauges as joined once their x gap falls to 0.068
 * or less. It then moves the bodies, hooks, inner parts and hands so they stay in step. leftF and
 * rightF are read from each inner part's local y and shown on camera-facing 3D text and as arrows
 * whose size, colour and direction follow them. The record, clear and hide buttons work through
 * the curve panel's iRecordState, startTime and the isHideF flag that Update reads.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_013 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so before then it holds null, or the object from an earlier load of this
    /// scene, since static fields survive scene loads.
    /// </summary>
    public static phy_gao_013 instance;

    Button againButton, vragainButton;
    Transform canvas, vrcanvas;

    public RectTransform canvasTB;

    public Transform tanHuangL, tanHuangR;
    public Transform gouZiLDir;
    public Transform tanHuangLL;
    public Transform gouZiRDir;
    public Transform tanHuangRL;
    public Transform cameraMain;

    public Transform LRect;
    public Transform RRect;

    public Transform leftHand;
    public Transform rightHand;

    public Transform left3DText;
    public Transform right3DText;

    public Transform jiantouL, jiantouR;

    public Transform leftQ, rightQ;

    public float leftF, rightF;
    /// <summary>
    /// Captured once in Start and never recomputed here; Update uses them to put hands and inner
    /// parts back at their starting spacing from the bodies.
    /// </summary>
    public Vector3 offsetLRL, leftHandToLTan, rightHandToRTan, tanHuangLLStartLocalPos, tanHuangRLStartLocalPos, offsetTanHuangLToLL, offsetTanHuangRToRL, oldTanHuangLPos, oldTanHuangRPos;

    public float startTime;

    public Text recordButtonText;
    public Text clearButtonText;
    public Text hideButtonText;
    public Text vrhideButtonText;

    /// <summary>
    /// Update sets this true when the gauges meet but never clears it, so after joining, the joined
    /// branch runs every frame until the scene is reloaded.
    /// </summary>
    public bool isTogether = false;
    public bool isHideF = false;

    /// <summary>
    /// -1 means no hand drag, 0 means the left hand was dragged last and 1 means the right; on
    /// mouse release it picks which body snaps to the other.
    /// </summary>
    public int lastSelect;

    public TCControler tanHuangLTC, tanHuangRTC, leftHandTC, rightHandTC;

    public Material blue, red;

    //按鈕遮罩
    public Transform tuVRNoClickTop, tuVRNoClickButtom;

    public Transform panelBody;

    public Transform left, right;

    public RectTransform tuXiangTra;

    public bool isShowTiShi = false;

    public Text restartText,vrrestartText;
    public Text fText,vrfText;
    public Text tuTitleText;
    public Text tuRecordText,tuClearText;

    private void Awake()
    {
    }
    void Start()
    {
        ChangeLanguage();
        // ChangeLanguage runs before instance is assigned; it uses only this object's own text
        // fields, so it does not need instance.
        instance = this;

        canvas = GameObject.Find("CanvasPlaceholder").transform;
        vrcanvas = GameObject.Find("VRCanvasPlaceholder").transform;

        //设置按钮
        againButton = canvas.Find("Next").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("Next").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Initial camera position and look-at point for this lab, set before the first step prompt
        // is shown.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.37f, -0.89f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.32f, 0f);

        Lab3D.currentSceneName = "phy_gao_013";
        Lab3D.currentSceneTitleName = "SceneTitlePlaceholder";
        Lab3D.currentSceneNotesName = "SceneNotesPlaceholder";
        Lab3D.titleNamePY = "phy_gao_013";
        // Shows the first-step prompt and clears isShowTiShi, so the tip can play once the gauges
        // join.
        BuZhouYi();

        leftF = 0;
        rightF = 0;
        startTime = 0;

        offsetLRL = new Vector3(0.205f, 0.001400031f, -9.997265e-05f);

        // The two hand offsets point in opposite directions: the left is body minus hand and the
        // right is hand minus body. Update therefore rebuilds the left hand as body minus offset
        // and the right hand as body plus offset.
        leftHandToLTan = tanHuangL.position - leftHand.position;
        rightHandToRTan = rightHand.position - tanHuangR.position;

        tanHuangLLStartLocalPos = tanHuangLL.localPosition;

        tanHuangRLStartLocalPos = tanHuangRL.localPosition;

        // Same asymmetry as the hand offsets: left inner part = body minus offsetTanHuangLToLL,
        // right inner part = body plus offsetTanHuangRToRL.
        offsetTanHuangLToLL = tanHuangL.position - tanHuangLL.position;
        offsetTanHuangRToRL = tanHuangRL.position - tanHuangR.position;

        // Parent positions are cached so Update can tell when an assembly has moved and rebuild
        // the drag ranges around it.
        oldTanHuangLPos = tanHuangLL.parent.position;
        oldTanHuangRPos = tanHuangRL.parent.position;

        isTogether = false;
        isHideF = false;

        lastSelect = -1;
    }
    //切换语言时及时改变当前页文本
    public void ChangeLanguage()
    {
        // Each label is looked up in Lab3D.languagesDic using a key returned by KX0HrYNeb; the VR
        // labels are then passed to Lab3D.ChangePanelControlButton after their text is set.
        restartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
        vrrestartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];

        fText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43110)];
        tuTitleText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(38726)];
        vrfText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43110)];
        tuRecordText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(45280)];
        tuClearText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35686)];
        Lab3D.ChangePanelControlButton(vrfText);
        Lab3D.ChangePanelControlButton(vrrestartText);
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    //重新开始  按钮触发
    void RestartScene()
    {
        // Reloading the scene by name runs Start again, so every field and the joined state go
        // back to their initial values.
        SceneManager.LoadScene("phy_gao_013");
    }
    void Update()
    {
        // In this mode the top and bottom masks are shown and children 5 to 12 of their parent
        // (eight in all) are hidden. The world raycaster is turned on and the VR head becomes the
        // camera the 3D labels face.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;//UI射线总开关
            cameraMain = ShowLine.VR_Head.transform;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;//UI射线总开关
            // Outside that mode the camera is found by name every frame; if no object is named
            // "Main Camera", Find returns null and .transform throws.
            cameraMain = GameObject.Find("Main Camera").transform;
        }

        if (CameraMain_S.IsVR)
        {
            // In VR the panel canvas becomes a world-space canvas placed at a fixed point and
            // scaled by 0.0035. Its camera is set only when a WorldCanvas(Clone) object exists.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;

            if (GameObject.Find("WorldCanvas(Clone)") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("WorldCanvas(Clone)").GetComponent<Camera>();

            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);

            // Only one raycaster is enabled at a time: the world raycaster in the IsChange mode,
            // the standard GraphicRaycaster otherwise.
            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;//UI射线总开关
            }
            else
            {
                canvasTB.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;//UI射线总开关
            }
        }

        // While either gauge reports isSelectLookMove, the rest of Update is skipped, so
        // positions, readings, arrows and startTime all freeze for that frame.
        if (left.GetComponent<phy_gao_013_TanHuang>().isSelectLookMove)
        {
            return;
        }
        if (right.GetComponent<phy_gao_013_TanHuang>().isSelectLookMove)
        {
            return;
        }

        // Worked case: with R.x 0.10 and L.x 0.04 the gap is 0.06 and the gauges join; with L.x
        // 0.03 the gap is 0.07 and nothing changes.
        if (tanHuangR.position.x - tanHuangL.position.x <= 0.068f)
        {
            isTogether = true;
        }

        if (isTogether)
        {
            // The step-two prompt is reissued each joined frame. The tip coroutine starts only
            // while isShowTiShi is false, and that flag becomes true only after two end-of-frame
            // waits.
            BuZhouEr();
            if (!isShowTiShi)
            {
                StartCoroutine(TiShiTanHuangCeLiJi());
            }
        }
        else
        {
            BuZhouYi();
        }

        // startTime accumulates seconds only while the curve panel's record state is 1;
        // ClearButtonOnClick resets it to 0.
        if (phy_gao_013_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1)
        {
            startTime += Time.deltaTime;
        }

        // Layer 8 is what the drag checks below treat as the object being moved. Resetting all
        // four objects to layer 0 on release ends every drag, and canSeparate is set true.
        if (Lab3D.mouseState == MouseState.Up)
        {
            phy_gao_013_TanHuang.canSeparate = true;
            tanHuangR.gameObject.layer = 0;
            tanHuangL.gameObject.layer = 0;
            leftHand.gameObject.layer = 0;
            rightHand.gameObject.layer = 0;
        }

        // When the left assembly's parent moves, the left hook's range is rebuilt from its inner
        // part to 0.114 further along +x. The right hand's range is rebuilt at the same time, from
        // its current spot to 0.228 along +x.
        if (oldTanHuangLPos != tanHuangLL.parent.position)
        {
            TCControler tcl = gouZiLDir.GetComponent<TCControler>();
            tcl.min = tanHuangLL.position;
            tcl.max = tanHuangLL.position + new Vector3(0.114f, 0f, 0f);
            tcl.Refresh();

            rightHandTC.min = rightHand.position;
            rightHandTC.max = rightHand.position + new Vector3(0.2280f, 0f, 0);
            rightHandTC.Refresh();

            oldTanHuangLPos = tanHuangLL.parent.position;
        }

        // Mirror of the left case: the right hook's range runs 0.114 back along -x from its inner
        // part, and the left hand's range runs 0.228 back from its current spot.
        if (oldTanHuangRPos != tanHuangRL.parent.position)
        {
            TCControler tcr = gouZiRDir.GetComponent<TCControler>();
            tcr.max = tanHuangRL.position;
            tcr.min = tanHuangRL.position - new Vector3(0.114f, 0f, 0);
            tcr.Refresh();

            leftHandTC.min = leftHand.position - new Vector3(0.2280f, 0f, 0);
            leftHandTC.max = leftHand.position;
            leftHandTC.Refresh();

            oldTanHuangRPos = tanHuangRL.parent.position;
        }

        if (isTogether)
        {
            // While joined, both hands get the fixed tag, and Lab3D.UpdatePlayerAndPlayerControl
            // is called after the tag change.
            leftHand.gameObject.tag = "FixedTagPlaceholder";
            rightHand.gameObject.tag = "FixedTagPlaceholder";
            Lab3D.UpdatePlayerAndPlayerControl();

            // Dragging a body keeps the other exactly 0.068 away in x; both hands are then placed
            // again from the bodies.
            if (tanHuangR.gameObject.layer == 8 && Lab3D.mouseState == MouseState.Left)
            {
                tanHuangL.position = new Vector3(tanHuangR.position.x - 0.068f, tanHuangL.position.y, tanHuangL.position.z);
                leftHand.position = tanHuangL.position - leftHandToLTan;
                rightHand.position = tanHuangR.position + rightHandToRTan;
            }
            else if (tanHuangL.gameObject.layer == 8 && Lab3D.mouseState == MouseState.Left)
            {
                tanHuangR.position = new Vector3(tanHuangL.position.x + 0.068f, tanHuangR.position.y, tanHuangR.position.z);
                leftHand.position = tanHuangL.position - leftHandToLTan;
                rightHand.position = tanHuangR.position + rightHandToRTan;
            }

            // Dragging a hand moves its body, and half of any spacing beyond 0.068 pulls each
            // inner part toward the other. Example: bodies 0.088 apart give gap 0.01, so the left
            // inner part moves +0.01 and the right moves -0.01 from their rest spots.
            if (leftHand.gameObject.layer == 8 && Lab3D.mouseState == MouseState.Left)
            {
                tanHuangL.position = leftHand.position + leftHandToLTan;
                float gap = (tanHuangR.position.x - tanHuangL.position.x - 0.068f) / 2;
                tanHuangLL.position = tanHuangL.position - offsetTanHuangLToLL + new Vector3(gap, 0, 0);
                tanHuangRL.position = tanHuangR.position + offsetTanHuangRToRL - new Vector3(gap, 0, 0);
                lastSelect = 0;
            }
            else if (rightHand.gameObject.layer == 8 && Lab3D.mouseState == MouseState.Left)
            {
                tanHuangR.position = rightHand.position - rightHandToRTan;
                float gap = (tanHuangR.position.x - tanHuangL.position.x - 0.068f) / 2;
                tanHuangLL.position = tanHuangL.position - offsetTanHuangLToLL + new Vector3(gap, 0, 0);
                tanHuangRL.position = tanHuangR.position + offsetTanHuangRToRL - new Vector3(gap, 0, 0);
                lastSelect = 1;
            }

            // On release, the side dragged by hand snaps back to 0.068 from the other. Inner parts
            // and hands then return to their captured offsets, so the stretch reading drops when
            // the drag ends.
            if (Lab3D.mouseState == MouseState.Up)
            {
                if (lastSelect == 1)
                {
                    tanHuangR.position = new Vector3(tanHuangL.position.x + 0.068f, tanHuangR.position.y, tanHuangR.position.z);
                }
                else if (lastSelect == 0)
                {
                    tanHuangL.position = new Vector3(tanHuangR.position.x - 0.068f, tanHuangL.position.y, tanHuangL.position.z);
                }
                lastSelect = -1;
                tanHuangLL.position = tanHuangL.position - offsetTanHuangLToLL;
                tanHuangRL.position = tanHuangR.position + offsetTanHuangRToRL;
                leftHand.position = tanHuangL.position - leftHandToLTan;
                rightHand.position = tanHuangR.position + rightHandToRTan;
            }
        }
        else
        {
            leftHand.gameObject.tag = "MovableTagPlaceholder";
            rightHand.gameObject.tag = "MovableTagPlaceholder";
            Lab3D.UpdatePlayerAndPlayerControl();

            // While apart, releasing the mouse puts both inner parts back at their start local
            // positions and moves the hooks onto them.
            if (Lab3D.mouseState == MouseState.Up)
            {
                tanHuangLL.localPosition = tanHuangLLStartLocalPos;
                gouZiLDir.position = tanHuangLL.position;
                tanHuangRL.localPosition = tanHuangRLStartLocalPos;
                gouZiRDir.position = tanHuangRL.position;
            }
            else if (Lab3D.mouseState == MouseState.Left)
            {
                // The left hook is checked first, so if both hooks are somehow on layer 8, only
                // the left inner part follows.
                if (gouZiLDir.gameObject.layer == 8)
                {
                    tanHuangLL.position = gouZiLDir.position;
                }
                else if (gouZiRDir.gameObject.layer == 8)
                {
                    tanHuangRL.position = gouZiRDir.position;
                }
            }

            // While apart, the hands are placed again from the bodies every frame, whatever is
            // being dragged.
            leftHand.position = tanHuangL.position - leftHandToLTan;
            rightHand.position = tanHuangR.position + rightHandToRTan;
        }

        // Each label faces the camera, with the camera's negative right vector used as the up
        // direction.
        left3DText.transform.LookAt(cameraMain, -cameraMain.transform.right);
        right3DText.transform.LookAt(cameraMain, -cameraMain.transform.right);

        // Worked case: an inner-part local y of 0.0457 gives (0.0685 - 0.0457) / 0.0228 = 1; a y
        // of 0.0685 or above gives 0 after the clamp. The text shows the unrounded float.
        leftF = (0.0685f - tanHuangLL.localPosition.y) / 0.0228f;
        rightF = (0.0685f - tanHuangRL.localPosition.y) / 0.0228f;
        if (leftF < 0)
        {
            leftF = 0;
        }
        if (rightF < 0)
        {
            rightF = 0;
        }
        left3DText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}", leftF);
        right3DText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}", rightF);

        // Hiding turns off the arrows and the Q markers and returns early, so their scale is left
        // at its last value until the forces are shown again.
        if (isHideF)
        {
            jiantouL.gameObject.SetActive(false);
            leftQ.gameObject.SetActive(false);
            jiantouR.gameObject.SetActive(false);
            rightQ.gameObject.SetActive(false);
            return;
        }

        // Readings below 0.001 hide the arrow and marker, so tiny float residue after a snap draws
        // nothing.
        if (leftF < 0.001f)
        {
            jiantouL.gameObject.SetActive(false);
            leftQ.gameObject.SetActive(false);
        }
        else
        {
            jiantouL.gameObject.SetActive(true);
            leftQ.gameObject.SetActive(true);
            // The left arrow is blue and rotated (0,-90,90) when joined, and red and rotated
            // (0,-90,-90) when apart; the right arrow below uses the opposite colours.
            if (isTogether)
            {
                jiantouL.localRotation = Quaternion.Euler(0, -90, 90);
                jiantouL.GetChild(0).GetComponent<MeshRenderer>().material = blue;
                jiantouL.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material = blue;
                leftQ.GetComponent<MeshRenderer>().material = blue;
            }
            else
            {
                jiantouL.localRotation = Quaternion.Euler(0, -90, -90);
                jiantouL.GetChild(0).GetComponent<MeshRenderer>().material = red;
                jiantouL.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material = red;
                leftQ.GetComponent<MeshRenderer>().material = red;
            }
        }

        if (rightF < 0.001f)
        {
            jiantouR.gameObject.SetActive(false);
            rightQ.gameObject.SetActive(false);
        }
        else
        {
            jiantouR.gameObject.SetActive(true);
            rightQ.gameObject.SetActive(true);
            if (isTogether)
            {
                jiantouR.localRotation = Quaternion.Euler(0, -90, 90);
                jiantouR.GetChild(0).GetComponent<MeshRenderer>().material = red;
                jiantouR.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material = red;
                rightQ.GetComponent<MeshRenderer>().material = red;
            }
            else
            {
                jiantouR.localRotation = Quaternion.Euler(0, -90, -90);
                jiantouR.GetChild(0).GetComponent<MeshRenderer>().material = blue;
                jiantouR.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material = blue;
                rightQ.GetComponent<MeshRenderer>().material = blue;
            }
        }

        // Arrow length along y is F / 5 * 8, that is 1.6 times the reading; a reading of 1 gives
        // 1.6 and 2.5 gives 4.
        jiantouL.localScale = new Vector3(2.0f, leftF / 5 * 8, 1);
        jiantouR.localScale = new Vector3(2.0f, rightF / 5 * 8, 1);
    }

    //录制操作
    public void RecordButtonOnClick()
    {

        // Which state to enter is decided by comparing the label with the localized start and stop
        // strings: start sets state 1 and stop sets state 2. If the label matches neither, the
        // click does nothing.
        if (recordButtonText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(45280)])
        {
            phy_gao_013_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
            recordButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(45442)];
        }
        else
        {
            if (recordButtonText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(45442)])
            {
                phy_gao_013_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
                recordButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(45280)];
            }

        }
    }
    //清除图像操作
    public void ClearButtonOnClick()
    {
        // Clearing stops recording, zeroes the timer and resets the label. It then empties and
        // rebuilds the curves, refreshes the panel and flattens the curve objects' z with
        // SetZZero.
        phy_gao_013_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
        startTime = 0;
        recordButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(45280)];
        phy_gao_013_DataSetting.instance.panelSetting.labObjCurve.curves.Clear();
        phy_gao_013_DataSetting.instance.CreateCurves();
        phy_gao_013_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        SetZZero();
    }

    public void OnApplicationQuit()
    {

    }
    //隐藏/显示控制面版
    public void HideButtonOnClick()
    {
        // The flag is flipped first, and both labels then show the string for the new state;
        // Update reads the flag to hide or show the arrows.
        isHideF = !isHideF;
        if (isHideF)
        {
            hideButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42882)];
            vrhideButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42882)];
        }
        if (!isHideF)
        {
            hideButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43110)];
            vrhideButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43110)];
        }
    }

    public void BuZhouYi()
    {
        // Called every frame while apart, so it keeps isShowTiShi false and the joined tip stays
        // ready to show.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36244)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36254)]);
        isShowTiShi = false;
    }

    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36268)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36278)]);
    }
    //弹簧测力计的显示
    IEnumerator TiShiTanHuangCeLiJi()
    {
        // Two end-of-frame waits let the step-two prompt settle before the tip is shown; it is
        // passed 5 and then marks itself as shown.
        yield return new WaitForEndOfFrame();

        yield return new WaitForEndOfFrame();
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(45458)], 5);
        isShowTiShi = true;
    }

    //清除曲线Z轴的方法
    public void SetZZero()
    {
        // Zeroes local z for every direct child of panelBody, then for the children of its first
        // two children. panelBody needs at least two children, because GetChild throws on an index
        // that does not exist.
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
}
