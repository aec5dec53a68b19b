/*
 * Sets up a measurement scene. On wake it looks up shared controllers on the "MainScripts" object
 * and the VR mover, and finds two distribution panels. On start it randomizes the size and height
 * of the metal and card objects. Each frame it configures the main distribution canvas and shows
 * or hides the VR panel from the CameraMain_S flags. CheckIsStart marks the run as begun and
 * returns the VR mover's objects to their reset poses.
 */
using UnityEngine;
using UnityEngine.UI;
public class Instance047 : MonoBehaviour {
	/// <summary>
	/// Only the first instance to wake is stored; later ones leave it unchanged.
	/// </summary>
	public static Instance047 instance;
	public GameObject MainScripts;
	public DataCtrl _dataCtrl;
	public phy_gao_047 _phygao047;
	public CeLiangObjCtrl _ceLiangObjCtrl;
	public float MeasureIndex;
	public float RandomX;
	public _FenBu_S FenBu_S;//分布
	public _FenBu_S FenBu_SVR;//VR分布
	Canvas CanvasTB;
	GraphicRaycaster CanvasTB_GraphicRaycaster;
	WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;

	public phy_gao_DianXueVRMove _DianXueVRMove;
	public bool IsStart;
	void Awake(){
		if(instance==null){
			instance=this;
		}
		// GameObject.Find returns null if an object is absent, so the chained lookups here throw
		// when an object is missing.
		MainScripts =GameObject.Find ("MainScripts");
		_dataCtrl=MainScripts.transform.GetComponent<DataCtrl> ();
		_phygao047 = MainScripts.transform.GetComponent<phy_gao_047> ();
		_ceLiangObjCtrl=MainScripts.transform.GetComponent<CeLiangObjCtrl> ();
		_DianXueVRMove=GetComponent<phy_gao_DianXueVRMove>();
		FenBu_S=GameObject.Find("分布 (新)").transform.Find("背景").GetComponent<_FenBu_S>();
		FenBu_SVR=GameObject.Find("分布 (VR)").transform.Find("背景").GetComponent<_FenBu_S>();
	}
	void Start(){
		RandomScale ();
		// RandomScale runs first, so it sees the card's active state from the loaded scene.
		_ceLiangObjCtrl.CardObj.SetActive (false);
		CanvasTB = GameObject.Find ("分布 (新)").transform.GetComponent<Canvas> ();
		CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster> ();
		CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast> ();
	}

	void Update(){
		if(CameraMain_S.IsChange){
			CanvasTB.renderMode =RenderMode.ScreenSpaceCamera;
			CanvasTB_GraphicRaycaster.enabled = false;
			CanvasTB_WorldCanvasRaycast.enabled = false;
			CanvasTB.transform.localScale=new Vector3(0.0035f,0.0035f,0.0035f);
		}else{
			CanvasTB_GraphicRaycaster.enabled = true;
			CanvasTB_WorldCanvasRaycast.enabled = true;
		}

		// The VR panel shows only in VR while "手柄OR射点 (1)" is absent; the activeSelf checks skip
		// redundant SetActive calls.
		if(CameraMain_S.IsVR&&GameObject.Find("手柄OR射点 (1)")==null){
			if(FenBu_SVR.gameObject.activeSelf==false){
			FenBu_SVR.gameObject.SetActive(true);
			}
		}else{
			if(FenBu_SVR.gameObject.activeSelf==true){
				FenBu_SVR.gameObject.SetActive (false);
			}
		}
		if(CameraMain_S.IsVR==false&&CameraMain_S.IsChange==false){
			CanvasTB.transform.position=new Vector3(0,0.781f,0.584f);
		}
	}
	public void RandomScale(){
		// The integer overload excludes the maximum, giving 1000 to 1999. For example, 1500 gives
		// a width of 0.0015.
		RandomX = Random.Range (1000, 2000);
		if(_ceLiangObjCtrl.MetalObj.activeSelf==true){
			// In this mode the current x and z are doubled, so repeated calls compound.
			if(CameraMain_S.IsChange){
				instance._ceLiangObjCtrl.MetalObj.transform.localScale=new Vector3(instance._ceLiangObjCtrl.MetalObj.transform.localScale.x*2,0.1f,instance._ceLiangObjCtrl.MetalObj.transform.localScale.z*2);
			}else{
				_ceLiangObjCtrl.MetalObj.transform.localScale=new Vector3(RandomX/1000000,0.05f,RandomX/1000000);
			}
		}else{
			_ceLiangObjCtrl.MetalObjCL.transform.localScale=new Vector3(RandomX/1000000,0.05f,RandomX/1000000);
		}
		if(_ceLiangObjCtrl.CardObj.activeSelf==true){
			if(CameraMain_S.IsChange){
				instance._ceLiangObjCtrl.CardObj.transform.localScale*=2;
			}else{
				_ceLiangObjCtrl.CardObj.transform.localScale=new Vector3(RandomX/1000000,0.04f,0.03f);
			}
		}else{
			_ceLiangObjCtrl.CardObjCL.transform.localScale=new Vector3(RandomX/1000000,0.04f,0.03f);
		}
		// The y position is half the width, 0.00075 for 1500.
		_ceLiangObjCtrl.MetalObj.transform.position=new Vector3(-0.1f ,RandomX/2000000,0.04f);
		_ceLiangObjCtrl.CardObj.transform.position=new Vector3(-0.1f ,RandomX/2000000,0.04f);

	}

	public void CheckIsStart(){//检查是否开始
		IsStart = true;
		_DianXueVRMove.enabled = false;
		for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++) {
			// Indexes moveFollow by moveCp's indices, and resetPosList and resetRotList by
			// moveObjs' indices.
			for(int j=0;j<_DianXueVRMove.moveObjs[i].moveCp.Length;j++){
				_DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
			}
		}
		for (int l = 0; l < _DianXueVRMove.moveObjs.Length; l++) {
			_DianXueVRMove.moveObjs[l].moveTra.position = _DianXueVRMove.resetPosList[l];
			_DianXueVRMove.moveObjs[l].moveTra.rotation = _DianXueVRMove.resetRotList[l];
			_DianXueVRMove.moveObjs[l].moveTra.tag = "Untagged";
		}
		Lab3D.UpdatePlayerAndPlayerControl ();
	}

	}
