/*
 * Runs a step-list panel that slides up and down and switches the shared phy_gao_048.instance
 * scene between experiment steps. Update moves the panel while UpOrDown is 1 (up) or 2 (down) and
 * stops at one of two rest points, and SanJiaoXing's z rotation records which one it reached.
 * OnClick_UpOrDown reads that rotation to choose a direction. Step buttons under Content call
 * OnClick_Step, which moves the highlight and, for BuZhou_2 to BuZhou_4, sets up the scene, keeps
 * fenBu and vrfenBu in step through SetNowStep, clears extra dropdown children and raises the
 * panel. Start must run first, because it sets MovePos, nowStep, rectTransform and oldPos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class phy_gao_048_FenBu_S : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this with the component on the same object.
    /// </summary>
    public RectTransform rectTransform;
    /// <summary>
    /// Filled by Start only when the parent is named Canvas_ShiDaiShu. Otherwise every element
    /// stays null.
    /// </summary>
    GameObject[] Obj_BuZhou;
    public RectTransform Content;
    public RectTransform SanJiaoXing;
    public Scrollbar gmeScrollbar;
    /// <summary>
    /// Motion state read by Update: 0 idle, 1 rising toward oldPos, 2 falling toward oldPos minus
    /// MovePos.
    /// </summary>
    public int UpOrDown;
    /// <summary>
    /// Resting up position, captured at the end of Start. The lower rest point is this minus
    /// MovePos.
    /// </summary>
    public Vector2 oldPos;
    /// <summary>
    /// Row that is drawn as selected. Start sets it to the first row, and both OnClick_Step and
    /// SetNowStep unhighlight it before moving it.
    /// </summary>
    public GameObject nowStep;
    /// <summary>
    /// Slide distance, and also the speed: Update moves MovePos*2 units per second, so each slide
    /// takes about half a second.
    /// </summary>
    public float MovePos;
    int ChildNum;
    public Transform upDownText;
    // Start is called before the first frame update
    void Start()
    {
        // Counts the rows in the same container that SetNowStep indexes into.
        ChildNum = transform.GetChild(0).GetChild(0).transform.childCount;
        nowStep = transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
        // For example, 3 rows give MovePos 68. Any count other than 2, 3 or 4 leaves MovePos at 0,
        // so the panel does not slide.
        if(ChildNum == 2)
        {
            MovePos = 60;
        }
        else if (ChildNum == 3)
        {
            MovePos = 68;
        }
        else if (ChildNum == 4)
        {
            MovePos = 90;
        }

        rectTransform = GetComponent<RectTransform>();

        Obj_BuZhou = new GameObject[Content.childCount];
        // Button listeners are wired here only under Canvas_ShiDaiShu. Under any other parent,
        // OnClick_Step is not attached by this method.
        if (transform.parent.name == "Canvas_ShiDaiShu")
        {
            for (int i = 0; i < Content.childCount; i++)
            {
                Obj_BuZhou[i] = Content.GetChild(i).gameObject;
                // The delegate passes no argument, so OnClick_Step finds the pressed button
                // through the EventSystem selection.
                Obj_BuZhou[i].GetComponent<Button>().onClick.AddListener(delegate { OnClick_Step(); });
            }
        }
        // Three rows fit without scrolling. With 6 rows the handle size is 3/6 = 0.5.
        if (Content.childCount <= 3)
        {
            gmeScrollbar.gameObject.SetActive(false);
        }
        else
        {
            gmeScrollbar.size = 3f / Content.childCount;
        }

        oldPos = rectTransform.anchoredPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // Each branch clamps to its rest point as soon as it passes it, so the
        // frame-rate-dependent step never overshoots. SanJiaoXing's rotation changes only at the
        // end of a slide.
        switch (UpOrDown)
        {
            case 0:
                return;
            case 1:
                rectTransform.anchoredPosition += new Vector2(0, MovePos) * Time.deltaTime * 2;
                // Passing oldPos.y ends the rise. SanJiaoXing is set to 180, which
                // OnClick_UpOrDown reads as "panel is up".
                if (rectTransform.anchoredPosition.y > oldPos.y)
                {
                    rectTransform.anchoredPosition = oldPos;
                    UpOrDown = 0;
                    SanJiaoXing.localEulerAngles = new Vector3(0, 0, 180);
                }

                break;
            case 2:
                rectTransform.anchoredPosition -= new Vector2(0, MovePos) * Time.deltaTime * 2;
                // Passing oldPos.y - MovePos ends the fall, at 68 units below with three rows. A
                // rotation of 0 marks "panel is down".
                if (rectTransform.anchoredPosition.y < oldPos.y - MovePos)
                {
                    rectTransform.anchoredPosition = oldPos + new Vector2(0, -MovePos);
                    UpOrDown = 0;
                    SanJiaoXing.localEulerAngles = new Vector3(0, 0, 0);
                }

                break;
        }
    }

    public void OnClick_UpOrDown()
    {
        // A z near 180 means the panel rests up, so it goes down. A z below 1 means it rests down,
        // so it goes up. During a slide the rotation still shows the starting end, so a click
        // repeats the current direction and cannot reverse the slide.
        if (SanJiaoXing.localEulerAngles.z > 179 && SanJiaoXing.localEulerAngles.z < 181)
        {
            UpOrDown = 2;
        }
        else if (SanJiaoXing.localEulerAngles.z < 1)
        {
            UpOrDown = 1;
        }
    }

    // 步骤列表里面Button按钮上挂的函数 点击步骤对应实验步骤
    public void OnClick_Step()
    {
        // 找到当前按倒的按钮
        GameObject _clickedButtonRef = null;
        // Buttons that are not named BuZhou*, or an empty selection, skip all the step logic. The
        // panel is still raised below.
        _clickedButtonRef = EventSystem.current.currentSelectedGameObject;
        int i = 0;
        
        int j = 0;

        if (_clickedButtonRef != null && _clickedButtonRef.name.StartsWith("BuZhou"))
        {
            // In the null case only the clicked row is highlighted, and no scene setup or dropdown
            // cleanup runs.
            if (nowStep == null)
            {
                _clickedButtonRef.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                _clickedButtonRef.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
                nowStep = _clickedButtonRef.gameObject;
            }
            else
            {
                // The old row must be unhighlighted before nowStep is reassigned. Clicking the
                // current row turns it off and straight back on.
                nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
                nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
                nowStep = _clickedButtonRef.gameObject;
                _clickedButtonRef.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                _clickedButtonRef.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;

                // Row names map to indices one lower in fenBu and vrfenBu, so BuZhou_2 becomes
                // SetNowStep(1). Any other BuZhou name changes only the highlight, then goes on to
                // the dropdown cleanup.
                if (nowStep.name == "BuZhou_2")
                {
                    phy_gao_048.instance.fenBu.SetNowStep(1);
                    phy_gao_048.instance.vrfenBu.SetNowStep(1);
                    phy_gao_048.instance.one.gameObject.SetActive(true);
                    phy_gao_048.instance.two.gameObject.SetActive(false);
                    phy_gao_048.instance.three.gameObject.SetActive(false);
                    phy_gao_048.instance.isNUp = true;
                    phy_gao_048.instance.ciTieI.gameObject.SetActive(false);
                    phy_gao_048.instance.ciTieC.gameObject.SetActive(true);
                    phy_gao_048.instance.table1.localScale = Vector3.one;
                    phy_gao_048.instance.table2.localScale = Vector3.zero;
                    phy_gao_048.instance.table3.localScale = Vector3.zero;
                    phy_gao_048.instance.kaiguan.gameObject.SetActive(true);
                    phy_gao_048.instance.kaiguanDiZuo.gameObject.SetActive(true);
                    phy_gao_048.instance.dir.gameObject.SetActive(true);
                    phy_gao_048.instance.anNiu.gameObject.SetActive(false);
                    // BuZhou_2 and BuZhou_4 each set a kaiguanTc range together with their own
                    // kaiguan placement. Here kaiguan starts at y 0.0308, equal to the range's min
                    // y.
                    phy_gao_048.instance.kaiguanTc.min = new Vector3(0.0126f, 0.0308f, 0.0306f);
                    phy_gao_048.instance.kaiguanTc.max = new Vector3(0.0286f, 0.09922944f, 0.0306f);
                    phy_gao_048.instance.kaiguanTc.Refresh();
                    phy_gao_048.instance.kaiguan.localEulerAngles = new Vector3(300, 90, 270);
                    phy_gao_048.instance.startSlider.value = 0;
                    phy_gao_048.instance.kaiguanDiZuo.position = new Vector3(0.005f, 0, 0.016f);
                    phy_gao_048.instance.kaiguan.position = new Vector3(-0.027f, 0.0308f, 0.03f);
                    // The spline meshes under one are refreshed 0.05 s later, after this handler's
                    // activation and position changes are in place.
                    StartCoroutine(RefreshOneTra());
                    phy_gao_048.instance.upDownSlider.gameObject.SetActive(true);
                    phy_gao_048.instance.vrupDownSlider.gameObject.SetActive(true);
                    phy_gao_048.instance.dianYuanSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.vrdianYuanSlider.gameObject.SetActive(false);
                    // Both the screen and VR start sliders move to local y 75 and keep their own x
                    // and z.
                    phy_gao_048.instance.startSlider.transform.localPosition = new Vector3(phy_gao_048.instance.startSlider.transform.localPosition.x, 75, phy_gao_048.instance.startSlider.transform.localPosition.z);
                    phy_gao_048.instance.vrstartSlider.transform.localPosition = new Vector3(phy_gao_048.instance.vrstartSlider.transform.localPosition.x, 75, phy_gao_048.instance.vrstartSlider.transform.localPosition.z);
                    phy_gao_048.instance.leftRightSlider.gameObject.SetActive(true);
                    phy_gao_048.instance.vrleftRightSlider.gameObject.SetActive(true);
                    phy_gao_048.instance.forwardBackSlider.gameObject.SetActive(true);
                    phy_gao_048.instance.vrforwardBackSlider.gameObject.SetActive(true);
                    phy_gao_048.instance.BuZhouYi();
                    phy_gao_048.instance.changeButton.gameObject.SetActive(true);
                    phy_gao_048.instance.vrchangeButton.gameObject.SetActive(true);
                }
                else if (nowStep.name == "BuZhou_3")
                {
                    phy_gao_048.instance.fenBu.SetNowStep(2);
                    phy_gao_048.instance.vrfenBu.SetNowStep(2);
                    phy_gao_048.instance.one.gameObject.SetActive(false);
                    phy_gao_048.instance.two.gameObject.SetActive(true);
                    phy_gao_048.instance.three.gameObject.SetActive(false);
                    phy_gao_048.instance.isNUp = true;
                    phy_gao_048.instance.ciTieI.gameObject.SetActive(true);
                    phy_gao_048.instance.ciTieC.gameObject.SetActive(false);
                    phy_gao_048.instance.table2.localScale = Vector3.one;
                    phy_gao_048.instance.table1.localScale = Vector3.zero;
                    phy_gao_048.instance.table3.localScale = Vector3.zero;
                    phy_gao_048.instance.kaiguan.gameObject.SetActive(false);
                    phy_gao_048.instance.kaiguanDiZuo.gameObject.SetActive(false);
                    phy_gao_048.instance.dir.gameObject.SetActive(false);
                    phy_gao_048.instance.anNiu.gameObject.SetActive(false);
                    phy_gao_048.instance.startSlider.value = 0;
                    // BuZhou_3 refreshes only the meshes under two, because one and three are
                    // switched off above.
                    StartCoroutine(RefreshTwoTra());
                    phy_gao_048.instance.upDownSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.vrupDownSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.dianYuanSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.vrdianYuanSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.leftRightSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.forwardBackSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.vrdianYuanSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.vrleftRightSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.vrforwardBackSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.changeButton.gameObject.SetActive(true);
                    phy_gao_048.instance.vrchangeButton.gameObject.SetActive(true);
                    phy_gao_048.instance.BuZhouSan();
                }
                else if (nowStep.name == "BuZhou_4")
                {
                    phy_gao_048.instance.fenBu.SetNowStep(3);
                    phy_gao_048.instance.vrfenBu.SetNowStep(3);
                    phy_gao_048.instance.one.gameObject.SetActive(false);
                    phy_gao_048.instance.two.gameObject.SetActive(true);
                    phy_gao_048.instance.three.gameObject.SetActive(true);
                    phy_gao_048.instance.ciTieI.gameObject.SetActive(false);
                    phy_gao_048.instance.ciTieC.gameObject.SetActive(false);
                    phy_gao_048.instance.isDianYuanOn = false;
                    phy_gao_048.instance.isNUp = true;
                    phy_gao_048.instance.lightMat.EnableKeyword("");
                    phy_gao_048.instance.lightMat.SetColor("", new Color(0, 0.6f, 0));
                    phy_gao_048.instance.table3.localScale = Vector3.one;
                    phy_gao_048.instance.table1.localScale = Vector3.zero;
                    phy_gao_048.instance.table2.localScale = Vector3.zero;
                    phy_gao_048.instance.kaiguan.gameObject.SetActive(true);
                    phy_gao_048.instance.kaiguanDiZuo.gameObject.SetActive(true);
                    phy_gao_048.instance.dir.gameObject.SetActive(true);
                    phy_gao_048.instance.anNiu.gameObject.SetActive(true);
                    phy_gao_048.instance.kaiguanTc.min = new Vector3(-0.378f, 0.0308f, -0.2245f);
                    phy_gao_048.instance.kaiguanTc.max = new Vector3(-0.3391952f, 0.09922944f, -0.2245f);
                    phy_gao_048.instance.kaiguanTc.Refresh();
                    phy_gao_048.instance.kaiguan.localEulerAngles = new Vector3(300, 90, 270);
                    phy_gao_048.instance.startSlider.value = 0;
                    phy_gao_048.instance.kaiguanDiZuo.position = new Vector3(-0.386f, 0, -0.2385f);
                    phy_gao_048.instance.kaiguan.position = new Vector3(-0.418f, 0.0308f, -0.2245f);
                    // BuZhou_4 shows both two and three, so both sets of meshes are refreshed.
                    StartCoroutine(RefreshTwoTra());
                    StartCoroutine(RefreshThreeTra());
                    phy_gao_048.instance.upDownSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.vrupDownSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.dianYuanSlider.gameObject.SetActive(true);
                    phy_gao_048.instance.vrdianYuanSlider.gameObject.SetActive(true);
                    phy_gao_048.instance.dianYuanSlider.value = 0;
                    // The screen power slider takes its x and z from startSlider and its y of -40.
                    // The VR slider below does the same from vrstartSlider.
                    phy_gao_048.instance.dianYuanSlider.transform.localPosition = new Vector3(phy_gao_048.instance.startSlider.transform.localPosition.x, -40, phy_gao_048.instance.startSlider.transform.localPosition.z);
                    phy_gao_048.instance.leftRightSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.forwardBackSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.vrdianYuanSlider.gameObject.SetActive(true);
                    phy_gao_048.instance.vrdianYuanSlider.transform.localPosition = new Vector3(phy_gao_048.instance.vrstartSlider.transform.localPosition.x, -40, phy_gao_048.instance.vrstartSlider.transform.localPosition.z);
                    phy_gao_048.instance.vrleftRightSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.vrforwardBackSlider.gameObject.SetActive(false);
                    phy_gao_048.instance.changeButton.gameObject.SetActive(false);
                    phy_gao_048.instance.vrchangeButton.gameObject.SetActive(false);
                    phy_gao_048.instance.BuZhouSi();
                }

                // Each dropdown that has grown past two children loses its third child, together
                // with the XuanZeTieu object under canvasTB. DestroyImmediate takes effect at
                // once, so later childCount and Find checks in these loops see the reduced
                // hierarchy. dropdowns2 is indexed with dropdowns1's count.
                for (i = 0; i < phy_gao_048.instance.dropdowns1.Count; i++)
                {
                    if (phy_gao_048.instance.dropdowns1[i].transform.childCount > 2)
                    {
                        DestroyImmediate(phy_gao_048.instance.dropdowns1[i].transform.GetChild(2).gameObject);
                        DestroyImmediate(phy_gao_048.instance.canvasTB.transform.Find("XuanZeTieu").gameObject);
                    }
                    if (phy_gao_048.instance.dropdowns2[i].transform.childCount > 2)
                    {
                        DestroyImmediate(phy_gao_048.instance.dropdowns2[i].transform.GetChild(2).gameObject);
                        DestroyImmediate(phy_gao_048.instance.canvasTB.transform.Find("XuanZeTieu").gameObject);
                    }
                }
                // Same cleanup for dropdowns3, which has its own count.
                while(j < phy_gao_048.instance.dropdowns3.Count)
                {
                    if (phy_gao_048.instance.dropdowns3[j].transform.childCount > 2)
                    {
                        DestroyImmediate(phy_gao_048.instance.dropdowns3[j].transform.GetChild(2).gameObject);
                        DestroyImmediate(phy_gao_048.instance.canvasTB.transform.Find("XuanZeTieu").gameObject);
                    }
                    j++;
                }
            }
        }

        // Every click ends by starting a rise back to oldPos.
        UpOrDown = 1;
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    // 把挂载到Content下的选项卡列表的位置 乘以 整个选项卡列表滑动条的位置 得到运动变量
    public void ScrollbarValueChange()
    {
        // Treats each row as 60 units tall with 180 units visible. For example, 5 rows give (300 -
        // 180) * value, so a scrollbar value of 0.5 shifts Content by 60.
        Content.anchoredPosition = new Vector2(Content.anchoredPosition.x, ((Content.childCount * 60) - 180) * gmeScrollbar.value);
    }

    // 理论部分页面跳转
    public void SetNowStep(int i)
    {
        // i is 1-based: i = 1 selects row 0. The old row is unhighlighted first, so passing the
        // current index leaves it highlighted.
        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;

        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
        
        // Only the highlight moves here. Unlike OnClick_Step, no scene setup runs.
        nowStep = transform.GetChild(0).GetChild(0).GetChild(i - 1).gameObject;

        nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;

        nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
    }

    public void OnPointDown()
    {
        // The Lab3D flag stays true from press until OnPointUp.
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnPointUp()
    {
        Lab3D.isMouseCtrlButton = false;
    }

    private IEnumerator RefreshOneTra()
    {
        // Every refresh coroutine waits 0.05 s before rebuilding the meshes.
        yield return new WaitForSeconds(0.05f);

        for (int i = 0; i < 3; i++)
        {
            // Expects at least three children under one, each with a SplinePathMeshBuilder.
            phy_gao_048.instance.one.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    private IEnumerator RefreshTwoTra()
    {
        yield return new WaitForSeconds(0.05f);

        for (int i = 0; i < 2; i++)
        {
            // Under two, the mesh builder sits on the first child of each of the first two
            // children.
            phy_gao_048.instance.two.GetChild(i).GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    private IEnumerator RefreshThreeTra()
    {
        yield return new WaitForSeconds(0.05f);

        for (int i = 0; i < 4; i++)
        {
            // Expects at least four children under three, each with a SplinePathMeshBuilder.
            phy_gao_048.instance.three.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }
}
