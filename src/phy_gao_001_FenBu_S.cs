/*
 * Drives a collapsible, scrollable list of step buttons in a Unity UI panel. Start wires the step
 * buttons (only under a parent named "BuZhouOPanel"), sizes the scrollbar and picks the slide
 * distance. Update then animates the panel whenever UpOrDown is set, and the triangle's rotation
 * records which end the panel reached; OnClick_UpOrDown reads that rotation to choose the next
 * direction. Clicking a step clears the dot and measurement state held on phy_gao_001.instance,
 * moves the highlight, runs that step's setup and slides the panel back up, while SetNowStep moves
 * only the highlight.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class phy_gao_001_FenBu_S : MonoBehaviour
{
    public RectTransform rectTransform;//scroll的content
    /// <summary>
    /// Filled in Start with every child of Content, but buttons get listeners only when the parent
    /// is named "BuZhouOPanel".
    /// </summary>
    GameObject[] Obj_BuZhou;
    public RectTransform Content;
    public RectTransform SanJiaoXing;
    public Scrollbar gmeScrollbar;//滑动条的Scrollbar   值的范围是 0  到 1 
    public int UpOrDown;//0 是不执行  1是上移   2是下移
    public Vector2 oldPos;//content原始的坐标
    public GameObject nowStep;//当前是第几步
    int ChildNum;
    /// <summary>
    /// Both the slide distance below oldPos and, doubled, the speed per second, so each slide lasts
    /// about half a second whatever the distance.
    /// </summary>
    public float MovePos;
    public Transform upDownText;


    private void Start()
    {
        rectTransform = transform.GetComponent<RectTransform>();
        oldPos = rectTransform.anchoredPosition;

        Obj_BuZhou = new GameObject[Content.childCount];

        if (transform.parent.name == "BuZhouOPanel")
        {
            for (int i = 0; i < Content.childCount; i++)
            {
                Obj_BuZhou[i] = Content.GetChild(i).gameObject;
                Obj_BuZhou[i].GetComponent<Button>().onClick.AddListener(delegate { OnClick_Step(); });
            }
        }

        // Three items fit in view, so the handle covers 3/childCount of the track; with 6 steps
        // the size is 0.5.
        if (Content.childCount > 3)
        {
            gmeScrollbar.size = 3f / Content.childCount;
        }
        else
        {
            gmeScrollbar.gameObject.SetActive(false);
        }

        // Step buttons are the children of the first grandchild; MovePos keeps its Inspector value
        // for counts other than 2, 3 or 4.
        ChildNum = transform.GetChild(0).GetChild(0).transform.childCount;

        if (ChildNum == 4)
        {
            MovePos = 90;
        }
        else if (ChildNum == 3)
        {
            MovePos = 92;
        }
        else if (ChildNum == 2)
        {
            MovePos = 72;
        }

        // The first step starts highlighted, so OnClick_Step normally takes its else branch.
        nowStep = transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
    }
    private void Update()
    {
        if(UpOrDown==1)
        {
            // Moves up until it passes oldPos, then snaps back to oldPos exactly so overshoot from
            // a large frame time is removed.
            rectTransform.anchoredPosition += new Vector2(0, MovePos) * Time.deltaTime*2;
            if (rectTransform.anchoredPosition.y>oldPos.y )
            {
                rectTransform.anchoredPosition=oldPos;
                UpOrDown = 0;
               // A 180 degree triangle marks the panel as raised; OnClick_UpOrDown reads this to
               // send the next click down.
               SanJiaoXing.localEulerAngles = new Vector3(0, 0, 180);
            }
           
        }
        else if (UpOrDown == 2)
        {
            rectTransform.anchoredPosition -= new Vector2(0, MovePos) * Time.deltaTime*2;
            if (rectTransform.anchoredPosition.y < oldPos.y- MovePos)
            {
                // Clamps to exactly MovePos below oldPos and marks the lowered state with a 0
                // degree triangle.
                rectTransform.anchoredPosition = oldPos+new Vector2(0,-MovePos);
                UpOrDown = 0;
                SanJiaoXing.localEulerAngles = new Vector3(0, 0, 0);
            }
              
        }

    }

    //buzhou的展开
    public void OnClick_UpOrDown()
    {
        // Euler angles are floats, so the rotation is matched within a degree; any other angle
        // leaves UpOrDown unchanged and the click does nothing.
        if (SanJiaoXing.localEulerAngles.z > 179f && SanJiaoXing.localEulerAngles.z < 181f)
        {
            UpOrDown = 2;
        }
        else if(SanJiaoXing.localEulerAngles.z < 1f)
        {
            UpOrDown = 1;
        }
    }
    //点击切换步骤
    public void OnClick_Step()
    {
        // Relies on the event system's selection being the clicked button; a click that leaves no
        // selection only slides the panel.
        GameObject nowClickObj = EventSystem.current.currentSelectedGameObject;//找到当前被点击的步骤

        // Only objects named with the "BuZhou" prefix count as steps; any other selection skips to
        // the slide-up at the end.
        if (nowClickObj != null && nowClickObj.name.StartsWith("BuZhou"))// 判断当前选中的是否是步骤
        {
            if (nowStep == null)
            {
                // A step is highlighted when its second child's Image is on and that child's own
                // child Image is off; the reverse is the normal look.
                nowClickObj.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                nowClickObj.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
                nowStep = nowClickObj.gameObject;
            }
            else
            {
                //重置小球的颜色 和文字  把绿色的改为黑色  把红色改为黑色
                for (int i = 0; i < phy_gao_001.instance.dotTra.childCount; i++)
                {
                    if (phy_gao_001.instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen == true)
                    {
                        phy_gao_001.instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = phy_gao_001.instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().blackMat;
                        phy_gao_001.instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen = false;
                    }
                    if (phy_gao_001.instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isRed == true)
                    {
                        phy_gao_001.instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = phy_gao_001.instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().blackMat;

                        phy_gao_001.instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isRed = false;
                    }

                }
                for (int i = 0; i < phy_gao_001.instance.dotTra.childCount; i++)
                {
                    // Any shown dot label gets red text and is hidden again.
                    if (phy_gao_001.instance.dotTra.GetChild(i).GetChild(0).gameObject.activeSelf == true)
                    {

                        phy_gao_001.instance.dotTra.GetChild(i).GetChild(0).GetChild(0).GetComponent<TextMesh>().color = new Color(1, 0, 0);
                        phy_gao_001.instance.dotTra.GetChild(i).GetChild(0).gameObject.SetActive(false);

                    }
                }
                // Counters and stored positions are zeroed so the new step starts with no selected
                // dots.
                phy_gao_001_Dot.redDotNum = 0;
                phy_gao_001_Dot.greenDotNum = 0;
                phy_gao_001.instance.greenDotPosX[0] = 0;
                phy_gao_001.instance.greenDotPosX[1] = 0;
                phy_gao_001.instance.redDotPosX = 0;
                phy_gao_001.instance.weiZhiDianNum = 0;
                for (int i = 0; i < phy_gao_001.instance.redDotPosXStepFour.Length; i++)
                {

                    phy_gao_001.instance.redDotPosXStepFour[i] = 0;
                }

                // The highlight is swapped only after the reset, and nowStep changes before the
                // name checks below read it.
                nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
                nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
                nowStep = nowClickObj.gameObject;
                nowClickObj.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                nowClickObj.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;

                if (nowStep.name == "BuZhou0J")//当前如果是第一步
                {
                    // fenBu and vrfenBu are told the same step number so their highlights match
                    // this one.
                    phy_gao_001.instance.fenBu.SetNowStep(1);
                    phy_gao_001.instance.vrfenBu.SetNowStep(1);
                    phy_gao_001.instance.stepNum = 1;
                    phy_gao_001.instance.BuZhouYi();
                    phy_gao_001.instance.biao1.localScale = Vector3.zero;
                    phy_gao_001.instance.biao2.localScale = Vector3.zero;
                    phy_gao_001.instance.tu1.localScale = Vector3.zero;
                    phy_gao_001.instance.InfoPanel.gameObject.SetActive(false);
                    phy_gao_001.instance.detalX.gameObject.SetActive(false);
                }
                else if (nowStep.name == "BuZhou1J")//当前如果是第2步
                {
                    phy_gao_001.instance.fenBu.SetNowStep(2);
                    phy_gao_001.instance.vrfenBu.SetNowStep(2);
                    phy_gao_001.instance.stepNum = 2;
                    phy_gao_001.instance.BuZhouSan();
                    phy_gao_001.instance.ResetDotColorAndText();
                    phy_gao_001.instance.biao1.localScale = Vector3.zero;
                    phy_gao_001.instance.biao2.localScale = Vector3.zero;
                    phy_gao_001.instance.tu1.localScale = Vector3.zero;
                    phy_gao_001.instance.InfoPanel.gameObject.SetActive(false);
                    phy_gao_001.instance.detalX.gameObject.SetActive(false);
                }
                else if (nowStep.name == "BuZhou2J")//当前如果是第3步
                {
                    phy_gao_001.instance.fenBu.SetNowStep(3);
                    phy_gao_001.instance.vrfenBu.SetNowStep(3);
                    phy_gao_001.instance.stepNum = 3;
                    phy_gao_001.instance.BuZhouSi();
                    phy_gao_001.instance.ResetDotColorAndText();
                    phy_gao_001.instance.biao1.localScale = Vector3.zero;
                    phy_gao_001.instance.biao2.localScale = Vector3.zero;
                    phy_gao_001.instance.tu1.localScale = Vector3.zero;
                    phy_gao_001.instance.InfoPanel.gameObject.SetActive(false);
                    phy_gao_001.instance.detalX.gameObject.SetActive(false);
                }
                else if (nowStep.name == "BuZhou3J")//当前如果是第4步
                {
                    phy_gao_001.instance.fenBu.SetNowStep(4);
                    phy_gao_001.instance.vrfenBu.SetNowStep(4);
                    // Step four also clears the first table, switches to choosing the position
                    // point, shows biao1 and replaces the measurement arrays with new zeroed ones
                    // of six entries, plus two offsets.
                    phy_gao_001.instance.BiaoGe1Clear();
                    phy_gao_001.instance.stepNum = 4;
                    phy_gao_001.instance.BuZhouWu();
                    phy_gao_001.instance.isChooseWeiZhiDian = true;
                    phy_gao_001.instance.isChooseCeLiangDian = false;
                    phy_gao_001.instance.biao1.localScale = Vector3.one;
                    phy_gao_001.instance.biao2.localScale = Vector3.zero;
                    phy_gao_001.instance.tu1.localScale = Vector3.zero;
                    phy_gao_001.instance.distance = new float[6];
                    phy_gao_001.instance.time = new float[6];
                    phy_gao_001.instance.velocity = new float[6];
                    phy_gao_001.instance.ceLiangDianOffset = new int[2];
                    phy_gao_001.instance.InfoPanel.gameObject.SetActive(false);
                    phy_gao_001.instance.detalX.gameObject.SetActive(false);
                }
            }
        }

        // Runs after every click, step or not, so the list slides back up to oldPos.
        UpOrDown = 1;
    }

    //当给出值的时候改变scrollView的位置
    public void ScrollbarValueChange()
    {
        //value=1时  Content.anchoredPosition.y=new Vector2(x,Content.childCount*60-180)
        Content.anchoredPosition= new Vector2(Content.anchoredPosition.x, (Content.childCount * 60 - 180) * gmeScrollbar.value);

    }
    //当player端改变了步骤  要改变pad上box的颜色
    public void SetNowStep(int i)
    {
        // Takes a 1-based step number and turns it into a child index, so it must lie between 1
        // and the step count, and nowStep must already be set.
        i--;
        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
        nowStep = transform.GetChild(0).GetChild(0).GetChild(i).gameObject;
        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
    }
    /// <summary>
    /// Sets Lab3D.isMouseCtrlButton while a pointer is held on this control and clears it on
    /// release.
    /// </summary>
    public void OnPointDown() { Lab3D.isMouseCtrlButton = true; } public void OnPointUp() { Lab3D.isMouseCtrlButton = false; }
}
