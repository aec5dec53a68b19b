/*
 * Drives one lab scene: on load it picks one of five boards at random and shows it, then wires the
 * restart and mode buttons on both the normal and VR canvases. Turn buttons, the mode toggle and
 * the view-point logic all read the shared phy_gao_007_Board.instance, and do nothing while its
 * isHang flag is set. Update keeps yanShiQi's tag and pose in step with CameraMain_S.IsChange and
 * eases it back to the pose saved in Start. The static methods push localized hints and steps
 * through TiShiCtrl, with text looked up in Lab3D.languagesDic by key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_gao_007 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach this component from their Start onward.
    /// </summary>
    public static phy_gao_007 instance;
    #region ʼ¼
    //ذťť
    public Button againButton;
    //󶯰ťť
    public Button daKongButton;
    public Button vrdaKongButton;
    public Button vragainButton;
    //ť
    private Transform canvas;
    private Transform vrcanvas;
    //ǷȿյġΪFʱΪȱΪTʱΪû
    public bool isDaKong;
    //״̬ʾͼƬ
    public Transform daKongTiShi;


    //五种木板
    public Transform board01, board02, board03, board04, board05;
    //攻略木板
    public Transform noBoardEdgeTiShiTra;
    //珥ѡṹİԿϢ̸ͼ߼Ǳ֤Ϸѡṹ
    public Transform twoKongTiShi;
    //Ϸƽ
    public Transform boardTra;
    //банť
    public Button leftButton;
    //Ұťť
    public Button rightButton;


    //趨翘板样式
    public int boardNum;//1,2,3,4,5

    //̻ͱ״̬
    public Material gaoliangKong;
    public Material blackKong;
    public Material redKong;

    #endregion

    //齱״ֵ̬
    public Camera cameraMain;
    public Transform yanShiQi;
    public bool isSelectLookMove;
    /// <summary>
    /// Fraction of the remaining gap covered per second in Update's Lerp.
    /// </summary>
    public float moveSpeed;//λƶٶ
    /// <summary>
    /// Home pose of yanShiQi, saved in Start and restored in Update.
    /// </summary>
    public Quaternion targetRot;//泯Ƕ
    public Vector3 targetPos;

    //UIı
    public Text restartText;
    public Text vrrestartText;
    public Text daKongButtonText;
    public Text vrdaKongButtonText;
    public Text leftButtonText;
    public Text vrleftButtonText;
    public Text rightButtonText;
    public Text vrrightButtonText;

    void Awake()
    {
        instance = this;
        // The int overload excludes the upper bound, so the result is 1 to 5 and each value
        // activates exactly one board; for example 3 shows board03 and stores it in boardTra.
        boardNum = Random.Range(1, 6);

        if (boardNum == 1)
        {
            board01.gameObject.SetActive(true);
            boardTra = board01;
        }
        else if (boardNum == 2)
        {
            board02.gameObject.SetActive(true);
            boardTra = board02;
        }
        else if (boardNum == 3)
        {
            board03.gameObject.SetActive(true);
            boardTra = board03;
        }
        else if (boardNum == 4)
        {
            board04.gameObject.SetActive(true);
            boardTra = board04;
        }
        else if (boardNum == 5)
        {
            board05.gameObject.SetActive(true);
            boardTra = board05;
        }
    }

    /// <summary>
    /// Every label is set on both canvases from the same key, so the normal and VR panels always
    /// show matching text.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["77"];
        vrrestartText.text = Lab3D.languagesDic["77"];
        daKongButtonText.text = Lab3D.languagesDic["40"];
        vrdaKongButtonText.text = Lab3D.languagesDic["40"];
        leftButtonText.text = Lab3D.languagesDic["48"];
        vrleftButtonText.text = Lab3D.languagesDic["48"];
        rightButtonText.text = Lab3D.languagesDic["49"];
        vrrightButtonText.text = Lab3D.languagesDic["49"];

        Lab3D.ChangePanelControlButton(vrrestartText);
        Lab3D.ChangePanelControlButton(vrdaKongButtonText);
        Lab3D.ChangePanelControlButton(vrleftButtonText);
        Lab3D.ChangePanelControlButton(vrrightButtonText);
    }

    void Start()
    {
        Lab3D.currentSceneName = "phy_gao_007";
        Lab3D.titleNamePY = "phy_gao_007";
        Lab3D.currentSceneTitleName = "1-7 Ϸ";
        Lab3D.currentSceneNotesName = "ڰ";



        // The canvases and buttons are found by name, so the lookups fail if the hierarchy is
        // renamed; the found buttons replace any set in the Inspector.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        daKongButton = canvas.Find("ֹ").GetComponent<Button>();
        daKongButton.onClick.AddListener(DaKong);
        vrdaKongButton = vrcanvas.Find("ֹ").GetComponent<Button>();
        vrdaKongButton.onClick.AddListener(DaKong);
        againButton = canvas.Find("ʼ").GetComponent<Button>();
        vragainButton = vrcanvas.Find("ʼ").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 1.0f, -1.6f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.5f, 0f);

        // This captures the camera pose the scene starts with, which later serves as the pose to
        // return to.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        isDaKong = false;

        ChangeLanguage();
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }


    #region õζ
    //Ұתťʱ
    public void RightRotation()
    {
        if (phy_gao_007_Board.instance.isHang)
        {
            return;
        }
        // Multiplying on the right turns the board about its own up axis, 10 degrees per press, so
        // three presses give 30 degrees.
        phy_gao_007_Board.instance.transform.rotation *= Quaternion.AngleAxis(+10f, Vector3.up);
        // Clearing both velocities stops the rigidbody from carrying any motion through the sudden
        // turn.
        phy_gao_007_Board.instance.rigid.velocity = Vector3.zero;
        phy_gao_007_Board.instance.rigid.angularVelocity = Vector3.zero;
    }

    //банתťʱ
    public void LeftRotation()
    {
        if (phy_gao_007_Board.instance.isHang)
        {
            return;
        }
        phy_gao_007_Board.instance.transform.rotation *= Quaternion.AngleAxis(-10f, Vector3.up);
        phy_gao_007_Board.instance.rigid.velocity = Vector3.zero;
        phy_gao_007_Board.instance.rigid.angularVelocity = Vector3.zero;
    }
    #endregion

    //ذťť¼صǰ
    private void RestartScene()
    {
        // Reloading rebuilds every object, so Awake runs again and a new random board may be
        // chosen.
        SceneManager.LoadScene("phy_gao_007");
    }

    #region 󶯰
    //󶯰ťťʱ
    public void DaKong()
    {
        if (phy_gao_007_Board.instance.isHang)
        {
            return;
        }

        if (isDaKong)
        {
            // Leaving the mode needs at least two on kongNum; with 1, the mode stays on and only
            // the hint for key 42 appears.
            if (phy_gao_007_Board.instance.kongNum >= 2)
            {
                isDaKong = false;
                daKongButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["40"];
                vrdaKongButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["40"];
            }
            else
            {
                TiShiLiangGeKong();
            }
        }
        else
        {
            // Entering the mode never checks kongNum; only the button labels switch from key 40 to
            // key 41.
            isDaKong = true;
            daKongButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["41"];
            vrdaKongButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["41"];
        }
    }

    //ʾ󶯰ʱ
    IEnumerator DaKongTiShi()
    {
        yield return new WaitForSeconds(5);
        daKongTiShi.gameObject.SetActive(false);
    }

    IEnumerator SetTwoKongTiShiFalse()
    {
        yield return new WaitForSeconds(3);
        twoKongTiShi.gameObject.SetActive(false);
    }
    #endregion
    void Update()
    {
        // Each tag change is followed by one UpdatePlayerAndPlayerControl call, and the tag checks
        // keep that call from repeating every frame.
        if (CameraMain_S.IsChange)
        {
            if (phy_gao_007_Board.instance.isHang)
            {
                //Դ״̬³ʼΪNewPoint
                if (yanShiQi.tag == "NoNewPoint")
                {
                    yanShiQi.tag = "NewPoint";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == "NewPoint")
            {
                yanShiQi.tag = "NoNewPoint";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
        else
        {
            // When IsChange is false, the view snaps home and the method returns, so the easing
            // below only runs while IsChange is true.
            if (yanShiQi.tag == "NoNewPoint")
            {
                yanShiQi.tag = "NewPoint";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
            return;
        }

        // Easing waits until mouseState is no longer 1, and setting the layer to 0 means the
        // trigger below cannot fire again until the layer is 8 once more.
        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            yanShiQi.gameObject.layer = 0;
            // The step is a share of the remaining gap; with moveSpeed 5 and deltaTime 0.02, each
            // frame covers 10 percent of it, so the motion slows as it nears the target.
            yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
            yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
            Vector3 dis = yanShiQi.position - targetPos;
            // Only the position gap is tested, and the rotation is snapped together with it, so
            // both end exactly on the saved pose.
            if (dis.magnitude < 0.001f)
            {
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                isSelectLookMove = false;
            }
        }

        // Being on layer 8 while mouseState is 1 only marks the move; Update starts easing on a
        // later frame, once mouseState changes.
        if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
    }

    #region ʾ
    //ʾչʾıУڸȫʾֻ
    public static void TiShiZhongXinZhaoDao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["61"], 3f);
    }

    //ʾ󶯰ťʱ
    private static void TiShiLiangGeKong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["42"], 3f);
    }

    //״ֻ̬ʾ
    public static void TiShiKaoJinBianYuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["43"], 3f);
    }

    //ʾͻƶʱ
    public static void ShowHuangDongTiShi()
    {
        // The two messages are shown for 5 seconds, and which one appears depends on the camera
        // state at the moment of the call.
        if (CameraMain_S.IsChange)
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["46"], 5f);
        else
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["45"], 5f);
    }

    //ʾûľʱ
    public static void TiShiKongMax()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["47"], 5f);
    }
    #endregion

    #region ؤ
    //ؤ1
    public static void BuZhouYi()
    {
        // Each step method sends a pair of keys, the first and second arguments of BuZhouMess.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["64"], Lab3D.languagesDic["65"]);
    }

    //ؤ2
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["66"], Lab3D.languagesDic["67"]);
    }

    //ؤ3
    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["68"], Lab3D.languagesDic["69"]);
    }
    #endregion

    
    public void OnApplicationQuit()
    {
        
    }

}
