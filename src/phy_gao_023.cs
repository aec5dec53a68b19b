/*
 * Runs a Unity scene that has a desktop UI canvas and a VR canvas side by side. On Start it
 * publishes itself through a static instance and finds the restart button on each canvas by name.
 * It then fills the paired desktop and VR texts from the shared language table and wires both
 * restart buttons to reload the scene. Start also writes the scene identifiers and the initial
 * camera placement into the shared Lab3D state. The public fields are serialized by Unity, and the
 * methods here do not read them.
 */
using Valve.VR;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public partial class phy_gao_023 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null until this component's Start has run; after a reload it
    /// refers to the new scene's component.
    /// </summary>
    public static phy_gao_023 instance;
    /// <summary>
    /// Found in Start under the desktop canvas; both restart buttons call the same RestartScene
    /// handler.
    /// </summary>
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    public GameObject qudianqi;
    public GameObject qidianji;
    public GameObject showButton;
    public GameObject vr_showButton;
    public GameObject jieduanQudianqi;
    public GameObject qudianqiZheng;
    public GameObject jieduanyiQ;
    public GameObject jieduanerQ;
    public GameObject jieduansanQ;
    public GameObject jieduansiQ;
    public GameObject jieduanwuQ;
    public GameObject qudianqiFu;
    public GameObject jieduanyiFuQ;
    public GameObject jieduanerFuQ;
    public GameObject jieduansanFuQ;
    public GameObject jieduansiFuQ;
    public GameObject jieduanwuFuQ;
    /// <summary>
    /// Private and not serialized, so it is 0 each time the scene loads.
    /// </summary>
    private float current_dianliangQ;
    public GameObject jieduanQidianjiRight;
    public GameObject jieduanQidianjiLeft;
    public GameObject qidianjiZheng;
    public GameObject qidianjiFu;
    public GameObject zhengfuhao;
    public GameObject leftJD;
    public GameObject leftZhengJD;
    public GameObject leftjieduanyiZhengJD;
    public GameObject leftjieduanerZhengJD;
    public GameObject leftjieduansanZhengJD;
    public GameObject leftjieduansiZhengJD;
    public GameObject leftjieduanwuZhengJD;
    public GameObject leftFuJD;
    public GameObject leftjieduanyiFuJD;
    public GameObject leftjieduanerFuJD;
    public GameObject leftjieduansanFuJD;
    public GameObject leftjieduansiFuJD;
    public GameObject leftjieduanwuFuJD;
    public GameObject leftDD;
    public GameObject leftZhengDD;
    public GameObject leftjieduanyiZhengDD;
    public GameObject leftjieduanerZhengDD;
    public GameObject leftjieduansanZhengDD;
    public GameObject leftjieduansiZhengDD;
    public GameObject leftjieduanwuZhengDD;
    public GameObject leftFuDD;
    public GameObject leftjieduanyiFuDD;
    public GameObject leftjieduanerFuDD;
    public GameObject leftjieduansanFuDD;
    public GameObject leftjieduansiFuDD;
    public GameObject leftjieduanwuFuDD;
    /// <summary>
    /// The gold fields repeat one naming pattern for Left/Right and 01/02: a base object, then a
    /// Zheng object followed by five jieduan objects, then a Fu object followed by five jieduan
    /// objects.
    /// </summary>
    public GameObject goldLeft01;
    public GameObject goldLeftZheng01;
    public GameObject goldjieduanyiLeftZheng01;
    public GameObject goldjieduanerLeftZheng01;
    public GameObject goldjieduansanLeftZheng01;
    public GameObject goldjieduansiLeftZheng01;
    public GameObject goldjieduanwuLeftZheng01;
    public GameObject goldLeftFu01;
    public GameObject goldjieduanyiLeftFu01;
    public GameObject goldjieduanerLeftFu01;
    public GameObject goldjieduansanLeftFu01;
    public GameObject goldjieduansiLeftFu01;
    public GameObject goldjieduanwuLeftFu01;
    public GameObject goldLeft02;
    public GameObject goldLeftZheng02;
    public GameObject goldjieduanyiLeftZheng02;
    public GameObject goldjieduanerLeftZheng02;
    public GameObject goldjieduansanLeftZheng02;
    public GameObject goldjieduansiLeftZheng02;
    public GameObject goldjieduanwuLeftZheng02;
    public GameObject goldLeftFu02;
    public GameObject goldjieduanyiLeftFu02;
    public GameObject goldjieduanerLeftFu02;
    public GameObject goldjieduansanLeftFu02;
    public GameObject goldjieduansiLeftFu02;
    public GameObject goldjieduanwuLeftFu02;
    public GameObject goldRight01;
    public GameObject goldRightZheng01;
    public GameObject goldjieduanyiRightZheng01;
    public GameObject goldjieduanerRightZheng01;
    public GameObject goldjieduansanRightZheng01;
    public GameObject goldjieduansiRightZheng01;
    public GameObject goldjieduanwuRightZheng01;
    public GameObject goldRightFu01;
    public GameObject goldjieduanyiRightFu01;
    public GameObject goldjieduanerRightFu01;
    public GameObject goldjieduansanRightFu01;
    public GameObject goldjieduansiRightFu01;
    public GameObject goldjieduanwuRightFu01;
    public GameObject goldRight02;
    public GameObject goldRightZheng02;
    public GameObject goldjieduanyiRightZheng02;
    public GameObject goldjieduanerRightZheng02;
    public GameObject goldjieduansanRightZheng02;
    public GameObject goldjieduansiRightZheng02;
    public GameObject goldjieduanwuRightZheng02;
    public GameObject goldRightFu02;
    public GameObject goldjieduanyiRightFu02;
    public GameObject goldjieduanerRightFu02;
    public GameObject goldjieduansanRightFu02;
    public GameObject goldjieduansiRightFu02;
    public GameObject goldjieduanwuRightFu02;
    public GameObject rightJD;
    public GameObject rightZhengJD;
    public GameObject rightjieduanyiZhengJD;
    public GameObject rightjieduanerZhengJD;
    public GameObject rightjieduansanZhengJD;
    public GameObject rightjieduansiZhengJD;
    public GameObject rightjieduanwuZhengJD;
    public GameObject rightFuJD;
    public GameObject rightjieduanyiFuJD;
    public GameObject rightjieduanerFuJD;
    public GameObject rightjieduansanFuJD;
    public GameObject rightjieduansiFuJD;
    public GameObject rightjieduanwuFuJD;
    public GameObject rightDD;
    public GameObject rightZhengDD;
    public GameObject rightjieduanyiZhengDD;
    public GameObject rightjieduanerZhengDD;
    public GameObject rightjieduansanZhengDD;
    public GameObject rightjieduansiZhengDD;
    public GameObject rightjieduanwuZhengDD;
    public GameObject rightFuDD;
    public GameObject rightjieduanyiFuDD;
    public GameObject rightjieduanerFuDD;
    public GameObject rightjieduansanFuDD;
    public GameObject rightjieduansiFuDD;
    public GameObject rightjieduanwuFuDD;
    public GameObject leftDL;
    public GameObject rightDL;
    /// <summary>
    /// Desktop and VR sliders are declared as a pair, like the texts below.
    /// </summary>
    public Slider m_slider;
    public Slider vr_slider;
    /// <summary>
    /// Starts false on every load because RestartScene reloads the scene instead of resetting
    /// fields.
    /// </summary>
    private bool isShow = false;
    /// <summary>
    /// Starts at 0 on every load for the same reason.
    /// </summary>
    private int buzhouNum = 0;
    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSdTx;
    public Text vrkaiGuanSdTx;
    public TextMesh dianChaTx, qiDianJiTx, quDianQiTx;
    /// <summary>
    /// Looks up each label by key in Lab3D.languagesDic and writes the same string to the desktop
    /// copy and the VR copy, so both interfaces show matching text.
    /// </summary>
    public void ChangeLanguage() {
        restartText.text = Lab3D.languagesDic["restart"];
        vrrestartText.text = Lab3D.languagesDic["restart"];
        kaiGuanSdTx.text = Lab3D.languagesDic["change"];
        vrkaiGuanSdTx.text = Lab3D.languagesDic["change"];
        // The label comes from the button's first child. That child must carry a Text component;
        // otherwise GetComponent returns null and the assignment throws.
        showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["Explore the source of electric field"];
        vr_showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["Explore the source of electric field"];
    }
    void Start()
    {
        instance = this;
        // GameObject.Find returns only active objects, so both canvases must exist and be active
        // when Start runs, or reading .transform throws.
        canvas = GameObject.Find("canvasUGUI").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        // Transform.Find matches by name below the canvas, so both canvases need a child named
        // exactly BTN_restart.
        againButton = canvas.Find("BTN_restart").GetComponent<Button>();
        vragainButton = vrcanvas.Find("BTN_restart").GetComponent<Button>();
        // Runs after the buttons are found and before the Lab3D fields below are set; it depends
        // only on the language table and the text fields.
        ChangeLanguage();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        //相关变量初始化。
        Lab3D.titleNamePY = "PrivateToCRXM";
        // Same scene name that RestartScene loads.
        Lab3D.currentSceneName = "phy_gao_023";
        Lab3D.currentSceneTitleName = "31.9_Analyse_Electric_6: The electric and electric potential characteristics of the point charge";
        Lab3D.currentSceneNotesName = "electrostatic/physics/Electric_Things/Electric_Source";

        //视角的复位
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.35f, -1f);
        // The camera starts 1 unit back along z from the look-at point and 0.1 above it (0.35
        // against 0.25), so it looks slightly downward toward the origin.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.25f, 0);
    }
    /// <summary>
    /// Loading the scene again recreates its objects, which resets every field of this component.
    /// Start then runs again, finding the new buttons and registering the listeners on them.
    /// </summary>
    private void RestartScene() {
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_gao_023");
    }
}
