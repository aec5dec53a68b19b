/*
 * Runs a lab scene in which a lever switch drives a light and a three-step hint sequence. The
 * lever can be moved by dragging a handle or by two sliders, one on the screen canvas and one on
 * the VR canvas, which OnChangeValue keeps equal. Start wires both restart buttons and sets the
 * camera and title data. Each Update first settles the lever angle, the sliders and isOpen. It
 * then fades the light's brightness and colour from isOpen, and finally advances and shows the
 * current step hint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_gao_052 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static phy_gao_052 instance;//实例
    Button againButton, vragainButton;
    Transform canvas, vrcanvas;
    Transform cameraMain;
    public Slider kaiguan01;//开关滑动条
    public GameObject kaiguan02;//开关滑块
    public Slider vrkaiguan;//开关滑动条
    public GameObject laganPosition,//拉杆初始位置
        laGan, tuolaPosition;//拉杆
    public GameObject light;//探照灯
    /// <summary>
    /// Green channel of the light colour, taken from brightness by a clamped Lerp, so it stays
    /// between 0.5 and 0.8.
    /// </summary>
    public float colorNum;
    public bool isOpen;//开关是否打开
    float dianzuX,//电阻丝长度
        dianzuD;//电阻丝直径
    float dianya;//电压
    /// <summary>
    /// Brightness used while the switch is on.
    /// </summary>
    float intensity;//灯光亮度
    /// <summary>
    /// Brightness used for the fade after the switch is turned off.
    /// </summary>
    float intensity01;//灯光亮度
    /// <summary>
    /// True from the first frame the switch is on until the off fade reaches zero.
    /// </summary>
    bool isTishi;//提示是否显示
    /// <summary>
    /// Hint step: 0, then 1 after switching on, then 2 after switching off again. It never
    /// decreases.
    /// </summary>
    public int buzhouNum;
    public Text restartText, vrrestartText;//重置
    public Text kaiGuanTx, vrkaiGuanTx;//开关

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
        vrrestartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
        kaiGuanTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70306)];
        vrkaiGuanTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70306)];
        Lab3D.ChangePanelControlTextTop(kaiGuanTx);
        Lab3D.ChangePanelControlTextTop(vrkaiGuanTx);
    }

    void Start()
    {
        // Runs before instance is set, so these text fields must be assigned in the Inspector.
        ChangeLanguage();
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRUICanvas").transform;
        againButton = canvas.Find("Button_ChongXin").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Button_ChongXin").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.35f, -0.9f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0);
        Lab3D.currentSceneName = "phy_gao_052";
        Lab3D.currentSceneTitleName = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70536)];
        Lab3D.currentSceneNotesName = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70564)];
        Lab3D.titleNamePY = "";//用拼音取名Lab3D.titleName
        isTishi = false;
        intensity = 6;
        intensity01 = 8;
        colorNum = 0;
    }
    /// <summary>
    /// 切换观察位置
    /// </summary>
    /// <returns></returns>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);

    }
    void RestartScene()
    {
        // Reloading the scene rebuilds this component, which resets the step, lever and light.
        SceneManager.LoadScene("phy_gao_052");
    }
    void Update()
    {
        // The VR canvas takes raycasts only while CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        else
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;

        // When Lab3D.mouseState is 0, the handle is returned to tuolaPosition.
        if (Lab3D.mouseState == 0)
            kaiguan02.transform.position = tuolaPosition.transform.position;

        // Off layer 8, the sliders decide: value 1 puts the lever at 0 degrees and on, and any
        // other value puts it at 60 degrees and off.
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

        if (kaiguan02.layer == 8)
        {
            // Angle between the lever-to-handle offset and world right, in the range 0 to 180.
            float angle = Vector3.Angle(kaiguan02.transform.position - laGan.transform.position, Vector3.right);
            if (Lab3D.mouseState == 1)
            {
                // The lever follows the handle only for angles strictly between 0 and 60. Below 10
                // counts as on, so 8 turns it on and 25 turns it off.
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
                // On mouseState 0 the lever snaps to the nearer end. Above 30 it snaps off,
                // otherwise on. Either way the handle leaves layer 8 and ShowLine.UseObj is
                // cleared.
                if (angle > 30)
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 60);
                    isOpen = false;
                    kaiguan02.layer = 0;
                    ShowLine.UseObj = null;
                }
                else
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 0);
                    kaiguan01.GetComponent<Slider>().value = 1;
                    vrkaiguan.GetComponent<Slider>().value = 1;
                    isOpen = true;
                    kaiguan02.layer = 0;
                    ShowLine.UseObj = null;
                }
            }
        }

        if (isOpen)
        {
            // The check reads last frame's brightness, so it can stop just below 1.5. From 3 it
            // falls at 2.5 per second and stops after about 0.6 s.
            if (light.GetComponent<Light>().intensity > 1.5f)
                intensity -= 2.5f * Time.deltaTime;
            // At an intensity of 3 this gives 0.5 + 0.3 × 3/8 = 0.6125.
            colorNum = Mathf.Lerp(0.5f, 0.8f, intensity / 8);
            light.GetComponent<Light>().intensity = intensity;
            light.GetComponent<Light>().color = new Color(1, colorNum, 0.235f);
            isTishi = true;
            // Each new off fade then starts at 6, with colour 0.725, and falls at 9 per second,
            // which takes about 0.67 s.
            intensity01 = 6;
        }
        else
        {
            // The next switch-on starts its brightness from 3.
            intensity = 3;
            if (isTishi)
            {
                if (light.GetComponent<Light>().intensity > 0)
                    intensity01 -= 9 * Time.deltaTime;
                else
                    isTishi = false;
                colorNum = Mathf.Lerp(0.5f, 0.8f, intensity01 / 8);
                light.GetComponent<Light>().intensity = intensity01;
                light.GetComponent<Light>().color = new Color(1, colorNum, 0.235f);
            }
        }

        // These checks run in sequence, so a step change shows the next hint in the same frame.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isOpen)
                buzhouNum = 1;
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (!isOpen)
                buzhouNum = 2;
        }
        if (buzhouNum == 2)
        {
            BuZhouSan();
        }
    }

    /// <summary>
    /// 布置一
    /// </summary>
    void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36244)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36254)]);
    }
    /// <summary>
    /// 步骤二
    /// </summary>
    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36268)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36278)]);
    }
    /// <summary>
    ///步骤三
    /// </summary>
    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36292)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36302)]);
    }
    /// <summary>
    /// Copies the changed slider's value to the other one. Once both values match, a repeated call
    /// changes nothing.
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
