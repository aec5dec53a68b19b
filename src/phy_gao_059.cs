/*
 * Runs an interactive bench scene in which a lever switch, a power button and two draggable clips
 * drive two needles, a bulb and a set of digit objects. Start stores this as the static instance,
 * writes scene metadata into Lab3D, wires the restart buttons and each desktop/VR slider pair, and
 * turns the power on. Update then works through the frame in a fixed order: it reads
 * Lab3D.mouseState and layer 8 on the lever, button and clips, and turns clip positions into
 * bigSlider and smallSlider values. From startSlider, those two sliders and isDianYuanOn it
 * derives the needle angles, readout text, light and digits. The sliders act as the shared state.
 * Later steps in Update override earlier ones within the same frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//【霍尔效应】
public class phy_gao_059 : MonoBehaviour {

    /// <summary>
    /// Set in Start, after ChangeLanguage has already run, so other scripts can reach it only once
    /// Start has finished.
    /// </summary>
    public static phy_gao_059 instance;

    private Button againButton;
    private Button vragainButton;

    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;


    public Transform kaiguan;
    public Transform anNiu;
    public Transform dianYuanLight;
    public Transform vSmallRotation, vBigRotation;
    public Transform bigCp002, smallCp002;
    public Transform dengPao;
    public Transform jiaZiLeft, jiaZiRight;
    public TCControler jiaZiLeftTc, jiaZiRightTc;
    public Transform leftCp005, leftCp004, leftCp003;
    public Transform rightCp004, rightCp003;
    public Transform dir;
    public Transform rightTwo, rightZero;
    public Transform leftNumberOne, leftNumberTwo;
    public Transform leftOne, leftTwo, leftFour, leftSix, leftEight;

    public Light light;
    public Slider startSlider, vrstartSlider;
    public Slider smallSlider, vrsmallSlider;
    public Slider bigSlider, vrbigSlider;
    public Text smallSliderText, vrsmallSliderText;
    public Text bigSliderText, vrbigSliderText;
    public TextMesh bigText , smallText;

    /// <summary>
    /// Taken from the MeshRenderer on dianYuanLight's parent. Its emission colour is switched
    /// between green and black to show the power state.
    /// </summary>
    private Material lightMat;

    /// <summary>
    /// Lerp factor per second for the needles. Start overwrites any value set in the Inspector with
    /// 5.
    /// </summary>
    public float lerpSpeed;
    public bool isDianYuanOn;
    /// <summary>
    /// Distance along kaiguan's forward axis at which the drag handle dir is kept. Start forces it
    /// to 0.08.
    /// </summary>
    public float kaiguanOffset;
    public Text restartText, vrrestartText;
    public TextMesh yuanTx, fuTx;

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["Zhi"];
        vrrestartText.text = Lab3D.languagesDic["Zhi"];
    }

    /// <summary>
    /// Runs once on load and finishes with the power on and the lamp material glowing green (0,
    /// 0.6, 0), so the scene starts powered.
    /// </summary>
    private void Start()
    {
        ChangeLanguage();
        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("Vr_Canvas").transform;

        againButton = canvas.Find("fangDaBg/ReStartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("fangDaBg/ReStartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        //用来显示初始摄像机的坐标
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.933f, -1.48f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0);

        Lab3D.currentSceneName = "phy_gao_059";

        //用来显示当前场景的名字
        Lab3D.currentSceneTitleName = "霍尔效应";

        //试验原理
        Lab3D.currentSceneNotesName = "试\n验\n原\n理";

        Lab3D.titleNamePY = "【霍尔效应】";

        // Unity's Renderer.material returns a per-renderer instance, so the emission changes below
        // affect only this renderer.
        lightMat = dianYuanLight.parent.GetComponent<MeshRenderer>().material;

        startSlider.onValueChanged.AddListener(StartSliderChange);
        vrstartSlider.onValueChanged.AddListener(VRStartSliderChange);
        smallSlider.onValueChanged.AddListener(SmallSliderChange);
        vrsmallSlider.onValueChanged.AddListener(VRSmallSliderChange);
        bigSlider.onValueChanged.AddListener(BigSliderChange);
        vrbigSlider.onValueChanged.AddListener(VRBigSliderChange);

        isDianYuanOn = true;
        lightMat.EnableKeyword("_EMISSION");
        lightMat.SetColor("_EmissionColor", new Color(0.0f, 0.6f, 0.0f));
        lerpSpeed = 5;

        kaiguanOffset = 0.08f;

        BuZhouYi();
    }

    /// <summary>
    /// Waits 0.1 seconds and then ends without doing anything else.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }


    /// <summary>
    /// Collapses any nonzero value to 1 on the desktop slider, so the switch state is treated as
    /// either 0 or 1. Setting a slider to the value it already holds raises no event, so the pair
    /// does not loop forever.
    /// </summary>
    void VRStartSliderChange(float f)
    {
        //如果滑块修改为0，那么就调用下面的方法
        if (vrstartSlider.value == 0)
        {
            startSlider.value = 0;
        }
        //否则
        else
        {
            startSlider.value = 1;
        }
    }

    /// <summary>
    /// Mirror of VRStartSliderChange. A value of 0.4, for example, leaves vrstartSlider at 1.
    /// </summary>
    void StartSliderChange(float f)
    {
        //如果滑块修改为0，那么就调用下面的方法
        if (startSlider.value == 0)
        {
            vrstartSlider.value = 0;
        }
        //否则
        else
        {
            vrstartSlider.value = 1;
        }
    }


    //小磁环设置的告诉调节
    void VRSmallSliderChange(float f)
    {
        smallSlider.value = f;
        smallSliderText.text = string.Format("{0:F1}k", smallSlider.value * 100);
        vrsmallSliderText.text = string.Format("{0:F1}k", smallSlider.value * 100);
    }

    /// <summary>
    /// Desktop counterpart. Setting vrsmallSlider here fires VRSmallSliderChange, which rewrites
    /// the same labels. The event then stops, because smallSlider already holds f.
    /// </summary>
    void SmallSliderChange(float f)
    {
        vrsmallSlider.value = f;
        smallSliderText.text = string.Format("{0:F1}k", smallSlider.value * 100);
        vrsmallSliderText.text = string.Format("{0:F1}k", smallSlider.value * 100);
    }



    //大磁环设置的高斯调节
    void VRBigSliderChange(float f)
    {
        bigSlider.value = f;
        bigSliderText.text = string.Format("{0:F1}m", bigSlider.value * 200);
        vrbigSliderText.text = string.Format("{0:F1}m", bigSlider.value * 200);
    }

    void BigSliderChange(float f)
    {
        vrbigSlider.value = f;
        bigSliderText.text = string.Format("{0:F1}m", bigSlider.value * 200);
        vrbigSliderText.text = string.Format("{0:F1}m", bigSlider.value * 200);
    }

    // Update is called once per frame
    void Update()
    {
        // Lets the world-space VR canvas take raycasts only while CameraMain_S.IsChange is true.
        // The component is looked up again on every frame.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        //开关角度归位
        if (startSlider.value == 1)
        {
            if (kaiguan.localEulerAngles.x != 0)
            {
                kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
        }
        else if (startSlider.value == 0)
        {
            if (kaiguan.localEulerAngles.x < 330)
            {
                kaiguan.localEulerAngles = new Vector3(300, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
            else if (Lab3D.mouseState == 0)
            {
                kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
                startSlider.value = 1;
            }
        }

        // While dir is on layer 8 and mouseState is 1, the lever is aimed at dir's first child and
        // the handle is kept on its forward axis. Only an x angle above 350 or below 5 counts as
        // on, so 352 gives 1 and 20 gives 0.
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            kaiguan.LookAt(dir.GetChild(0).position, Vector3.back);
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            if (kaiguan.localEulerAngles.x > 350 || kaiguan.localEulerAngles.x < 5)
            {
                startSlider.value = 1;
            }
            else
            {
                startSlider.value = 0;
            }
        }
        else
        {
            dir.gameObject.layer = 0;
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dir.LookAt(kaiguan.position, Vector3.back);
        }

        //电源按钮
        if (anNiu.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            DianYuanButtonOnClick();
            Lab3D.mouseState = 0;
        }

        //磁铁移动插值动画
        if (startSlider.value > 0 && isDianYuanOn)
        {
            if (vSmallRotation.localEulerAngles.z < 37)
            {
                vSmallRotation.localEulerAngles = Vector3.Lerp(vSmallRotation.localEulerAngles, new Vector3(vSmallRotation.localEulerAngles.x, vSmallRotation.localEulerAngles.y, 37.1f), lerpSpeed * Time.deltaTime);
            }
            else
            {
                vSmallRotation.localEulerAngles = new Vector3(vSmallRotation.localEulerAngles.x, vSmallRotation.localEulerAngles.y, 37.1f);
            }

            vBigRotation.localEulerAngles = Vector3.Lerp(vBigRotation.localEulerAngles, new Vector3(vBigRotation.localEulerAngles.x, vBigRotation.localEulerAngles.y, (vSmallRotation.localEulerAngles.z / 5) * bigSlider.value / smallSlider.value * 2), lerpSpeed * Time.deltaTime);
        }
        else
        {
            vSmallRotation.localEulerAngles = Vector3.Lerp(vSmallRotation.localEulerAngles, new Vector3(vSmallRotation.localEulerAngles.x, vSmallRotation.localEulerAngles.y, 0), lerpSpeed * Time.deltaTime);
            vBigRotation.localEulerAngles = Vector3.Lerp(vBigRotation.localEulerAngles, new Vector3(vBigRotation.localEulerAngles.x, vBigRotation.localEulerAngles.y, 0), lerpSpeed * Time.deltaTime);
        }

        //放大上面的数值框设置
        bigText.text = string.Format("{0:F1}", vBigRotation.localEulerAngles.z / 37.1f * 10);

        // Readouts of 10 or more are placed at x 0.052 instead of 0.04 so the extra digit fits.
        if (vBigRotation.localEulerAngles.z / 37.1f * 10 < 10)
        {
            bigText.transform.localPosition = new Vector3(0.04f, bigText.transform.localPosition.y, bigText.transform.localPosition.z);
        }
        else
        {
            bigText.transform.localPosition = new Vector3(0.052f, bigText.transform.localPosition.y, bigText.transform.localPosition.z);
        }

        //放大小磁铁旋转角度轴的上的数值显示
        smallText.text = string.Format("{0:F1}", (vSmallRotation.localEulerAngles.z / 37.1f * 2));

        //夹子放下后按位置设置档位
        if (Lab3D.mouseState == 0)
        {
            jiaZiLeft.gameObject.layer = 0;
            jiaZiRight.gameObject.layer = 0;

            if (jiaZiLeft.localPosition.x < -0.155f)
            {
                jiaZiLeftTc.localPosition = new Vector3(-0.178f, 0.193f, jiaZiLeft.localPosition.z);
                bigSlider.value = 1;
            }
            else if (jiaZiLeft.localPosition.x > -0.155f && jiaZiLeft.localPosition.x < -0.115f)
            {
                jiaZiLeftTc.localPosition = new Vector3(-0.135f, 0.193f, jiaZiLeft.localPosition.z);
                bigSlider.value = 2;
            }
            else
            {
                jiaZiLeftTc.localPosition = new Vector3(-0.093f, 0.193f, jiaZiLeft.localPosition.z);
                bigSlider.value = 3;
            }

            if (jiaZiRight.localPosition.x < 0.075f)
            {
                jiaZiRightTc.localPosition = new Vector3(0.045f, 0.193f, jiaZiRight.localPosition.z);
                smallSlider.value = 1;
            }
            else
            {
                jiaZiRightTc.localPosition = new Vector3(0.101f, 0.193f, jiaZiRight.localPosition.z);
                smallSlider.value = 2;
            }

            // The bulb may be switched on here, but the block further down sets its final state
            // for this frame from startSlider.
            if (isDianYuanOn)
                dengPao.gameObject.SetActive(true);
        }

        // The left wire pieces follow the clip. leftCp004 takes leftCp005's local x, and leftCp003
        // sits 0.01 to its left.
        if (jiaZiLeft.position != leftCp005.position)
        {
            leftCp005.position = jiaZiLeft.position;
            leftCp004.localPosition = new Vector3(leftCp005.localPosition.x, leftCp004.localPosition.y, leftCp004.localPosition.z);
            leftCp003.localPosition = new Vector3(leftCp004.localPosition.x - 0.01f, leftCp003.localPosition.y, leftCp003.localPosition.z);
        }

        // The right wire end follows its clip, and rightCp003 sits 0.011 to the right of
        // rightCp004 in local x.
        if (jiaZiRight.position != rightCp004.position)
        {
            rightCp004.position = jiaZiRight.position;
            rightCp003.localPosition = new Vector3(rightCp004.localPosition.x + 0.011f, rightCp003.localPosition.y, rightCp003.localPosition.z);
        }

        //发光
        if (startSlider.value == 1 && isDianYuanOn)
        {
            dengPao.gameObject.SetActive(true);
            light.intensity = 1.5f + bigSlider.value / smallSlider.value;
            light.color = new Color(light.color.r, (150.0f + bigSlider.value / smallSlider.value * 20) / 255, light.color.b);
        }
        else
        {
            dengPao.gameObject.SetActive(false);
        }

        //电路元件显示数字
        if (isDianYuanOn && startSlider.value == 1)
        {
            rightTwo.gameObject.SetActive(true);
            rightZero.gameObject.SetActive(false);

            if (smallSlider.value == 1)
            {
                if (bigSlider.value == 1)
                {
                    leftNumberOne.gameObject.SetActive(false);
                    leftNumberTwo.gameObject.SetActive(true);
                    leftOne.gameObject.SetActive(false);
                    leftTwo.gameObject.SetActive(false);
                    leftFour.gameObject.SetActive(true);
                    leftSix.gameObject.SetActive(false);
                    leftEight.gameObject.SetActive(false);
                }
                else if (bigSlider.value == 2)
                {
                    leftNumberOne.gameObject.SetActive(false);
                    leftNumberTwo.gameObject.SetActive(true);
                    leftOne.gameObject.SetActive(false);
                    leftTwo.gameObject.SetActive(false);
                    leftFour.gameObject.SetActive(false);
                    leftSix.gameObject.SetActive(false);
                    leftEight.gameObject.SetActive(true);
                }
                else if (bigSlider.value == 3)
                {
                    leftNumberOne.gameObject.SetActive(false);
                    leftNumberTwo.gameObject.SetActive(false);
                    leftOne.gameObject.SetActive(true);
                    leftTwo.gameObject.SetActive(true);
                    leftFour.gameObject.SetActive(false);
                    leftSix.gameObject.SetActive(false);
                    leftEight.gameObject.SetActive(false);
                }
            }
            else if (smallSlider.value == 2)
            {
                if (bigSlider.value == 1)
                {
                    leftNumberOne.gameObject.SetActive(false);
                    leftNumberTwo.gameObject.SetActive(true);
                    leftOne.gameObject.SetActive(false);
                    leftTwo.gameObject.SetActive(true);
                    leftFour.gameObject.SetActive(false);
                    leftSix.gameObject.SetActive(false);
                    leftEight.gameObject.SetActive(false);
                }
                else if (bigSlider.value == 2)
                {
                    leftNumberOne.gameObject.SetActive(false);
                    leftNumberTwo.gameObject.SetActive(true);
                    leftOne.gameObject.SetActive(false);
                    leftTwo.gameObject.SetActive(false);
                    leftFour.gameObject.SetActive(true);
                    leftSix.gameObject.SetActive(false);
                    leftEight.gameObject.SetActive(false);
                }
                else if (bigSlider.value == 3)
                {
                    leftNumberOne.gameObject.SetActive(false);
                    leftNumberTwo.gameObject.SetActive(true);
                    leftOne.gameObject.SetActive(false);
                    leftTwo.gameObject.SetActive(false);
                    leftFour.gameObject.SetActive(false);
                    leftSix.gameObject.SetActive(true);
                    leftEight.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            rightZero.gameObject.SetActive(true);
            rightTwo.gameObject.SetActive(false);
            leftNumberOne.gameObject.SetActive(true);
            leftNumberTwo.gameObject.SetActive(true);
            leftOne.gameObject.SetActive(false);
            leftTwo.gameObject.SetActive(false);
            leftFour.gameObject.SetActive(false);
            leftSix.gameObject.SetActive(false);
            leftEight.gameObject.SetActive(false);
        }

        //拖动夹子时断开电路
        if (Lab3D.mouseState == 1)
        {
            if (jiaZiLeft.gameObject.layer == 8)
            {
                leftNumberOne.gameObject.SetActive(true);
                leftNumberTwo.gameObject.SetActive(true);
                leftOne.gameObject.SetActive(false);
                leftTwo.gameObject.SetActive(false);
                leftFour.gameObject.SetActive(false);
                leftSix.gameObject.SetActive(false);
                leftEight.gameObject.SetActive(false);
                dengPao.gameObject.SetActive(false);
                jiaZiLeft.position = new Vector3(jiaZiLeft.position.x, 0.24f, jiaZiLeft.position.z);
            }

            if (jiaZiRight.gameObject.layer == 8)
            {
                leftNumberOne.gameObject.SetActive(true);
                leftNumberTwo.gameObject.SetActive(true);
                leftOne.gameObject.SetActive(false);
                leftTwo.gameObject.SetActive(false);
                leftFour.gameObject.SetActive(false);
                leftSix.gameObject.SetActive(false);
                leftEight.gameObject.SetActive(false);
                dengPao.gameObject.SetActive(false);
                jiaZiRight.position = new Vector3(jiaZiRight.position.x, 0.24f, jiaZiRight.position.z);
            }
        }
    }

    //电源按钮实现
    public void DianYuanButtonOnClick()
    {
        //如果当前电源处于开启状态
        if (isDianYuanOn)
        {
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, 20);

            lightMat.SetColor("_EmissionColor", new Color(0.0f, 0f, 0.0f));
            //开关变成关，灯和相关分线隐藏
            isDianYuanOn = !isDianYuanOn;
            dianYuanLight.gameObject.SetActive(false);
        }
        else
        {
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, -20);

            lightMat.SetColor("_EmissionColor", new Color(0.0f, 0.6f, 0.0f));
            //开关变成开，灯和相关分线激活
            isDianYuanOn = !isDianYuanOn;
            dianYuanLight.gameObject.SetActive(true);
        }
        anNiu.gameObject.layer = 0;
        ShowLine.UseObj = null;
    }

    //重开实验
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_059");
    }

    /// <summary>
    /// Sets the lamp material's emission back to black when this object is destroyed.
    /// </summary>
    public void OnDestroy()
    {
        lightMat.SetColor("_EmissionColor", new Color(0.0f, 0f, 0.0f));
    }

    //操作注意提示
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["MessageTitle"], Lab3D.languagesDic["XieTiMsg"]);
    }

    //应用退出
    public void OnApplicationQuit()
    {

    }

}
