/*
 * Runs an interactive circuit experiment with two draggable lever switches, a sliding rheostat, an
 * ammeter and a voltmeter whose needles and readouts follow a simple series-circuit formula. Start
 * wires both restart buttons, sets the camera start points and resets the state. Update then does
 * all the work each frame, in this order: VR canvas raycasting, switch dragging and snapping,
 * rheostat resistance, meter needles and texts, and the three-step prompt. The switch flags
 * isClose01 and isClose02 are the shared state: the drag logic sets them, and the meter logic and
 * the step counter read them in the same frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_gao_034 : MonoBehaviour
{
    /// <summary>
    /// 单例
    /// </summary>
    public static phy_gao_034 instance;
    private Button againButton;//扮演再次实验按钮
    private Button vragainButton;//扮演再次实验按钮
    private Transform canvas;//用来管理除Button之外的其他UI
    private Transform vrcanvas;//VR的UI画布
    private Transform cameraMain;//相机
    /// <summary>
    /// 开关1
    /// </summary>
    public GameObject kaiguan01;
    /// <summary>
    /// 开关2
    /// </summary>
    public GameObject kaiguan02;
    /// <summary>
    /// 开关1拉杆放置位置
    /// </summary>
    public GameObject laganPosition01;
    /// <summary>
    /// 开关1拉杆
    /// </summary>
    public GameObject laGan01;
    /// <summary>
    /// 开关1拖拉位置
    /// </summary>
    public GameObject tuolaPosition01;
    /// <summary>
    /// 开关2拉杆放置位置
    /// </summary>
    public GameObject laganPosition02;
    /// <summary>
    /// 开关2拉杆
    /// </summary>
    public GameObject laGan02;
    /// <summary>
    /// 开关2拖拉位置
    /// </summary>
    public GameObject tuolaPosition02;
    /// <summary>
    /// 开关1指针
    /// </summary>
    public GameObject zhizhenRotate01;
    /// <summary>
    /// 开关2指针
    /// </summary>
    public GameObject zhizhenRotate02;
    /// <summary>
    /// 开关1指针变化角度
    /// </summary>
    private float angleA;
    /// <summary>
    /// 开关2指针变化角度
    /// </summary>
    private float angleV;
    /// <summary>
    /// 滑动变阻器
    /// </summary>
    public GameObject huadong;
    /// <summary>
    /// 电流表
    /// </summary>
    public GameObject dianliuA;
    /// <summary>
    /// 电压表
    /// </summary>
    public GameObject dianyaV;
    /// <summary>
    /// 滑动电阻阻值
    /// </summary>
    public GameObject moveDianzu;
    /// <summary>
    /// 开关1是否闭合
    /// </summary>
    private bool isClose01=false;
    /// <summary>
    /// 开关2是否闭合
    /// </summary>
    private bool isClose02 = false;
    /// <summary>
    /// 测试电阻阻值
    /// </summary>
    private float r;
    /// <summary>
    /// 标准电阻阻值
    /// </summary>
    private float R;
    /// <summary>
    /// 滑动电阻阻值
    /// </summary>
    private float moveR;
    /// <summary>
    /// 步骤计数
    /// </summary>
    private int buzhouNum = 0;
    /// <summary>
    /// 扮演按钮文字
    /// </summary>
    public Text restartText;
    /// <summary>
    /// 扮演按钮文字
    /// </summary>
    public Text vrrestartText;
    /// <summary>
    /// 开关A的参数
    /// </summary>
    public TextMesh kaiGuanATx;
    /// <summary>
    /// 开关B的参数
    /// </summary>
    public TextMesh kaiGuanBTx;
    /// <summary>
    /// 定值电阻的参数
    /// </summary>
    public TextMesh dingZhiTx;
    /// <summary>
    /// 电源的参数
    /// </summary>
    public TextMesh neiZuTx;
    /// <summary>
    /// 改变语言
    /// </summary>
	public void ChangeLanguage()
    {
        // Both the PC and VR restart buttons get the same localized label;
        // ChangePanelControlButton is then given only the VR text.
        restartText.text = Lab3D.languagesDic[Lab3D.instance.TempString1];
        vrrestartText.text = Lab3D.languagesDic[Lab3D.instance.TempString1];
        Lab3D.ChangePanelControlButton(vrrestartText);
    }
    /// <summary>
    /// 开始
    /// </summary>
	void Start()
    {
        // ChangeLanguage runs before instance is assigned, so it must not rely on
        // phy_gao_034.instance.
        ChangeLanguage();//改变语言
        instance = this;
        Lab3D.titleNamePY = Lab3D.instance.TempString2;
        Lab3D.currentSceneTitleName = Lab3D.instance.TempString3;
        Lab3D.currentSceneNotesName = Lab3D.instance.TempString4;
        Lab3D.currentSceneName = "phy_gao_034";
        canvas = GameObject.Find(Lab3D.instance.TempString5).transform;
        againButton = canvas.Find(Lab3D.instance.TempString6).GetComponent<Button>();
        // The PC and VR restart buttons are found under their own canvases by the same child name,
        // and both reload the scene.
        againButton.onClick.AddListener(RestartScene);

        vrcanvas = GameObject.Find(Lab3D.instance.TempString7).transform;
        vragainButton = vrcanvas.Find(Lab3D.instance.TempString6).GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 1f, -1.5f);//PC端相机坐标
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.55f, 0f);//PC端相机很转坐标

        // Starting values are both switches open, both fixed resistances at 1, needles at zero and
        // the step counter on the first step; a restart reloads the scene, so Start runs again.
        isClose01 = false;
        isClose02 = false;
        r = 1;
        R = 1;
        angleA = 0;
        angleV = 0;
        moveR = 0;
        buzhouNum = 0;
    }
    /// <summary>
    /// 改变相机位置
    /// </summary>
    /// <returns></returns>
	IEnumerator ChangeViewPos()
    {
        // Only waits 0.1 seconds and then ends; it changes no camera state.
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// 重新开始
    /// </summary>
    void RestartScene()
    {
        // Reloading by scene name discards all runtime state, so a restart needs no manual reset.
        SceneManager.LoadScene("phy_gao_034");
    }
    /// <summary>
    /// 逻辑判断
    /// </summary>
	void Update()
    {
        // The VR canvas accepts pointer rays only while CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // With mouseState 0, both drag handles are put back on their drag anchors every frame.
        // This runs before the switch checks, so on a release frame the angle below is measured
        // from the anchor, not from where the handle was let go.
        if (Lab3D.mouseState == 0)
        {
            kaiguan01.transform.position = tuolaPosition01.transform.position;
            kaiguan02.transform.position = tuolaPosition02.transform.position;
        }

        // Layer 8 marks a switch handle that is taking part in a drag. The angle is between the
        // lever-to-handle vector and world right, from 0 to 180 degrees. While mouseState is 1,
        // the lever follows only inside 0 to 60 degrees and counts as closed below 10, so at 45
        // degrees it turns to 45 and stays open.
        if (kaiguan01.layer == 8)
        {
            float angle01 = Vector3.Angle(kaiguan01.transform.position - laGan01.transform.position, Vector3.right);
            if (Lab3D.mouseState == 1)
            {
                if (angle01 < 60 && angle01 > 0)
                {
                    laGan01.transform.localEulerAngles = new Vector3(0, 0, angle01);
                    if (angle01 < 10)
                    {
                        isClose01 = true;
                    }
                    else
                    {
                        isClose01 = false;
                    }
                }
            }
            else if (Lab3D.mouseState == 0)
            {
                // On release the lever snaps: above 30 degrees it opens at 60, otherwise it closes
                // at 0, so a release at 25 degrees closes it. The handle then leaves layer 8 and
                // ShowLine.UseObj is cleared, so this block runs once per release.
                if (angle01 > 30)
                {
                    laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                    isClose01 = false;
                }
                else
                {
                    laGan01.transform.localEulerAngles = new Vector3(0, 0, 0);
                    isClose01 = true;
                }
                kaiguan01.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // Same drag and snap rules as the first switch, acting on laGan02 and isClose02.
        if (kaiguan02.layer == 8)
        {
            float angle02 = Vector3.Angle(kaiguan02.transform.position - laGan02.transform.position, Vector3.right);
            if (Lab3D.mouseState == 1)
            {
                if (angle02 < 60 && angle02 > 0)
                {
                    laGan02.transform.localEulerAngles = new Vector3(0, 0, angle02);
                    if (angle02 < 10)
                    {
                        isClose02 = true;
                    }
                    else
                    {
                        isClose02 = false;
                    }
                }
            }
            else if (Lab3D.mouseState == 0)
            {
                if (angle02 > 30)
                {
                    laGan02.transform.localEulerAngles = new Vector3(0, 0, 60);
                    isClose02 = false;
                }
                else
                {
                    laGan02.transform.localEulerAngles = new Vector3(0, 0, 0);
                    isClose02 = true;
                }
                kaiguan02.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // Rheostat resistance is linear in the slider's local x: x 0 gives 5, x 0.0035 gives 4.5
        // and x 0.035 gives 0; the result is not clamped.
        moveR = -1000 * huadong.transform.localPosition.x / 7 + 5;
        // The label is the localized caption, then two Lab3D strings around the value, which is
        // formatted with the format string TempString268.
        moveDianzu.GetComponent<TextMesh>().text =Lab3D.languagesDic[Lab3D.instance.TempString360]+ Lab3D.instance.TempString269 + moveR.ToString(Lab3D.instance.TempString268) + Lab3D.instance.TempString270;

        if (isClose01)
        {
            if (isClose02)
            {
                // With both switches closed, current = 6 / (r + R + moveR), and the voltage is 6
                // minus the drop across r. With r = R = 1 and moveR = 5, the current is 6/7 ≈
                // 0.857 and the voltage ≈ 5.143. That gives an ammeter target of about 0.857·18.4
                // + 0.3 ≈ 16.07 degrees and a voltmeter target of about 5.143·11/3 ≈ 18.86
                // degrees.
                float current = 6 / (r + R + moveR);
                float voltage = 6 - r * current;
                float targetAngleA = current * 18.4f + 0.3f;
                float targetAngleV = voltage * 11 / 3;

                // Below target, the needle moves the fraction Time.deltaTime*10 of the gap each
                // frame, and Mathf.Lerp clamps that fraction to 1. Above target, Lerp(target,
                // angle, t) keeps only that fraction of the excess, so at 60 fps (t ≈ 0.17) a
                // needle 10 degrees high drops to about 1.7 degrees high in one frame.
                if (angleV < targetAngleV)
                {
                    angleV = Mathf.Lerp(angleV, targetAngleV, Time.deltaTime * 10);
                }
                else
                {
                    angleV = Mathf.Lerp(targetAngleV, angleV, Time.deltaTime * 10);
                }
                if (angleA < targetAngleA)
                {
                    angleA = Mathf.Lerp(angleA, targetAngleA, Time.deltaTime * 10);
                }
                else
                {
                    angleA = Mathf.Lerp(targetAngleA, angleA, Time.deltaTime * 10);
                }

                dianliuA.GetComponent<TextMesh>().text = current.ToString(Lab3D.instance.TempString268) + Lab3D.instance.TempString272;
                dianyaV.GetComponent<TextMesh>().text = voltage.ToString(Lab3D.instance.TempString268) + Lab3D.instance.TempString271;

                // angleV drives zhizhenRotate01 and angleA drives zhizhenRotate02; x and y keep
                // their current values and only z is set.
                zhizhenRotate01.transform.localEulerAngles = new Vector3(zhizhenRotate01.transform.localEulerAngles.x, zhizhenRotate01.transform.localEulerAngles.y, angleV);
                zhizhenRotate02.transform.localEulerAngles = new Vector3(zhizhenRotate02.transform.localEulerAngles.x, zhizhenRotate02.transform.localEulerAngles.y, angleA);
            }
            else
            {
                // With only the first switch closed, the readouts show fixed texts, the voltmeter
                // needle settles at 22 degrees and the ammeter needle falls to 0.
                dianliuA.GetComponent<TextMesh>().text = Lab3D.instance.TempString1306;
                dianyaV.GetComponent<TextMesh>().text = Lab3D.instance.TempString1308;

                if (angleV < 22)
                {
                    angleV = Mathf.Lerp(angleV, 22, Time.deltaTime * 10);
                }
                else
                {
                    angleV = Mathf.Lerp(22, angleV, Time.deltaTime * 10);
                }
                if (angleA > 0)
                {
                    angleA = Mathf.Lerp(angleA, 0, Time.deltaTime * 10);
                }
                else
                {
                    angleA = 0;
                }

                zhizhenRotate01.transform.localEulerAngles = new Vector3(zhizhenRotate01.transform.localEulerAngles.x, zhizhenRotate01.transform.localEulerAngles.y, angleV);
                zhizhenRotate02.transform.localEulerAngles = new Vector3(zhizhenRotate02.transform.localEulerAngles.x, zhizhenRotate02.transform.localEulerAngles.y, angleA);
            }
        }
        else
        {
            // With the first switch open, both needles ease toward 0; once an angle is no longer
            // positive it is set to exactly 0, which also clears any negative value.
            dianliuA.GetComponent<TextMesh>().text = Lab3D.instance.TempString1306;
            dianyaV.GetComponent<TextMesh>().text = Lab3D.instance.TempString1310;

            if (angleV > 0)
            {
                angleV = Mathf.Lerp(angleV, 0, Time.deltaTime * 10);
            }
            else
            {
                angleV = 0;
            }
            if (angleA > 0)
            {
                angleA = Mathf.Lerp(angleA, 0, Time.deltaTime * 10);
            }
            else
            {
                angleA = 0;
            }

            zhizhenRotate01.transform.localEulerAngles = new Vector3(zhizhenRotate01.transform.localEulerAngles.x, zhizhenRotate01.transform.localEulerAngles.y, angleV);
            zhizhenRotate02.transform.localEulerAngles = new Vector3(zhizhenRotate02.transform.localEulerAngles.x, zhizhenRotate02.transform.localEulerAngles.y, angleA);
        }

        // Prompt steps only go forward: step 1 shows until the first switch closes, step 2 until
        // the second closes, and then step 3 stays for good even if the switches open again. The
        // current step's prompt is sent to TiShiCtrl every frame.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isClose01)
            {
                buzhouNum = 1;
            }
        }
        else if (buzhouNum == 1)
        {
            BuZhouEr();
            if (isClose02)
            {
                buzhouNum = 2;
            }
        }
        else
        {
            BuZhouSan();
        }
    }
    /// <summary>
    /// 步骤一
    /// </summary>
    void BuZhouYi()
    {
        // Sends a title and a body, both looked up in the language dictionary, to the shared
        // prompt panel.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Lab3D.instance.TempString1290],Lab3D.languagesDic[Lab3D.instance.TempString1294]);
    }
    /// <summary>
    /// 步骤二
    /// </summary>
    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Lab3D.instance.TempString1298],Lab3D.languagesDic[Lab3D.instance.TempString1300]);
    }

    /// <summary>
    /// 步骤三
    /// </summary>
    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Lab3D.instance.TempString1302],Lab3D.languagesDic[Lab3D.instance.TempString1304]);

    }
    /// <summary>
    /// 退出程序/
    /// </summary>
    public void OnApplicationQuit()
    {
    }
}
