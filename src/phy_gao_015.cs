/*
 * Runs a magnet-and-ball physics lab scene. At start it registers the scene name, note and title
 * keys and the initial camera points with Lab3D, wires both restart buttons to reload the scene,
 * and shows localized button texts. Each frame it turns the VR canvas raycaster on or off from the
 * camera change flag, couples the magnet and its pointer object, and pulses an arrow's X scale.
 * The release button resets the ball through phy_gao_015_Ball.instance.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.Security.Cryptography;

public class phy_gao_015 : MonoBehaviour
{
	public static phy_gao_015 instance;      //声明一个静态的实例对象去保存场景中的类，方便获取修改 

	

	//与标题相关
	private Button againButton;                            //重新开始按钮
	private Button vragainButton;                            //vr重新开始按钮
	private Transform canvas;
	private Transform vrcanvas;

	private Transform cameraMain;

	public Transform dir;

	public Transform ciTie;
	public Transform huxingjiantou;

	public float huxingjiantoulocalScaleX;

	public bool isAdd;

	public int count;









	public Text restartText;
	public Text vrrestartText;
	public Text releaseButtonText;
	public Text vrreleaseButtonText;

	

	public void ChangeLanguage()
	{
		restartText.text = Lab3D.languagesDic["4"];
		vrrestartText.text = Lab3D.languagesDic["4"];
		releaseButtonText.text = Lab3D.languagesDic["13"];
		vrreleaseButtonText.text = Lab3D.languagesDic["13"];
		
		Lab3D.ChangePanelControlButton(vrrestartText);
		Lab3D.ChangePanelControlButton(vrreleaseButtonText);
	}









    // Use this for initialization
    void Start()
    {	
    	count = 0;
    	isAdd = true;

	    huxingjiantoulocalScaleX = 0.75f;
    	
	
		// Must be found before the VR button is wired below, and Update also reads it every frame.
		vrcanvas  = GameObject.Find("VR_canvas").transform;

		Lab3D.titleNamePY = "Physics/Pre-MiddleSchool/phy_gao_015";   //设置预习标题  
		BuZhouYi();





		Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.63f, -1.3f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.34f, 0f);




		Lab3D.currentSceneName = "phy_gao_015";   //设置实验名称
		Lab3D.currentSceneNotesName = "Physics_pre-middleschool_phy_gao_015_Notes";
		Lab3D.currentSceneTitleName = "Physics_pre-middleschool_phy_gao_015_SceneTitle";









		canvas = GameObject.Find ("NewCanvas_1(Clone)").transform;
		againButton =  canvas.Find ("UI_Panel/Button_01").GetComponent<Button>();
		againButton.onClick.AddListener (RestartScene);
		
		vragainButton = vrcanvas.Find ("UI_Panel/Button_01").GetComponent<Button>();
		vragainButton.onClick.AddListener (RestartScene);



		

		ChangeLanguage();



		// Assigned last, so other scripts that read instance before this Start finishes get the
		// previous value.
		instance = this;
	}



	IEnumerator ChangeViewPos()
	{	
		yield return new WaitForSeconds(0.1f);


	}
	private void RestartScene()
	{
		//重新加载场景
		SceneManager.LoadScene("phy_gao_015");
	}
	// Update is called once per frame
	void Update()
	{	
		
		
		//判断镜头是否发生改变，并且UI为可见状态时，改变镜头时，UI不可见
		if(CameraMain_S.IsChange == true)
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
		}
		else if(CameraMain_S.IsChange == false)
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
		}
			




		
		// While dir is on layer 8 and Lab3D.mouseState is 1, the magnet turns to face dir, with
		// world down as its up vector. Otherwise dir is snapped back 0.1 units ahead of the
		// magnet, so the two always stay linked.
		if(dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			ciTie.LookAt(dir, Vector3.down);
		}
		else
		{
			dir.position = ciTie.position + ciTie.forward.normalized * 0.1f;
		}

		//改变量程，每隔短时间加入
		count += 1;

		// The scale changes once per frame, not per second. Traced from 0.75: after 100 frames of
		// +0.0025 it reaches 1.0, then 100 frames of -0.0025 bring it back to 0.75, giving a
		// 200-frame cycle.
		if(isAdd)
		{
			huxingjiantoulocalScaleX += 0.0025f;

			if(count == 100)
			{
				isAdd = false;
				count = 0;
			}
		}
		else
		{
			huxingjiantoulocalScaleX -= 0.0025f;

			if(count == 100)
			{
				isAdd = true;
				count = 0;
			}
		}

		huxingjiantou.localScale = new Vector3(huxingjiantoulocalScaleX, 1f, 1f);








    }

    public void OnDestroy()
    {
    	// Puts the physics step back to Unity's default 0.02 s when this object is destroyed.
    	Time.fixedDeltaTime = 0.02f;
    }




    public void OnClickReleaseButton()
    {
    	// Velocity is cleared before the move so the ball does not carry momentum into its new
    	// position.
    	phy_gao_015_Ball.instance.ballRigid.velocity = Vector3.zero;
    	phy_gao_015_Ball.instance.transform.position = new Vector3(-0.48f, 0.06f, 0f);




    	phy_gao_015_Ball.instance.ballRigid.drag = 0.2f;
    }














    
    static void BuZhouYi()
	{
		// Needs TiShiCtrl.instance and the language entries to exist already when Start runs.
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["28"], Lab3D.languagesDic["29"]);      //测试用，给提示框赋值
	}




    public void OnApplicationQuit()
	{

	}



}
