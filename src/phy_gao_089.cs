/*
 * Lets the user drag a sphere handle to swing the LabMFMG04_26 object, and press its guangshu
 * child to switch a beam on or off. Start registers the scene and camera with Lab3D, finds the
 * objects by name, computes the first angle limit and shows step one. Update reads
 * Lab3D.mouseState every frame. On release it resets the drag limits and snaps the handle back to
 * Spherepos. While the handle is on layer 8, the object is turned toward it within limits, and a
 * press on guangshu while it is on layer 8 calls JgbCtrl.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class phy_gao_089 : MonoBehaviour
{
    private Ray ray;
    private RaycastHit hit;
    private Transform SpherePos;
    private Transform SphereLook;


    private GameObject JiGuangBi;
    private TCControler JiGuangBiTC;

    public float ClimtAngleZ;


    public GameObject huxinjiantou;

    public GameObject Sphere;

    public GameObject BoLiGuan;
    public GameObject BtnRotato;

    public bool JgbIsOpen;
    public GameObject JgbCylinder;
    
    private bool IsFirstFrameDown;
    /// <summary>
    /// Armed while state 1 lasts and consumed on the first state-0 frame, so the release block runs
    /// once per press.
    /// </summary>
    private bool IsFirstFrameUp;
    /// <summary>
    /// Set while the mouse is in state 0 and cleared by JgbCtrl, so a single press toggles the beam
    /// at most once.
    /// </summary>
    private bool IsFirstFrameOpen;

    private bool isFirstUpdate;

    public Material matZhuoMian;
    public Material matDiMian;
    public Material matZhuoKuang;
    public Material matChouTiMian;
    public Material matChouTiMian_Side;
    public Material matChouTiKuang;
    public Material matChouTiKuang_Side;
    public Material matQiang;
    public Material matHeiBan;



    public BoxCollider zhuoZiBoxCol;
    public Text restartText;
    public Text vrrestartText;
    
    public Text xuanZhuanBtnTx;

    /// <summary>
    /// 语言切换
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[Chinese.chongXinKaiShi];
        vrrestartText.text = Lab3D.languagesDic[Chinese.chongXinKaiShi];
        xuanZhuanBtnTx.text = Lab3D.languagesDic[Chinese.xuanZhuanJiTou];
    }

    void Start()
    {
        Sphere = GameObject.Find("LabMFMG04_26").transform.Find("Sphere").gameObject;

        Lab3D.currentSceneName = "phy_gao_089";
        JgbCylinder = GameObject.Find("LabMFMG04_26").transform.Find("guangshu").gameObject;

        JiGuangBi = GameObject.Find("LabMFMG04_26");


        SpherePos = JiGuangBi.transform.Find("Spherepos");

        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.18f, 0.32f, 0);
        //防止视角过高
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.18f, 0.4f, -0.7f);
        Lab3D.labScene.backGroundColor1 = new Color(0.31372548f, 0.31372548f, 0.31372548f, 1f);
        Lab3D.currentSceneTitleName = Chinese.boLiHe_shiJian;

        SphereLook = GameObject.Find("Sphere").transform;

        Lab3D.labScene.iniTCamrea(GameObject.Find("Qcamera").GetComponent<Camera>(), 1);

        BoLiGuan = GameObject.Find("BoLiGuan");
        Lab3D.currentSceneNotesName = Chinese.boLiHe_jianJie;

        BtnRotato.SetActive(true);
        Lab3D.titleNamePY = Chinese.xuanZhuan;

        JiGuangBiTC = JiGuangBi.GetComponent<TCControler>();

        // Lowest allowed z angle. With the object at y 0.0895, (0.0895 - 0.0145) / 0.15 = 0.5 and
        // asin gives 30 degrees, so the limit is 330.
        ClimtAngleZ = 360 - Mathf.Asin((JiGuangBi.transform.position.y - 0.0145f) / 0.15f) * Mathf.Rad2Deg;

        huxinjiantou = GameObject.Find("LabMFMG04_26").transform.Find("huxinjiantou").gameObject;

        ChangeLanguage();
        BuZhouYi();
        isFirstUpdate = true;
    }




    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void Update()
    {
        if (isFirstUpdate)
        {
            isFirstUpdate = false;
        }
        if (Lab3D.mouseState == 1 && IsFirstFrameDown)
        {
            IsFirstFrameDown = false;
        }
        // Runs on the first frame after a press ends and before the rotation block, so if the
        // handle is still on layer 8 the object faces the snapped position this frame.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;
            // Below 180 the object points level or upward, so the drag minimum uses the base
            // height 0.0145. Otherwise it points down by 360 - z degrees and the minimum rises,
            // e.g. z 330 gives 0.0145 + 0.15 * sin 30 = 0.0895.
            if (JiGuangBi.transform.localEulerAngles.z < 180)
            {
                JiGuangBiTC.min = new Vector3(0.015f, 0.0145f, 0);
            }
            else
            {
                JiGuangBiTC.min = new Vector3(0.015f, 0.0145f + 0.15f * Mathf.Sin((360 - JiGuangBi.transform.localEulerAngles.z) * Mathf.Deg2Rad), 0);
            }
            JiGuangBiTC.Refresh();
            // Falls back to 270 when the height offset reaches 0.15, which also keeps the Asin
            // argument below 1 so no NaN results.
            ClimtAngleZ = 270;
            if (JiGuangBi.transform.position.y - 0.0145f < 0.15f)
            {
                ClimtAngleZ = 360 - Mathf.Asin((JiGuangBi.transform.position.y - 0.0145f) / 0.15f) * Mathf.Rad2Deg;
            }
            //激光笔位置控制
            SphereLook.position = SpherePos.position;
        }
        //激光笔绕圆心旋转
        if (SphereLook.gameObject.layer == 8)
        {
            JiGuangBi.transform.right = SphereLook.position - JiGuangBi.transform.position;
            // Angles from 90 up to 180 are clamped to 90, so the object cannot turn past straight
            // up.
            if (JiGuangBi.transform.localEulerAngles.z >= 90 && JiGuangBi.transform.localEulerAngles.z < 180)
            {
                JiGuangBi.transform.localEulerAngles = new Vector3(0, 0, 90);
            }
            // Downward angles are held at ClimtAngleZ, e.g. with a limit of 330, z 300 becomes
            // 330.
            if (JiGuangBi.transform.localEulerAngles.z > 180 && JiGuangBi.transform.localEulerAngles.z <= ClimtAngleZ)
            {
                JiGuangBi.transform.localEulerAngles = new Vector3(0, 0, ClimtAngleZ);
            }
            //忽闪箭头
            if (huxinjiantou.activeSelf)
            {
                huxinjiantou.SetActive(false);
            }
        }
        //鼠标拖拽
        if (Lab3D.mouseState == 0)
        {
            if (!IsFirstFrameDown)
            {
                IsFirstFrameDown = true;
            }
            IsFirstFrameOpen = true;
            // Putting the handle back on layer 0 stops the follow in later frames until layer 8 is
            // set again.
            SphereLook.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
        else if (Lab3D.mouseState == 1)
        {
            if (!IsFirstFrameUp)
            {
                IsFirstFrameUp = true;
            }
            if (JgbCylinder.layer == 8)
            {
                if (IsFirstFrameOpen)
                {
                    JgbCtrl();
                }
                JgbCylinder.layer = 0;
                ShowLine.UseObj = null;
            }
        }
    }
    /// <summary>
    /// 打开/关闭光束
    /// </summary>
    public void JgbCtrl()
    {
        // Both branches change the beam object's scale and colour and call _LineCtrl.JgbCtrl. Only
        // switching on can advance to step two, and BuZhou_Two keeps that to the first time.
        if (JgbIsOpen)
        {
            JgbIsOpen = false;
            JgbCylinder.transform.localScale = new Vector3(0.1f, 0.05f, 0.1f);

            JgbCylinder.GetComponent<MeshRenderer>().material.color = new Color(0.48235294f, 0, 0);

            Instance089.instance._LineCtrl.JgbCtrl();
        }
        else
        {
            JgbIsOpen = true;
            JgbCylinder.transform.localScale = new Vector3(0.1f, 0.02f, 0.1f);

            JgbCylinder.GetComponent<MeshRenderer>().material.color = new Color(1, 0, 0);
            Instance089.instance._LineCtrl.JgbCtrl();

            if (Instance089.instance.BuZhou_Two == false)
            {
                BuZhouEr();
                Instance089.instance.BuZhou_Two = true;
                Instance089.instance._phy_gao_089.huxinjiantou.SetActive(true);
            }
        }

        IsFirstFrameOpen = false;
    }
    /// <summary>
    /// Shows the two localized step texts through TiShiCtrl.
    /// </summary>
    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Chinese.buZhou_yi_4], Lab3D.languagesDic[Chinese.buZhou_yi_5]);
    }
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Chinese.buZhou_er_4], Lab3D.languagesDic[Chinese.buZhou_er_5]);
    }
}
