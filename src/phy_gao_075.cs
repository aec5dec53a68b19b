/*
 * Runs a spring-and-ball scene. Each frame it switches the ball between being held by the mouse
 * and hanging on the spring joint. It also drives the animator's "速度" parameter from the vertical
 * gap between the move transform and the ball, so the animation tracks the ball. The CameraMain_S
 * flags decide whether the canvases use desktop or VR/world-space settings, and yanShiQi glides
 * back to the pose it had at Start. The record and clear buttons change the recorder state held in
 * phy_gao_075_DataSetting.instance, and startTime grows while that state is 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Video;
using UnityEngine.Events;
using DG.Tweening;

public class phy_gao_075 : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static phy_gao_075 instance;
    Button againButton;
    Button vragainButton; // vr-restratButton
    public Transform tuVRNoClickButtom;  
    public Transform tuVRNoClickTop; 


    Transform canvas;
    Transform vrcanvas; // vr-canvas
    Transform cameraMain;

    public Transform ball ;
    public Transform panelBody;
    public Animator anim;
    public Transform move;

    public Text recordButtonText;
    public SpringJoint spring;

    /// <summary>
    /// Seconds spent recording; it only grows while the recorder state is 1 and is reset to zero by
    /// ClearButtonOnClick.
    /// </summary>
    public float startTime;
    /// <summary>
    /// The inspector defaults for playSpeed, rongCha and holdSpeed are overwritten in Start with
    /// 100, 0.001 and 80.
    /// </summary>
    public float playSpeed = 0.08f;
    public float rongCha = 0.01f;
    public float holdSpeed = 0.08f;

    [HideInInspector]
    public bool canMove = true;

    public TCControler ballTC;

    public Transform yanShiQi;

    Transform canvasTB;

    public bool isSelectLookMove;

    public float moveSpeed = 0.08f;
    /// <summary>
    /// Home pose of yanShiQi, captured in Start; Update lerps or snaps yanShiQi back to it.
    /// </summary>
    private Vector3 targetPos;
    public Quaternion targetRot;

    private Rigidbody ballrigid;

    public RectTransform tuXiang;

    public Text restartText;
    public Text vrrestartText; // vr-对应的text
    public Text tuRecordTx;
    public Text tuDeleteTx;
    public Text tuTitle;
    void Awake()
    {
    }
    /// <summary>
    /// Looks up each label in Lab3D.languagesDic; both restart texts use the same key.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
        vrrestartText.text =  Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
        tuRecordTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69870)];
        tuDeleteTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42260)];
        tuTitle.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42248)];
    }
    void Start()
    {
        ChangeLanguage();
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;

        // GameObject.Find returns null when no object has that name, and reading .transform then
        // throws, so the scene must contain all three canvases.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("vr-canvas").transform;
        canvasTB = GameObject.Find("Canvas-TB").transform;
        againButton = canvas.Find("restartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("restartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.95f, -1.25f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.63f, 0f);

        Lab3D.currentSceneName = "phy_gao_075";
        Lab3D.currentSceneTitleName = "高帆1";
        Lab3D.currentSceneNotesName = "phy_gao_075_name";
        Lab3D.titleNamePY = "gaoⅠ";
        ballrigid = ball.GetComponent<Rigidbody>();
        playSpeed = 100f;
        holdSpeed = 80f;
        rongCha = 0.001f;
        // canMove starts false and is set to true only while the ball is held.
        canMove = false;
        BuZhouYi();
        // Starts the clip at normalized time 0.5, its midpoint, so a positive or negative "速度" can
        // move it either way.
        anim.Play("AnimState", 0, 0.5f);
    }
    IEnumerator ChangeViewPos()
    {       
        yield return new WaitForSeconds(0.1f);
        
    }


    void Update()
    {
        // Outside change mode the VR canvas stops taking rays. Inside it, both blockers are shown
        // and children 5 to 12 of tuVRNoClickTop's parent are hidden, so that parent needs at
        // least 13 children.
        if (!CameraMain_S.IsChange)
        {
            (vrcanvas.GetComponent<WorldCanvasRaycast>()).enabled = false;
        }
        else
        {
            (tuVRNoClickButtom).gameObject.SetActive(true);
            (tuVRNoClickTop).gameObject.SetActive(true);

            for (int i = 5; i < 13; i++)
            {
                (tuVRNoClickTop.parent.GetChild(i)).gameObject.SetActive(false);
            }

            (vrcanvas.GetComponent<WorldCanvasRaycast>()).enabled = true;
        }

        if (CameraMain_S.IsVR)
        {
            // In VR, Canvas-TB is placed in world space at a fixed position and scale, and exactly
            // one of its two raycasters is left enabled, chosen by IsChange.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if ((GameObject.Find("CameraWorldPoint") != null))
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CameraWorldPoint").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                (canvasTB.GetComponent<WorldCanvasRaycast>()).enabled = true;
            }
            else
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                (canvasTB.GetComponent<WorldCanvasRaycast>()).enabled = false;
            }
        }

        // Reset every frame to 0.02 s, which gives 50 physics steps per second.
        Time.fixedDeltaTime = 0.02F;//用于物理模拟的时间,如刚体控制更新等

        // Layer 8 plus mouseState 1 means the ball is held: the spring is detached, and velocity
        // and gravity are cleared so the ball stays where it is dragged. Otherwise the spring is
        // reattached and ballTC follows the ball.
        if (ball.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            canMove = true;
            spring.connectedBody = null;
            ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ballrigid.useGravity = false;
        }
        else
        {
            spring.connectedBody = ball.GetComponent<Rigidbody>();
            ballrigid.useGravity = true;
            ballTC.localPosition = ball.localPosition;
        }

        // On release the ball goes back to layer 0 with no constraints, so the layer-0 branch
        // below takes over.
        if (Lab3D.mouseState == 0)
        {
            ball.gameObject.layer = 0;
            ballrigid.constraints = RigidbodyConstraints.None;
        }

        if (phy_gao_075_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1)
        {
            startTime += Time.deltaTime;
        }

        // Speed grows with the gap and stops inside a 0.002 dead band. With playSpeed 100, move.y
        // 0.60 and ball.y 0.55 give 5, and the reverse gap gives -5.
        if (ball.gameObject.layer == 0)
        {
            if (Mathf.Abs(move.position.y - ball.position.y) < 0.002f)
                anim.SetFloat("速度", 0);
            else if (move.position.y > ball.position.y)
            {
                anim.SetFloat("速度", Mathf.Abs((move.position.y - ball.position.y) * playSpeed));
            }
            else if (move.position.y < ball.position.y)
            {
                anim.SetFloat("速度", -Mathf.Abs((move.position.y - ball.position.y) * playSpeed));
            }
        }
        else if (ball.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // While the ball is held, the dead band narrows to 0.001 and holdSpeed scales the gap:
            // with 80, a gap of 0.05 gives 4.
            if (Mathf.Abs(move.position.y - ball.position.y) < 0.001f)
            {
                anim.SetFloat("速度", 0);
            }
            else if (move.position.y > ball.position.y)
            {
                anim.SetFloat("速度", holdSpeed * (move.position.y - ball.position.y));
            }
            else if (move.position.y < ball.position.y)
            {
                anim.SetFloat("速度", -holdSpeed * (ball.position.y - move.position.y));
            }
        }
        // Runs every frame, but SetZZero only changes positions when its check finds a nonzero z.
        SetZZero();

        if (CameraMain_S.IsChange)
        {
            // The tag acts as a flag, so UpdatePlayerAndPlayerControl runs only on the switch into
            // change mode and not every frame.
            if (yanShiQi.tag == "all")
            {
                yanShiQi.tag = "BallTag";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                // The step is moveSpeed times deltaTime, about 0.0013 per frame at 60 fps with
                // 0.08. That gives a slow approach, ended by a snap once the gap drops under
                // 0.001.
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 space = yanShiQi.position - targetPos;
                if (space.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }
            // Grabbing yanShiQi arms the return, which then starts on the first frame the mouse is
            // no longer held.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else
        {
            // Leaving change mode restores the "all" tag, runs UpdatePlayerAndPlayerControl once,
            // and snaps yanShiQi straight to its home pose.
            if (yanShiQi.tag == "BallTag")
            {
                yanShiQi.tag = "all";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
    }

    public void OnClickRecordButton()
    {
        // The button label serves as the recording state: one label starts recording (state 1),
        // the other pauses it (state 2), and any other text does nothing.
        if (recordButtonText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69870)])
        {
            //开始录制  
            phy_gao_075_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
            recordButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70080)];
        }
        else if (recordButtonText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70080)])
        {
            //暂停录制  
            phy_gao_075_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
            recordButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69870)];
        }
    }

    /// <summary>
    /// Stops recording, resets the timer and label, and clears the stored curves before
    /// CreateCurves and the panel refresh, so the redrawn display is empty.
    /// </summary>
    public void ClearButtonOnClick()
    {
        phy_gao_075_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
        startTime = 0f;
        recordButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(69870)];
        //清除坐标记录
        phy_gao_075_DataSetting.instance.panelSetting.labObjCurve.curves.Clear();
        //清除曲线显示
        phy_gao_075_DataSetting.instance.CreateCurves();

        phy_gao_075_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        SetZZero();
    }

    public void SetZZero()
    {
        // Only the local z of the last child of panelBody's first child is checked. If it is
        // nonzero, z is zeroed for every direct child of panelBody and every child of its children
        // 0 and 1. panelBody needs at least two children, or GetChild throws.
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition.z != 0)
        {
            for (int i = 0; i < panelBody.childCount; i++)
            {
                panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
            }
            for (int j = 0; j < panelBody.GetChild(0).childCount; j++)
            {
                panelBody.GetChild(0).GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(j).transform.localPosition.x, panelBody.GetChild(0).GetChild(j).transform.localPosition.y, 0);
            }
            for (int k = 0; k < panelBody.GetChild(1).childCount; k++)
            {
                panelBody.GetChild(1).GetChild(k).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(k).transform.localPosition.x, panelBody.GetChild(1).GetChild(k).transform.localPosition.y, 0);
            }
        }
    }
    void RestartScene()
    {
        // Reloading by name runs Start again, which adds the listeners to the new scene's buttons.
        SceneManager.LoadScene("phy_gao_075");
    }
    public void BuZhouYi()
    {
        // Sends two localized strings to TiShiCtrl.instance.BuZhouMess; Start calls this once.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36244)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36254)]);
    }
    public void OnApplicationQuit()
    {
    }
}
