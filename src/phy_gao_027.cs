/*
 * Runs one interactive lab scene as a Unity MonoBehaviour. Start wires the restart buttons and the
 * two mirrored speed sliders, records resting local positions, sets charge limits and tuning
 * constants, and enters step one. Each frame Update clamps the three charge values and shows their
 * sign markers through SetZhengFu. It also spins and scrolls parts by the slider value, bounds
 * dragging of quDianQi through quDianQiTc, keeps three sliding parts spaced apart, animates the
 * spark and advances the step prompts. ClearQ sends the hand toward a selected object, and Update
 * zeroes that object's charge when the hand arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_027 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so a script that reads it earlier sees whatever was assigned last,
    /// possibly null.
    /// </summary>
    public static phy_gao_027 instance;
    Button againButton, vragainButton;
    Transform canvas, vrcanvas;
    Transform cameraMain;
    public Transform leftBing;
    public Transform leftBingDir;
    public Transform rightBing;
    public Transform rightBingDir;
    public Transform left;
    public Transform right;
    public Transform quDianQiZheng;
    public Transform quDianQiFu;
    public Transform faLaDiZheng;
    public Transform faLaDiFu;
    public Transform yanDianQiZheng;
    public Transform yanDianQiFu;
    public Transform yanDianQiLeftZheng;
    public Transform yanDianQiLeftFu;
    public Transform yanDianQiRightZheng;
    public Transform yanDianQiRightFu;
    public Transform faLaDiLeftZheng;
    public Transform faLaDiLeftFu;
    public Transform faLaDiRightZheng;
    public Transform faLaDiRightFu;

    public Transform rotateCenter;

    public Transform yuanPanForward;
    public Transform yuanPanBack;


    public Transform yanDianQiBall;

    public Transform faLaDiBall;
    public Transform faLaDiBallCollider;
    public Transform faLaDiSmallBall;
    public Transform faLaDiBoxLeft;
    public Transform faLaDiBoxRight;
    public Transform yanDianQiBoxLeft;
    public Transform yanDianQiBoxRight;

    //小车
    public Transform quDianQi;
    public Transform faLaDi;

    public Transform hand;
    /// <summary>
    /// handTarget is the world point the hand travels to in Update. The four local positions are
    /// captured once in Start and written back every frame, so those objects keep their place
    /// relative to their parents.
    /// </summary>
    Vector3 handTarget, leftLocalPos, rightLocalPos, yanDianQiBallLocalPos, faLaDiBallLocalPos;

    //气动机
    public Transform qiDianJi;

    public Transform yanDianQi;
    public Transform quDianQiDianHe;
    public Transform faLaDiDianHe;
    public Transform yanDianQiDianHe;
    public Transform qiDianJiLeftDianHe;
    public Transform qiDianjiRightDianHe;
    public Transform qiDianJiDianHe;

    //显示电表参量
    public Transform zuoChuDian;
    public Transform youChuDian;
    public Transform fangDian;
    //气动机声音
    public AudioSource qiDianSound;

    //刚体
    public Rigidbody quDianQiRigid;
    public Rigidbody faLaDiRigid;
    public Rigidbody yanDianQiuRigid;


    public Text showButtonText;
    public Text vrshowButtonText;
    public Slider speedSlider;
    public Slider vrspeedSlider;
    public Material piDaiForward;
    public Material piDaiBack;
    public TCControler quDianQiTc;
    public bool canMoveY;
    public bool canMoveX;
    public bool isMoveHand;
    public bool isShowDianHe;
    public bool isAddListener;
    /// <summary>
    /// Both speeds apply per frame per unit of slider value: at slider 1 the discs turn 5 degrees
    /// and the belt textures shift 0.05 each frame.
    /// </summary>
    public float rotateSpeed;
    public float paDaiSpeed;
    public float quDianQiQ;
    public float faLaDiQ;
    public float yanDianQiQ;
    public float faLaDiSmallQ;
    /// <summary>
    /// The maxima are the clamp limits in Update and the full-scale values for SetZhengFu's five
    /// markers and the box tilt angles.
    /// </summary>
    public float quDianQiQMax;
    public float faLaDiQMax;
    public float yanDianQiQMax;
    /// <summary>
    /// offsetX is the half-width of the narrow lane over faLaDiBall; moveMinY and moveMaxY bound
    /// the height band in which that lane applies.
    /// </summary>
    public float offsetX;
    public float moveMaxY;
    public float moveMinY;

    /// <summary>
    /// A spark is shown only when the two electrode points are closer than this distance.
    /// </summary>
    public float fangDianDis;
    /// <summary>
    /// 0 until Start calls BuZhouYi; then 1, 2 or 3, and Update advances it only from 1 to 2 and
    /// from 2 to 3.
    /// </summary>
    public int buZhouNum;
    public Text dianHeFenBu, vrdianHeFenBu, zhuanDongSuLv, vrzhuanDongSuLv, restart, vrrestart;
    //电表参量
    public TextMesh dianChaText, qiDianJiText, faLaDiText, yanDianQiA, yanDianQiB, quDianQiText;

    /// <summary>
    /// Start calls this before it assigns instance, so it reads only the inspector-assigned Text
    /// fields and the Lab3D.languagesDic keys.
    /// </summary>
    public void ChangeLanguage()
    {
        restart.text = Lab3D.languagesDic["再次演示"];
        dianHeFenBu.text = Lab3D.languagesDic["分布图"];
        vrrestart.text = Lab3D.languagesDic["再次演示"];
        zhuanDongSuLv.text = Lab3D.languagesDic["转动速率"];
        vrdianHeFenBu.text = Lab3D.languagesDic["分布图"];
        vrzhuanDongSuLv.text = Lab3D.languagesDic["转动速率"];
    }

    void Start()
    {
        ChangeLanguage();
        instance = this;
        // GameObject.Find returns null when no active object has that name, so both "Canvas" and
        // "VRPanel" must be present and active or the .transform access throws.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRPanel").transform;
        againButton = canvas.Find("aginButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("aginButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.8f, -1.16f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.53f, 0);

        Lab3D.currentSceneName = "phy_gao_027";
        Lab3D.currentSceneTitleName = "验证科里奥利效应";
        Lab3D.currentSceneNotesName = "";
        Lab3D.titleNamePY = "phy_gao_027";

        speedSlider.onValueChanged.AddListener(SpeedSliderChange);
        vrspeedSlider.onValueChanged.AddListener(VRSpeedSliderChange);

        // Captured before anything moves; Update restores these values every frame, so dragging
        // can change only rotation, not the resting offsets.
        leftLocalPos = left.localPosition;
        rightLocalPos = right.localPosition;
        yanDianQiBallLocalPos = yanDianQiBall.localPosition;
        faLaDiBallLocalPos = faLaDiBall.localPosition;

        quDianQiQ = 0;
        faLaDiQ = 0;
        faLaDiSmallQ = 0;
        yanDianQiQ = 0;

        // With these limits, quDianQi shows one marker per 2 units of charge, yanDianQi one per 8
        // and faLaDi one per 18.
        quDianQiQMax = 10;
        yanDianQiQMax = 40;
        faLaDiQMax = 90;

        rotateSpeed = 5f;
        paDaiSpeed = 0.05f;
        offsetX = 0.004f;
        moveMaxY = 0.44f;
        moveMinY = 0.35f;
        fangDianDis = 0.05f;

        canMoveY = true;
        canMoveX = true;

        isMoveHand = false;
        isShowDianHe = true;
        isAddListener = false;

        hand.gameObject.SetActive(false);

        buZhouNum = 0;
        // BuZhouYi sets step 1 and shows the first prompt. From then on Update waits for faLaDiQ
        // to reach its full magnitude.
        BuZhouYi();

    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }


    void Update()
    {
        // The VR panel's WorldCanvasRaycast is enabled only while CameraMain_S.IsChange is true,
        // and it is rechecked every frame.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // While mouseState is 1, each arm turns toward its direction handle, but only while that
        // handle is on layer 8. While mouseState is 0, the handles snap back to the
        // leftBing/rightBing pose, so the next drag starts from there.
        if (Lab3D.mouseState == 1)
        {
            if (leftBingDir.gameObject.layer == 8)
            {
                left.LookAt(leftBingDir, Vector3.back);
            }
            if (rightBingDir.gameObject.layer == 8)
            {
                right.LookAt(rightBingDir, Vector3.forward);
            }
        }
        else if (Lab3D.mouseState == 0)
        {
            leftBingDir.position = leftBing.position;
            leftBingDir.rotation = leftBing.rotation;
            rightBingDir.position = rightBing.position;
            rightBingDir.rotation = rightBing.rotation;
        }

        // Charges are clamped to their maxima in either sign before display so the marker counts
        // and box angles never go past full.
        if (quDianQiQ > quDianQiQMax)
        {
            quDianQiQ = quDianQiQMax;
        }
        else if (quDianQiQ < -quDianQiQMax)
        {
            quDianQiQ = -quDianQiQMax;
        }
        if (faLaDiQ > faLaDiQMax)
        {
            faLaDiQ = faLaDiQMax;
        }
        else if (faLaDiQ < -faLaDiQMax)
        {
            faLaDiQ = -faLaDiQMax;
        }
        if (yanDianQiQ > yanDianQiQMax)
        {
            yanDianQiQ = yanDianQiQMax;
        }
        else if (yanDianQiQ < -yanDianQiQMax)
        {
            yanDianQiQ = -yanDianQiQMax;
        }

        // Exactly one of the positive or negative marker groups is shown, with the count taken
        // from the charge's magnitude. A charge of exactly zero hides both groups.
        if (quDianQiQ > 0)
        {
            quDianQiZheng.gameObject.SetActive(true);
            quDianQiFu.gameObject.SetActive(false);
            SetZhengFu(quDianQiZheng, quDianQiQ, quDianQiQMax);
        }
        else if (quDianQiQ < 0)
        {
            quDianQiFu.gameObject.SetActive(true);
            quDianQiZheng.gameObject.SetActive(false);
            SetZhengFu(quDianQiFu, -quDianQiQ, quDianQiQMax);
        }
        else if (quDianQiQ == 0)
        {
            quDianQiZheng.gameObject.SetActive(false);
            quDianQiFu.gameObject.SetActive(false);
        }

        if (faLaDiQ > 0)
        {
            faLaDiZheng.gameObject.SetActive(true);
            faLaDiLeftZheng.gameObject.SetActive(true);
            faLaDiRightZheng.gameObject.SetActive(true);

            faLaDiFu.gameObject.SetActive(false);
            faLaDiLeftFu.gameObject.SetActive(false);
            faLaDiRightFu.gameObject.SetActive(false);

            SetZhengFu(faLaDiZheng, faLaDiQ, faLaDiQMax);
            SetZhengFu(faLaDiLeftZheng, faLaDiQ, faLaDiQMax);
            SetZhengFu(faLaDiRightZheng, faLaDiQ, faLaDiQMax);
        }
        else if (faLaDiQ < 0)
        {
            faLaDiFu.gameObject.SetActive(true);
            faLaDiLeftFu.gameObject.SetActive(true);
            faLaDiRightFu.gameObject.SetActive(true);

            faLaDiZheng.gameObject.SetActive(false);
            faLaDiLeftZheng.gameObject.SetActive(false);
            faLaDiRightZheng.gameObject.SetActive(false);

            SetZhengFu(faLaDiFu, -faLaDiQ, faLaDiQMax);
            SetZhengFu(faLaDiLeftFu, -faLaDiQ, faLaDiQMax);
            SetZhengFu(faLaDiRightFu, -faLaDiQ, faLaDiQMax);
        }
        else if (faLaDiQ == 0)
        {
            faLaDiZheng.gameObject.SetActive(false);
            faLaDiLeftZheng.gameObject.SetActive(false);
            faLaDiRightZheng.gameObject.SetActive(false);

            faLaDiFu.gameObject.SetActive(false);
            faLaDiLeftFu.gameObject.SetActive(false);
            faLaDiRightFu.gameObject.SetActive(false);
        }

        if (yanDianQiQ > 0)
        {
            yanDianQiZheng.gameObject.SetActive(true);
            yanDianQiLeftZheng.gameObject.SetActive(true);
            yanDianQiRightZheng.gameObject.SetActive(true);

            yanDianQiFu.gameObject.SetActive(false);
            yanDianQiLeftFu.gameObject.SetActive(false);
            yanDianQiRightFu.gameObject.SetActive(false);

            SetZhengFu(yanDianQiZheng, yanDianQiQ, yanDianQiQMax);
            SetZhengFu(yanDianQiLeftZheng, yanDianQiQ, yanDianQiQMax);
            SetZhengFu(yanDianQiRightZheng, yanDianQiQ, yanDianQiQMax);
        }
        else if (yanDianQiQ < 0)
        {
            yanDianQiFu.gameObject.SetActive(true);
            yanDianQiLeftFu.gameObject.SetActive(true);
            yanDianQiRightFu.gameObject.SetActive(true);

            yanDianQiZheng.gameObject.SetActive(false);
            yanDianQiLeftZheng.gameObject.SetActive(false);
            yanDianQiRightZheng.gameObject.SetActive(false);

            SetZhengFu(yanDianQiFu, -yanDianQiQ, yanDianQiQMax);
            SetZhengFu(yanDianQiLeftFu, -yanDianQiQ, yanDianQiQMax);
            SetZhengFu(yanDianQiRightFu, -yanDianQiQ, yanDianQiQMax);
        }

        else if (yanDianQiQ == 0)
        {
            yanDianQiZheng.gameObject.SetActive(false);
            yanDianQiLeftZheng.gameObject.SetActive(false);
            yanDianQiRightZheng.gameObject.SetActive(false);

            yanDianQiFu.gameObject.SetActive(false);
            yanDianQiLeftFu.gameObject.SetActive(false);
            yanDianQiRightFu.gameObject.SetActive(false);
        }

        // Positions are reset every frame after the LookAt above, so only the rotation from
        // dragging persists.
        left.localPosition = leftLocalPos;
        right.localPosition = rightLocalPos;

        // rotateCenter and yuanPanBack gain rotateSpeed times the slider value each frame, while
        // yuanPanForward loses it, so the two discs turn opposite ways. For example, slider 0.5
        // gives ±2.5 degrees per frame.
        rotateCenter.localEulerAngles = new Vector3(rotateCenter.localEulerAngles.x, rotateCenter.localEulerAngles.y + rotateSpeed * speedSlider.value, rotateCenter.localEulerAngles.z);

        //转盘1顺时针转 转盘2逆时针转
        yuanPanForward.localEulerAngles = new Vector3(yuanPanForward.localEulerAngles.x, yuanPanForward.localEulerAngles.y - rotateSpeed * speedSlider.value, yuanPanForward.localEulerAngles.z);
        yuanPanBack.localEulerAngles = new Vector3(yuanPanBack.localEulerAngles.x, yuanPanBack.localEulerAngles.y + rotateSpeed * speedSlider.value, yuanPanBack.localEulerAngles.z);

        //平板1前进 平板2后退
        piDaiForward.mainTextureOffset = new Vector2(piDaiForward.mainTextureOffset.x - paDaiSpeed * speedSlider.value, piDaiForward.mainTextureOffset.y);
        piDaiBack.mainTextureOffset = new Vector2(piDaiBack.mainTextureOffset.x + paDaiSpeed * speedSlider.value, piDaiBack.mainTextureOffset.y);

        // Tilt grows from -90 by |Q|/2 for faLaDi and by |Q|/1.5 for yanDianQi. At faLaDiQ 90 that
        // gives -45 degrees, and at yanDianQiQ 40 it gives about -63.3; the clamping above keeps
        // both within those limits.
        faLaDiBoxLeft.localEulerAngles = new Vector3(-90 + (Mathf.Abs(faLaDiQ / 2)), 90, -90);
        faLaDiBoxRight.localEulerAngles = new Vector3(-90 + (Mathf.Abs(faLaDiQ / 2)), -90, 90);

        yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + (Mathf.Abs(yanDianQiQ / 1.5f)), 90, -90);
        yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + (Mathf.Abs(yanDianQiQ / 1.5f)), -90, 90);

        // The first branch covers quDianQi within ±0.024 of faLaDiBall in x and between 0.34 and
        // 0.44 in y. There x is narrowed to ±0.004, the lower y bound is raised to moveMinY, and
        // the ball's collider is turned off so quDianQi can come down onto it. In the other
        // branches the collider is on and x stops 0.059 short of the ball on the near side, or
        // ranges from -1 to 1 at or above moveMaxY.
        if (quDianQi.position.x >= faLaDiBall.position.x - offsetX - 0.02f
            && quDianQi.position.x <= faLaDiBall.position.x + offsetX + 0.02f
            && quDianQi.position.y < moveMaxY
            && quDianQi.position.y > moveMinY - 0.01f)
        {
            quDianQiTc.min = new Vector3(faLaDiBall.position.x - offsetX, moveMinY, quDianQiTc.min.z);
            quDianQiTc.max = new Vector3(faLaDiBall.position.x + offsetX, quDianQiTc.max.y, quDianQiTc.max.z);
            quDianQiTc.Refresh();
            faLaDiBall.GetComponent<SphereCollider>().enabled = false;
        }
        else if (quDianQi.position.x < faLaDiBall.position.x - offsetX - 0.02f && quDianQi.position.y < moveMaxY)
        {
            quDianQiTc.min = new Vector3(-1f, 0.06f, quDianQiTc.min.z);
            quDianQiTc.max = new Vector3(faLaDiBall.position.x - offsetX - 0.055f, quDianQiTc.max.y, quDianQiTc.max.z);
            quDianQiTc.Refresh();
            faLaDiBall.GetComponent<SphereCollider>().enabled = true;
        }
        else if (quDianQi.position.x > faLaDiBall.position.x + offsetX + 0.02f && quDianQi.position.y < moveMaxY)
        {
            quDianQiTc.min = new Vector3(faLaDiBall.position.x + offsetX + 0.055f, 0.06f, quDianQiTc.min.z);
            quDianQiTc.max = new Vector3(1f, quDianQiTc.max.y, quDianQiTc.max.z);
            quDianQiTc.Refresh();
            faLaDiBall.GetComponent<SphereCollider>().enabled = true;
        }
        else
        {
            quDianQiTc.min = new Vector3(-1f, 0.06f, quDianQiTc.min.z);
            quDianQiTc.max = new Vector3(1f, quDianQiTc.max.y, quDianQiTc.max.z);
            quDianQiTc.Refresh();
            faLaDiBall.GetComponent<SphereCollider>().enabled = true;
        }

        // The hand moves 0.3 units per second; from ClearQ's start offset of about 0.071 it
        // arrives in roughly 0.24 s. Arrival uses Vector3 ==, which is approximate equality.
        if (isMoveHand)
        {
            hand.gameObject.SetActive(true);
            hand.position = Vector3.MoveTowards(hand.position, handTarget, 0.3f * Time.deltaTime);
            if (hand.position == handTarget)
            {
                // handTarget was copied when ClearQ ran, so these comparisons match only if the
                // object has not moved since. If none match, the hand hides without clearing any
                // charge.
                if (handTarget == faLaDiBall.position)
                {
                    faLaDiQ = 0;
                }
                else if (handTarget == yanDianQiBall.position)
                {
                    yanDianQiQ = 0;
                }
                else if (handTarget == quDianQi.position)
                {
                    quDianQiQ = 0;
                }
                hand.gameObject.SetActive(false);
                isMoveHand = false;
            }
        }

        // Step 1 advances only when |faLaDiQ| equals faLaDiQMax exactly; the clamp above turns any
        // overshoot into exactly 90, so the equality can hold. Step 2 advances when quDianQiQ is
        // positive and yanDianQiQ exceeds 15.
        if (buZhouNum == 1)
        {
            if (Mathf.Abs(faLaDiQ) == faLaDiQMax)
            {
                BuZhouEr();
            }
        }
        else if (buZhouNum == 2 && quDianQiQ > 0 && yanDianQiQ > 15f)
        {
            BuZhouSan();
        }

        // yanDianQi and faLaDi are forced to y 0.04 and z 0 every frame, so they can slide only
        // along x.
        yanDianQi.position = new Vector3(yanDianQi.position.x, 0.04f, 0f);
        faLaDi.position = new Vector3(faLaDi.position.x, 0.04f, 0f);

        // Spacing rule: qiDianJi stays at least 0.215 to the right of faLaDi, and faLaDi at least
        // 0.19 to the right of yanDianQi. The dragged part pushes its neighbours instead of being
        // blocked.
        if (faLaDi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (qiDianJi.position.x - faLaDi.position.x < 0.215f)
            {
                qiDianJi.position = new Vector3(faLaDi.position.x + 0.215f, qiDianJi.position.y, qiDianJi.position.z);
            }
            if (faLaDi.position.x - yanDianQi.position.x < 0.19f)
            {
                yanDianQi.position = faLaDi.position - Vector3.right * 0.19f;
            }
        }

        if (qiDianJi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (qiDianJi.position.x - faLaDi.position.x < 0.215f)
            {
                faLaDi.position = new Vector3(qiDianJi.position.x - 0.215f, faLaDi.position.y, faLaDi.position.z);
            }
            if (faLaDi.position.x - yanDianQi.position.x < 0.19f)
            {
                yanDianQi.position = faLaDi.position - Vector3.right * 0.19f;
            }
        }

        // Here the qiDianJi check uses faLaDi's position before the push below, so a pushed faLaDi
        // moves qiDianJi only on the next frame. Example: yanDianQi at 0.0 and faLaDi at 0.15
        // sends faLaDi to 0.19.
        if (yanDianQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (qiDianJi.position.x - faLaDi.position.x < 0.215f)
            {
                qiDianJi.position = new Vector3(faLaDi.position.x + 0.215f, qiDianJi.position.y, qiDianJi.position.z);
            }
            if (faLaDi.position.x - yanDianQi.position.x < 0.19f)
            {
                faLaDi.position = yanDianQi.position + Vector3.right * 0.19f;
            }
        }

        // The first child of each side's charge display is visible only while the slider is above
        // zero.
        if (speedSlider.value > 0)
        {
            qiDianJiLeftDianHe.GetChild(0).gameObject.SetActive(true);
            qiDianjiRightDianHe.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            qiDianJiLeftDianHe.GetChild(0).gameObject.SetActive(false);
            qiDianjiRightDianHe.GetChild(0).gameObject.SetActive(false);
        }

        // The spark sits at youChuDian and faces zuoChuDian. It shows only when the points are
        // closer than fangDianDis and the slider is above zero, and the sound is enabled with it.
        Vector3 chuDianDir = zuoChuDian.position - youChuDian.position;
        if (chuDianDir.magnitude < fangDianDis && speedSlider.value > 0)
        {
            fangDian.position = youChuDian.position;
            fangDian.LookAt(zuoChuDian);

            // A 0.5 s cycle shows one of four children for 0.125 s each. For example, Time.time
            // 3.3 gives 3.3 % 0.5 = 0.3, which shows child 2. Since Time.time is never negative,
            // the last branch catches every remaining remainder.
            if (Time.time % 0.5f < 0.125f)
            {
                fangDian.GetChild(1).gameObject.SetActive(false);
                fangDian.GetChild(2).gameObject.SetActive(false);
                fangDian.GetChild(3).gameObject.SetActive(false);
                fangDian.GetChild(0).gameObject.SetActive(true);
            }
            else if (Time.time % 0.5f < 0.25f)
            {
                fangDian.GetChild(2).gameObject.SetActive(false);
                fangDian.GetChild(3).gameObject.SetActive(false);
                fangDian.GetChild(0).gameObject.SetActive(false);
                fangDian.GetChild(1).gameObject.SetActive(true);
            }
            else if (Time.time % 0.5f < 0.375f)
            {
                fangDian.GetChild(3).gameObject.SetActive(false);
                fangDian.GetChild(0).gameObject.SetActive(false);
                fangDian.GetChild(1).gameObject.SetActive(false);
                fangDian.GetChild(2).gameObject.SetActive(true);
            }
            else if (Time.time % 0.5f < 0.5f)
            {
                fangDian.GetChild(0).gameObject.SetActive(false);
                fangDian.GetChild(1).gameObject.SetActive(false);
                fangDian.GetChild(2).gameObject.SetActive(false);
                fangDian.GetChild(3).gameObject.SetActive(true);
            }

            fangDian.gameObject.SetActive(true);
            qiDianSound.enabled = true;
        }
        else
        {
            fangDian.gameObject.SetActive(false);
            qiDianSound.enabled = false;
        }

        // Velocities are zeroed every frame so the physics engine does not carry these bodies; the
        // ball positions are restored for the same reason.
        yanDianQi.GetComponent<Rigidbody>().velocity = Vector3.zero;
        quDianQiRigid.velocity = Vector3.zero;
        faLaDiRigid.velocity = Vector3.zero;

        yanDianQiBall.localPosition = yanDianQiBallLocalPos;
        faLaDiBall.localPosition = faLaDiBallLocalPos;
    }


    /// <summary>
    /// Each slider copies its value to the other. Slider does not raise onValueChanged for an
    /// unchanged value, so the echo stops after one round.
    /// </summary>
    public void SpeedSliderChange(float f)
    {
        vrspeedSlider.value = speedSlider.value;
    }
    public void VRSpeedSliderChange(float f)
    {
        speedSlider.value = vrspeedSlider.value;
    }

    /// <summary>
    /// 点击 是否显示电和图示
    /// </summary>
    public void OnClickShowButton()
    {
        // Text and visibility flip with isShowDianHe. The side marker groups are hidden through
        // their parent objects, so Update can keep toggling their children while nothing shows.
        if (isShowDianHe == true)
        {
            showButtonText.text = Lab3D.languagesDic["添加电和图示"];
            vrshowButtonText.text = Lab3D.languagesDic["添加电和图示"];
            isShowDianHe = false;

            yanDianQiDianHe.gameObject.SetActive(false);
            qiDianJiLeftDianHe.gameObject.SetActive(false);

            faLaDiDianHe.gameObject.SetActive(false);
            quDianQiDianHe.gameObject.SetActive(false);


            qiDianJiDianHe.gameObject.SetActive(false);

            faLaDiLeftZheng.parent.gameObject.SetActive(false);
            faLaDiRightZheng.parent.gameObject.SetActive(false);

            yanDianQiLeftZheng.parent.gameObject.SetActive(false);
            yanDianQiRightZheng.parent.gameObject.SetActive(false);

            qiDianjiRightDianHe.gameObject.SetActive(false);

        }

        else
        {
            showButtonText.text = Lab3D.languagesDic["分布图"];
            vrshowButtonText.text = Lab3D.languagesDic["分布图"];
            isShowDianHe = true;
            yanDianQiDianHe.gameObject.SetActive(true);

            qiDianJiLeftDianHe.gameObject.SetActive(true);


            faLaDiDianHe.gameObject.SetActive(true);

            quDianQiDianHe.gameObject.SetActive(true);

            qiDianJiDianHe.gameObject.SetActive(true);



            faLaDiLeftZheng.parent.gameObject.SetActive(true);
            faLaDiRightZheng.parent.gameObject.SetActive(true);

            yanDianQiLeftZheng.parent.gameObject.SetActive(true);
            yanDianQiRightZheng.parent.gameObject.SetActive(true);

            qiDianjiRightDianHe.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Each step method sets buZhouNum before posting its two prompt lines, and Update's step
    /// checks read that number.
    /// </summary>
    public void BuZhouYi()
    {
        buZhouNum = 1;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第一次用弹簧将两个平板弹开"], Lab3D.languagesDic["并且向下压动第一次弹开的球"]);
    }

    public void BuZhouEr()
    {
        buZhouNum = 2;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第二次用弹簧将两个平板弹开"], Lab3D.languagesDic["并且向下压动第二次弹开的球"]);
    }

    public void BuZhouSan()
    {
        buZhouNum = 3;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["然后压动绿球和黄球离的近的一端"], Lab3D.languagesDic["若绿球受力比黄球大 在观察头中就会越靠近右侧"]);
    }

    /// <summary>
    /// Reloading the scene by name rebuilds this component, so Start runs again and every value
    /// returns to its initial setting.
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_027");
    }

    /// <summary>
    /// f:正值数量  max：设定的最大值
    /// </summary>
    public void SetZhengFu(Transform tra, float f, float max)
    {

        // Clears the first five children of tra, so tra must have at least five, then shows the
        // smallest whole count at or above f/max*5. For example, f 4 and max 10 give 2 markers,
        // and f 4.5 gives 2.25, so 3. The break at index 4 caps the count at five; f of zero or
        // less shows none.
        for (int i = 0; i < 5; i++)
        {

            tra.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < f / max * 5; i++)
        {
            tra.GetChild(i).gameObject.SetActive(true);
            if (i == 4) break;
        }
    }

    /// <summary>
    /// These setters zero a charge at once, without the hand animation that ClearQ starts.
    /// </summary>
    public void ClearYanDianQiQ()
    {
        yanDianQiQ = 0;
    }
    public void ClearFaLaDiQ()
    {
        faLaDiQ = 0;
    }
    public void ClearQuDianQiQ()
    {
        quDianQiQ = 0;
    }


    /// <summary>
    /// Nothing happens while a dialog is showing.
    /// </summary>
    public void ClearQ()
    {
        LabObject labObj;

        if (Lab3D.isShowingDialog)
        {
            return;
        }

        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        if (labObj != null)
        {
            // Only these three object names start the hand. The hand begins 0.05 left and 0.05
            // nearer in z than the target, and Update finishes the clearing.
            string objName = labObj.name;
            switch (objName)
            {
                case "faLaDiBall":
                    isMoveHand = true;
                    handTarget = faLaDiBall.position;
                    hand.position = handTarget + new Vector3(-0.05f, 0, -0.05f);
                    break;
                case "yanDianQiBall":
                    isMoveHand = true;
                    handTarget = yanDianQiBall.position;
                    hand.position = handTarget + new Vector3(-0.05f, 0, -0.05f);
                    break;
                case "quDianQi":
                    isMoveHand = true;
                    handTarget = quDianQi.position;
                    hand.position = handTarget + new Vector3(-0.05f, 0, -0.05f);
                    break;

                default:
                    break;
            }
            // The menu is closed and the selection flags are set for any found object, including
            // names that match no case.
            labObj.labMenu.isShowing = false;
            Lab3D.isMouseSelected = false;
            Lab3D.isMouseCtrlButton = true;
        }
    }

    IEnumerator ClosePopMenu()
    {
        yield return new WaitForSeconds(1f);
    }

    public void OnApplicationQuit()
    {
    }




}
