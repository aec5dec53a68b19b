/*
 * Runs a scene in which two rigidbodies, ciTieLeft and ciTieRight, fall under gravity past the
 * tubes queKouGuan and biHeGuan. Every setting is shown on both a screen canvas and a VR canvas,
 * and each paired slider copies its value into its partner. Start caches the canvases, rigidbodies
 * and starting positions, wires the listeners and fills the Lab3D scene settings. Each frame,
 * Update then sets the global time scale from startSlider, holds both bodies at a floor height,
 * and switches the tags on yanShiQiBi and yanShiQiKai between "Line" and "Untagged" depending on
 * the bodies' heights. The start and reset buttons drive the fall by toggling gravity, and
 * OnDestroy puts the global time settings back.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_055 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so it stays null for any caller that runs before this
    /// object's Start.
    /// </summary>
    public static phy_gao_055 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    /// <summary>
    /// Cached once in Start; the fall is started and stopped by switching useGravity and zeroing
    /// velocity on these, never by making them kinematic.
    /// </summary>
    private Rigidbody leftRigid, rightRigid;
    public Transform ciTieLeft, ciTieRight, queKouGuan, biHeGuan;

    public Text startButtonText;
    public Text vrstartButtonText;

    public Text startSliderText;
    public Text vrstartSliderText;
    public Slider startSlider, vrstartSlider;
    public Slider transparentSlider,vrtransparentSlider;

    public Material materialTouMin;
    public Material materialBuTouMin;

    [HideInInspector] public bool isStart;

    public Transform yanShiQiBi, yanShiQiKai;
    /// <summary>
    /// Set by Update when either yanShiQi object is on layer 8 while Lab3D.mouseState is 1, and
    /// cleared once both objects have settled back on targetPosBi and targetPosKai.
    /// </summary>
    [HideInInspector] public bool isSelectLookMove;
    [HideInInspector] public float moveSpeed;
    /// <summary>
    /// Captured from the objects' positions in Start, so the reset button and Update's height test
    /// compare against wherever the scene placed them at load time.
    /// </summary>
    [HideInInspector] public Vector3 targetPosBi, targetPosKai, ciTieLeftResetPos, ciTieRightResetPos;
    [HideInInspector] public Quaternion targetRot;

    public Text restartText,vrrestartText;
    public Text resetBtnTx, vrresetBtnTx;
    public Text touMinSdTx, touNoSdTx,touYesSdTx,vrtouMinSdTx, vrtouNoSdTx,vrtouYesSdTx;
    public TextMesh biHeTx, NobiHeTx;

    /// <summary>
    /// Sets the initial captions only, so the drop-time labels carry no number until a slider first
    /// changes.
    /// </summary>
    public void ChangeLanguage()
    {
        vrstartSliderText.text = Lab3D.languagesDic["drop_time"];
        startSliderText.text = Lab3D.languagesDic["drop_time"];
        restartText.text = Lab3D.languagesDic["again"];
        vrrestartText.text = Lab3D.languagesDic["again"];
        startButtonText.text = Lab3D.languagesDic["initial"];
        vrstartButtonText.text = Lab3D.languagesDic["initial"];
        resetBtnTx.text = Lab3D.languagesDic["reset"];
        vrresetBtnTx.text = Lab3D.languagesDic["reset"];
        touMinSdTx.text = Lab3D.languagesDic["transparent"];
        touNoSdTx.text = Lab3D.languagesDic["transparentOff"];
        touYesSdTx.text = Lab3D.languagesDic["transparentType"];
        vrtouMinSdTx.text = Lab3D.languagesDic["transparent"];
        vrtouNoSdTx.text = Lab3D.languagesDic["transparentOff"];
        vrtouYesSdTx.text = Lab3D.languagesDic["transparentType"];
    }

    void Start()
    {
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("Button").GetComponent<Button>();
        vragainButton = vrcanvas.Find("Button").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        leftRigid = ciTieLeft.GetComponent<Rigidbody>();
        rightRigid = ciTieRight.GetComponent<Rigidbody>();
        // Calls into TiShiCtrl.instance, so that object must already be initialised when this
        // Start runs.
        BuZhouYi();

        ChangeLanguage();

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.85f, -1.12f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, 0);
        Lab3D.currentSceneNotesName = "pye1_text";
        Lab3D.currentSceneTitleName = "PH_stage_name";
        Lab3D.titleNamePY = "pye1_name";
        Lab3D.currentSceneName = "phy_gao_055";
        isStart = false;

        startSlider.onValueChanged.AddListener(StartSliderChange);
        vrstartSlider.onValueChanged.AddListener(VRStartSliderChange);
        transparentSlider.onValueChanged.AddListener(TransparentSliderChange);
        vrtransparentSlider.onValueChanged.AddListener(VRTransparentSliderChange);
        ciTieLeftResetPos = ciTieLeft.position;
        ciTieRightResetPos = ciTieRight.position;

        targetPosBi = yanShiQiBi.position;
        targetPosKai = yanShiQiKai.position;
        targetRot = Quaternion.identity;
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Writing the same value into the partner slider fires its listener once, which writes the
    /// value straight back; a Slider ignores a set that does not change its value, so the round
    /// trip stops there.
    /// </summary>
    private void VRStartSliderChange(float f)
    {
        vrstartSliderText.text = string.Format(Lab3D.languagesDic["drop_time"] + "：{0} s", f);
        startSlider.value = f;
        startSliderText.text = string.Format(Lab3D.languagesDic["drop_time"] + "：{0} s", f);
    }
    private void StartSliderChange(float f)
    {
        vrstartSliderText.text = string.Format(Lab3D.languagesDic["drop_time"] + "：{0} s", f);
        vrstartSlider.value = f;
        startSliderText.text = string.Format(Lab3D.languagesDic["drop_time"] + "：{0} s", f);
    }

    private void VRTransparentSliderChange(float f)
    {
        transparentSlider.value = f;

        // A value of exactly 0 swaps both tubes back to the opaque material and skips the colour
        // change.
        if (f == 0)
        {
            queKouGuan.GetComponent<MeshRenderer>().material = materialBuTouMin;
            biHeGuan.GetComponent<MeshRenderer>().material = materialBuTouMin;
            return;
        }

        queKouGuan.GetComponent<MeshRenderer>().material = materialTouMin;
        biHeGuan.GetComponent<MeshRenderer>().material = materialTouMin;
        // The alpha runs opposite to the slider, so f = 0.3 gives alpha 0.7. Both tubes use this
        // one material, so they always fade together.
        materialTouMin.color = new Color(materialTouMin.color.r, materialTouMin.color.g, materialTouMin.color.b, 1 - f);
    }
    private void TransparentSliderChange(float f)
    {
        vrtransparentSlider.value = f;
        
        if (f == 0)
        {
            queKouGuan.GetComponent<MeshRenderer>().material = materialBuTouMin;
            biHeGuan.GetComponent<MeshRenderer>().material = materialBuTouMin;
            return;
        }

        queKouGuan.GetComponent<MeshRenderer>().material = materialTouMin;
        biHeGuan.GetComponent<MeshRenderer>().material = materialTouMin;
        materialTouMin.color = new Color(materialTouMin.color.r, materialTouMin.color.g, materialTouMin.color.b, 1 - f);
    }

    void Update()
    {
        if (!CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        // Scales the whole simulation by the slider value: 0.5 halves the fall speed, and 0
        // freezes physics as well as the deltaTime-based lerp further down.
        Time.timeScale = startSlider.value;

        // Stops each body at y = 0.003 by pinning its height, switching off gravity and clearing
        // its velocity, so it rests there until gravity is switched back on.
        if (ciTieLeft.position.y < 0.003f)
        {
            ciTieLeft.position = new Vector3(ciTieLeft.position.x, 0.003f, ciTieLeft.position.z);
            leftRigid.useGravity = false;
            leftRigid.velocity = Vector3.zero;
        }
        if (ciTieRight.position.y < 0.003f)
        {
            ciTieRight.position = new Vector3(ciTieRight.position.x, 0.003f, ciTieRight.position.z);
            rightRigid.useGravity = false;
            rightRigid.velocity = Vector3.zero;
        }

        // When CameraMain_S.IsChange is false, the tags go back to "Line" and both objects snap to
        // their targets. The early return then skips the height tests and the drag handling below.
        if (!CameraMain_S.IsChange)
        {
            if (yanShiQiBi.tag == "Untagged")
            {
                yanShiQiBi.tag = "Line";
                yanShiQiKai.tag = "Line";
                yanShiQiBi.position = targetPosBi;
                yanShiQiBi.rotation = targetRot;
                yanShiQiKai.position = targetPosKai;
                yanShiQiKai.rotation = targetRot;
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            return;
        }

        // The tags are cleared while the bodies have not been started and the left one is still
        // within 0.001 of its reset height, or whenever the right one has fallen to y = 0.04 or
        // lower. The tag checks make UpdatePlayerAndPlayerControl run only on a change of state,
        // not on every frame.
        if ((!isStart && ciTieLeft.position.y >= ciTieLeftResetPos.y - 0.001f) || ciTieRight.position.y <= 0.04f)
        {
            if (yanShiQiBi.tag == "Line")
            {
                yanShiQiBi.tag = "Untagged";
                yanShiQiKai.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
        else if (yanShiQiBi.tag == "Untagged")
        {
            yanShiQiBi.tag = "Line";
            yanShiQiKai.tag = "Line";
            yanShiQiBi.position = targetPosBi;
            yanShiQiBi.rotation = targetRot;
            yanShiQiKai.position = targetPosKai;
            yanShiQiKai.rotation = targetRot;
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        // Skipped while mouseState is 1, so the return only begins after release. Each frame
        // closes the fraction moveSpeed * deltaTime of the remaining gap: with moveSpeed 5 at 50
        // frames per second, a tenth of the gap goes each frame, so the object approaches the
        // target without ever quite reaching it.
        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            yanShiQiBi.position = Vector3.Lerp(yanShiQiBi.position, targetPosBi, moveSpeed * Time.deltaTime);
            yanShiQiBi.rotation = Quaternion.Lerp(yanShiQiBi.rotation, targetRot, moveSpeed * Time.deltaTime);
            yanShiQiKai.position = Vector3.Lerp(yanShiQiKai.position, targetPosKai, moveSpeed * Time.deltaTime);
            yanShiQiKai.rotation = Quaternion.Lerp(yanShiQiKai.rotation, targetRot, moveSpeed * Time.deltaTime);

            Vector3 dis = yanShiQiBi.position - targetPosBi;
            // The snap and the flag reset happen only once both objects are within 0.001 of their
            // targets, because the lerp alone would never land on them exactly.
            if (dis.magnitude < 0.001f)
            {
                dis = yanShiQiKai.position - targetPosKai;
                if (dis.magnitude < 0.001f)
                {
                    yanShiQiBi.position = targetPosBi;
                    yanShiQiBi.rotation = targetRot;
                    yanShiQiKai.position = targetPosKai;
                    yanShiQiKai.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }
        }

        if ((yanShiQiBi.gameObject.layer == 8 || yanShiQiKai.gameObject.layer == 8)
            && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
    }

    public void OnClickStartButton()
    {
        // Pausing also clears both velocities, so the bodies hang where they are instead of
        // drifting on without gravity.
        isStart = !isStart;
        if (isStart)
        {
            startButtonText.text = Lab3D.languagesDic["pause"];
            vrstartButtonText.text = Lab3D.languagesDic["pause"];
            leftRigid.useGravity = true;
            rightRigid.useGravity = true;
        }
        else
        {
            startButtonText.text = Lab3D.languagesDic["initial"];
            vrstartButtonText.text = Lab3D.languagesDic["initial"];
            leftRigid.useGravity = false;
            rightRigid.useGravity = false;
            leftRigid.velocity = Vector3.zero;
            rightRigid.velocity = Vector3.zero;
        }
    }

    public void OnClickResetButton()
    {
        isStart = false;
        startButtonText.text = Lab3D.languagesDic["initial"];
        vrstartButtonText.text = Lab3D.languagesDic["initial"];
        // Moves the bodies back to the positions recorded in Start and leaves them still and
        // without gravity until start is pressed again.
        ciTieLeft.position = ciTieLeftResetPos;
        ciTieRight.position = ciTieRightResetPos;
        leftRigid.useGravity = false;
        rightRigid.useGravity = false;
        leftRigid.velocity = Vector3.zero;
        rightRigid.velocity = Vector3.zero;
    }

    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["control1"], Lab3D.languagesDic["control2"]);
    }

    private void RestartScene()
    {
        // Reloading by name destroys this object, so OnDestroy runs and resets the time settings
        // before the new copy's Start.
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_gao_055");
    }

    public void OnDestroy()
    {
        // Time.timeScale is global and would otherwise carry the slider's value into whatever
        // scene loads next; 0.02 is Unity's default fixed step.
        Time.fixedDeltaTime = 0.02f;
        Time.timeScale = 1;
    }

    public void OnApplicationQuit()
    {
    }
}
