/*
 * Each frame this animates a rotating machine and simulates charge building on two stores. Wheels
 * turn and belt textures scroll at rates scaled by beilv, which is read from one of two sliders
 * depending on CameraMain_S.IsChange. While the mouse is held (mouseState 1), handles on layer 8
 * aim the two dianshuazhou axes and the rotate object. Otherwise the handles snap back to their
 * grip transforms. The gap between zuochudian and youchudian then picks one of three cases: a
 * spark with charging, charging alone, or reset. FixedUpdate zeroes physics motion while
 * mouseState is 0 or 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class phy_gao_023_Qidianji : MonoBehaviour
{
	//speed1为车轮速度
	public float speed1;
	private float speed2;
	//speed3为轮带速度
	public float speed3;
	//n为比例系数
	public float n;
	//beilv = 1f是原速   0.5f是二分之一速
	public float beilv;
	//chandianliang 为每秒充电量
	public float chandianliang;
	/// <summary>
	/// Grows positive while charging and is capped at left_max_dianliang.
	/// </summary>
	public float left_dianrong_dianliang;
	/// <summary>
	/// Mirrors the left store with the opposite sign and is capped at right_max_dianliang, so it
	/// grows more negative.
	/// </summary>
	public float right_dianrong_dianliang;
	[HideInInspector]
	public const float left_max_dianliang = 300f;
	[HideInInspector]
	public const float right_max_dianliang = -300f;
	//旋转轴
	public Transform rotateCenter;
	[HideInInspector]
	public Transform xiaqianlun;
	[HideInInspector]
	public Transform xiahoulun;
	[HideInInspector]
	public Transform qianlvdai;
	[HideInInspector]
	public Transform houlvdai;
	[HideInInspector]
	public Transform shangqianlun;
	[HideInInspector]
	public Transform shanghoulun;
	[HideInInspector]
	public Transform left_dianshuazhou;
	[HideInInspector]
	public Transform right_dianshuazhou;
	public Transform right_dir;
	public Transform left_dir;
	public Transform zuoshoubin;
	public Transform youshoubin;
	public Transform rotate;
	public Transform yaogan;
	public Transform rotate_dir;
	public GameObject slider;
	public Transform left;
	public Transform right;
	public Transform zuochudian;
	public Transform youchudian;
	public GameObject fangdian;
	public float maxdistance_flash;
	public GameObject diancha;
	public List<GameObject> shandianLines;
	public int countNum;
	private void Start()
	{
		xiaqianlun = transform.Find("xiaqianlun");
		xiahoulun = transform.Find("xiahoulun");
		qianlvdai = transform.Find("qianlvdai");
		houlvdai = transform.Find("houlvdai");
		shangqianlun = transform.Find("shangqianlun");
		shanghoulun = transform.Find("shanghoulun");
		right_dianshuazhou = transform.Find("right_dianshuazhou");
		left_dianshuazhou = transform.Find("left_dianshuazhou");
		// Computed once here, so later changes to n or speed1 do not reach speed2; e.g. speed1 =
		// 90 and n = 2 give 180.
		speed2 = n * speed1;
		maxdistance_flash = 0.025f;
		countNum = 0;
	}
	private void Update()
	{
		//(轮子)✎﹏增加缩放倍数
		if (CameraMain_S.IsChange) {
			beilv = phy_gao_023.instance.vr_slider.value;
		}else{
			beilv = phy_gao_023.instance.m_slider.value;
		}
		//实际车轮的旋转速度  和虚拟物体一个速度 同时跟着车轮转
		float random0_4 = speed1 * Time.deltaTime*beilv;
		rotateCenter.RotateAround(rotateCenter.position, rotateCenter.up, random0_4);
		xiaqianlun.RotateAround(xiaqianlun.position, xiaqianlun.up, random0_4);
		xiahoulun.RotateAround(xiahoulun.position, xiahoulun.up, random0_4);
		float random0_5 = speed2 * Time.deltaTime*beilv;
		// The two upper wheels get opposite signs, so they spin in opposite directions.
		shangqianlun.RotateAround(shangqianlun.position, shangqianlun.up, -random0_5);
		shanghoulun.RotateAround(shanghoulun.position, shanghoulun.up, random0_5);
		float random0_6 = speed3 * Time.deltaTime*beilv;
		// Reading .material gives this renderer its own material instance; the two belts scroll in
		// opposite directions.
		qianlvdai.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(random0_6, 0);
		houlvdai.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(-random0_6, 0);
		if (right_dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			//实际方点的z轴位置要和轮轴一样
			right_dir.position = new Vector3(right_dir.position.x, right_dir.position.y, right_dianshuazhou.position.z);
			right_dianshuazhou.LookAt(right_dir, Vector3.back);
		}
		else
		{
			right_dir.position = zuoshoubin.position;
			right_dir.rotation = zuoshoubin.rotation;
		}
		if (left_dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			left_dir.position = new Vector3(left_dir.position.x, left_dir.position.y, left_dianshuazhou.position.z);
			left_dianshuazhou.LookAt(left_dir, Vector3.forward);
		}
		else
		{
			left_dir.position = youshoubin.position;
			left_dir.rotation = youshoubin.rotation;
		}
		// Both axes are pinned back to their anchors after aiming, every frame.
		left_dianshuazhou.position = left.position;
		right_dianshuazhou.position = right.position;
		if (rotate_dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			//实际物体旋转中心沿旋转物 z轴运动
			rotate_dir.position = new Vector3(rotate_dir.position.x, rotate_dir.position.y, rotate.position.z);
			rotate.LookAt(rotate_dir, Vector3.forward);
			slider.SetActive(true);
			// While this handle is dragged, the non-VR slider is forced to 0.5 each frame, so
			// beilv becomes 0.5 from the next frame on.
			phy_gao_023.instance.m_slider.value = 0.5f;
		}
		else
		{
			rotate_dir.position = yaogan.position;
			rotate_dir.rotation = yaogan.rotation;
		}
		float distance = Vector3.Distance(zuochudian.position, youchudian.position);
		// The spark case covers gaps above 0.0125 and up to 0.025.
		if (distance <= maxdistance_flash && distance > 0.0125f)
		{
			// A zero slider clears both stores and returns before the clamp.
			if(phy_gao_023.instance.m_slider.value == 0){
				((AudioSource)fangdian.transform.GetComponent("AudioSource")).enabled = false;
				left_dianrong_dianliang = 0f;
				right_dianrong_dianliang = 0f;
				fangdian.SetActive(false);
				return;
			}
			fangdian.SetActive(true);
			fangdian.transform.position = youchudian.position;
			fangdian.transform.LookAt(zuochudian);
			((AudioSource)fangdian.transform.GetComponent("AudioSource")).enabled = true;
			countNum++;
			int n = (countNum / 8) % 4;
			for (int i = 0; i < 4; i++)
			{
				shandianLines[i].SetActive(i == n);
			}
			float random0_1 = chandianliang * beilv * Time.deltaTime;
			left_dianrong_dianliang += random0_1;
			right_dianrong_dianliang -= random0_1;
		}
		else if (distance > maxdistance_flash)
		{
			fangdian.SetActive(false);
			((AudioSource)fangdian.transform.GetComponent("AudioSource")).enabled = false;
			float random0_2 = chandianliang * beilv * Time.deltaTime;
			left_dianrong_dianliang += random0_2;
			right_dianrong_dianliang -= random0_2;
		}
		else
		{
			// A gap of 0.0125 or less discharges both stores at once.
			left_dianrong_dianliang = 0f;
			right_dianrong_dianliang = 0f;
			fangdian.SetActive(false);
			((AudioSource)fangdian.transform.GetComponent("AudioSource")).enabled = false;
			return;
		}
		// The clamp runs only after the two charging branches; e.g. 301 becomes 300, and -305
		// becomes -300 on the next line.
		left_dianrong_dianliang = left_dianrong_dianliang > left_max_dianliang?left_max_dianliang:left_dianrong_dianliang;
		right_dianrong_dianliang = right_dianrong_dianliang < right_max_dianliang?right_max_dianliang:right_dianrong_dianliang;
	}
	private void FixedUpdate()
	{
		switch (Lab3D.mouseState)
		{
			case 0:
			// During states 0 and 1, drift left by physics is cancelled. Other states leave the
			// bodies alone.
			case 1:
				GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
				left_dianshuazhou.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);
				right_dianshuazhou.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);
				break;
			default:
				break;
		}
	}

}
