/*
 * Holds the state and settings of a WebGL service manager component: a static instance slot, a
 * readiness flag, the lab name and lab data, and events for loading, saving, renaming and
 * screen-size changes. Serialized private fields let the Inspector set the lab mode, subject, HTTP
 * options, resource options and UI panels, while the plain private fields start at their C#
 * defaults.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// WebGL服务管理类
/// </summary>
public class WebGL_Mgr : MonoBehaviour
{
    #region 委托相关
    /// <summary>
    /// 加载实验数据
    /// </summary>
    public delegate void Load();
    /// <summary>
    /// 保存实验数据
    /// </summary>
    /// <param name="name">保存后用于替换实验室实验名的数据</param>
    public delegate void Save(string name);
    /// <summary>
    /// 改变实验名
    /// </summary>
    /// <param name="name"></param>
    public delegate void ChangeName(string name);
    /// <summary>
    /// 改变屏幕大小
    /// </summary>
    public delegate void ChangeScreenSize(bool doesInit);
    /// <summary>
    /// Being private, this delegate cannot type any of the public events below.
    /// </summary>
    private delegate void Fun();
    #endregion

    #region 单例&状态
    /// <summary>
    /// Unity does not serialize static fields, so this is null until code assigns it.
    /// </summary>
    public static WebGL_Mgr instance;

    /// <summary>
    /// Header attributes only group fields in the Inspector and have no runtime effect.
    /// </summary>
    [Header("State")]
    [SerializeField] private LabModel labModel = LabModel.TongBu;

    [SerializeField] private LabSubject labSubject = LabSubject.Phy;
    /// <summary>
    /// Values saved with the scene or prefab override these defaults.
    /// </summary>
    [SerializeField] private bool isLocalTest;
    /// <summary>
    /// WebGL初始化完成状态
    /// </summary>
    public bool IsReady_WebGL { get; private set; } = false;

    //写标志位
    private bool isWriting = false;

    /// <summary>
    /// 实验室实验名
    /// </summary>
    public string SyName { get; private set; } = "";

    /// <summary>
    /// 实验室实验数据
    /// </summary>
    public byte[] SyData { get; private set; } = new byte[1];
    #endregion

    #region 事件相关
    /// <summary>
    /// 加载实验数据事件
    /// </summary>
    public event Load Evt_LoadLabData;
    /// <summary>
    /// 保存实验数据事件
    /// </summary>
    public event Save Evt_SaveLabData;
    /// <summary>
    /// 改变实验名
    /// </summary>
    public event ChangeName Evt_ChangeName;
    /// <summary>
    /// 屏幕改变时
    /// </summary>
    public event ChangeScreenSize OnScreenChanged;

    #endregion

    #region 用户信息相关

    [Header("UserData")]
    [SerializeField] private WebGL_JD.SyID syID = WebGL_JD.SyID.唯一标识;
    /// <summary>
    /// Holds an int rather than a bool, starting at 0.
    /// </summary>
    private int isStudy = 0;

    #endregion

    #region WebGL相关成员
    /// <summary>
    /// With no initializer, this starts as null, not "" as SyName does.
    /// </summary>
    private string titleNameKey;

    private string strKey;
    /// <summary>
    /// 实验室准备成功标识
    /// </summary>
    [HideInInspector]
    public string strReady;

    private string strAppIDX;

    /// <summary>
    /// WebGL传来的数据
    /// </summary>
    private string strWebReturn;

    private readonly string strIV = "YOUR_IV_HERE";

    #endregion

    #region 网络请求相关
    private readonly string strIP = "http://203.0.113.10:8081";

    /// <summary>
    /// Http请求携带的Bearer令牌
    /// </summary>
    [Header("Http")]
    [SerializeField] private string token = "YOUR_API_TOKEN";
    [SerializeField] private WebGL_JD.Configuration config;
    /// <summary>
    /// Without SerializeField, this private field is not set from the Inspector.
    /// </summary>
    private WebGL_JD.Configuration_Subject config_Subject;
    /// <summary>
    /// Being readonly, this can only be assigned in an initializer or a constructor.
    /// </summary>
    private readonly WebGL_JD.HttpTool httpTool;
    #endregion

    #region 资源加载相关

    [Header("Resources")]
    [SerializeField] private bool useAssetBundle;
    [SerializeField] private Font font_Default;
    private Font font_Lab;
    private GameObject go_Labroom;
    /// <summary>
    /// The readonly reference can't be swapped later, but the list's contents can still change.
    /// </summary>
    private readonly List<GameObject> list_Objs_Load;

    #endregion

    #region 屏幕大小

    /// <summary>
    /// Both sizes start at 0, so any real screen size differs from the first stored one.
    /// </summary>
    private int width_Screen;
    private int height_Screen;
    private bool isChecking_Screen = false;
    #endregion

    #region 界面相关

    [Header("UI")] [SerializeField] private GameObject canvas_WebGL;

    [Header("Mask")]
    [SerializeField] private GameObject panel_Mask;

    private Image image_Mask;
    /// <summary>
    /// Every channel, alpha included, is 0.2, which gives a dark grey at 20% opacity.
    /// </summary>
    [SerializeField] private Color color_Mask = new Color(0.2f, 0.2f, 0.2f, 0.2f);

    /// <summary>
    /// 遮罩窗口当前状态
    /// </summary>
    private bool isActive_Mask = false;

    [Header("Download")]
    [SerializeField] private GameObject panel_Download;

    [SerializeField] private Slider slider_Progress;

    /// <summary>
    /// 下载窗口当前状态
    /// </summary>
    private bool isActive_Download = false;

    [Header("Message")]
    [SerializeField] private GameObject panel_Message;

    [SerializeField] private Text text_Message;

    [SerializeField] private Text text_Log;

    [SerializeField] private GameObject panel_Prompts;

    [SerializeField] private GameObject panel_Pool;
    private GameObject prefab_Prompt;
    /// <summary>
    /// Editable in the Inspector, like the prompt settings that follow it.
    /// </summary>
    [SerializeField] private float offsetY_Prompt = 900;
    [SerializeField] private float time_Prompt = 2;
    [SerializeField] private AnimationCurve curve_Prompt;
    [SerializeField] private float delay_Prompt = 2;
    [SerializeField] private bool canPrompt;
    [SerializeField] private Gradient gdt_Prompt;
    /// <summary>
    /// Without an initializer, this list and list_Error are null until code creates them.
    /// </summary>
    private List<String> list_Log;
    private List<String> list_Error;
    #endregion

    #region 状态延展类

    /// <summary>
    /// The settled states have even values (0 and 2) and the in-progress states have odd values (1
    /// and 3).
    /// </summary>
    private enum ActiveState
    {
        Opened = 0,
        Opening = 1,
        Closed = 2,
        Closing = 3
    }

    #endregion

    #region 实验室类型

    /// <summary>
    /// Unity saves enum fields as their integer values, so the explicit numbers keep saved
    /// Inspector choices tied to the same members.
    /// </summary>
    private enum LabModel
    {
        TongBu = 0,
        Discovery = 1,
        Library = 2
    }

    /// <summary>
    /// Phy is 0, the default an uninitialized field of this type would take.
    /// </summary>
    private enum LabSubject
    {
        Phy = 0,
        Chm = 1,
        Bly = 2
    }

    #endregion
}
