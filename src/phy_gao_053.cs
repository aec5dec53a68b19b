/*
 * Drives one lab scene. Start fills the interface labels from Lab3D.languagesDic, binds both
 * restart buttons to reload the scene, zeroes the sliders and records the demonstrator's starting
 * pose. The screen and VR sliders set a single rotation speed, and each frame that speed spins
 * ciTie and eases the lvHuan rigidbody toward it. Update also toggles the VR canvas raycaster with
 * CameraMain_S.IsChange, swaps the demonstrator's tag between "ling" and "lingDrag", and glides it
 * back to the recorded pose after a drag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Networking;

public partial class phy_gao_053 : MonoBehaviour
{

    /// <summary>
    /// Set only at the end of Start.
    /// </summary>
    public static phy_gao_053 instance;
    Button againButton, vragainButton;
    //测试按钮
    public Transform tuVRNoClickButtom, tuVRNoClickTop, biaoVRNoClickButtom, biaoVRNoClickTop;
    Transform canvas, vrcanvas, cameraMain;
    public Step step;
   
    public Slider speed, speedVR;
    /// <summary>
    /// While true, SetSpeed and SetSpeedVR do nothing, so slider values written from code never
    /// re-enter ChangeSpeed.
    /// </summary>
    bool isChangingUI;
    //鼠标最大旋转速度
    public float maxRotSpeed;
    //鼠标当前旋转速度
    public float curRotSpeed;
    /// <summary>
    /// Ratio of lvHuan's target angular speed to curRotSpeed. ChangeSpeed picks it from speed
    /// bands.
    /// </summary>
    public float k;
    //旋钮
    public Transform ciTie, lvHuan;
    Rigidbody rb;

    //演示器
    public Transform yanShiQi;
    //当前镜头是否处于滑动状态
    public bool isSelectLookMove;
    //移动过度时间，即从一个状态到另一个状态花费的时间
    public float moveSpeed;
    //当前视角状态
    public Vector3 targetPos;
    public Quaternion targetRot;
    public Text restartText,vrrestartText,suDuSdTx,vrsuDuSdTx,niTx,vrniTx,shunTx,vrshunTx;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        suDuSdTx.text = Lab3D.languagesDic["shade setting"];
        vrsuDuSdTx.text = Lab3D.languagesDic["shade setting"];
        niTx.text=Lab3D.languagesDic["reverse"]; 
        vrniTx.text=Lab3D.languagesDic["reverse"]; 
        shunTx.text=Lab3D.languagesDic["Positive"];   
         vrshunTx.text=Lab3D.languagesDic["Positive"];   
         restartText.text=Lab3D.languagesDic["zhongxinkaishi"];   
          vrrestartText.text=Lab3D.languagesDic["zhongxinkaishi"];   
       
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        ChangeLanguage();
        canvas = GameObject.Find("Canvas").transform;
        againButton = canvas.Find("ButtonRestart").GetComponent<Button>();
        vrcanvas = GameObject.Find("VRCanvas").transform;
        vragainButton = vrcanvas.Find("ButtonRestart").GetComponent<Button>();
        // The guard is raised around the resets so zeroing the sliders does not start ChangeSpeed.
        isChangingUI = true;
        speed.value = 0f;
        speedVR.value = 0f;
        isChangingUI = false;
     
        Lab3D.currentSceneTitleName = "光的干涉现象";
     
      
        Lab3D.currentSceneName = "phy_gao_053";
    
    
        Lab3D.currentSceneNotesName = "微波干涉现象是将两路频率相同的微波分别注入两根露出的短天线，用另一根天线探测两根天线间的空间磁场，将其交流成分输出至小灯泡和微安表，观察到小灯泡的闪烁和微安表指针的摆动，表明两根天线之间的空间有老强不同的磁场强度和相位分布。";
        StartStep1();


        rb = lvHuan.GetComponent<Rigidbody>();
    
        
        // The demonstrator's starting pose becomes the target that Update snaps or slides back to.
        targetRot = yanShiQi.rotation;
    
        Lab3D.titleNamePY = "光的干涉现象";
        targetPos = yanShiQi.position;




        //按键绑定事件
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        instance = this;
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f,0.5f,0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f,0.734f,-1.188f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        // Spins ciTie about its local z axis at curRotSpeed degrees per second.
        ciTie.localEulerAngles += new Vector3(0, 0, curRotSpeed * Time.deltaTime);
        // Converts y angular velocity to degrees and moves it 0.3% of the way toward curRotSpeed*k
        // each frame, then converts back to radians. With k 0.2 and curRotSpeed 100 the target is
        // 20 deg/s, and the first frame from rest gives 0.06 deg/s.
        rb.angularVelocity = new Vector3(0, Mathf.Lerp(rb.angularVelocity.y * Mathf.Rad2Deg, curRotSpeed * k, 0.003f) * Mathf.Deg2Rad, 0);

        if (!CameraMain_S.IsChange)
        {
            // The tag check makes the switch, the player update and the snap back to the pose run
            // once per change of mode, not every frame.
            if (yanShiQi.tag == "ling")
            {
                yanShiQi.tag = "lingDrag";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
            // Outside IsChange mode the sliding logic below is skipped.
            return;
        }
        if (yanShiQi.tag == "lingDrag")
        {
            yanShiQi.tag = "ling";
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        //选择器滑动
        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            yanShiQi.gameObject.layer = 0;
            // Lerping by moveSpeed*deltaTime covers a fixed share of the remaining gap each frame,
            // so the object only nears the target. The 0.001 check ends the glide by snapping it
            // there.
            yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
            yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
            if ((yanShiQi.position - targetPos).magnitude < 0.001f)
            {
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                isSelectLookMove = false;
            }
        }
        // Marks a slide while the demonstrator is on layer 8 and mouseState is 1. The slide itself
        // runs only once mouseState leaves 1.
        if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSpeed()
    {
        if (!isChangingUI)
        {
            ChangeSpeed(speed.value);
        }
    }

    //外部方法，改变旋钮转速
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSpeedVR()
    {
        if (!isChangingUI)
        {
            ChangeSpeed(speedVR.value);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ChangeSpeed(float value)
    {
        isChangingUI = true;
      
        // Both sliders are written under the guard so they stay in step whichever one moved.
        speed.value = value;
   
        speedVR.value = value;
        isChangingUI = false;
        // For example, a maxRotSpeed of 360 and a value of 0.5 give 180, which falls in the 0.4
        // band.
        curRotSpeed = maxRotSpeed * value;

        float sp = Mathf.Abs(curRotSpeed);
        // Above 360 no band matches and k keeps its previous value.
        if (sp <= 120)
        {
            k = 0.2f;
        }
        else if (sp > 120 && sp <= 240)
        {
            k = 0.4f;
        }
        else if (sp > 240 && sp <= 360)
        {
            k = 0.6f;
        }

    }

    //引导流程处理
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["点击左键成环转动旋钮"], Lab3D.languagesDic["请按步骤进行实验 如操作正确方框会显示完成"]);
        step = Step.step1;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess("学习实验原理", "请按步骤进行实验 如操作正确方框会显示完成");
        step = Step.step2;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess("学习数据处理", "请按步骤进行实验 如操作正确方框会显示完成");
        step = Step.step3;
    }
    //重置实验
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RestartScene()
    {
        // Reloading by name rebuilds the scene, so Start runs again and resets the sliders, labels
        // and step.
        SceneManager.LoadScene("phy_gao_053");
    }

    public enum Step
    {
        step1, step2, step3
    }

    //关闭应用
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {

    }

}
