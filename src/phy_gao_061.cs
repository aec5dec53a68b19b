/*
 * Runs a lab scene in which a tube is brought over a glass bottle, squeezed to release a drop, and
 * the drop forms a small oil cylinder that then evaporates while a time slider follows it. Start
 * wires a screen canvas and a VR canvas that mirror each other, resets the shared oil material and
 * shows the first step prompt. Update advances the scene through the flags diGuanEnter,
 * rotationComplete, isHuiFa and isHuiFaComplete in that order. The material's texture offset y is
 * the single measure of remaining oil: it runs from 1 (full) to -0.5 (gone) and drives the
 * cylinder width, the sliders and the recorded snapshots.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
public partial class phy_gao_061 : MonoBehaviour {
    /// <summary>
    /// Set in Start, so it refers to the component only after that scene's Start has run.
    /// </summary>
    public static phy_gao_061 instance;
    Button againButton;//重新开始按钮
    Button vragainButton;//重新开始按钮
    Transform canvas;//挂载画布的父物体
    Transform vrcanvas;//挂载画布的父物体
    Transform cameraMain;//取得主摄像机

    public GameObject jiqiping;//游戏物体
    public Transform jiQiPinTra;//显示记录的父物体
    public Transform diGuan;//底管
    public Transform shuiDi;//水滴
    public Transform yuan;//水体积圆柱
    public Transform boli;//玻璃瓶
    public Transform recordButton;//记录按钮
    public Transform vrrecordButton;//记录按钮
    public Slider huiFaSlider;//挥发速度
    public Slider vrhuiFaSlider;//挥发速度
    public Material xiuMaterial;//油的材料球
    /// <summary>
    /// Holds 1 after BuZhouYi and 2 after BuZhouEr; Update compares against 1 so the second prompt
    /// is shown once.
    /// </summary>
    public float buZhouNum;//判断步骤
    public bool diGuanEnter;////判断底管是否进入玻璃瓶
    public bool rotationComplete;//判断底管是否旋转完成
    public bool isHuiFa;//判断油是否正在挥发
    public bool isHuiFaComplete;//判断油是否挥发完成
    public bool isSelectLookMove;//判断是否能选中
    public float moveSpeed;//底管玻璃瓶移动速度
    public float rotationSpeed;//原油底管旋转速度
    public float diGuanScaleSpeed;//原油底管缩放速度
    public float shuiDiMoveSpeed;//水滴下滑速度
    public float boLiMoveSpeed;//玻璃瓶移动速度
    public float huiFaSpeed;//挥发速度
    public float traMoveSpeed;//止血带移动速度
    /// <summary>
    /// Rest position of jiqiping, captured at the end of Start and used by the return-to-rest lerp
    /// in Update.
    /// </summary>
    public Vector3 resetPos;

    public Text restart;//变换语言
    public Text vrrestart;//变换语言
    public Text jiLuDangQianShiKe;//变换语言
    public Text vrjiLuDangQianShiKe;//变换语言
    public Text shiJianZhou;//变换语言
    public Text vrshiJianZhou;//变换语言
    /// <summary>
    /// Both the screen and the VR labels are filled from the same keys, so the two canvases always
    /// show the same language.
    /// </summary>
    public void ChangeLanguage()
    {
        //数值和自动换行
        shiJianZhou.text = Lab3D.languagesDic["ShiJianZhou"];
        vrshiJianZhou.text = Lab3D.languagesDic["ShiJianZhou"];
        //按钮
        //语言一
        restart.text = Lab3D.languagesDic["Restart"]; ;
        jiLuDangQianShiKe.text = Lab3D.languagesDic["JiLuDangQianShiKe"];
        //语言二
        vrrestart.text = Lab3D.languagesDic["Restart"]; ;
        vrjiLuDangQianShiKe.text = Lab3D.languagesDic["JiLuDangQianShiKe"];
    }
    void Start()
    {

        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("vrminCanvas").transform;
        againButton = canvas.Find("FuWei").GetComponent<Button>();
        vragainButton = vrcanvas.Find("FuWei").GetComponent<Button>();
        #region 初始化场景
        // Sets the scene's initial camera position and look-at point in Lab3D.labScene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.47f, -1.15f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.3f, 0f);

        diGuanEnter = false;//初始化判断底管是否进入圆圈
        isHuiFa = false;//初始化判断原油是否开始挥发
        rotationComplete = false;//初始化信号判断底管旋转是否完成
        isHuiFaComplete = false;//初始化判断原油是否完全挥发
        Lab3D.currentSceneName = "phy_gao_061";
        Lab3D.currentSceneNotesName = "GaoYeZhenDuan";
        Lab3D.currentSceneTitleName = "GaoYeZhenDuan";
        Lab3D.titleNamePY = "Gao_Ye_Zhen_Duan";
        ChangeLanguage();
        #endregion

        #region 变量赋值
        huiFaSlider.onValueChanged.AddListener(HuiFaSliderChange);
        vrhuiFaSlider.onValueChanged.AddListener(VRHuiFaSliderChange);
        moveSpeed = 0.2f;
        shuiDiMoveSpeed = 0.3f;
        boLiMoveSpeed = 0.1f;
        huiFaSpeed = 0.5f;
        rotationSpeed = 2f;
        diGuanScaleSpeed = 5f;
        // Offset y of 1 means the bottle is full and alpha 0 hides the tint, which evaporation
        // raises later; since RestartScene reloads the scene, this runs again on every restart.
        xiuMaterial.mainTextureOffset = new Vector2(0f, 1f);
        xiuMaterial.color = new Color(xiuMaterial.color.r, xiuMaterial.color.g, xiuMaterial.color.b, 0);
        #endregion

        vrrecordButton.gameObject.SetActive(false);
        recordButton.gameObject.SetActive(false);
        huiFaSlider.gameObject.SetActive(false);
        vrhuiFaSlider.gameObject.SetActive(false);
        // resetPos is read after the step prompt, so it holds jiqiping's position as placed in the
        // scene.
        BuZhouYi();
        resetPos = jiqiping.transform.position;

        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);

    }

    /// <summary>
    /// Mirrors HuiFaSliderChange for the VR slider; each handler copies its value to the other
    /// slider, and the round stops once a slider is set to the value it already holds.
    /// </summary>
    void VRHuiFaSliderChange(float f)
    {
        if (isHuiFaComplete)
        {
            // Inverse of the mapping in Update: f = 0.4 gives offset 0.4 and cylinder width 0.01 *
            // 0.9 / 1.5 = 0.006. Scrubbing only changes the oil before evaporation has finished.
            xiuMaterial.mainTextureOffset = new Vector2(0f, 1f - f * 1.5f);
            yuan.localScale = new Vector3(0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f, yuan.localScale.y, 0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f);
        }
        huiFaSlider.value = f;
    }

    void HuiFaSliderChange(float f)
    {
        if (isHuiFaComplete)
        {
            xiuMaterial.mainTextureOffset = new Vector2(0f, 1f - f * 1.5f);
            yuan.localScale = new Vector3(0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f, yuan.localScale.y, 0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f);
        }
        vrhuiFaSlider.value = f;
    }

    void Update () {
        #region 切换视角时开启世界画布射线
        // The world-canvas raycaster is only enabled while CameraMain_S.IsChange is true.
        vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = CameraMain_S.IsChange;
        #endregion

        #region 卡口部分
        // While evaporation runs or the slider is visible, a tube still on layer 8 is moved to
        // layer 0 as soon as Lab3D.mouseState is 1, and ShowLine.IsResUse is set.
        if (isHuiFa || huiFaSlider.gameObject.activeSelf)
        {
            if (diGuan.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                diGuan.gameObject.layer = 0;
                ShowLine.IsResUse = true;
            }
        }
        #endregion

        #region 控制止血带显示
        // Before the tube enters, child 3 is held at its full height of 0.0015 while the tube is
        // above y = 0.29.
        if (diGuan.position.y > 0.29f && !diGuanEnter)
        {
            diGuan.GetChild(3).localScale = new Vector3(diGuan.GetChild(3).localScale.x, 0.0015f, diGuan.GetChild(3).localScale.z);
        }
        #endregion

        #region 底管进入后移动、缩放、水滴下滑
        // Locks the tube against further picking once it has entered, then runs the move, squeeze
        // and drop animation over several frames.
        if (diGuanEnter)
        {
            diGuan.gameObject.layer = 0;
            diGuan.GetComponent<BoxCollider>().enabled = false;
            ShowLine.IsResUse = true;

            #region 控制底管移动
            // Moves vertically to y = 0.36 first, then horizontally to the origin; MoveTowards
            // lands exactly on its target, so the exact comparisons end each stage.
            if (diGuan.position != new Vector3(0, 0.36f, 0))
            {
                if (diGuan.position.y == 0.36f)
                    diGuan.position = Vector3.MoveTowards(diGuan.position, new Vector3(0, 0.36f, 0), moveSpeed * Time.deltaTime);
                else
                    diGuan.position = Vector3.MoveTowards(diGuan.position, new Vector3(diGuan.position.x, 0.36f, 0), moveSpeed * Time.deltaTime);
            }
            else
            {
                rotationComplete = true;
            }
            #endregion

            if (rotationComplete)
            {
                // Squeeze phase: child 1's x scale lerps toward 1.2, and the drop grows as 0.5 *
                // (1.55 - x) / 0.35, so x = 1.2 gives 0.5. The phase ends once the drop reaches
                // 0.49, around x = 1.207.
                if (shuiDi.localScale.x < 0.49f)
                {
                    #region 控制底管缩放，挤出水滴
                    diGuan.GetChild(1).localScale = new Vector3(Mathf.Lerp(diGuan.GetChild(1).localScale.x, 1.2f, diGuanScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                    // Maps child 1's x scale onto child 3's height: x = 1.55 gives 0.0015, x =
                    // 1.21 gives 0.
                    diGuan.GetChild(3).localScale = new Vector3(diGuan.GetChild(3).localScale.x, (diGuan.GetChild(1).localScale.x - 1.21f) / (1.55f - 1.21f) * 0.0015f, diGuan.GetChild(3).localScale.z);
                    shuiDi.gameObject.SetActive(true);
                    shuiDi.position = new Vector3(0, 0.246f, 0);
                    shuiDi.localScale = Vector3.one * 0.5f * (1.55f - diGuan.GetChild(1).localScale.x) / (1.55f - 1.2f);
                    #endregion
                }
                else
                {
                    shuiDi.localScale = Vector3.one * 0.5f;
                    diGuan.GetChild(3).localScale = new Vector3(diGuan.GetChild(3).localScale.x, 0, diGuan.GetChild(3).localScale.z);

                    #region 底管恢复
                    // After the drop is released, child 1 lerps back to 1.55 and is snapped to
                    // exactly 1.55 once it passes 1.54.
                    if (diGuan.GetChild(1).localScale.x < 1.54f)
                    {
                        diGuan.GetChild(1).localScale = new Vector3(Mathf.Lerp(diGuan.GetChild(1).localScale.x, 1.55f, diGuanScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                    }
                    else
                    {
                        diGuan.GetChild(1).localScale = new Vector3(1.55f, 1.55f, 1.55f);
                    }
                    #endregion

                    #region 水滴下滑
                    // The drop falls from 0.246 at 0.3 units per second. Below 0.013 the cylinder
                    // widens linearly, reaching 0.01 at y = 0, which is the width evaporation
                    // starts from.
                    if (shuiDi.position.y > 0f)
                    {
                        shuiDi.position = new Vector3(0, shuiDi.position.y - Time.deltaTime * shuiDiMoveSpeed, 0);
                        if (shuiDi.position.y < 0.013f)
                        {
                            yuan.gameObject.SetActive(true);
                            yuan.localScale = new Vector3(0.01f * (0.013f - shuiDi.position.y) / 0.013f, yuan.localScale.y, 0.01f * (0.013f - shuiDi.position.y) / 0.013f);
                        }
                    }
                    else
                    {
                        // Landing resets the drop and the cylinder, parks the tube beside the
                        // bottle, clears the entry flags and hands over to evaporation.
                        shuiDi.position = new Vector3(0, 0, 0);
                        shuiDi.gameObject.SetActive(false);
                        yuan.localScale = new Vector3(0.01f, 0.001f, 0.01f);
                        diGuan.position = new Vector3(0.1685f, 0.14f, 0);
                        diGuan.localEulerAngles = new Vector3(-90, 90, -90);
                        diGuanEnter = false;
                        rotationComplete = false;
                        isHuiFa = true;
                    }
                    #endregion
                }
            }
        }
        #endregion

        #region 挥发部分
        if (isHuiFa && !isHuiFaComplete)
        {
            #region 控制用于减弱颜色的材料球
            // The tint alpha rises at 0.05 per second up to 28/255, about 2.2 seconds.
            if (xiuMaterial.color.a < 28f / 255f)
            {
                xiuMaterial.color = new Color(xiuMaterial.color.r, xiuMaterial.color.g, xiuMaterial.color.b, xiuMaterial.color.a + Time.deltaTime * 0.05f);
            }
            #endregion

            #region 玻璃瓶上移
            if (boli.localPosition != new Vector3(0, 0.145f, 0))
            {
                boli.localPosition = Vector3.MoveTowards(boli.localPosition, new Vector3(0, 0.145f, 0), moveSpeed * Time.deltaTime);
            }
            #endregion

            #region 开始挥发，圆柱缩小
            // The offset falls at 0.5 per second from 1 to -0.5, about 3 seconds. The cylinder
            // width 0.01 * (offset + 0.5) / 1.5 runs from 0.01 to 0.
            if (xiuMaterial.mainTextureOffset.y > -0.5f)
            {
                xiuMaterial.mainTextureOffset = new Vector2(0, xiuMaterial.mainTextureOffset.y - Time.deltaTime * huiFaSpeed);
            }
            else
            {
                isHuiFaComplete = true;
            }
            yuan.localScale = new Vector3(0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f, yuan.localScale.y, 0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f);
            #endregion

            #region 挥发时滑动条跟随且不可互动
            huiFaSlider.gameObject.SetActive(true);
            vrhuiFaSlider.gameObject.SetActive(true);
            huiFaSlider.interactable = false;
            // Child 2's first child is hidden on both sliders while evaporation runs and shown
            // again in the completion block below.
            huiFaSlider.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
            // Offset 1 maps to slider 0 and offset -0.5 to slider 1. Only the screen slider is set
            // here; its listener copies the value to the VR slider.
            huiFaSlider.value = (1f - xiuMaterial.mainTextureOffset.y) / 1.5f;
            vrhuiFaSlider.interactable = false;
            vrhuiFaSlider.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
            #endregion
        }
        #endregion

        #region 挥发完成，滑动条和记录按钮可互动
        // Runs every frame after evaporation, leaving both sliders draggable and both record
        // buttons visible.
        if (isHuiFaComplete)
        {
            huiFaSlider.interactable = true;
            huiFaSlider.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
            vrhuiFaSlider.interactable = true;
            vrhuiFaSlider.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
            recordButton.gameObject.SetActive(true);
            vrrecordButton.gameObject.SetActive(true);
        }
        // BuZhouEr sets buZhouNum to 2, so this fires only on the first completed frame.
        if (buZhouNum == 1f && isHuiFaComplete)
        {
            BuZhouEr();
        }
        #endregion

        #region 判断是否可以移动玻璃瓶
        if (CameraMain_S.IsChange)
        {
            // The tag check makes the switch run once per view change: it tags the bottle,
            // refreshes Lab3D's player control and enables its colliders. The else branch undoes
            // all three when the view switches back.
            if (jiqiping.tag == "Untagged")
            {
                jiqiping.tag = "biaoji1";
                Lab3D.UpdatePlayerAndPlayerControl();
                BoxCollider[] colliders = jiqiping.GetComponents<BoxCollider>();
                for (int i = 0; i < colliders.Length; i++)
                {
                    colliders[i].enabled = true;
                }
            }
            if (Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
            #region 归位 
            // Once the bottle has been grabbed (mouseState 1) and released, it eases back to
            // resetPos and identity rotation, stopping within 0.0001.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                jiqiping.transform.position = Vector3.Lerp(jiqiping.transform.position, resetPos, traMoveSpeed * Time.deltaTime);
                jiqiping.transform.localRotation = Quaternion.Lerp(jiqiping.transform.localRotation, Quaternion.identity, traMoveSpeed * Time.deltaTime);
                Vector3 pos = jiqiping.transform.position - resetPos;
                if (pos.magnitude < 0.0001f)
                {
                    isSelectLookMove = false;
                }
            }
            #endregion
        }
        else if (jiqiping.tag == "biaoji1")
        {
            jiqiping.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            BoxCollider[] colliders = jiqiping.GetComponents<BoxCollider>();
            for (int i = 0; i < colliders.Length; i++)
            {
                colliders[i].enabled = false;
            }
        }
        #endregion
    }

    #region 记录按钮
    public void OnClickRecordButton()
    {
        // The check runs before adding, so up to 19 snapshots can exist.
        if (jiQiPinTra.childCount <= 18)
        {
            GameObject target = Instantiate(jiqiping, new Vector3(0, 0.065f, 0.3f), Quaternion.identity);
            // Each snapshot gets its own copy of the material, so later slider moves leave
            // recorded oil levels unchanged.
            Material mat = Instantiate(xiuMaterial);
            target.AddComponent<phy_gao_061_ResetPos>();
            target.tag = "JiQiPing";
            target.transform.GetChild(1).GetComponent<MeshRenderer>().material = mat;
            target.transform.GetChild(3).gameObject.SetActive(true);
            // The slider spans 10 hours: a value of 0.25 gives 2.5, shown as 2 hours and 0.5 * 60
            // = 30 minutes.
            target.transform.GetChild(3).GetComponent<TextMesh>().text = string.Format("{0}小时{1}分钟", (int)(huiFaSlider.value * 10), (int)(((huiFaSlider.value * 10) - (int)(huiFaSlider.value * 10)) * 60));
            target.transform.parent = jiQiPinTra;

            //按挥发量排序
            for (int i = 0; i < jiQiPinTra.childCount; i++)
            {
                float a = jiQiPinTra.GetChild(i).GetChild(1).GetComponent<MeshRenderer>().material.mainTextureOffset.y;
                int b = i;
                for (int j = i; j < jiQiPinTra.childCount; j++)
                {
                    if (a < jiQiPinTra.GetChild(j).GetChild(1).GetComponent<MeshRenderer>().material.mainTextureOffset.y)
                    {
                        a = jiQiPinTra.GetChild(j).GetChild(1).GetComponent<MeshRenderer>().material.mainTextureOffset.y;
                        b = j;
                    }
                }
                jiQiPinTra.GetChild(b).SetSiblingIndex(i);
            }

            //排列位置
            for (int i = 0; i < jiQiPinTra.childCount; i++)
            {
                // Rows are centred at x = 0 with 0.15 spacing. With 3 snapshots: -0.15, 0, 0.15.
                // With 4: -0.225, -0.075, 0.075, 0.225.
                if (jiQiPinTra.childCount % 2 == 1)
                {
                    jiQiPinTra.GetChild(i).position = new Vector3(-0.15f * (jiQiPinTra.childCount / 2) + 0.15f * i, 0.065f, 0.3f);
                }
                else
                {
                    jiQiPinTra.GetChild(i).position = new Vector3(0.075f - 0.15f * (jiQiPinTra.childCount / 2f) + 0.15f * i, 0.065f, 0.3f);
                }
                // Each snapshot's return position is updated to its new slot, since sorting and
                // re-spacing move existing ones too.
                jiQiPinTra.GetChild(i).GetComponent<phy_gao_061_ResetPos>().resetPos = jiQiPinTra.GetChild(i).position;
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
    #endregion
    #region 再次开始
    void RestartScene()
    {
        // Reloading the scene rebuilds every object, so Start's initialisation restores all flags
        // and sliders.
        SceneManager.LoadScene("phy_gao_061");
    }
    #endregion

    #region 步骤提示
    #region 步骤一
    public void BuZhouYi()
    {
        // Shows the first prompt pair through TiShiCtrl and marks step 1, which Update watches for
        // evaporation completing.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Tishiyi"], Lab3D.languagesDic["Tishiyib"]);

        buZhouNum = 1;
    }

    #endregion
    #region 步骤二
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Tishier"], Lab3D.languagesDic["Tishieb"]);
        buZhouNum = 2;
    }
    #endregion
    #endregion

    public void OnApplicationQuit()
    {
    }
}
