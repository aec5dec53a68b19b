/*
 * Drives one interactive lab scene in which two parts, left and right, turn about their local y
 * axis to one of two end angles while the experiment runs. The end angles and arrow directions
 * depend on a connection mode chosen from a pair of dropdowns. Start wires up the buttons and
 * dropdowns and shows the first step message. Update then runs every frame off the shared isStart
 * and isTongXiang flags: it turns the parts, places arrows and hover rings, and advances to step
 * two once. OnClickStartButton flips isStart, OnClickDirButton sets the mode and rebuilds the
 * visible wire meshes, and a separate branch of Update moves yanShiQi to a fixed pose while
 * CameraMain_S.IsChange is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_041 : MonoBehaviour
{
    /// <summary>
    /// Set in Start to this component; reloading through RestartScene runs Start again and replaces
    /// it.
    /// </summary>
    public static phy_gao_041 instance;

    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    public Transform left;
    public Transform right;
    public Transform yi;
    public Transform tong;
    public Transform jiantouL;//左侧箭头
    public Transform jiantouR;//右侧箭头
    public Transform leftJianTou;
    public Transform rightJianTou;
    public Transform leftBJianTouOut;
    public Transform leftBJianTouIn;
    public Transform leftYuanHuan;
    public Transform rightYuanHuan;
    public Transform startButton;
    public Transform leftF;
    public Transform rightF;
    public Transform leftI;
    public Transform rightI;
    public Text startText;
    public Text vrstartText;
    public Text dirText;
    public Text vrdirText;
    public Dropdown dropDown;
    public Dropdown vrdropDown;
    /// <summary>
    /// Turn rate in degrees per second for left and right; at the 270 set in Start and 50 frames
    /// per second, each frame turns 5.4 degrees.
    /// </summary>
    public float speed;
    /// <summary>
    /// Flipped only by OnClickStartButton and read every frame in Update to turn the parts and show
    /// the arrows.
    /// </summary>
    public bool isStart;
    public bool isTongXiang;//判断是否是同向相连 false 异向相连  true 同向相连
    public bool isMove;
    /// <summary>
    /// Step counter: BuZhouYi sets it to 1 in Start, and BuZhouEr sets it to 2 the first time
    /// Update sees isStart at step 1.
    /// </summary>
    public int buZhouNum;
    RaycastHit hit;
    public Transform lineCp;
    public Transform lineFollow;
    public Transform yanShiQi;
    /// <summary>
    /// Set by a double-click on yanShiQi in IsChange mode and cleared when yanShiQi reaches
    /// targetPos.
    /// </summary>
    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion targetRot;
    /// <summary>
    /// Start sets targetRot to a half turn about y and records the start button's rest position and
    /// its pressed position.
    /// </summary>
    public Vector3 targetPos, resetStartButtonPos, pressStartButtonPos;

    public Text restartText;
    public Text vrrestartText;
    public Text onBtnTx;
    public Text vronBtnTx;

    public TextMesh leftTx;
    public TextMesh FTx;
    public TextMesh rightTx;
    public TextMesh BTx;
    public TextMesh ITx;

    /// <summary>
    /// Options 0 and 1 of each dropdown are replaced, so each dropdown needs at least two options.
    /// The caption Text under child 0 is set to option 0's label, whatever the current value.
    /// </summary>
    public void ChangeLanguage()
    {
        onBtnTx.text = Lab3D.languagesDic["dy1"];
        restartText.text = Lab3D.languagesDic["cz"];
        dropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["yx"]);
        vrdropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["tx"]);
        vrrestartText.text = Lab3D.languagesDic["cz"];
        vronBtnTx.text = Lab3D.languagesDic["dy1"];

        dropDown.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yx"];
        vrdropDown.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yx"];
        vrdropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["yx"]);
        dropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["tx"]);
    }
    void Start()
    {
       

        instance = this;
        Lab3D.currentSceneName = "phy_gao_041";
        Lab3D.currentSceneNotesName = "isomeTextLab/ShiYanMingCheng/phy_gao_041_mingcheng";
        Lab3D.currentSceneTitleName = "isomeTextLab/SummaryName/phy_gao_041_mingcheng";
        ChangeLanguage();
        canvas = GameObject.Find("WorldCanvas").transform;
        vrcanvas = GameObject.Find("WorldCanvasVr").transform;
        againButton = canvas.Find("RestartButton").GetComponent<Button>();
        vragainButton = vrcanvas.Find("RestartButton").GetComponent<Button>();

        speed = 270;

        Lab3D.titleNamePY = "isomeTextLab/ShiTiNeiRong/phy_gao_041_shiti";

        targetRot = Quaternion.Euler(0f, 180f, 0f);

        buZhouNum = 0;
        // BuZhouYi shows step one and sets buZhouNum to 1, overriding the 0 above.
        BuZhouYi();


        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.93f, -1.27f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.65f, 0);

        isStart = false;
        isMove = false;
        isTongXiang = false;

        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        // Both dropdowns share one handler, which keeps their values in step.
        dropDown.onValueChanged.AddListener(OnClickDirButton);
        vrdropDown.onValueChanged.AddListener(OnClickDirButton);
        resetStartButtonPos = startButton.position;
        // The pressed position keeps x and z and lowers y to 0.163; OnClickStartButton swaps
        // between the two positions.
        pressStartButtonPos = new Vector3(resetStartButtonPos.x, 0.163f, resetStartButtonPos.z);
    }

    public void CloseDianYuanTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["cysj"],3);
    }

    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["sjz"], Lab3D.languagesDic["sjz1"]);
        buZhouNum = 1;
    }

    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["dy"], Lab3D.languagesDic["dy1"]);
        buZhouNum = 2;
    }


    void Update()
    {
        // WorldCanvasRaycast on the VR canvas is enabled only while IsChange is set.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR || CameraMain_S.IsChange)
        {
            // In VR or IsChange mode, the VR restart button is hidden while the VR dropdown has
            // more than three children.
            if (vrdropDown.transform.childCount > 3)
            {
                vragainButton.gameObject.SetActive(false);
            }
            else
            {
                vragainButton.gameObject.SetActive(true);
            }
        }

        if (isStart)
        {
            // In IsChange mode the hovered object comes from ShowLine.NormalTr, otherwise from a
            // mouse raycast. The ring for ZuoDongZi or YouDongZi lights only while that object is
            // hovered, and both rings go dark on no hit. Rings keep their last state while isStart
            // is false.
            if (CameraMain_S.IsChange)
            {
                if (ShowLine.NormalTr != null)
                {
                    if (ShowLine.NormalTr.name == "ZuoDongZi")
                    {
                        leftYuanHuan.gameObject.SetActive(true);
                    }
                    else
                    {
                        leftYuanHuan.gameObject.SetActive(false);
                    }
                    if (ShowLine.NormalTr.name == "YouDongZi")
                    {
                        rightYuanHuan.gameObject.SetActive(true);
                    }
                    else
                    {
                        rightYuanHuan.gameObject.SetActive(false);
                    }
                }
                else
                {
                    leftYuanHuan.gameObject.SetActive(false);
                    rightYuanHuan.gameObject.SetActive(false);
                }
            }
            else
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                {
                    if (hit.collider.name == "ZuoDongZi")
                    {
                        leftYuanHuan.gameObject.SetActive(true);
                    }
                    else
                    {
                        leftYuanHuan.gameObject.SetActive(false);
                    }
                    if (hit.collider.name == "YouDongZi")
                    {
                        rightYuanHuan.gameObject.SetActive(true);
                    }
                    else
                    {
                        rightYuanHuan.gameObject.SetActive(false);
                    }
                }
                else
                {
                    leftYuanHuan.gameObject.SetActive(false);
                    rightYuanHuan.gameObject.SetActive(false);
                }
            }
        }

        if (isStart)
        {
            // Unity reports localEulerAngles.y in 0 to 360, so an overshoot lands in the clamp
            // window. From y 85, a 5.4 degree step gives 90.4, which lies in (90, 180) and is set
            // to exactly 90, so the inequality test then stops the turning. This clamp also sets x
            // to 270.
            if (isTongXiang)
            {
                if (left.localEulerAngles.y != 90)
                {
                    left.localEulerAngles = new Vector3(left.localEulerAngles.x, left.localEulerAngles.y + speed * Time.deltaTime, left.localEulerAngles.z);
                    if (left.localEulerAngles.y > 90 && left.localEulerAngles.y < 180)
                    {
                        left.localEulerAngles = new Vector3(270, 90, left.localEulerAngles.z);
                    }
                }
                // Right turns down: from 275, a 5.4 degree step gives 269.6, which lies in (180,
                // 270) and is clamped to 270.
                if (right.localEulerAngles.y != 270)
                {
                    right.localEulerAngles = new Vector3(right.localEulerAngles.x, right.localEulerAngles.y - speed * Time.deltaTime, right.localEulerAngles.z);
                    if (right.localEulerAngles.y < 270 && right.localEulerAngles.y > 180)
                    {
                        right.localEulerAngles = new Vector3(right.localEulerAngles.x, 270, right.localEulerAngles.z);
                    }
                }
                // The arrows point along -yanShiQi.right and +right, with yanShiQi.forward as up;
                // the other mode flips both.
                jiantouL.gameObject.SetActive(true);
                jiantouL.LookAt(jiantouL.position - yanShiQi.right, yanShiQi.forward);
                jiantouR.gameObject.SetActive(true);
                jiantouR.LookAt(jiantouR.position + yanShiQi.right, yanShiQi.forward);
                // Rings follow the first child of each part in x and z but keep their own height.
                // This runs after the turn, so they match this frame's pose.
                leftYuanHuan.position = new Vector3(left.GetChild(0).position.x, leftYuanHuan.position.y, left.GetChild(0).position.z);
                rightYuanHuan.position = new Vector3(right.GetChild(0).position.x, rightYuanHuan.position.y, right.GetChild(0).position.z);
                leftBJianTouOut.localEulerAngles = new Vector3(0, -90, 0);
                leftBJianTouIn.localEulerAngles = new Vector3(0, -90, 0);
            }
            else
            {
                // Mirror of the branch above: left turns down toward 270 and right up toward 90,
                // using the same clamp windows. Here it is right's clamp that also sets x to 270.
                if (left.localEulerAngles.y != 270)
                {
                    left.localEulerAngles = new Vector3(left.localEulerAngles.x, left.localEulerAngles.y - speed * Time.deltaTime, left.localEulerAngles.z);
                    if (left.localEulerAngles.y < 270 && left.localEulerAngles.y > 180)
                    {
                        left.localEulerAngles = new Vector3(left.localEulerAngles.x, 270, left.localEulerAngles.z);
                    }
                }
                if (right.localEulerAngles.y != 90)
                {
                    right.localEulerAngles = new Vector3(right.localEulerAngles.x, right.localEulerAngles.y + speed * Time.deltaTime, right.localEulerAngles.z);
                    if (right.localEulerAngles.y > 90 && right.localEulerAngles.y < 180)
                    {
                        right.localEulerAngles = new Vector3(270, 90, right.localEulerAngles.z);
                    }
                }
                jiantouL.gameObject.SetActive(true);
                jiantouL.LookAt(jiantouL.position + yanShiQi.right, yanShiQi.forward);
                jiantouR.gameObject.SetActive(true);
                jiantouR.LookAt(jiantouR.position - yanShiQi.right, yanShiQi.forward);
                leftYuanHuan.position = new Vector3(left.GetChild(0).position.x, leftYuanHuan.position.y, left.GetChild(0).position.z);
                rightYuanHuan.position = new Vector3(right.GetChild(0).position.x, rightYuanHuan.position.y, right.GetChild(0).position.z);
                leftBJianTouOut.localEulerAngles = new Vector3(0, 90, 0);
                leftBJianTouIn.localEulerAngles = new Vector3(0, 90, 0);
            }
        }
        else
        {
            // While stopped, the parts keep their current angles and only the arrows are hidden.
            jiantouL.gameObject.SetActive(false);
            jiantouR.gameObject.SetActive(false);
        }

        // A double-click while the start button is on layer 8 presses it. Its layer goes back to 0
        // and ShowLine.UseObj is cleared before the toggle.
        if (startButton.gameObject.layer == 8)
        {
            if (Lab3D.mouseState == MouseState.mouseDoubleClick)
            {
                startButton.gameObject.layer = 0;
                ShowLine.UseObj = null;
                OnClickStartButton();
            }
        }

        if (isStart)
        {
            leftJianTou.gameObject.SetActive(true);
            rightJianTou.gameObject.SetActive(true);
            rightF.gameObject.SetActive(true);
            leftF.gameObject.SetActive(true);
            rightI.gameObject.SetActive(true);
            leftI.gameObject.SetActive(true);
        }
        else
        {
            leftJianTou.gameObject.SetActive(false);
            rightJianTou.gameObject.SetActive(false);
            rightF.gameObject.SetActive(false);
            leftF.gameObject.SetActive(false);
            rightI.gameObject.SetActive(false);
            leftI.gameObject.SetActive(false);
        }
        // Runs whether or not the experiment is started. leftJianTou always points along
        // -yanShiQi.up; rightJianTou matches it in same-direction mode and points the other way
        // otherwise.
        leftJianTou.LookAt(leftJianTou.position - yanShiQi.up, -yanShiQi.forward);
        if (isTongXiang)
        {
            rightJianTou.LookAt(rightJianTou.position - yanShiQi.up, -yanShiQi.forward);
        }
        else
        {
            rightJianTou.LookAt(rightJianTou.position + yanShiQi.up, yanShiQi.forward);
        }

        // Because BuZhouEr sets buZhouNum to 2, step two shows only once, on the first start after
        // a load.
        if (isStart && buZhouNum == 1)
        {
            BuZhouEr();
        }

        // Entering IsChange swaps yanShiQi's tag from Respect_3 to RespectTag and calls
        // Lab3D.UpdatePlayerAndPlayerControl. Leaving swaps the tag back and calls it again, so
        // each mode change makes one call.
        if (CameraMain_S.IsChange)
        {
            if (yanShiQi.tag == "Respect_3")
            {
                yanShiQi.tag = "RespectTag";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            if (isSelectLookMove)
            {
                if (Lab3D.mouseState != MouseState.mouseDoubleClick)
                {
                    yanShiQi.gameObject.layer = 0;
                    // A factor of moveSpeed * deltaTime closes a fixed share of the remaining gap
                    // each frame. With moveSpeed 5 and 0.02 s frames it covers 10 percent, and the
                    // pose is snapped once within 0.001. The layer set to 0 above stops the
                    // double-click branch below from firing again.
                    yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                    yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                    Vector3 velocity = yanShiQi.position - targetPos;
                    if (velocity.magnitude < 0.001f)
                    {
                        yanShiQi.position = targetPos;
                        isSelectLookMove = false;
                        // startButton was parented to yanShiQi at the double-click so it moves
                        // along, and it is detached on arrival.
                        startButton.parent = null;
                    }
                }
            }
            if (yanShiQi.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == MouseState.mouseDoubleClick)
                {
                    isSelectLookMove = true;
                    startButton.parent = yanShiQi;
                }
            }
            // lineCp copies lineFollow's position every frame in this mode, and once more on
            // leaving it.
            lineCp.position = lineFollow.position;
        }
        else
        {
            if (yanShiQi.tag == "RespectTag")
            {
                yanShiQi.tag = "Respect_3";
                Lab3D.UpdatePlayerAndPlayerControl();
                // Leaving IsChange snaps yanShiQi straight to the target pose and detaches the
                // start button.
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                startButton.parent = null;
                lineCp.position = lineFollow.position;
            }
        }
    }
    /// <summary>
    /// Label and position follow the state before the flip. Starting shows the dy label and lowers
    /// the button; stopping shows dy1 and restores resetStartButtonPos.
    /// </summary>
    public void OnClickStartButton()
    {
        if (isStart)
        {
            vrstartText.text = Lab3D.languagesDic["dy1"];
            startText.text = Lab3D.languagesDic["dy1"];
            startButton.position = resetStartButtonPos;
        }
        else
        {
            vrstartText.text = Lab3D.languagesDic["dy"];
            startText.text = Lab3D.languagesDic["dy"];
            startButton.position = pressStartButtonPos;


        }
        isStart = !isStart;
    }
    /// <summary>
    /// Writing x into the other dropdown changes its value, which fires its onValueChanged, so this
    /// handler runs once more with the same x. That second pass changes nothing and stops. Index 0
    /// selects opposite mode; any other index selects same-direction mode.
    /// </summary>
    public void OnClickDirButton(int x)
    {
        dropDown.value = x;
        vrdropDown.value = x;
        if(x == 0)
        {
            isTongXiang = false;
        }
        else
        {
            isTongXiang = true;
        }
        if(isTongXiang)
        {
            yi.gameObject.SetActive(false);
            tong.gameObject.SetActive(true);
            // Each call starts one refresh coroutine, for the group that is now active.
            StartCoroutine("TongRefresh");
        }
        else
        {
            yi.gameObject.SetActive(true);
            tong.gameObject.SetActive(false);
            StartCoroutine("YiRefresh");
        }

    }
    /// <summary>
    /// Waits 0.05 s, then calls Refresh on the SplinePathMeshBuilder of every child of yi. A child
    /// without that component throws.
    /// </summary>
    IEnumerator YiRefresh()
    {
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < yi.childCount; i++)
        {
            yi.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    /// <summary>
    /// Same as YiRefresh, for the children of tong.
    /// </summary>
    IEnumerator TongRefresh()
    {
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < tong.childCount; i++)
        {
            tong.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Reloads this scene by name, so every field above is rebuilt and Start runs again.
    /// </summary>
    private void RestartScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_gao_041");
    }
    public void OnApplicationQuit()
    {

    }
}
