/*
 * Drives a collapsible step-selection panel: the panel slides down or back up by a fixed distance,
 * and clicking a step button highlights it and pushes that step's texts and settings into the
 * shared phy_gao_032 instance. Start caches the panel's resting position, wires the step buttons
 * and picks the slide distance from how many steps exist. Update then animates whichever direction
 * UpOrDown holds. OnClick_Step and SetNowStep share nowStep, the currently highlighted step, and
 * swap the highlight between it and the new step.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class phy_gao_032_FenBu : MonoBehaviour
{
    /// <summary>
    /// Any value set in the Inspector is replaced in Start by this object's own RectTransform.
    /// </summary>
    public RectTransform rectTransform;
    //新物质
    GameObject[] Obj_BuZhou;
    //Content
    public RectTransform Content;
    //三角符号
    public RectTransform SanJiaoXing;
    //滚动条组件
    public Scrollbar gmeScrollbar;
    //上下划界方向
    //1上 2下
    public int UpOrDown;
    //是否移动
    bool isMove;
    //原来位置
    public Vector2 oldPos;
    //现在需要操作的阶段

    public GameObject nowStep;
    //获取新物质个数
    int ChildNum;
    //移动距离
    public float MovePos;
    //向上向下指示UI
    public Transform upDownText;
    // Use this for initialization
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        oldPos = rectTransform.anchoredPosition;

        // The array is sized before the parent-name check, so under any other parent its entries
        // stay null and no step buttons are wired.
        Obj_BuZhou = new GameObject[Content.childCount];
        //只有在指定的父物体下才注册阶段按钮的点击
        if (base.transform.parent.name == "FenBuParent")
        {
            for (int i = 0; i < Content.childCount; i++)
            {
                Obj_BuZhou[i] = Content.GetChild(i).gameObject;
                // The listener does not capture which button fired; OnClick_Step finds the clicked
                // button through the EventSystem's selected object instead.
                Obj_BuZhou[i].GetComponent<Button>().onClick.AddListener(delegate () { OnClick_Step(); });
            }
        }

        //如果是3个物质以上
        if (Content.childCount > 3)
        {
            // The scrollbar is shown only when there are more than three steps, matching the
            // three-row window assumed in ScrollbarValueChange.
            gmeScrollbar.gameObject.SetActive(true);
        }
        else
        {
            gmeScrollbar.gameObject.SetActive(false);
        }

        //获取新物质个数
        ChildNum = base.transform.GetChild(0).GetChild(0).transform.childCount;
        //当场景中的物质个数为2个时
        if (ChildNum == 2)
        {
            // The slide distance grows by 19 per extra step (2 gives 52, 3 gives 71, 4 gives 90);
            // any other count keeps the Inspector value of MovePos.
            MovePos = 52f;
        }
        //当场景中的物质个数为3个时
        else if (ChildNum == 3)
        {
            MovePos = 71f;
        }
        //当场景中的物质个数为4个时
        else if (ChildNum == 4)
        {
            MovePos = 90f;
        }

        //读取nowstep
        nowStep = base.transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
        // isMove false means the panel starts in its raised resting position.
        isMove = false;
    }
    private void Update()
    {
        // Both directions move at MovePos times 2 units per second, so a full slide takes about
        // half a second. For example, with MovePos 71 the panel covers 71 units at 142 per second.
        switch (UpOrDown)
        {
            case 1:
                //向上移动
                rectTransform.anchoredPosition += new Vector2(0, MovePos) * Time.deltaTime * 2;
                //移动到原来位置时停止
                if (rectTransform.anchoredPosition.y > oldPos.y)
                {
                    //调整图片位置
                    rectTransform.anchoredPosition = oldPos;
                    // Resetting to 0 makes later frames hit the default case, so the panel rests
                    // until another direction is requested.
                    UpOrDown = 0;
                    //调整符号方向
                    SanJiaoXing.eulerAngles = new Vector3(0, 0, 180);
                    isMove = false;
                }
                break;

            case 2:
                //向下移动
                rectTransform.anchoredPosition -= new Vector2(0, MovePos) * Time.deltaTime * 2;
                //移动到最低位置时停止
                if (rectTransform.anchoredPosition.y < oldPos.y - MovePos)
                {
                    //调整图片位置
                    rectTransform.anchoredPosition = oldPos + new Vector2(0, -MovePos);
                    UpOrDown = 0;
                    //调整符号方向
                    SanJiaoXing.eulerAngles = new Vector3(0, 0, 0);
                    // isMove true records that the panel is lowered, so the next OnClick_UpOrDown
                    // raises it.
                    isMove = true;
                }
                break;

            default: break;
        }

    }
    /// <summary>
    /// The direction is chosen from the last completed slide, not from any slide still in progress.
    /// </summary>
    public void OnClick_UpOrDown()
    {
        //已下滑则上滑，否则下滑
        if (isMove)
        {
            UpOrDown = 1;
        }
        else
        {
            UpOrDown = 2;
        }
    }

    public void OnClick_Step()
    {
        //获取点击的物体
        GameObject obj = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
        //如果没点击物体
        if (obj == null)
        {
            return;
        }

        //还没有当前阶段时，直接选中点击的阶段
        if (nowStep == null)
        {
            // A step counts as selected when the Image on its second child is on and the Image on
            // that child's first child is off; deselecting reverses both.
            obj.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
            obj.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
            nowStep = obj.gameObject;
            return;
        }

        //取消原来阶段的选中状态
        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
        // If the current step has no Image under its marker, its marker is switched back on and
        // the click ends without changing the step.
        if (nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>() == null)
        {
            nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
            return;
        }
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;

        //当前阶段设置为点击的阶段
        nowStep = obj.gameObject;
        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;

        //如果为能量变化时
        if (phy_gao_032.instance.change == 1)
        {
            // Energy-change mode is refreshed before the step-specific texts and settings are
            // applied.
            phy_gao_032_Button.instance.OnChangeLine();
        }

        //点击第一阶段
        if (nowStep.name == "Step_seijHiUK")
        {
            //设置当前步骤
            phy_gao_032.instance.fenbuPC.SetNowStep(1);
            // fenbuPC and fenbuVR are both told the step so their highlights stay in step. Steps 1
            // to 3 map to fenbu values 0 to 2.
            phy_gao_032.instance.fenbuVR.SetNowStep(1);
            phy_gao_032.instance.fenbu = 0;
            phy_gao_032.instance.titleText.transform.parent.parent.gameObject.SetActive(true);
            phy_gao_032.instance.titleText.GetComponent<Text>().text = Lab3D.languagesDic["TitleKey_1"];
            phy_gao_032.instance.impurityText.GetComponent<Text>().text = Lab3D.languagesDic["17154"];
            phy_gao_032.instance.buttonText.GetComponent<Text>().text = Lab3D.languagesDic["17152"];
            phy_gao_032.instance.titleDText.GetComponent<Text>().text = Lab3D.languagesDic["17152"];
            phy_gao_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition = new Vector3(0f, phy_gao_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition.y);
            phy_gao_032.instance.buttonChange.SetActive(false);
            // For the first two steps the scene refresh runs after the texts and button layout are
            // set; for the third it runs before the button is repositioned.
            phy_gao_032_Button.instance.OnRefushScence();
        }
        //点击第二阶段
        else if (nowStep.name == "Step_sowUgtMb")
        {
            //设置当前步骤
            phy_gao_032.instance.fenbuPC.SetNowStep(2);
            phy_gao_032.instance.fenbuVR.SetNowStep(2);
            phy_gao_032.instance.fenbu = 1;
            phy_gao_032.instance.titleText.transform.parent.parent.gameObject.SetActive(true);
            phy_gao_032.instance.titleText.GetComponent<Text>().text = Lab3D.languagesDic["TitleKey_2"];
            phy_gao_032.instance.impurityText.GetComponent<Text>().text = Lab3D.languagesDic["ImpurityKey_2"];
            phy_gao_032.instance.buttonText.GetComponent<Text>().text = Lab3D.languagesDic["17150"];
            phy_gao_032.instance.titleDText.GetComponent<Text>().text = Lab3D.languagesDic["17150"];
            phy_gao_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition = new Vector3(-30f, phy_gao_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition.y);
            phy_gao_032.instance.buttonChange.SetActive(true);
            phy_gao_032_Button.instance.OnRefushScence();
        }
        //点击第三阶段
        else if (nowStep.name == "Step_soqawhI")
        {
            //设置当前步骤
            phy_gao_032.instance.fenbuPC.SetNowStep(3);
            phy_gao_032.instance.fenbuVR.SetNowStep(3);
            phy_gao_032.instance.fenbu = 2;
            phy_gao_032.instance.titleText.transform.parent.parent.gameObject.SetActive(false);
            phy_gao_032.instance.titleText.GetComponent<Text>().text = "<color=red>化学反应</color>中表示时间t内能量的变化";
            phy_gao_032.instance.impurityText.GetComponent<Text>().text = "表示反应过程中能量的变化";
            phy_gao_032.instance.buttonText.GetComponent<Text>().text = "<color=red>化学反应</color>中表示不同物质在同一时间内变化关系";
            phy_gao_032.instance.titleDText.GetComponent<Text>().text = "<color=red>化学反应</color>中表示不同物质在同一时间内变化关系";
            phy_gao_032_Button.instance.OnRefushScence();
            phy_gao_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition = new Vector3(0f, phy_gao_032.instance.buttonNihe.transform.GetComponent<RectTransform>().localPosition.y);
            phy_gao_032.instance.buttonChange.SetActive(false);
        }

        if (!CameraMain_S.IsChange)
        {
            // Unless CameraMain_S.IsChange is set, the panel is sent back up after a selection.
            UpOrDown = 1;
        }

        //阶段显示为空
        phy_gao_032.instance.stepNum = 0;
        // These fields on the shared instance are reset on every step change, so each step starts
        // with no chosen row and its prompts enabled again.
        phy_gao_032.instance.index = -1;
        phy_gao_032.instance.isChange = false;
        phy_gao_032.instance.updateTable = true;
        phy_gao_032.instance.isTishiFour = true;
        phy_gao_032.instance.isTishiFive = true;
        phy_gao_032.instance.isShowTuBiao = false;
    }
    //滚动条回调
    public void ScrollbarValueChange()
    {
        // The offset assumes rows 60 units tall with three visible at once. With 5 steps and the
        // scrollbar at 0.5, the content y is (300 - 180) * 0.5 = 60.
        Content.anchoredPosition = new Vector2(Content.anchoredPosition.x, (Content.childCount * 60 - 180) * gmeScrollbar.value);
    }
    /// <summary>
    /// i is 1-based, so 1 selects the first child of the step container. The old marker is cleared
    /// before nowStep is replaced, so only one step stays highlighted.
    /// </summary>
    public void SetNowStep(int i)
    {
        //取消原来阶段的选中框
        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;

        nowStep = base.transform.GetChild(0).GetChild(0).GetChild(i - 1).gameObject;
        //选中框 设置物质当前活跃步骤
        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
    }
    public void OnPointDown()
    {

        // The flag stays true while the pointer is held on this panel, and OnPointUp clears it.
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnPointUp()
    {
        Lab3D.isMouseCtrlButton = false;
    }
}
