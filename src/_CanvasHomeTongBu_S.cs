/// <summary>
/// HomeCanvas界面脚本
/// </summary>
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Networking;

public partial class _CanvasHomeTongBu_S : MonoBehaviour
{
    //软件标题
    public UnityEngine.UI.Text XiaoBiaoTi;
    //临时字符
    private GameObject tmpText;
    //记录当前note样式
    public string strCurrentNoteType = "None";
    //实验列表
    public GameObject gmePanelItems;
    //滚动条
    public GameObject gmeScrollbarVertical;
    //图册滚动条
    public GameObject gmeScrollbarVertical_Pic;
    //列表title
    public UnityEngine.UI.Text gmePanelItemsTitle;
    //列表容器
    public GameObject gmeContentItems;
    //图册列表容器
    public GameObject gmeContentItems_Pic;
    //列表容器图册
    public GameObject gmeViewPort;
    //列表配套视口
    public GameObject gmeViewPort_Pic;
    //课件文字面板
    public GameObject gmeTextNote;
    //课件容器
    public GameObject gmeContentNote;
    //实验中的标题
    public GameObject gmeBigLabName;
    //实验中的左箭头翻页
    public GameObject gmeArrowLeft;
    //实验中的右箭头翻页
    public GameObject gmeArrowRight;
    //实验室场景图片
    public GameObject gmeRawImageLab;
    //课件界面中的左侧面板
    public GameObject gmePanelLeft;
    //搜索关键词输入框
    public InputField seachInput_Text;
    //搜索关键词输入框(图册)
    public InputField seachInput_Pic;
    //全部按钮
    public GameObject gmeButtonQuanBu;
    //力与物体的平衡按钮
    public GameObject gmeButtonLiYuWuTiPingHeng;
    //动量按钮
    public GameObject gmeButtonDongLiang;
    //光学按钮
    public GameObject gmeButtonGuangXue;
    //热学按钮
    public GameObject gmeButtonReXue;
    //电磁学按钮
    public GameObject gmeButtonDianCiXue;
    //直线运动按钮
    public GameObject gmeButtonZhiXianYunDong;
    //曲线运动按钮
    public GameObject gmeButtonQuXianYunDong;
    //牛顿运动定律按钮
    public GameObject gmeButtonNiuDunYunDongDingLv;
    //功能关系和机械能按钮
    public GameObject gmeButtonGongHeJiXieNeng;
    //机械振动和机械波按钮
    public GameObject gmeButtonJiXieZhenDongJiXieBo;
    //原子物理按钮
    public GameObject gmeButtonYuanZiWuLi;
    //其它按钮
    public GameObject gmeButtonQiTa;
    //实反课件简介按钮
    public GameObject gmeButtonJianJie;
    //实反课件目的按钮
    public GameObject gmeButtonMuDi;
    //实反课件器材按钮
    public GameObject gmeButtonQiCai;
    //实反课件步骤按钮
    public GameObject gmeButtonBuZhou;
    //实反课件结论按钮
    public GameObject gmeButtonJieLun;
    //实反课件原理按钮
    public GameObject gmeButtonYuanLi;
    //滚动条
    public Scrollbar scv;
    //课件界面中的名称
    public GameObject gmeTextTitle;
    //课件界面中的句读
    public GameObject gmeTextSellaVia;
    //讯飞词濑图片
    public GameObject gmeButtonXunFeiLogo;
    //右上角logo
    public GameObject gmeTopBarLogo;
    //页面窗口缩放监听
    float width;
    float height;
    //记录之前的宽高
    float oldWidth = 0;
    float oldHeight = 0;

    //文本列表的最大宽度
    float MaxWidth;
    int iRowCount;

    //关闭按钮
    public RectTransform closeButton;

    //滑动条
    public Slider slidrValue;
    //滑动条赋值文本
    public Text textValue;

    //列表
    //列表每行个数
    public int HCount = 5;

    //判断前置场景中是否处于冻结
    private bool isFreeze = false;
    //刷新图片
    private bool refresh = false;

    //文本数据
    string strJianJie, strMuDi, strQiCai, strBuZhou, strJieLun, strYuanLi;
    int j;

    //是否点击实验运行
    bool isClickRunButton = false;

    string childText;
    string searchText;

    //新增，图册滚轮加载图片的大小
    public static float Pic_sliderNum = 50;

    /// <summary>
    /// Static, so the chosen style survives this component being destroyed and recreated on a scene
    /// reload; Start passes it to ChnageStyle, and Update reads it to decide which list the mouse
    /// wheel scrolls (1 scrolls the text list, 0 scrolls the picture list).
    /// </summary>
    public static int _style = 0; // 0 卡片样式  1 文本样式

    //数组
    public GameObject[] PanelCenter;
    public GameObject[] Btn;

    int LastBtn = -1;

    /// <summary>
    /// Public and created empty here; nothing in this class adds to it.
    /// </summary>
    public List<int> remNum = new List<int>();

    int col = 4;

    float toProgress;
    float displayProgress;

