/*
 * Runs a data table with six fixed columns and more added at runtime. Each column holds three
 * InputFields (the angle and N readings and 1/N) and one ImageCtrl selector. Start finds the
 * fields and panels by name and fills the parallel lists. DataCollection, DeletBtn and AddBtn all
 * index these lists by the same column number, so the lists must stay the same length and order.
 * DataCollection writes readings from Instance088 into a column that DeletBtn blanked, or else
 * into the next unused one, and advances the experiment steps. OnDrag resizes the table panels and
 * keeps the scrolled content flush with its last column.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class DataCtrl088 : MonoBehaviour
{
    public GameObject Content;
    public InputField LinJieAngle_Sin_1;
    public InputField LinJieAngle_Sin_2;
    public InputField LinJieAngle_Sin_3;
    public InputField LinJieAngle_Sin_4;
    public InputField LinJieAngle_Sin_5;
    public InputField LinJieAngle_Sin_6;
    /// <summary>
    /// Element i is column i: Start appends the six fixed fields, and AddBtn appends one field for
    /// each new column.
    /// </summary>
    public List<InputField> List_LinJieAngle_Sin;

    public InputField ZheSheLv_1;
    public InputField ZheSheLv_2;
    public InputField ZheSheLv_3;
    public InputField ZheSheLv_4;
    public InputField ZheSheLv_5;
    public InputField ZheSheLv_6;
    public List<InputField> List_ZheSheLv;

    public InputField ZheSheLv_DS_1;
    public InputField ZheSheLv_DS_2;
    public InputField ZheSheLv_DS_3;
    public InputField ZheSheLv_DS_4;
    public InputField ZheSheLv_DS_5;
    public InputField ZheSheLv_DS_6;
    public List<InputField> List_ZheSheLv_DS;

    /// <summary>
    /// Counts the columns filled in order. Slots below it are either filled or blanked by DeletBtn,
    /// and slots from it onward are unused. Only ClearBtn resets it.
    /// </summary>
    int DataCollectionIndex;


    public GameObject Table;
    public GameObject PanelMain;
    public GameObject ScrollView;
    public GameObject _PanelTitle;
    public GameObject Scrollbar_Horizontal;
    public GameObject Panel;
    public GameObject Viewport;
    public Scrollbar Scrollbar_Horizontal_Scrollbar;
    /// <summary>
    /// Number shown on the next column AddBtn creates. AddBtn places the column from it and then
    /// increments it, and OnDrag works out the data width from it.
    /// </summary>
    int Index;
    float UI_PosX;

    _PanelShow_S Table__PanelShow_S;

    /// <summary>
    /// Column selectors in table order. Start adds them in this scene-specific order so that entry
    /// i matches the input fields at i, which DeletBtn relies on.
    /// </summary>
    public List<ImageCtrl> ListImage;

    void Start()
    {

        Content = GameObject.Find("Canvas").transform.Find("Content").gameObject;
        LinJieAngle_Sin_1 = Content.transform.Find("LinJieAngle_Sin_1").GetComponent<InputField>();
        LinJieAngle_Sin_2 = Content.transform.Find("LinJieAngle_Sin_2").GetComponent<InputField>();
        LinJieAngle_Sin_3 = Content.transform.Find("LinJieAngle_Sin_3").GetComponent<InputField>();
        LinJieAngle_Sin_4 = Content.transform.Find("LinJieAngle_Sin_4").GetComponent<InputField>();
        LinJieAngle_Sin_5 = Content.transform.Find("LinJieAngle_Sin_5").GetComponent<InputField>();
        LinJieAngle_Sin_6 = Content.transform.Find("LinJieAngle_Sin_6").GetComponent<InputField>();
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_1);
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_2);
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_3);
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_4);
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_5);
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_6);

        ZheSheLv_1 = Content.transform.Find("ZheSheLv_1").GetComponent<InputField>();
        ZheSheLv_2 = Content.transform.Find("ZheSheLv_2").GetComponent<InputField>();
        ZheSheLv_3 = Content.transform.Find("ZheSheLv_3").GetComponent<InputField>();
        ZheSheLv_4 = Content.transform.Find("ZheSheLv_4").GetComponent<InputField>();
        ZheSheLv_5 = Content.transform.Find("ZheSheLv_5").GetComponent<InputField>();
        ZheSheLv_6 = Content.transform.Find("ZheSheLv_6").GetComponent<InputField>();
        List_ZheSheLv.Add(ZheSheLv_1);
        List_ZheSheLv.Add(ZheSheLv_2);
        List_ZheSheLv.Add(ZheSheLv_3);
        List_ZheSheLv.Add(ZheSheLv_4);
        List_ZheSheLv.Add(ZheSheLv_5);
        List_ZheSheLv.Add(ZheSheLv_6);


        ZheSheLv_DS_1 = Content.transform.Find("ZheSheLv_DS_1").GetComponent<InputField>();
        ZheSheLv_DS_2 = Content.transform.Find("ZheSheLv_DS_2").GetComponent<InputField>();
        ZheSheLv_DS_3 = Content.transform.Find("ZheSheLv_DS_3").GetComponent<InputField>();
        ZheSheLv_DS_4 = Content.transform.Find("ZheSheLv_DS_4").GetComponent<InputField>();
        ZheSheLv_DS_5 = Content.transform.Find("ZheSheLv_DS_5").GetComponent<InputField>();
        ZheSheLv_DS_6 = Content.transform.Find("ZheSheLv_DS_6").GetComponent<InputField>();
        List_ZheSheLv_DS.Add(ZheSheLv_DS_1);
        List_ZheSheLv_DS.Add(ZheSheLv_DS_2);
        List_ZheSheLv_DS.Add(ZheSheLv_DS_3);
        List_ZheSheLv_DS.Add(ZheSheLv_DS_4);
        List_ZheSheLv_DS.Add(ZheSheLv_DS_5);
        List_ZheSheLv_DS.Add(ZheSheLv_DS_6);

        ListImage.Add(Content.transform.Find("Image_2").GetComponent<ImageCtrl>());
        ListImage.Add(Content.transform.Find("Image_1(3)").GetComponent<ImageCtrl>());
        ListImage.Add(Content.transform.Find("Image_1(1)").GetComponent<ImageCtrl>());
        ListImage.Add(Content.transform.Find("Image_1").GetComponent<ImageCtrl>());
        ListImage.Add(Content.transform.Find("Image_1(2)").GetComponent<ImageCtrl>());
        ListImage.Add(Content.transform.Find("Image_2(1)").GetComponent<ImageCtrl>());

        Table = GameObject.Find("Canvas").transform.Find("Table_2_L").gameObject;
        PanelMain = Table.transform.Find("Panel_主").gameObject;
        ScrollView = PanelMain.transform.Find("Scroll View").gameObject;
        Viewport = ScrollView.transform.Find("Viewport").gameObject;
        Scrollbar_Horizontal = ScrollView.transform.Find("Scrollbar Horizontal").gameObject;
        _PanelTitle = Table.transform.Find("Panel_标题").gameObject;
        Panel = PanelMain.transform.Find("Panel").gameObject;
        Scrollbar_Horizontal_Scrollbar = ScrollView.transform.Find("Scrollbar Horizontal").GetComponent<Scrollbar>();

        Table__PanelShow_S = Table.GetComponent<_PanelShow_S>();

        // Fixed starting size for the viewport; OnDrag later resizes the surrounding panels but
        // never the viewport.
        Viewport.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(123, 64);


    }

    //采集数据
    public void DataCollection() {

        // Collects only while the slider is at 1; otherwise the user gets the cannot-collect
        // prompt.
        if (Instance088.instance.phygao088.JGB_Open_Slider.value == 1)
        {
            // A blank field below DataCollectionIndex means DeletBtn cleared that column. The
            // reading refills that gap first and returns without advancing the index or running
            // the step checks.
            for (int i = 0; i < DataCollectionIndex; i++) {//找到删除的编号，按顺序插入
                if (List_LinJieAngle_Sin[i].text == "")
                {
                    List_LinJieAngle_Sin[i].text = Instance088.instance.GuangxXian.Angle.ToString("f2");
                    List_ZheSheLv[i].text = Instance088.instance.GuangxXian.N.ToString("f2");
                    // The third column holds 1/N to six decimals, e.g. N = 1.5 gives "1.50" and
                    // "0.666667".
                    List_ZheSheLv_DS[i].text = (1f / Instance088.instance.GuangxXian.N).ToString("f6");
                    return;
                }
            }

            // Every column, including those added by AddBtn, is already used, so nothing is
            // written.
            if (DataCollectionIndex >= List_LinJieAngle_Sin.Count)//表格已满
            {
                phy_gao_088.TiShiMeiYouBiaoGe();
            }
            else//正常步骤
            {
                List_LinJieAngle_Sin[DataCollectionIndex].text = Instance088.instance.GuangxXian.Angle.ToString("f2");
                List_ZheSheLv[DataCollectionIndex].text = Instance088.instance.GuangxXian.N.ToString("f2");
                List_ZheSheLv_DS[DataCollectionIndex].text = (1f / Instance088.instance.GuangxXian.N).ToString("f6");

                DataCollectionIndex++;
            }

            // The first reading after step three unlocks step four; setting the flag keeps this
            // from repeating.
            if (Instance088.instance.BuZhou4 == false && Instance088.instance.BuZhou3 == true)
            {
                phy_gao_088.BuZhouSi();
                Instance088.instance.BuZhou4 = true;
            }

            // Filling the last column triggers step five. The check also matches on calls that
            // take the table-full branch, since the index then stays equal to Count.
            if (DataCollectionIndex == List_LinJieAngle_Sin.Count)
            {
                phy_gao_088.BuZhouWu();
                Instance088.instance.BuZhou4 = true;
            }
        }
        else
        {
            phy_gao_088.TiShiBuNengCaiJi();
        }

    }

    //清空按键
    public void ClearBtn() {
        

        // Blanks every column, including added ones, and restarts collection at column 0. Added
        // columns and selector colors are left as they are.
        for (int i = 0; i < List_LinJieAngle_Sin.Count; i++)
        {
            List_LinJieAngle_Sin[i].text = "";
        }
        for (int i = 0; i < List_ZheSheLv.Count; i++)
        {
            List_ZheSheLv[i].text = "";
        }
        for (int i = 0; i < List_ZheSheLv_DS.Count; i++)
        {
            List_ZheSheLv_DS[i].text = "";
        }

        DataCollectionIndex = 0;

    }

    //添加数据
    public void AddBtn() {

        // Loads the column prefab from Resources. The prefab must contain children named Image,
        // LinJieAngle_Sin, ZheSheLv, ZheSheLv_DS and Text.
        GameObject Temp = Instantiate(Resources.Load("Preck/088/LablePreck088/Content_W_1") as GameObject);

        Temp.transform.parent = Content.transform;
        Temp.transform.localScale = Vector3.one;
        Temp.transform.localEulerAngles = Vector3.zero;
        // Keeps the prefab's x and y but zeroes z so the column lies in the canvas plane.
        Temp.transform.localPosition = new Vector3(Temp.transform.localPosition.x, Temp.transform.localPosition.y, 0);
        ListImage.Add(Temp.transform.Find("Image").GetComponent<ImageCtrl>());
        // Columns are 31 units apart. E.g. with Index 7 the new column sits 31 right of UI_PosX
        // and gets CurrImageIndex 6, which is its position in ListImage when six columns already
        // exist.
        Temp.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(UI_PosX + 31 * (Index - 6), 24);
        Temp.transform.Find("Image").GetComponent<ImageCtrl>().CurrImageIndex = Index - 1;

        List_LinJieAngle_Sin.Add(Temp.transform.Find("LinJieAngle_Sin").GetComponent<InputField>());
        List_ZheSheLv.Add(Temp.transform.Find("ZheSheLv").GetComponent<InputField>());
        List_ZheSheLv_DS.Add(Temp.transform.Find("ZheSheLv_DS").GetComponent<InputField>());

        Temp.transform.Find("Text").GetComponent<Text>().text = Index.ToString();
        Temp.name = "Content_" + Index.ToString();
        Index++;




        //增加面板宽度 以适应新添加的数据的显示范围
        Table__PanelShow_S.fMaxWidth += 31;
        // Widens Content by the same 31 units so the scroll view can reach the new column.
        Content.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.transform.GetComponent<RectTransform>().rect.width + 31, Content.transform.GetComponent<RectTransform>().rect.height);



    }

    //删除按键
    public void DeletBtn() {
        DeletBtnDown = true;

        // A RecordDeletIndex of -1 means no column is selected, so the user is asked to pick one.
        if (Instance088.instance.RecordDeletIndex == -1) { phy_gao_088.TiShiXuanZhongQingChuShuJu(); return; }

        List_LinJieAngle_Sin[Instance088.instance.RecordDeletIndex].text = "";
        List_ZheSheLv[Instance088.instance.RecordDeletIndex].text = "";
        List_ZheSheLv_DS[Instance088.instance.RecordDeletIndex].text = "";
        // Alpha 0 hides the selector image of the deleted column.
        ListImage[Instance088.instance.RecordDeletIndex].currImage.color = new Color(100f / 255f, 100f / 255f, 100f / 255f, 0f);
        // DataCollectionIndex is left unchanged, so the next DataCollection call refills this gap.
        Instance088.instance.RecordDeletIndex = -1;


        // -1 matches no index, so every selector is closed.
        ChangeImageColor(-1);

    }




    /// <summary>
    /// 拖动时调整面板尺寸并固定数据右侧边缘
    /// </summary>
    public void OnDrag() {

        // Each panel takes the Table's current width and keeps its own height. The scroll view is
        // 92 narrower and the horizontal scrollbar twice as wide.
        PanelMain.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, PanelMain.GetComponent<RectTransform>().rect.height);
        Panel.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, Panel.GetComponent<RectTransform>().rect.height);
        ScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width - 92, ScrollView.GetComponent<RectTransform>().rect.height);
        _PanelTitle.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, _PanelTitle.GetComponent<RectTransform>().rect.height);
        Scrollbar_Horizontal.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width * 2, Scrollbar_Horizontal.GetComponent<RectTransform>().rect.height);

        // Clamps only when the content has been scrolled away from its origin.
        if (Content.transform.GetComponent<RectTransform>().anchoredPosition.x != 0 && Scrollbar_Horizontal_Scrollbar.value != 0)
        {
            // 215 + 31*(Index-4) is the data width; e.g. Index 7 gives 308. With a 400-wide table,
            // any content x above 92 would leave empty space right of the last column, so x is set
            // to 400 - 308 = 92.
            if (PanelMain.GetComponent<RectTransform>().rect.width < (215 + 31 * (Index - 4) + Content.transform.GetComponent<RectTransform>().anchoredPosition.x))//如果拖动X的距离加上Content的X大于面板宽度
            {
                Content.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(Table.GetComponent<RectTransform>().rect.width - (215 + 31 * (Index - 4)), 0);//固定右侧为数据边缘
            }
        }
        
    }

    /// <summary>
    /// 颜色检测
    /// </summary>
    /// <returns></returns>
    public bool AllImageState()
    {
        // Returns true as soon as any selector reports a changed color, and false for an empty
        // list.
        for(int i = 0; i < ListImage.Count; i++)
        {
            if (ListImage[i].IsChangeImageColor == true)
            {
                return true;
            }
        }

        return false;



    }

    // clears the selection highlight of every column but index (-1: of all)
    void ChangeImageColor(int index)
    {
        // Calls ImageClose on every selector except the one at index; -1 matches none, so all of
        // them close.
        for (int i = 0; i < ListImage.Count; i++)
        {
            if (i != index)
            {
                ListImage[i].ImageClose();
            }
        }
    }

    public bool IsHaveChangeColor;
    /// <summary>
    /// Set by DeletBtn and read by Delay.
    /// </summary>
    public bool DeletBtnDown;
    /// <summary>
    /// 延时检测删除状态
    /// </summary>
    /// <returns></returns>
    IEnumerator Delay()
    {

        // After 0.1 s, if no selector is highlighted and delete was pressed, the old selection is
        // dropped so a later DeletBtn asks for a new choice.
        yield return new WaitForSeconds(0.1f);
        if (AllImageState() == false && DeletBtnDown == true)
        {
            Instance088.instance.RecordDeletIndex = -1;
        }
        
    }
}
