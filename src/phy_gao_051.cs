/*
 * Simulates a lamp circuit with a lever switch, two resistance sliders and two lights, all driven
 * from Update. Each frame the lever follows the screen and VR switch sliders, or follows the drag
 * handle kaiguan02 while its layer is 8. The two slider positions are turned into resistances, the
 * lamp brightness is computed from a series-parallel circuit, and a five-step prompt sequence
 * moves on. The switch state is shared through isOpen and the two Slider values, which
 * OnChangeValue keeps equal. Start must run first, because it sets the supply voltage, the fixed
 * resistance and both canvases.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using Valve.VR;

public class phy_gao_051 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so each scene load replaces it with the newly loaded component.
    /// </summary>
    public static phy_gao_051 instance;
    Button againButton;
    Button vragainButton;
    Transform canvas, vrcanvas;
    Transform cameraMain;
    /// <summary>
    /// 电网开关
    /// </summary>
    public Slider kaiguan01;
    /// <summary>
    /// 新电网开关
    /// </summary>
    public GameObject kaiguan02;
    /// <summary>
    /// VR开关
    /// </summary>
    public Slider vrkaiguan;

    /// <summary>
    /// 拉杆底下的空位置
    /// </summary>
    public GameObject laganPosition;
    /// <summary>
    /// 拉杆
    /// </summary>
    public GameObject laGan;
    /// <summary>
    /// 脱落的开关位置
    /// </summary>
    public GameObject tuolaPosition;
    /// <summary>
    /// 电网电压调整滑块
    /// </summary>
    public GameObject huadong01;
    ///功率调整滑块
    public GameObject huadong02;
    //第一个指示灯
    public GameObject light0_1;
    public GameObject light1_1;
    /// <summary>
    /// 开关是否闭合
    /// </summary>
    public bool isOpen;
    //电阻阻值
    float dianzuX;
    //负载一电阻值
    float dianzuH01;
    //负载二电阻值
    float dianzuH02;
    //电源电压
    float dianya;
    //实际灯泡亮度
    float intensity;
    //步骤编号
    public int buzhouNum;
    /// <summary>
    /// 一个提示只能弹出一次
    /// </summary>
    bool isTishi;
    /// <summary>
    /// 一个提示只能弹出一次
    /// </summary>
    bool isTishi01;
    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanTx;
    public Text vrkaiGuanTx;
    //原图灯泡和实际灯泡文本
    public TextMesh dengATx, dengBTx;
    //原图线闸和现在线闸文本
    public TextMesh huaATx, huaBTx;
    public TextMesh ziGuanTx;

    /// <summary>
    /// Uses only the Text fields set in the Inspector, so it can run before Start looks up the
    /// canvases.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["RestartText"];
        vrrestartText.text = Lab3D.languagesDic["RestartText"];
        kaiGuanTx.text = Lab3D.languagesDic["KaiGuanTx"];
        vrkaiGuanTx.text = Lab3D.languagesDic["KaiGuanTx"];

    }

    void Start()
    {
        ChangeLanguage();
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        // Both buttons reload this scene, which resets buzhouNum, intensity and both prompt flags
        // to their Start values.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.9f, -1.3f);//左右 上下 前后
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.55f, 0);
        Lab3D.currentSceneName = "phy_gao_051";
        Lab3D.currentSceneTitleName = "PhyGao051TitleName";
        Lab3D.currentSceneNotesName = "PhyGao051NotesName";
        Lab3D.titleNamePY = "PhyGao051TitleNamePY";
        // dianzuX is the fixed resistance: step two waits for dianzuH01 to come within 1 of it.
        dianya = 10f;
        dianzuX = 20f;
        isTishi = true;
        isTishi01 = true;
    }

    /// <summary>
    /// Waits once for 0.1 seconds and then ends, with no other effect.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_051");
    }

    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // While the mouse state is 0, the handle is snapped back to tuolaPosition every frame,
        // before the drag branch below reads it. So the release angle is measured from that
        // snapped position.
        if (Lab3D.mouseState == 0)
        {
            kaiguan02.transform.position = tuolaPosition.transform.position;
        }

        // Any layer other than 8 means no drag is in progress, so the lever follows the sliders:
        // value 1 puts it at 0° and closed, anything else at 60° and open.
        if (kaiguan02.layer != 8)
        {
            if (kaiguan01.GetComponent<Slider>().value == 1 || vrkaiguan.GetComponent<Slider>().value == 1)
            {
                laGan.transform.localEulerAngles = new Vector3(0, 0, 0);
                isOpen = true;
            }
            else
            {
                laGan.transform.localEulerAngles = new Vector3(0, 0, 60);
                isOpen = false;
            }
        }
        else
        {
            //拖动拉杆
            float angle = Vector3.Angle(kaiguan02.transform.position - laGan.transform.position, Vector3.right);
            // The angle between the handle offset and world +x lies between 0 and 180. While
            // dragging, only angles strictly between 0 and 60 move the lever. For example, 5°
            // closes the switch and sets both sliders to 1, while 45° opens it and sets them to 0.
            if (Lab3D.mouseState == 1)
            {
                if (angle < 60 && angle > 0)
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, angle);
                    if (angle < 10)
                    {
                        kaiguan01.GetComponent<Slider>().value = 1;
                        vrkaiguan.GetComponent<Slider>().value = 1;
                        isOpen = true;
                    }
                    else
                    {
                        kaiguan01.GetComponent<Slider>().value = 0;
                        vrkaiguan.GetComponent<Slider>().value = 0;
                        isOpen = false;
                    }
                }
            }
            else if (Lab3D.mouseState == 0)
            {
                //松开拉杆
                if (angle > 30)
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 60);
                    isOpen = false;
                }
                else
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 0);
                    kaiguan01.GetComponent<Slider>().value = 1;
                    vrkaiguan.GetComponent<Slider>().value = 1;
                    isOpen = true;
                }
                kaiguan02.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // Slider x from -0.035 to 0.035 maps to t from 0 to 1, and Mathf.Lerp clamps t outside
        // that range. At x = 0, t is 0.5, so dianzuH01 is 30 and dianzuH02 is 25. dianzuH02 equals
        // 19 at t = 0.62, which is x ≈ 0.0084.
        dianzuH01 = Mathf.Lerp(50, 10, (huadong01.transform.localPosition.x + 0.035f) / 0.07f);
        dianzuH02 = Mathf.Lerp(50, 0, (huadong02.transform.localPosition.x + 0.035f) / 0.07f);

        if (isOpen)
        {
            // dianzuH02 is in series with dianzuH01 in parallel with dianzuX. Example: with H01 =
            // 20, X = 20 and H02 = 19, the parallel part is 10 and the total is 29. That gives a
            // current of about 0.345, u1 of about 3.45, i0 of about 0.172 and a light intensity of
            // about 5.17. dianzuH01 never falls below 10, so total stays above zero.
            float total = dianzuH02 + dianzuH01 * dianzuX / (dianzuH01 + dianzuX);
            float current = dianya / total;
            float u2 = dianzuH02 * current;
            float u1 = dianya - u2;
            float i0 = u1 / dianzuH01;
            light0_1.GetComponent<Light>().intensity = i0 * 30f;
            // The green channel rises from 0.5 to 0.8 as intensity goes from 0 to 8; above 8 it
            // stays at 0.8.
            float lrColor0_1 = Mathf.Lerp(0.5f, 0.8f, light0_1.GetComponent<Light>().intensity / 8f);
            light0_1.GetComponent<Light>().color = new Color(1, lrColor0_1, 0.235f);
            float i1 = u1 / dianzuX;
            // Uses light1_1's intensity from the previous frame, before the ramp below changes it.
            float lrColor1_1 = Mathf.Lerp(0.5f, 0.8f, light1_1.GetComponent<Light>().intensity / 8f);

            //在调整灯泡亮度
            if (light1_1.GetComponent<Light>().intensity <= i1 * 30f)
            {
                // light1_1 does not jump to its target i1·30. intensity moves 0.1 per second
                // toward it, which is 3 light units per second, so the light keeps stepping back
                // and forth around the target.
                intensity += 0.1f * Time.deltaTime;
            }
            else
            {
                intensity -= 0.1f * Time.deltaTime;
            }
            light1_1.GetComponent<Light>().intensity = intensity * 30f;
            light1_1.GetComponent<Light>().color = new Color(1, lrColor1_1, 0.235f);

            // When dianzuH01 is in [19, 21), its prompt is shown once until the value leaves that
            // band. Below 19, the other prompt is sent every frame while the switch stays closed.
            if (dianzuH01 >= dianzuX - 1 && dianzuH01 < dianzuX + 1)
            {
                if (isTishi01)
                {
                    TiShiLiangDuXiangTong();
                    isTishi01 = false;
                }
            }
            else if (dianzuH01 <= dianzuX - 1)
            {
                TiShiLiangDuGuoLiang();
                isTishi01 = true;
            }
            else
            {
                isTishi01 = true;
            }

            // When dianzuH02 is in (18, 20), its prompt is shown once. At 18 or below, the other
            // prompt is sent every frame.
            if (dianzuH02 < 20 && dianzuH02 > 18)
            {
                if (isTishi)
                {
                    TiShiZhengChangFaGuang();
                    isTishi = false;
                }
            }
            else if (dianzuH02 <= 18)
            {
                TiShiChaoGuoEDingGongLv();
                isTishi = true;
            }
            else
            {
                isTishi = true;
            }
        }
        else
        {
            // With the switch open, both lights use k, which is taken before this frame's decay.
            // intensity falls 0.2 per second toward 0. Example: intensity 0.1 gives both lights
            // 3.6, so light0_1 jumps to light1_1's fading level.
            float lrColor0_2 = Mathf.Lerp(0.5f, 0.8f, light0_1.GetComponent<Light>().intensity / 8f);
            //灯泡k
            float k = intensity * 1.2f;
            if (intensity > 0)
            {
                intensity -= 0.2f * Time.deltaTime;
            }
            else
            {
                intensity = 0;
            }
            light0_1.GetComponent<Light>().intensity = k * 30f;
            light0_1.GetComponent<Light>().color = new Color(1, lrColor0_2, 0.235f);
            light1_1.GetComponent<Light>().intensity = k * 30f;
            light1_1.GetComponent<Light>().color = new Color(1, lrColor0_2, 0.235f);
        }

        // The steps are checked in sequence within one frame, so meeting step n's condition lets
        // step n+1 run in the same frame. Step four is final. Step two uses a strict > dianzuX -
        // 1, while the prompt band above uses >=.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isOpen)
            {
                buzhouNum = 1;
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (dianzuH01 > dianzuX - 1 && dianzuH01 < dianzuX + 1)
            {
                buzhouNum = 2;
            }
        }
        if (buzhouNum == 2)
        {
            BuZhouSan();
            if (dianzuH02 < 20 && dianzuH02 > 18)
            {
                buzhouNum = 3;
            }
        }
        if (buzhouNum == 3)
        {
            BuZhouSi();
            if (!isOpen)
            {
                buzhouNum = 4;
            }
        }
        if (buzhouNum == 4)
        {
            BuZhouWu();
        }
    }

    /// <summary>
    /// Each step method sends two localized strings to TiShiCtrl.instance.BuZhouMess, and this
    /// happens every frame that step is active.
    /// </summary>
    void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_051Tishi01"], Lab3D.languagesDic["phy_gao_051Tishi02"]);

    }

    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_051Tishi03"], Lab3D.languagesDic["phy_gao_051Tishi_gzzxcl_10"]);

    }

    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_051Tishi04"], Lab3D.languagesDic["phy_gao_051Tishi_gzzxcl_13"]);

    }

    void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_051Tishi05"], Lab3D.languagesDic["phy_gao_051Tishi_gzzxcl_15"]);


    }

    void BuZhouWu()
    {

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_051Tishi06"], Lab3D.languagesDic["phy_gao_051Tishi_gzzxcl_18"]);

    }


    /// <summary>
    /// The prompt helpers pass one localized string each, with 5f, 3f, 5f and 1f as the second
    /// argument.
    /// </summary>
    static void TiShiChaoGuoEDingGongLv()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_gao_051Tishi07"], 5f);
    }

    static void TiShiZhengChangFaGuang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_gao_051Tishi08"], 3f);
    }

    static void TiShiLiangDuGuoLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_gao_051Tishi09"], 5f);
    }

    static void TiShiLiangDuXiangTong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_gao_051Tishi10"], 1f);
    }

    /// <summary>
    /// Copies whichever slider changed into the other one. Unity calls onValueChanged only when a
    /// value actually changes, so the echo back stops after one pass.
    /// </summary>
    public void OnChangeValue(Slider slider)
    {
        if (slider == kaiguan01)
        {
            vrkaiguan.value = kaiguan01.value;
        }
        if (slider == vrkaiguan)
        {
            kaiguan01.value = vrkaiguan.value;
        }
    }

    public void OnApplicationQuit()
    {
    }
}
