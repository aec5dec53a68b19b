/*
 * Runs a timed drop-and-catch exercise for the gangchi Rigidbody. The first press of StartDrop
 * starts a 3.3-second countdown followed by a random hold of 1 to 2 seconds, and a second press
 * records a catch. Update drives the countdown text, cancels the run if gangchi moves early, turns
 * gravity on once the hold ends, and adds up catchTime while gangchi falls. A catch succeeds or
 * fails by comparing the fall distance with handToTopChi, and the reported time comes from d = 4.9
 * t². State is shared through static timing fields, isStart and the start button's own label, so
 * the label and isStart must change together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class StartButton : MonoBehaviour
{
    public static StartButton instance;  
    public Transform gangchi; 
    public Transform jinggao;
    public Transform chengji;
    public Transform vrchengji;
    public Transform countDown;
    public Transform vrcountDown;
    public Transform success;
    public Transform defeat;  
    public Transform restart;
    public Transform noResetPosition;
    public Transform buzhou1, buzhou2;

    /// <summary>
    /// Random hold of 1 to 2 seconds, counted from dropStartTime, before gravity is enabled.
    /// </summary>
    public static float stopRandomTime;
    /// <summary>
    /// Seconds of free fall, summed from Time.deltaTime; zero means gangchi has not been released
    /// in this run.
    /// </summary>
    public static float catchTime;    
    /// <summary>
    /// Seconds left in the countdown. It is recomputed each frame while the countdown text is
    /// shown, and it ends at or below zero.
    /// </summary>
    public static float countDownNum;
    public static float countStartTime;
    /// <summary>
    /// Real time at which the countdown reaches zero, which is countStartTime + 3.3.
    /// </summary>
    public static float dropStartTime;
    /// <summary>
    /// Vertical distance gangchi may fall before the catch fails; it is measured once per run in
    /// StartDrop.
    /// </summary>
    public static float handToTopChi; 

    public Text startText;
    public Text vrstartText;
    public Text chengjiText;
    public Text vrchengjiText;
    public Text countDownText;
    public Text vrcountDownText;
    Rigidbody gangchiRigid;
    /// <summary>
    /// Position gangchi must keep while waiting; any change before release cancels the run.
    /// </summary>
    Vector3 startPosition;
    public bool isStart;
    public bool catched;
    public Text releaseButtonText;
    public Text vrreleaseButtonText;
    public Text resetButtonText;
    public Text vrresetButtonText;
    public Text restartButtonText;
    public Text vrrestartButtonText;
    public Text infoText;
    public Text vrinfoText;
    /// <summary>
    /// Sets the fixed captions of both the screen and VR copies from the current language table.
    /// </summary>
    public void ChangeLanguage()
    {
        infoText.text = Lab3D.languagesDic["7"];
        vrinfoText.text = Lab3D.languagesDic["7"];
        releaseButtonText.text = Lab3D.languagesDic["11"];
        vrreleaseButtonText.text = Lab3D.languagesDic["11"];
        resetButtonText.text = Lab3D.languagesDic["12"];
        vrresetButtonText.text = Lab3D.languagesDic["12"];        
        restartButtonText.text = Lab3D.languagesDic["9"];
        vrrestartButtonText.text = Lab3D.languagesDic["9"];
    }
    // Use this for initialization
    void Start()
    {
        instance = this;
        countDownNum = 3.3f;
        vrchengji.gameObject.SetActive(false);
        BuZhouYi();
        chengji.gameObject.SetActive(false);
        ChangeLanguage();

        countDownText = countDown.GetComponent<Text>();                      
        startPosition = gangchi.position;
        vrchengjiText = vrchengji.GetChild(0).GetComponent<Text>();
        gangchiRigid = gangchi.GetComponent<Rigidbody>();
        vrcountDownText = vrcountDown.GetComponent<Text>();
        chengjiText = chengji.GetChild(0).GetComponent<Text>();
    }
    /// <summary>
    /// 开始下落
    /// </summary>
    public void StartDrop()
    {
        // The label works as state: key 11 with isStart false means idle, so this press begins a
        // run.
        if (startText.text == Lab3D.languagesDic["11"] && !isStart)//按下了
        {
            // A run begins only when GangChi sits at its recorded originalPosition. Unity's
            // Vector3 == allows a tiny tolerance.
            if (GangChi.instance.transform.position == GangChi.instance.originalPosition)
            {
                BuZhouEr();
                TiShiXiaLuo();
                catchTime = 0f;
                gangchi.gameObject.layer = 0;
                phy_gao_005_HandCtrl.instance.gameObject.layer = 0;
                // Gravity stays off until Update sees the hold pass. Velocities are cleared so
                // that leftover motion cannot shift gangchi and trip the early-move check.
                gangchi.GetComponent<Rigidbody>().useGravity = false;
                gangchiRigid.velocity = Vector3.zero;
                gangchiRigid.angularVelocity = Vector3.zero;
                gangchi.rotation = GangChi.instance.originalRotation;
                startPosition = gangchi.position;
                countDownNum = 3.3f;
                // Example: a press at real time 10.0 gives dropStartTime 13.3; with stopRandomTime
                // 1.5, gravity turns on at about 14.8.
                countStartTime = Time.realtimeSinceStartup;
                dropStartTime = countStartTime + countDownNum;                       
                countDown.gameObject.SetActive(true);
                vrcountDown.gameObject.SetActive(true);
                stopRandomTime = Random.Range(1f, 2f);
                startText.text = Lab3D.languagesDic["10"];
                vrstartText.text = Lab3D.languagesDic["10"];
                // The hand is measured here, before it is moved below; that move changes only x
                // and z and keeps its height.
                handToTopChi = GangChi.instance.transform.position.y - phy_gao_005_HandCtrl.instance.transform.position.y + 0.23f;
                isStart = !isStart;
                phy_gao_005_HandCtrl.instance.transform.rotation = phy_gao_005_HandCtrl.instance.shouOriginalRotation;
                phy_gao_005_HandCtrl.instance.finger0.localRotation = phy_gao_005_HandCtrl.instance.finger0OriginalRotation;
                phy_gao_005_HandCtrl.instance.finger1.localRotation = phy_gao_005_HandCtrl.instance.finger1OriginalRotation;
                phy_gao_005_HandCtrl.instance.finger11.localRotation = phy_gao_005_HandCtrl.instance.finger11OriginalRotation;
                phy_gao_005_HandCtrl.instance.transform.position = new Vector3(instance.gangchi.position.x + 0.135f, phy_gao_005_HandCtrl.instance.transform.position.y, GangChi.instance.transform.position.z);
            }
            else
            {
                TiShiKeDuChiWeiZhiWeiChongZhi();
            }
            return;
        }

        // A second press during a run: the label shows key 10 and isStart is true.
        if (startText.text == Lab3D.languagesDic["10"] && isStart)//没按下
        {
            BuZhouYi();
            isStart = !isStart;
            startText.text = Lab3D.languagesDic["11"];
            vrstartText.text = Lab3D.languagesDic["11"];
            // catchTime still zero means the press came during the countdown or the hold, so the
            // run ends with no result.
            if (catchTime == 0)
            {
                TiShiGangChiWeiXiaLuo();
                countDown.gameObject.SetActive(false);
                vrcountDown.gameObject.SetActive(false);
                ResetPositionButton.instance.resetPosition.gameObject.SetActive(false);
                return;
            }
            // Success when the distance fallen is within handToTopChi. Example: a fall of 0.196
            // gives sqrt(0.196 / 4.9) = 0.2 seconds.
            if (handToTopChi >= GangChi.instance.originalPosition.y - gangchi.transform.position.y)
            {
                gangchiRigid.velocity = Vector3.zero;
                gangchiRigid.angularVelocity = Vector3.zero;
                gangchi.rotation = GangChi.instance.originalRotation;
                gangchi.GetComponent<Rigidbody>().useGravity = false;
                TiShiZhuaChiChengGong();
                startText.text = Lab3D.languagesDic["11"];
                vrstartText.text = Lab3D.languagesDic["11"];
                chengji.gameObject.SetActive(true);
                vrchengji.gameObject.SetActive(true);
                chengjiText.text = string.Format(Lab3D.languagesDic["81"], Mathf.Sqrt((GangChi.instance.originalPosition.y - gangchi.transform.position.y) / 4.9f));
                vrchengjiText.text = string.Format(Lab3D.languagesDic["81"], Mathf.Sqrt((GangChi.instance.originalPosition.y - gangchi.transform.position.y) / 4.9f));
                catchTime = 0f;
                // originalPosition becomes the caught position, so the next StartDrop check
                // compares against where gangchi stopped.
                GangChi.instance.originalPosition = gangchi.transform.position;
            }
            // The closed-hand pose is applied whether or not the catch succeeded.
            phy_gao_005_HandCtrl.instance.transform.rotation = phy_gao_005_HandCtrl.instance.shouClickRotation;
            phy_gao_005_HandCtrl.instance.finger0.localRotation = phy_gao_005_HandCtrl.instance.finger0ClickRotation; 
            phy_gao_005_HandCtrl.instance.finger1.localRotation = phy_gao_005_HandCtrl.instance.finger1ClickRotation; 
            phy_gao_005_HandCtrl.instance.finger11.localRotation = phy_gao_005_HandCtrl.instance.finger11ClickRotation;
            phy_gao_005_HandCtrl.instance.transform.position = new Vector3(gangchi.position.x + 0.11f, phy_gao_005_HandCtrl.instance.transform.position.y, GangChi.instance.transform.position.z - 0.073f);
            catched = true;
            ShowLine.UseObj = null;
            phy_gao_005_HandCtrl.instance.gameObject.layer = 0; 
        }
       
    }
    /// <summary>
    /// This and the coroutines below each hide one UI object after a fixed delay.
    /// </summary>
    IEnumerator NoResetPosition()
    {
        yield return new WaitForSeconds(3f);
        noResetPosition.gameObject.SetActive(false);
    }
    IEnumerator JingGaoStay()
    {
        yield return new WaitForSeconds(3f);
        jinggao.gameObject.SetActive(false);
    }
    IEnumerator Success()
    {
        yield return new WaitForSeconds(3f);
        success.gameObject.SetActive(false);
    }
    IEnumerator Defeat()
    {
        yield return new WaitForSeconds(5f);
        defeat.gameObject.SetActive(false);
    }
    private void Update()
    {       
        // countDownNum only drops while the countdown text is active, so both copies are hidden
        // once it passes zero.
        if (countDownNum <= 0)//倒计时结束
        {
            countDown.gameObject.SetActive(false);
            vrcountDown.gameObject.SetActive(false);
        }
        else if (countDown.gameObject.activeSelf)//倒计时时显示
        {
            // Gravity is forced off on every countdown frame so that gangchi cannot fall early.
            gangchi.GetComponent<Rigidbody>().useGravity = false;
            countDownNum = 3.3f - (Time.realtimeSinceStartup - countStartTime);
 
            countDownText.text = string.Format(Lab3D.languagesDic["79"], countDownNum);
            vrcountDownText.text =string.Format( Lab3D.languagesDic["79"],countDownNum);

            // Any movement during the countdown cancels the run and shows the warning for three
            // seconds through JingGaoStay.
            if (gangchi.position != startPosition)
            {
                countDown.gameObject.SetActive(false);
                vrcountDown.gameObject.SetActive(false);
                StartCoroutine(JingGaoStay());
                startText.text = Lab3D.languagesDic["11"];
                vrstartText.text = Lab3D.languagesDic["11"];
                isStart = false;
                TiShiGangChiYiDong();
            }
        }

        if (isStart && !countDown.gameObject.activeSelf)
        {
            // Inside the random hold gangchi must stay still; moving it ends the run.
            if (stopRandomTime > Time.realtimeSinceStartup - dropStartTime)
            {
                if (gangchi.position != startPosition)
                {
                    TiShiGangChiYiDong();
                    startText.text = Lab3D.languagesDic["11"];
                    vrstartText.text = Lab3D.languagesDic["11"];
                    isStart = false;
                }
            }
            else//随机时间减秒表时间
            {
                // catchTime counts only frames after the hold, so it approximates how long gangchi
                // has been falling.
                gangchi.GetComponent<Rigidbody>().useGravity = true;
                catchTime += Time.deltaTime;
            }
        }

        // Failure when 4.905 × gScale × t² passes handToTopChi. Example with gScale 1 and
        // handToTopChi 0.3: t = 0.2 gives 0.196, still in reach; t = 0.25 gives 0.307, a miss,
        // shown as sqrt(0.3 / 4.9) ≈ 0.247 seconds.
        if (handToTopChi < 4.905f * phy_gao_005.instance.gScale * catchTime * catchTime && isStart)
        {
            TiShiZhuaChiShiBai();
            chengji.gameObject.SetActive(true);
            vrchengji.gameObject.SetActive(true);
            chengjiText.text = string.Format(Lab3D.languagesDic["81"], Mathf.Sqrt(handToTopChi / 4.9f));
            vrchengjiText.text = string.Format(Lab3D.languagesDic["81"], Mathf.Sqrt(handToTopChi / 4.9f));
            BuZhouYi();
        }
    }
    /// <summary>
    /// Each of these helpers posts one text from the language table through TiShiCtrl, with its own
    /// second argument of 3, 4 or 5.
    /// </summary>
    void TiShiZhuaChiChengGong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["16"],3);
    }
    void TiShiXiaLuo()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["9"],3);
    }
    void TiShiKeDuChiWeiZhiWeiChongZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["52"], 3);
    }
    void TiShiZhuaChiShiBai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["8"], 3);
    }
    void TiShiGangChiWeiXiaLuo()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["34"], 5);
    }
    void TiShiGangChiYiDong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["15"], 4);
    }
    /// <summary>
    /// BuZhouYi sets the step text for the idle phase and BuZhouEr sets it for a running drop.
    /// </summary>
    void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["68"], Lab3D.languagesDic["69"]);
    }
    static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["70"], Lab3D.languagesDic["71"]);
    }
    IEnumerator Restart()
    {
        yield return new WaitForSeconds(2f);
        restart.gameObject.SetActive(false);
    }
}
