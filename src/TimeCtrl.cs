/*
 * Drives a 3D stopwatch model whose two buttons count as pressed when their collider objects are
 * on layer 8. FixedUpdate turns that into a start/stop toggle or a reset, then sets the layer back
 * to 0. MianBiaoStartAndEnd checks the apparatus positions before toggling. On a start it sets the
 * rotation flags on the shared phy_gao_018 instance, records the sphere's start position and sizes
 * the copied ring image from it. While running, the hands turn a fixed step every physics tick.
 */
using UnityEngine;
using DG.Tweening;

public class TimeCtrl : MonoBehaviour
{
    GameObject MiaoBiao;
    public GameObject MinHand, SecHand;
    Transform OpenAndStop, Reset, ResetDown;
    public bool IsMiaoBiaoOpen, IsNeedReset;//  秒表状态boole
    Ray ray;
    RaycastHit hit;
    Tweener ResetTween;
    Tweener OpenAndStopTween;
    public GameObject gmeOpenAndStopCollider, gmeResetCollider;//获取秒表和重置两个按钮layer 变成UI再发射射线
    private bool isFirstDown1, isFirstDown2;//判断是左右哪边鼠标先放开的
    // Use this for initialization
    void Start()
    {
        MiaoBiao = GameObject.Find("miaobiao");       
        MinHand = MiaoBiao.transform.Find("min").gameObject;
        SecHand = MiaoBiao.transform.Find("sec").gameObject;
        OpenAndStop = MiaoBiao.transform.Find("kaishizhongzhi");
        Reset = MiaoBiao.transform.Find("reset");
        ResetDown = MiaoBiao.transform.Find("resetdown");
        // The tweens are built once, kept alive and paused, so each press can replay them with
        // PlayForward; the OnComplete callback then plays them backwards to raise the button
        // again.
        OpenAndStopTween = OpenAndStop.transform.DOLocalMoveY(0.145f, 0.2f);
        OpenAndStopTween.SetAutoKill(false);
        OpenAndStopTween.Pause();
        ResetTween = Reset.transform.DOLocalMove(ResetDown.transform.localPosition, 0.2f);
        ResetTween.SetAutoKill(false);
        ResetTween.Pause();
        // This sets the global physics step to 0.01 s, or 100 FixedUpdate calls per second, which
        // fixes the hand speeds below.
        Time.fixedDeltaTime = 0.01f;
    }

