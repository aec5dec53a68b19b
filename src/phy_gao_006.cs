/*
 * Runs a Unity lab scene in which a ball rolls along a track whose friction is set by a desktop
 * slider and a mirrored VR slider. Start wires both canvases' buttons and sliders, sets global
 * physics timing, and opens the step sequence. DropBall arms the drop flags on
 * phy_gao_006_BallCtrl.instance, turns on gravity, aims a LineRenderer helper line from the ball,
 * and leaves a yellow marker where it was released. Each frame, Update locks the sliders while
 * isDroping is set, re-aims the helper line, advances the five-step prompt chain through
 * buZhouNum, and eases zMoveTra back to the origin. LateUpdate then switches between an adjust
 * mode and the normal view while CameraMain_S.IsChange is set, and OnDestroy puts the global
 * physics settings back.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public partial class phy_gao_006 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start; Update also reads its fields through this reference rather than through
    /// this.
    /// </summary>
    public static phy_gao_006 instance;

    //辅助线对象
    public Transform helpLine;
    //图片对象
    public Transform pictureTra;
    //虚拟小球对象
    public Transform virtualBallTra;
    //需要小球移动的物体
    public Transform move;
    //进度条
    public Transform panelControl;
    //步骤父类
    public Transform BuZhouTra;

    //投射到右侧物体的射线碰撞物体
    public RaycastHit helpLineRightRayHit;
    //投射到左侧物体的射线碰撞物体
    public RaycastHit helpLineLeftRayHit;

    //摩擦系数滑条
    public Slider frictionSlider;
    //vr摩擦系数滑条
    public Slider vrfrictionSlider;
    //小球身上的摩擦材质
    public PhysicMaterial frictionPhysicMaterial;

    //辅助线按钮
    public Button helpLineButton;
    //落下按钮
    public Button dropBallButton;
    //图片按钮
    public Button pictureButton;

    //虚拟小球的预设
    public GameObject virtualYellowBall;

    //是否正在落下
    public bool isDroping;
    /// <summary>
    /// dropPosition is the ball position at the last DropBall call and gates the step-four-to-five
    /// check. lastDropPosition detects whether the ball was moved between drops. yanShiQiResetPos
    /// is captured in Start and serves as the home position in LateUpdate.
    /// </summary>
    public Vector3 dropPosition, lastDropPosition, yanShiQiResetPos;

    /// <summary>
    /// VR copies of the toggle labels, rewritten together with the desktop labels on each toggle.
    /// </summary>
    public Text vrHelpLineButtonText;
    public Text vrPictureButtonText;

    //替换小球皮肤用的网格
    public Mesh mesh0;
    public Mesh mesh1;
    public Mesh mesh2;
    public Mesh mesh3;
    public Mesh mesh4;
    //小球身上的skin
    public SkinnedMeshRenderer skin;

    //重新开始按钮
    private Button againButton;
    //vr重新开始按钮
    private Button vragainButton;

    //非vr主canvas
    private Transform canvas;
    //vr主canvas
    private Transform vrcanvas;

    //步骤编号
    public int buZhouNum;

    //主摄像机
    public Camera cameraMain;

    //是否显示辅助线
    public bool isShowHelpLine;
    //是否显示图片
    public bool isShowPicture;
    //是否可以旋转观察
    public bool isSelectLookMove;
    //物体的移动速度
    public float moveSpeed;
    //种类管理器的移动父类
    public Transform zMoveTra;
    //按小球显示箭头的用
    public Transform ballMove;
    //调整高度的箭头
    public GameObject yanShiQi;

    //各个滑条的文本
    public Text guiDaoSliderText;
    public Text vrguiDaoSliderText;
    public Text cuCaoSliderText;
    public Text vrcuCaoSliderText;
    public Text guangHuaSliderText;
    public Text vrguangHuaSliderText;
    //释放文本
    public Text releaseText;
    //vr释放文本
    public Text vrreleaseText;
    //重新开始文本
    public Text restartText;
    //重新开始vr文本
    public Text vrrestartText;
    //提示信息文本
    public Text infoTx;
    //控制功能区提示文本
    public Text infoMoveTx;

    //标题变换
    public Transform CanvasBiaoTi;
    //种类管理器标题移动父类
    public Transform zCanvasBiaoTi;
    //管道变换
    public Transform guiDao;

    /// <summary>
    /// While true, Update copies the scale of yanShiQi's parent onto the scene every frame.
    /// </summary>
    public bool canScale;
    /// <summary>
    /// Fills the desktop and VR labels from Lab3D.languagesDic. Toggle buttons get their "show"
    /// wording here, and ShowPicture and ShowHelpLine replace it later.
    /// </summary>
    public void ChangeLanguage()//language引用
    {
        vrguangHuaSliderText.text = Lab3D.languagesDic["接触面优劣"];
        vrguiDaoSliderText.text = Lab3D.languagesDic["阻力大小"];
        cuCaoSliderText.text = Lab3D.languagesDic["自然状态之一"];
        pictureButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["显示图片"];
        vrPictureButtonText.text = Lab3D.languagesDic["显示图片"];
        guangHuaSliderText.text = Lab3D.languagesDic["接触面优劣"];
        releaseText.text = Lab3D.languagesDic["释放小球"];
        vrHelpLineButtonText.text = Lab3D.languagesDic["显示辅助线"];
        helpLineButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["显示辅助线"];
        vrcuCaoSliderText.text = Lab3D.languagesDic["自然状态之一"];
        restartText.text = Lab3D.languagesDic["重新开始"];
        vrrestartText.text = Lab3D.languagesDic["重新开始"];
        guiDaoSliderText.text = Lab3D.languagesDic["阻力大小"];
        vrreleaseText.text = Lab3D.languagesDic["释放小球"];
    }

    /// <summary>
    /// Order matters: the Canvas and VRCanvas lookups must succeed before their buttons are wired,
    /// and ChangeLanguage runs last so every label field is already in use.
    /// </summary>
    private void Start()
    {
        //单例赋值
        instance = this;
        //赋值标题
        Lab3D.titleNamePY = "光滑程度对物体运动的影响";
        Lab3D.currentSceneTitleName = "毛巾上的小车";
        Lab3D.currentSceneName = "phy_gao_006";

        //吧摩擦系数改变的方法赋值给滑条的值改变
        frictionSlider.onValueChanged.AddListener(ChangeFriction);

        // Starting camera position handed to the shared lab scene, paired with initLookAtPosition1
        // below.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.06f, 0.56f, -1);

        canvas = GameObject.Find("Canvas").transform;

        //重新开始按钮赋值
        againButton = canvas.Find("TopButtonGroup/AgainButton").GetComponent<Button>();
        // Both restart buttons reload this scene by name, which discards all drop markers and
        // state.
        againButton.onClick.AddListener(RestartScene);

        //初始化Physics material
        frictionPhysicMaterial.dynamicFriction = 0;

        //是否显示辅助线
        isShowHelpLine = true;
        //触发辅助线开关赋值
        helpLineButton.onClick.AddListener(ShowHelpLine);
        //落下按钮赋值
        dropBallButton.onClick.AddListener(DropBall);
        //图片按钮赋值
        pictureButton.onClick.AddListener(ShowPicture);

        //初始化步骤
        buZhouNum = 0;
        // BuZhouYi moves buZhouNum straight to 1, so the zero above never lasts past Start.
        BuZhouYi();

        // Doubles the physics rate from Unity's default 0.02 s to 100 steps per second. OnDestroy
        // restores the default because the setting is global and would carry into the next scene.
        Time.fixedDeltaTime = 0.01f;

        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.06f, 0.4f, 0);

        Lab3D.currentSceneNotesName = "Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ． ＳⅠ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ． 木块 Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ． 棉布 Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ．Ⅰ． 平整桌面";

        //初始化yanShiQi座标
        yanShiQiResetPos = yanShiQi.transform.position;

        // Makes Update ease zMoveTra to the origin during the first frames.
        isSelectLookMove = true;

        vrcanvas = GameObject.Find("VRCanvas").transform;
        vragainButton = vrcanvas.Find("TopButtonGroup/AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        // Both sliders share ChangeFriction, which writes each value into the other slider.
        vrfrictionSlider.onValueChanged.AddListener(ChangeFriction);


        ChangeLanguage();
    }


    //协程改变镜头的方法
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    //显示图片方法
    public void ShowPicture()
    {
        // The toggle follows the object's real active state; isShowPicture only records the choice
        // so LateUpdate can restore it after adjust mode.
        if (pictureTra.gameObject.activeSelf == true)
        {
            pictureTra.gameObject.SetActive(false);
            pictureButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["显示图片"];
            vrPictureButtonText.text = Lab3D.languagesDic["显示图片"];
            isShowPicture = false;
        }
        else
        {
            pictureTra.gameObject.SetActive(true);
            pictureButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["隐藏图片"];
            vrPictureButtonText.text = Lab3D.languagesDic["隐藏图片"];
            isShowPicture = true;
        }
    }

    //滑条更改摩擦系数
    public void ChangeFriction(float f)
    {
        // Unity's Slider raises onValueChanged only when its value actually changes. The echo from
        // mirroring the value into the other slider therefore stops after one round instead of
        // looping.
        vrfrictionSlider.value = f;

        //赋值slider的值
        frictionSlider.value = f;

        //修改小球的物理材质
        frictionPhysicMaterial.dynamicFriction = f * 0.05f;

        // The next line scales the slider to friction linearly: a value of 1 gives 0.05 and 0
        // gives none.
        Lab3D.isMouseCtrlButton = true;

        // Skin choice while dropping, traced: f=0.5 fails <0.4 and picks mesh2, f=0.1 picks mesh0,
        // and both return early. f=0.9 skips this block and gets mesh4 below, while f=1 changes
        // nothing.
        if (isDroping)
        {
            //改变小球皮肤
            if (f < 0.8f)
            {
                if (f < 0.6f)
                {
                    if (f < 0.4f)
                    {
                        if (f < 0.2)
                        {
                            skin.sharedMesh = mesh0;
                        }
                        else
                        {
                            skin.sharedMesh = mesh1;
                        }
                    }
                    else
                    {
                        skin.sharedMesh = mesh2;
                    }
                }
                else
                {
                    skin.sharedMesh = mesh3;
                }
                return;
            }
        }
        else
        {
            // Outside a drop, any slider change stops the ball by zeroing its velocity.
            phy_gao_006_BallCtrl.instance.ballRigid.velocity = Vector3.zero;
        }

        if (f < 1)
        {
            skin.sharedMesh = mesh4;
        }
    }

    public void DropBall()
    {
        //如果正在下降
        if (isDroping)
        {
            return;
        }

        // Differences under 0.001 count as the same release point, so repeated drops from one spot
        // keep the earlier markers and pictures.
        Vector3 ff = lastDropPosition - phy_gao_006_BallCtrl.instance.transform.position;

        if (ff.magnitude > 0.001f)
        {
            lastDropPosition = phy_gao_006_BallCtrl.instance.transform.position;

            // Iterates from the last index so removal cannot shift later children. Destroy takes
            // effect only at the end of the frame, so these children still count in the loops
            // below during this call.
            for (int i = virtualBallTra.childCount - 1; i >= 0; i--)
            {
                Destroy(virtualBallTra.GetChild(i).gameObject);
            }

            for (int i = pictureTra.childCount - 1; i >= 0; i--)
            {
                Destroy(pictureTra.GetChild(i).gameObject);
            }
        }

        // Setting this first makes any further calls return at the guard above and locks the
        // sliders from the next Update on.
        isDroping = true;

        phy_gao_006_BallCtrl.instance.isFirstDroping = true;
        phy_gao_006_BallCtrl.instance.isSecondDroping = false;
        phy_gao_006_BallCtrl.instance.isAddSecondVelocity = false;
        phy_gao_006_BallCtrl.instance.isAddFirstVelocity = false;
        phy_gao_006_BallCtrl.instance.isVirtualHide = false;

        dropPosition = phy_gao_006_BallCtrl.instance.transform.position;

        // Markers stay visible but without colliders, so they do not obstruct the ball or
        // raycasts.
        for (int i = 0; i < virtualBallTra.childCount; i++)
        {
            virtualBallTra.GetChild(i).gameObject.SetActive(true);
            virtualBallTra.GetChild(i).GetComponent<SphereCollider>().enabled = false;
        }

        // A ball that is still moving, or already under gravity, gets the flags set above but no
        // new helper line or marker.
        if (phy_gao_006_BallCtrl.instance.ballRigid.velocity != Vector3.zero)
        {
            return;
        }

        if (phy_gao_006_BallCtrl.instance.ballRigid.useGravity)
        {
            return;
        }

        //改变小球的使用重力
        phy_gao_006_BallCtrl.instance.ballRigid.useGravity = true;

        phy_gao_006_BallCtrl.instance.isFirstDroping = true;
        // Resets the ball controller's fall timer so that timing starts from this release.
        phy_gao_006_BallCtrl.instance.dropTime = 0;

        //从小球现在的位子获取射线射到的物体
        if (Physics.Raycast(phy_gao_006_BallCtrl.instance.transform.position, Vector3.left, out helpLineLeftRayHit))
        {
            // Index 0 is the left end and index 1 the right end. When a ray hits nothing, the end
            // falls back to x = ±1.414 at the ball's height on z = 0.
            helpLine.GetComponent<LineRenderer>().SetPosition(0, helpLineLeftRayHit.point);
        }
        else
        {
            helpLine.GetComponent<LineRenderer>().SetPosition(0, new Vector3(-1.414f, phy_gao_006_BallCtrl.instance.transform.position.y, 0));
        }

        //从小球现在的位子获取射线射到的物体
        if (Physics.Raycast(phy_gao_006_BallCtrl.instance.transform.position, Vector3.right, out helpLineRightRayHit))
        {
            helpLine.GetComponent<LineRenderer>().SetPosition(1, helpLineRightRayHit.point);
        }
        else
        {
            helpLine.GetComponent<LineRenderer>().SetPosition(1, new Vector3(1.414f, phy_gao_006_BallCtrl.instance.transform.position.y, 0));
        }

        // One marker per accepted drop, parented under virtualBallTra so DropBall can clear them
        // once the ball is moved.
        GameObject marker = Instantiate(virtualYellowBall);
        marker.transform.SetParent(virtualBallTra);
        marker.transform.position = phy_gao_006_BallCtrl.instance.transform.position;
    }

    //显示辅助线
    public void ShowHelpLine()
    {
        // The label names the next action, and isShowHelpLine lets LateUpdate restore the line
        // after adjust mode.
        if (helpLine.gameObject.activeSelf == true)
        {
            helpLine.gameObject.SetActive(false);
            helpLineButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["显示辅助线"];
            vrHelpLineButtonText.text = Lab3D.languagesDic["显示辅助线"];

            isShowHelpLine = false;
        }
        else
        {
            helpLine.gameObject.SetActive(true);
            helpLineButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["隐藏辅助线"];
            vrHelpLineButtonText.text = Lab3D.languagesDic["隐藏辅助线"];

            isShowHelpLine = true;
        }
    }

    //重新开始按钮
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_006");
    }

    /// <summary>
    /// Runs before LateUpdate in the same frame, so LateUpdate sees isSelectLookMove as this method
    /// left it.
    /// </summary>
    private void Update()
    {
        //下落过程中锁定滑条
        if (isDroping)
        {
            frictionSlider.interactable = false;
            vrfrictionSlider.interactable = false;
        }
        else
        {
            frictionSlider.interactable = true;
            vrfrictionSlider.interactable = true;
        }

        // Mouse states 0 and 3 stop raycasts from hitting triggers. State 1 with the ball on layer
        // 8 turns them on, and any other combination leaves the global setting as it was.
        if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
        {
            Physics.queriesHitTriggers = false;
        }
        else if (Lab3D.mouseState == 1 && phy_gao_006_BallCtrl.instance.gameObject.layer == 8)
        {
            Physics.queriesHitTriggers = true;
        }

        //拖动小球时关闭虚拟小球的碰撞体
        if (phy_gao_006_BallCtrl.instance.gameObject.layer == 8 && Lab3D.mouseState == 1 && virtualBallTra.childCount != 0)
        {
            // While the ball is dragged, marker colliders are kept off so they cannot block the
            // drag.
            for (int a = 0; a < virtualBallTra.childCount; a++)
            {
                if (virtualBallTra.GetChild(a).GetComponent<SphereCollider>().enabled)
                {
                    virtualBallTra.GetChild(a).GetComponent<SphereCollider>().enabled = false;
                }
            }
        }

        if (!instance.isDroping)
        {
            // If any marker is inactive, every marker's collider is switched off; the inner loop
            // repeats once per inactive child.
            if (virtualBallTra.childCount != 0)
            {
                for (int b = 0; b < virtualBallTra.childCount; b++)
                {
                    if (virtualBallTra.GetChild(b).gameObject.activeSelf)
                    {
                        continue;
                    }

                    for (int c = 0; c < virtualBallTra.childCount; c++)
                    {
                        virtualBallTra.GetChild(c).GetComponent<SphereCollider>().enabled = false;
                    }
                }
            }

            //改变辅助线方向
            if (Physics.Raycast(phy_gao_006_BallCtrl.instance.transform.position, Vector3.right, out instance.helpLineRightRayHit))
            {
                // A right hit on "SVGImage_2(Clone)" leaves the right end where it was. A miss
                // replaces the stored hit with a default one whose transform is null.
                if (instance.helpLineRightRayHit.transform.name != "SVGImage_2(Clone)")
                {
                    instance.helpLine.GetComponent<LineRenderer>().SetPosition(1, instance.helpLineRightRayHit.point);
                }
            }
            else
            {
                instance.helpLine.GetComponent<LineRenderer>().SetPosition(1, new Vector3(1.414f, phy_gao_006_BallCtrl.instance.transform.position.y, 0));
            }

            if (Physics.Raycast(phy_gao_006_BallCtrl.instance.transform.position, Vector3.left, out instance.helpLineLeftRayHit))
            {
                // The left end is gated on the right-hand hit, not the left one. A right ray
                // ending on "SVGImage_2(Clone)" therefore freezes both ends, while a right miss
                // lets the left end update.
                if (instance.helpLineRightRayHit.transform == null || instance.helpLineRightRayHit.transform.name != "SVGImage_2(Clone)")
                {
                    instance.helpLine.GetComponent<LineRenderer>().SetPosition(0, instance.helpLineLeftRayHit.point);
                }
            }
            else
            {
                instance.helpLine.GetComponent<LineRenderer>().SetPosition(0, new Vector3(-1.414f, phy_gao_006_BallCtrl.instance.transform.position.y, 0));
            }
        }

        //步骤切换
        if (buZhouNum == 1 && isDroping)
        {
            // The else-if chain advances at most one step per frame. Step 1 goes to 2 as soon as a
            // drop starts; 2 to 3 needs move below y 0.318; 3 to 4 needs it below 0.07; all
            // require isDroping.
            BuZhouEr();
        }
        else if (buZhouNum == 2 && move.position.y < 0.318f && isDroping)
        {
            BuZhouSan();
        }
        else if (buZhouNum == 3 && move.position.y < 0.07f && isDroping)
        {
            BuZhouSi();
        }
        else if (buZhouNum == 4 && (dropPosition.y >= 0.245f || dropPosition.y <= 0.244f) && isDroping)
        {
            // The condition holds for every dropPosition.y except values strictly between 0.244
            // and 0.245. For example, 0.2445 does not advance to step five, while 0.3 does.
            BuZhouWu();
        }

        //旋转观察后复位
        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            // Moves a fixed fraction of the remaining gap each frame. With moveSpeed 5 and a 0.02
            // s frame, the factor is 0.1, so 10% of the distance and rotation is closed each time.
            zMoveTra.position = Vector3.Lerp(zMoveTra.position, Vector3.zero, moveSpeed * Time.deltaTime);
            zMoveTra.localRotation = Quaternion.Lerp(zMoveTra.localRotation, Quaternion.identity, moveSpeed * Time.deltaTime);

            Vector3 d = zMoveTra.position - Vector3.zero;
            // Only the position gap ends the easing, so rotation may still be slightly off when
            // isSelectLookMove clears.
            if (d.magnitude < 0.0001f)
            {
                isSelectLookMove = false;
            }
        }

        if (canScale)
        {
            // Example: a parent scale of (2,1,1) gives zMoveTra (2,1,1) and the track and titles
            // (0.5,1,1), cancelling the x stretch on them. An x scale of 0 yields an infinite x.
            zMoveTra.localScale = yanShiQi.transform.parent.localScale;
            guiDao.localScale = new Vector3(1 / yanShiQi.transform.parent.localScale.x, yanShiQi.transform.parent.localScale.y, yanShiQi.transform.parent.localScale.z);
            CanvasBiaoTi.localScale = new Vector3(1 / yanShiQi.transform.parent.localScale.x, yanShiQi.transform.parent.localScale.y, yanShiQi.transform.parent.localScale.z);
            zCanvasBiaoTi.localScale = CanvasBiaoTi.localScale;
            phy_gao_006_Move.instance.UpDateMesh();
        }
    }

    private void LateUpdate()
    {
        // While the camera change flag is set, the zMoveTra collider is on so it can be picked;
        // otherwise it is switched off in the else branch.
        if (CameraMain_S.IsChange)
        {
            // Enter adjust mode: only when dragging (state 1) on zMoveTra at layer 8 and not
            // mid-drop.
            if (Lab3D.mouseState == 1 && zMoveTra.gameObject.layer == 8 && isDroping == false)
            {
                // The ball, line, pictures and markers are hidden while the arrow gizmo stands at
                // the ball's position. yanShiQi is parked 10 units above its home.
                zMoveTra.GetChild(1).localPosition = yanShiQiResetPos;
                ballMove.gameObject.SetActive(true);
                ballMove.localPosition = phy_gao_006_BallCtrl.instance.transform.position;
                yanShiQi.transform.position = yanShiQiResetPos + Vector3.up * 10;

                phy_gao_006_BallCtrl.instance.gameObject.SetActive(false);
                helpLine.gameObject.SetActive(false);
                pictureTra.gameObject.SetActive(false);
                virtualBallTra.gameObject.SetActive(false);

                // Makes Update ease zMoveTra home; the restore branch below waits until that
                // easing clears the flag.
                isSelectLookMove = true;
            }
            else if (isSelectLookMove == false)
            {
                // Restore the normal view, but only after Update has finished easing. Helper line
                // and pictures come back only if their toggles were on, and zMoveTra leaves layer
                // 8 and snaps to the origin.
                zMoveTra.GetChild(1).localPosition = yanShiQiResetPos + Vector3.up * 10;
                ballMove.gameObject.SetActive(false);

                if (isShowHelpLine == true)
                {
                    helpLine.gameObject.SetActive(true);
                }

                if (isShowPicture == true)
                {
                    pictureTra.gameObject.SetActive(true);
                }

                virtualBallTra.gameObject.SetActive(true);
                // Dropping off layer 8 keeps the adjust branch above from firing again until
                // zMoveTra is put back on layer 8.
                zMoveTra.gameObject.layer = 0;
                zMoveTra.position = Vector3.zero;
                zMoveTra.rotation = Quaternion.identity;

                yanShiQi.transform.position = yanShiQiResetPos;
                phy_gao_006_BallCtrl.instance.gameObject.SetActive(true);
            }

            zMoveTra.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            zMoveTra.GetComponent<BoxCollider>().enabled = false;
        }
    }

    //步骤一
    public void BuZhouYi()
    {
        // Each step shows a two-part prompt through TiShiCtrl and records its number; Update's
        // chain calls steps two to five in order.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["请调节一下小球的下滑路径"], Lab3D.languagesDic["地方将会高亮显"]);
        buZhouNum = 1;
    }

    //步骤二
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["请调节摩擦系数为最小"], Lab3D.languagesDic["为高亮"]);
        buZhouNum = 2;
    }

    //步骤三
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["现在的请让小球的下滑状态"], Lab3D.languagesDic["为是否是匀速运动"]);
        buZhouNum = 3;
    }

    //步骤四
    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["释放小球观察"], Lab3D.languagesDic["小球的运动状态"]);
        buZhouNum = 4;
    }

    //步骤五
    public void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["请告诉大家"], Lab3D.languagesDic[""]);
        buZhouNum = 5;
    }

    //提示修改位置
    public static void TiShiXiuGaiWeiZhi()
    {
        // Static helper that shows a single translated notice through TiShiCtrl.TiShiMess.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请注意定时电路的电压表如图"], 4);
    }
    public void OnDestroy()
    {
        // Restores the global physics settings that Start and Update change, since they outlive
        // this scene.
        Physics.queriesHitTriggers = true;
        Time.fixedDeltaTime = 0.02f;
    }

    public void OnApplicationQuit()
    {
    }
}
