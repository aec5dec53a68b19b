/*
 * Runs a scene of four pendulum-like balls that swing about their X axis once either of two
 * mirrored sliders is moved, and keeps a movable object, yanShiQi, either frozen at or eased back
 * to its starting pose depending on the camera mode. Start records that pose, wires both restart
 * buttons and shows the first step message. Update then drives the swing and the pose each frame
 * from state shared with Lab3D and CameraMain_S.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class phy_gao_081 : MonoBehaviour
{
	public static phy_gao_081 instance;

	Button againButton;
	Button vragainButton;
	Transform canvas;
	Transform vrcanvas;
	Transform cameraMain;
	public Slider slider;
	public Slider vrSlider;

	public GameObject qiuA;
	public GameObject qiuB;
	public GameObject qiuC;
	public GameObject qiuD;
	/// <summary>
	/// Swing amplitudes in degrees: A follows the slider directly, while B ramps up to A and also
	/// scales C and D.
	/// </summary>
	float zhengfuA;
	float zhengfuB;
	float zhengfuC;
	float zhengfuD;
	float lengthA;
	float lengthB;
	float lengthC;
	float lengthD;

	float rotateA;
	float rotateB;
	float rotateC;
	float rotateD;

	float timeT;
	float timeB;
	float timeC;
	float timeD;
	bool isMove;

	public Transform yanShiQi;
	public bool isSelectLookMove;
	public float moveSpeed;
	public Vector3 targetPos;
	public Quaternion targetRot;

	public Text restartText;
	public Text vrrestartText;
	public Text kaiGuanSliderText;
	public Text vrkaiGuanSliderText;
	public void ChangeLanguage()
	{
		restartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
		vrrestartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
	}

	void Start ()
	{
		// Registers the scene with Lab3D before the camera and UI setup below use it.
		Lab3D.currentSceneName = "phy_gao_081";
		Lab3D.currentSceneTitleName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(78646);
		Lab3D.currentSceneNotesName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(78664);
		Lab3D.titleNamePY = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(78750);
		instance = this;
		Lab3D.labScene.initCameraPosition1 = new Vector3(0, 1.110f, -1.300f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.720f, 0f);
        lengthA = 2f;
        zhengfuA = 0f;
        rotateA = 0f;
        lengthB = 2f;
		zhengfuB = 0f;
		timeB = 0f;
        rotateB = 0f;
        lengthC = 1f;
		zhengfuC = 0f;
		timeC = 0f;
        rotateC = 0f;
        lengthD = 3f;
		zhengfuD = 0f;
		timeD = 0f;
        rotateD = 0f;
        timeT = 0f;
		canvas = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(498)).transform;
		vrcanvas = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4228)).transform;
		againButton = canvas.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35754)).GetComponent<Button>();
		againButton.onClick.AddListener (RestartScene);
		vragainButton = vrcanvas.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35754)).GetComponent<Button>();
		vragainButton.onClick.AddListener (RestartScene);

        ChangeLanguage();
		//输入移动位置
		targetPos = yanShiQi.position;
		BuZhouYi();
		targetRot = yanShiQi.rotation;
	}

	//=================相机视角变化=================
	IEnumerator ChangeViewPos ()
	{
		yield return new WaitForSeconds (0.1f);
	}

	//=============重启本场景=============
	void RestartScene ()
	{
		SceneManager.LoadScene ("phy_gao_081");
	}

	void Update ()
	{
		// The world-space canvas only takes raycasts while CameraMain_S.IsChange is set.
		if (CameraMain_S.IsChange)
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true; 
		}
		else
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false; 
		}

		// Once set, isMove is never cleared here, so the swing keeps running until the scene
		// reloads.
		if (slider.value != 0f || vrSlider.value != 0f)
		{
			if (Lab3D.mouseState == MouseState.OnlyShort)
			{
				isMove = true;
			}
		}

		if (isMove)
		{
			// The slider value is scaled by 30, so a value of 0.5 gives a 15 degree amplitude.
			zhengfuA = slider.GetComponent<Slider>().value * 30f;

			timeT = timeT + Time.deltaTime;
			// At 6 rad/s the period is 2π/6, about 1.05 s. C leads by a quarter period at one
			// eighth of B's amplitude, and D is half a period out at one sixth.
			rotateA = zhengfuA * Mathf.Sin(6 * timeT);
			rotateB = zhengfuB * Mathf.Sin(6 * timeT);
			rotateC = zhengfuB / 8f * Mathf.Sin(6 * timeT + Mathf.PI / 2);
			rotateD = zhengfuB / 6f * Mathf.Sin(6 * timeT + Mathf.PI);

			qiuA.transform.eulerAngles = new Vector3 (rotateA, 0, 0);
			qiuB.transform.eulerAngles = new Vector3 (rotateB, 0, 0);
			qiuC.transform.eulerAngles = new Vector3 (rotateC, 0, 0);
			qiuD.transform.eulerAngles = new Vector3 (rotateD, 0, 0);
			//
			if (zhengfuB < zhengfuA)
			{
				zhengfuB = zhengfuB + 0.02f;
			}
			else
			{
				zhengfuB = zhengfuA;
			}
		}

		if (CameraMain_S.IsChange)
		{
			if (isMove)
			{
				// Once the swing starts, the tag is switched, the player control is refreshed and
				// yanShiQi is put back at its start pose.
				if (yanShiQi.tag == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150))
				{
					yanShiQi.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36152);
					Lab3D.UpdatePlayerAndPlayerControl();
					yanShiQi.position = targetPos;
					yanShiQi.rotation = targetRot;
				}
			}
			else if (yanShiQi.tag == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36152))
			{
				yanShiQi.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150);
				Lab3D.UpdatePlayerAndPlayerControl();
			}

			#region 恢复
			if (isSelectLookMove)
			{
				if (Lab3D.mouseState != MouseState.OnlyLong)
				{
					yanShiQi.gameObject.layer = 0;
					// Eases back by a fraction of moveSpeed times deltaTime each frame, then snaps
					// exactly once within 0.001 of the target.
					yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
					yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
					Vector3 vecMinus = yanShiQi.position - targetPos;
					if (vecMinus.magnitude < 0.001f)
					{
						yanShiQi.position = targetPos;
						yanShiQi.rotation = targetRot;
						isSelectLookMove = false;
					}
				}
			}
			#endregion
		}
		else
		{
			if (yanShiQi.tag != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150))
			{
				// This early return also skips the layer-8 check below, so a long press only arms
				// the ease-back in camera-change mode or on the frame the tag flips.
				return;
			}
			yanShiQi.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36152);
			Lab3D.UpdatePlayerAndPlayerControl();
			yanShiQi.position = targetPos;
			yanShiQi.rotation = targetRot;
			isSelectLookMove = false;
		}

		// A long press while yanShiQi is on layer 8 arms the ease-back, and the ease-back sets the
		// layer to 0 as it runs.
		if (yanShiQi.gameObject.layer == 8)
		{
			if (Lab3D.mouseState == MouseState.OnlyLong)
			{
				isSelectLookMove = true;
			}
		}
	}

	public void OnChangeValue(Slider sliders)
	{
		// Copies the changed slider's value to the other so both always hold the same value.
		if (sliders == slider)
		{
            vrSlider.value = slider.value;
		}
		else if (sliders == vrSlider)
		{
            slider.value = vrSlider.value;
		}
	}

	static void BuZhouYi ()
	{
		// Shows the step message built from two localized strings.
		TiShiCtrl.instance.BuZhouMess (Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36244)], 
			Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36254)]);
	}

	public void OnApplicationQuit ()
	{
	}
}
