/*
 * Handles pointer events for a row of topic buttons on the home canvas, keeping the chosen topic
 * name in the shared static Phy_Gao_Labs.currentNode. Each Down handler follows the same order. It
 * stores the topic string, resets colours with AllZhiShiDianInitColor, and turns its own button
 * orange. It then calls RefreshLabs and Search, shows or hides gmePanelItems according to _style,
 * copies the button's label into gmePanelItemsTitle, and records a number in LastBtn. Enter
 * handlers turn a label white, and Exit handlers turn it grey unless currentNode still names that
 * topic. The Down and Exit handlers of a topic must therefore use exactly the same string.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class _CanvasHomeTongBu_S : MonoBehaviour
{
    /// <summary>
    /// Greys the ReXue label when the pointer leaves, but leaves it as it is while "热学" is the
    /// current topic, so a selected topic keeps its highlighted text.
    /// </summary>
    public void OnReXueExit()
    {

        GameObject btn;
        // The returned object's Text component is used with no null check, so the button needs a
        // child object, found by the "Text" prefix, that carries a Text component.
        btn = Lab3D.GetChildGameObjectStartsWith(gmeButtonReXue, "Text");
        if (Phy_Gao_Labs.currentNode != "热学")
        {
            // Equal red, green and blue give a neutral grey, and the three-argument constructor
            // sets alpha to 1; every Exit handler repeats this exact value, so a change must be
            // made in all of them.
            btn.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }


    public void OnDianCiXueDown()
    {

        // Stored before anything else so that OnDianCiXueExit, which compares against this same
        // string, does not grey the label once the pointer leaves the selected button.
        Phy_Gao_Labs.currentNode = "电磁学";

        //解决冲突BUG
        //由于按钮选中ButtonSelected方法，和AllZhiShiDianInitColor色块重置冲突，
        //所以先重置变色块，再加载按钮变色效果
        AllZhiShiDianInitColor();

        //界面按钮变色
        //创建一个结构体ColorBlock并提取选中的颜色方块GetComponent<Button>().colors
        //而后再去修改颜色
        //因为颜色块ColorBlock是个结构体值类型
        //要改结构体的值要先复制一个出来，等修改后再赋值回去
        ColorBlock cb = gmeButtonDianCiXue.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        // Setting the highlighted colour as well keeps the button orange while the pointer is
        // still over it; otherwise hovering would show the default highlight instead.
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonDianCiXue.GetComponent<Button>().colors = cb;

        //刷新文字标签：这样全界面只显示当前板块的标签
        RefreshLabs();

        //画那些文字标签
        Search();

        // Only 1 shows the items panel and only 0 hides it; any other value of _style leaves the
        // panel in whatever state it already had.
        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }

        //目录界面呈现
        gmePanelItemsTitle.text = gmeButtonDianCiXue.transform.GetChild(0).GetComponent<Text>().text;

        // Each Down handler in this group writes its own value, from 5 for DianCiXue up to 10 for
        // JiXieZhenDongJiXieBo, so LastBtn tells which of these topics was pressed last.
        LastBtn = 5;
    }
    public void OnDianCiXueEnter()
    {
        // White is applied on every hover, whether or not this topic is selected; the matching
        // Exit handler decides whether the grey comes back.
        Lab3D.GetChildGameObjectStartsWith(gmeButtonDianCiXue, "Text").GetComponent<Text>().color = Color.white;
    }
    public void OnDianCiXueExit()
    {

        GameObject btn;
        btn = Lab3D.GetChildGameObjectStartsWith(gmeButtonDianCiXue, "Text");
        // When "电磁学" is current, the white text set on hover or selection stays, marking the
        // active topic.
        if (Phy_Gao_Labs.currentNode != "电磁学")
        {
            btn.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    public void OnZhiXianYunDongDown()
    {

        // This string is compared again in OnZhiXianYunDongExit, so the two must stay identical,
        // or the label turns grey after being selected.
        Phy_Gao_Labs.currentNode = "支农运动";

        //解决冲突BUG
        //由于按钮选中ButtonSelected方法，和AllZhiShiDianInitColor色块重置冲突，
        //所以先重置变色块，再加载按钮变色效果
        AllZhiShiDianInitColor();

        //界面按钮变色
        //创建一个结构体ColorBlock并提取选中的颜色方块GetComponent<Button>().colors
        //而后再去修改颜色
        //因为颜色块ColorBlock是个结构体值类型
        //要改结构体的值要先复制一个出来，等修改后再赋值回去
        ColorBlock cb = gmeButtonZhiXianYunDong.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        // Only this button is recoloured; AllZhiShiDianInitColor was called first, so the orange
        // set here is not overwritten by that reset.
        gmeButtonZhiXianYunDong.GetComponent<Button>().colors = cb;

        //刷新文字标签：这样全界面只显示当前板块的标签
        RefreshLabs();

        //画那些文字标签
        Search();

        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }

        //目录界面呈现
        gmePanelItemsTitle.text = gmeButtonZhiXianYunDong.transform.GetChild(0).GetComponent<Text>().text;

        // Value 6 identifies this topic in LastBtn.
        LastBtn = 6;
    }
    public void OnZhiXianYunDongEnter()
    {
        // The label turns white on hover; OnZhiXianYunDongExit may turn it grey again.
        Lab3D.GetChildGameObjectStartsWith(gmeButtonZhiXianYunDong, "Text").GetComponent<Text>().color = Color.white;
    }
    public void OnZhiXianYunDongExit()
    {

        GameObject btn;
        btn = Lab3D.GetChildGameObjectStartsWith(gmeButtonZhiXianYunDong, "Text");
        if (Phy_Gao_Labs.currentNode != "支农运动")
        {
            btn.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    public void OnQuXianYunDongDown()
    {

        // The topic name is set before the colour reset and label refresh, as in the other Down
        // handlers.
        Phy_Gao_Labs.currentNode = "曲线运动";

        //解决冲突BUG
        //由于按钮选中ButtonSelected方法，和AllZhiShiDianInitColor色块重置冲突，
        //所以先重置变色块，再加载按钮变色效果
        AllZhiShiDianInitColor();

        //界面按钮变色
        //创建一个结构体ColorBlock并提取选中的颜色方块GetComponent<Button>().colors
        //而后再去修改颜色
        //因为颜色块ColorBlock是个结构体值类型
        //要改结构体的值要先复制一个出来，等修改后再赋值回去
        ColorBlock cb = gmeButtonQuXianYunDong.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonQuXianYunDong.GetComponent<Button>().colors = cb;

        //刷新文字标签：这样全界面只显示当前板块的标签
        RefreshLabs();

        //画那些文字标签
        Search();

        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }

        //目录界面呈现
        gmePanelItemsTitle.text = gmeButtonQuXianYunDong.transform.GetChild(0).GetComponent<Text>().text;

        // Value 7 identifies this topic in LastBtn.
        LastBtn = 7;
    }
    public void OnQuXianYunDongEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonQuXianYunDong, "Text").GetComponent<Text>().color = Color.white;
    }
    public void OnQuXianYunDongExit()
    {

        GameObject btn;
        btn = Lab3D.GetChildGameObjectStartsWith(gmeButtonQuXianYunDong, "Text");
        // Compared against the same "曲线运动" string stored by OnQuXianYunDongDown.
        if (Phy_Gao_Labs.currentNode != "曲线运动")
        {
            btn.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    public void OnNiuDunYunDongDingLvDown()
    {

        // Stored for the Exit check that is made against "牛顿运动定律".
        Phy_Gao_Labs.currentNode = "牛顿运动定律";

        //解决冲突BUG
        //由于按钮选中ButtonSelected方法，和AllZhiShiDianInitColor色块重置冲突，
        //所以先重置变色块，再加载按钮变色效果
        AllZhiShiDianInitColor();

        //界面按钮变色
        //创建一个结构体ColorBlock并提取选中的颜色方块GetComponent<Button>().colors
        //而后再去修改颜色
        //因为颜色块ColorBlock是个结构体值类型
        //要改结构体的值要先复制一个出来，等修改后再赋值回去
        ColorBlock cb = gmeButtonNiuDunYunDongDingLv.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonNiuDunYunDongDingLv.GetComponent<Button>().colors = cb;

        //刷新文字标签：这样全界面只显示当前板块的标签
        RefreshLabs();

        //画那些文字标签
        Search();

        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }

        //目录界面呈现
        gmePanelItemsTitle.text = gmeButtonNiuDunYunDongDingLv.transform.GetChild(0).GetComponent<Text>().text;

        // Value 8 identifies this topic in LastBtn.
        LastBtn = 8;
    }
    public void OnNiuDunYunDongDingLvEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonNiuDunYunDongDingLv, "Text").GetComponent<Text>().color = Color.white;
    }
    public void OnNiuDunYunDongDingLvExit()
    {
        GameObject btn;
        btn = Lab3D.GetChildGameObjectStartsWith(gmeButtonNiuDunYunDongDingLv, "Text");
        // The label stays white while "牛顿运动定律" is the selected topic.
        if (Phy_Gao_Labs.currentNode != "牛顿运动定律")
        {
            btn.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    public void OnGongHeJiXieNengDown()
    {

        // Stored for OnGongHeJiXieNengExit, which compares against "功和机械能".
        Phy_Gao_Labs.currentNode = "功和机械能";

        //解决冲突BUG
        //由于按钮选中ButtonSelected方法，和AllZhiShiDianInitColor色块重置冲突，
        //所以先重置变色块，再加载按钮变色效果
        AllZhiShiDianInitColor();

        //界面按钮变色
        //创建一个结构体ColorBlock并提取选中的颜色方块GetComponent<Button>().colors
        //而后再去修改颜色
        //因为颜色块ColorBlock是个结构体值类型
        //要改结构体的值要先复制一个出来，等修改后再赋值回去
        ColorBlock cb = gmeButtonGongHeJiXieNeng.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonGongHeJiXieNeng.GetComponent<Button>().colors = cb;

        //刷新文字标签：这样全界面只显示当前板块的标签
        RefreshLabs();

        //画那些文字标签
        Search();

        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }

        //目录界面呈现
        gmePanelItemsTitle.text = gmeButtonGongHeJiXieNeng.transform.GetChild(0).GetComponent<Text>().text;

        // Value 9 identifies this topic in LastBtn.
        LastBtn = 9;
    }
    public void OnGongHeJiXieNengEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonGongHeJiXieNeng, "Text").GetComponent<Text>().color = Color.white;
    }
    public void OnGongHeJiXieNengExit()
    {

        GameObject btn;
        btn = Lab3D.GetChildGameObjectStartsWith(gmeButtonGongHeJiXieNeng, "Text");
        // Only a topic that is not selected falls back to grey on exit.
        if (Phy_Gao_Labs.currentNode != "功和机械能")
        {
            btn.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    public void OnJiXieZhenDongJiXieBoDown()
    {

        // Stored for OnJiXieZhenDongJiXieBoExit, which compares against "机械波".
        Phy_Gao_Labs.currentNode = "机械波";

        //解决冲突BUG
        //由于按钮选中ButtonSelected方法，和AllZhiShiDianInitColor色块重置冲突，
        //所以先重置变色块，再加载按钮变色效果
        AllZhiShiDianInitColor();

        //界面按钮变色
        //创建一个结构体ColorBlock并提取选中的颜色方块GetComponent<Button>().colors
        //而后再去修改颜色
        //因为颜色块ColorBlock是个结构体值类型
        //要改结构体的值要先复制一个出来，等修改后再赋值回去
        ColorBlock cb = gmeButtonJiXieZhenDongJiXieBo.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonJiXieZhenDongJiXieBo.GetComponent<Button>().colors = cb;

        //刷新文字标签：这样全界面只显示当前板块的标签
        RefreshLabs();

        //画那些文字标签
        Search();

        if (_style == 1)
        {
            gmePanelItems.SetActive(true);
        }
        if (_style == 0)
        {
            gmePanelItems.SetActive(false);
        }

        //目录界面呈现
        gmePanelItemsTitle.text = gmeButtonJiXieZhenDongJiXieBo.transform.GetChild(0).GetComponent<Text>().text;

        // Value 10 identifies this topic in LastBtn.
        LastBtn = 10;
    }
    public void OnJiXieZhenDongJiXieBoEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonJiXieZhenDongJiXieBo, "Text").GetComponent<Text>().color = Color.white;
    }
    public void OnJiXieZhenDongJiXieBoExit()
    {

        GameObject btn;
        btn = Lab3D.GetChildGameObjectStartsWith(gmeButtonJiXieZhenDongJiXieBo, "Text");
        // Uses the same "机械波" string as the Down handler, so the selected button's label stays
        // white.
        if (Phy_Gao_Labs.currentNode != "机械波")
        {
            btn.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }
}
