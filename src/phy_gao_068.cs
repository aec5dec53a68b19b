/*
 * Runs a heating experiment scene in which a glass piece and a mica piece are dragged one at a
 * time onto a shared spot and warmed by a soldering iron that is toggled by clicking it. Update
 * reads pointer state from Lab3D.mouseState and object layers, snaps the pieces into place, keeps
 * a temperature between 0 and 100, and advances a three-step prompt sequence held in buzhouNum.
 * Once a placed piece is fully heated, FixedUpdate plays its animator and steps its texture
 * through 48 frames. The sequence moves on only after both pieces have finished. Start must run
 * first, since it finds the canvases and resets all state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_gao_068 : MonoBehaviour
{
    /// <summary>
    /// Set to the most recently started instance in Start; a scene reload replaces it.
    /// </summary>
    public static phy_gao_068 instance;

    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;

    private Transform cameraMain;

    public GameObject dianlaotie;

    public Material lightMat;//灯光
    public GameObject boli, yunmupian;

    public Transform position;//玻璃片和云母片的摆放位置 
    /// <summary>
    /// Shown while the matching piece sits on the spot and hidden when it is sent home; each has a
    /// copy for the world-space canvas.
    /// </summary>
    public GameObject zhengshi01, vrZhengshi01;
    public GameObject zhengshi02, vrZhengshi02;

    /// <summary>
    /// Frames for the glass (yuans) and mica (tuoyuans) animations; indexes reach 47, so each list
    /// needs at least 48 entries.
    /// </summary>
    public List<Texture> yuans;
    public List<Texture> tuoyuans;

    /// <summary>
    /// One-based current frame for each list, rising from 1 to 48; step 1 ends when both equal 48.
    /// </summary>
    private int countY, countT;

    private float wendu;//当前温度

    private bool isJiaRe;//当前是否在加热
    public bool isBaifang01;//玻璃片是否摆放完成
    public bool isBaifang02;//云母片是否摆放完成
    /// <summary>
    /// Set while the glass is placed and the heat is full, which lets FixedUpdate animate it;
    /// cleared once the temperature falls below 5.
    /// </summary>
    private bool isMove01;
    private bool isMove02;
    private bool isOpen;//电烙铁当前是否开启

    private int buzhouNum;//当前步骤数

    /// <summary>
    /// Fixed-step counters; every seventh step advances a frame, so going from frame 1 to 48 takes
    /// 47 × 7 = 329 steps, about 6.6 s at 0.02 s per step.
    /// </summary>
    private int num01, num02;

    public Transform blackLineCp, blackLineFollow;
    public Transform yanShiQi;//视角
    //看向点与视角
    public bool isSelectLookMove;
    public float moveSpeed = 2.0f; // 视角移动的速度
    /// <summary>
    /// Camera pose captured in Start; the camera snaps here when locked and eases toward it after
    /// being clicked.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public TextMesh kaiGuanTx, yunMuTx, boliTx;

    /**
     * 语言变化加载
     * */
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["重置"];
        vrrestartText.text = Lab3D.languagesDic["重置"];

    }

    /// <summary>
    /// True from Start until the first Update clears it.
    /// </summary>
    public bool isFirstUpdate;

    /// <summary>
    /// 初始化
    /// </summary>
    private void Start()
    {
        //---------加载多语言属性API------------
        ChangeLanguage();

        // Recorded before any locking moves the camera, so the starting view becomes the locked
        // view.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("WorldCanvas").transform;

        // Both canvases need a child named restartButton; Find returns null otherwise, and this
        // line then throws.
        againButton = canvas.Find("restartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("restartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        //第一次镜头定位
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.48f, -1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.33f, 0);

        /*
         * 1.背景名称
        */
        Lab3D.currentSceneName = "phy_gao_068";

        /*
         * 2.背景标题
        */
        Lab3D.currentSceneTitleName = "何耿光地热转换实验";

        /*
         * 3.背景便签
        */
        Lab3D.currentSceneNotesName = "\t在真空、摔入水中和热水流动三种不同情况下，测量地热水与岩石交换的热量，探索地热水与岩石之间的热交换规律。";

        /*
         * 4.预备中的摆件名称
         */
        Lab3D.titleNamePY = "验云摸，获得玻璃片和云母片";
        /*
         * 5.物体初始化
         */
        wendu = 0;

        // Counts start at 1 because the frame shown is at index count - 1.
        countY = 1;
        countT = 1;

        isJiaRe = false;

        isBaifang01 = false;
        isBaifang02 = false;

        isMove01 = false;
        isMove02 = false;

        isOpen = false;

        buzhouNum = 0;

        zhengshi01.SetActive(false);
        vrZhengshi01.SetActive(false);

        zhengshi02.SetActive(false);
        vrZhengshi02.SetActive(false);

        // Black emission makes the iron's light look off until it is switched on.
        lightMat.EnableKeyword("_EMISSION");
        lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));

        num01 = 0;
        num02 = 0;

        isFirstUpdate = true;
    }

    /// <summary>
    /// Waits 0.1 s and ends without doing anything more.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Reloading the scene by name runs Start again, which resets temperature, step and placement
    /// state.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_068");
    }

    void Update()
    {
        if (isFirstUpdate)
        {
            isFirstUpdate = false;
        }
        // The world canvas takes raycasts only while CameraMain_S.IsChange is set.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        //拖动玻璃片
        if (boli.layer == 8 && Lab3D.mouseState == 1)
        {
            if (boli.transform.position.y < 0.367f)
            {
                boli.transform.GetComponent<TCControler>().min = new Vector3(0.11f, 0.004f, 0f);
            }
            else
            {
                boli.transform.GetComponent<TCControler>().min = new Vector3(-0.1f, 0.004f, 0f);
            }
            boli.transform.GetComponent<TCControler>().Refresh();
        }
        //松开时摆放玻璃片
        if (Lab3D.mouseState == 0)
        {
            if (Vector3.Distance(position.position, boli.transform.position) < 0.3f)
            {
                // The spot holds one piece. If the mica is already there, the glass goes home and
                // TiShiXianQuYunMu shows a hint.
                if (isBaifang02)
                {
                    boli.transform.position = new Vector3(0.2f, 0.004f, 0f);
                    TiShiXianQuYunMu();
                    isBaifang01 = false;
                }
                else
                {
                    boli.transform.position = position.position;
                    isBaifang01 = true;
                    zhengshi01.SetActive(true);
                    vrZhengshi01.SetActive(true);
                }
            }
            else
            {
                boli.transform.position = new Vector3(0.2f, 0.004f, 0f);
                isBaifang01 = false;
                zhengshi01.SetActive(false);
                vrZhengshi01.SetActive(false);
            }
            // With the layer reset, the drag branch above waits for layer 8 to be set again.
            boli.layer = 0;
        }

        //拖动云母片
        if (yunmupian.layer == 8 && Lab3D.mouseState == 1)
        {
            if (yunmupian.transform.position.y < 0.367f)
            {
                yunmupian.transform.GetComponent<TCControler>().min = new Vector3(0.11f, 0.004f, 0f);
            }
            else
            {
                yunmupian.transform.GetComponent<TCControler>().min = new Vector3(-0.1f, 0.004f, 0f);
            }
            yunmupian.transform.GetComponent<TCControler>().Refresh();
        }
        //松开时摆放云母片
        if (Lab3D.mouseState == 0)
        {
            // Mirrors the glass logic with the mica's home at (0.455, 0.004, 0); while the glass
            // is placed, the mica is refused.
            if (Vector3.Distance(yunmupian.transform.position, position.position) < 0.3f)
            {
                if (isBaifang01)
                {
                    yunmupian.transform.position = new Vector3(0.455f, 0.004f, 0f);
                    TiShiXianQuBoLi();
                    isBaifang02 = false;
                }
                else
                {
                    yunmupian.transform.position = position.position;
                    isBaifang02 = true;
                    zhengshi02.SetActive(true);
                    vrZhengshi02.SetActive(true);
                }
            }
            else
            {
                yunmupian.transform.position = new Vector3(0.455f, 0.004f, 0f);
                isBaifang02 = false;
                zhengshi02.SetActive(false);
                vrZhengshi02.SetActive(false);
            }
            yunmupian.layer = 0;
        }

        // A placed piece starts animating once the heat is full; until then, while below 100, the
        // switch hint is posted every frame.
        if (isBaifang01)
        {
            if (isJiaRe)
            {
                isMove01 = true;
            }
            else if (wendu < 100)
            {
                TiShiDaKaiKaiGuan();
            }
        }
        if (isBaifang02)
        {
            if (isJiaRe)
            {
                isMove02 = true;
            }
            else if (wendu < 100)
            {
                TiShiDaKaiKaiGuan();
            }
        }

        //电烙铁开关
        if (dianlaotie.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isOpen)
            {
                isOpen = false;
                lightMat.EnableKeyword("_EMISSION");
                lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
            }
            else
            {
                isOpen = true;
                lightMat.EnableKeyword("_EMISSION");
                lightMat.SetColor("_EmissionColor", new Color(1, 0, 0));
            }
            dianlaotie.layer = 0;
            ShowLine.UseObj = null;
        }

        // The temperature moves 0.5 per frame, so heating from 0 to 100 takes 200 frames; isJiaRe
        // turns true on the frame after 100 is reached.
        if (isOpen)
        {
            if (wendu < 100)
            {
                wendu += 0.5f;
                TiShiZhengZaiJiaRe();
                isJiaRe = false;
            }
            else
            {
                wendu = 100;
                isJiaRe = true;
            }
        }
        else
        {
            if (wendu > 0)
            {
                wendu -= 0.5f;
            }
            else
            {
                wendu = 0;
            }
            // Heat stays active while cooling until it drops below 5, so animation continues for
            // about 190 frames after switching off at 100. Then isJiaRe and both move flags are
            // cleared.
            if (wendu < 5)
            {
                isJiaRe = false;
                isMove01 = false;
                isMove02 = false;
            }
        }

        // Steps advance in order: step 0 holds until the heat is full, step 1 until both pieces
        // reach frame 48, and step 2 is final. Each step's message is reposted every frame.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isJiaRe)
            {
                buzhouNum = 1;
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (countY == 48 && countT == 48)
            {
                buzhouNum = 2;
            }
        }
        if (buzhouNum == 2)
        {
            // In step 2 the iron is forced off, with a hint, on any frame it is found on.
            if (isOpen)
            {
                isOpen = false;
                lightMat.EnableKeyword("_EMISSION");
                lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
                TiShiYiGuanBi();
            }
            BuZhouSan();
        }

        // Pins the physics step to 0.02 s every frame, which fixes the texture pace at 7 × 0.02 =
        // 0.14 s per frame.
        Time.fixedDeltaTime = 0.02f;

        if (CameraMain_S.IsChange)
        {
            //镜头和黑线的位置匹配
            blackLineCp.position = blackLineFollow.position;

            // The camera is locked to targetPos/targetRot while the iron is on or a piece is
            // placed, and freed otherwise. The tag check makes each switch happen once, followed
            // by Lab3D.UpdatePlayerAndPlayerControl.
            if (isOpen || isBaifang01 || isBaifang02)
            {
                if (yanShiQi.tag == "FreeCamera")
                {
                    yanShiQi.tag = "LockCamera";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else
            {
                if (yanShiQi.tag == "LockCamera")
                {
                    yanShiQi.tag = "FreeCamera";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            // While the pointer is not pressed, each frame closes moveSpeed × deltaTime of the
            // gap, e.g. 2 × 0.016 = 0.032, and the camera snaps to the target once within 0.001.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

                Vector3 offset = yanShiQi.position - targetPos;
                if (offset.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            // Clicking the camera object starts this ease-back.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else
        {
            // Without IsChange, the camera is kept locked at the target pose.
            if (yanShiQi.tag == "FreeCamera")
            {
                yanShiQi.tag = "LockCamera";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
    }

    /// <summary>
    /// Animates placed, fully heated pieces on the fixed step; an Animator speed of 1.1 plays and 0
    /// pauses.
    /// </summary>
    private void FixedUpdate()
    {
        if (isMove01)
        {
            num01++;
            boli.transform.GetChild(1).GetChild(0).GetComponent<Animator>().speed = 1.1f;

            // Runs once and shows frame countY - 1; for example, countY 1 shows yuans[0].
            for (int i = countY - 1; i < countY; i++)
            {
                boli.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.mainTexture = yuans[i];
            }

            // At frame 48 the glass is sent home and unplaced. isMove01 stays set until cooling,
            // so this branch repeats each step.
            if (countY >= 48)
            {
                boli.transform.position = new Vector3(0.2f, 0.004f, 0f);
                isBaifang01 = false;
            }
            else
            {
                if (num01 % 7 == 0)
                {
                    countY++;
                }
                boli.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else
        {
            boli.transform.GetChild(1).GetChild(0).GetComponent<Animator>().speed = 0f;
        }

        if (isMove02)
        {
            num02++;
            yunmupian.transform.GetChild(1).GetChild(0).GetComponent<Animator>().speed = 1.1f;

            for (int j = countT - 1; j < countT; j++)
            {
                yunmupian.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.mainTexture = tuoyuans[j];
            }

            if (countT >= 48)
            {
                yunmupian.transform.position = new Vector3(0.455f, 0.004f, 0f);
                isBaifang02 = false;
            }
            else
            {
                if (num02 % 7 == 0)
                {
                    countT++;
                }
                yunmupian.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else
        {
            yunmupian.transform.GetChild(1).GetChild(0).GetComponent<Animator>().speed = 0f;
        }
    }

    private void BuZhouYi()
    {
        // Each step message posts a pair of localized strings through
        // TiShiCtrl.instance.BuZhouMess.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["button_phy_gao_068_6"], Lab3D.languagesDic["button_phy_gao_068_7"]);
    }

    private void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["button_phy_gao_068_8"], Lab3D.languagesDic["button_phy_gao_068_9"]);
    }

    private void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["button_phy_gao_068_10"], Lab3D.languagesDic["button_phy_gao_068_11"]);
    }

    private static void TiShiYiGuanBi()
    {
        // Hints pass a display time in seconds. The heating hint uses 0.1 s because it is reposted
        // on every heating frame.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["button_phy_gao_068_2"], 3f);
    }
    private static void TiShiZhengZaiJiaRe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["button_phy_gao_068_3"], 0.1f);
    }
    private static void TiShiDaKaiKaiGuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["button_phy_gao_068_4"], 3f);
    }
    private static void TiShiXianQuBoLi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["button_phy_gao_068_5"], 4f);
    }
    private static void TiShiXianQuYunMu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["button_phy_gao_068_6"], 4f);
    }

    private void OnDestroy()
    {
        // Leaves the physics step at 0.02 s when this object is destroyed.
        Time.fixedDeltaTime = 0.02f;
    }
    /// <summary>
    /// 程序退出
    /// </summary>
    public void OnApplicationQuit()
    {
    }
}
