/*
 * Runs a six-step high-school physics lab scene in Unity, driving desktop and VR interfaces
 * together. Start registers the scene with Lab3D, sets the camera's starting view, wires both
 * restart buttons, fills the localized labels and opens step 1. Other code calls CheckStep with 3,
 * 4 or 5, and the step advances once the matching table row has a filled pair of cells. Each
 * frame, Update moves UI hit-testing between GraphicRaycaster and WorldCanvasRaycast based on the
 * CameraMain_S flags. The state shared across methods is the static instance, the current step and
 * the doesShowDianHe toggle.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.Video;

/// <summary>
/// 高中物理_动态三角形
/// </summary>
public class phy_gao_029 : MonoBehaviour
{
    #region 全局变量

    /// <summary>
    /// Assigned in Start after ChangeLanguage has run, so it is still unset while the labels are
    /// first filled.
    /// </summary>
    public static phy_gao_029 instance;

    private Button againButton;
    private Button vragainButton;

    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;

    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;

    private Transform canvas;
    private Transform vrcanvas;

    private Transform cameraMain;

    public Step step;

    /// <summary>
    /// 显示连线
    /// </summary>
    public bool doesShowDianHe;
    public Button showButton;
    public Button vrShowButton;

    /// <summary>
    /// Objects that SetDianHe shows or hides together as one group.
    /// </summary>
    public Transform[] dianHe;

    public Transform canvasTB;

    /// <summary>
    /// Cells of the three table rows checked by CheckStep; each array needs at least four entries,
    /// since indices 0 to 3 are read.
    /// </summary>
    public Text[] check3;
    public Text[] check4;
    public Text[] check5;

    public RectTransform biaoGe;

    public GraphicRaycaster firstGraphic;

    /// <summary>
    /// 触发射线检测的image集合
    /// </summary>
    public List<Image> images;

    /// <summary>
    /// 但凡这个字段出现的都多语言
    /// </summary>
    public Text restartText;

    /// <summary>
    /// 但凡这个字段出现的都多语言
    /// </summary>
    public Text vrrestartText;

    /// <summary>
    /// 但凡这个字段出现的都多语言
    /// </summary>
    public Text kaiGuanSliderText;

    /// <summary>
    /// 但凡这个字段出现的都多语言
    /// </summary>
    public Text vrkaiGuanSliderText;

    /// <summary>
    /// 以下都为多语言字段名
    /// </summary>
    public Text biaoTitle, biaoLeft1, biaoLeft2, biaoLeft3, biaoLeft1Right1, biaoLeft1Right2, biaoLeft1Right3, biaoTop11, biaoTop12, biaoTop21, biaoTop22, biaoTop31, biaoTop32, UITopTx, vrUITopTx;
    public TextMesh dianChaTx, qiDianJiTx, jinShuBanLeftTx, jinShuBanRightTx, jingDianJiTx, dianJieZhiTx;
    public RectTransform biao;

    #endregion

    /// <summary>
    /// Lab progress in order; each StartStepN method sets the matching value.
    /// </summary>
    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5,
        step6,
    };
    
    /// <summary>
    /// Desktop and VR copies of each label get the same dictionary entry, so the two interfaces
    /// show the same text; a key missing from languagesDic throws here.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = vrrestartText.text = Lab3D.languagesDic["Read"];
        UITopTx.text = vrUITopTx.text = Lab3D.languagesDic["UITip"];
        showButton.transform.GetChild(0).GetComponent<Text>().text = vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ShowConnectedHole"];
        kaiGuanSliderText.text = vrkaiGuanSliderText.text = Lab3D.languagesDic["MultimeterData"];

        #region 以下数据库字段名为多语言字段名

        biaoTitle.text = Lab3D.languagesDic["tabTitle"];
        biaoLeft1.text = Lab3D.languagesDic["tabLeft1"];
        biaoLeft1Right1.text = Lab3D.languagesDic["tabLeft1Right1"];
        biaoLeft1Right2.text = Lab3D.languagesDic["tabLeft1Right2"];
        biaoLeft1Right3.text = Lab3D.languagesDic["tabLeft1Right3"];
        biaoLeft2.text = Lab3D.languagesDic["tabLeft2"];
        biaoLeft3.text = Lab3D.languagesDic["tabLeft3"];
        biaoTop11.text = biaoTop21.text = biaoTop31.text = Lab3D.languagesDic["tabTop1"];
        biaoTop12.text = biaoTop22.text = biaoTop32.text = Lab3D.languagesDic["tabTop2"];

        #endregion
    }

    void Start()
    {
        Lab3D.currentSceneName = "phy_gao_029";

        Lab3D.currentSceneTitleName = "高中物理_动态三角形";
        Lab3D.currentSceneNotesName = "phy_gao_029_notes";
        Lab3D.titleNamePY = "gwl_dt_sjx";

        // The coroutine runs past its first yield only after 0.1 s, so the table cells are cleared
        // after the rest of Start has finished.
        StartCoroutine(ClearBiaoGe());

        ChangeLanguage();
        instance = this;
        // Starting view for the camera: eye at y 0.79, 1.27 units in front of the origin, looking
        // at a point 0.5 above it.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.79f, -1.27f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.5f, 0f);
        canvas = GameObject.Find("Canvas").transform;
        againButton = canvas.Find("chongAnNiu").GetComponent<Button>();
        // The desktop and VR canvases each hold a button named chongAnNiu, and both trigger the
        // same reload.
        againButton.onClick.AddListener(RestartScene);

        vrcanvas = GameObject.Find("vrcanvas").transform;
        vragainButton = vrcanvas.Find("chongAnNiu").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        StartStep1();
        // Set after StartStep1 so that the first SetDianHe call hides the group.
        doesShowDianHe = true;
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void RestartScene()
    {
        // Reloading the scene by name rebuilds every object, so step, the toggle and the table
        // start again from Start.
        SceneManager.LoadScene("phy_gao_029");
    }

    /// <summary>
    /// Empties every cell in the three rows, so any text placed in them during the first 0.1 s is
    /// lost.
    /// </summary>
    IEnumerator ClearBiaoGe()
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < check3.Length; i++)
        {
            check3[i].text = "";
        }
        for (int i = 0; i < check4.Length; i++)
        {
            check4[i].text = "";
        }
        for (int i = 0; i < check5.Length; i++)
        {
            check5[i].text = "";
        }
    }

    void Update()
    {
        // With IsChange set, hit-testing goes through WorldCanvasRaycast; otherwise it goes
        // through the standard GraphicRaycaster.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            // The per-image loop runs only while firstGraphic's enabled state disagrees with the
            // current mode. Once that raycaster is switched by the loop, later frames skip it.
            if (firstGraphic.enabled)
            {
                foreach (var item in images)
                {
                    item.GetComponent<GraphicRaycaster>().enabled = false;
                    item.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
            }
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            if (!firstGraphic.enabled)
            {
                foreach (var item in images)
                {
                    item.GetComponent<GraphicRaycaster>().enabled = true;
                    item.GetComponent<WorldCanvasRaycast>().enabled = false;
                }
            }
        }

        // Re-applied every frame while in VR: the table canvas becomes world-space at a fixed
        // spot, and its scale of 0.0035 makes a 1000-pixel-wide canvas about 3.5 units wide.
        if (CameraMain_S.IsVR)
        {
            canvasTB.gameObject.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            // The eye camera is looked up by path; if it is not found, worldCamera keeps its
            // previous value.
            if (GameObject.Find("CameraContainer(Clone)/Camera (eye)") != null)
            {
                canvasTB.gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find("CameraContainer(Clone)/Camera (eye)").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            foreach (var item in images)
            {
                // Moves each hit-test image onto the VR UI layer so it can be reached in VR.
                item.transform.gameObject.layer = LayerMask.NameToLayer("VR_Canvas_UI");
            }
            // Same raycaster choice as above, applied to the table canvas, and only while in VR.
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
    }

    /// <summary>
    /// Flips the group's visibility and gives the desktop and VR buttons the same new label so they
    /// stay in sync.
    /// </summary>
    public void SetDianHe()
    {
        if (doesShowDianHe)
        {
            doesShowDianHe = false;
            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["HideConnectedHole"];
            vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["HideConnectedHole"];
            for (int i = 0; i < dianHe.Length; i++)
            {
                dianHe[i].gameObject.SetActive(false);
            }
        }
        else
        {
            doesShowDianHe = true;
            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ShowConnectedHole"];
            vrShowButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ShowConnectedHole"];
            for (int i = 0; i < dianHe.Length; i++)
            {
                dianHe[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The value picks which row to test. It only advances from the step it belongs to, so repeat
    /// calls after advancing do nothing. Example: in step3, CheckStep(3) with check3[1] and
    /// check3[3] filled and check3[0] empty still calls StartStep4. Values other than 3, 4 or 5 are
    /// ignored.
    /// </summary>
    public void CheckStep(float value)
    {
        if (value == 3)
        {
            if (step == Step.step3)
            {
                // Cells 0 and 2 or cells 1 and 3 form a pair; filling either pair is enough.
                if (check3[0].text != "" && check3[2].text != "")
                {
                    StartStep4();
                }
                else if (check3[1].text != "" && check3[3].text != "")
                {
                    StartStep4();
                }
            }
        }
        else if (value == 4)
        {
            if (step == Step.step4)
            {
                if (check4[0].text != "" && check4[2].text != "")
                {
                    StartStep5();
                }
                else if (check4[1].text != "" && check4[3].text != "")
                {
                    StartStep5();
                }
            }
        }
        else if (value == 5)
        {
            if (step == Step.step5)
            {
                if (check5[0].text != "" && check5[2].text != "")
                {
                    StartStep6();
                }
                else if (check5[1].text != "" && check5[3].text != "")
                {
                    StartStep6();
                }
            }
        }
    }

    /// <summary>
    /// Each StartStepN shows that step's localized title and content through TiShiCtrl, then
    /// records the step.
    /// </summary>
    public void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step1Title"], Lab3D.languagesDic["step1Content"]);
        step = Step.step1;
    }

    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step2Title"], Lab3D.languagesDic["step2Content"]);
        step = Step.step2;
    }

    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step3Title"], Lab3D.languagesDic["step3Content"]);
        step = Step.step3;
    }

    public void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step4Title"], Lab3D.languagesDic["step4Content"]);
        step = Step.step4;
    }

    public void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step5Title"], Lab3D.languagesDic["step5Content"]);
        step = Step.step5;
    }

    public void StartStep6()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step6Title"], Lab3D.languagesDic["step6Content"]);
        step = Step.step6;
    }

    /// <summary>
    /// The static tip helpers can be called without a scene instance but need TiShiCtrl.instance to
    /// exist. The number passed with each message is 10, 4 or 3.
    /// </summary>
    public static void TiShiJieDianChangShu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiJieDianChangShu"], 10f);
    }

    public static void TiShiChongXinChongDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiChongXinChongDian"], 4f);
    }

    public static void TiShiDuanKaiLianJie()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiDuanKaiLianJie"], 3f);
    }

    public void OnApplicationQuit()
    {
    }
}
