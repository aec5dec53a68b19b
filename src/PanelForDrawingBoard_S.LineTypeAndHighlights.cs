/*
 * Keeps the drawing board's button tints in step with three pieces of selection state: the colour
 * index iColButtonIndex, the line-type name strLineType and the main-button name strMainButton.
 * SetColorButtonColor marks the chosen colour button and copies the chosen swatch colour into
 * colNow, then repaints the size, line-type and main-button groups. Those groups use colNow as the
 * tint for their selected entry. The two click handlers change strLineType and repaint only the
 * line-type pair. Every button is looked up again by name on each call, so each call picks up
 * whatever children exist at that moment.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using UnityEngine.EventSystems;




public partial class PanelForDrawingBoard_S : MonoBehaviour
{

    /// <summary>
    /// Marks the selected colour button and refreshes colNow, then cascades to the other button
    /// groups so that they pick up the new colour.
    /// </summary>
    void SetColorButtonColor()
    {
        // ColorBlock is a struct, so these are copies; editing them changes nothing until they are
        // assigned back further down.
        ColorBlock cbHei = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Hei").GetComponent<Button>().colors;
        ColorBlock cbBai = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Bai").GetComponent<Button>().colors;
        ColorBlock cbHong = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Hong").GetComponent<Button>().colors;
        ColorBlock cbLan = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Lan").GetComponent<Button>().colors;
        ColorBlock cbLv = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Lv").GetComponent<Button>().colors;
        ColorBlock cbHuang = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Huang").GetComponent<Button>().colors;
        ColorBlock cbZi = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Zi").GetComponent<Button>().colors;
        ColorBlock cbJuan = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Juan").GetComponent<Button>().colors;

        // Every colour button starts from the dark grey 30/255 (about 0.118), so whichever button
        // was lit before is cleared before the new one is lit.
        cbHei.normalColor = new Color(30f / 255f, 30f / 255f, 30f / 255f);//30 30 30
        cbBai.normalColor = new Color(30f / 255f, 30f / 255f, 30f / 255f);
        cbHong.normalColor = new Color(30f / 255f, 30f / 255f, 30f / 255f);
        cbLan.normalColor = new Color(30f / 255f, 30f / 255f, 30f / 255f);
        cbLv.normalColor = new Color(30f / 255f, 30f / 255f, 30f / 255f);
        cbHuang.normalColor = new Color(30f / 255f, 30f / 255f, 30f / 255f);
        cbZi.normalColor = new Color(30f / 255f, 30f / 255f, 30f / 255f);
        cbJuan.normalColor = new Color(30f / 255f, 30f / 255f, 30f / 255f);


        // Indexes 1 to 8 map to the eight buttons in declaration order. For example, 3 lifts
        // Button_YanSe_Hong to 102/255 (about 0.4) and sets colNow to the Image colour of
        // VisualBackground_Color_Hong.
        switch ( iColButtonIndex )
        {
            // colNow comes from the matching VisualBackground Image, so the swatch's colour in the
            // scene defines the drawing colour.
            case 1:
                cbHei.normalColor = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                colNow = Lab3D.GetChildGameObjectByName(this.gameObject, "VisualBackground_Color_Hei").GetComponent<Image>().color;
                break;

            case 2:
                cbBai.normalColor = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                colNow = Lab3D.GetChildGameObjectByName(this.gameObject, "VisualBackground_Color_Bai").GetComponent<Image>().color;
                break;

            case 3:
                cbHong.normalColor = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                colNow = Lab3D.GetChildGameObjectByName(this.gameObject, "VisualBackground_Color_Hong").GetComponent<Image>().color;
                break;

            case 4:
                cbLan.normalColor = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                colNow = Lab3D.GetChildGameObjectByName(this.gameObject, "VisualBackground_Color_Lan").GetComponent<Image>().color;
                break;

            case 5:
                cbLv.normalColor = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                colNow = Lab3D.GetChildGameObjectByName(this.gameObject, "VisualBackground_Color_Lv").GetComponent<Image>().color;
                break;

            case 6:
                cbHuang.normalColor = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                colNow = Lab3D.GetChildGameObjectByName(this.gameObject, "VisualBackground_Color_Huang").GetComponent<Image>().color;
                break;

            case 7:
                cbZi.normalColor = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                colNow = Lab3D.GetChildGameObjectByName(this.gameObject, "VisualBackground_Color_Zi").GetComponent<Image>().color;
                break;

            case 8:
                cbJuan.normalColor = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                colNow = Lab3D.GetChildGameObjectByName(this.gameObject, "VisualBackground_Color_Juan").GetComponent<Image>().color;
                break;

            // Any other index leaves all eight buttons dark and keeps colNow unchanged, so the
            // other groups are repainted with the previous colour.
            default:
                break;
        }


        // Writing the edited copies back is what makes the new normal colours visible.
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Hei").GetComponent<Button>().colors = cbHei;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Bai").GetComponent<Button>().colors = cbBai;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Hong").GetComponent<Button>().colors = cbHong;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Lan").GetComponent<Button>().colors = cbLan;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Lv").GetComponent<Button>().colors = cbLv;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Huang").GetComponent<Button>().colors = cbHuang;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Zi").GetComponent<Button>().colors = cbZi;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_YanSe_Juan").GetComponent<Button>().colors = cbJuan;


        // These calls must come after colNow is updated above; if they ran first, the selected
        // size, line-type and main buttons would show the old colour.
        SetSizeButtonColor();
        SetLineTypeButtonColor();
        SetMainButtonColor();

    }



    /// <summary>
    /// Selects the ShiXian line type and repaints the line-type pair.
    /// </summary>
    public void OnButtonShiXianClick()
    {
        strLineType = "Button_ShiXian";

        SetLineTypeButtonColor();
    }

    /// <summary>
    /// Selects the XuXian line type and repaints the line-type pair, just as the ShiXian handler
    /// does for its button.
    /// </summary>
    public void OnButtonXuXianClick()
    {
        strLineType = "Button_XuXian";

        SetLineTypeButtonColor();

    }

    /// <summary>
    /// Tints the selected line-type button with colNow and the other with mid grey 0.5. Both
    /// buttons get colNow as their highlight colour.
    /// </summary>
    void SetLineTypeButtonColor()
    {
        ColorBlock cbShiXian = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_ShiXian").GetComponent<Button>().colors;
        ColorBlock cbXuXian = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_XuXian").GetComponent<Button>().colors;


        // strLineType is compared with the exact button names. If it matches neither, both normal
        // colours stay as they were read, and only the highlight colours below change.
        if (strLineType == "Button_ShiXian")
        {
            cbShiXian.normalColor = colNow;
            cbXuXian.normalColor = new Color(0.5f, 0.5f, 0.5f);
        }
        else if (strLineType == "Button_XuXian")
        {
            cbXuXian.normalColor = colNow;
            cbShiXian.normalColor = new Color(0.5f, 0.5f, 0.5f);
        }

        // The highlight colour is set whichever branch ran, so hovering over either button
        // previews the current drawing colour.
        cbShiXian.highlightedColor = colNow;
        cbXuXian.highlightedColor = colNow;


        // The edited struct copies have to be assigned back for the tints to take effect.
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_ShiXian").GetComponent<Button>().colors = cbShiXian;

        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_XuXian").GetComponent<Button>().colors = cbXuXian;


    }



    /// <summary>
    /// Resets eight main buttons to opaque mid grey and then tints only the one named by
    /// strMainButton.
    /// </summary>
    void SetMainButtonColor()
    {
        // Each lookup returns a ColorBlock copy that is edited locally and written back at the
        // end.
        ColorBlock cbBiJi = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_BiJi").GetComponent<Button>().colors;
        ColorBlock cbXieXian = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_XieXian").GetComponent<Button>().colors;
        ColorBlock cbXieling = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_Xieling").GetComponent<Button>().colors;
        ColorBlock cbQiTa = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_QiTa").GetComponent<Button>().colors;
        ColorBlock cbTuoYuan = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_TuoYuan").GetComponent<Button>().colors;
        ColorBlock cbYuanXing = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_YuanXing").GetComponent<Button>().colors;
        ColorBlock cbJiuBianXing = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_JiuBianXing").GetComponent<Button>().colors;
        ColorBlock cbWuBianXing = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_WuBianXing").GetComponent<Button>().colors;


        // Clearing all eight first leaves exactly one tinted button when strMainButton matches a
        // case.
        cbBiJi.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        cbXieXian.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        cbXieling.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        cbQiTa.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        cbTuoYuan.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        cbYuanXing.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        cbJiuBianXing.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        cbWuBianXing.normalColor = new Color(0.5f, 0.5f, 0.5f, 1f);


        // strMainButton must equal one of these button names exactly; any other value leaves all
        // eight grey.
        switch ( strMainButton )
        {
            // This button uses the fixed Lab3D.colorOrangeButton rather than colNow, so its tint
            // does not follow the selected drawing colour.
            case "Button_MainButton_BiJi":
                cbBiJi.normalColor = Lab3D.colorOrangeButton;
                break;

            case "Button_MainButton_XieXian":
                cbXieXian.normalColor = colNow;
                break;

            case "Button_MainButton_Xieling":
                cbXieling.normalColor = colNow;
                break;

            case "Button_MainButton_QiTa":
                cbQiTa.normalColor = colNow;
                break;

            case "Button_MainButton_TuoYuan":
                cbTuoYuan.normalColor = colNow;
                break;

            case "Button_MainButton_YuanXing":
                cbYuanXing.normalColor = colNow;
                break;

            case "Button_MainButton_JiuBianXing":
                cbJiuBianXing.normalColor = colNow;
                break;

            case "Button_MainButton_WuBianXing":
                cbWuBianXing.normalColor = colNow;
                break;

            // No match means no main button appears selected.
            default:

                break;
        }



        // The copies are written back in the same order they were read; only normalColor was
        // changed, so the other ColorBlock fields are kept.
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_BiJi").GetComponent<Button>().colors = cbBiJi;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_XieXian").GetComponent<Button>().colors = cbXieXian;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_Xieling").GetComponent<Button>().colors = cbXieling;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_QiTa").GetComponent<Button>().colors = cbQiTa;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_TuoYuan").GetComponent<Button>().colors = cbTuoYuan;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_YuanXing").GetComponent<Button>().colors = cbYuanXing;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_JiuBianXing").GetComponent<Button>().colors = cbJiuBianXing;
        Lab3D.GetChildGameObjectByName(this.gameObject, "Button_MainButton_WuBianXing").GetComponent<Button>().colors = cbWuBianXing;

    }
}
