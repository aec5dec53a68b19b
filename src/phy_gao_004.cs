/*
 * Runs one scene: it sets the labels in the current language, links the desktop canvas and the VR
 * canvas so that each pair of sliders stays in step, and sets the Lab3D camera and scene values
 * before showing the first tips. Each frame, Update looks at CameraMain_S.IsChange and at the
 * start and inversion state held by StartStopButton and InversionButton. In that state it shows
 * the canMoveNDG1/2 objects, posed from the scene objects, and hides the n1/n2 meshes. Otherwise
 * it hides those objects and shows the meshes again. Both restart buttons reload the scene, and
 * OnDestroy resets Unity's time settings.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_gao_004 : MonoBehaviour
{
    /// <summary>
    /// Fills every desktop and VR label from Lab3D.languagesDic, giving a desktop label and its VR
    /// twin the same key. Start calls it before looking anything up, so it may only use fields set
    /// in the Inspector.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        playSpeed.text = Lab3D.languagesDic["bofangsudu"];
        startButtonText.text = Lab3D.languagesDic["kaishishiyan"];
        inversionText.text = Lab3D.languagesDic["buerzhisi"];
        againButtonText.text = Lab3D.languagesDic["chongxinshiyan"];
        zhengKongText.text = Lab3D.languagesDic["zhengkongkongqi"];
        zhengKongText2.text = Lab3D.languagesDic["zhengkongkongqi"];
        atmText.text = Lab3D.languagesDic["baozidaqida"];
        atmText2.text = Lab3D.languagesDic["baozidaqi"];
        vrplaySpeed.text = Lab3D.languagesDic["bofangsudu"];
        vrStartButtonText.text = Lab3D.languagesDic["kaishishiyan"];
        vrInversionText.text = Lab3D.languagesDic["buerzhisi"];
        vrAgainButtonText.text = Lab3D.languagesDic["chongxinshiyan"];
        vrZhengKongText.text = Lab3D.languagesDic["zhengkongkongqi"];
        vrZhengKongText2.text = Lab3D.languagesDic["zhengkongkongqi"];
        vrAtmText.text = Lab3D.languagesDic["baozidaqida"];
        vrAtmText2.text = Lab3D.languagesDic["baozidaqi"];
        glassText.text = Lab3D.languagesDic["boli"];
        ironText.text = Lab3D.languagesDic["tie"];
        woodText.text = Lab3D.languagesDic["mu"];
        featherText.text = Lab3D.languagesDic["yumao"];
        // The four 3D TextMesh labels are set to size 50 whatever the language.
        glassText.fontSize = 50;
        ironText.fontSize = 50;
        woodText.fontSize = 50;
        featherText.fontSize = 50;
    }

    /// <summary>
    /// Start sets this to the most recently started instance, and nothing here clears it.
    /// </summary>
    public static phy_gao_004 instance;
    /// <summary>
    /// Start finds these buttons under each canvas as the child named p2.
    /// </summary>
    private Button againButton;
    private Button vragainButton;
    /// <summary>
    /// These are public, but Start replaces them with the sliders it finds under the two canvases.
    /// </summary>
    public Slider airCoeSlider1;
    public Slider airCoeSlider2;
    public Slider playSpeedSlider;
    public Slider vrairCoeSlider1;
    public Slider vrairCoeSlider2;
    public Slider vrplaySpeedSlider;
    public Text airCoeText1;
    public Text airCoeText2;
    public Text playSpeed;
    public Text vrairCoeText1;
    public Text vrairCoeText2;
    public Text vrplaySpeed;
    private Transform canvas;
    private Transform vrcanvas;
    public Transform camera;
    public Transform TiShi;
    public Transform buZhouTraVR;
    private Transform vrCamera;
    public Image logo;
    /// <summary>
    /// Each of these needs four children in this order: feather, iron, glass, wood. Update copies
    /// poses onto them by index.
    /// </summary>
    public Transform canMoveNDG1;
    public Transform canMoveNDG2;
    public Transform webGlDesk;
    public Text startButtonText;
    public Text vrStartButtonText;
    public Text inversionText;
    public Text vrInversionText;
    public Text againButtonText;
    public Text vrAgainButtonText;
    public Text zhengKongText;
    public Text zhengKongText2;
    public Text vrZhengKongText;
    public Text vrZhengKongText2;
    public Text atmText;
    public Text vrAtmText;
    public Text atmText2;
    public Text vrAtmText2;
    public TextMesh glassText;
    public TextMesh ironText;
    public TextMesh woodText;
    public TextMesh featherText;
    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        ChangeLanguage();
        instance = this;
        // The scene must contain objects named canvas and VRWatchCanvas. Each needs children p2,
        // AirCoe and AirCoe2, plus Speed on the desktop canvas and vrSpeed on the VR canvas.
        canvas = GameObject.Find("canvas").transform;
        vrcanvas = GameObject.Find("VRWatchCanvas").transform;
        againButton = canvas.Find("p2").GetComponent<Button>();
        // Both buttons share RestartScene, so either one reloads the whole scene.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("p2").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        airCoeSlider1 = canvas.Find("AirCoe").GetComponent<Slider>();
        // The desktop and VR sliders of each pair share one handler, and that handler copies the
        // value to both. Unity's Slider skips its callback when a value does not change, so the
        // copy-back stops after one round.
        airCoeSlider1.onValueChanged.AddListener(DontMove1);
        vrairCoeSlider1 = vrcanvas.Find("AirCoe").GetComponent<Slider>();
        vrairCoeSlider1.onValueChanged.AddListener(DontMove1);
        airCoeSlider2 = canvas.Find("AirCoe2").GetComponent<Slider>();
        airCoeSlider2.onValueChanged.AddListener(DontMove2);
        vrairCoeSlider2 = vrcanvas.Find("AirCoe2").GetComponent<Slider>();
        vrairCoeSlider2.onValueChanged.AddListener(DontMove2);
        playSpeedSlider = canvas.Find("Speed").GetComponent<Slider>();
        playSpeedSlider.onValueChanged.AddListener(DontMove);
        vrplaySpeedSlider = vrcanvas.Find("vrSpeed").GetComponent<Slider>();
        vrplaySpeedSlider.onValueChanged.AddListener(DontMove);

        // These three labScene vectors are set before iniTCamrea is called with index 1.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.07f, 0.63f, -1.6f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.07f, 0.35f, 0f);
        Lab3D.labScene.maxCameraPosition1 = new Vector3(3f, 2f, 4f);
        Lab3D.titleNamePY = "phy_gao_004";
        Lab3D.labScene.iniTCamrea(GameObject.Find("LabCamera_General_Standard").GetComponent<Camera>(), 1);
        // This name matches the one RestartScene loads.
        Lab3D.currentSceneName = "phy_gao_004";
        Lab3D.currentSceneTitleName = "托里拆利实验";
        Lab3D.currentSceneNotesName = "托里拆利补种是一项科学史上的著名实验，也是对“真空确实存在”的首个实验验证。";

        BuZhouYi();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    void DontMove2(float x)
    {
        // Copies x to both sliders and shows x*2*101.325 as "Pa" text. For example, x = 0.5 gives
        // 101.325Pa, printed in the float's default format.
        vrairCoeSlider2.value = x;
        airCoeSlider2.value = x;
        airCoeText2.text = string.Format("{0}Pa", x*2f*101.325f);
        vrairCoeText2.text = string.Format("{0}Pa", x*2f*101.325f);
        Lab3D.isMouseCtrlButton = true;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    void DontMove1(float x)
    {
        vrairCoeSlider1.value = x;
        airCoeSlider1.value = x;
        // Uses the same scale as DontMove2 but without the factor of 2. For example, x = 0.5 gives
        // 50.6625Pa.
        airCoeText1.text = string.Format("{0}Pa", x*101.325f);
        vrairCoeText1.text = string.Format("{0}Pa", x*101.325f);
        Lab3D.isMouseCtrlButton = true;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    void DontMove(float x)
    {
        // Every slider handler raises Lab3D.isMouseCtrlButton before or after updating its
        // sliders.
        Lab3D.isMouseCtrlButton = true;
        vrplaySpeedSlider.value = x;
        playSpeedSlider.value = x;
        // The shown factor is 0.2 + 0.8*x, so x = 0 shows 0.2, x = 0.5 shows 0.6 and x = 1 shows
        // 1. The localized word and the suffix come before the number as part of the format
        // string.
        playSpeed.text = string.Format(Lab3D.languagesDic["beishu"] +"倍",  0.2f + 0.8f * x);
        vrplaySpeed.text = string.Format(Lab3D.languagesDic["beishu"] +"倍",  0.2f + 0.8f * x);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // If a MouseTray object exists, its Image stops taking raycasts, so the UI raycaster no
        // longer gives it clicks. The check runs on every frame.
        if (GameObject.Find("MouseTray") != null)
        {
            if (GameObject.Find("MouseTray").GetComponent<Image>().raycastTarget)
            {
                GameObject.Find("MouseTray").GetComponent<Image>().raycastTarget = false;
            }
        }

        // The state holds only while the camera flag is set and the experiment is neither started
        // nor inverted. Every other case falls to the else branch below.
        if (CameraMain_S.IsChange && !StartStopButton.instance.isStart && !InversionButton.instance.isInversion)
        {
            // canMoveNDG1 being inactive works as an "already posed" flag. The poses are copied
            // once when the state is entered with mouseState 0, not on every frame.
            if (Lab3D.mouseState == 0 && !canMoveNDG1.gameObject.activeSelf)
            {
                canMoveNDG1.position = InversionButton.instance.n1.position;
                canMoveNDG1.rotation = InversionButton.instance.n1.rotation;
                canMoveNDG1.GetChild(0).position = InversionButton.instance.feather1.position;
                canMoveNDG1.GetChild(0).rotation = InversionButton.instance.feather1.rotation;
                // Children 1 to 3 take their poses from the IronCtrl, GlassCtrl and WoodCtrl
                // singletons. The second group uses the "2" versions of those classes.
                canMoveNDG1.GetChild(1).position = IronCtrl.instance.transform.position;
                canMoveNDG1.GetChild(1).rotation = IronCtrl.instance.transform.rotation;
                canMoveNDG1.GetChild(2).position = GlassCtrl.instance.transform.position;
                canMoveNDG1.GetChild(2).rotation = GlassCtrl.instance.transform.rotation;
                canMoveNDG1.GetChild(3).position = WoodCtrl.instance.transform.position;
                canMoveNDG1.GetChild(3).rotation = WoodCtrl.instance.transform.rotation;

                canMoveNDG2.position = InversionButton.instance.n2.position;
                canMoveNDG2.rotation = InversionButton.instance.n2.rotation;
                canMoveNDG2.GetChild(0).position = InversionButton.instance.feather2.position;
                canMoveNDG2.GetChild(0).rotation = InversionButton.instance.feather2.rotation;
                canMoveNDG2.GetChild(1).position = IronCtrl2.instance.transform.position;
                canMoveNDG2.GetChild(1).rotation = IronCtrl2.instance.transform.rotation;
                canMoveNDG2.GetChild(2).position = GlassCtrl2.instance.transform.position;
                canMoveNDG2.GetChild(2).rotation = GlassCtrl2.instance.transform.rotation;
                canMoveNDG2.GetChild(3).position = WoodCtrl2.instance.transform.position;
                canMoveNDG2.GetChild(3).rotation = WoodCtrl2.instance.transform.rotation;

                // The two groups are switched on together, and only after they are posed, so they
                // never show at stale positions. Lab3D.UpdatePlayerAndPlayerControl runs after
                // both are active.
                canMoveNDG1.gameObject.SetActive(true);
                canMoveNDG2.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // Runs every frame in this state. Child 4 is switched off, and child 5 and its first
            // child have their renderers disabled. Child 5 must therefore have a MeshRenderer and
            // at least one child. Every other child that has a MeshRenderer is disabled too.
            for (int n1ChildIndex = 0; n1ChildIndex < InversionButton.instance.n1.childCount; n1ChildIndex++)
            {
                if (n1ChildIndex == 4)
                {
                    InversionButton.instance.n1.GetChild(n1ChildIndex).gameObject.SetActive(false);
                }
                if (n1ChildIndex == 5)
                {
                    InversionButton.instance.n1.GetChild(n1ChildIndex).GetComponent<MeshRenderer>().enabled = false;
                    InversionButton.instance.n1.GetChild(n1ChildIndex).GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                }
                if (InversionButton.instance.n1.GetChild(n1ChildIndex).GetComponent<MeshRenderer>() != null)
                {
                    InversionButton.instance.n1.GetChild(n1ChildIndex).GetComponent<MeshRenderer>().enabled = false;
                }
            }

            // feather1 and feather2 are hidden outside the child loops.
            InversionButton.instance.feather1.GetComponent<MeshRenderer>().enabled = false;

            for (int n2ChildIndex = 0; n2ChildIndex < InversionButton.instance.n2.childCount; n2ChildIndex++)
            {
                if (n2ChildIndex == 4)
                {
                    InversionButton.instance.n2.GetChild(n2ChildIndex).gameObject.SetActive(false);
                }
                if (n2ChildIndex == 5)
                {
                    InversionButton.instance.n2.GetChild(n2ChildIndex).GetComponent<MeshRenderer>().enabled = false;
                    InversionButton.instance.n2.GetChild(n2ChildIndex).GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                }
                if (InversionButton.instance.n2.GetChild(n2ChildIndex).GetComponent<MeshRenderer>() != null)
                {
                    InversionButton.instance.n2.GetChild(n2ChildIndex).GetComponent<MeshRenderer>().enabled = false;
                }
            }

            InversionButton.instance.feather2.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            // Only canMoveNDG1 is checked, because the two groups are always switched on and off
            // together.
            if (canMoveNDG1.gameObject.activeSelf)
            {
                canMoveNDG1.gameObject.SetActive(false);
                canMoveNDG2.gameObject.SetActive(false);
            }

            // Undoes the hiding loops above, index by index, and repeats this on every frame
            // outside the state.
            for (int n1ChildIndex = 0; n1ChildIndex < InversionButton.instance.n1.childCount; n1ChildIndex++)
            {
                if (n1ChildIndex == 4)
                {
                    InversionButton.instance.n1.GetChild(n1ChildIndex).gameObject.SetActive(true);
                }
                if (n1ChildIndex == 5)
                {
                    InversionButton.instance.n1.GetChild(n1ChildIndex).GetComponent<MeshRenderer>().enabled = true;
                    InversionButton.instance.n1.GetChild(n1ChildIndex).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                }
                if (InversionButton.instance.n1.GetChild(n1ChildIndex).GetComponent<MeshRenderer>() != null)
                {
                    InversionButton.instance.n1.GetChild(n1ChildIndex).GetComponent<MeshRenderer>().enabled = true;
                }
            }

            InversionButton.instance.feather1.GetComponent<MeshRenderer>().enabled = true;

            for (int n2ChildIndex = 0; n2ChildIndex < InversionButton.instance.n2.childCount; n2ChildIndex++)
            {
                if (n2ChildIndex == 4)
                {
                    InversionButton.instance.n2.GetChild(n2ChildIndex).gameObject.SetActive(true);
                }
                if (n2ChildIndex == 5)
                {
                    InversionButton.instance.n2.GetChild(n2ChildIndex).GetComponent<MeshRenderer>().enabled = true;
                    InversionButton.instance.n2.GetChild(n2ChildIndex).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                }
                if (InversionButton.instance.n2.GetChild(n2ChildIndex).GetComponent<MeshRenderer>() != null)
                {
                    InversionButton.instance.n2.GetChild(n2ChildIndex).GetComponent<MeshRenderer>().enabled = true;
                }
            }

            InversionButton.instance.feather2.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void BuZhouYi()
    {
        // Shows the first tips, using keys tips1 and tips2, through the TiShiCtrl singleton.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["tips1"], Lab3D.languagesDic["tips2"]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)] 
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_004");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public  void OnDestroy()
    {
        // Restores fixedDeltaTime to 0.02 s and timeScale to 1 when this object is destroyed, for
        // example during RestartScene's reload. The next scene then starts from these values.
        Time.fixedDeltaTime = 0.02f;
        Time.timeScale = 1f;
    }
}
