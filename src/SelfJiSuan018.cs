/*
 * Handles one data row of a UI table: when its input fields finish editing, it computes two
 * derived values from the entered numbers and writes them into the row's read-out fields. Both
 * handlers reject input while the sphere is rotating or when the row's index is beyond the shared
 * DataCtrl018 record cursor. Both set the record flag once both derived fields hold text. Only the
 * F_T handler advances the cursor.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SelfJiSuan018 : MonoBehaviour
{
    public InputField GaoDu;
    public InputField BanJing;
    InputField ShiJian;
    InputField QuanShu;
    InputField F_mg;
    InputField F_T;
    float Index;
    // Use this for initialization
    void Start()
    {
        // Children 1 to 6 must be InputFields in this order, and child 0 a Text holding the row
        // number; float.Parse throws if that text is not numeric.
        GaoDu= transform.GetChild(1).GetComponent<InputField>();
        BanJing = transform.GetChild(2).GetComponent<InputField>();
        ShiJian = transform.GetChild(3).GetComponent<InputField>();
        QuanShu = transform.GetChild(4).GetComponent<InputField>();
        F_mg = transform.GetChild(5).GetComponent<InputField>();
        F_T= transform.GetChild(6).GetComponent<InputField>();
        Index = float.Parse(transform.GetChild(0).GetComponent<Text>().text);
    } 

    // Update is called once per frame
    void Update()
    {

    }

    public void OnEndExitToF_mg()
    {
        if (GaoDu.text != "" || BanJing.text != "")
        {
            if (Instance018.instances._phy_gao_018.JinShuSphereRotate)
            {
                BanJing.text = "";
                GaoDu.text = "";
                phy_gao_018.TiShiYunDongShiBuNengJiLu();
                return;
            }

            // Rows after the current record cursor are rejected, so new rows are filled in order
            // while earlier rows stay editable.
            if (Index > Instance018.instances._DataCtrl018.RecordIndex)
            {
                phy_gao_018.TiShiShuRuWeiZhiCuoWu();
                BanJing.text = "";
                GaoDu.text = "";
                return;
            }

            // Example: BanJing 0.1 and GaoDu 0.5 give 0.49 × 0.1 / 0.5 = 0.098, shown as "9.8E-2".
            if (GaoDu.text != "" && BanJing.text != "")
                F_mg.text = (0.49f * float.Parse(BanJing.text) / float.Parse(GaoDu.text)).ToString("0.#E+0");

            if (F_T.text != "" && F_mg.text != "")
            {
                // BuZhouSix makes BuZhouWu run once across both handlers, whichever completes a
                // row first.
                if (!Instance018.instances.BuZhouSix)
                {
                    phy_gao_018.BuZhouWu();
                    Instance018.instances.BuZhouSix = true;
                }
                Instance018.instances._DataCtrl018.IsRecordData = true;
            }
        }
    }


    public void OnEndExitToF_T()
    {
        if (ShiJian.text != "" || QuanShu.text != "")
        {
            if (Instance018.instances._phy_gao_018.JinShuSphereRotate)
            {
                ShiJian.text = "";
                QuanShu.text = "";
                phy_gao_018.TiShiYunDongShiBuNengJiLu();
                return;
            }

            if (Index > Instance018.instances._DataCtrl018.RecordIndex)
            {
                phy_gao_018.TiShiShuRuWeiZhiCuoWu();
                ShiJian.text = "";
                QuanShu.text = "";
                return;
            }

            // This also reads BanJing from the other input pair. Example: ShiJian 10, QuanShu 5,
            // BanJing 1 give 6.28 / 2 = 3.14, squared 9.8596, × 0.05 ≈ 0.493, shown as "4.9E-1".
            if (ShiJian.text != "" && QuanShu.text != "" && BanJing.text != "")
                F_T.text = (0.05f * Mathf.Pow(6.28f / (float.Parse(ShiJian.text) / float.Parse(QuanShu.text)), 2) * float.Parse(BanJing.text)).ToString("0.#E+0");

            if (F_mg.text != "" && F_T.text != "")
            {
                if (!Instance018.instances.BuZhouSix)
                {
                    phy_gao_018.BuZhouWu();
                    Instance018.instances.BuZhouSix = true;
                }
                Instance018.instances._DataCtrl018.IsRecordData = true;
                // Both counters advance only when this row is the current one, so re-editing an
                // earlier row leaves the cursor in place.
                if (Index == Instance018.instances._DataCtrl018.RecordIndex)
                {
                    Instance018.instances._DataCtrl018.RecordDataIndex++;
                    Instance018.instances._DataCtrl018.RecordIndex++;
                }
            }
        }      
    }

}
