/*
 * Drives a Unity UI whose shared state lives on phy_gao_040.instance. The button handlers flip the
 * isCiJi and isDianJi flags, rotate citie, swap which zheng/fu object pair is visible and rewrite
 * the on-screen text. Update polls two sliders every frame and shows the dianliu, force and hand
 * objects that match the current flag pair. OnExchangeButtonClick drops the kaiguan1 and vrkaiguan
 * sliders to 0, and when isMove is set, WairtSecond puts them back to 1 after 0.4 s. Both places
 * that show a zheng/fu pair also start Refresh, which rebuilds their spline meshes 0.05 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class phy_gao_040_Button : MonoBehaviour
{
    public GameObject zheng01;
    public GameObject fu01;
    public GameObject zheng02;
    public GameObject fu02;

    public GameObject citie;
    public GameObject dianchangLine;
    public GameObject dianliufangxiang;
    public GameObject dianliu01Line;
    public GameObject dianliu02Line;
    public GameObject hand;

    public GameObject forceLine;
    public GameObject force01Line;
    public GameObject force02Line;
    public GameObject showText;
    public GameObject showText_Vr;

    public GameObject jiaZi01;
    public GameObject jiaZi02;

    /// <summary>
    /// Holds 0 or 1 and is changed only by OnShowButtonCLick; while it is 1, Update stops showing
    /// dianliufangxiang, forceLine and hand.
    /// </summary>
    private int num;
    void Start()
    {
        num = 0;
    }

    void Update()
    {
        // Sets the physics step to 0.02 s, or 50 fixed updates per second, again on every frame,
        // overriding any other value set elsewhere.
        Time.fixedDeltaTime = 0.02f;
        // Both sliders must read exactly 1; any other value, such as a slider partway along, takes
        // the else branch that hides the three markers.
        if (phy_gao_040.instance.kaiguan1.GetComponent<Slider>().value == 1 && phy_gao_040.instance.kaiguanD1.GetComponent<Slider>().value == 1)
        {
            if (num == 0)
            {
                dianliufangxiang.SetActive(true);
                hand.SetActive(true);
                forceLine.SetActive(true);
                // Snaps forceLine onto dianliufangxiang on every frame while num is 0.
                forceLine.transform.position = dianliufangxiang.transform.position;
            }

            // The four branches form a table on (isCiJi, isDianJi): dianliu02Line shows when
            // isDianJi is true and dianliu01Line otherwise, while force01Line shows when the two
            // flags are equal and force02Line when they differ. For example, isCiJi true with
            // isDianJi false picks dianliu01Line, force02Line and a hand rotation of (0, 0, 180).
            if (phy_gao_040.instance.isCiJi == true && phy_gao_040.instance.isDianJi == true)
            {
                dianliu01Line.SetActive(false);
                dianliu02Line.SetActive(true);
                force01Line.SetActive(true);
                force02Line.SetActive(false);
                // hand stays hidden while num is 1, even though its rotation is still set.
                hand.SetActive(num == 0);
                hand.transform.eulerAngles = new Vector3(0, 180, 180);
            }
            else if (phy_gao_040.instance.isCiJi == true && phy_gao_040.instance.isDianJi == false)
            {
                dianliu01Line.SetActive(true);
                dianliu02Line.SetActive(false);
                force01Line.SetActive(false);
                force02Line.SetActive(true);
                hand.SetActive(num == 0);
                hand.transform.eulerAngles = new Vector3(0, 0, 180);
            }
            else if (phy_gao_040.instance.isCiJi == false && phy_gao_040.instance.isDianJi == false)
            {
                dianliu01Line.SetActive(true);
                dianliu02Line.SetActive(false);
                force01Line.SetActive(true);
                force02Line.SetActive(false);
                hand.SetActive(num == 0);
                hand.transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                dianliu01Line.SetActive(false);
                dianliu02Line.SetActive(true);
                force01Line.SetActive(false);
                force02Line.SetActive(true);
                hand.SetActive(num == 0);
                hand.transform.eulerAngles = new Vector3(0, 180, 0);
            }
        }
        else
        {
            dianliufangxiang.SetActive(false);
            hand.SetActive(false);
            forceLine.SetActive(false);
        }
    }


    // 旋转
    public void OnRotateButtonClick()
    {
        // Each click toggles isCiJi and sets an absolute rotation, so two clicks return citie to
        // the same orientation instead of adding up; isMoveWays is only ever set to true here,
        // never cleared.
        if (phy_gao_040.instance.isCiJi == true)
        {
            citie.transform.eulerAngles = new Vector3(0, 180, 0);
            if (phy_gao_040.instance.isMove == true)
            {
                phy_gao_040.instance.isMoveWays = true;
            }
            phy_gao_040.instance.isCiJi = false;
        }
        else
        {
            citie.transform.eulerAngles = new Vector3(180, 180, 0);
            if (phy_gao_040.instance.isMove == true)
            {
                phy_gao_040.instance.isMoveWays = true;
            }
            phy_gao_040.instance.isCiJi = true;
        }
    }

    // 电路
    public void OnExchangeButtonClick()
    {
        // With kaiguan1 at 0, Update takes its hide branch from the next frame on, until
        // WairtSecond sets the sliders back to 1, which happens only when isMove is true.
        phy_gao_040.instance.kaiguan1.GetComponent<Slider>().value = 0;
        phy_gao_040.instance.vrkaiguan.GetComponent<Slider>().value = 0;
        dianliufangxiang.SetActive(false);
        hand.SetActive(false);
        forceLine.SetActive(false);
        phy_gao_040.instance.speed = 0;
        phy_gao_040.instance.isShake = false;

        // Flips isDianJi and shows the pair that matches the new value; this makes the pair
        // visible even after OnHideLine hid it, while jiaZi01 and jiaZi02 keep their state.
        if (phy_gao_040.instance.isDianJi == false)
        {
            zheng01.SetActive(false);
            fu01.SetActive(false);
            zheng02.SetActive(true);
            fu02.SetActive(true);

            phy_gao_040.instance.isDianJi = true;
            // t becomes 0 when isCiJi equals the new isDianJi and 1 otherwise; for example, isCiJi
            // false with isDianJi now true gives t = 1.
            if (phy_gao_040.instance.isMove == true)
            {
                if (phy_gao_040.instance.isCiJi == true)
                {
                    phy_gao_040.instance.t = 0;
                }
                else
                {
                    phy_gao_040.instance.t = 1;
                }
                StartCoroutine(WairtSecond());
            }
        }
        else
        {
            zheng01.SetActive(true);
            fu01.SetActive(true);
            zheng02.SetActive(false);
            fu02.SetActive(false);

            phy_gao_040.instance.isDianJi = false;
            if (phy_gao_040.instance.isMove == true)
            {
                if (phy_gao_040.instance.isCiJi == true)
                {
                    phy_gao_040.instance.t = 1;
                }
                else
                {
                    phy_gao_040.instance.t = 0;
                }
                StartCoroutine(WairtSecond());
            }
        }

        // Refresh runs on every exchange, whether or not WairtSecond was started.
        StartCoroutine(Refresh());
    }

    // 带电游离子
    public void OnShowButtonCLick()
    {
        // The text goes to the first Text component found under each of showText and showText_Vr,
        // looked up by key in Lab3D.languagesDic.
        if (num == 0)
        {
            showText.GetComponentInChildren<Text>().text = Lab3D.languagesDic["A042"];

            showText_Vr.GetComponentInChildren<Text>().text = Lab3D.languagesDic["A042"];
            dianchangLine.SetActive(false);
            dianliufangxiang.SetActive(false);
            hand.SetActive(false);
            forceLine.SetActive(false);
            // dianchangLine is toggled only by this method; Update never touches it.
            num = 1;
        }
        else
        {
            showText.GetComponentInChildren<Text>().text = Lab3D.languagesDic["A037"];

            showText_Vr.GetComponentInChildren<Text>().text = Lab3D.languagesDic["A037"];
            dianchangLine.SetActive(true);
            dianliufangxiang.SetActive(true);
            hand.SetActive(true);
            forceLine.SetActive(true);
            num = 0;
        }
        
    }

    // 隐藏磁力线 以及磁极
    public void OnHideLine()
    {
        // jiaZi01's active state is the guard, so a call while the objects are already hidden does
        // nothing, and jiaZi02 is not checked.
        if (jiaZi01.activeSelf == true)
        {
            zheng01.SetActive(false);

            fu01.SetActive(false);
            zheng02.SetActive(false);
            fu02.SetActive(false);

            jiaZi01.SetActive(false);
            jiaZi02.SetActive(false);
        }
    }

    // 显示磁场
    public void OnShowLine()
    {
        // Chooses the pair from isDianJi the same way OnExchangeButtonClick does after its flip.
        if (phy_gao_040.instance.isDianJi == true)
        {
            zheng01.SetActive(false);
            fu01.SetActive(false);
            zheng02.SetActive(true);
            fu02.SetActive(true);
        }
        else
        {
            zheng01.SetActive(true);
            fu01.SetActive(true);
            zheng02.SetActive(false);
            fu02.SetActive(false);
        }
        
        jiaZi01.SetActive(true);
        jiaZi02.SetActive(true);
        StartCoroutine(Refresh());
    }


    /// <summary>
    /// Waits 0.05 s, then calls Refresh on the SplinePathMeshBuilder of the first child of each of
    /// the four objects, including the hidden pair; each object needs at least one child carrying
    /// that component.
    /// </summary>
    IEnumerator Refresh()
    {
        yield return new WaitForSeconds(0.05f);
        zheng01.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        fu01.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        zheng02.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        fu02.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
    }

    /// <summary>
    /// After 0.4 s, sets both sliders back to 1, then chooses objects from (isCiJi, isDianJi):
    /// dianliu01Line when isDianJi is true and dianliu02Line otherwise, and force01Line when the
    /// two flags are equal. It turns hand on regardless of num, and Update applies its own choices
    /// again on later frames while kaiguan1 and kaiguanD1 both read 1.
    /// </summary>
    IEnumerator WairtSecond()
    {
        yield return new WaitForSeconds(0.4f);
        phy_gao_040.instance.kaiguan1.GetComponent<Slider>().value = 1;
        phy_gao_040.instance.vrkaiguan.GetComponent<Slider>().value = 1;

        if (phy_gao_040.instance.isCiJi == true && phy_gao_040.instance.isDianJi == true)
        {
            dianliu01Line.SetActive(true);
            dianliu02Line.SetActive(false);
            force01Line.SetActive(true);
            force02Line.SetActive(false);
            hand.SetActive(true);
            hand.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        else if (phy_gao_040.instance.isCiJi == true)
        {
            dianliu01Line.SetActive(false);
            dianliu02Line.SetActive(true);
            force01Line.SetActive(false);
            force02Line.SetActive(true);
            hand.SetActive(true);
            hand.transform.eulerAngles = new Vector3(0, 180, 0);
        }
        else if (phy_gao_040.instance.isDianJi == true)
        {
            dianliu01Line.SetActive(true);
            dianliu02Line.SetActive(false);
            force01Line.SetActive(false);
            force02Line.SetActive(true);
            hand.SetActive(true);
            hand.transform.eulerAngles = new Vector3(0, 0, 180);
        }
        else
        {
            dianliu01Line.SetActive(false);
            dianliu02Line.SetActive(true);
            force01Line.SetActive(true);
            force02Line.SetActive(false);
            hand.SetActive(true);
            hand.transform.eulerAngles = new Vector3(0, 180, 180);
        }
    }
}
