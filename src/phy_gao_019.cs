/*
 * Simulates drawing an ellipse with a loop of string around two pins. The pins are mirrored foci
 * on the x axis, the loop's total length is 0.85, and a pencil held taut sweeps out the curve.
 * While idle, Update keeps the foci symmetric as one is dragged, derives a, b and c from their
 * spacing and shows them in the info texts. OnClickDrawButton clears the curve and sets isDraw;
 * Update then advances the angle each frame, gets the polar radius from CalculateL and writes one
 * curve point per frame until a full turn. Update also switches between the desktop and VR cameras
 * and returns the demo stand to its stored pose after it is grabbed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class phy_gao_019 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null until this component's Start has run.
    /// </summary>
    public static phy_gao_019 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;                                 
    /// <summary>
    /// Left and right pins; while one is dragged, Update mirrors the other about x = 0, so their x
    /// values stay opposite.
    /// </summary>
    public Transform leftJiaoDian;
    public Transform rightJiaoDian;
    public Transform pencil;
    public Transform abcTra;
    public Transform zhiText;
    public Transform leftText;
    public Transform rightText;
    public Transform cameraMain;
    public Text infoText;
    public Text vrinfoText;
    public LineRenderer leftLine;
    public LineRenderer rightLine;
    public LineRenderer middleLine;
    public LineRenderer curvyLine;
    /// <summary>
    /// True while the curve is being traced; OnClickDrawButton sets it and Update clears it once
    /// angel reaches 360.
    /// </summary>
    public bool isDraw;
    /// <summary>
    /// As computed in Update, a and b are the semi-axes and c is half the pin spacing; l is the
    /// working radius of CalculateL's bisection.
    /// </summary>
    public float a, b, c, l;                      //a椭圆长轴,b椭圆短轴,椭圆焦距
    public float detal;                             //偏量
    /// <summary>
    /// Sweep angle in degrees, measured from the +z axis toward +x; at angelSpeed 80 a full turn
    /// takes about 4.5 s.
    /// </summary>
    public float angel;                             //角度变量
    public float angelSpeed;                        //角度变化速度
    /// <summary>
    /// Slot in curvyLine for the next traced point; OnClickDrawButton resets it to 0 and the first
    /// traced point lands in slot 1.
    /// </summary>
    public int index = 0;                           //索引，计算椭圆的坐标
    public int numTest = 180;                           //试探次数的控制
    /// <summary>
    /// curvyLine uses numTotal * 4 slots, 1000 with this default.
    /// </summary>
    public int numTotal = 250;                          //显示线上的点
    public float beforePercent = 0.9f;
    public TCControler leftTC;
    public TCControler rightTC;
    public Transform lineTra;
    public Transform yanShiQi;
    public Vector3 targetPos;
    /// <summary>
    /// Set when the stand is picked in VR; while true and the button is up, Update eases the stand
    /// back to targetPos and targetRot.
    /// </summary>
    public bool isSelectLookMove = false;          //选中镜头是否移动
    public float moveSpeed;
    public Quaternion targetRot;
    public Text restartText;
    public Text vrrestartText;
    public Text drawBtnTx;
    public Text vrdrawBtnTx;
    public TextMesh leftFocus;
    public TextMesh rightFocus;

    /// <summary>
    /// Registers the instance, sets the lab camera pose and scene titles, wires both restart
    /// buttons to the same reload, loads the default parameters and shows the first step prompt.
    /// </summary>
    void Start()
    {
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("vrCanvas").transform;
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.8f, -1.45f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.43f, 0);

        ChangeLanguage();
        againButton = canvas.Find("Button").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Button").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.titleNamePY = "Section1_24_836_v3.0";
        Lab3D.currentSceneName = "phy_gao_019";
        Lab3D.currentSceneTitleName = "1_24_836  光的折射  v3.0";
        Lab3D.currentSceneNotesName = "Section1_24_836_v3.0";
        a = 0.325f;
        b = 0;
        c = 0;
        isDraw = false;
        index = 0;
        numTest = 180;//180(试探最大次数)
        numTotal = 250;//250(最大点的总数)
        beforePercent = 0.9f;
        // With these defaults this is 0.9 / 180 = 0.005.
        detal = beforePercent / numTest;
        l = 0.25f;
        angelSpeed = 80;
        abcTra.gameObject.SetActive(false);
        // The stand's starting pose is captured once; every later reset in Update returns it here.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        BuZhouYi();
    }

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["2003"];
        drawBtnTx.text = Lab3D.languagesDic["20034"];
        #region VR
        vrrestartText.text = Lab3D.languagesDic["2003"];
        vrdrawBtnTx.text = Lab3D.languagesDic["20034"];
        #endregion
        leftFocus.text = Lab3D.languagesDic["20040"];
        rightFocus.text = Lab3D.languagesDic["20041"];
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        // Tracks whichever camera is active so the labels can face it; the VR canvas takes ray
        // hits only in VR mode.
        if (CameraMain_S.IsChange)
        {
            cameraMain = ShowLine.VR_Head.transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            cameraMain = GameObject.Find("Main Camera").transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (isDraw)
        {
            // Layer 8 marks a picked pin; moving it back to layer 0 and clearing ShowLine.UseObj
            // drops the grab, so the foci stay put during tracing.
            if (leftJiaoDian.gameObject.layer == 8)
            {
                leftJiaoDian.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
            if (rightJiaoDian.gameObject.layer == 8)
            {
                rightJiaoDian.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
            middleLine.SetPosition(0, leftJiaoDian.position);
            middleLine.SetPosition(1, rightJiaoDian.position);
            leftLine.SetPosition(0, leftJiaoDian.position);
            rightLine.SetPosition(0, rightJiaoDian.position);

            // At 60 fps each frame adds about 1.33 degrees, so a full turn writes roughly 270
            // points.
            angel += Time.deltaTime * angelSpeed;
            if (angel >= 360)//完成
            {
                // After a full turn the markers for a, b and c are shown. In each marker, child 1
                // sits at the full length and child 2 at its midpoint.
                abcTra.gameObject.SetActive(true);
                abcTra.GetChild(0).GetChild(1).position = new Vector3(a, abcTra.GetChild(0).GetChild(1).position.y, abcTra.GetChild(0).GetChild(1).position.z);
                abcTra.GetChild(0).GetChild(2).position = new Vector3(a / 2, abcTra.GetChild(0).GetChild(2).position.y, abcTra.GetChild(0).GetChild(2).position.z);
                abcTra.GetChild(1).GetChild(1).position = new Vector3(abcTra.GetChild(1).GetChild(1).position.x, abcTra.GetChild(1).GetChild(1).position.y, b);
                abcTra.GetChild(1).GetChild(2).position = new Vector3(abcTra.GetChild(1).GetChild(2).position.x, abcTra.GetChild(1).GetChild(2).position.y, b / 2);
                abcTra.GetChild(2).GetChild(1).position = new Vector3(c, abcTra.GetChild(2).GetChild(1).position.y, abcTra.GetChild(2).GetChild(1).position.z);
                abcTra.GetChild(2).GetChild(2).position = new Vector3(c / 2, abcTra.GetChild(2).GetChild(2).position.y, abcTra.GetChild(2).GetChild(2).position.z);
                zhiText.gameObject.SetActive(false);
                leftText.gameObject.SetActive(false);
                rightText.gameObject.SetActive(false);

                // Slot 0 closes the loop at the curve's start (0, b), because the first traced
                // point went into slot 1.
                curvyLine.SetPosition(0, new Vector3(0, 0.0016f, b));
                index++;
                // Every unused slot gets a point whose x steps by 0.00001 from 0. These points all
                // lie on the curve next to (0, b), so the line no longer ends in points parked at
                // y = -10.
                for (int i = 0; index <= numTotal * 4 - 1; i++)
                {
                    curvyLine.SetPosition(index, new Vector3(0.00001f * i, 0.0016f, GetY(0.00001f * i)));
                    index++;
                }
                pencil.position = new Vector3(0, pencil.position.y, GetY(0));
                isDraw = false;
            }
            else
            {
                index++;
                // Converts polar to Cartesian with the angle taken from +z: at 0 degrees the point
                // is (0, b), and at 90 degrees it is (a, 0).
                float x1 = Mathf.Sin(angel * Mathf.Deg2Rad) * CalculateL(angel);
                float y1 = Mathf.Cos(angel * Mathf.Deg2Rad) * CalculateL(angel);
                curvyLine.SetPosition(index, new Vector3(x1, 0.0016f, y1));
                pencil.position = new Vector3(x1, pencil.position.y, y1);
            }
            // Each string segment runs from its pin to the pencil, at the pin's height.
            leftLine.SetPosition(1, new Vector3(pencil.position.x, leftJiaoDian.position.y, pencil.position.z));
            rightLine.SetPosition(1, new Vector3(pencil.position.x, rightJiaoDian.position.y, pencil.position.z));
        }
        else
        {
            angel = 0;
            detal = 0.9f / numTest;
            zhiText.LookAt(cameraMain, cameraMain.right);
            leftText.LookAt(cameraMain, cameraMain.right);
            rightText.LookAt(cameraMain, cameraMain.right);

            // A drag is detected by layer 8 together with mouseState 1. Mirroring the other pin to
            // -x keeps c equal on both sides, and the controller on that side is moved to match.
            if (leftJiaoDian.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                rightJiaoDian.position = new Vector3(-leftJiaoDian.position.x, rightJiaoDian.position.y, rightJiaoDian.position.z);
                abcTra.gameObject.SetActive(false);
                zhiText.gameObject.SetActive(true);
                leftText.gameObject.SetActive(true);
                rightText.gameObject.SetActive(true);
                rightTC.localPosition = rightJiaoDian.localPosition;
            }
            else if (rightJiaoDian.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                leftJiaoDian.position = new Vector3(-rightJiaoDian.position.x, leftJiaoDian.position.y, leftJiaoDian.position.z);
                abcTra.gameObject.SetActive(false);
                zhiText.gameObject.SetActive(true);
                leftText.gameObject.SetActive(true);
                rightText.gameObject.SetActive(true);
                leftTC.localPosition = leftJiaoDian.localPosition;
            }

            middleLine.SetPosition(0, leftJiaoDian.position);
            middleLine.SetPosition(1, rightJiaoDian.position);
            leftLine.SetPosition(0, leftJiaoDian.position);
            rightLine.SetPosition(0, rightJiaoDian.position);

            // The loop wraps both pins, so 2a + 2c = 0.85. For example, pins at x = ±0.1 give c =
            // 0.1, a = (0.85 - 0.2) / 2 = 0.325 and b = sqrt(0.105625 - 0.01) ≈ 0.309. A pin
            // spacing above 0.425 makes a < c, and Mathf.Sqrt then returns NaN.
            a = (0.85f - (rightJiaoDian.position.x - leftJiaoDian.position.x)) / 2;
            c = (rightJiaoDian.position.x - leftJiaoDian.position.x) / 2;
            b = Mathf.Sqrt(a * a - c * c);

            // While idle the pencil rests at the top of the minor axis, where tracing starts.
            pencil.position = new Vector3(0, pencil.position.y, b);
            // AC, BC and OC show a, b and c with up to three decimals.
            infoText.text = string.Format(Lab3D.languagesDic["2004"] + "AC={0:#0.###}m, BC={1:#0.###}m, OC={2:#0.###}m", a, b, c);
            #region VR
            vrinfoText.text = string.Format(Lab3D.languagesDic["2004"] + "AC={0:#0.###}m, BC={1:#0.###}m, OC={2:#0.###}m", a, b, c);
            #endregion
            // The 0.0025 z offset on the string ends is applied only while idle.
            leftLine.SetPosition(1, new Vector3(pencil.position.x, leftJiaoDian.position.y, pencil.position.z + 0.0025f));
            rightLine.SetPosition(1, new Vector3(pencil.position.x, rightJiaoDian.position.y, pencil.position.z + 0.0025f));
        }

        // In VR the stand loses its yanShiQi tag while tracing and is snapped to its stored pose,
        // and the tag is restored when idle. Each tag change is followed by
        // Lab3D.UpdatePlayerAndPlayerControl.
        if (CameraMain_S.IsChange)
        {
            if (isDraw)
            {
                if (yanShiQi.tag == "yanShiQi")
                {
                    yanShiQi.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "yanShiQi";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // Lerp with factor moveSpeed * deltaTime eases the stand back. Once it is within 1 mm
            // it snaps exactly, the line and pencil reappear and the return ends.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
                {
                    lineTra.gameObject.SetActive(true);
                    pencil.gameObject.SetActive(true);
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            // Picking the stand hides the line and pencil and flags the stand for return.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                lineTra.gameObject.SetActive(false);
                pencil.gameObject.SetActive(false);
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "yanShiQi")
        {
            // Leaving VR removes the tag and restores the stand's pose and the line's visibility
            // at once.
            yanShiQi.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
            lineTra.gameObject.SetActive(true);
            pencil.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 根据椭圆的角度变化来求半径的公式
    /// </summary>
    /// <param name="JiaoDu">角度</param>
    public float CalculateL(float JiaoDu)
    {
        // Bisection on r² (sin²/a² + cos²/b²) = 1 within [0, 0.5], starting at 0.25. It accepts a
        // sum within 0.0001 of 1, otherwise returns the last estimate after 1000 steps, and it
        // overwrites the field l. Example with a = 0.325, b ≈ 0.309 at 90 degrees: 0.25 gives
        // 0.592, so l goes to 0.375; that gives 1.331, so l goes to 0.3125, converging on 0.325.
        float max = 0.5f;
        float min = 0.0f;
        l = 0.25f;
        float sinPart = Mathf.Sin(JiaoDu * Mathf.Deg2Rad) * Mathf.Sin(JiaoDu * Mathf.Deg2Rad) / a / a;
        float cosPart = Mathf.Cos(JiaoDu * Mathf.Deg2Rad) * Mathf.Cos(JiaoDu * Mathf.Deg2Rad) / b / b;
        int count = 0;
        while (count < 1000)
        {
            if (l * l * sinPart + l * l * cosPart > 0.9999f && l * l * sinPart + l * l * cosPart < 1.0001f)
            {
                return l;
            }
            // A radius that is too short raises min and moves l halfway to max; one that is too
            // long lowers max and moves l halfway to min.
            if (l * l * sinPart + l * l * cosPart < 0.9999f)
            {
                min = l;
                l += (max - l) / 2;
            }
            else if (l * l * sinPart + l * l * cosPart > 1.0001f)
            {
                max = l;
                l -= (l - min) / 2;
            }
            count++;
        }
        return l;
    }

    /// <summary>
    /// Ignored while a trace runs. It recomputes a, b and c as Update does, parks all 1000 curve
    /// points at y = -10, and resets index so Update fills from slot 1. curvyLine must hold at
    /// least numTotal * 4 positions.
    /// </summary>
    public void OnClickDrawButton()
    {
        if (isDraw) return;
        isDraw = true;
        abcTra.gameObject.SetActive(false);
        c = (rightJiaoDian.position.x - leftJiaoDian.position.x) / 2;
        a = (0.85f - (rightJiaoDian.position.x - leftJiaoDian.position.x)) / 2;
        b = Mathf.Sqrt(a * a - c * c);
        index = 0;
        for (int i = 0; i < numTotal * 4; i++)
        {
            curvyLine.SetPosition(i, Vector3.down * 10);
        }
        zhiText.gameObject.SetActive(false);
        leftText.gameObject.SetActive(false);
        rightText.gameObject.SetActive(false);
    }
    //椭圆坐标方程
    public float GetY(float x)
    {
        // Upper half of the ellipse solved for z: x = 0 gives b, x = a gives 0, and |x| > a gives
        // NaN.
        return (b / a) * Mathf.Sqrt(a * a - x * x);
    }

    public void BuZhouYi()
    {
        // Shows the first step prompt through TiShiCtrl using two language entries.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["10007"], Lab3D.languagesDic["20024"]);
    }

    public void OnApplicationQuit()
    {
    }

    private void RestartScene()
    {
        // Reloading the scene runs Start again, which resets the pins, the curve and the
        // parameters.
        SceneManager.LoadScene("phy_gao_019");
    }
}