    /// <summary>
    /// Awake runs before Start, so these header texts and logo states are in place before the lab
    /// list and notes are built.
    /// </summary>
    void Awake()
    {
        XiaoBiaoTi.text = "初中高中物理";
        // The top-bar logo is shown and the XunFei logo is hidden, so only one of the two appears
        // in the header.
        gmeTopBarLogo.SetActive(true);
        gmeButtonXunFeiLogo.SetActive(false);
        gmeTextSellaVia.SetActive(true);
        gmeTextTitle.GetComponent<Text>().text = "初中高中物理实验";
    }

    //改变Study和Test的语言
    public void ChangeLanguage()
    {
        // Copies six entries from Lab3D.languagesDic into Lab3D's static strings; the indexer
        // throws KeyNotFoundException if any of these keys is missing.
        Lab3D.languageSYJJStr = Lab3D.languagesDic["土木工程"];
        Lab3D.languageSYMDStr = Lab3D.languagesDic["初中"];
        Lab3D.languageSYQCStr = Lab3D.languagesDic["机械"];
        Lab3D.languageSYBZStr = Lab3D.languagesDic["高中"];
        Lab3D.languageSYJLStr = Lab3D.languagesDic["其他"];
        Lab3D.languageSYYLStr = Lab3D.languagesDic["大学"];

        // The second set of six fields takes the entries whose keys end in 判断, one for each key
        // above, in the same order.
        Lab3D.languageSYJJJudgeStr = Lab3D.languagesDic["土木工程判断"];
        Lab3D.languageSYMDJudgeStr = Lab3D.languagesDic["初中判断"];
        Lab3D.languageSYQCJudgeStr = Lab3D.languagesDic["机械判断"];
        Lab3D.languageSYBZJudgeStr = Lab3D.languagesDic["高中判断"];
        Lab3D.languageSYJLJudgeStr = Lab3D.languagesDic["其他判断"];
        Lab3D.languageSYYLJudgeStr = Lab3D.languagesDic["大学判断"];
    }

    void Start()
    {
        // The language strings are set before any list or note is drawn, so the refresh calls
        // below can read them.
        ChangeLanguage();
        // Copies Lab3D.isFreeze once at startup; a later change in Lab3D is not seen by this
        // field.
        isFreeze = Lab3D.isFreeze;
        //初始窗口尺寸
        width = this.gameObject.GetComponent<RectTransform>().rect.width;
        height = this.gameObject.GetComponent<RectTransform>().rect.height;
        oldWidth = 0;
        oldHeight = 0;
        // init must run before currentScene is read or RefreshLabs builds the list from
        // Phy_Gao_Labs.
        Phy_Gao_Labs.init();

        // With no scene remembered, "phy_gao_039" becomes the selected lab, so RefreshLabs and the
        // star check in Update always have a current scene to match.
        if (Phy_Gao_Labs.currentScene == "")
        {
            Phy_Gao_Labs.currentScene = "phy_gao_039";
        }
        RefreshLabs();

        // Restores the category chosen before, calling that button's Enter handler and then its
        // Down handler; an empty node selects All, and a name not in this chain selects no
        // category.
        if (Phy_Gao_Labs.currentNode == "")
        {
            OnQuanBuEnter();
            OnQuanBuDown();
        }
        else if (Phy_Gao_Labs.currentNode == "LiYuWuTiPingHeng")
        {
            OnLiYuWuTiPingHengEnter();
            OnLiYuWuTiPingHengDown();
        }
        else if (Phy_Gao_Labs.currentNode == "DongLiang")
        {
            OnDongLiangEnter();
            OnDongLiangDown();
        }
        else if (Phy_Gao_Labs.currentNode == "GuangXue")
        {
            OnGuangXueEnter();
            OnGuangXueDown();
        }
        else if (Phy_Gao_Labs.currentNode == "ReXue")
        {
            OnReXueEnter();
            OnReXueDown();
        }
        else if (Phy_Gao_Labs.currentNode == "DianCiXue")
        {
            OnDianCiXueEnter();
            OnDianCiXueDown();
        }
        else if (Phy_Gao_Labs.currentNode == "ZhiXianYunDong")
        {
            OnZhiXianYunDongEnter();
            OnZhiXianYunDongDown();
        }
        else if (Phy_Gao_Labs.currentNode == "QuXianYunDong")
        {
            OnQuXianYunDongEnter();
            OnQuXianYunDongDown();
        }
        else if (Phy_Gao_Labs.currentNode == "NiuDunYunDongDingLv")
        {
            OnNiuDunYunDongDingLvEnter();
            OnNiuDunYunDongDingLvDown();
        }
        else if (Phy_Gao_Labs.currentNode == "GongHeJiXieNeng")
        {
            OnGongHeJiXieNengEnter();
            OnGongHeJiXieNengDown();
        }
        else if (Phy_Gao_Labs.currentNode == "JiXieZhenDongJiXieBo")
        {
            OnJiXieZhenDongJiXieBoEnter();
            OnJiXieZhenDongJiXieBoDown();
        }
        else if (Phy_Gao_Labs.currentNode == "YuanZiWuLi")
        {
            OnYuanZiWuLiEnter();
            OnYuanZiWuLiDown();
        }
        else if (Phy_Gao_Labs.currentNode == "QiTa")
        {
            OnQiTaEnter();
            OnQiTaDown();
        }

        // The item panel is hidden after the category handlers run, so any panel those handlers
        // open is closed again at startup.
        gmePanelItems.SetActive(false);
        // Notes are refreshed after the current scene is settled, and the slider stays hidden
        // until another view shows it.
        RefreshNotes();
        slidrValue.gameObject.SetActive(false);
        // Applies the stored style last, after the lists and notes exist.
        ChnageStyle(_style);
    }

