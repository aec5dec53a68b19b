/*
 * Runs a Unity lab scene in which the player shortens and inserts a tube, watches it drip, moves a
 * stopper ball (CP001) along a path, shakes a lever, and then compresses gas until particle
 * systems burst. FixedUpdate drives it all: boolean flags and countdown timers hand control from
 * stage to stage. Tube clicks feed IsDummy004ScaleChange and then IsScaleReturn. Insertion sets
 * IsClickDiGuan, which runs the drip loop and then the Later coroutine. PingSaiMove leads to
 * ShakeSLPMethord and IsShakeSLP. Compression strokes drain TotalAddY. Start sets the fixed step
 * to 0.01 s and OnDestroy sets it to 0.02 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class phy_gao_074 : MonoBehaviour
{
    #region field
    /// <summary>
    /// 喷出的粒子系统
    /// </summary>
    public List<ParticleSystem> ListPS = new List<ParticleSystem>();

    /// <summary>
    /// Its isPlaying state is also checked on insertion, where it makes FixedUpdate reject the
    /// tube.
    /// </summary>
    public ParticleSystem HighestPSOne;
    public ParticleSystem HighestPSTwo;
    //地面上的粒子系统。
    public ParticleSystem EndPS;
    //cp001真正的，还是有Rigidbody的那个。
    public Rigidbody CP001Rigid;
    //水遮气体，这俩个水都是用来卡cp001的。
    public GameObject Water;

    public GameObject DaQiObj;
    //CP001 是铁球，瓶塞
    public GameObject CP001;
    //这个cp001是依附在SLP001上的，假的cp001.
    public GameObject CP001PartntCS;
    public GameObject PingSai;
    /// <summary>
    /// Countdown for the timed push on CP001, reset to 0.2 s once the push ends.
    /// </summary>
    private float pertime = 0.2f;

    /// <summary>
    /// 往左方向的时候加表面积力
    /// </summary>
    public bool AddForceLeft = false;

    /// <summary>
    /// Last local y of DaQiObj seen during compression, used to tell a downward move from an upward
    /// or still frame.
    /// </summary>
    private float MaxLocalY;
    /// <summary>
    /// Downward travel summed over consecutive frames in which DaQiObj keeps descending.
    /// </summary>
    public float AddLocalY;
    /// <summary>
    /// Compression budget: each finished downward stroke is subtracted. For example, strokes of
    /// 0.4, 0.35 and 0.3 leave 0.6, 0.25 and then -0.05, so the third stroke triggers the release.
    /// </summary>
    public float TotalAddY = 1f;
    /// <summary>
    /// Main base 的偏移值
    /// </summary>
    private float OffestY = -13.5f;
    /// <summary>
    /// Drop spawn timer. Starting at 0, the first drop comes on the first drip frame, then one
    /// every 0.08 s (about 8 physics steps).
    /// </summary>
    private float PerTimeDG;
    private float PerTimePS;
    /// <summary>
    /// 震动摇杆计时器
    /// </summary>
    private float PerTimeShakeSLP = 1f;
    /// <summary>
    /// 产生粒子效果之前的间隔时间
    /// </summary>
    private float PerTimeEffectOne;
    /// <summary>
    /// 数控坐标有问题，都换成缩放了。
    /// </summary>
    private float ShapePingSaiScaleZ;
    private Ray ray;
    private RaycastHit hit;

    public GameObject Dummy004;
    /// <summary>
    /// DUMMY004的XYZ0的位置！
    /// </summary>
    public GameObject Dummy004Parent;
    public TCControler Dummy004TC;
    /// <summary>
    /// 入射斜放纸筒，玩家能感知的纸筒
    /// </summary>
    public GameObject Dummy004InSLP;
    public GameObject Dummy004CylinderInSLP;
    public GameObject Dummy004CylinderInSLP2;
    /// <summary>
    /// 入射的斜放纸筒的父级位置和角度。
    /// SLPObj下面的XYZ0
    /// </summary>
    public GameObject Dummy004InSLPParent;
    public MeshRenderer WaterCylinderMats;
    public MeshRenderer WaterCylinderMats2;

    public GameObject ShapePiSai;
    public GameObject ShuiDi;
    /// <summary>
    /// 摇杆的obj
    /// </summary>
    public GameObject ShakeSLPObj;
    public GameObject Object002Water;
    public Transform PingSaiMoveMidPos;
    public Transform PingSaiMoveEndPos;
    public Transform PingSaiMoveAwakePos;

    /// <summary>
    /// 纸筒是否被玩家拉扯缩放了。
    /// </summary>
    public bool IsDummy004ScaleChange = false;
    /// <summary>
    /// 界面是否已经复位
    /// </summary>
    private bool IsScaleReturn = false;
    /// <summary>
    /// 是否玩家点击过瓶塞？是否已经打开气体功能？
    /// </summary>
    private bool IsClickDiGuan = false;
    /// <summary>
    /// 水遮气体是否正要开始被移动
    /// </summary>
    public bool PingSaiMove = false;
    /// <summary>
    /// 瓶塞移动的中途
    /// </summary>
    private bool PingSaiMoveMid;
    private bool PSisStart;
    private bool IsShakeSLP = false;
    private bool IsShakeChangeDir;
    /// <summary>
    /// Ensures the second-step prompt is shown only once, however many times the drip finishes.
    /// </summary>
    private bool BuZhouTwo = false;
    private bool BuZhouThree = false;
    private bool IsFirstFrameDown = false;


    public Material matGas;
    /// <summary>
    /// Near-black release color, used when the water has not been cleared.
    /// </summary>
    private Color startColor;

    public UnityEngine.UI.Text restartText; 
    public UnityEngine.UI.Text vrrestartText; 
    #endregion

    #region 多语言
    /// <summary>
    /// Both restart labels get the same localized string from Lab3D.languagesDic.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["restartText_2d"];
        vrrestartText.text = Lab3D.languagesDic["restartText_2d"];
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        ChangeLanguage();

        // Resets the shared gas material to mid grey at scene start.
        matGas.SetColor("_Color", new Color(159.0f / 255, 159.0f / 255, 159.0f / 255, 1));
        startColor = new Color(10.0f / 255, 10.0f / 255, 10.0f / 255, 255.0f / 255);

        #region 缓动相机到指定角度
        //设置要缓动的初始焦点 /视角 和背景色
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.86f, -1.35f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.6f, 0.0f);
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255, 80.0f / 255, 80.0f / 255, 255.0f / 255);
        // Hands the camera start position, look-at point and background color to Lab3D.labScene.
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        #endregion

        //场景名称
        Lab3D.currentSceneName = "phy_gao_074";

        #region 当前实验名称
        Lab3D.currentSceneTitleName = "phy_gao_074";
        #endregion

        #region 提示文字/当前实验类别
        Lab3D.currentSceneNotesName = "phy_gao_074";
        #endregion

        Lab3D.titleNamePY = "phy_gao_074";

        BuZhouYi();
        // Caches the stopper's starting z scale so that click reductions count down from it.
        ShapePingSaiScaleZ = ShapePiSai.transform.localScale.z;

        //重新设置了FixedUpdate的执行时间，游戏若卡帧会有影响
        Time.fixedDeltaTime = 0.01f;
    }

    /// <summary>
    /// Only waits 0.1 s and does nothing further.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    ///物理类每帧执行函数
    /// </summary>
    public void FixedUpdate()
    {
        // Re-applied every physics step, so a step changed elsewhere is set back to 0.01 s.
        if (Time.fixedDeltaTime != 0.01f)
        {
            Time.fixedDeltaTime = 0.01f;
        }

        #region 玩家点击纸筒
        if (Input.GetMouseButtonDown(0) == true)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                // A click shortens the tube only when no shortening is running, the water texture
                // offset sits exactly at 0.5 (the tube is at rest), and the stopper scale target
                // is still above 0.2.
                if (hit.collider.name == "Object002" && IsDummy004ScaleChange == false
                    && Mathf.Approximately(WaterCylinderMats.material.mainTextureOffset.y, 0.5f)
                    && ShapePingSaiScaleZ > 0.2)
                {
                    ShapePingSaiScaleZ -= 0.1f;
                    IsDummy004ScaleChange = true;
                }
            }
        }
        // Same shortening rule, reached through ShowLine.UseObj while Lab3D.mouseState is 1 rather
        // than through a raycast.
        if (Lab3D.mouseState == 1)
        {
            if (ShowLine.UseObj != null && ShowLine.UseObj.name == "Object002" && IsDummy004ScaleChange == false
                && Mathf.Approximately(WaterCylinderMats.material.mainTextureOffset.y, 0.5f)
                && ShapePingSaiScaleZ > 0.2)
            {
                ShapePingSaiScaleZ -= 0.1f;
                IsDummy004ScaleChange = true;
            }
        }
        if (Lab3D.mouseState == 0)
        {
            if (!IsFirstFrameDown)
            {
                IsFirstFrameDown = true;
            }
        }
        #endregion

        #region 铁水球
        // For 0.2 s the ball is pushed up with force 18 each step (about 20 pushes), then it gets
        // one forward push of 20 and the push stops.
        if (AddForceLeft)
        {
            pertime -= Time.deltaTime;
            if (pertime < 0)
            {
                CP001Rigid.AddForce(CP001.transform.forward * 20);
                pertime = 0.2f;
                AddForceLeft = false;
            }
            else
            {
                CP001Rigid.AddForce(CP001.transform.up * 18);
            }
        }
        #endregion

        #region 气体随着铁球往上运动而体积变小
        // Compression counts only while DaQiObj is on the Object003Mid layer, the mouse state is
        // 1, and the ball sits within 0.01 of PingSaiMoveEndPos.
        if (DaQiObj.layer == LayerMask.NameToLayer("Object003Mid") && Lab3D.mouseState == 1
            && Vector3.Distance(CP001.transform.position, PingSaiMoveEndPos.position) <= 0.01)
        {
            // Still descending: add this frame's drop to the stroke. Otherwise the stroke ends,
            // and any accumulated travel is charged against TotalAddY.
            if (MaxLocalY > DaQiObj.transform.localPosition.y)
            {
                AddLocalY += (MaxLocalY - DaQiObj.transform.localPosition.y);
                MaxLocalY = DaQiObj.transform.localPosition.y;
            }
            else
            {
                MaxLocalY = DaQiObj.transform.localPosition.y;
                if (AddLocalY != 0)
                {
                    TotalAddY -= AddLocalY;
                    AddLocalY = 0;
                    if (TotalAddY <= 0)
                    {
                        // With the water scaled to zero and Object002Water hidden, the burst uses
                        // 2/255 grey and HighestPSOne speed 0.02. Otherwise it uses startColor and
                        // speed 0.07.
                        if (this.Water.transform.localScale.y == 0 && Object002Water.activeSelf == false)
                        {
                            for (int i = 0; i < ListPS.Count; i++)
                            {
                                ListPS[i].startColor = new Color(2.0f / 255, 2.0f / 255, 2.0f / 255);
                                ListPS[i].startSpeed = 0.01f;
                                ListPS[i].startLifetime = 0.4f;
                                ListPS[i].Play();
                            }
                            EndPS.startColor = new Color(2.0f / 255, 2.0f / 255, 2.0f / 255);
                            EndPS.startSpeed = 0.1f;
                            EndPS.startLifetime = 0.4f;
                            EndPS.Play();
                            HighestPSOne.startColor = new Color(2.0f / 255, 2.0f / 255, 2.0f / 255);
                            HighestPSOne.startSpeed = 0.02f;
                            HighestPSOne.startLifetime = 0.4f;
                            HighestPSOne.Play();
                            HighestPSTwo.startColor = new Color(2.0f / 255, 2.0f / 255, 2.0f / 255);
                            HighestPSTwo.startSpeed = 0.02f;
                            HighestPSTwo.startLifetime = 0.4f;
                            HighestPSTwo.Play();
                        }
                        else
                        {
                            for (int i = 0; i < ListPS.Count; i++)
                            {
                                ListPS[i].startColor = startColor;
                                ListPS[i].startSpeed = 0.01f;
                                ListPS[i].startLifetime = 0.4f;
                                ListPS[i].Play();
                            }
                            EndPS.startColor = startColor;
                            EndPS.startSpeed = 0.1f;
                            EndPS.startLifetime = 0.4f;
                            EndPS.Play();
                            HighestPSOne.startColor = startColor;
                            HighestPSOne.startSpeed = 0.07f;
                            HighestPSOne.startLifetime = 0.4f;
                            HighestPSOne.Play();
                            HighestPSTwo.startColor = startColor;
                            HighestPSTwo.startSpeed = 0.02f;
                            HighestPSTwo.startLifetime = 0.4f;
                            HighestPSTwo.Play();
                        }
                        // After the release the ball falls under gravity again, gets the timed
                        // push above (the gas rises for the same 0.2 s), and becomes a solid
                        // collider on the default layer; TotalAddY goes back to 1 for the next
                        // compression.
                        Object002Water.SetActive(false);
                        CP001Rigid.useGravity = true;
                        AddForceLeft = true;
                        PSisStart = true;
                        PerTimePS = 0.2f;
                        TotalAddY = 1f;
                        CP001.layer = 0;
                        CP001.GetComponent<BoxCollider>().isTrigger = false;
                    }
                }
            }
        }
        #endregion

        #region 气体往上运动的过程
        // After the 0.2 s delay only ListPS slows; EndPS and the two highest systems keep their
        // speeds.
        if (PSisStart == true)
        {
            PerTimePS -= Time.deltaTime;
            if (PerTimePS <= 0)
            {
                for (int i = 0; i < ListPS.Count; i++)
                {
                    ListPS[i].startSpeed = 0.002f;
                }
                PSisStart = false;
            }
        }
        #endregion

        #region 纸筒根据玩家高度的改变而改变形状
        if (IsDummy004ScaleChange == true)
        {
            // Shrinks the tube's x scale toward 0.8 by 0.1 per step. At 0.8, IsScaleReturn takes
            // over and grows it back.
            Dummy004.transform.localScale = new Vector3(Mathf.MoveTowards(Dummy004.transform.localScale.x, 0.8f, 0.1f), Dummy004.transform.localScale.y, Dummy004.transform.localScale.z);
            if (Mathf.Approximately(Dummy004.transform.localScale.x, 0.8f))
            {
                IsDummy004ScaleChange = false;
                IsScaleReturn = true;
            }
        }

        if (IsScaleReturn == true)
        {
            Dummy004.transform.localScale = new Vector3(Mathf.MoveTowards(Dummy004.transform.localScale.x, 4, 0.1f), Dummy004.transform.localScale.y, Dummy004.transform.localScale.z);
            // The offset follows scale: at x 0.8 it is 0.5, and at x 4 it is 0.5 - 3.2 × 4.375 =
            // -13.5, the same value OffestY starts the drip from. The return takes 32 steps.
            WaterCylinderMats.material.SetTextureOffset("_MainTex", new Vector2(0, 0.5f - (Dummy004.transform.localScale.x - 0.8f) * 4.375f));
            WaterCylinderMats2.material.SetTextureOffset("_MainTex", new Vector2(0, 0.5f - (Dummy004.transform.localScale.x - 0.8f) * 4.375f));
            ShapePiSai.transform.localScale = new Vector3(0.3f, 0.3f, Mathf.MoveTowards(ShapePiSai.transform.localScale.z, ShapePingSaiScaleZ, 0.005f));

            if (Mathf.Approximately(Dummy004.transform.localScale.x, 4))
            {
                IsScaleReturn = false;
                // After the return, the tube's TCControler max is widened to 0.5 on y, and Refresh
                // applies the new bounds.
                Dummy004TC.max = new Vector3(0, 0.5f, 0);
                Dummy004TC.Refresh();
            }
        }
        #endregion

        #region 纸筒插入
        if (Dummy004Parent.layer == LayerMask.NameToLayer("Object003Mid") && Lab3D.mouseState == 1)
        {
            // Once the tube is lifted to y 0.15 or more, the min bound opens to -0.5 on x. The
            // min.x check makes this happen a single time.
            if (Dummy004Parent.transform.localPosition.y >= 0.15f && Dummy004TC.min.x == 0)
            {
                Dummy004TC.min = new Vector3(-0.5f, 0, 0);
                Dummy004TC.Refresh();
            }
            // Past x -0.18 the insertion is judged: rejected while HighestPSOne plays or the ball
            // rests at local y 80 with x between 43 and 44.
            if (Dummy004Parent.transform.localPosition.x <= -0.18f)
            {
                if (HighestPSOne.isPlaying
                    || (Mathf.Approximately(CP001.transform.localPosition.y, 80)
                        && CP001.transform.localPosition.x >= 43
                        && CP001.transform.localPosition.x <= 44))
                {
                    ResetDummy004State();
                }
                else if (CP001.CompareTag("Fruit") && CP001.transform.localPosition.y > 80)
                {
                    ResetDummy004State();
                    return;
                }
                else if (this.Water.transform.localScale.x <= 1)
                {
                    Dummy004Parent.layer = LayerMask.NameToLayer("Object003");
                    Dummy004Parent.SetActive(false);
                    Dummy004InSLPParent.SetActive(true);
                    Dummy004CylinderInSLP.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(0, -13.5f));
                    Dummy004CylinderInSLP2.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(0, -13.5f));
                    Dummy004TC.min = new Vector3(0, 0, 0);
                    Dummy004TC.max = new Vector3(0, 0, 0);
                    Dummy004TC.Refresh();
                    WaterCylinderMats.material.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    WaterCylinderMats2.material.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    if (IsClickDiGuan == false)
                    {
                        IsClickDiGuan = true;
                    }
                }
                else
                {
                    ResetDummy004State();
                }
            }
        }
        #endregion

        #region 斜放纸筒滴水
        if (IsClickDiGuan == true && OffestY <= 0.5f)
        {
            PerTimeDG -= Time.deltaTime;
            //OffestY的计算方法，是控制Main base参数，Main base的偏移量代表的
            //materials的纹理增加，显示透明度变化.画出来的圆筒不一样长了。
            OffestY += Time.deltaTime * 10;
            Dummy004CylinderInSLP.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(0, OffestY));
            Dummy004CylinderInSLP2.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(0, OffestY));
            // The slanted tube narrows toward x 0.2 by 0.005 per step while it drips.
            Dummy004InSLP.transform.localScale = new Vector3(Mathf.MoveTowards(Dummy004InSLP.transform.localScale.x, 0.2f, 0.005f), Dummy004InSLP.transform.localScale.y, Dummy004InSLP.transform.localScale.z);
            if (PerTimeDG <= 0)
            {
                CreateShuiDi();
                PerTimeDG = 0.08f;
            }
            if (OffestY >= 0.5f)
            {
                if (BuZhouTwo == false)
                {
                    BuZhouEr();
                    BuZhouTwo = true;
                }
                // After 0.5 s, Later swaps the draggable tube back in at its origin.
                StartCoroutine("Later");
                IsClickDiGuan = false;
                // Resetting to -13.5 lets the next insertion replay the full drip.
                OffestY = -13.5f;
            }
        }
        #endregion

        #region 瓶塞的移动
        if (PingSaiMove)
        {
            if (!PingSaiMoveMid)
            {
                // A two-leg move: 0.02 per step to the midpoint, then 0.01 per step to the end.
                // Exact equality works because MoveTowards returns the target once it is within
                // the step.
                CP001.transform.position = Vector3.MoveTowards(CP001.transform.position, PingSaiMoveMidPos.position, 0.02f);
                if (CP001.transform.position == PingSaiMoveMidPos.position)
                {
                    PingSaiMoveMid = true;
                }
            }
            else
            {
                CP001.transform.position = Vector3.MoveTowards(CP001.transform.position, PingSaiMoveEndPos.position, 0.01f);
                if (CP001.transform.position == PingSaiMoveEndPos.position)
                {
                    PingSaiMoveMid = false;
                    PingSaiMove = false;
                    ShakeSLPMethord();
                }
            }
        }
        #endregion

        #region 玩家摇杆
        // The lever swings between 150 and 180 degrees at 2 degrees per step, and the ball is
        // pinned to the stopper throughout.
        if (IsShakeSLP && PerTimeShakeSLP > 0)
        {
            PerTimeShakeSLP -= Time.deltaTime;
            if (IsShakeChangeDir)
            {
                ShakeSLPObj.transform.localEulerAngles += new Vector3(0, 0, 2);
                if (ShakeSLPObj.transform.localEulerAngles.z >= 180)
                {
                    IsShakeChangeDir = false;
                }
            }
            else
            {
                ShakeSLPObj.transform.localEulerAngles -= new Vector3(0, 0, 2);
                if (ShakeSLPObj.transform.localEulerAngles.z <= 150)
                {
                    IsShakeChangeDir = true;
                }
            }
            CP001.transform.position = PingSai.transform.position;
        }
        else if (PerTimeShakeSLP < 0)
        {
            ShakeSLPObj.transform.localEulerAngles = new Vector3(0, 0, 180);
            // Only waits 0.02 s.
            StartCoroutine("RefreshCP001Obj");
            if (this.Water.transform.localScale.y != 0)
            {
                this.Water.transform.localScale = Vector3.zero;
                this.Water.SetActive(true);
            }
            CP001.transform.position = PingSaiMoveEndPos.position;
            PingSai.transform.SetParent(CP001.transform);
            PerTimeShakeSLP = 1f;
            IsShakeSLP = false;
            Object002Water.SetActive(true);
        }
        #endregion

        // While dragging during the drip or the end particles, the ball moves to the default layer
        // and the drag target is cleared. While the tube shortens, its parent moves to Object003.
        if (Lab3D.mouseState == 1)
        {
            if (IsClickDiGuan == true || EndPS.isPlaying)
            {
                CP001.layer = 0;
                ShowLine.UseObj = null;
            }
            if (IsDummy004ScaleChange == true)
            {
                Dummy004Parent.layer = LayerMask.NameToLayer("Object003");
            }
        }
    }

    /// <summary>
    /// 根据预设物创建水滴和水膜
    /// </summary>
    public void CreateShuiDi()
    {
        // Clones the ShuiDi template, activates the copy, and gives it the template's position and
        // scale, so the template itself can stay inactive.
        GameObject newShuiDi = Instantiate(ShuiDi);
        newShuiDi.SetActive(true);
        newShuiDi.transform.localScale = ShuiDi.transform.localScale;
        newShuiDi.transform.position = ShuiDi.transform.position;
    }

    IEnumerator RefreshCP001Obj()
    {
        yield return new WaitForSeconds(0.02f);
    }
    /// <summary>
    /// Waits 0.5 s, then hides the slanted tube, restores its scale, and returns the draggable tube
    /// and its TCControler to local zero.
    /// </summary>
    IEnumerator Later()
    {
        yield return new WaitForSeconds(0.5f);
        Dummy004InSLPParent.SetActive(false);
        Dummy004InSLP.transform.localScale = Vector3.one;
        Dummy004Parent.SetActive(true);

        //清除上班遗留的功能设置 
        Dummy004Parent.GetComponent<TCControler>().localPosition = Vector3.zero;

        Dummy004Parent.transform.localPosition = Vector3.zero;
    }


    /// <summary>
    /// Runs only when not already shaking and the ball is above y 0.3. Shaking starts only if Water
    /// still has y scale, and Water is zeroed either way, so a repeat call cannot start a second
    /// shake.
    /// </summary>
    public void ShakeSLPMethord()
    {
        if (IsShakeSLP == false && CP001.transform.position.y > 0.3f)
        {
            if (this.Water.transform.localScale.y != 0)
            {
                IsShakeSLP = true;
                PingSai.transform.SetParent(ShakeSLPObj.transform);
            }
            this.Water.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// 回复纸筒的操作，把滑轮设置全部还原
    /// </summary>
    public void ResetDummy004State()
    {
        Dummy004Parent.layer = LayerMask.NameToLayer("Object003");
        Dummy004Parent.GetComponent<TCControler>().localPosition = Vector3.zero;
        Dummy004TC.min = Vector3.zero;
        ShowLine.UseObj = null;
        if (WaterCylinderMats.material.mainTextureOffset.y < -13)
        {
            Dummy004TC.max = new Vector3(0, 0.5f, 0);
        }
        else
        {
            Dummy004TC.max = Vector3.zero;
        }
        Dummy004TC.Refresh();
        IsDummy004ScaleChange = false;
    }

    /// <summary>
    /// 脚本生命期 结束函数
    /// </summary>
    public void OnDestroy()
    {
        //恢复默认
        Time.fixedDeltaTime = 0.02f;
    }

    #region 补丁
    /// <summary>
    /// Shows the first-step prompt, passing both the Chinese and the English key.
    /// </summary>
    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["拉动纸筒，即可以改变其长度"], Lab3D.languagesDic["Pull the card tube to change its length"]);
    }
    private static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["拉动摇杆，即可以摇动气体"], Lab3D.languagesDic["Drag the joystick to shake the gas."]);
    }
    #endregion
}
