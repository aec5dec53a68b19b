/*
 * Runs a scene with two magnets: a click moves one magnet to or from the middle, a diagram shows
 * how they are placed, and a button picks the cube's material from that placement. Each frame,
 * Update reads the shared Lab3D.mouseState and the magnets' layers to move a magnet. It then picks
 * the diagram child and checks the cube's material to raise the step counter from 1 to 3. The
 * flags isLeftIn, isRightIn and isChangeDir are the state that Update, the diagram and the button
 * handlers share. Start wires both restart buttons, sets the labels and enters step one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using LitJson;
using System.Runtime.CompilerServices;

public class phy_gao_038_New : MonoBehaviour
{
    //实例
    public static phy_gao_038_New instance;
    //重做按钮
    Button againButton;
    /// <summary>
    /// Each control has a twin under the second canvas, and both copies are wired or updated
    /// together so either one behaves the same.
    /// </summary>
    Button vragainButton;
    //画布
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;

    //示意图
    public Transform shiYiTu;
    //左右试图磁体
    public Transform leftCiTie;
    public Transform rightCiTie;

    //点击变换的Cube
    public MeshRenderer changeCubeMeshRenderer;
    //被推动Cube的每种材料
    public Material normal1,one1,twoYi1,twoTong1;//点击按钮需要

    //左右磁体是否移入立方体
    public bool isLeftIn;
    /// <summary>
    /// Together with isLeftIn, these flags choose both the diagram child in Update and the material
    /// in OnClickClickButton.
    /// </summary>
    public bool isRightIn;
    //是否交换磁极
    public bool isChangeDir;

    //示意图显示按钮Text
    public Text showButtonText;
    public Text vrshowButtonText;

    //步骤
    public int buZhouNum;//1.第一步 2.第二步 3.第三步

    public Text restartText;
    public Text vrrestartText;
    public Text shakeBtnTx;
    public Text vrshakeBtnTx;
    public Text changeBtnTx;
    public Text vrchangeBtnTx;
    public Text clickBtnTx;
    public Text vrclickBtnTx;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        // Each label is set on both canvases so the two copies stay in step.
        showButtonText.text = Lab3D.languagesDic[""];
        vrshowButtonText.text = Lab3D.languagesDic[""];
        shakeBtnTx.text = Lab3D.languagesDic[""];
        vrshakeBtnTx.text = Lab3D.languagesDic[""];
        restartText.text = Lab3D.languagesDic[""];
        vrrestartText.text = Lab3D.languagesDic[""];
        changeBtnTx.text = Lab3D.languagesDic[""];
        vrchangeBtnTx.text = Lab3D.languagesDic[""];
        clickBtnTx.text = Lab3D.languagesDic[""];
        vrclickBtnTx.text = Lab3D.languagesDic[""];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.43f, 0);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.68f, -1.15f);

        canvas = GameObject.Find("").transform;
        vrcanvas = GameObject.Find("").transform;

        againButton = canvas.Find("").GetComponent<Button>();
        vragainButton = vrcanvas.Find("").GetComponent<Button>();

        // The static instance is set only here, so code that reads phy_gao_038_New.instance before
        // Start has run gets null.
        instance = this;

        Lab3D.currentSceneName = "";
        Lab3D.currentSceneTitleName = "";

        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.currentSceneNotesName = "";
        Lab3D.titleNamePY = "";

        // Labels are filled before BuZhouYi sets buZhouNum to 1, and Update needs that value
        // before step two can fire.
        ChangeLanguage();

        BuZhouYi();
    }

    //开始
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    //重开
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RestartScene()
    {
        SceneManager.LoadScene("");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // A mouseState of 1 acts as a single click: the magnet on layer 8 is handled, then its
        // layer and mouseState go back to 0 so the same click doesn't toggle it again next frame.
        // Left is checked first, so if both magnets are on layer 8, only the left one moves this
        // frame.
        if (Lab3D.mouseState == 1)
        {
            if (leftCiTie.gameObject.layer == 8)
            {
                leftCiTie.gameObject.layer = 0;
                Lab3D.mouseState = 0;
                ShowLine.IsResUse = true;

                // Positions follow one rule: a magnet that is out sits at x ±0.6, a lone magnet
                // that is in sits at 0, and two magnets that are in sit at ±0.2. For example, with
                // both in, taking the left out sends it to -0.6 and moves the right from 0.2 back
                // to 0.
                if (isLeftIn)
                {
                    if (isRightIn)
                    {
                        rightCiTie.position = new Vector3(0, 0.01f, 0);
                    }
                    leftCiTie.position = new Vector3(-0.6f, 0.01f, 0);
                    isLeftIn = false;
                }
                else
                {
                    if (isRightIn)
                    {
                        leftCiTie.position = new Vector3(-0.2f, 0.01f, 0);
                        rightCiTie.position = new Vector3(0.2f, 0.01f, 0);
                    }
                    else
                    {
                        leftCiTie.position = new Vector3(0, 0.01f, 0);
                    }
                    isLeftIn = true;
                }
            }
            else if (rightCiTie.gameObject.layer == 8)
            {
                rightCiTie.gameObject.layer = 0;
                Lab3D.mouseState = 0;
                ShowLine.IsResUse = true;

                // Mirrors the left branch: taking the right out recentres a left magnet that is
                // in, and adding the right while the left is in spreads them to -0.2 and 0.2.
                if (isRightIn)
                {
                    if (isLeftIn)
                    {
                        leftCiTie.position = new Vector3(0, 0.01f, 0);
                    }
                    rightCiTie.position = new Vector3(0.6f, 0.01f, 0);
                    isRightIn = false;
                }
                else
                {
                    if (isLeftIn)
                    {
                        rightCiTie.position = new Vector3(0.2f, 0.01f, 0);
                        leftCiTie.position = new Vector3(-0.2f, 0.01f, 0);
                    }
                    else
                    {
                        rightCiTie.position = new Vector3(0, 0.01f, 0);
                    }
                    isRightIn = true;
                }
            }
        }
        else
        {
            // With no click pending, both layers are cleared each frame.
            leftCiTie.gameObject.layer = 0;
            rightCiTie.gameObject.layer = 0;
        }

        // A trigger entry by the named held object acts like pressing the click button, and it
        // repeats on every frame that IsTriggerEnter stays true.
        if (ShowLine.IsTriggerEnter)
        {
            if (ShowLine.ObjInHandforTrigger.name == "")
            {
                //按下鼠标
                OnClickClickButton();
            }
        }

        // The diagram is rebuilt every frame from the flags: 0 for left only, 1 for right only, 2
        // for both, 3 for both with poles swapped, and -1 for none.
        if (isLeftIn)
        {
            if (isRightIn)
            {
                if (isChangeDir)
                {
                    ChangeShiYiTu(3);
                }
                else
                {
                    ChangeShiYiTu(2);
                }
            }
            else
            {
                ChangeShiYiTu(0);
            }
        }
        else if (isRightIn)
        {
            ChangeShiYiTu(1);
        }
        else
        {
            ChangeShiYiTu(-1);
        }

        // Names are compared with StartsWith because assigning through renderer.material makes a
        // copy whose name gets a suffix. The buZhouNum checks let each step fire once and in
        // order: 1 to 2 on one1, then 2 to 3 on twoYi1.
        if (changeCubeMeshRenderer.material.name.StartsWith(one1.name) && buZhouNum == 1)
        {
            BuZhouEr();
        }
        else if (changeCubeMeshRenderer.material.name.StartsWith(twoYi1.name) && buZhouNum == 2)
        {
            BuZhouSan();
        }
    }

    //显示示意图
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeShiYiTu(int n)
    {
        // All children are hidden first so at most one stays visible; n must be below childCount
        // or GetChild throws.
        for (int i = 0; i < shiYiTu.childCount; i++)
        {
            shiYiTu.GetChild(i).gameObject.SetActive(false);
        }

        if (n >= 0)
        {
            shiYiTu.GetChild(n).gameObject.SetActive(true);
        }
    }

    //点击点击按钮
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickClickButton()
    {
        // Either magnet alone gives one1, both give twoYi1 (or twoTong1 when poles are swapped),
        // and neither gives normal1.
        if (isLeftIn)
        {
            if (isRightIn)
            {
                if (isChangeDir)
                {
                    changeCubeMeshRenderer.material = twoTong1;
                    return;
                }

                changeCubeMeshRenderer.material = twoYi1;
                return;
            }

            changeCubeMeshRenderer.material = one1;
            return;
        }

        if (isRightIn)
        {
            changeCubeMeshRenderer.material = one1;
            return;
        }

        changeCubeMeshRenderer.material = normal1;
    }

    //交换磁极按钮
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickChangeButton()
    {
        isChangeDir = !isChangeDir;
        // Only the left magnet turns 180° about Y. The flag change shows in the diagram on the
        // next frame, but in the cube only at the next click.
        leftCiTie.localEulerAngles = leftCiTie.localEulerAngles + new Vector3(0, 180, 0);
    }

    //示意图显示按钮
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickShowButton()
    {
        // The label is chosen from the visibility read after the toggle.
        shiYiTu.gameObject.SetActive(!shiYiTu.gameObject.activeSelf);

        if (shiYiTu.gameObject.activeSelf)
        {
            showButtonText.text = Lab3D.languagesDic[""];
            vrshowButtonText.text = Lab3D.languagesDic[""];
        }
        else
        {
            showButtonText.text = Lab3D.languagesDic[""];
            vrshowButtonText.text = Lab3D.languagesDic[""];
        }

        Lab3D.UpdatePlayerAndPlayerControl();
    }

    //晃一晃
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickShakeButton()
    {
        // Resets the cube to normal1 wherever the magnets are.
        changeCubeMeshRenderer.material = normal1;
    }

    //第一步
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[""], Lab3D.languagesDic[""]);
        // Steps only move forward here; buZhouNum returns to 1 only when RestartScene reloads the
        // scene and Start runs again.
        buZhouNum = 1;
    }

    //第二步
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[""], Lab3D.languagesDic[""]);
        buZhouNum = 2;
    }

    //第三步
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[""], Lab3D.languagesDic[""]);
        buZhouNum = 3;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {

    }
}
