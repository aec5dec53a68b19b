/*
 * Runs an interactive scene in which a cylinder holding a set of balls is dragged, tipped so the
 * balls drop out one per frame, and a rotating part turns by an angle driven by two counters and
 * an impact value. Update reads the mouse state and object layers (layer 8 with mouseState 1 is
 * treated as a grab), moves objects, switches which object is tagged "mainCamera", and advances
 * the step prompts from one to three. FixedUpdate turns the counters into the target angle.
 * ResetButtonOnClick puts the balls back, but only once the cylinder is at its starting position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_gao_067 : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so other scripts can reach the running instance once Start has run.
    /// </summary>
    public static phy_gao_067 instance;

    Button againButton, vragainButton;

    Transform canvas, vrcanvas;
    Transform cameraMain;
    Transform canvasTB;

    public Transform dotTra;
    public Transform dropDotTra;
    public Transform dot;
    public Transform yuanTong;
    /// <summary>
    /// Captured from the cylinder in Start and compared by exact equality, so only a position
    /// written back from this field counts as "at rest".
    /// </summary>
    public Vector3 yuanTongResetPos, maxSpeed;
    public Transform rotation;
    public Transform shou;
    public TCControler yuanTongTc;

    /// <summary>
    /// Set when the cylinder is grabbed and cleared only when it is back at yuanTongResetPos; the
    /// tipping step needs it to be true.
    /// </summary>
    public bool isHold;
    public bool isReset;

    [HideInInspector]
    public int dotCurNum;
    [HideInInspector]
    public int onTaiChengCount;
    [HideInInspector]
    public int buZhouNum;
    [HideInInspector]
    public int onChongJiCount;
    [HideInInspector]
    public int totalDotNum;

    /// <summary>
    /// With perAngel, scales the rotation target in FixedUpdate: each unit of onTaiChengCount adds
    /// 4.5 * dotWeight / perAngel degrees, which is 4.5 with the defaults set in Start.
    /// </summary>
    public float dotWeight;
    public float perAngel;
    [HideInInspector]
    public float chongJiLi;
    public float chongJiLiNum;

    [Header("视角转动")]
    public float offsetX;
    public float xSpeed, ySpeed, zSpeed;
    public float lerpSpeed;
    public Transform yanShiQi;
    public bool isSelectLookMove;
    public float moveSpeed;
    /// <summary>
    /// Rest pose of yanShiQi, recorded in Start; the view eases back to it and snaps to it.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public Text resetBtnTx, vrresetBtnTx;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        // Each key must exist in Lab3D.languagesDic, or the dictionary indexer throws before the
        // later labels are set.
        restartText.text = Lab3D.languagesDic["ui_restart"];
        vrrestartText.text = Lab3D.languagesDic["ui_restart"];
        resetBtnTx.text = Lab3D.languagesDic["gao_067_resetbutton"];
        vrresetBtnTx.text = Lab3D.languagesDic["gao_067_resetbutton"];
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        ChangeLanguage();

        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        instance = this;

        canvas = GameObject.Find("canvas").transform;
        vrcanvas = GameObject.Find("canvas1").transform;
        canvasTB = GameObject.Find("canvasTB").transform;

        againButton = canvas.Find("fanhuiBtn").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("fanhuiBtn").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 1f, -1.4f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.57f, 0);

        Lab3D.currentSceneName = "phy_gao_067";
        Lab3D.currentSceneTitleName = "ui_reference";
        Lab3D.currentSceneNotesName = "ui_answer";
        Lab3D.titleNamePY = "gao067_taobaotu"; 

        // Halves the physics step for this scene; OnDestroy puts back 0.02.
        Time.fixedDeltaTime = 0.01f;

        yuanTongResetPos = yuanTong.position;
        dotCurNum = 0;

        isHold = false;
        isReset = true;

        xSpeed = 0.5f;
        ySpeed = 0.5f;
        zSpeed = 0.5f;
        chongJiLiNum = 400;
        dotWeight = 50;
        perAngel = 50;
        lerpSpeed = 3;
        maxSpeed = new Vector3(0.005f, -0.005f, 0);

        // The first step prompt is shown and buZhouNum set to 1 before Update's step checks first
        // run.
        BuZhouYi();
        totalDotNum = dotTra.childCount;
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("FollowPosition") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("FollowPosition").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);

            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        if (Lab3D.mouseState == 0)
        {
            yuanTong.gameObject.layer = 0;
            // On release, a cylinder left at x 0.1 or beyond snaps back to its start, so only a
            // drop left of 0.1 can trigger tipping.
            if (yuanTong.position.x >= 0.1f)
            {
                yuanTong.position = yuanTongResetPos;
            }
        }

        // Raises the lower bound of the cylinder's allowed height to 0.6 left of x 0.17 and drops
        // it to 0.088 to the right. Refresh is called only when the bound really changes, not
        // every frame.
        if (yuanTong.position.x < 0.17f)
        {
            if (yuanTongTc.min.y != 0.6f)
            {
                yuanTongTc.min = new Vector3(yuanTongTc.min.x, 0.6f, yuanTongTc.min.z);
                yuanTongTc.Refresh();
            }
        }
        else
        {
            if (yuanTongTc.min.y != 0.088f)
            {
                yuanTongTc.min = new Vector3(yuanTongTc.min.x, 0.088f, yuanTongTc.min.z);
                yuanTongTc.Refresh();
            }
        }

        if (yuanTong.gameObject.layer == 8 && Lab3D.mouseState == 1 && !isHold)
        {
            isHold = true;
        }

        if (yuanTong.position == yuanTongResetPos)
        {
            isHold = false;
            shou.gameObject.SetActive(false);
        }

        // Fires once per pour: the cylinder was held, is now released left of x 0.1, balls remain,
        // and the hand is hidden. Showing the hand blocks a repeat until the cylinder returns to
        // yuanTongResetPos.
        if (isHold && yuanTong.gameObject.layer == 0 && yuanTong.position.x < 0.1f && !shou.gameObject.activeSelf && dotTra.childCount > 0)
        {
            isReset = false;
            if (dot.tag == "mainCamera")
            {
                dot.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            shou.gameObject.SetActive(true);
            yuanTong.position = new Vector3(-0.15f, yuanTong.position.y, yuanTong.position.z);
            // Clamps the cylinder's maximum x to where it was just placed, so it cannot be dragged
            // right while tipped at 240 degrees.
            yuanTongTc.max = new Vector3(-0.15f, yuanTongTc.max.y, yuanTongTc.max.z);
            yuanTongTc.Refresh();
            yuanTong.localEulerAngles = new Vector3(0, 0, 240);
        }

        if (shou.gameObject.activeSelf)
        {
            // Releases one ball per frame in child order by turning on its collider and gravity,
            // until dotCurNum reaches the child count.
            if (dotCurNum < dotTra.childCount)
            {
                dotTra.GetChild(dotCurNum).GetComponent<SphereCollider>().enabled = true;
                dotTra.GetChild(dotCurNum).GetComponent<Rigidbody>().useGravity = true;
                dotTra.GetChild(dotCurNum).GetComponent<Rigidbody>().velocity = maxSpeed * (dotCurNum / dotTra.childCount);
                dotCurNum++;
            }
            if (dotTra.childCount == 0)
            {
                StartCoroutine("ChangeViewPos");
            }
        }

        if (dot.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Maps the ball's height to an impact value: at y 0.38 it is 0, and at y 1.76 it is
            // 500 * (1.38 / 1.38) = 500.
            chongJiLi = 500 * ((dot.transform.position.y - 0.38f) / 1.38f);
            dot.GetComponent<Rigidbody>().velocity = Vector3.zero;
            onTaiChengCount = 0;
            lerpSpeed = 10;
        }
        else if (yuanTong.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Base of chongJiLiNum plus height above 0.6: with the default 400 and y 0.7, 400 +
            // 500 * (0.1 / 0.2) = 650. The ball is parked at its start point while the cylinder is
            // held.
            chongJiLi = chongJiLiNum + 500 * ((yuanTong.transform.position.y - 0.6f) / 0.2f);
            dot.position = new Vector3(0.35f, 0.009f, 0);
            onTaiChengCount = 0;
            lerpSpeed = 3;
        }
        else if (Lab3D.mouseState == 0)
        {
            dot.gameObject.layer = 0;
            yuanTong.gameObject.layer = 0;
        }

        // Step 1 moves to step 2 once the ball is left of x 0.12 and the counter is above zero.
        // Step 2 moves to step 3 once the hand appears, which is when pouring starts.
        if (buZhouNum == 1 && dot.position.x < 0.12f && onTaiChengCount > 0)
        {
            BuZhouEr();
        }
        else if (buZhouNum == 2 && shou.gameObject.activeSelf)
        {
            BuZhouSan();
        }

        if (isReset && yuanTong.tag == "Untagged")
        {
            yuanTong.tag = "mainCamera";
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        if (CameraMain_S.IsChange)
        {
            // In that mode yanShiQi is tagged as the camera target only when nothing is counted,
            // the scene is in its reset state, and the ball lies outside x -0.175 to 0.165. Every
            // change of tag is followed by UpdatePlayerAndPlayerControl.
            if (onTaiChengCount == 0 && isReset && (dot.position.x > 0.165f || dot.position.x < -0.175f))
            {
                if (yanShiQi.tag == "Untagged")
                {
                    yanShiQi.tag = "mainCamera";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            else
            {
                if (yanShiQi.tag == "mainCamera")
                {
                    yanShiQi.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
        }

        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            yanShiQi.gameObject.layer = 0;
            // Frame-rate scaled lerp toward the rest pose. It snaps and stops once within 0.001,
            // because lerping alone never reaches the target exactly.
            yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
            yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
            Vector3 d = yanShiQi.position - targetPos;

            if (d.magnitude < 0.001f)
            {
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                isSelectLookMove = false;
            }
        }

        if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
        else if (!CameraMain_S.IsChange && yanShiQi.tag == "mainCamera")
        {
            yanShiQi.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void FixedUpdate()
    {
        if (dotTra.childCount >= 0)
        {
            // Target angle is 4.5 * (onTaiChengCount * dotWeight + chongJiLi * onChongJiCount) /
            // perAngel. With defaults, 3 counted balls and no impact give 4.5 * 150 / 50 = 13.5
            // degrees. lerpSpeed sets how fast it gets there: 10 after a ball grab, 3 after a
            // cylinder grab.
            rotation.localEulerAngles = new Vector3(0, Mathf.Lerp(rotation.localEulerAngles.y, (4.5f) * ((onTaiChengCount * dotWeight) + (chongJiLi * onChongJiCount)) / perAngel, Time.deltaTime * lerpSpeed), 0);
            // Cleared every physics step, so an impact adds to the target only during the step in
            // which onChongJiCount was set.
            onChongJiCount = 0;
        }
    }

    // 当按下重置按钮时所调用的方法
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ResetButtonOnClick()
    {
        // Does nothing unless the cylinder sits exactly at yuanTongResetPos.
        if (yuanTong.position == yuanTongResetPos)
        {
            isReset = true;
            dotCurNum = 0;
            onTaiChengCount = 0;
            dot.position = new Vector3(0.35f, 0.009f, 0);
            dot.GetComponent<Rigidbody>().velocity = Vector3.zero;
            // The ball container goes back under the cylinder with a fixed local pose, so the
            // balls ride along with it again.
            dotTra.parent = yuanTong;
            dotTra.localPosition = new Vector3(0, 0.001776f, 0);
            dotTra.localRotation = Quaternion.identity;
            dotTra.localScale = Vector3.one;

            // Each pass moves child 0 out of dropDotTra, so the loop ends when all dropped balls
            // are back. Reset is called on each ball before it is reparented.
            while (dropDotTra.childCount > 0)
            {
                dropDotTra.GetChild(0).GetComponent<phy_gao_067_DotBox>().Reset();
                dropDotTra.GetChild(0).parent = dotTra;
            }

            dot.tag = "mainCamera";
            yuanTong.tag = "mainCamera";
            Lab3D.UpdatePlayerAndPlayerControl();
            rotation.localEulerAngles = new Vector3(0, 0, 0);
        }
    }

    IEnumerator ResetYuanTong()
    {
        // After two seconds, undoes the tipping: hides the hand, returns the cylinder and restores
        // its maximum x of 0.55 from the -0.15 clamp.
        yield return new WaitForSeconds(2f);

        shou.gameObject.SetActive(false);
        yuanTong.position = yuanTongResetPos;
        yuanTong.tag = "Untagged";
        yuanTong.gameObject.layer = 0;
        yuanTongTc.max = new Vector3(0.55f, yuanTongTc.max.y, yuanTongTc.max.z);
        yuanTongTc.Refresh();
        ShowLine.UseObj = null;
        yuanTong.rotation = Quaternion.identity;
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    IEnumerator OnChongJiCountSetZero()
    {
        // Waits for the next fixed step before clearing the impact count, so FixedUpdate can read
        // it once.
        yield return new WaitForFixedUpdate();
        onChongJiCount = 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void BuZhouYi()
    {
        // Each step method shows its prompt through TiShiCtrl and records the step number that
        // Update's checks compare against.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["ui_landmarks"], Lab3D.languagesDic["gao_067_ying_tls"]);
        buZhouNum = 1;
        
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["gao_067_ying_tls1"], Lab3D.languagesDic["gao_067_ying_et"]);
        buZhouNum = 2;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["gao_067_ying_tls2"], Lab3D.languagesDic["gao_067_ying_st"]);
        buZhouNum = 3;
        
    }

            
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        // Puts back the physics step changed in Start, since Time.fixedDeltaTime is global and
        // outlives this scene.
        Time.fixedDeltaTime = 0.02f;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void RestartScene()
    {
        // Wired to both restart buttons in Start. Reloading the scene by name runs Start again
        // from a clean state.
        SceneManager.LoadScene("phy_gao_067");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {
    }
}
