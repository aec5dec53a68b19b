/*
 * Runs a U-I lab scene with a battery, sliding rheostat, switch and two meters. Each frame it
 * reads the rheostat slider position and the switch state, computes terminal voltage and current
 * from a fixed EMF and internal resistance, and eases the meter needles and readouts toward them.
 * The table and graph buttons write the current readings into the first curve of
 * phy_gao_036_DataSetting's panel and into table cells. They then recount ceLiangNum and goodData
 * from that curve, so the counters follow the stored points rather than click history. Update also
 * switches canvases between desktop, VR and IsChange modes, and flattens the curve objects back to
 * z = 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class phy_gao_036 : MonoBehaviour {
	/// <summary>
	/// Set in Start, after ChangeLanguage has already run, so nothing may reach it before Start.
	/// </summary>
	public static phy_gao_036 instance;
	Button againButton;
    Button vragainButton;
	public Transform tuVRNoClickButtom;
	public Transform tuVRNoClickTop;
	public Transform biaoVRNoClickButtom;
	public Transform biaoVRNoClickTop;
	Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
	Transform canvasTB;
	public Transform vRotation;
	public Transform aRotation;
	public Transform kaiguan;
	public Transform dir;
    public TCControler dirTC;
    public Transform huaDong;						//滑动变阻器部件
    public Transform panelBody;                     //所有曲线
	public Transform biaoPanelBody;                     //表格数据
	public TextMesh vTextMesh;
	public TextMesh aTextMesh;
	/// <summary>
	/// Distinct non-negative current values found by UpdateGoodData, used only to skip duplicates.
	/// </summary>
	public List<float> goodDataList;
	/// <summary>
	/// Distance along the switch's forward axis at which the drag handle dir is kept.
	/// </summary>
	public float kaiguanOffset;
	public float vNum;
	public float aNum;
	/// <summary>
	/// Reading that turns a needle by oneAngel degrees; with both set to 1 and oneAngel 18.5, a
	/// reading of 1.2 gives 22.2 degrees.
	/// </summary>
	public float vOneNum;
	public float aOneNum;
	public float oneAngel;
	public float dianChiV;
	public float dianChiR;
	public float huaDongR;
	public float lerpSpeed;
	public int ceLiangNum;              //测量次数
    public int goodData;				//满足画图的数据个数
    public bool isKaiGuanOn;
    /// <summary>
    /// Row index of the table row selected for deletion; -1 means no row, and
    /// OnClickBiaoDeleteButton does nothing then.
    /// </summary>
    public int clearInt;
    public int maxData;
    public int showLineMinNum;
	public bool canShowLine;
	/// <summary>
	/// Guidance step shown to the user: 1 after BuZhouYi, 2 after BuZhouEr.
	/// </summary>
	public int buZhouNum;
	public RectTransform tuXiang;
	public RectTransform biaoGe;
	public Text restartText;
    public Text vrrestartText;

    public Text biaoTitle;
    public Text biaoLeft2;
    public Text biaoLeft3;
    public Text biaoLeft4;
    public Text biaoTop2;
    public Text biaoTop3;
    public Text biaoRecordBtnTx;
    public Text biaoClearBtnTx;
    public Text biaoDeleteBtnTx;
    public Text biaoCalcBtnTx;
	
	public Text tuTitle;
    public Text tuFitBtnTx;
    public Text tuDeleteBtnTx;
    
    void Awake(){
		
	}
	
	public void ChangeLanguage(){
        restartText.text = Lab3D.languagesDic["c1327"];
        vrrestartText.text = Lab3D.languagesDic["c1327"];

        biaoTitle.text = Lab3D.languagesDic["ttyz377"];
        biaoLeft2.text = Lab3D.languagesDic["lz259"];
        biaoLeft3.text = Lab3D.languagesDic["sjxj124"];
        biaoLeft4.text = Lab3D.languagesDic["tx359"];
        biaoTop2.text = Lab3D.languagesDic["U(V)"];
        biaoTop3.text = Lab3D.languagesDic["I(10-2A)"];
        biaoRecordBtnTx.text = Lab3D.languagesDic["n998"];
        biaoClearBtnTx.text = Lab3D.languagesDic["zf234"];
        biaoDeleteBtnTx.text = Lab3D.languagesDic["zf218"];
        biaoCalcBtnTx.text = Lab3D.languagesDic["n965"];

        tuTitle.text = "U-I" + Lab3D.languagesDic["tx207"];
        tuFitBtnTx.text = Lab3D.languagesDic["n366"];
        tuDeleteBtnTx.text = Lab3D.languagesDic["zf201"];
    }

    void Start() {
		ChangeLanguage();
		instance = this;

		canvas = GameObject.Find("Canvas").transform;
		vrcanvas = GameObject.Find("VRCanvas").transform;
		canvasTB = GameObject.Find("Canvas_VRLookAt").transform;
		
        // Both canvases carry a child named c1327 whose button reloads the scene.
        againButton = canvas.Find("c1327").GetComponent<Button>();
		againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("c1327").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.87f, -1.46f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.5f, 0f);

		Lab3D.currentSceneName = "phy_gao_036";
		Lab3D.currentSceneTitleName = "推动物理教学";
		Lab3D.currentSceneNotesName = "改变实验器材";
		Lab3D.titleNamePY = "lingfsuiquyixywuwhshsh";

        // Circuit model: 1.5 V EMF, 0.5 ohm internal resistance, rheostat up to 2 ohm; at most 6
        // recorded rows and at least 3 distinct points before a line may be fitted.
        kaiguanOffset = 0.08f;
        vOneNum = 1;
        aOneNum = 1;
        vNum = 0;
        aNum = 0;
        goodData = 0;
		oneAngel = 18.5f;
        dianChiV = 1.5f;
		dianChiR = 0.5f;
		huaDongR = 2;
        maxData = 6;
        lerpSpeed = 8f;
        isKaiGuanOn = false;
		canShowLine =  false;
        showLineMinNum = 3;
        clearInt = -1;

		BuZhouYi();

    }
	
	IEnumerator ChangeViewPos(){
		

		yield return new WaitForSeconds(0.1f);
	}
	
	// Update is called once per frame
    void Update() {
		if (CameraMain_S.IsChange){
			tuVRNoClickButtom.gameObject.SetActive(true);
			tuVRNoClickTop.gameObject.SetActive(true);
			// Hides children 5 through 12 of the graph overlay's parent, so those indices must
			// exist in that hierarchy.
			for(int i = 5;i < 13;i ++){
				tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
	        }
			biaoVRNoClickButtom.gameObject.SetActive(true);
			biaoVRNoClickTop.gameObject.SetActive(true);
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
		}else{
			biaoVRNoClickButtom.gameObject.SetActive(false);
			biaoVRNoClickTop.gameObject.SetActive(false);
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
		}

		if (CameraMain_S.IsVR){
			// In VR the guidance canvas is moved into world space at a fixed spot and scale in
			// front of the bench.
			canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
			if(GameObject.Find("CameraMain") != null){
				canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CameraMain").GetComponent<Camera>();
			}
			canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
			canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
			if(CameraMain_S.IsChange){
				canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
				canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
			}else{
				canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
				canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
			}
		}

		if(isKaiGuanOn){
			// Once closed, the switch lever is pinned flat.
			if(kaiguan.localEulerAngles.x != 0){
				kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
			}
		}else{
			// While open, any angle below 330 snaps to the fully open 300; between 330 and 360 the
			// lever counts as nearly closed, and releasing the mouse (mouseState 0) snaps it shut
			// and closes the circuit.
			if(kaiguan.localEulerAngles.x < 330){
				kaiguan.localEulerAngles = new Vector3(300, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
			}else if(Lab3D.mouseState == 0){
				kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
				isKaiGuanOn = true;
			}
		}

		// Dragging the handle (layer 8 while the mouse is held) turns the switch toward it; the
		// circuit counts as closed only within about 10 degrees of flat.
		if(dir.gameObject.layer == 8 && Lab3D.mouseState == 1){
			kaiguan.LookAt(dir.GetChild(0).position, Vector3.back);
			dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dirTC.localPosition = kaiguan.position + kaiguan.forward * kaiguanOffset;
			if(kaiguan.localEulerAngles.x > 350 || kaiguan.localEulerAngles.x < 5){
				isKaiGuanOn = true;
			}else{
				isKaiGuanOn = false;
			}
		}else{
	        // When not dragged, the handle is dropped from layer 8 and parked at the switch tip,
	        // facing the switch.
	        dir.gameObject.layer = 0;
			dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dirTC.localPosition = kaiguan.position + kaiguan.forward * kaiguanOffset;
			dir.LookAt(kaiguan.position, Vector3.back);
		}

        if (isKaiGuanOn) {
			// Slider x spans -0.035 to 0.035, mapped to rheostat resistance R = (x + 0.035) / 0.07
			// * 2; U = E·R/(R+r) and I = E/(R+r). At x = 0, R = 1 gives U = 1.0 and I = 1.0; at x
			// = 0.035, R = 2 gives U = 1.2 and I = 0.6.
			vNum = dianChiV * ((0.035f + huaDong.localPosition.x) / 0.07f * huaDongR / ((0.035f + huaDong.localPosition.x) / 0.07f * huaDongR + dianChiR));
			aNum = dianChiV / ((0.035f + huaDong.localPosition.x) / 0.07f * huaDongR + dianChiR);
		} else {
			// With the switch open the readings fall to zero three times faster than the needles
			// move.
			vNum = Mathf.Lerp(vNum, 0, Time.deltaTime * lerpSpeed * 3);
			aNum = Mathf.Lerp(aNum, 0, Time.deltaTime * lerpSpeed * 3);
		}

		vRotation.localEulerAngles = new Vector3(vRotation.localEulerAngles.x, vRotation.localEulerAngles.y, Mathf.Lerp(vRotation.localEulerAngles.z, vNum / vOneNum * oneAngel, Time.deltaTime * lerpSpeed));
        aRotation.localEulerAngles = new Vector3(aRotation.localEulerAngles.x, aRotation.localEulerAngles.y, Mathf.Lerp(aRotation.localEulerAngles.z, aNum / aOneNum * oneAngel, Time.deltaTime * lerpSpeed));
		vTextMesh.text = string.Format("{0:F3}", vNum);
		aTextMesh.text = string.Format("{0:F3}", aNum);

		// Fires once, the first frame a line is shown while still on step one, because BuZhouEr
		// sets buZhouNum to 2.
		if(canShowLine && buZhouNum == 1){
			BuZhouEr();
		}

        // A mouse press while the row highlight is shown hides it 0.3 s later and clears the
        // selection; canSetFalse blocks a second coroutine meanwhile.
        if (phy_gao_036_ShadowImage.biaoImageTra != null && phy_gao_036_ShadowImage.biaoImageTra.gameObject.activeSelf && Lab3D.mouseState == 1 && phy_gao_036_ShadowImage.canSetFalse)
        {
            phy_gao_036_ShadowImage.canSetFalse = false;
            StartCoroutine("SetImageFalse");
        }
        SetZZero();
	}

	IEnumerator SetImageFalse(){
		yield return new WaitForSeconds(0.3f);
		phy_gao_036_ShadowImage.biaoImageTra.gameObject.SetActive(false);
		phy_gao_036 cs = this;
		cs.clearInt = -1;
	}

	//记录数据记录数据记录数据
	public void OnClickBiaoRecordButton(){
		if(isKaiGuanOn){
			if(ceLiangNum < maxData){
				// Current goes on the X axis and voltage on Y, in the first free row given by
				// ceLiangNum.
				phy_gao_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX = aNum;
				phy_gao_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataY = vNum;
				biaoPanelBody.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F2}", aNum);
				biaoPanelBody.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F2}", vNum);
				ceLiangNum ++;
				goodData ++;
	            phy_gao_036_DataSetting.instance.panelSetting.OnButtonRefreshClick();
				// Counters are recomputed from the stored curve, which overrides the increments
				// just above.
				UpdateCeLiangNum();
				UpdateGoodData();
			}
		}
	}
	//计算满足画图的数据个数
	public void UpdateGoodData(){
		// Counts distinct non-negative X values among the first maxData points; deleted rows hold
		// -10000 and are skipped. Rows with currents 0.6, 0.6 and 1.0 give goodData 2.
		goodData = 0;
		goodDataList.Clear();
		for(int i = 0;i < maxData;i ++){
			if(phy_gao_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX >= 0){
				if(!goodDataList.Contains(phy_gao_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX)){
	                goodDataList.Add(phy_gao_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX);
					goodData ++;
				}
			}
		}
	}
	
	//计算测量次数
	public void UpdateCeLiangNum(){
		// Counts only the unbroken run of filled rows from the start, so the next record fills the
		// first gap: rows 0 to 3 filled and row 1 deleted gives 1.
		ceLiangNum = 0;
		for(int i = 0;i < maxData;i ++){
			if(phy_gao_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX >= 0){
				ceLiangNum ++;
			}else{
				break;
			}
		}
	}

	//删除改测量点数据 表格一行清空 图像不显示 相关数据归0
	public void OnClickBiaoDeleteButton(){
		// Needs a selected row and at least one stored point.
		if(goodData > 0 && clearInt >= 0){
			phy_gao_036_ShadowImage.biaoImageTra.gameObject.SetActive(false);
			for(int i = 1;i < 3;i ++){
				biaoPanelBody.GetChild(i).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
			}
			// This decrement is replaced by the recount in UpdateGoodData after the row is cleared.
			if(phy_gao_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataX > 0 && phy_gao_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataY > 0){
				goodData --;
			}
			// -10000 marks the row empty for both counters and the curve.
			phy_gao_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataX = -10000;
			phy_gao_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataY = -10000;
			UpdateGoodData();
			// UpdateGoodData leaves ceLiangNum alone, so it is lowered here to make the next
			// record refill the deleted row.
			if(ceLiangNum > clearInt){
				ceLiangNum = clearInt;
			}
			clearInt = -1;
			// Removing points below the 3-point minimum withdraws the fitted line.
			if(goodData < showLineMinNum){
				canShowLine =  false;
			}
			phy_gao_036_DataSetting.instance.panelSetting.ReFreshCurveTable();

		}
	}

	//表格c c绘图事件
	public void OnClickBiaoCalculationButton(){
		// Writes the result cells only when a line is shown; otherwise it shows a hint instead.
		if(canShowLine){
			if(goodData > 1){
				biaoPanelBody.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = "R=U/I";
				biaoPanelBody.GetChild(3).GetChild(4).GetChild(0).GetChild(1).GetComponent<Text>().text = "不满足坐标";
			}else{
				MoreGoodData();
			}
		}else{
            NiHeTiShi();
        }
	}
	//表格里的清空按钮事件
	public void OnClickBiaoClearButton(){
        for (int i = 1; i < 3 ; i++)
        {
            // The last child of each column is left untouched.
            for (int j = 0; j < biaoPanelBody.GetChild(i).childCount - 1 ; j++)
            {
                biaoPanelBody.GetChild(i).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
            }
        }
        biaoPanelBody.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        biaoPanelBody.GetChild(3).GetChild(4).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
		canShowLine = false;
        ceLiangNum = 0;
        goodData = 0;
        // Stored curve points are reset by the data panel; this method clears only the table text
        // and counters.
        phy_gao_036_DataSetting.instance.ResetData();
		
	}

	///////////////////互动///////////////////////互动///////////////////////////互动///////////////////////
	//画图按钮事件
	public void OnClickTuNiHeButton(){
		// Fitting needs at least showLineMinNum (3) distinct points; below that a 5 s hint is
		// shown.
		if(goodData >= showLineMinNum){
			canShowLine = true;
			phy_gao_036_DataSetting.instance.panelSetting.OnButtonRefreshClick();
		}else{
			MoreGoodData();
		}
	}
	//清除按钮事件画板清除
	public void OnClickTuClearButton(){
        // Delegates to the table's clear, so both panels empty together.
        OnClickBiaoClearButton();
		canShowLine = false;
        goodData = 0;
        ceLiangNum = 0;
        phy_gao_036_DataSetting.instance.ResetData();
	}

	public void BuZhouYi(){
		// Both steps push two localized strings to the shared guidance panel and record the step
		// in buZhouNum.
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["lz259"], Lab3D.languagesDic["sjxj124"]);
		buZhouNum = 1;
    }

	public void BuZhouEr(){
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["lz261"], Lab3D.languagesDic["lz262"]);
		buZhouNum = 2;
    }

    public void MoreGoodData(){
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["n991"], 5f);
    }
    public void NiHeTiShi(){
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["sjxj125"], 3f);
    }
	
	private void RestartScene(){
        // Reloads the scene by name, which rebuilds all state including instance and the stored
        // data.
        SceneManager.LoadScene("phy_gao_036");
	}

	public void SetZZero(){
		// Checks only the last child of the first curve group; if it has moved off z = 0, every
		// panelBody child and the children of the first two groups are flattened.
		if(panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount-1).transform.localPosition.z != 0){
			//回到0
			for(int i = 0;i < panelBody.childCount;i ++){
				panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
			}
	        for(int i = 0; i < panelBody.GetChild(0).childCount; i++){
	            panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
	        }
			for(int i = 0; i < panelBody.GetChild(1).childCount; i++){
	            panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
	        }
		}
	}

    public void OnApplicationQuit() {
    }
}
