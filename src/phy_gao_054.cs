/*
 * Drives one lab scene. Start caches the pose of yanShiQi, wires both return buttons to reload the
 * scene, registers scene names and camera defaults with Lab3D, and shows step one. Two sliders
 * share one on/off state through ChangeDianYuan, which copies the value to both sliders and sets
 * doesTongDian. Every frame, Update lets CheckState spin ciTie and ease the angular velocity of
 * rotate's Rigidbody toward maxSpeed or zero. Then, depending on CameraMain_S.IsChange, it swaps
 * yanShiQi's tag and either eases it back to its cached pose or snaps it there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_054 : MonoBehaviour
{
    public static phy_gao_054 instance;
    private Button againButton;
    private Button vragainButton;
    public Transform tuVRNoClickButtom, tuVRNoClickTop, biaoVRNoClickButtom, biaoVRNoClickTop;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    public Step step;
    public Slider dianYuan, dianYuanVR;
    private bool isChangingUI = false;
    public Transform ciTie, rotate;
    private bool doesTongDian = false;
    public float maxSpeed;
    private float tarSpeed;
    private Rigidbody rb;
    public Transform yanShiQi;
    public bool isSelectLookMove = false;
    public float moveSpeed;
    public Vector3 targetPos;
    public Quaternion targetRot;
    public Text restartText, vrrestartText, kaiGuanSliderText, vrkaiGuanSliderText;
    /// <summary>
    /// Both label pairs read the same two keys, so the normal and VR copies always show identical
    /// text.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["vr模式开关按3"];
        vrrestartText.text = Lab3D.languagesDic["vr模式开关按3"];
        kaiGuanSliderText.text = Lab3D.languagesDic["vr模式开关按4"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["vr模式开关按4"];
    }
    void Start()
    {
        ChangeLanguage();
        // The pose captured here, before any user input, is the home pose that Update later eases
        // or snaps yanShiQi back to.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        // Both canvases are found by name, and each must contain a child named btn_return or the
        // following lookups throw.
        canvas = GameObject.Find("WorldCanvas").transform;
        vrcanvas = GameObject.Find("canvas").transform;
        againButton = canvas.Find("btn_return").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("btn_return").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.749f, -1.448f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0);
        Lab3D.currentSceneName = "phy_gao_054";
        Lab3D.currentSceneTitleName = "gao_sceneTitle_phy_gao_054";
        Lab3D.currentSceneNotesName = "gao_sceneNotesTitle_phy_gao_054";
        Lab3D.titleNamePY = "tellara-闭合电路欧姆定律";
        StartStep1();
        rb = rotate.GetComponent<Rigidbody>();
        doesTongDian = false;
        tarSpeed = 0;
        // The flag is raised while both sliders are zeroed so SetDianYuan and SetDianYuanVR ignore
        // this reset and the rotation starts from rest.
        isChangingUI = true;
        dianYuan.value = 0;
        dianYuanVR.value = 0;
        isChangingUI = false;
    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    private void Update()
    {
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        CheckState();
        if (CameraMain_S.IsChange)
        {
            // The tag is swapped only on the frame IsChange flips, so
            // Lab3D.UpdatePlayerAndPlayerControl runs once per change rather than every frame.
            if (yanShiQi.tag == "SelectableRotate")
            {
                yanShiQi.tag = "RotatePoint";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            if (isSelectLookMove)
            {
                // While mouseState is 1 the object stays where the user holds it. Otherwise it
                // closes moveSpeed * deltaTime of the remaining gap each frame, and it is snapped
                // once within 0.001 units because Lerp never lands exactly on the target.
                if (Lab3D.mouseState != 1)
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
            }
            // Layer 8 together with mouseState 1 sets isSelectLookMove, which arms the ease-back
            // for the frames after mouseState leaves 1.
            if (yanShiQi.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    isSelectLookMove = true;
                    return;
                }
            }
        }
        else
        {
            if (yanShiQi.tag == "RotatePoint")
            {
                yanShiQi.tag = "SelectableRotate";
                Lab3D.UpdatePlayerAndPlayerControl();
                // When IsChange turns false, the pose is reset at once instead of eased.
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
    }
    private void CheckState()
    {
        // ciTie turns 1800 degrees per second about its local z axis while doesTongDian is set.
        if (doesTongDian)
        {
            tarSpeed = maxSpeed;
            Vector3 rot = ciTie.localEulerAngles;
            rot.z += 1800 * Time.deltaTime;
            ciTie.localEulerAngles = rot;
        }
        else
        {
            tarSpeed = 0;
        }
        // Angular velocity is read and written in radians but blended in degrees. The blend closes
        // 1% of the gap each frame rather than per second: from rest with maxSpeed 360, the first
        // frame gives 3.6 degrees per second. Only the y component is kept, so any x or z spin is
        // cleared.
        float speed = rb.angularVelocity.y * Mathf.Rad2Deg;
        speed = Mathf.Lerp(speed, tarSpeed, 0.01f);
        rb.angularVelocity = new Vector3(0, speed * Mathf.Deg2Rad, 0);
    }
    public void SetDianYuan()
    {
        if (!isChangingUI)
        {
            ChangeDianYuan((int)dianYuan.value);
        }
    }
    public void SetDianYuanVR()
    {
        if (!isChangingUI)
        {
            ChangeDianYuan((int)dianYuanVR.value);
        }
    }
    private void ChangeDianYuan(int value)
    {
        // Writing both sliders keeps them in step, and with isChangingUI set, SetDianYuan and
        // SetDianYuanVR return at once during these writes. Only 1 and 0 change doesTongDian; any
        // other value leaves it as it was.
        isChangingUI = true;
        dianYuan.value = value;
        dianYuanVR.value = value;
        isChangingUI = false;
        if (value == 1)
        {
            doesTongDian = true;
        }
        else
        {
            if (value == 0)
            {
                doesTongDian = false;
            }
        }
    }
    public void StartStep1()
    {
        // Each step method shows its localized heading and message through TiShiCtrl and records
        // the step, and nothing here enforces the order of steps.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["gao_scenestep_phy_gao_054_1"], Lab3D.languagesDic["gao_scenestepmess_phy_gao_054_1"]);
        step = Step.step1;
    }
    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["gao_scenestep_phy_gao_054_2"], Lab3D.languagesDic["gao_scenestepmess_phy_gao_054_2"]);
        step = Step.step2;
    }
    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["gao_scenestep_phy_gao_054_3"], Lab3D.languagesDic["gao_scenestepmess_phy_gao_054_3"]);
        step = Step.step3;
    }
    public enum Step
    {
        step1,
        step2,
        step3
    }
    private void RestartScene()
    {
        // Reloading by name restarts the scene, so Start runs again and rebuilds all state from
        // scratch.
        SceneManager.LoadScene("phy_gao_054");
    }
    public void OnApplicationQuit()
    {
    }
}
