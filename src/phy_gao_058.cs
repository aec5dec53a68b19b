/*
 * Runs one Unity lab scene in which three controls and a mode flag decide whether the dengPao
 * light shows and how bright it is. The controls are the doesDianYuan toggle (clicked or set by
 * slider), the lever turned by rotateKaiGuan and the lever turned by rotateDuanLu (both dragged or
 * set by slider); the mode flag is isZhiLiu. Every change funnels into CheckState, which sets the
 * light's target intensity and moves the Step sequence forward; each StartStepN posts a prompt
 * through TiShiCtrl. Update polls mouse drags and eases both lever rotations and the light
 * intensity toward their targets every frame. The desktop and VR sliders are kept mirrored, and
 * the isChangingUI and isChanging flags stop handlers from re-entering during slider writes and
 * timed changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;




public class phy_gao_058 : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run; reloading the
	/// scene overwrites it.
	/// </summary>
	public static phy_gao_058 instance;

	private Button againButton;
    private Button vragainButton;

	public Transform tuVRNoClickButtom;

	public Transform tuVRNoClickTop;

	public Transform biaoVRNoClickButtom;

	public Transform biaoVRNoClickTop;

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
	/// <summary>
	/// Moves only forward and only inside CheckState, by at most one stage per call, and only while
	/// doesDianYuan and doesTongDian are both true.
	/// </summary>
	public Step step;

	public Transform xueShengDianYuan;
	public Transform trigger_DianYuan;
	public bool doesDianYuan;

	/// <summary>
	/// Latches a press so that holding the click toggles doesDianYuan once; it is cleared on
	/// release.
	/// </summary>
	private bool isTouchingDianYuan;
	public Slider dianYuanSlider;
    public Slider dianYuanVRSlider;

	public Transform lightKaiGuan;
	private Material lightMaterial;



	public Transform rotateKaiGuan;
	public Transform moveKaiGuan;
	private Transform lookPos;
	public bool doesTongDian;

	private bool isMovingKaiGuan;
	/// <summary>
	/// Angle threshold in degrees: a lever target from 0 up to rightDeg counts as closed and sets
	/// doesTongDian or doesDuanLu true; a target above it counts as open. Targets are also clamped
	/// to 0..60.
	/// </summary>
	public float rightDeg;
	public Slider kaiGuanSlider;
    public Slider kaiGuanSliderVR;

	/// <summary>
	/// Target z rotation that CheckKaiGuan eases rotateKaiGuan toward every frame; tarDeg2 plays
	/// the same role for rotateDuanLu.
	/// </summary>
	private float tarDeg1;

	public Transform rotateDuanLu;
	public Transform moveDuanLu;

	private Transform lookPos2;
	public bool doesDuanLu;

	private bool isMovingDuan;
	public Slider dianGanSlider;
    public Slider dianGanSliderVR;
    private float tarDeg2;

    public bool isZhiLiu;
	public Button switchButton;
	public Button switchButtonVR;
	public Transform[] line1Points;
	public Transform[] line2Points;

	public Transform dengPao;
	private Light lightDengPao;
	/// <summary>
	/// CheckState sets this to 0, intensityAn or intensityLiang, and CheckLightIntensity eases
	/// lightDengPao.intensity toward it at rate lerpLight.
	/// </summary>
	private float tarIntensity;
	public float intensityLiang;
	public float intensityAn;
	private float lerpLight;
	public float lerpLightSlow;
	public float lerpLightQuick;

	/// <summary>
	/// While raised, SetDianYuan and SetDianYuanVR return early, so the slider writes in Start and
	/// ChangeDianYuan do not toggle the state a second time.
	/// </summary>
	private bool isChangingUI;
	public float lerpValue;
	/// <summary>
	/// True while a delayed DaKaiDianYuan or BiHeKaiGuan call is pending. It blocks the click
	/// toggle, the KaiGuan drag and every slider handler, and each of those two Invoke targets
	/// clears it.
	/// </summary>
	private bool isChanging;

	public phy_gao_DianXueVRMove vrMove;

	public Transform zhiLiuLeft;
	public Transform zhiLiuRight;
	public Transform jiaoLiuLeft;
	public Transform jiaoLiuRight;
	public Text restartText;
	public Text vrrestartText;
	public Text kaiGuanSdTx;
    public Text vrkaiGuanSdTx;
    public TextMesh kaiGuanATx;
    public TextMesh kaiGuanBTx;
    public TextMesh dengPaoTx;
    public TextMesh dianRongTx;
	public void ChangeLanguage()
	{
		restartText.text = Lab3D.languagesDic["重置场景"];
		vrrestartText.text = Lab3D.languagesDic["重置场景"];

		kaiGuanSdTx.text = Lab3D.languagesDic["开关闭合"];
		vrkaiGuanSdTx.text = Lab3D.languagesDic["开关闭合"];

		switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流输电"];
		switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流输电"];
	}

    void Start()
    {
		// Runs before any other setup, so it may use only the serialized Text fields and
		// Lab3D.languagesDic.
		ChangeLanguage();

		instance = this;

		canvas = GameObject.Find("Canvas").transform;

		vrcanvas = GameObject.Find("VRCanvas").transform;

		againButton = canvas.Find("AgainButton").GetComponent<Button>();
		againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

		Lab3D.labScene.initCameraPosition1 = new Vector3(0,0.518f,-1.062f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0,0.35f,0);

		Lab3D.currentSceneName = "phy_gao_058";
		Lab3D.currentSceneTitleName = "电路组装实验";
		Lab3D.currentSceneNotesName = "大面积光伏导入课程素材";

		Lab3D.titleNamePY = "dlzzsy";

		// The first prompt is posted before the controls are reset. The lever resets below do call
		// CheckState, but doesDianYuan is false, so CheckState returns before reaching the step
		// switch.
		StartStep1();

		doesDianYuan = false;
		isTouchingDianYuan = false;

		// Reading .material gives this renderer its own material instance, so emission changes
		// affect only lightKaiGuan; OnDestroy sets its emission back to black.
		lightMaterial = lightKaiGuan.GetComponent<MeshRenderer>().material;
		lightMaterial.EnableKeyword("_EMISSION");
		lightMaterial.SetColor("_EmissionColor",new Color(0.1f,0.1f,0.1f));
		lightKaiGuan.GetChild(0).gameObject.SetActive(false);

		isChangingUI = true;
		dianYuanSlider.value = 0;
		dianYuanVRSlider.value = 0;
		isChangingUI = false;

		lookPos = rotateKaiGuan.GetChild(0);
		doesTongDian = false;
		isMovingKaiGuan =false;
		tarDeg1 = 60;
		// Passing 60 opens the lever only when rightDeg is below 60; with rightDeg at 60 or more
		// the lever counts as closed.
		ChangeKaiGuanDeg(60);
		SetKaiGuanTrigger(60);

		lookPos2 = rotateDuanLu.GetChild(0);
		doesDuanLu = false;
		isMovingDuan = false;
		tarDeg2 = 60;
		ChangeDuanLuDeg(60);
		SetDuanLuTrigger(60);

		// Child 1 carries the Light, and child 0 is shown and hidden together with it; both start
		// hidden with zero intensity.
		lightDengPao = dengPao.GetChild(1).GetComponent<Light>();
		dengPao.GetChild(0).gameObject.SetActive(false);
		dengPao.GetChild(1).gameObject.SetActive(false);
		lightDengPao.intensity = 0;
		tarIntensity = 0;

		lerpLight = lerpLightQuick;
		isZhiLiu = true;

		switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流输电"];
		switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流输电"];
		isChanging = false;
    }
	IEnumerator ChangeViewPos()
	{
		yield return new WaitForSeconds(0.1f);
	}

	private void Update()
    {
        // Re-evaluated every frame, so the VR canvas takes raycasts only while
        // CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
		// The input polls run first, and any of them may call CheckState and change tarIntensity;
		// the light then eases toward the new target in the same frame.
		CheckDianYuan();
        CheckKaiGuan();
		CheckDuanLu();
		CheckLightIntensity();
	}
	/// <summary>
	/// Works in two stages. First the light: it shows only with doesDianYuan and doesTongDian. With
	/// isZhiLiu true it also needs doesDuanLu to take intensityLiang and is hidden otherwise; with
	/// isZhiLiu false it takes intensityLiang or intensityAn. Second, the step may advance.
	/// </summary>
	private void CheckState()
	{
		if(doesDianYuan)
		{
			if(doesTongDian)
			{
				dengPao.GetChild(0).gameObject.SetActive(true);
				dengPao.GetChild(1).gameObject.SetActive(true);
				if(isZhiLiu)
				{
					if(doesDuanLu)
					{
						tarIntensity = intensityLiang;
					}
					else
					{
						dengPao.GetChild(0).gameObject.SetActive(false);
						dengPao.GetChild(1).gameObject.SetActive(false);
						tarIntensity = 0;
					}
				}
				else
				{
					if(doesDuanLu)
					{
						tarIntensity = intensityLiang;
					}
					else
					{
						tarIntensity = intensityAn;
					}
				}
			}
			else
			{
				dengPao.GetChild(0).gameObject.SetActive(false);
				dengPao.GetChild(1).gameObject.SetActive(false);
				tarIntensity = 0;
			}
		}
		else
		{
			dengPao.GetChild(0).gameObject.SetActive(false);
			dengPao.GetChild(1).gameObject.SetActive(false);
			tarIntensity = 0;
		}

		if(!doesDianYuan || !doesTongDian)
		{
			return;
		}

		// Example: in step1 with isZhiLiu true, opening the DuanLu lever gives step2 and closing
		// it gives step3. Turning isZhiLiu off with that lever open gives step4, and closing it
		// gives step5. step5 has no case, so the sequence stops there.
		switch(step)
		{
			case Step.step1:
				if(isZhiLiu)
				{
					if(!doesDuanLu)
					{
						StartStep2();
					}
				}
				break;
			case Step.step2:
				if(isZhiLiu)
				{
					if(doesDuanLu)
					{
						StartStep3();
					}
				}
				break;
			case Step.step3:
				if(!isZhiLiu)
				{
					if(!doesDuanLu)
					{
						StartStep4();
					}
				}
				break;
			case Step.step4:
				if(!isZhiLiu)
				{
					if(doesDuanLu)
					{
						StartStep5();
					}
				}
				break;
		}
	}

	private void CheckDianYuan()
	{
		if(isChanging)
		{
			return;
		}

		// Acts only while Lab3D.mouseState is 1 and trigger_DianYuan is on layer 8. Release puts
		// the layer back to 0, so each new toggle needs the layer set to 8 again.
		if(Lab3D.mouseState == 1 && trigger_DianYuan.gameObject.layer == 8)
		{
			if(isTouchingDianYuan)
			{
				return;
			}
			isTouchingDianYuan = true;
			if(!doesDianYuan)
			{
				ChangeDianYuan(true);
			}
			else
			{
				ChangeDianYuan(false);
			}
		}
		else
		{
			if(isTouchingDianYuan)
			{
				isTouchingDianYuan = false;
				trigger_DianYuan.gameObject.layer = 0;
				ShowLine.UseObj = null;
			}
		}
	}

	public void SetDianYuan()
	{
		if(isChanging)
		{
			return;
		}

		if(isChangingUI)
		{
			return;
		}

		// Only exact values of 0 and 1 act, and nothing changes when the state already matches.
		if(dianYuanSlider.value == 1)
		{
			if(!doesDianYuan)
			{
				ChangeDianYuan(true);
			}
		}
		else if(dianYuanSlider.value == 0)
		{
			if(doesDianYuan)
			{
				ChangeDianYuan(false);
			}
		}
	}

	public void SetDianYuanVR()
	{
        if (isChanging)
        {
            return;
        }

		if(isChangingUI)
		{
			return;
		}

		if(dianYuanVRSlider.value == 1)
		{
			ChangeDianYuan(true);
		}
		else if(dianYuanVRSlider.value == 0)
		{
			ChangeDianYuan(false);
		}
	}

	/// <summary>
	/// Turning on while doesTongDian is true first forces the KaiGuan lever open and sets
	/// isChanging. DaKaiDianYuan then calls back here with true after 0.5 s. Both branches sync the
	/// xueShengDianYuan rotation, both sliders and the emission colour before CheckState.
	/// </summary>
	private void ChangeDianYuan(bool state)
	{
		if(state)
		{
			if(doesTongDian)
			{
				isChanging = true;
				ChangeKaiGuanDeg(60);
				SetKaiGuanTrigger(60);
				Invoke("DaKaiDianYuan",0.5f);
			}
			doesDianYuan = true;
			xueShengDianYuan.localEulerAngles = new Vector3(0,-270,-20);
			isChangingUI = true;
			dianYuanSlider.value = 1;
			dianYuanVRSlider.value = 1;
			isChangingUI = false;
			lightKaiGuan.GetChild(0).gameObject.SetActive(true);
			lightMaterial.SetColor("_EmissionColor",new Color(0,0.6f,0));
		}
		else
		{
			doesDianYuan = false;
			xueShengDianYuan.localEulerAngles = new Vector3(0,-270,20);
			isChangingUI = true;
			dianYuanSlider.value = 0;
			dianYuanVRSlider.value = 0;
			isChangingUI = false;
			lightKaiGuan.GetChild(0).gameObject.SetActive(false);
			lightMaterial.SetColor("_EmissionColor",new Color(0,0,0));
		}
		CheckState();
	}
	/// <summary>
	/// Invoke target: clears isChanging, then closes the KaiGuan lever and snaps its drag handle to
	/// the closed pose.
	/// </summary>
	private void BiHeKaiGuan()
	{
		isChanging = false;
		ChangeKaiGuanDeg(0);
		SetKaiGuanTrigger(0);
	}
	/// <summary>
	/// While a drag is held, the first frame only sets isMovingKaiGuan. Later frames use the angle
	/// between world +x and the handle's offset from the pivot as the target. On release the lever
	/// snaps: 0 to 30 degrees closes it, above 30 opens it, and the handle is moved to match.
	/// </summary>
	public void CheckKaiGuan()
	{
        if (!isChanging)
        {
            if (Lab3D.mouseState == 1 && moveKaiGuan.gameObject.layer == 8)
            {
                if (isMovingKaiGuan)
                {
                    // Vector3.Angle returns 0..180, and ChangeKaiGuanDeg clamps that to 0..60. An
                    // offset of (1,1,0) gives 45, which snaps open on release.
                    tarDeg1 = Vector3.Angle(Vector3.right, moveKaiGuan.position - rotateKaiGuan.position);
                    ChangeKaiGuanDeg(tarDeg1);
                }
                else
                {
                    isMovingKaiGuan = true;
                }
            }
            else
            {
                if (isMovingKaiGuan)
                {
                    isMovingKaiGuan = false;

                    moveKaiGuan.gameObject.layer = 0;

                    ShowLine.UseObj = null;

                    tarDeg1 = Vector3.Angle(Vector3.right, moveKaiGuan.position - rotateKaiGuan.position);
                    if (tarDeg1 >= 0 && tarDeg1 <= 30)
                    {
                        ChangeKaiGuanDeg(0);
                        SetKaiGuanTrigger(0);
                    }
                    else if (tarDeg1 >= 30)
                    {
                        ChangeKaiGuanDeg(60);
                        SetKaiGuanTrigger(60);
                    }
                }
            }
        }

        // This easing step runs every frame, even while isChanging is set. Each frame it closes
        // the fraction lerpValue of the remaining gap. With lerpValue 0.2, moving from 60 toward 0
        // gives 48, then 38.4, and it stops within 0.1 degree.
        float deg = rotateKaiGuan.localEulerAngles.z;
        if (Mathf.Abs(tarDeg1 - deg) >= 0.1f)
        {
            rotateKaiGuan.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(deg, tarDeg1, lerpValue));
        }
    }
    /// <summary>
    /// Returns when both sliders already agree, which is always true just after ChangeKaiGuanDeg
    /// writes both, so only a change made to this slider alone gets through.
    /// </summary>
    public void SetKaiGuan()
	{
		if(isChanging)
		{
			return;
		}

		if(kaiGuanSlider.value == kaiGuanSliderVR.value)
		{
			return;
		}

		if(kaiGuanSlider.value == 0)
		{
			if(doesTongDian)
			{
				doesTongDian = false;
				ChangeKaiGuanDeg(60);
				SetKaiGuanTrigger(60);
			}
		}
		else if(kaiGuanSlider.value == 1)
		{
			if(!doesTongDian)
			{
				doesTongDian = true;
				ChangeKaiGuanDeg(0);
				SetKaiGuanTrigger(0);
			}
		}
	}

	public void SetKaiGuanVR()
	{
        if (isChanging)
        {
            return;
        }

        if (kaiGuanSliderVR.value == kaiGuanSlider.value)
        {
            return;
        }

        if (kaiGuanSliderVR.value == 0)
        {
            if (doesTongDian)
            {
                doesTongDian = false;
                ChangeKaiGuanDeg(60);
                SetKaiGuanTrigger(60);
            }
        }
        else if (kaiGuanSliderVR.value == 1)
        {
            if (!doesTongDian)
            {
                doesTongDian = true;
                ChangeKaiGuanDeg(0);
                SetKaiGuanTrigger(0);
            }
        }
    }
	/// <summary>
	/// Compares deg with rightDeg and writes both sliders to 1 or 0 to match. A negative deg fits
	/// neither branch, so only CheckState runs.
	/// </summary>
	private void ChangeKaiGuanDeg(float deg)
	{
		if(deg >= 0 && deg <= rightDeg)
		{
			doesTongDian = true;
			tarDeg1 = Mathf.Clamp(deg,0,60);
			kaiGuanSlider.value = 1;
			kaiGuanSliderVR.value = 1;
		}
		else if(deg >= rightDeg)
		{
			doesTongDian = false;
			tarDeg1 = Mathf.Clamp(deg,0,60);
			kaiGuanSlider.value = 0;
			kaiGuanSliderVR.value = 0;
		}

		CheckState();
	}
	/// <summary>
	/// Only 0 and 60 are handled. The handle is placed at fixed world coordinates, so moving the
	/// lever rig in the scene means changing these values.
	/// </summary>
	private void SetKaiGuanTrigger(int value)
	{
		if(value == 0)
		{
			moveKaiGuan.position = new Vector3(0.042f,0.031f,-0.186f);

			moveKaiGuan.eulerAngles = new Vector3(0,0,0);
		}
		else if(value == 60)
		{
			moveKaiGuan.position = new Vector3(0.002f,0.1f,-0.186f);

			moveKaiGuan.eulerAngles = new Vector3(0,0,60);
		}
		
	}
	/// <summary>
	/// Uses the same drag, snap and easing scheme as CheckKaiGuan for rotateDuanLu and tarDeg2, but
	/// has no isChanging check.
	/// </summary>
	private void CheckDuanLu()
	{
		if(Lab3D.mouseState == 1 && moveDuanLu.gameObject.layer == 8)
		{
			if(isMovingDuan)
			{
				tarDeg2 = Vector3.Angle(Vector3.right, moveDuanLu.position - rotateDuanLu.position);
				ChangeDuanLuDeg(tarDeg2);
			}
			else
			{
				isMovingDuan = true;
			}
		}
		else
		{
			if(isMovingDuan)
			{
				isMovingDuan = false;
				moveDuanLu.gameObject.layer = 0;
				ShowLine.UseObj = null;

				tarDeg2 = Vector3.Angle(Vector3.right, moveDuanLu.position - rotateDuanLu.position);
				if(tarDeg2 >= 0 && tarDeg2 <= 30)
				{
					ChangeDuanLuDeg(0);
					SetDuanLuTrigger(0);
				}
				else if(tarDeg2 >= 30)
				{
					ChangeDuanLuDeg(60);
					SetDuanLuTrigger(60);
				}
			}
		}

		float deg = rotateDuanLu.localEulerAngles.z;
		if(Mathf.Abs(tarDeg2 - deg) >= 0.1f)
		{
			rotateDuanLu.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(deg, tarDeg2, lerpValue));
		}
	}
	/// <summary>
	/// Works like SetKaiGuan, but drives doesDuanLu from the dianGan sliders.
	/// </summary>
	public void SetDianGan()
	{
		if(isChanging)
		{
			return;
		}

		if(dianGanSlider.value == dianGanSliderVR.value)
		{
			return;
		}

		if(dianGanSlider.value == 0)
		{
			if(doesDuanLu)
			{
				doesDuanLu = false;
				ChangeDuanLuDeg(60);
				SetDuanLuTrigger(60);
			}
		}
		else if(dianGanSlider.value == 1)
		{
			if(!doesDuanLu)
			{
				doesDuanLu = true;
				ChangeDuanLuDeg(0);
				SetDuanLuTrigger(0);
			}
		}
	}
	public void SetDianGanVR()
	{
		if(isChanging)
		{
			return;
		}

		if(dianGanSliderVR.value == dianGanSlider.value)
		{
			return;
		}

		if(dianGanSliderVR.value == 0)
		{
			if(doesDuanLu)
			{
				doesDuanLu = false;

				ChangeDuanLuDeg(60);
				SetDuanLuTrigger(60);
			}
		}
		else if(dianGanSliderVR.value == 1)
		{
			if(!doesDuanLu)
			{
				doesDuanLu = true;

				ChangeDuanLuDeg(0);
				SetDuanLuTrigger(0);
			}
		}
	}
	/// <summary>
	/// Uses the same classification as ChangeKaiGuanDeg, setting doesDuanLu and both dianGan
	/// sliders.
	/// </summary>
	private void ChangeDuanLuDeg(float deg)
	{
		if(deg >= 0 && deg <= rightDeg)
		{
			doesDuanLu = true;
			tarDeg2 = Mathf.Clamp(deg,0,60);
			dianGanSlider.value = 1;
			dianGanSliderVR.value = 1;
		}
		else if(deg > rightDeg)
		{
			doesDuanLu = false;
			tarDeg2 = Mathf.Clamp(deg, 0, 60);
			dianGanSlider.value = 0;
			dianGanSliderVR.value = 0;
		}

		CheckState();
	}
	private void SetDuanLuTrigger(int value)
	{
		if(value == 0)
		{
			moveDuanLu.position = new Vector3(-0.355f,0.031f,0.231f);
			moveDuanLu.eulerAngles = new Vector3(0,0,0);
		}
		else if(value == 60)
		{
			moveDuanLu.position = new Vector3(-0.385f,0.1f,0.231f);
			moveDuanLu.eulerAngles = new Vector3(0,0,60);
		}
	}

	private void CheckLightIntensity()
	{
		// Each frame this closes the fraction lerpLight of the remaining gap, and it stops once
		// within 0.01 of tarIntensity.
		float tarNumber = lightDengPao.intensity;
		if(Mathf.Abs(tarIntensity - tarNumber) >= 0.01f)
		{
			lightDengPao.intensity = Mathf.Lerp(tarNumber, tarIntensity, lerpLight);
		}
	}
	/// <summary>
	/// While a timed change is pending, this only re-evaluates the lamp. Otherwise a power-on state
	/// is dropped before the current type is flipped. With the switch closed, DaKaiDianYuan (at
	/// 0.5 s) runs before BiHeKaiGuan (at 0.55 s), so power returns while the switch is open and
	/// the switch then closes again.
	/// </summary>
	public void SwitchDianYuan()
	{
		if(isChanging)
		{
			CheckState();
			return;
		}

		if(doesDianYuan)
		{
			isChanging = true;
			ChangeDianYuan(false);
			if(doesTongDian)
			{
				ChangeKaiGuanDeg(60f);
				SetKaiGuanTrigger(60);
				Invoke("DaKaiDianYuan",0.5f);
				Invoke("BiHeKaiGuan",0.55f);
			}
			else
			{
				Invoke("BiHeKaiGuan",0.5f);
			}
		}

		// Flipping isZhiLiu shifts every transform in line1Points and line2Points by 0.105 along
		// world x: +x when turning isZhiLiu off and -x when turning it back on, so two toggles
		// return them to their start.
		Vector3 tarV = new Vector3();
		if(isZhiLiu)
		{
			isZhiLiu = false;
			for(int i = 0;i < line1Points.Length ; ++i)
			{
				tarV = line1Points[i].position;
				tarV.x += 0.105f;
				line1Points[i].position = tarV;
			}
			for(int i = 0;i < line2Points.Length ; ++i)
			{
				tarV = line2Points[i].position;
				tarV.x += 0.105f;
				
				line2Points[i].position = tarV; 
			}

			switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["交流输电"];
			switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["交流输电"];
			// This needs vrMove.moveObjs to have an element at index 2 whose moveFollow holds at
			// least two entries; the follow targets swap between the jiaoLiu and zhiLiu
			// transforms.
			vrMove.moveObjs[2].moveFollow[0] = jiaoLiuLeft;
			vrMove.moveObjs[2].moveFollow[1] = jiaoLiuRight;
		}
		else
		{
			isZhiLiu = true;
			for(int i = 0;i < line1Points.Length ; ++i)
			{
				tarV = line1Points[i].position;
				tarV.x -= 0.105f;
				line1Points[i].position = tarV;
			}
			for(int i = 0;i < line2Points.Length ; ++i)
			{
				tarV = line2Points[i].position;
				tarV.x -= 0.105f;
				
				line2Points[i].position = tarV;
			}
			switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流输电"];
			switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["直流输电"];
			vrMove.moveObjs[2].moveFollow[0] = zhiLiuLeft;
			vrMove.moveObjs[2].moveFollow[1] = zhiLiuRight;
		}

		// Runs after isZhiLiu flips. This lets step3 advance to step4, and step4 to step5, with no
		// other control changed.
		CheckState();
	}
	/// <summary>
	/// Invoke target: clears isChanging, then turns doesDianYuan back on through ChangeDianYuan.
	/// </summary>
	private void DaKaiDianYuan()
	{
		isChanging = false;
		ChangeDianYuan(true);
	}
	/// <summary>
	/// Each StartStepN posts its prompt through TiShiCtrl.instance and sets step. Start calls
	/// StartStep1; CheckState calls StartStep2 through StartStep5.
	/// </summary>
	public void StartStep1()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["粉色"],Lab3D.languagesDic["光伏发电送往远方，依次完成电源处于直流输电、大面积光伏电流可视化、组件的I-V特性曲线绘制、输电线路用户端电子组装。"]);
		step = Step.step1;
	}

	public void StartStep2()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["蓝色"],Lab3D.languagesDic["使用工具栏里电阻，连接电阻左端接电源引线，将两支路串起来"]);
		step = Step.step2;
	}

	public void StartStep3()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["橙色"],Lab3D.languagesDic["将工具栏里的电容，并联连接在电阻右侧，将两支路重新并联起来。"]);
		step = Step.step3;
	}

	public void StartStep4()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["红色"],Lab3D.languagesDic["将电地极分别与电源负极和电阻右端连接"]);
		step = Step.step4;
	}

	public void StartStep5()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["紫色"],Lab3D.languagesDic["将电源开关闭合，电容和LED组成的支路通路试验完成，使用者屏幕上会亮起灯光"]);
		step = Step.step5;
	}


	/// <summary>
	/// Reloading by name runs Start again on fresh objects, which resets every control and step.
	/// </summary>
	private void RestartScene()
	{
		SceneManager.LoadScene("phy_gao_058");
	}

	public void OnApplicationQuit()
	{
	}

	private void OnDestroy()
	{
		
		// Sets the emission of the runtime material instance back to black.
		lightMaterial.SetColor("_EmissionColor",new Color(0,0,0));
	}
}
