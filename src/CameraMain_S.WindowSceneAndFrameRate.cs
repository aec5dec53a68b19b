/*
 * Drags the active UI panel with the mouse and keeps it inside the canvas. It also takes string
 * messages from the host platform to load scenes or pass data to Lab3D, and switches lab scenes
 * with per-scene physics settings. Update_Frame counts frames and, every updateInterval, computes
 * fps and notifies OnFrameChanged subscribers; while isCheck_Frame is set it also feeds
 * Check_Frame. Check_Frame keeps a ring of readings and steps the quality state down as the
 * average drops. Init_Frame must run before this so the state starts at 0 with checking on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.VR;
using System.Runtime.InteropServices;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;

public partial class CameraMain_S : MonoBehaviour
{
    #region 窗体控制

    /// <summary>
    /// 窗体控制
    /// </summary>
    public void OnPanelControlMove()
    {
        RectTransform panelControl;
        //父窗体的Tr;
        RectTransform gmeCanvasTr;

        // Lab3D.gmePanelControlDown holds the panel being dragged; with none set, nothing moves.
        if (Lab3D.gmePanelControlDown == null)
        {
            return;
        }
        if (Lab3D.gmePanelControlDown.GetComponent<_PanelShowModal_S>() == null)
        {
            panelControl = Lab3D.gmePanelControlDown.GetComponent<RectTransform>();
        }
        else
        {
            // A panel carrying _PanelShowModal_S moves only when its modal level is at least
            // Lab3D.iShowModalLevel, so panels below the current modal layer stay put.
            if (Lab3D.gmePanelControlDown.GetComponent<_PanelShowModal_S>().iShowModalLevel < Lab3D.iShowModalLevel)
            {
                return;
            }
            else
            {
                panelControl = Lab3D.gmePanelControlDown.GetComponent<RectTransform>();
            }
        }
        gmeCanvasTr = gmeCanvas.GetComponent<RectTransform>();

        //宽度
        float panelControlWidth = (panelControl.rect.width * panelControl.localScale.x);
        //高度
        float panelControlHeight = panelControl.rect.height * panelControl.localScale.y;

        // The offset is measured against the mouse position stored in Lab3D, not against the last
        // frame's Input value.
        float fMouseOffsetX;
        fMouseOffsetX = Input.mousePosition.x - Lab3D.mouseX;
        float fMouseOffsetY;
        fMouseOffsetY = Input.mousePosition.y - Lab3D.mouseY;

        // Moves under one pixel on both axes skip the translate, but the clamping below still runs
        // every call.
        if (Mathf.Abs(fMouseOffsetX) > 1 || Mathf.Abs(fMouseOffsetY) > 1)
        {
            if (Is3D || IsVR)
            {
                // In 3D or VR the pixel offset is scaled by 0.0035 / (screen-to-canvas ratio);
                // with a 1920 screen and a 1920 canvas the ratio is 1, so a 10 pixel drag moves
                // the panel 0.035 units.
                float fScaleX = Screen.width / gmeCanvasTr.rect.width;
                float fScaleY = Screen.height / gmeCanvasTr.rect.height;
                panelControl.Translate(new Vector3(fMouseOffsetX / (fScaleX / 0.0035f), fMouseOffsetY / (fScaleY / 0.0035f), 0f));
            }
            else
            {
                panelControl.Translate(new Vector3(fMouseOffsetX, fMouseOffsetY, 0f));
            }
        }

        //限制X轴移动范围
        if (panelControl.anchoredPosition.x > -panelControlWidth / 2 - 1)
        {
            // X stays between -canvasWidth + halfWidth + 1 and -halfWidth - 1; a 1920 canvas with
            // a 400 wide panel gives -1719 to -201.
            panelControl.anchoredPosition = new Vector2(-panelControlWidth / 2 - 1, panelControl.anchoredPosition.y);
        }
        else
        if (panelControl.anchoredPosition.x < -gmeCanvasTr.rect.width + panelControlWidth / 2 + 1)
        {
            panelControl.anchoredPosition = new Vector2(-gmeCanvasTr.rect.width + panelControlWidth / 2 + 1, panelControl.anchoredPosition.y);
        }
        //限制Y轴移动范围 屏幕坐标和UI坐标不同，顾上方向是正值
        if (panelControl.anchoredPosition.y > (gmeCanvasTr.rect.height - panelControlHeight) / 2)
        {
            // Y is clamped symmetrically around zero by half the spare height; a 1080 canvas with
            // a 300 tall panel allows -390 to 390.
            panelControl.anchoredPosition = new Vector2(panelControl.anchoredPosition.x, (gmeCanvasTr.rect.height - panelControlHeight) / 2);
        }
        else if (panelControl.anchoredPosition.y < (-gmeCanvasTr.rect.height + panelControlHeight) / 2)
        {
            panelControl.anchoredPosition = new Vector2(panelControl.anchoredPosition.x, (-gmeCanvasTr.rect.height + panelControlHeight) / 2);
        }
    }
    #endregion
    #region Android传参
    /// <summary>
    /// window传参
    /// </summary>
    /// <param name="parameter"></param>
    public void WindowsActivate(string parameter)
    {
        // Hands the raw string and cameraMain to Lab3D.FunAW without checking it.
        Lab3D.FunAW(parameter, cameraMain);
    }
    /// <summary>
    /// window场景跳转
    /// </summary>
    /// <param name="parameter">场景名</param>
    public void WindowsLoadName(string parameter)
    {
        // The scene name is prefixed with the LabScenes/ folder before Lab3D.FunLoadScene loads
        // it.
        Lab3D.FunLoadScene("LabScenes/" + parameter);
    }
    /// <summary>
    /// window资源相对路径
    /// </summary>
    /// <param name="parameter">资源相对路径</param>
    public void WindowsLoadResource(string parameter)
    {
        // Only stores the relative path in Lab3D.strTitleNameDatas; nothing loads here.
        Lab3D.strTitleNameDatas = parameter;
    }
    /// <summary>
    /// 安卓场景跳转
    /// </summary>
    /// <param name="parameter"></param>
    public void AndroidLoadName(string parameter)
    {
        Lab3D.FunLoadScene("LabScenes/" + parameter);
    }
    /// <summary>
    /// 安卓不需要得场景跳转
    /// </summary>
    /// <param name="parameter"></param>
    public void AndroidLoadResource(string parameter)
    {
        Lab3D.strTitleNameDatas = parameter;
    }
    /// <summary>
    /// 安卓接受传参
    /// </summary>
    /// <param name="parameter"></param>
    public void AndroidActivate(string parameter)
    {
        Lab3D.FunAA(parameter);
    }

    #endregion

    #region  在关闭页面或退出程序时解除
    void OnApplicationQuit()
    {
        PlayerPrefs.DeleteAll();//退出时软件删除本地保存登录记录
        // Leaves the window at 1600x900, windowed, when the app exits.
        Screen.SetResolution(1600, 900, false);
    }

    #endregion

    public void LoadLabScence(string t)
    {
        // Reloading the scene that is already active is skipped, so Lab3D.Init and the physics
        // settings below run only on a real switch.
        if (SceneManager.GetActiveScene().name != t)
        {
            Lab3D.Init();//当切换实验项目时初始化化数据
            switch (t)
            {
                case "phy_gao_098":
                case "phy_gao_100":
                case "phy_gao_101":
                    // Zero thresholds stop bodies from sleeping and keep slow bounces; a tiny
                    // contact offset and 7 solver iterations tighten contacts for these scenes.
                    Physics.bounceThreshold = 0f;
                    Physics.sleepThreshold = 0f;
                    Physics.defaultContactOffset = 1e-11f;
                    Physics.defaultSolverIterations = 7;
                    break;
                // These cases change a single setting and leave the rest as the previous scene
                // left them, because only the default branch resets all four.
                case "phy_gao_078":
                case "phy_gao_079":
                    Physics.sleepThreshold = 0f;
                    break;
                case "phy_gao_017":
                case "phy_gao_107":
                    Physics.defaultContactOffset = 0.0001f;
                    break;

                default:
                    Physics.bounceThreshold = 0.0001f;
                    Physics.sleepThreshold = 0.005f;
                    Physics.defaultContactOffset = 0.01f;
                    Physics.defaultSolverIterations = 3;
                    break;
            }
            SceneManager.LoadScene(t);
        }
    }
    #region 监测帧率

    /// <summary>
    /// Init this instance.
    /// </summary>
    private void Init_Frame()
    {
        // Starts in state 0 at quality level 3 with the Windows antialiasing value, with checking
        // enabled.
        Application.targetFrameRate = 120;
        curState_Frame = 0;
        isCheck_Frame = true;
        QualitySettings.SetQualityLevel(3);
        QualitySettings.antiAliasing = initAntiAliasing_OS_WINDOWS;
    }
    /// <summary>
    /// 计算当前FPS
    /// </summary>
    private void Update_Frame()
    {
        frames++;

        // For example, if updateInterval were 0.5 and 40 frames fell in 0.52 seconds, fps would be
        // about 76.9.
        if (Time.realtimeSinceStartup > lastInterval + updateInterval)
        {
            fps = (float)(frames / (Time.realtimeSinceStartup - lastInterval));
            frames = 0;
            lastInterval = Time.realtimeSinceStartup;

            if (te != null)
            {
                te(fps);
            }

            if (isCheck_Frame)
            {
                Check_Frame(fps);
            }
        }
    }

    /// <summary>
    /// 检查
    /// </summary>
    /// <param name="curFPS">Current F.</param>
    private void Check_Frame(float curFPS)
    {
        float avgFPS = 0;

        // Until the list holds updateCount_Frame readings they are only collected, so no quality
        // decision is made early.
        if (list_fps.Count < updateCount_Frame)
        {
            list_fps.Add(curFPS);
            return;
        }

        // After that, curCount_Frame wraps through the slots, overwriting the oldest reading.
        list_fps[curCount_Frame] = curFPS;
        curCount_Frame++;

        if (curCount_Frame >= updateCount_Frame)
        {
            curCount_Frame = 0;
        }
        avgFPS = 0;

        for (int i = 0; i < list_fps.Count; i++)
        {
            avgFPS += list_fps[i];
        }

        // Readings of 30, 32, 28, 29 and 31 with a count of 5 average 30, which meets the state 0
        // threshold.
        avgFPS = avgFPS / updateCount_Frame;

        switch (curState_Frame)
        {
            // In LOW Mode
            case 0:
                //能够达到APP运行的最低不卡顿的帧数
                if (avgFPS <= 30)
                {
                    // Drops to quality level 2 with 2x antialiasing, reports state 1, and pauses
                    // checking for 5 seconds before ResumeCheck_Frame turns it back on.
                    isCheck_Frame = false;
                    curState_Frame = 1;
                    UnityEngine.QualitySettings.SetQualityLevel(2);
                    UnityEngine.QualitySettings.antiAliasing = 2;
                    if (tg != null)
                    {
                        tg(curState_Frame);
                    }
                    StartCoroutine(WaitForSeconds(5, ResumeCheck_Frame));
                }
                break;

            // In HIGH Mode
            case 1:
                if (avgFPS <= 20)
                {
                    // State 2 changes no quality setting here, and nothing in this code resumes
                    // checking afterwards.
                    isCheck_Frame = false;
                    curState_Frame = 2;
                    if (tg != null)
                    {
                        tg(curState_Frame);
                    }
                }
                break;

            default:
                return;
        }
    }
    #endregion

    #region 自定义事件
    /// <summary>
    /// Static events over te and tg, which are invoked only when they have subscribers.
    /// </summary>
    public static event ChangeFrame OnFrameChanged
    {
        add { te += value; }
        remove { te -= value; }
    }

    public static event ChangeQuality OnQualityChanged
    {
        add { tg += value; }
        remove { tg -= value; }
    }
    #endregion

    /// <summary>
    /// WaitForSeconds runs on scaled time, so Time.timeScale changes how long the pause lasts.
    /// </summary>
    IEnumerator WaitForSeconds(float time, Fun function)
    {
        yield return new WaitForSeconds(time);
        function();
    }
    /// <summary>
    /// 切换VR模式
    /// </summary>
    /// <param name="name">Name.</param>
    IEnumerator ChangeVRSDK(string name)
    {
        // Loads the named device, then toggles VR off and on across two end-of-frame waits so the
        // switch takes effect.
        VRSettings.LoadDeviceByName(name);
        VRSettings.enabled = true;
        yield return new WaitForEndOfFrame();
        VRSettings.enabled = false;
        Debug.Log("切换到" + name + "sdk");
        yield return new WaitForEndOfFrame();
        VRSettings.enabled = true;
        Debug.Log("XRSettings.loadedDeviceName ->  " + VRSettings.loadedDeviceName);
    }
    private void ResumeCheck_Frame()
    {
        isCheck_Frame = true;
    }
    IEnumerator GetTime()
    {
        //检测是否联网
        WWW www = new WWW(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21868));
        // Loops while the request is pending; a reply longer than 12 characters must contain '=',
        // and the first ten characters after it are read as a timestamp.
        while (!www.isDone)
        {
            yield return www;
            if (www.text.Length > 12)
            {
                //网路时间戳
                string url = www.text.Split(new char[] { '=' })[1].Substring(0, 10);
                //真正的时间
                DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                //因为时间从1970年开始算起，TimeSpan的0代表的是1/1/0001 12:00:00 AM 
                long toNow = long.Parse(url + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21968));
                // The timestamp digits plus an appended string are parsed as ticks and added to
                // the local epoch start.
                TimeSpan toNowSpan = new TimeSpan(toNow);

                DateTime dateTime = dtStart.Add(toNowSpan);

                // Quits the application once that network time is past the year limit in the code.
                if (dateTime.Year > 2017)
                {
                    Application.Quit();
                }
            }
        }
    }
}
