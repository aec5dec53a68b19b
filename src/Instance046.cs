/*
 * Runs one measurement exercise scene. Awake picks random whole-number sizes for a metal tube and
 * a cylinder slot, then looks up the scene's data-table objects. Update, every frame, sets the
 * depth of the desk data table, switches the tracked-camera table canvas between VR world-space
 * and normal raycasting, and shows or hides the lab moisture readout depending on whether an
 * object named VR exists. Six toggle handlers each flip a mask image and one of the
 * MethOne/MethTwo flags. AllowRecordCondition gates recording a reading: it checks clamping first,
 * then runs position checks chosen by Index, showing a hint and returning false on the first
 * failure.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 实例四十六：称重灌砂法测定路基表层（地基系数K值要求）
/// </summary>
public class Instance046 : MonoBehaviour {

    /// <summary>
    /// Set only by the first Awake to run; later instances leave it pointing at the first one.
    /// </summary>
    public static Instance046 instance;

    public GameObject YBKC_canshu;

    public GameObject Data_Table_WaiJing;
    public GameObject Data_Table_NeiJing;
    public GameObject Data_Table_ShenDu;

    //视频段数
    public int YBKC_YBC_Length;

    //任务条目序号
    public int Index;

    //圆筒位置控制
    public Cylinder001Ctrl Cyl001Ctrl;

    //圆筒移动方向控制
    public Cylinder002Ctrl Cyl002Ctrl;

    //任务详情表内容数据
    public ReadData readData;
    //圆筒位置坐标读取
    public ReadData2 readData2;
    //圆筒方向坐标读取
    public ReadData3 readData3;


    //金属管尺寸
    //启动时随机值取整
    public float JSG_Scale;

    //金属管高度信息
    public float JSG_PosY;

    //量筒坐标
    //启动时随机值取整
    public float LiangTongIndex;

    //含水率
    public _FenBu_S FenBu_S;
    //实验室含水率
    public _FenBu_S FenBu_SVR;

    //遮罩控制
    public bool MethOne;
    public bool MethTwo;

    //金属管尺寸的遮罩
    public Image MethOneImageMask;
    //金属管坐标位置的遮罩
    public Image MethTwoImageMask;

    //第一段圆筒视频的遮罩
    public Image MethThreeImageMask;
    //第二段圆筒视频的遮罩
    public Image MethFourImageMask;

    //开挖深度遮罩
    public Image MethFiveImagMask;
    //剩余材料遮罩
    public Image MethSixImagMask;


    private RawImage RawImage;
    private Canvas CanvasTB;
    private GraphicRaycaster CanvasTB_GraphicRaycaster;
    private WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;

    

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        // The int overload of Random.Range excludes its upper bound, so JSG_Scale is 2 to 5.
        // JSG_PosY is then 0.01 to 0.025; for example, 3 gives 0.015.
        JSG_Scale = Random.Range(2, 6);
        JSG_PosY = JSG_Scale * 0.005f;
        // LiangTongIndex is 1 to 4. The third-record check expects Object002TC.min.x to equal
        // -6.242 - 0.57 * (LiangTongIndex - 3); for example, 1 gives -5.102.
        LiangTongIndex = Random.Range(1, 5);
        // If a named object or child is missing, Find returns null and the chained call throws, so
        // each of these objects must exist when Awake runs.
        FenBu_S = GameObject.Find("画布-数据表").transform.Find("含水率数字").GetComponent<_FenBu_S>();
        // GameObject.Find only finds active objects, so this model must be active at Awake, even
        // though Update may hide it afterwards.
        FenBu_SVR = GameObject.Find("实验室 含水率数据表模型 普通 (1)").transform.Find("含水率数字").GetComponent<_FenBu_S>();
        RawImage = GameObject.Find("画布-数据表").transform.Find("Image").GetComponent<RawImage>();
        CanvasTB = GameObject.Find("画布-TB").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
    }

	void Update ()
	{

        #region 桌面数据表放大与缩小
        if (CameraMain_S.IsChange)
        {
            // With IsChange set the table is brought forward to z = -0.5; otherwise it returns
            // to z = 0, and each write is skipped once the depth is already in place.
            if (RawImage.transform.GetComponent<RectTransform>().localPosition.z != -0.5f)
            {
                RawImage.transform.GetComponent<RectTransform>().localPosition = new Vector3(RawImage.transform.GetComponent<RectTransform>().localPosition.x, RawImage.transform.GetComponent<RectTransform>().localPosition.y, -0.5f);
            }
        }
        else
        {
            if (RawImage.transform.GetComponent<RectTransform>().localPosition.z != 0)
            {
                RawImage.transform.GetComponent<RectTransform>().localPosition = new Vector3(RawImage.transform.GetComponent<RectTransform>().localPosition.x, RawImage.transform.GetComponent<RectTransform>().localPosition.y, 0);
            }
        }
        #endregion


        #region 追踪相机Tb数据表适配
        // In VR with IsChange set, the canvas is moved to world space at a fixed position and
        // scale, and input goes to WorldCanvasRaycast. Otherwise only the raycasters are swapped
        // back; render mode, position and scale keep their last values.
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                CanvasTB.renderMode = RenderMode.WorldSpace;

                // If no object named "Camera (head)" exists, worldCamera keeps whatever value it
                // already had.
                if (GameObject.Find("Camera (head)") != null)
                {
                    CanvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("Camera (head)").GetComponent<Camera>();
                }

                CanvasTB.transform.position = new Vector3(0f, 0.781f, 0.584f);
                CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);

                CanvasTB_GraphicRaycaster.enabled = false;
                CanvasTB_WorldCanvasRaycast.enabled = true;
            }
            else
            {
                CanvasTB_GraphicRaycaster.enabled = true;
                CanvasTB_WorldCanvasRaycast.enabled = false;
            }
        }
        #endregion


        //含水率控制
        if (GameObject.Find("VR") != null)
        {
            // The activeSelf checks call SetActive only when the state actually has to change.
            if (FenBu_SVR.gameObject.activeSelf)
            {
                FenBu_SVR.gameObject.SetActive(false);
            }
        }
        else
        {
            if (FenBu_SVR.gameObject.activeSelf == false)
            {
                FenBu_SVR.gameObject.SetActive(true);
            }
        }
    }




    /// <summary>
    /// 虚景实操
    /// </summary>
    public void OnValueChangeOne()
    {
        // Each handler toggles its own mask and flips one flag. One, Three and Five share MethOne;
        // Two, Four and Six share MethTwo. Each flag therefore tracks whether its three handlers
        // have fired an odd or even number of times in total, not the state of a single mask.
        MethOneImageMask.gameObject.SetActive(!MethOneImageMask.gameObject.activeSelf);

        MethOne = !MethOne;
    }
    public void OnValueChangeTwo()
    {
        MethTwoImageMask.gameObject.SetActive(!MethTwoImageMask.gameObject.activeSelf);

        MethTwo = !MethTwo;
    }
    public void OnValueChangeThree()
    {
        MethThreeImageMask.gameObject.SetActive(!MethThreeImageMask.gameObject.activeSelf);

        MethOne = !MethOne;
    }
    public void OnValueChangeFour()
    {
        MethFourImageMask.gameObject.SetActive(!MethFourImageMask.gameObject.activeSelf);

        MethTwo = !MethTwo;
    }
    public void OnValueChangeFive()
    {
        MethFiveImagMask.gameObject.SetActive(!MethFiveImagMask.gameObject.activeSelf);

        MethOne = !MethOne;
    }
    public void OnValueChangeSix()
    {
        MethSixImagMask.gameObject.SetActive(!MethSixImagMask.gameObject.activeSelf);

        MethTwo = !MethTwo;
    }



    /// <summary>
    /// Supplies Object002, its TC limits, SphereLeft, JinShuGuan1 and LiangTong1 to
    /// AllowRecordCondition, which dereferences it without a null check.
    /// </summary>
    public phy_gao_046 phygao046;

    //记录允许条件
    public bool AllowRecordCondition()
    {
        // The IsJinGu check applies at every step. After it, an Index of 3 or less (including 0
        // and negatives) runs the first block, 4 to 6 the second, and 7 to 9 the third; above 9,
        // only this check applies.
        if (!Cyl001Ctrl.IsJinGu)
        {
            phy_gao_046.TiShiXianJinGuHouDuShu();
            return false;
        }


        #region 第一个记录（-X方向空气中记录）
        if (Index <= 3)
        {
            // While the probe's parent is below 0.093 + JSG_Scale * 0.01 (0.123 for scale 3),
            // max.x is 33 times the x gap between SphereLeft and JinShuGuan1, minus 0.0284287,
            // plus 0.16283756 * (6 - JSG_Scale), which is about 0.489 for scale 3. Higher up, a
            // fixed 0.956 is used.
            if (phygao046.Object002.transform.parent.localPosition.y < 0.093f + JSG_Scale * 0.01)
            {
                phygao046.Object002TC.max = new Vector3((phygao046.SphereLeft.transform.position.x - phygao046.JinShuGuan1.transform.position.x) * 33 - 0.0284287f + 0.16283756f * (6f - JSG_Scale), -0.37f, 0f);
            }
            else
            {
                phygao046.Object002TC.max = new Vector3(0.956f, -0.37f, 0f);
            }

            //修复卡顿
            phygao046.Object002TC.Refresh();

            // The three checks that follow all show the outer-wall hint: CheckJinGu must pass,
            // SphereLeft must be below y 0.01, and Object002 must sit at the max.x just computed.
            if (!Cyl001Ctrl.CheckJinGu())
            {
                phy_gao_046.TiShiWaiBiWeiTieJin();
                return false;
            }

            if (phygao046.SphereLeft.transform.position.y >= 0.01f)
            {
                phy_gao_046.TiShiWaiBiWeiTieJin();
                return false;
            }

            if (!Mathf.Approximately(phygao046.Object002.transform.localPosition.x, phygao046.Object002TC.max.x))
            {
                phy_gao_046.TiShiWaiBiWeiTieJin();
                return false;
            }
        }
        #endregion




        #region 第二个记录（-Z方向空气中记录）
        if (Index > 3 && Index <= 6)
        {
            // For Index 4 to 6, only the probe's x against TC min.x is checked, and a failure
            // shows the inner-wall hint.
            if (!Mathf.Approximately(phygao046.Object002.transform.localPosition.x, phygao046.Object002TC.min.x))
            {
                phy_gao_046.TiShiNeiBiWeiTieJin();
                return false;
            }
        }
        #endregion




        #region 第三个记录
        if (Index > 6 && Index <= 9)
        {
            // Parent y must be within 0.001 of ParentTC min.y, and probe x within 0.001 of TC
            // min.x. That min.x must also match the LiangTongIndex formula. Finally, the parent's
            // world x must lie between LiangTong1.x - 0.004 and LiangTong1.x + 0.01, which has its
            // own hint.
            if (Mathf.Abs(phygao046.Object002.transform.parent.localPosition.y - phygao046.Object002ParentTC.min.y) >= 0.001)
            {
                phy_gao_046.TiShiWeiBuWeiTieJin();
                return false;
            }

            //测量位置错误
            if (Mathf.Abs(phygao046.Object002.transform.localPosition.x - phygao046.Object002TC.min.x) >= 0.001)
            {
                phy_gao_046.TiShiWeiBuWeiTieJin();
                return false;
            }

            if (Mathf.Abs(phygao046.Object002TC.min.x - (-6.242f - 0.57f * (LiangTongIndex - 3f))) >= 0.001f)
            {
                phy_gao_046.TiShiWeiBuWeiTieJin();
                return false;
            }

            if (phygao046.Object002.transform.parent.position.x < phygao046.LiangTong1.transform.position.x - 0.004f)
            {
                phy_gao_046.TiShiZhengQueWeiZhi();
                return false;
            }

            if (phygao046.Object002.transform.parent.position.x > phygao046.LiangTong1.transform.position.x + 0.01f)
            {
                phy_gao_046.TiShiZhengQueWeiZhi();
                return false;
            }
        }
        #endregion


        // Reached only when every check for the current Index range has passed.
        return true;
    }
}
