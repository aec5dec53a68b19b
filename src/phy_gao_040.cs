/*
 * Runs a Unity physics lab scene in which two switches control whether a suspended wire swings,
 * with matching PC and VR controls. A lever switch and a push switch each store their state in a
 * Slider, and both values are copied to the VR sliders. While both PC sliders read 1, Update
 * drives the wire's y rotation toward -8 or +8 degrees. The direction depends on whether isCiJi
 * and isDianJi are equal. Otherwise OnShake lets the wire swing back and forth with a shrinking
 * amplitude. Update also shows step prompts, advancing a step counter, and in VR mode moves
 * yanShiQi back to a stored pose.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public partial class phy_gao_040 : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so it reads null until this component has started.
    /// </summary>
    public static phy_gao_040 instance = null;
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;

    /// <summary>
    /// kaiguan1 holds the lever's Slider: value 1 goes with the lever lying at 0 degrees, and value
    /// 0 with 60 degrees. kaiguan2 is the handle the user drags.
    /// </summary>
    public GameObject kaiguan1;
    public GameObject kaiguan2;
    public GameObject vrkaiguan;

    /// <summary>
    /// kaiguanD1 holds the push switch's Slider, and vrkaiguanD holds its VR copy. kaiguanD2 is the
    /// clicked part, tilted to -10 or +10 degrees to show the state.
    /// </summary>
    public GameObject kaiguanD1;
    public GameObject kaiguanD2;
    public GameObject vrkaiguanD;
    /// <summary>
    /// Its emission colour is rewritten every frame: black while the push switch is off and green
    /// while it is on.
    /// </summary>
    public Material lightMat;

    public GameObject lightG;

    /// <summary>
    /// laganPosition is where laGan is pinned each frame. tuolaPosition is where the drag handle
    /// snaps back to.
    /// </summary>
    public GameObject laganPosition;
    public GameObject laGan;
    public GameObject tuolaPosition;

    /// <summary>
    /// The user drags this handle to deflect the wire. On release it returns to the position of
    /// daoxian's third child.
    /// </summary>
    public GameObject hengGanMove;
    /// <summary>
    /// Records that the handle was dragged, so that release sets speed once rather than every
    /// frame.
    /// </summary>
    bool isChoseHengGan;
    /// <summary>
    /// True only while both PC sliders are 1 and the wire handle is not held.
    /// </summary>
    public bool isMove;

    /// <summary>
    /// When isCiJi equals isDianJi the wire is driven toward -8 degrees; when they differ it is
    /// driven toward +8. isMoveWays picks the eased drive over the accelerating one.
    /// </summary>
    public bool isCiJi;
    public bool isDianJi;
    public bool isMoveWays;

    public GameObject daoxian;
    /// <summary>
    /// Signed y rotation of daoxian in degrees, kept near the range -8 to 8.
    /// </summary>
    public float angle;
    // 自身旋转速度
    public float speed;

    /// <summary>
    /// shakeNum alternates between 0 and 1 so the speed is damped once per bounce. exchangAngle is
    /// the swing amplitude OnShake works from. t is OnShake's phase time.
    /// </summary>
    public bool isShake;
    public int shakeNum;
    public float maxAngle;
    public float exchangAngle;
    public float t;
    /// <summary>
    /// Step index 0 to 3, checked in order by Update.
    /// </summary>
    public int buzhouNum;

    public Transform yanShiQi;

    /// <summary>
    /// targetPos and targetRot are yanShiQi's starting pose, saved in Start. While isSelectLookMove
    /// is true, yanShiQi is moved back toward that pose.
    /// </summary>
    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion targetRot;
    public Vector3 targetPos;

    public Text restartText;
    public Text vrrestartText;

    public Text changeBBtnTx;
    public Text vrchangeBBtnTx;

    public Text changeIBtnTx;
    public Text vrchangeIBtnTx;

    public Text showBtnTx;
    public Text vrshowBtnTx;

    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;

    /// <summary>
    /// Gives each PC label and its VR counterpart the same languagesDic entry, so the two canvases
    /// always show the same text.
    /// </summary>
    public void ChangeLanguage()
    {
        vrshowBtnTx.text = Lab3D.languagesDic["ypH"];
        changeIBtnTx.text = Lab3D.languagesDic["0000000000000000000000000000000000000000000000"];
        changeBBtnTx.text = Lab3D.languagesDic["DeW"];
        kaiGuanSliderText.text = Lab3D.languagesDic["000000000000000000000000000000000000000"];//开关的实验条件
        vrrestartText.text = Lab3D.languagesDic["000000000000000000000000000000000000"];//重新进行实验
        vrchangeBBtnTx.text = Lab3D.languagesDic["DeW"];
        vrchangeIBtnTx.text = Lab3D.languagesDic["0000000000000000000000000000000000000000000000"];
        showBtnTx.text = Lab3D.languagesDic["ypH"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["000000000000000000000000000000000000000"];
        restartText.text = Lab3D.languagesDic["000000000000000000000000000000000000"];
    }
    void Start()
    {

        instance = this;
        // Both canvases must exist under these exact names; the buttons are looked up inside them.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VrCanvas").transform;
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();

        //此处设置标题实验器材原理字段值
        Lab3D.titleNamePY = "000000000000000000000000000";

        //此处设置当前实验场景名称数据。
        Lab3D.currentSceneName = "phy_gao_040";

        //此处设置当前实验标题数据。
        Lab3D.currentSceneTitleName = "000000000000000000000000000000000";

        //此处设置当前实验注意事项提示数据。
        Lab3D.currentSceneNotesName = "000000000000000000000000000000000";
        //踏板初始摄像机
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.95f, -1.3f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, 0);

        // Places the handle at the wire's third child, so that dragging starts from the wire's own
        // tip position.
        hengGanMove.transform.position = daoxian.transform.GetChild(2).transform.position;

        // Saved before anything moves, so this is the pose yanShiQi is later returned to.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        ChangeLanguage();

        //修改重新实验按钮
        againButton.onClick.AddListener(RestartScene);
        // Both buttons reload the whole scene, which resets every field and sets instance again in
        // Start.
        vragainButton.onClick.AddListener(RestartScene);

        // If isCiJi is false, the two flags differ, so the first drive is toward +8 degrees.
        isDianJi = true;
        isShake = false;
        shakeNum = 0;
        maxAngle = 0.0f;
        t = 0;
        isChoseHengGan = false;
        isMoveWays = false;
        lightG.SetActive(false);
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_040");
    }
    void Update()
    {
        // The VR canvas takes raycast input only while CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (Lab3D.mouseState == 0)
        {
            kaiguan2.transform.position = tuolaPosition.transform.position;
        }

        // Layer 8 marks an object as picked up. The click toggles the switch once; resetting the
        // layer and mouseState afterwards stops the next frame from toggling it back.
        if (kaiguanD2.layer == 8 && Lab3D.mouseState == 1)
        {
            if (kaiguanD1.GetComponent<Slider>().value == 0)
            {
                kaiguanD2.transform.eulerAngles = new Vector3(0, -450, -10);
                kaiguanD1.GetComponent<Slider>().value = 1;
                vrkaiguanD.GetComponent<Slider>().value = 1;
            }
            else
            {
                kaiguanD2.transform.eulerAngles = new Vector3(0, -450, 10);
                kaiguanD1.GetComponent<Slider>().value = 0;
                vrkaiguanD.GetComponent<Slider>().value = 0;
            }
            kaiguanD2.layer = 0;
            Lab3D.mouseState = 0;
            ShowLine.UseObj = null;
        }

        // Off is tested first, so if the PC and VR sliders disagree, the lamp stays dark.
        if (kaiguanD1.GetComponent<Slider>().value == 0 || vrkaiguanD.GetComponent<Slider>().value == 0)
        {
            kaiguanD2.transform.eulerAngles = new Vector3(0, -450, 10);
            lightMat.EnableKeyword("_EMISSION");
            lightMat.SetColor("0000000000000000", new Color(0, 0, 0));
            lightG.SetActive(false);
        }
        else if (kaiguanD1.GetComponent<Slider>().value == 1 || vrkaiguanD.GetComponent<Slider>().value == 1)
        {
            kaiguanD2.transform.eulerAngles = new Vector3(0, -450, -10);
            lightMat.EnableKeyword("_EMISSION");
            lightMat.SetColor("0000000000000000", new Color(0, 1, 0));
            lightG.SetActive(true);
        }

        // The lever's angle is the angle between the handle's offset from laGan and world right.
        // For example, a 45-degree drag tilts the lever to 45 and sets the sliders to 0. Below 10
        // degrees sets them to 1. Values of 0 and above 60 are ignored.
        if (kaiguan2.layer == 8)
        {
            float laGanAngle = Vector3.Angle(kaiguan2.transform.position - laGan.transform.position, Vector3.right);
            if (Lab3D.mouseState == 1)
            {
                if (laGanAngle < 60 && laGanAngle > 0)
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, laGanAngle);
                    if (laGanAngle < 10)
                    {
                        kaiguan1.GetComponent<Slider>().value = 1;
                        vrkaiguan.GetComponent<Slider>().value = 1;
                    }
                    else
                    {
                        kaiguan1.GetComponent<Slider>().value = 0;
                        vrkaiguan.GetComponent<Slider>().value = 0;
                    }
                }
            }
            else if (Lab3D.mouseState == 0)
            {
                // On release the lever snaps to a rest position: above 30 degrees it snaps open to
                // 60; otherwise it snaps closed to 0 and the sliders are set to 1.
                if (laGanAngle > 30)
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 60);
                    kaiguan2.layer = 0;
                    ShowLine.UseObj = null;
                }
                else
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 0);
                    kaiguan1.GetComponent<Slider>().value = 1;
                    vrkaiguan.GetComponent<Slider>().value = 1;
                    kaiguan2.layer = 0;
                    ShowLine.UseObj = null;
                }
            }
        }

        // While the lever is not held, its pose follows the sliders; either slider at 1 counts as
        // closed.
        if (kaiguan2.layer != 8)
        {
            if (kaiguan1.GetComponent<Slider>().value == 1 || vrkaiguan.GetComponent<Slider>().value == 1)
            {
                laGan.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                laGan.transform.localEulerAngles = new Vector3(0, 0, 60);
            }
        }

        // Aims the wire at the handle and clamps its y angle to between -8 and 8. A y angle of 0
        // to 180 counts as positive; larger values have 360 subtracted, so 355 becomes -5. t is 0
        // for a positive release and 1 for a negative one, so OnShake's sine starts at +1 or -1
        // and matches the side of release.
        if (hengGanMove.layer == 8 && Lab3D.mouseState == 1)
        {
            isChoseHengGan = true;
            daoxian.transform.LookAt(hengGanMove.transform, Vector3.forward);
            if (daoxian.transform.localEulerAngles.y <= 180 && daoxian.transform.localEulerAngles.y >= 0)
            {
                if (daoxian.transform.localEulerAngles.y > 8)
                {
                    exchangAngle = 8;
                }
                else
                {
                    exchangAngle = daoxian.transform.localEulerAngles.y;
                }
                t = 0;
            }
            else
            {
                if (daoxian.transform.localEulerAngles.y - 360 < -8)
                {
                    exchangAngle = -8;
                }
                else
                {
                    exchangAngle = daoxian.transform.localEulerAngles.y - 360;
                }
                t = 1;
            }
            maxAngle = exchangAngle;
            angle = exchangAngle;
        }

        // While mouseState is 0, the handle stays pinned to the wire tip. A release after a drag
        // gives the wire a speed of 10.
        if (Lab3D.mouseState == 0)
        {
            hengGanMove.transform.position = daoxian.transform.GetChild(2).transform.position;
            hengGanMove.layer = 0;
            ShowLine.UseObj = null;
            if (isChoseHengGan)
            {
                isShake = false;
                isChoseHengGan = false;
                speed = 10;
            }
        }

        // Only the PC sliders are read here; the VR ones are kept equal through the copy methods
        // and the toggle code.
        if (kaiguanD1.GetComponent<Slider>().value == 1 && kaiguan1.GetComponent<Slider>().value == 1 && hengGanMove.layer != 8)
        {
            isMove = true;
        }
        else
        {
            isMove = false;
        }

        // When the drive stops mid-bounce, t is set so that OnShake begins on the side the drive
        // pushed toward: t is 1 (negative) when the flags are equal, and 0 (positive) when they
        // differ.
        if (!isMove)
        {
            if (isShake)
            {
                if ((!isCiJi && !isDianJi) || (isCiJi && isDianJi))
                {
                    t = 1;
                }
                if ((!isCiJi && isDianJi) || (isCiJi && !isDianJi))
                {
                    t = 0;
                }
            }
            isShake = false;
            speed = 0;
        }

        if ((!isCiJi && !isDianJi) || (isCiJi && isDianJi))
        {
            if (isMove && hengGanMove.layer != 8)
            {
                if (isMoveWays)
                {
                    // Eased approach toward -8. Above 0.01 the rate is 40 - 2.5·angle, for example
                    // 20 deg/s at 8. Otherwise it is 30 + 3.5·angle, for example 30 at 0 and 2 at
                    // -8. Once past -8 the code switches to the bouncing branch with a speed of 5.
                    if (angle >= -8)
                    {
                        if (angle > 0.01f)
                        {
                            float j = -2.5f * angle + 40;
                            angle -= j * Time.deltaTime;
                        }
                        else
                        {
                            float j = 3.5f * angle + 30;
                            angle -= j * Time.deltaTime;
                        }
                        daoxian.transform.localEulerAngles = new Vector3(0, angle, 0);
                    }
                    else
                    {
                        isShake = true;
                        speed = 5;
                        isMoveWays = false;
                    }
                }
                else
                {
                    // The speed grows while the wire is above -8 and shrinks once it is past -8,
                    // so the wire bounces around -8. Each bounce divides the speed by 1.25 (5
                    // becomes 4), and a bounce that would end short of -8 stops it.
                    if (angle >= -8)
                    {
                        float j = -2.5f * angle + 40;
                        speed += j * Time.deltaTime;
                        if (isShake && shakeNum == 1)
                        {
                            speed /= 1.25f;
                            shakeNum = 0;
                        }
                        angle -= speed * Time.deltaTime;
                        daoxian.transform.localEulerAngles = new Vector3(0, angle, 0);
                    }
                    else if (angle < -8)
                    {
                        float j = -2.5f * angle + 40;
                        speed -= j * Time.deltaTime;
                        if (isShake && shakeNum == 0)
                        {
                            speed /= 1.25f;
                            shakeNum = 1;
                            if (speed + angle < -8)
                            {
                                speed = 0;
                                shakeNum = 0;
                            }
                        }
                        angle -= speed * Time.deltaTime;
                        daoxian.transform.localEulerAngles = new Vector3(0, angle, 0);
                        if (!isShake)
                        {
                            isShake = true;
                            speed = 5;
                        }
                    }
                }
                // Keeps the amplitude equal to the current angle, so that OnShake starts from the
                // wire's deflection at the moment the switch opens.
                maxAngle = angle;
                exchangAngle = angle;
            }
            else if (!isMove && hengGanMove.layer != 8)
            {
                OnShake();
            }
        }

        // Mirror of the branch above for the positive direction, toward +8 degrees.
        if ((!isCiJi && isDianJi) || (isCiJi && !isDianJi))
        {
            if (isMove && hengGanMove.layer != 8)
            {
                if (isMoveWays)
                {
                    if (angle <= 8)
                    {
                        if (angle < -0.01f)
                        {
                            float j = 2.5f * angle + 40;
                            angle += j * Time.deltaTime;
                        }
                        else
                        {
                            float j = -3.5f * angle + 30;
                            angle += j * Time.deltaTime;
                        }
                        daoxian.transform.localEulerAngles = new Vector3(0, angle, 0);
                    }
                    else
                    {
                        isShake = true;
                        speed = 5;
                        isMoveWays = false;
                    }
                }
                else
                {
                    if (angle <= 8)
                    {
                        float j = 2.5f * angle + 40;
                        speed += j * Time.deltaTime;
                        if (isShake && shakeNum == 1)
                        {
                            speed /= 1.25f;
                            shakeNum = 0;
                        }
                        angle += speed * Time.deltaTime;
                        daoxian.transform.localEulerAngles = new Vector3(0, angle, 0);
                    }
                    else if (angle > 8)
                    {
                        float j = 2.5f * angle + 40;
                        speed -= j * Time.deltaTime;
                        if (isShake && shakeNum == 0)
                        {
                            speed /= 1.25f;
                            shakeNum = 1;
                            if (speed + angle < 8)
                            {
                                speed = 0;
                                shakeNum = 0;
                            }
                        }
                        angle += speed * Time.deltaTime;
                        daoxian.transform.localEulerAngles = new Vector3(0, angle, 0);
                        if (!isShake)
                        {
                            isShake = true;
                            speed = 5;
                        }
                    }
                }
                maxAngle = angle;
                exchangAngle = angle;
            }
            else if (!isMove && hengGanMove.layer != 8)
            {
                OnShake();
            }
        }

        // The blocks run one after another in the same frame, so one frame can advance more than
        // one step. Each step needs a deflection of at least 7 degrees plus its own condition:
        // isMove, then isCiJi, then isDianJi being false.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isMove)
            {
                if (angle >= 7 || angle <= -7)
                {
                    buzhouNum = 1;
                }
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (isCiJi)
            {
                if (angle >= 7 || angle <= -7)
                {
                    buzhouNum = 2;
                }
            }
        }
        if (buzhouNum == 2)
        {
            BuZhouSan();
            if (!isDianJi)
            {
                if (angle >= 7 || angle <= -7)
                {
                    buzhouNum = 3;
                }
            }
        }
        if (buzhouNum == 3)
        {
            BuZhouSi();
        }

        // Applied after the lever rotations, so laGan always sits at its anchor.
        laGan.transform.position = laganPosition.transform.position;

        // In VR mode, yanShiQi's tag flips between two values as isMove changes. Each flip calls
        // Lab3D.UpdatePlayerAndPlayerControl, and a flip on starting to move also puts yanShiQi
        // back at its saved pose.
        if (CameraMain_S.IsChange)
        {
            if (isMove)
            {
                if (yanShiQi.tag == "0000000000")
                {
                    yanShiQi.tag = "000000000000";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    transform.GetComponent<phy_gao_040_Button>().OnShowLine();
                }
            }
            else
            {
                if (yanShiQi.tag == "000000000000")
                {
                    yanShiQi.tag = "0000000000";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            // Lerp moves a fixed fraction of the remaining distance each frame, so without the
            // 0.001 cutoff the move would never finish. Once it snaps into place, the line is
            // shown again.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 offset = yanShiQi.position - targetPos;
                if (offset.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                    transform.GetComponent<phy_gao_040_Button>().OnShowLine();
                }
            }

            // Grabbing yanShiQi in VR starts the move back to its saved pose and hides the line.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
                transform.GetComponent<phy_gao_040_Button>().OnHideLine();
            }
        }
        else
        {
            // Outside VR mode, yanShiQi is always put back at its saved pose once its tag holds
            // the first value.
            if (yanShiQi.tag == "0000000000")
            {
                yanShiQi.tag = "000000000000";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                transform.GetComponent<phy_gao_040_Button>().OnShowLine();
            }
        }
    }

    /// <summary>
    /// Sets angle to |exchangAngle|·cos(πt), written here as sin(πt + π/2), which gives one full
    /// swing every 2 seconds. Amplitudes under 0.5 degrees stop the swing at 0. With a positive
    /// amplitude, the amplitude also shrinks by 1 degree per second, and reaching -exchangAngle
    /// turns it negative. With a negative amplitude, it turns positive once the swing reaches 98%
    /// of the other side; for example, -5 becomes 4.9.
    /// </summary>
    public void OnShake()
    {
        if (exchangAngle < 0.5f && exchangAngle > -0.5f)
        {
            daoxian.transform.localEulerAngles = new Vector3(0, 0, 0);
            angle = 0;
            maxAngle = 0;
            exchangAngle = 0;
            return;
        }
        t += Time.deltaTime;
        if (exchangAngle > 0)
        {
            angle = Mathf.Abs(exchangAngle) * Mathf.Sin(Mathf.PI * t + Mathf.PI * 0.5f);
            exchangAngle -= 1 * Time.deltaTime;
            maxAngle = angle;
            daoxian.transform.localEulerAngles = new Vector3(0, angle, 0);
            if (maxAngle <= -exchangAngle)
            {
                exchangAngle = maxAngle;
            }
        }
        else
        {
            angle = Mathf.Abs(exchangAngle) * Mathf.Sin(Mathf.PI * t + Mathf.PI * 0.5f);
            maxAngle = angle;
            daoxian.transform.localEulerAngles = new Vector3(0, angle, 0);
            if (maxAngle >= (-exchangAngle * 98 / 100f))
            {
                exchangAngle = maxAngle;
            }
        }
    }

    /// <summary>
    /// The step methods run every frame and pass a title and a body from languagesDic to
    /// TiShiCtrl's BuZhouMess.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["00000000000000000000000000000000000000000"], Lab3D.languagesDic["0000000000000000000000000000000000000000000000"]);
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["000000000000000000000000000000000000000"], Lab3D.languagesDic["00000000000000000000000000000000000000000000"]);
    }
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["00000000000000000000000000000000000000"], Lab3D.languagesDic["00000000000000000000000000000000000000000000"]);
    }
    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["000000000000000000000000000000000000"], Lab3D.languagesDic["00000000000000000000000000000000000000"]);
    }

    /// <summary>
    /// Copies the PC push-switch slider to the VR one; the next method copies in the other
    /// direction.
    /// </summary>
    public void OnValueChangePC()
    {

        vrkaiguanD.GetComponent<Slider>().value = kaiguanD1.GetComponent<Slider>().value;
    }
    public void OnvalueChangeVR()
    {

        kaiguanD1.GetComponent<Slider>().value = vrkaiguanD.GetComponent<Slider>().value;
    }
    public void OnApplicationQuit()
    {
    }
}