    private void FixedUpdate()
    {
        // Buttons are handled only while Lab3D.mouseState is 1 and the matching isFirstDown flag
        // is set; putting the layer back to 0 makes each press act once.
        if (Lab3D.mouseState == 1)
        {
            if (gmeOpenAndStopCollider.layer == 8 && isFirstDown1)
            {
                MianBiaoStartAndEnd();
                gmeOpenAndStopCollider.layer = 0;
                ShowLine.UseObj = null;
            }

            if (gmeResetCollider.layer == 8 && isFirstDown2)
            {
                // Reset stops the watch, clears IsNeedReset and zeroes both hands; ResetTime is
                // called only if Text_i is shown.
                ResetTween.PlayForward();
                ResetTween.OnComplete(ResetTweenBack);
                IsMiaoBiaoOpen = false;
                IsNeedReset = false;
                MinHand.transform.localEulerAngles = Vector3.zero;
                SecHand.transform.localEulerAngles = Vector3.zero;
                if (Instance018.instances._phy_gao_018.Text_i.activeSelf == true)
                {
                    Instance018.instances._phy_gao_018.ResetTime();
                }
                gmeResetCollider.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        if (IsMiaoBiaoOpen)
        {
            // At 100 ticks per second the second hand turns 12° per second, a full circle in 30 s,
            // and the minute hand 0.4° per second, a circle in 900 s.
            SecHand.transform.localEulerAngles += new Vector3(0, 0, 0.12f);
            MinHand.transform.localEulerAngles += new Vector3(0, 0, 0.004f);
        }

        if (Lab3D.mouseState == 0)
        {
            isFirstDown1 = true;
            isFirstDown2 = true;
        }
    }

    public void MianBiaoStartAndEnd()
    {
        // The guards run in order, and each returns without toggling: the ruler at x ≤ 0.5, the
        // sphere at exactly x 0 (silently), a pending reset, or an unrotated sphere within 0.01 of
        // the axis.
        if (Instance018.instances._phy_gao_018.gangzhichi1M.transform.position.x <= 0.5f)
        {
            phy_gao_018.TiShiYiKaiZhiChi();
            return;
        }

        if (Instance018.instances._phy_gao_018.JinShuSphere.transform.position.x == 0)
        {
            return;
        }

        if (IsNeedReset)
        {
            phy_gao_018.TiShiMiaoBiaoFuWei();
            return;
        }

        if (Mathf.Abs(Instance018.instances._phy_gao_018.JinShuSphere.transform.position.x) <= 0.01
            && Instance018.instances._phy_gao_018.JinShuSphere.transform.localEulerAngles == Vector3.zero)
        {
            phy_gao_018.TiShiBanJingGuoXiao();
            return;
        }

        // One toggle both starts and stops; JinShuSphereRotate and IsEndRotate on the shared
        // instance follow the new state.
        IsMiaoBiaoOpen = !IsMiaoBiaoOpen;
        Instance018.instances._phy_gao_018.JinShuSphereRotate = IsMiaoBiaoOpen;
        Instance018.instances._phy_gao_018.JinShuSphereMove = false;
        Instance018.instances._phy_gao_018.IsEndRotate = !IsMiaoBiaoOpen;

        if (IsMiaoBiaoOpen)
        {
            if (Instance018.instances._DataCtrl018.RecordDataIndex >= 1)
            {
                // A new ring copy is made only when the sphere sits at exactly the value recorded
                // in the previous table row, compared as a float parsed from the table text.
                if (Instance018.instances._phy_gao_018.JinShuSphere.transform.position.x == float.Parse(Instance018.instances._DataCtrl018.List_TableTwo[Instance018.instances._DataCtrl018.RecordDataIndex - 1].text))
                {
                    Instance018.instances._phy_gao_018.CopyImage = Instantiate(Instance018.instances._phy_gao_018.ImageRound);
                    Instance018.instances.ListImage.Add(Instance018.instances._phy_gao_018.CopyImage);
                }
            }

            Instance018.instances._phy_gao_018.JinShuSphere.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            Instance018.instances._DataCtrl018.IsRecordData = false;

            // Zero local rotation marks a fresh start rather than a resume, so only then are the
            // start position captured and the ring image scaled; e.g. x 0.3 with ImageScale 0.1
            // gives scale 3.
            if (Instance018.instances._phy_gao_018.JinShuSphere.transform.localEulerAngles == Vector3.zero)
            {
                Instance018.instances._phy_gao_018.SphereStartPos = Instance018.instances._phy_gao_018.JinShuSphere.transform.position;
            }

            Instance018.instances._phy_gao_018.StartRotation(false);
            Instance018.instances._phy_gao_018.Text_i.SetActive(true);
            Instance018.instances._phy_gao_018.time_text.gameObject.SetActive(true);
            Instance018.instances._phy_gao_018.Text_iVR.SetActive(true);
            Instance018.instances._phy_gao_018.time_textVR.gameObject.SetActive(true);

            if (Instance018.instances._phy_gao_018.JinShuSphere.transform.localEulerAngles == Vector3.zero)
            {
                Instance018.instances._phy_gao_018.CopyImage.transform.localScale = new Vector3(
                    Instance018.instances._phy_gao_018.JinShuSphere.transform.position.x / Instance018.instances._phy_gao_018.ImageScale,
                    Instance018.instances._phy_gao_018.JinShuSphere.transform.position.x / Instance018.instances._phy_gao_018.ImageScale,
                    1);
                Instance018.instances.RecordImageRoundR = float.Parse(Mathf.Abs(Instance018.instances._phy_gao_018.JinShuSphere.transform.position.x).ToString(""));
            }

            // The sign of the start x picks angle θ or 360 − θ for F_f; a start at x 0 leaves it
            // unchanged.
            if (Instance018.instances._phy_gao_018.SphereStartPos.x > 0f)
            {
                Instance018.instances._phy_gao_018.F_f.transform.localEulerAngles = new Vector3(0, 0, Instance018.instances._phy_gao_018.θ);
            }
            else if (Instance018.instances._phy_gao_018.SphereStartPos.x < 0f)
            {
                Instance018.instances._phy_gao_018.F_f.transform.localEulerAngles = new Vector3(0, 0, 360 - Instance018.instances._phy_gao_018.θ);
            }

            // With the ruler's collider disabled, raycasts no longer hit it while the watch runs.
            Instance018.instances._phy_gao_018.gangzhichi1M.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            Instance018.instances._phy_gao_018.JinShuSphere.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        Instance018.instances._phy_gao_018.IsCopyImage = false;
        OpenAndStopTween.PlayForward();
        OpenAndStopTween.OnComplete(OpenAndStopTweenBack);

        // BuZhouFour makes BuZhouSan run only on the first start or stop that passes the guards.
        if (!Instance018.instances.BuZhouFour)
        {
            phy_gao_018.BuZhouSan();
            Instance018.instances.BuZhouFour = true;
        }

        if (IsMiaoBiaoOpen)
        {
            Instance018.instances._phy_gao_018.EndRotataBtnText.text = Lab3D.languagesDic[""];
            Instance018.instances._phy_gao_018.EndRotataBtnTextVR.text = Lab3D.languagesDic[""];
        }
    }

    void OpenAndStopTweenBack()
    {
        OpenAndStopTween.PlayBackwards();
    }

    void ResetTweenBack() {

        ResetTween.PlayBackwards();
    }
}