    //实验列表滚轮调整
    void Update()
    {
        float f;
        // Search runs every frame before the wheel is handled, whichever style is active.
        Search();
        if (_style == 1)
        {
            if (gmePanelItems.activeSelf)
            {
                // The scroll-wheel axis is positive when the wheel moves up and negative when it
                // moves down, and 0 when it does not move.
                f = Input.GetAxis("Mouse ScrollWheel");
                if (f > 0f)
                {
                    Debug.Log("刷新完毕");
                    // Moves the bar by 20 pixels as a share of the scrollable range (content
                    // height minus viewport height); with content 1020 and viewport 520, one notch
                    // adds 20/500 = 0.04.
                    gmeScrollbarVertical.GetComponent<Scrollbar>().value = gmeScrollbarVertical.GetComponent<Scrollbar>().value + 20 / (gmeContentItems.GetComponent<RectTransform>().rect.height - gmeViewPort.GetComponent<RectTransform>().rect.height);
                    // Clamps the value to 1, the top, whatever the step size was.
                    if (gmeScrollbarVertical.GetComponent<Scrollbar>().value > 1)
                    {
                        gmeScrollbarVertical.GetComponent<Scrollbar>().value = 1f;
                    }
                }
                else if (f < 0f)
                {
                    Debug.Log("滚轮滚动，搜索");
                    // The same 20-pixel step downward, clamped at 0, the bottom.
                    gmeScrollbarVertical.GetComponent<Scrollbar>().value = gmeScrollbarVertical.GetComponent<Scrollbar>().value - 20 / (gmeContentItems.GetComponent<RectTransform>().rect.height - gmeViewPort.GetComponent<RectTransform>().rect.height);
                    if (gmeScrollbarVertical.GetComponent<Scrollbar>().value < 0)
                    {
                        gmeScrollbarVertical.GetComponent<Scrollbar>().value = 0f;
                    }
                }
            }

            // Checks every lab entry; for each entry whose strUnityNO equals the current scene, it
            // sets the star button. If no entry matches, the star keeps its last state; if more
            // than one matches, the last one wins.
            int c = 0;
            while (c < Phy_Gao_Labs.labCount)
            {
                if (Phy_Gao_Labs.strUnityNO[c] == Phy_Gao_Labs.currentScene)
                {
                    // A demo lab gets the shizhong_1 sprite at full opacity with the button
                    // active; any other lab gets star_normal at alpha 127/255 (about half) with
                    // the button disabled.
                    if (Phy_Gao_Labs.isDemo[c])
                    {
                        // GameObject.Find finds only active objects, so this line needs an active
                        // object named "Star" in the scene.
                        GameObject.Find("Star").GetComponent<Image>().overrideSprite = Resources.Load("Image/shizhong_1", typeof(Sprite)) as Sprite;
                        GameObject.Find("Star").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                        GameObject.Find("Star").GetComponent<Button>().enabled = true;
                    }
                    else
                    {
                        GameObject.Find("Star").GetComponent<Image>().overrideSprite = Resources.Load("Image/star_normal", typeof(Sprite)) as Sprite;
                        GameObject.Find("Star").GetComponent<Image>().color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 127.0f / 255.0f);
                        GameObject.Find("Star").GetComponent<Button>().enabled = false;
                    }
                }
                c++;
            }
        }
        else if (_style == 0)
        {
            // In card style the wheel drives the picture list, but only while PanelCenter[1] is
            // active; PanelCenter needs at least two elements.
            if (PanelCenter[1].activeSelf)
            {
                f = Input.GetAxis("Mouse ScrollWheel");
                if (f > 0f)
                {
                    Debug.Log("刷新完毕");
                    // The same step as the text list (20 pixels over content height minus viewport
                    // height), using the picture content and viewport, then clamped to 0..1.
                    gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value + 20 / (gmeContentItems_Pic.GetComponent<RectTransform>().rect.height - gmeViewPort_Pic.GetComponent<RectTransform>().rect.height);
                    if (gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value > 1)
                    {
                        gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = 1;
                    }
                }
                else if (f < 0f)
                {
                    Debug.Log("滚轮滚动，搜索");
                    gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value - 20 / (gmeContentItems_Pic.GetComponent<RectTransform>().rect.height - gmeViewPort_Pic.GetComponent<RectTransform>().rect.height);
                    if (gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value < 0)
                    {
                        gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = 0f;
                    }
                }
            }
        }
    }
}
