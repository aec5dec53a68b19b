/*
 * Runs a pouring demonstration in which the go_Shui bottle is poured first, then the go_JiuJing
 * bottle, into go_BoLiGuan, after which Rotate_BuLiGuan may play the tube's animation. Update
 * polls every frame: CheckShui and CheckJiuJing start a pour when Lab3D.mouseState is 1 and the
 * bottle is on layer 8. Invoke timers later end each pour, set its isPut flag and advance the Step
 * prompt shown through TiShiCtrl. CheckCameraMove keeps camera_GuanKou at go_AoYeMian's height
 * while following, and creeps it toward camera_TargetPos once MoveCamera's delay has passed.
 * Update also toggles the VR canvas raycaster and moves yanShiQi between the Untagged and
 * Untagged0 tags according to CameraMain_S.IsChange.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class phy_gao_064 : MonoBehaviour
{
    #region 参数

    /// <summary>
    /// Assigned in Start, so it refers to the controller whose Start ran most recently.
    /// </summary>
    public static phy_gao_064 instance;

    private Button againButton;
    private Button vragainButton;

    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5
    }
    public Step step;

    //磨口玻璃瓶倒水的部分
    public Transform go_Shui;
    public Transform go_JiuJing;
    public Transform go_BoLiGuan;
    /// <summary>
    /// True from the frame a pour on go_Shui starts until the first later frame where the
    /// click-on-layer-8 condition no longer holds; Update uses it to hold yanShiQi at its start
    /// pose.
    /// </summary>
    private bool isMoving_Shui;
    private bool isMoving_JiuJing;

    public Transform go_Shui_Dao;
    public Transform go_JiuJing_Dao;

    //主摄像机控制
    public Transform camera_GuanKou;
    /// <summary>
    /// Only the y of this target decides when the camera stops moving, within 0.001.
    /// </summary>
    public Vector3 camera_TargetPos;
    private bool isMoving_Camera;
    private bool isFollowing_Camera;
    public Transform go_AoYeMian;

    public Transform rowImage_BoLiGuan;
    public Transform rowImage_BoLiGuanVR;

    /// <summary>
    /// Set by Shui_End; once true, CheckShui returns at once, and it unlocks CheckJiuJing and
    /// Rotate_BuLiGuan.
    /// </summary>
    private bool isPutShui;
    private bool isPutJiuJing;
    /// <summary>
    /// Reset only in Start, so after one rotation the tube cannot be rotated again until the scene
    /// reloads.
    /// </summary>
    private bool isRotate;

    private Animator go_Shui_Animator;
    private Animator go_JiuJing_Animator;

    public Transform yanShiQi;

    /// <summary>
    /// Set when yanShiQi on layer 8 is clicked in the changed camera mode; cleared once the lerp
    /// reaches targetPos.
    /// </summary>
    public bool isSelectLookMove;
    public float moveSpeed;
    /// <summary>
    /// Captured from yanShiQi in Start; this is the pose it is snapped or lerped back to.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;

    public Text daoBtnTx;
    public Text vrdaoBtnTx;
    public TextMesh shuiTx;
    public TextMesh jiuJingTx;
    #endregion

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["ggagain"];
        vrrestartText.text = Lab3D.languagesDic["ggagain"];
        daoBtnTx.text = Lab3D.languagesDic["ggtdx"];
        vrdaoBtnTx.text = Lab3D.languagesDic["ggtdx"];
    }

    // Use this for initialization
    void Start()
    {
        // Runs before any other setup, so the four Text fields must already be assigned in the
        // inspector.
        ChangeLanguage();

        // Captured before anything in this class moves yanShiQi, so it records the scene's
        // starting pose.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;

        canvas = GameObject.Find("WorldCanvasObj").transform;
        vrcanvas = GameObject.Find("WorldCanvasObj").transform;
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        againButton.onClick.AddListener(() => {
            RestartScene();
        });
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(() => {
            RestartScene();
        });

        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 1.16f, -1.44f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.7f, 0);

        Lab3D.currentSceneName = "phy_gao_064";
        Lab3D.currentSceneTitleName = "mllg_shuifang_01";
        Lab3D.currentSceneNotesName = "MoKouBoLiPingDaoShui08";
        Lab3D.titleNamePY = "phy_gao_064";

        isPutShui = false;
        isPutJiuJing = false;
        isRotate = false;

        // The tube images stay hidden until StartFollowing_Camera or Rotate_End shows them.
        rowImage_BoLiGuan.gameObject.SetActive(false);
        rowImage_BoLiGuanVR.gameObject.SetActive(false);

        // Uses TiShiCtrl.instance, so that object must be set up before this Start runs.
        StartStep1();

        // The Animators sit on the bottles' parents; they are fetched here, before the first
        // Update that reads them.
        go_Shui_Animator = go_Shui.parent.GetComponent<Animator>();
        go_JiuJing_Animator = go_JiuJing.parent.GetComponent<Animator>();
    }

    public void StartFollowing_Camera()
    {
        isFollowing_Camera = true;

        rowImage_BoLiGuan.gameObject.SetActive(true);
        rowImage_BoLiGuanVR.gameObject.SetActive(true);
    }


    public void StopFollowing_Camera()
    {
        isFollowing_Camera = false;
    }

    public void MoveCamera()
    {
        // After a 1 second delay, ChangeCamera sets isMoving_Camera, which CheckCameraMove then
        // acts on each frame.
        Invoke("ChangeCamera", 1f);
    }

    private void ChangeCamera()
    {
        isMoving_Camera = true;
    }

    private void CheckCameraMove()
    {
        if (isFollowing_Camera)
        {
            // Only y is replaced, so the camera keeps its x and z and tracks the surface height.
            Vector3 pos = camera_GuanKou.position;
            pos.y = go_AoYeMian.position.y;
            camera_GuanKou.position = pos;
        }
        if (isMoving_Camera)
        {
            // A fixed 0.0002 units per frame, not scaled by deltaTime; a 0.1 unit gap takes 500
            // frames.
            camera_GuanKou.position = Vector3.MoveTowards(camera_GuanKou.position, camera_TargetPos, 0.0002f);
            if (Mathf.Abs(camera_GuanKou.position.y - camera_TargetPos.y) < 0.001f)
            {
                isMoving_Camera = false;
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        // The world canvas raycaster works only in the changed camera mode.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        CheckShui();
        CheckJiuJing();

        CheckCameraMove();

        if (CameraMain_S.IsChange)
        {
            // While either bottle is pouring or the tube animator's State is 1, yanShiQi is pinned
            // at its start pose.
            if (isMoving_Shui || isMoving_JiuJing || go_BoLiGuan.GetComponent<Animator>().GetFloat("State") == 1)
            {
                // The tag check makes the swap and the UpdatePlayerAndPlayerControl call happen
                // once per transition rather than every frame.
                if (yanShiQi.tag == "Untagged")
                {
                    yanShiQi.tag = "Untagged0";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == "Untagged0")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // The return lerp waits until the mouse state leaves 1, so it does not fight an
            // ongoing click.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                // With moveSpeed 5 at 60 frames per second, each frame closes about 8% of the
                // remaining gap, so the distance never reaches zero on its own and the 0.001 snap
                // below ends the move.
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 dir = yanShiQi.position - targetPos;
                if (dir.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            if (yanShiQi.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    isSelectLookMove = true;
                }
            }
        }
        else
        {
            // Outside the changed mode, yanShiQi is returned to its start pose and tagged
            // Untagged0 on the first frame it is still Untagged.
            if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "Untagged0";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
    }

    private void CheckShui()
    {
        if (isPutShui)
        {
            return;
        }

        if (Lab3D.mouseState == 1 && go_Shui.gameObject.layer == 8)
        {
            if (!isMoving_Shui)
            {
                isMoving_Shui = true;
                go_Shui_Animator.SetFloat("State", 1);
                ShowLine.UseObj = null;
                // Two timers start together: the tube animator begins after 1 second and the pour
                // ends after 7.98 seconds.
                Invoke("Shui_End", 7.98f);
                Invoke("BoLiGuan_Shui_Start", 1f);
            }
        }
        else
        {
            // When the click condition lapses, the bottle goes to layer 0 with its collider off,
            // so it cannot be clicked again; the pending timers still fire.
            if (isMoving_Shui)
            {
                isMoving_Shui = false;
                go_Shui.gameObject.layer = 0;
                ShowLine.UseObj = null;
                go_Shui.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    private void Shui_End()
    {
        go_Shui_Animator.SetFloat("State", 0);
        isPutShui = true;
        StartStep2();
    }

    private void CheckJiuJing()
    {
        // The second bottle can pour only after the first pour has ended and only once.
        if (!isPutJiuJing && isPutShui)
        {
            if (Lab3D.mouseState == 1 && go_JiuJing.gameObject.layer == 8)
            {
                if (!isMoving_JiuJing)
                {
                    isMoving_JiuJing = true;
                    ShowLine.UseObj = null;
                    go_JiuJing_Animator.SetFloat("State", 1);
                    Invoke("JiuJing_End", 7.98f);
                    Invoke("BoLiGuan_JiuJing_Start", 1f);
                }
            }
            else
            {
                if (isMoving_JiuJing)
                {
                    isMoving_JiuJing = false;
                    go_JiuJing.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                    go_JiuJing.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
        else
        {
            // A click on the second bottle outside its allowed window sets ShowLine.IsResUse
            // instead of pouring.
            if (Lab3D.mouseState == 1 && go_JiuJing.gameObject.layer == 8)
            {
                ShowLine.IsResUse = true;
            }
        }
    }


    private void JiuJing_End()
    {
        go_JiuJing_Animator.SetFloat("State", 0);
        isPutJiuJing = true;
        StartStep3();
    }

    private void BoLiGuan_Shui_Start()
    {
        go_BoLiGuan.GetComponent<Animator>().SetFloat("State", 1);
    }

    private void BoLiGuan_JiuJing_Start()
    {
        go_BoLiGuan.GetComponent<Animator>().SetFloat("State", 1);
    }

    public void Rotate_BuLiGuan()
    {
        // The call is ignored unless both pours have ended.
        if (isPutShui && isPutJiuJing)
        {
            if (isRotate == false)
            {
                isRotate = true;
                // The tube images are hidden for the 5 seconds before Rotate_End shows them again.
                Invoke("Rotate_End", 5f);
                go_BoLiGuan.GetComponent<Animator>().SetFloat("State", 1);
                rowImage_BoLiGuan.gameObject.SetActive(false);
                rowImage_BoLiGuanVR.gameObject.SetActive(false);
            }
        }
    }

    private void Rotate_End()
    {
        rowImage_BoLiGuan.gameObject.SetActive(true);
        rowImage_BoLiGuanVR.gameObject.SetActive(true);
    }

    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["mg_switch_1"], Lab3D.languagesDic["mg_bl_sh1"]);
        step = Step.step1;
    }

    void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["mg_switch_2"], Lab3D.languagesDic["mg_bl_sh2"]);
        step = Step.step2;
    }

    void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["mg_switch_3"], Lab3D.languagesDic["mg_bl_sh3"]);
        step = Step.step3;
    }

    void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess("已经烧瓶打开塞子", "");
        step = Step.step4;
    }

    void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess("增大水的蒸发量", "");
        step = Step.step5;
    }

    /// <summary>
    /// Reloading the scene by name runs Start again, which resets every flag and the step prompt.
    /// </summary>
    void RestartScene()//重新加载Scene
    {
        SceneManager.LoadScene("phy_gao_064");
    }

    public void OnApplicationQuit()
    {
    }

}
