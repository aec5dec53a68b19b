/*
 * Handles one row of the measurement table: child 0's text gives the row number, and children 1 to
 * 4 are the distance, speed, kinetic-energy and potential-energy fields. When distance editing
 * ends, OnEndExitJuLi fills potential energy as 9.8 times the distance. It then asks
 * _DataCtrl022.JiSuanSpeed for each row's speed and derives kinetic energy as half its square. For
 * the row whose number equals ClickPointList.Count, it also fills blanks across the table and
 * records it through RecordText. OnEndExitJuLiZero repeats the speed step for row 0 alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelfJiSuan022 : MonoBehaviour
{
    InputField SuDu;
    InputField JuLi;
    InputField DongNeng;
    InputField ShiNeng;
    float IF_Index;

    void Start()
    {
        JuLi = transform.GetChild(1).GetComponent<InputField>();
        SuDu = transform.GetChild(2).GetComponent<InputField>();
        DongNeng = transform.GetChild(3).GetComponent<InputField>();
        ShiNeng = transform.GetChild(4).GetComponent<InputField>();
        // Parsed once at start, so a non-numeric label throws here; the float is compared with
        // ClickPointList.Count below.
        IF_Index = float.Parse(transform.GetChild(0).GetComponent<Text>().text);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnEndExitJuLi()
    {         
        // An empty or "0" distance leaves every field unchanged.
        if (JuLi.text == "")
            return;

        if (JuLi.text == "0")
            return;

        // Rows numbered above the clicked-point count have their distance cleared, and nothing is
        // computed.
        if (IF_Index > Instance022.instance._phy_gao_022.ClickPointList.Count)
        {
            JuLi.text = "";
            return;
        }

        if (IF_Index != Instance022.instance._phy_gao_022.ClickPointList.Count)
        {
            // Example: a distance of 0.25 gives 9.8 × 0.25 = "2.45".
            ShiNeng.text = (9.8f * float.Parse(JuLi.text)).ToString("f2");
        }
        else
        {
            // RecordAddText stores the count this was done for, so this RecordText call runs once
            // per clicked-point count, while RecordLastIndex is set every time.
            if (Instance022.instance._DataCtrl022.RecordAddText != Instance022.instance._phy_gao_022.ClickPointList.Count - 2)
            {
                Instance022.instance._DataCtrl022.RecordAddText = Instance022.instance._phy_gao_022.ClickPointList.Count - 2;
                Instance022.instance._DataCtrl022.RecordText(Instance022.instance._DataCtrl022.List_SuDu[Instance022.instance._DataCtrl022.List_JuLi.Count-1].transform.parent.gameObject);
            }

            Instance022.instance.RecordLastIndex = IF_Index;
        }

        for (int i = 0; i < Instance022.instance._phy_gao_022.ClickPointList.Count - 2; i++)
        {
            // Rows where JiSuanSpeed returns 0 keep their previous speed and kinetic-energy text.
            if (Instance022.instance._DataCtrl022.JiSuanSpeed(i) != 0)
            {
                Instance022.instance._DataCtrl022.List_SuDu[i].text = (Instance022.instance._DataCtrl022.JiSuanSpeed(i)).ToString("f2");
                // Kinetic energy is computed from the rounded speed text, so "1.20" gives 0.5 ×
                // 1.44 = "0.72".
                Instance022.instance._DataCtrl022.List_DongNeng[i].text = (0.5f * Mathf.Pow(float.Parse(Instance022.instance._DataCtrl022.List_SuDu[i].text), 2)).ToString("f2");
            }
        }

        // Rows other than the last stop after the speed refresh.
        if (IF_Index != Instance022.instance._phy_gao_022.ClickPointList.Count)
            return;

        if (DongNeng.text == "")
            return;

        // IF_Index minus 2 maps the row number to a list slot, so row 5 writes slot 3.
        Instance022.instance._DataCtrl022.List_ShiNeng[(int)IF_Index - 2].text = (9.8f * float.Parse(Instance022.instance._DataCtrl022.List_JuLi[(int)IF_Index - 2].text)).ToString("f2");

        for (int z = 0; z < Instance022.instance._DataCtrl022.List_DongNeng.Count; z++)
        {
            if (Instance022.instance._DataCtrl022.List_DongNeng[z].text == "")
            {
                Instance022.instance._DataCtrl022.List_DongNeng[z].text = "";
            }

            if (Instance022.instance._DataCtrl022.List_ShiNeng[z].text == "" && Instance022.instance._DataCtrl022.List_JuLi[z].text != "")
            {
                Instance022.instance._DataCtrl022.List_ShiNeng[z].text = "";
                // Fills any empty potential energy whose matching distance text is filled in.
                Instance022.instance._DataCtrl022.List_ShiNeng[z].text = (9.8f * float.Parse(Instance022.instance._DataCtrl022.List_JuLi[z].text)).ToString("f2");
            }

            if (Instance022.instance._DataCtrl022.List_SuDu[z].text == "")
            {
                Instance022.instance._DataCtrl022.List_SuDu[z].text = "";
            }
        }

        // RecordText runs last, after every empty potential-energy field with a distance has been
        // filled.
        Instance022.instance._DataCtrl022.RecordText(Instance022.instance._DataCtrl022.List_JuLi[(int)IF_Index - 2].transform.parent.gameObject);
    }

    public void OnEndExitSuDu()
    {
         
    }

    /// <summary>
    /// Only row 0 is recomputed, using the same zero-skip and rounded-speed rule as the loop in
    /// OnEndExitJuLi.
    /// </summary>
    public void OnEndExitJuLiZero()
    {
        if (Instance022.instance._DataCtrl022.JiSuanSpeed(0) != 0)
        {
            Instance022.instance._DataCtrl022.List_SuDu[0].text = Instance022.instance._DataCtrl022.JiSuanSpeed(0).ToString("f2");
            Instance022.instance._DataCtrl022.List_DongNeng[0].text = (0.5f * Mathf.Pow(float.Parse(Instance022.instance._DataCtrl022.List_SuDu[0].text), 2)).ToString("f2");
        }
    }
}
