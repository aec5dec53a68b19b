/*
 * Sets up the phy_gao_024 lab scene and switches between its three steps. Start links the restart
 * buttons on the "Platform" and "VRVieanvasw" objects to a scene reload, gives Lab3D the camera
 * defaults and scene titles, enters step1 and shows every dianHe object. SetDianHe switches those
 * objects and both show-button labels together. Other scripts reach the controller through the
 * static instance, as phy_gao_024_Bang.EndMoCa does when it calls StartStep2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class phy_gao_024 : MonoBehaviour {
    /// <summary>
    /// Assigned in Start. Until then other components that read step or call StartStep2 through it
    /// find it null.
    /// </summary>
    public static phy_gao_024 instance;  // 保持静态引用
    /// <summary>
    /// Start sets it true and SetDianHe inverts it, so it always matches the button labels and
    /// whether dianHe is visible.
    /// </summary>
    public bool doesShowDianHe;
    public enum Step { step1, step2, step3 }
    public Step step;
    public Transform[] dianHe;
    Button againButton;
    Button vragainButton;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;

    public Button showButton;
    public Button vrShowButton;
    public Transform canvasTB;
    public Text restartText;
    public Text vrrestartText;
    public TextMesh siChouTx;
    public TextMesh yanDianQiTx;

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["重新开始"];
        vrrestartText.text = Lab3D.languagesDic["重新开始"];
        Lab3D.ChangePanelControlButton(vrShowButton.transform.GetChild(0).GetComponent<Text>());
    }
    private void Start() {
        // Only language 1 relabels the restart texts here; otherwise the texts set in the scene
        // stay.
        if (Lab3D.currentLanguage == 1)
        {
            ChangeLanguage();
        }

        instance = this;

        canvas = GameObject.Find("Platform").transform;
        vrcanvas = GameObject.Find("VRVieanvasw").transform;

        againButton = canvas.Find("ConfirmButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("ConfirmButton").GetComponent<Button>();
        // 在VR响应对象上添加重启事件
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.62f, -1.164f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.45f, 0);

        Lab3D.currentSceneName = "phy_gao_024";
        Lab3D.currentSceneTitleName = "创建电场";
        Lab3D.currentSceneNotesName = "课标准则：静电场（选修3-1）1.2电场力的性质 \n课标内容要求：通过实验了解静电现象。能用自己的语言说明电场是怎样传递电荷间的相互作用的。ident";
        Lab3D.titleNamePY = "chuangjiandianchang";

        // Begins at step1 so that phy_gao_024_Bang.EndMoCa can move to step2.
        StartStep1();

        // 逻辑相关对象的处理
        doesShowDianHe = true;
        showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["展示点和"];
        vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["展示点和"];

        // The labels are already set above, so an empty array only skips the loop.
        if (dianHe.Length == 0)
            return;

        for (int i = 0; i < dianHe.Length; i++) {
            dianHe[i].gameObject.SetActive(true);
        }
    }
    private IEnumerator ChangeViewPos() {
        yield return new WaitForSeconds(0.1f);
    }
    void RestartScene()
    {
        // Reloading by name runs Start again, which resets step, doesShowDianHe and the button
        // labels.
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_gao_024");
    }
    private void Update() {
        // Checked every frame, so raycasting on the VR canvas is on exactly while
        // CameraMain_S.IsChange is true and follows a camera switch on the next frame.
        if (CameraMain_S.IsChange) {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            return;
        }

        if (!CameraMain_S.IsChange) {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            return;
        }
    }

    public void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Each call flips the state. When the objects are shown, one call hides all of dianHe and
    /// gives both buttons the "展示电和" text, and the next call shows them again with "展示点和".
    /// </summary>
    public void SetDianHe()
    {
        if(doesShowDianHe)
        {
            doesShowDianHe = false;

            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["展示电和"];
            vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["展示电和"];

            // The relabel comes before this return, so the buttons still change even when no
            // dianHe objects are assigned.
            if (dianHe.Length == 0)
                return;

            for (var i = 0; i < dianHe.Length; i++) {
                dianHe[i].gameObject.SetActive(false);
            }
        }
        else
        {
            doesShowDianHe = true;

            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["展示点和"];
            vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["展示点和"];

            if (dianHe.Length == 0)
                return;

            for (var i = 0; i < dianHe.Length; i++) {
                dianHe[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each StartStep sends two localized strings to TiShiCtrl.instance.BuZhouMess and then records
    /// the stage.
    /// </summary>
    public void StartStep1() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["初始电荷没有电场"], Lab3D.languagesDic["点击电荷靠近另一个电荷"]);
        step = Step.step1;
    }

    public void StartStep2() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["两个电荷之间产生作用力"], Lab3D.languagesDic["请分开带电体"]);
        step = Step.step2;
    }

    public void StartStep3() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["两个带电体之间无明显作用力"], Lab3D.languagesDic["电荷无明显变化"]);
        step = Step.step3;
    }
}
