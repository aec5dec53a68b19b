/*
 * Drives one interactive scene: Start registers this component as the static instance, sets scene
 * text and camera points, shows the first step prompt and hooks both restart buttons to reloading
 * the scene. Each frame, Update handles the viewpoint object yanShiQi in two camera modes, then
 * animates either the rotation of rotationCiTie or the z position of ciTie. It also lets the
 * player drag the dir handle and moves the step prompts from 1 to 2 to 3. The button handlers only
 * flip the flags isMove, isMoveForward, isLvHuan and isNUp, which Update reads on the next frame.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class phy_gao_050 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so a script that reads it earlier may get no instance or an
    /// old one.
    /// </summary>
    public static phy_gao_050 instance;//单例初始化

    private Button againButton;
    private Button vragainButton;

    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;


    /// <summary>
    /// Moved along z by Update or by dragging dir; its first child is flipped 180 degrees about x
    /// by OnClickChangeBButton.
    /// </summary>
    public  Transform ciTie;
    /// <summary>
    /// Set by Update or by dragging in isLvHuan mode; rotationLvHuan eases toward it every frame,
    /// and it is hidden while the viewpoint moves.
    /// </summary>
    public Transform rotationCiTie;
    public Transform rotationLvHuan;
    /// <summary>
    /// Drag handle: at rest it sits 0.08 behind ciTie and faces it; while dragged on layer 8 its
    /// pose drives ciTie or rotationCiTie.
    /// </summary>
    public Transform dir;

    public TCControler dirTc;

    public Text moveButtonText;
    public Text vrmoveButtonText;
    public Text changeButtonText;//绿幻根号2l铁复位靠近按钮
    public Text vrchangeButtonText;

    /// <summary>
    /// Set to 0.12 in Start; ciTie sits at +ciTiePosX in isLvHuan mode and at -ciTiePosX otherwise.
    /// </summary>
    public float ciTiePosX;
    /// <summary>
    /// Set to 1 in Start, so at 60 fps each frame closes about 1/60 of the remaining rotation.
    /// </summary>
    public float lerpSpeed;//松开darg插值插值速度
    /// <summary>
    /// Units per second for MoveTowards; at 0.3 the 0.08 trip between z -0.08 and 0 takes about
    /// 0.27 s.
    /// </summary>
    public float moveSpeedZ;
    /// <summary>
    /// Only BuZhouYi, BuZhouEr and BuZhouSan set it; Update tests it so that each prompt fires once
    /// and in order.
    /// </summary>
    public int buZhouNum;//提示下一步

    public bool isNUp;//n磁极翻转
    /// <summary>
    /// Toggled by every move-button click; it picks which end of travel Update heads for.
    /// </summary>
    public bool isMoveForward;//能否移动
    /// <summary>
    /// True turns rotationCiTie; false slides ciTie along z; it also decides what dragging dir
    /// does.
    /// </summary>
    public bool isLvHuan;
    /// <summary>
    /// Set by the move button and cleared by Update once the motion ends; while it is true
    /// OnClickChangeBButton does nothing.
    /// </summary>
    public bool isMove;


    public Transform yanShiQi;


    /// <summary>
    /// While true, Update returns early and skips all ciTie motion, dragging and step checks.
    /// </summary>
    public bool isSelectLookMove;//视点是否可以移动

    public float moveSpeed;
    /// <summary>
    /// The pose yanShiQi eases toward or snaps to; Start sets it to the origin and identity.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;

    public Text changeBTx;
    public Text vrchangeBTx;

    //语言切换
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        // The move label uses the key for the not-yet-moved state and the change label uses the
        // key for isLvHuan true, which matches the state Start sets up before calling this.
        moveButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70128)]; vrmoveButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70128)]; vrrestartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)]; changeBTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(63526)]; restartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)]; vrchangeBTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(63526)];
        changeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70108)];
        vrchangeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70108)];
    }


    /// <summary>
    /// isLvHuan, ciTiePosX and isNUp are set before BuZhouYi and ChangeLanguage run; if either
    /// canvas name is not found, GameObject.Find returns null and the .transform access throws.
    /// </summary>
    void Start()
    {
        instance = this;
        isMove = false;


        Lab3D.currentSceneTitleName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70144);
        Lab3D.currentSceneNotesName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70164);
        Lab3D.titleNamePY = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70250);

        isLvHuan = true;
        ciTiePosX = 0.12f;
        isNUp = true;
        BuZhouYi();

        lerpSpeed = 1;
        ChangeLanguage();


        // Starting camera position and look-at point handed to Lab3D.labScene, in world units.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.6f, -0.96f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.45f, 0);
        canvas = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(498)).transform;
        againButton = canvas.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35754)).GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        isMoveForward = false;

        vrcanvas = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4228)).transform;
        vragainButton = vrcanvas.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35754)).GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);


        moveSpeedZ = 0.3f;

        Lab3D.currentSceneName = "phy_gao_050";
        targetPos = Vector3.zero;
        targetRot = Quaternion.identity;

    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void Update()
    {
        // In the IsChange mode the world canvas takes raycasts, and yanShiQi changes tag once,
        // calling Lab3D.UpdatePlayerAndPlayerControl; the else branch reverses this and snaps
        // yanShiQi to targetPos and targetRot.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            if (yanShiQi.tag == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36152))
            {
                yanShiQi.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // Lerping by moveSpeed*deltaTime covers only a fraction of the gap each frame and
            // never lands exactly, so the 0.001 distance check snaps the object and ends the move.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 dis = (yanShiQi.position - targetPos);
                if (dis.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    isSelectLookMove = false;
                    rotationCiTie.gameObject.SetActive(true);
                }
            }

            // Pressing on yanShiQi while it is on layer 8 starts a viewpoint move and hides
            // rotationCiTie until it arrives.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
                rotationCiTie.gameObject.SetActive(false);
            }
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            if (yanShiQi.tag == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150))
            {
                yanShiQi.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36152);
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                rotationCiTie.gameObject.SetActive(true);
            }
        }

        if (isSelectLookMove)
        {
            return;
        }

        if (isMove)
        {
            if (isLvHuan)
            {
                if (isMoveForward)
                {
                    // localEulerAngles.y runs from 0 to 360; going forward turns it down at 30
                    // degrees per second until it is at or below 60, so 90 to 60 takes 1 s; going
                    // back turns it up until it is at or above 90.
                    if (rotationCiTie.localEulerAngles.y > 60)
                    {
                        rotationCiTie.Rotate(Vector3.up, -30 * Time.deltaTime);
                    }
                    else if (Mathf.Abs(rotationLvHuan.localEulerAngles.y - rotationCiTie.localEulerAngles.y) < 2)
                    {
                        isMove = false;
                    }
                }
                else
                {
                    if (rotationCiTie.localEulerAngles.y < 90)
                    {
                        rotationCiTie.Rotate(Vector3.up, 30 * Time.deltaTime);
                    }
                    else if (Mathf.Abs(rotationLvHuan.localEulerAngles.y - rotationCiTie.localEulerAngles.y) < 2)
                    {
                        isMove = false;
                    }
                }
            }
            else
            {
                if (isMoveForward)
                {
                    // Going forward slides ciTie to z 0, going back slides it to z -0.08, and x is
                    // forced to -ciTiePosX; at 0.3 units per second one 60 fps frame moves 0.005.
                    if (ciTie.position.z < 0)
                    {
                        ciTie.position = Vector3.MoveTowards(ciTie.position, new Vector3(-ciTiePosX, ciTie.position.y, 0), moveSpeedZ * Time.deltaTime);
                    }
                    else if (Mathf.Abs(rotationLvHuan.localEulerAngles.y - rotationCiTie.localEulerAngles.y) < 2)
                    {
                        isMove = false;
                    }
                }
                else
                {
                    if (ciTie.position.z > -0.08f)
                    {
                        ciTie.position = Vector3.MoveTowards(ciTie.position, new Vector3(-ciTiePosX, ciTie.position.y, -0.08f), moveSpeedZ * Time.deltaTime);
                    }
                    else if (Mathf.Abs(rotationLvHuan.localEulerAngles.y - rotationCiTie.localEulerAngles.y) < 2)
                    {
                        isMove = false;
                    }
                }
            }
        }


        // Runs whether or not isMove is set, so rotationLvHuan also follows drags of
        // rotationCiTie.
        rotationLvHuan.rotation = Quaternion.Lerp(rotationLvHuan.rotation, rotationCiTie.rotation, lerpSpeed * Time.deltaTime);

        // Mouse state 1 with dir on layer 8 means dir is being dragged: in isLvHuan mode
        // rotationCiTie turns to face it; otherwise ciTie is placed 0.08 ahead of dir along
        // dir.forward.
        if (Lab3D.mouseState == 1)
        {
            if (dir.gameObject.layer == 8)
            {
                if (isLvHuan)
                {
                    rotationCiTie.LookAt(dir.position, Vector3.up);
                }
                else
                {
                    ciTie.position = dir.position + (dir.forward * 0.08f);
                }
            }
        }
        else
        {
            // On release dir leaves layer 8 and is parked 0.08 behind ciTie, facing it, so the
            // next drag starts from ciTie.
            dir.gameObject.layer = 0;
            dir.position = ciTie.position - (ciTie.forward * 0.08f);
            dir.LookAt(ciTie.position, Vector3.up);
        }

        // Both steps need isNUp and isMoveForward; step 2 waits for a positive ciTie x and step 3
        // for a negative one.
        if (buZhouNum == 1 && isNUp && isMoveForward && ciTie.position.x > 0)
        {
            BuZhouEr();
        }
        else if (buZhouNum == 2 && isNUp && isMoveForward && ciTie.position.x < 0)
        {
            BuZhouSan();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RestartScene()
    {
        // Reloading the scene recreates this component and runs Start again.
        SceneManager.LoadScene("phy_gao_050");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickMoveButton()
    {
        // The label is chosen before isMoveForward flips; setting isMove mid-motion makes Update
        // head the other way from where ciTie is now.
        if (!isMoveForward)
        {
            moveButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70270)];
            vrmoveButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70270)];
        }
        else
        {
            moveButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70128)];
            vrmoveButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70128)];
        }
        isMove = true;
        isMoveForward = !isMoveForward;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickChangeBButton()
    {
        // Adding 180 to the child's x Euler angle means two flips bring it back, for example 0 to
        // 180 to 360.
        if (isMove)
        {
            return;
        }
        isNUp = !isNUp;
        ciTie.GetChild(0).localEulerAngles = new Vector3(ciTie.GetChild(0).localEulerAngles.x + 180, ciTie.GetChild(0).localEulerAngles.y, ciTie.GetChild(0).localEulerAngles.z);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouYi()
    {
        // Shows the title and body for this step through TiShiCtrl, then records the step number
        // that Update checks.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36244)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36254)]);
        buZhouNum = 1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36268)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36278)]);
        buZhouNum = 2;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36292)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36302)]);
        buZhouNum = 3;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClickChangeButton()
    {
        // Changing mode resets dirTc's limits to x at plus or minus 0.12 and z from 0 to 0.07,
        // sets both rotators to y 90, puts ciTie back at z -0.08 and stops motion; isMoveForward
        // is cleared so the next move click goes forward.
        isLvHuan = !isLvHuan;
        if (isLvHuan)
        {
            dirTc.min = new Vector3(0.12f, dirTc.min.y, 0);
            dirTc.max = new Vector3(0.12f, dirTc.max.y, 0.07f);
            dirTc.Refresh();
            rotationCiTie.localEulerAngles = new Vector3(0, 90, 0);
            rotationLvHuan.localEulerAngles = new Vector3(0, 90, 0);
            ciTie.position = new Vector3(ciTiePosX, ciTie.position.y, -0.08f);
            isMove = false;
            changeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70108)]; vrchangeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70108)];
        }
        else
        {
            dirTc.min = new Vector3(-0.12f, dirTc.min.y, 0);
            dirTc.max = new Vector3(-0.12f, dirTc.max.y, 0.07f);
            dirTc.Refresh();
            rotationCiTie.localEulerAngles = new Vector3(0, 90, 0);
            rotationLvHuan.localEulerAngles = new Vector3(0, 90, 0);
            ciTie.position = new Vector3(-ciTiePosX, ciTie.position.y, -0.08f);
            isMove = false;
            changeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70286)]; vrchangeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70286)];
        }
        isMoveForward = false;
        moveButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70128)];
        vrmoveButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70128)];
    }

    public void OnApplicationQuit()
    {
    }
}
