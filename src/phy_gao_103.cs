/*
 * Animates a spinning cone of water. A start press arms it, and after a short delay ConeRotate
 * spins up with growing speed. WaterCone then shrinks at an accelerating rate while WaterDown
 * stretches, and once the cone is small the spin eases to a stop and the button shows its start
 * label again. FixedUpdate runs this as phases chosen by IsStart, IsPause and IsEnd, and it reuses
 * RotateLaterTime as the timer for each phase. A normal slider and a VR slider are kept in step
 * and both write Time.timeScale, which this scene changes globally and restores in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_103 : MonoBehaviour {
    public GameObject ConeRotate;
    public GameObject WaterCone;
    public GameObject WaterDown;

    public ParticleSystem PS_Right;
    public ParticleSystem PS_Left;

    public Slider PlaySpeedSlider;
    public Slider PlaySpeedSliderVR;

    public Text PlaySpeedText;
    public Text PlaySpeedTextVR;

    public Text StartBtnText;
    public Text StartBtnTextVR;

    /// <summary>
    /// True only while the animation itself advances; it stays false during the StartLate delay, so
    /// a press then neither begins a run nor pauses.
    /// </summary>
    [HideInInspector]
    public bool IsStart = false;
    private bool IsPause = false;
    /// <summary>
    /// Marks the wind-down after the cone has shrunk, during which FixedUpdate slows the spin until
    /// RotateLaterTime nears 1.
    /// </summary>
    [HideInInspector]
    public bool IsEnd = false;

    public  float RotateSpeed;
    private float DeleScaleSpeed;
    /// <summary>
    /// Serves as the StartLate delay, then the ramp-up countdown, then the easing value in
    /// wind-down; RepeatCtrl sets it to 0.5 so the ramp factor starts at 0.
    /// </summary>
    public float RotateLaterTime = 1.5f;
    private float RotateLateSpeed;

    /// <summary>
    /// Each flag is set by the slider handler that is running and cleared in Update when
    /// Lab3D.mouseState is 0, so copying one slider's value into the other does not bounce back.
    /// </summary>
    private bool booSliderValueChange;
    private bool booSliderVRValueChange;

    public phy_gao_DianXueVRMove _DianXueVRMove;

    public bool IsAwake = false;

    public Text restartText;
    public Text vrrestartText;
    public Text kaiShiTx;
    public Text vrkaiShiTx;
    public Text resetTx;
    public Text vrresetTx;

    /// <summary>
    /// The start button labels are not set here, because StartBtn compares their text to choose its
    /// branch.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["RESET"];
        vrrestartText.text = Lab3D.languagesDic["RESET"];
        PlaySpeedText.text = Lab3D.languagesDic["PlaySpeed"];
        PlaySpeedTextVR.text = Lab3D.languagesDic["PlaySpeed"];
        kaiShiTx.text = Lab3D.languagesDic["Start"];
        vrkaiShiTx.text = Lab3D.languagesDic["Start"];
        resetTx.text = Lab3D.languagesDic["RESET"];
        vrresetTx.text = Lab3D.languagesDic["RESET"];
    }

    void Start()
    {
        ChangeLanguage();
        // Registers this scene's names and camera start pose with Lab3D before the camera is
        // initialised from them.
        Lab3D.titleNamePY = "phy_gao_103";
        Lab3D.currentSceneName = "phy_gao_103";
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.06f, 0.5f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.06f, 0.74f, -1.18f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        BuZhouYi();
        Lab3D.currentSceneTitleName = "coneOfWater";

        Lab3D.currentSceneNotesName = "rainListener";

        // Gives 100 FixedUpdate steps per game second; the per-step increments in FixedUpdate
        // depend on this, and OnDestroy puts the default back.
        Time.fixedDeltaTime = 0.01f;
        _DianXueVRMove = GetComponent<phy_gao_DianXueVRMove>();
    }

    /// <summary>
    /// Yields one 0.1 s scaled-time wait and then ends.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void Update()
    {
        if (Lab3D.mouseState == 0)
            booSliderValueChange = false;
        if (Lab3D.mouseState == 0)
            booSliderVRValueChange = false;
    }

    void FixedUpdate()
    {
        if (IsStart == true && IsPause == false)
        {
            // Inside FixedUpdate Time.deltaTime equals fixedDeltaTime, 0.01. The factor
            // Clamp01((0.5 - t) * 2) is 0 at t = 0.5, 0.5 at t = 0.25 and 1 at t = 0, so the spin
            // grows linearly to 100 degrees per game second.
            if (RotateLaterTime != 0)
            {
                RotateLaterTime -= Time.deltaTime;
                if (RotateLaterTime > 0)
                {
                    ConeRotate.transform.localEulerAngles -= new Vector3(0, Time.deltaTime * 100 * Mathf.Clamp01((0.5f - RotateLaterTime) * 2), 0);
                }
                else
                {
                    // Pinning to exactly 0 lets the next step fall through to the shrink phase,
                    // since the outer test is != 0.
                    RotateLaterTime = 0;
                }
            }
            else if (WaterCone.transform.localScale.x > 0.2f)
            {
                // The shrink is the square of DeleScaleSpeed, which grows by 0.0001 per step, so
                // it accelerates: from RepeatCtrl's 0.0001 the first step removes 1e-8, and after
                // 1000 steps (speed about 0.1) about 0.01 per step.
                WaterCone.transform.localScale -= new Vector3(Mathf.Pow(DeleScaleSpeed, 2), Mathf.Pow(DeleScaleSpeed, 2), Mathf.Pow(DeleScaleSpeed, 2));
                DeleScaleSpeed += 0.0001f;

                WaterDown.transform.localScale += new Vector3(0, 0, Time.deltaTime / 20f);
                ConeRotate.transform.localEulerAngles -= new Vector3(0, Time.deltaTime * 100, 0);
            }
            else
            {
                IsStart = false;
                IsEnd = true;

                // Snaps to zero once x drops to 0.2, so the cone vanishes instead of lingering
                // small.
                WaterCone.transform.localScale = Vector3.zero;

                if (PS_Left.isPlaying == true)
                {
                    PS_Left.gameObject.SetActive(false);
                    PS_Right.gameObject.SetActive(false);
                }
            }
        }

        if (IsEnd != true)
        {
            return;
        }

        if (RotateLaterTime < 0.95f)
        {
            // Each step moves the timer 2% of its gap to 1 (2 * 0.01), e.g. 0, 0.02, 0.0396, while
            // the spin scales with 1 - t, so the cone coasts down; at 0.95 the phase ends and the
            // buttons read Start.
            RotateLaterTime = Mathf.Lerp(RotateLaterTime, 1, 2 * Time.deltaTime);

            ConeRotate.transform.localEulerAngles -= new Vector3(0, Time.deltaTime * 100 * (1 - RotateLaterTime), 0);
        }
        else
        {
            IsEnd = false;
            StartBtnText.text = Lab3D.languagesDic["Start"];
            StartBtnTextVR.text = Lab3D.languagesDic["Start"];
        }
    }

    public void StartBtn()
    {
        // Runs CheckIsStart only on the first press, since that method sets IsAwake.
        if (IsAwake == false)
        {
            CheckIsStart();
        }

        // Reads the label of the active view (VR when CameraMain_S.IsChange is true): a Start
        // label tries to begin a run, otherwise a press during a running animation toggles pause.
        if ((CameraMain_S.IsChange == true && StartBtnTextVR.text == Lab3D.languagesDic["Start"])
            || (CameraMain_S.IsChange == false && StartBtnText.text == Lab3D.languagesDic["Start"]))
        {
            //开始
            if (WaterCone.transform.localScale == Vector3.one)
            {
                PS_Left.gameObject.SetActive(true);
                PS_Right.gameObject.SetActive(true);

                // Shortens the StartLate wait, which counts scaled time: a 0.5 s delay takes 0.1 s
                // of real time.
                Time.timeScale = 5f;

                PS_Left.Play();
                PS_Right.Play();

                StartBtnText.text = Lab3D.languagesDic["Pause"];
                StartBtnTextVR.text = Lab3D.languagesDic["Pause"];

                StartCoroutine("StartLate");
            }
        }
        else if (IsStart)
        {
            // Pausing stops FixedUpdate's phases through IsPause and pauses the particles, but
            // leaves Time.timeScale unchanged.
            IsPause = !IsPause;

            if (IsPause == true)
            {
                StartBtnText.text = Lab3D.languagesDic["Start"];
                StartBtnTextVR.text = Lab3D.languagesDic["Start"];

                PS_Left.Pause();
                PS_Right.Pause();
            }
            else
            {
                StartBtnText.text = Lab3D.languagesDic["Pause"];
                StartBtnTextVR.text = Lab3D.languagesDic["Pause"];

                PS_Left.Play();
                PS_Right.Play();
            }
        }
    }

    /// <summary>
    /// Stops the particles and restores WaterCone to Vector3.one, the state StartBtn needs to begin
    /// a new run; timeScale returns to 1 until then.
    /// </summary>
    public void RepeatCtrl()
    {
        PS_Left.Stop();
        PS_Right.Stop();

        ConeRotate.transform.localEulerAngles = new Vector3(0, 0, 0);
        WaterCone.transform.localScale = Vector3.one;
        WaterDown.transform.localScale = Vector3.one;

        RotateSpeed = 1f;
        DeleScaleSpeed = 0.0001f;
        RotateLateSpeed = 0.0001f;

        IsStart = false;
        IsEnd = false;
        RotateLaterTime = 0.5f;

        IsPause = false;

        PS_Left.gameObject.SetActive(false);
        PS_Right.gameObject.SetActive(false);

        PlaySpeedSlider.value = 1;
        // Writes the label in the same "PlaySpeed：0.00" format that the slider handlers use.
        PlaySpeedText.text = Lab3D.languagesDic["PlaySpeed"] + "：" + PlaySpeedSlider.value.ToString("0.00");

        StartBtnText.text = Lab3D.languagesDic["Start"];

        PlaySpeedSliderVR.value = 1;
        PlaySpeedTextVR.text = Lab3D.languagesDic["PlaySpeed"] + "：" + PlaySpeedSliderVR.value.ToString("0.00");

        StartBtnTextVR.text = Lab3D.languagesDic["Start"];

        Time.timeScale = 1;
    }

    /// <summary>
    /// Waits RotateLaterTime of scaled time, then starts the animation at the slider's speed; the
    /// IsStart check stops a later pending call from resetting timeScale mid-run.
    /// </summary>
    IEnumerator StartLate()
    {
        yield return new WaitForSeconds(RotateLaterTime);
        if (IsStart == false)
        {
            IsStart = true;
            Time.timeScale = PlaySpeedSlider.value;
        }
    }

    public void SliderValueChange()
    {
        if (booSliderVRValueChange == true)
        {
            return;
        }
        // Set before writing the VR slider, so a SliderVRValueChange call triggered by that write
        // returns early.
        booSliderValueChange = true;

        Time.timeScale = PlaySpeedSlider.value;

        PlaySpeedText.text = Lab3D.languagesDic["PlaySpeed"] + "：" + PlaySpeedSlider.value.ToString("0.00");

        PlaySpeedTextVR.text = Lab3D.languagesDic["PlaySpeed"] + "：" + PlaySpeedSlider.value.ToString("0.00");

        PlaySpeedSliderVR.value = PlaySpeedSlider.value;
    }

    public void SliderVRValueChange()
    {
        if (booSliderValueChange == true)
        {
            return;
        }
        // Set before writing the normal slider, for the same reason in the other direction.
        booSliderVRValueChange = true;

        Time.timeScale = PlaySpeedSliderVR.value;

        PlaySpeedText.text = Lab3D.languagesDic["PlaySpeed"] + "：" + PlaySpeedSliderVR.value.ToString("0.00");

        PlaySpeedTextVR.text = Lab3D.languagesDic["PlaySpeed"] + "：" + PlaySpeedSliderVR.value.ToString("0.00");

        PlaySpeedSlider.value = PlaySpeedSliderVR.value;
    }

    public void OnDestroy()
    {
        // Time settings are global, so they go back to 1 and 0.02, Unity's defaults, when this
        // object is destroyed.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
    }

    /// <summary>
    /// Disables the VR move component and, if the first move object still has the "CreateControl"
    /// tag, returns each move object to its stored pose; resetPosList and resetRotList must match
    /// moveObjs by index, as moveCp must match moveFollow.
    /// </summary>
    public void CheckIsStart()
    {
        IsAwake = true;

        _DianXueVRMove.enabled = false;

        // With any other tag it returns here, so Lab3D.UpdatePlayerAndPlayerControl is skipped.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag != "CreateControl") return;

        for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
        {
            _DianXueVRMove.moveObjs[i].moveTra.tag = "Untagged";

            _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];

            _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];

            for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
            {
                _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
            }
        }

        Lab3D.UpdatePlayerAndPlayerControl();
    }

    /// <summary>
    /// Passes two localized strings to TiShiCtrl.instance.BuZhouMess; Start calls it once.
    /// </summary>
    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["token2"], Lab3D.languagesDic["token3"]);
    }
}
