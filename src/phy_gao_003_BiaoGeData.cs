/*
 * Each frame, copies the measured times, distances and speeds held on phy_gao_003.instance into
 * two UI tables, and writes the same pairs into the current curve's points. Update fills the time
 * column and the rows from the first blank one when new points are made. When isdepend is set, it
 * recomputes speed from the typed cells, and it blanks every row whose stored distance is zero.
 * The remember button commits the next blank row and refreshes the curve. The clear button blanks
 * the selected row, zeroes its stored values and resets the measurement markers. Start must run
 * first, because it finds both table roots and publishes instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class phy_gao_003_BiaoGeData : MonoBehaviour {
	public static phy_gao_003_BiaoGeData instance;
	/// <summary>
	/// Start allocates ten rows of ten but fills only rows 0 and 1, each with objects holding
	/// -100000 in F and x and isGoodData false.
	/// </summary>
	public static  myData[][] mydata;
	public static int[] goodData;
	public static int dataNum;
	/// <summary>
	/// Found by name "ZuoBiao" in Start; in each row, column 1 holds distance, column 2 time and
	/// column 3 speed.
	/// </summary>
	public Transform BiaoGeTra;
	/// <summary>
	/// Found by name "BiaoGe" in Start; in each row, column 1 holds time and column 2 speed, which
	/// mirrors column 3 of BiaoGeTra.
	/// </summary>
	public Transform BiaoGeTra1;
	public static float maxX;
	public static float maxF;
	public static float[] maxXEach;
	public static float[] maxFEach;
	// Use this for initialization
	void Start () {
		// GameObject.Find only sees active objects; if the named object is missing, reading
		// .transform throws.
		BiaoGeTra = GameObject.Find ("ZuoBiao").transform;

		BiaoGeTra1 = GameObject.Find ("BiaoGe").transform;

		mydata = new myData[10][];
        mydata [0] = new myData[10];
        mydata [1] = new myData[10];
        mydata [2] = new myData[10];
        mydata [3] = new myData[10];
        mydata [4] = new myData[10];
        mydata [5] = new myData[10];
        mydata [6] = new myData[10];
        mydata [7] = new myData[10];
        mydata [8] = new myData[10];
        mydata [9] = new myData[10];
		dataNum = 0;
        goodData = new int[10];
        maxXEach = new float[10];
		maxFEach = new float[10];

		for (int i = 0; i < mydata [0].Length;i++ ){
			mydata [0][i] = new myData ();
			mydata [0][i].F = -100000;
			mydata [0][i].x = -100000;
			mydata [0][i].isGoodData = false;
			mydata [1][i] = new myData();
			mydata [1][i].F = -100000;
			mydata [1][i].x = -100000;
			mydata [1][i].isGoodData = false;
		}

		// Set last, so other scripts reading instance before this Start has run get null.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		// Only applies when this component sits on an object named "InputName"; the flag is set
		// while focused and is not cleared here.
		if (gameObject.name == "InputName" && GetComponent<InputField> ().isFocused) {
			Lab3D.isMouseCtrlButton = true;
		}

		// With no recorded times, all ten time cells are blanked; otherwise one cell is written
		// per entry, so the list must not outnumber the rows.
		if (phy_gao_003.instance.timesTable.Count == 0) {
			for (int i = 0; i < 10; i++) {
				BiaoGeTra1.GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (i).GetChild(0).GetComponent<InputField>().text = "";
			}
		} else {
			for (int i = 0; i < phy_gao_003.instance.timesTable.Count; i++) {
				BiaoGeTra1.GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (i).GetChild(0).GetComponent<InputField>().text=phy_gao_003.instance.timesTable[i].ToString();
			}
		}

		if (phy_gao_003.instance.isMakePoint) {
			// The first row whose speed cell in BiaoGe is blank; copying starts there so rows
			// already shown are kept. For example, with rows 0–2 filled and five distances, only
			// rows 3 and 4 are written. If no row is blank, the loop is skipped unless there are
			// more than ten distances.
			int firstEmpty = 0;
			for (; firstEmpty < 10; firstEmpty++) {
				if (BiaoGeTra1.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (firstEmpty).GetChild(0).GetComponent<InputField>().text == "") {
					break;
				}
			}
			for (int i = firstEmpty; i < phy_gao_003.instance.celiangDistances.Count; i++) {
				BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (i).GetChild(0).GetComponent<InputField>().text = phy_gao_003.instance.celiangDistances [i].ToString ("F3");
				BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (i).GetChild(0).GetComponent<InputField>().text = phy_gao_003.instance.celiangTimes[i].ToString ("F3");
				BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (3).GetChild (i).GetChild(0).GetComponent<InputField>().text = phy_gao_003.instance.celiangSpeed [i].ToString ("F3");
				BiaoGeTra1.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (i).GetChild(0).GetComponent<InputField>().text = phy_gao_003.instance.celiangSpeed [i].ToString ("F3");
				// Curve point i takes the table time as X and the measured speed as Y.
				phy_gao_003_QuxianSetting.instance.panelSetting.labObjCurve.curves [phy_gao_003_QuxianSetting.instance.lineNum].curveDatas [i].fDataX = phy_gao_003.instance.timesTable [i];
				phy_gao_003_QuxianSetting.instance.panelSetting.labObjCurve.curves [phy_gao_003_QuxianSetting.instance.lineNum].curveDatas [i].fDataY = phy_gao_003.instance.celiangSpeed [i];
			}
			// The copy repeats every frame until isRefresh is set; the curve is then redrawn once
			// and both flags are cleared.
			if (phy_gao_003.instance.isRefresh) {
				phy_gao_003_PanelCurveObject_S.instance.OnButtonRefreshClick ();
				phy_gao_003.instance.isRefresh = false;
				phy_gao_003.instance.isMakePoint = false;
			}
		}

		// Speed is derived from the cell text, not the stored speeds, so typed edits take effect.
		// For example, "0.500" over "0.250" gives "2.000". TryParse leaves 0 when a cell does not
		// parse.
		if (phy_gao_003.instance.isdepend) {
			for (int i = 0; i < phy_gao_003.instance.celiangDistances.Count; i++) {
				if (BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (i).GetChild(0).GetComponent<InputField>().text != "" && BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (i).GetChild(0).GetComponent<InputField>().text != "") {
					float distance;
					float time;
					float.TryParse (BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (i).GetChild(0).GetComponent<InputField>().text, out distance);
					float.TryParse (BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (i).GetChild(0).GetComponent<InputField>().text, out time);
					BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (3).GetChild (i).GetChild(0).GetComponent<InputField>().text = (distance / time).ToString ("F3");
					BiaoGeTra1.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (i).GetChild(0).GetComponent<InputField>().text = (distance / time).ToString ("F3");
					phy_gao_003_QuxianSetting.instance.panelSetting.labObjCurve.curves [phy_gao_003_QuxianSetting.instance.lineNum].curveDatas [i].fDataX = phy_gao_003.instance.timesTable [i];
					phy_gao_003_QuxianSetting.instance.panelSetting.labObjCurve.curves [phy_gao_003_QuxianSetting.instance.lineNum].curveDatas [i].fDataY = distance / time;
				} else {
					BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (3).GetChild (i).GetChild(0).GetComponent<InputField>().text = "";
					BiaoGeTra1.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (i).GetChild(0).GetComponent<InputField>().text = "";
				}
			}
		}

		// Runs after the blocks above, so a zero stored distance blanks the row whatever they
		// wrote. Rows cleared by OnClearCurrentButtonClick stay blank this way.
		for (int j = 0; j < phy_gao_003.instance.celiangDistances.Count; j++) {
			if (phy_gao_003.instance.celiangDistances [j] == 0) {
				BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (j).GetChild(0).GetComponent<InputField>().text = "";
				BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (j).GetChild(0).GetComponent<InputField>().text = "";
				BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (3).GetChild (j).GetChild(0).GetComponent<InputField>().text = "";
				BiaoGeTra1.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (j).GetChild(0).GetComponent<InputField>().text = "";
			}
		}

		// While fitting is on for the current numNihe, every child from lineAndPointNums onward
		// whose name starts with "Line" is shown again each frame.
		if (phy_gao_003_PanelCurveObject_S.instance.isNihes [phy_gao_003_PanelCurveObject_S.instance.numNihe]) {
			phy_gao_003_PanelCurveObject_S.instance.isActive = true;
			for (int k = phy_gao_003_PanelCurveObject_S.instance.lineAndPointNums; k < phy_gao_003_PanelCurveObject_S.instance.gmePanelBody.transform.childCount; k++) {
				if (phy_gao_003_PanelCurveObject_S.instance.gmePanelBody.transform.GetChild (k).gameObject.name.StartsWith ("Line")) {
					phy_gao_003_PanelCurveObject_S.instance.gmePanelBody.transform.GetChild (k).gameObject.SetActive (true);
				}
			}
		}
	}

	/// <summary>
	/// Fills the first blank speed row in BiaoGe. It shows a prompt instead when isdepend is off,
	/// when all ten rows are full, or when that row's distance is zero.
	/// </summary>
	public void OnRememberButtonCLick(){
		if (!phy_gao_003.instance.isdepend) {
			phy_gao_003.TiShiCeLiangJuLi ();
			return;
		}

		int i = 0;
		for (; i < 10; i++) {
			if (BiaoGeTra1.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (i).GetChild(0).GetComponent<InputField>().text == "") {
				break;
			}
		}
		if (i >= 10) {
			phy_gao_003.TiShiJuLuWanCheng ();
			return;
		}

		if (phy_gao_003.instance.celiangDistances [i] == 0) {
			phy_gao_003.TiShiCeLiangJuLi (); 
			return;
		}

		BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (i).GetChild(0).GetComponent<InputField>().text = phy_gao_003.instance.celiangDistances [i].ToString ("F3");
		BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (i).GetChild(0).GetComponent<InputField>().text = phy_gao_003.instance.celiangTimes[i].ToString ("F3");
		BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (3).GetChild (i).GetChild(0).GetComponent<InputField>().text = phy_gao_003.instance.celiangSpeed [i].ToString ("F3");
		BiaoGeTra1.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (i).GetChild(0).GetComponent<InputField>().text = phy_gao_003.instance.celiangSpeed [i].ToString ("F3");

		phy_gao_003_QuxianSetting.instance.panelSetting.labObjCurve.curves [phy_gao_003_QuxianSetting.instance.lineNum].curveDatas [i].fDataX = phy_gao_003.instance.timesTable [i];
		phy_gao_003_QuxianSetting.instance.panelSetting.labObjCurve.curves [phy_gao_003_QuxianSetting.instance.lineNum].curveDatas [i].fDataY = phy_gao_003.instance.celiangSpeed [i];

		// While detalX is hidden, the count of recorded measurements rises. The point picked
		// through numClears[0] is recoloured, so numClears must hold at least one entry here.
		if(!phy_gao_003.instance.detalX.activeSelf){
			phy_gao_003.instance.celiangN += 1;
			phy_gao_003.instance.points [phy_gao_003.instance.putNums [phy_gao_003.instance.numClears[0]]].transform.GetChild (0).GetComponent<TextMesh> ().color = phy_gao_003.instance.duckRed.color;
		}
		phy_gao_003_PanelCurveObject_S.instance.OnButtonRefreshClick();
	}

	/// <summary>
	/// Guards run in order: clearing must be allowed, a row must be selected (image active), and
	/// that row's speed must be non-blank. Each failed guard shows its own prompt and hides image.
	/// </summary>
	public void OnClearCurrentButtonClick(){

		if (phy_gao_003.instance.isCanClear) {
		} else {
			phy_gao_003.TiShiBuNengQingChu();
			return;
		}

		if (!phy_gao_003.instance.image.activeSelf) {
			phy_gao_003.TiShiXuanZeShuJu ();
			phy_gao_003.instance.image.SetActive (false);
			return;
		}

		if (BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (3).GetChild (phy_gao_003.instance.numClear).GetChild(0).GetComponent<InputField>().text == "") {
			phy_gao_003.TiShiWuXuQingChu ();
			phy_gao_003.instance.image.SetActive (false);
			return;
		}

		BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (1).GetChild (phy_gao_003.instance.numClear).GetChild(0).GetComponent<InputField>().text = "";
		BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (phy_gao_003.instance.numClear).GetChild(0).GetComponent<InputField>().text = "";
		BiaoGeTra.GetChild (2).GetChild (0).GetChild (0).GetChild (3).GetChild (phy_gao_003.instance.numClear).GetChild(0).GetComponent<InputField>().text = "";
		BiaoGeTra1.GetChild (2).GetChild (0).GetChild (0).GetChild (2).GetChild (phy_gao_003.instance.numClear).GetChild(0).GetComponent<InputField>().text = "";
		// The same -100000 value that Start uses in myData is written to the cleared curve point.
		phy_gao_003_QuxianSetting.instance.panelSetting.labObjCurve.curves [phy_gao_003_QuxianSetting.instance.lineNum].curveDatas [phy_gao_003.instance.numClear].fDataX = -100000;
		phy_gao_003_QuxianSetting.instance.panelSetting.labObjCurve.curves [phy_gao_003_QuxianSetting.instance.lineNum].curveDatas [phy_gao_003.instance.numClear].fDataY = -100000;

		phy_gao_003.instance.image.SetActive (false);
		phy_gao_003.instance.isClearCurrent = true;
		phy_gao_003.instance.numClears.Add (phy_gao_003.instance.numClear);
		phy_gao_003.instance.points [phy_gao_003.instance.putNums [phy_gao_003.instance.numClear]].transform.GetChild (0).GetComponent<TextMesh> ().color = phy_gao_003.instance.red.color;

		// Comparing every pair and swapping when the earlier index holds the smaller value leaves
		// the list ascending. For example, [3,1,2] becomes [1,3,2] and then [1,2,3], so
		// numClears[0] is the lowest cleared row.
		for (int j = 0; j < phy_gao_003.instance.numClears.Count; j++) {
			for (int l = 0; l < phy_gao_003.instance.numClears.Count; l++) {
				if (phy_gao_003.instance.numClears [j] < phy_gao_003.instance.numClears [l]) {
					int temp = phy_gao_003.instance.numClears [j];
					phy_gao_003.instance.numClears [j] = phy_gao_003.instance.numClears [l];
					phy_gao_003.instance.numClears [l] = temp;
				}
			}
		}

		// Zeroing every cleared row lets Update keep it blank, and makes the remember button
		// refuse it.
		for (int i = 0; i < phy_gao_003.instance.numClears.Count; i++) {
			phy_gao_003.instance.celiangDistances [phy_gao_003.instance.numClears [i]] = 0;
			phy_gao_003.instance.celiangTimes [phy_gao_003.instance.numClears [i]] = 0;
		}

		phy_gao_003.instance.detalX.SetActive (false);

		int numSum = 0;
		// Walks backward so that removing entry k does not shift the entries still to be visited.
		// Each marker gets a fresh black material copy while celiangNums is summed.
		for (int k = phy_gao_003.instance.celiangPoints.Count - 1; k >= 0; k--) {
			numSum += phy_gao_003.instance.celiangNums [k];
			phy_gao_003.instance.celiangPoints [k].GetComponent<MeshRenderer> ().material = new Material (phy_gao_003.instance.black);
			phy_gao_003.instance.celiangPoints.Remove (phy_gao_003.instance.celiangPoints [k]);
			phy_gao_003.instance.celiangNums.Remove (phy_gao_003.instance.celiangNums [k]);
		}

		// Integer division picks the middle point; for example, counts 4 and 6 sum to 10, and
		// children 1 and 2 of points[5] are hidden.
		phy_gao_003.instance.points [numSum / 2].transform.GetChild (1).gameObject.SetActive (false);
		phy_gao_003.instance.points [numSum / 2].transform.GetChild (2).gameObject.SetActive (false);

		// Balances the increment made by the remember button when detalX is hidden.
		phy_gao_003.instance.celiangN -= 1;
		phy_gao_003_PanelCurveObject_S.instance.OnButtonRefreshClick ();
	}

	/// <summary>
	/// Holds one X/F pair and a flag; in this class, instances are only created and filled in
	/// Start.
	/// </summary>
	public class myData{
		public bool isGoodData;
		public float F,x;

	}
}
