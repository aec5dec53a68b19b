/*
 * Runs one lab scene frame by frame. While isMove is set, yaobai swings at an angle set by the
 * slider, yezhu's z scale shrinks, and a point object is spawned each frame. While isRun is set,
 * shou and muban move along x, and buzhouNum steps forward to pick which instruction message is
 * shown. The screen and VR sliders are kept equal by OnChangeValue. OnMoveButton starts the run,
 * and OnClearButton resets the state these parts share: the sliders, isMove, isRun, t, scaleYe and
 * the spawned points. The last part of Update tags yanShiQi and eases it back to the pose stored
 * in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_077 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static phy_gao_077 instance;

    private Button againButton,vragainButton;
    Transform canvas, vrcanvas;
    Transform cameraMain;
    public Slider slider,vrSlider;
    public GameObject yaobai;
    public GameObject yezhu;
    public Transform creatPosition;
    public GameObject muban;
    public GameObject shou;

    public GameObject point;
    public GameObject points;

    public bool isMove = false;

    /// <summary>
    /// The z scale given to yezhu starts at 5 and falls by scalSpeed (0.2) per second while isMove
    /// is set, so it reaches zero after about 25 seconds and yezhu is then hidden.
    /// </summary>
    private float scaleYe;
    private float scalSpeed;
    private float rotate;
    private float A = 0;
    /// <summary>
    /// Counts seconds only while isMove is set. OnClearButton zeroes it, so a new swing starts from
    /// the peak angle.
    /// </summary>
    private float t = 0;
    private float x = 0;
    private float speed;


    private bool isRun;
    public List<GameObject> pointsCount;

    /// <summary>
    /// Step index from 0 to 3. It only moves forward in Update, and OnClearButton does not reset
    /// it.
    /// </summary>
    public int buzhouNum = 0;

    public Transform yanShiQi;
    public bool isSelectLookMove;
    public float moveSpeed;
    /// <summary>
    /// These hold yanShiQi's pose from Start and are the pose it is snapped or eased back to.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public Text yunSuBtnTx;
    public Text vryunSuBtnTx;
    public Text resetBtnTx;
    public Text vrresetBtnTx;
    public Text sliderTx, vrsliderTx;



    //语言
    public void ChangeLanguage()
    {
        vrresetBtnTx.text = Lab3D.languagesDic["Clear"];
        resetBtnTx.text = Lab3D.languagesDic["Clear"];
        restartText.text = Lab3D.languagesDic["Replay"];
        vrrestartText.text = Lab3D.languagesDic["Replay"];
        yunSuBtnTx.text = Lab3D.languagesDic["Conveyor belt moving"];
        vryunSuBtnTx.text = Lab3D.languagesDic["Conveyor belt moving"];
    }
    void Start()
    {
        //中文：测试流变性
        //英文：Rheology test
        Lab3D.currentSceneTitleName = "物理实验/流变性的测定";
        instance = this;
        canvas = GameObject.Find("main Canvas").transform;
        vrcanvas = GameObject.Find("VR world Canvas").transform;

        // Both canvases need a child named RestartBtn, and each one reloads this scene.
        againButton = canvas.Find("RestartBtn").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("RestartBtn").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        scaleYe = 5f;
        scalSpeed = 0.2f;
        rotate = 0;
        A = 0;
        t = 0;
        ChangeLanguage();
        Lab3D.currentSceneName = "phy_gao_077";

        ////镜头初始坐标       
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 1f, -1.34f);

        ////镜头初始朝向
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, 0);

        //中文：流变性
        //英文：Rheological Behavior
        Lab3D.titleNamePY = "Rheological Behavior";
        Lab3D.currentSceneNotesName = "phy_gao_077";
        x = 0f;
        speed = 0.1f;
        isRun = false;
        buzhouNum = 0;
        isMove = false;

        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_077");
    }



    void Update()
    {
        // The VR canvas accepts raycasts only while CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            ((WorldCanvasRaycast)vrcanvas.GetComponent("WorldCanvasRaycast")).enabled = true;
        }
        else
        {
            ((WorldCanvasRaycast)vrcanvas.GetComponent("WorldCanvasRaycast")).enabled = false;
        }

        // Motion starts only when the mouse state is 0. Once set, isMove stays true until
        // OnClearButton clears it.
        if (slider.value != 0 || vrSlider.value != 0)
        {
            if (Lab3D.mouseState == 0)
            {
                isMove = true;
            }
        }

        if (isMove)
        {
            // Only the screen slider is read, which works because OnChangeValue keeps the two
            // sliders equal. A slider value of 5 gives A = 45. rotate = A·sin(πt + π/2) =
            // A·cos(πt), so one swing takes 2 s: at t = 0, b = 45, and at t = 1, b = 135.
            A = slider.value * 9f;
            t += Time.deltaTime;
            rotate = A * Mathf.Sin(Mathf.PI * t + Mathf.PI / 2f);
            float b = 90 - rotate;
            yaobai.transform.eulerAngles = new Vector3(b, 0, -90);
            // The scale is applied before it is reduced, so each frame shows the value from the
            // previous frame.
            yezhu.transform.localScale = new Vector3(yezhu.transform.localScale.x, yezhu.transform.localScale.y, scaleYe);

            if (scaleYe > 0f)
            {
                scaleYe -= scalSpeed * Time.deltaTime;
                // One point is spawned per frame while scaleYe is above zero, so the count depends
                // on frame rate, about 1500 at 60 fps over 25 s.
                CreatPoint();
            }
            else
            {
                yezhu.SetActive(false);
            }
        }
        else
        {
            A = slider.value * 9f;
            // sin(π/2) is 1, so the angle holds at b = 90 − A. For a slider value of 5 that is 45.
            rotate = A * Mathf.Sin(Mathf.PI / 2f);//中途维持不动时的角度
            float b = 90 - rotate;
            yaobai.transform.eulerAngles = new Vector3(b, 0, -90);
        }

        // While shou is on layer 8 and being dragged (mouse state 1), muban follows it.
        if (shou.layer == 8 && Lab3D.mouseState == 1)
        {
            muban.transform.position = shou.transform.position;
        }

        // The collider is off while shou moves along its own x axis at 0.1 units per second until
        // its world x reaches 1.48. From the reset x of 0.031 that takes about 14.5 s. Re-enabling
        // the collider marks the end of the run.
        if (isRun)
        {
            muban.transform.position = shou.transform.position;
            if (shou.GetComponent<BoxCollider>().enabled)
            {
                shou.GetComponent<BoxCollider>().enabled = false;
            }
            if (shou.transform.position.x < 1.48f)
            {
                shou.transform.Translate(speed * Time.deltaTime, 0, 0);
            }
            else
            {
                isRun = false;
                shou.GetComponent<BoxCollider>().enabled = true;
            }
        }

        // These are separate ifs, not else-ifs, so one frame can pass through several steps. The
        // message shown is the one from the last step reached.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isMove && Lab3D.mouseState == 0)
            {
                buzhouNum = 1;
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (isRun)
            {
                buzhouNum = 2;
            }
        }
        if (buzhouNum == 2)
        {
            BuZhouSan();
            // Only the end of the run re-enables the collider, so this waits for shou to reach x
            // 1.48.
            if (shou.GetComponent<BoxCollider>().enabled)
            {
                buzhouNum = 3;
            }
        }
        if (buzhouNum == 3)
        {
            BuZhouSi();
        }

        // With IsChange set, yanShiQi is tagged while isMove is set and untagged otherwise, and
        // each tag change calls UpdatePlayerAndPlayerControl. Without IsChange it is forced back
        // to tagged at the stored pose, and Update returns before the easing below.
        if (CameraMain_S.IsChange)
        {
            if (isMove)
            {
                if (yanShiQi.tag == "Untagged")
                {
                    yanShiQi.tag = "yanShiQi";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == "yanShiQi")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
        else
        {
            if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "yanShiQi";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
            return;
        }

        //模型移动动画
        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            yanShiQi.gameObject.layer = 0;
            // Lerp with moveSpeed·deltaTime eases toward the stored pose and slows as it nears it.
            // It snaps once within 0.001, which ends the move.
            yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
            yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

            Vector3 dir = yanShiQi.position - targetPos;
            if (dir.magnitude < 0.001f)
            {
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                isSelectLookMove = false;
            }
        }

        // Grabbing yanShiQi on layer 8 arms the return move. The move itself runs only after the
        // mouse state leaves 1.
        if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
    }

    /// <summary>
    /// The step message methods are called every frame for the current step.
    /// </summary>
    void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Systolic tensile test"], Lab3D.languagesDic["Click the  Conveyor Belt Move button to start testing the specimen"]);
    }
    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Rheometer is ready"], Lab3D.languagesDic["The spindle has descended to the calibration point"]);
    }

    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Drag the lever, adjust the length,"], Lab3D.languagesDic["click generate the point"]);

    }
    void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Dig hole"], Lab3D.languagesDic["When the holes are more, the better observed the effect. Finally, click cancel to clear the holes"]);
    }

    public void CreatPoint()
    {
        // Each point is kept in pointsCount so OnClearButton can destroy it.
        GameObject obj = Instantiate(point);

        pointsCount.Add(obj);
        obj.transform.parent = points.transform;
        // The world x and z come from creatPosition. The y of 1 is then overwritten by a local y
        // of 100 under points.
        obj.transform.position = new Vector3(creatPosition.position.x, 1f, creatPosition.position.z);
        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, 100, obj.transform.localPosition.z);

    }
    public void OnMoveButton()
    {
        isRun = true;
    }
    public void OnClearButton()
    {
        // Restores every value the Update branches depend on, so the next slider change starts the
        // swing and spawning again from t = 0 and full scale.
        shou.GetComponent<BoxCollider>().enabled = true;
        slider.value = 0;
        isMove = false;
        vrSlider.value = 0;
        muban.transform.position = new Vector3(0.031f, 0.0025f, 0);
        shou.transform.position = new Vector3(0.031f, 0.0025f, 0);

        // The list is walked from the end, then cleared, so no destroyed object stays referenced.
        for (int i = pointsCount.Count - 1; i >= 0; i--)
        {
            Destroy(pointsCount[i]);
        }
        pointsCount.Clear();
        scaleYe = 5f;
        yezhu.transform.localScale = new Vector3(yezhu.transform.localScale.x, yezhu.transform.localScale.y, 5f);
        yaobai.transform.eulerAngles = new Vector3(90, 0, -90);
        yezhu.SetActive(true);
        isRun = false;
        t = 0;
    }
    /// <summary>
    /// 改变滑动框的数值
    /// </summary>
    public void OnChangeValue(Slider sliders)
    {
        // Whichever slider changed is copied to the other. The second call assigns an equal value,
        // so the exchange stops there.
        if (sliders == slider)
        {
            vrSlider.value = slider.value;

        }
        if (sliders == vrSlider)
        {
            slider.value = vrSlider.value;
        }
    }



    public void OnApplicationQuit()
    {
    }

}
