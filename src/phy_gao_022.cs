/*
 * A paper tape hangs from a stand, falls under gravity, and gets dots stamped on it at fixed
 * physics steps; the user then marks dots to fill a data table. Start caches scene objects by
 * hierarchy path. Update sends clicks, from either a mouse raycast or the ShowLine pointer, into
 * the same selection rules. FixedUpdate stamps dots through KnockAtPaper while stamping is on.
 * ReleasePaper starts the fall, PaperTapeScaleChange lays the tape flat at 5× scale for marking,
 * and RefreshDaDian resets the tape. These share PointList, ClickPointList, the zero-point fields
 * and the step flags on Instance022.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_022 : MonoBehaviour
{
	/// <summary>
	/// Reused by each mouse click in Update for the raycast and its result.
	/// </summary>
	private Ray ray;

	private RaycastHit hit;

	public GameObject DaDianJiShiQiInTieJiaTai;

	public GameObject TieJiaTai;

	/// <summary>
	/// Found in Start at "TieJia/Point" under TieJiaTai. The tape is parented to it while the stand
	/// is dragged, and its height is compared against y.
	/// </summary>
	private GameObject TieJia;

	public GameObject CP002;

	public GameObject CP002FollowInTieJiaTai;

	public GameObject PaperTape;

	public GameObject PaperTape_zw;

	public GameObject HandObj;

	/// <summary>
	/// HandObj's local position captured in Start; RefreshDaDian puts the hand back here after
	/// ReleasePaper unparents it.
	/// </summary>
	private Vector3 vecHandobj;

	public GameObject RuleObj;

	private GameObject OnOff_Object015InTieJiaTai;

	private GameObject Light_Sphere001InTieJiaTai;

	public Slider OpenSlider;

	public Slider OpenSliderVR;

	public Image Fill;

	public Image FillVR;

	/// <summary>
	/// Guard checked at the top of OpenOnOff; it is set and cleared within the same call.
	/// </summary>
	private bool IsChanging;

	/// <summary>
	/// Template dot "n" under TieJia, cloned by KnockAtPaper. Clones are named "n(Clone)", and
	/// copies of a clone "n(Clone)(Clone)", which is why Update matches both names.
	/// </summary>
	private GameObject Point;

	/// <summary>
	/// Set when a press lands on a stand part; while true, Update snaps CP002 onto
	/// CP002FollowInTieJiaTai each frame. Cleared when Lab3D.mouseState is 0.
	/// </summary>
	private bool IsCP002Following;

	/// <summary>
	/// Switch state toggled by OpenOnOff. ReleasePaper only turns stamping on when this is true,
	/// and dot marking is refused while it is true.
	/// </summary>
	public bool OnOffIsOpen;

	/// <summary>
	/// Set by ReleasePaper when the switch is on; FixedUpdate clears it once the tape has fallen
	/// below its threshold.
	/// </summary>
	private bool IsStartDaDian;

	public bool ShowText;

	private Text ShowBtnText;

	private Text ShowBtnTextVR;

	/// <summary>
	/// Index given to the next stamped dot. It rises by one per dot, including the extra crowded
	/// dots, and RefreshDaDian resets it to 0.
	/// </summary>
	private float PointIndex;

	/// <summary>
	/// Index gap between the first two selected dots; every later selection must be exactly this
	/// far past the previous one.
	/// </summary>
	public float SelectPointJianGe;

	/// <summary>
	/// Stamped dots in the order they were made; each dot is added right after it receives the
	/// current PointIndex.
	/// </summary>
	public List<GameObject> PointList;

	/// <summary>
	/// Dots the user selected after the zero point, in rising PointIndex order; its count numbers
	/// the labels and rows of the data table.
	/// </summary>
	public List<GameObject> ClickPointList;

	public Transform PointZeroPos;

	private float PointZeroIndex;

	/// <summary>
	/// Counts KnockAtPaper calls; only odd counts stamp, so with a 0.01 s physics step a dot
	/// appears every 0.02 s.
	/// </summary>
	private float FixedPerTime;

	/// <summary>
	/// Set by ReleasePaper from Random.Range(0, 3), which with int arguments gives 0, 1 or 2. A
	/// non-zero value speeds up the launch and enables the crowded-dot bursts.
	/// </summary>
	private float RandomIndex;

	/// <summary>
	/// Number of dots in a crowded burst, from Random.Range(2, 4), which gives 2 or 3. Marking
	/// refuses dot indices below 4 + WrongNum, so crowded dots near the start can't be chosen.
	/// </summary>
	private float WrongNum;

	public bool IsWrong;

	private float m;

	private float n;

	/// <summary>
	/// TieJia's world y at Start. Height thresholds add (current TieJia y − this) so they follow
	/// the stand if it has been moved.
	/// </summary>
	private float y;

	private bool IsSelectedPointZero;

	/// <summary>
	/// Edge flag for the pointer path: re-armed on every frame with mouseState 0, consumed on the
	/// first frame with mouseState 1, so one press is handled once.
	/// </summary>
	private bool IsFirstFrameDown;

	private bool IsFirstFrameUp;

	public Text restartText;

	public Text vrrestartText;

	public Text kaiGuanSdTx;

	public Text vrkaiGuanSdTx;

	public Text releaseBtnTx;

	public Text vrreleaseBtnTx;

	public Text daDianBtnTx;

	public Text vrdaDianBtnTx;

	public Text biaoTitleTx;

	public Text biaoLeft1Tx;

	public Text biaoLeft2Tx;

	public Text biaoLeft3Tx;

	public Text biaoLeft4Tx1;

	public Text biaoLeft4Tx2;

	public Text biaoLeft5Tx;

	public Text biaoLeft6Tx;

	public Text biaoRecordBtnTx;

	public Text biaoClearBtnTx;

	public Text biaoAddBtnTx;

	/// <summary>
	/// Fills every label from Lab3D.languagesDic. It needs ShowBtnText and ShowBtnTextVR, which
	/// Start looks up first, so Start calls it last.
	/// </summary>
	public void ChangeLanguage()
	{
		restartText.text = Lab3D.languagesDic["35:1c_u>u6<9s"];
		vrrestartText.text = Lab3D.languagesDic["35:1c_u>u6<9s"];
		kaiGuanSdTx.text = Lab3D.languagesDic["35:0c_u>u6<9sU:0_>0mU<5p"];
		vrkaiGuanSdTx.text = Lab3D.languagesDic["35:0c_u>u6<9sU:0_>0mU<5p"];
		releaseBtnTx.text = Lab3D.languagesDic["35sspY7:1c_u>u6<9m"];
		vrreleaseBtnTx.text = Lab3D.languagesDic["35sspY7:1c_u>u6<9m"];
		daDianBtnTx.text = Lab3D.languagesDic["35sY82_u<9sY865"];
		vrdaDianBtnTx.text = Lab3D.languagesDic["35sY82_u<9sY865"];
		ShowBtnText.text = Lab3D.languagesDic["35c_1JU7?335m#"];
		ShowBtnTextVR.text = Lab3D.languagesDic["35c_1JU7?335m#"];
		biaoTitleTx.text = Lab3D.languagesDic["35UUU_c?m3^u6]^+"];
		biaoLeft1Tx.text = Lab3D.languagesDic["35ssU2:0@@$m3^m]s+mU#@@$30U4#5m4s+mU#0#<m3^789"];
		biaoLeft2Tx.text = Lab3D.languagesDic["35ssU2:0@$m3^m]s+mU#$%0#$04m%m4s+mU#0#<m3^789"];
		biaoLeft3Tx.text = Lab3D.languagesDic["355;UU9$u:B@4#$U9$Us:P0#%ssU;$m]>m2m;@$mU#?02:#2Z"];
		biaoLeft5Tx.text = Lab3D.languagesDic["35U<6Uc34U^6]csU^<s;:350U1425m-U09$7:4_68sU_3m<M"];
		biaoLeft6Tx.text = Lab3D.languagesDic["35U<6Uc365UU%8]m69ms85munU`m3`mc37p"];
		biaoRecordBtnTx.text = Lab3D.languagesDic["35UUs:9]s:45U45<3##U2232U<9]su?2id"];
		biaoClearBtnTx.text = Lab3D.languagesDic["35Y9s<]+"];
		biaoAddBtnTx.text = Lab3D.languagesDic["35s;]c8"];
	}

	/// <summary>
	/// Sets the scene camera and titles, shows the first step, and looks up all working objects by
	/// name or path. A missing path throws here, before any other method runs.
	/// </summary>
	private void Start()
	{
		Lab3D.labScene.initCameraPosition1 = new Vector3(1.35f, 0.51f, -0.85f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(1.35f, 0.4f, 0f);
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
		Lab3D.labScene.iniTCamrea(GameObject.Find("PosY/Point1").GetComponent<Camera>(), 1);
		Lab3D.currentSceneName = "phy_gao_022";
		Lab3D.currentSceneTitleName = "U_\\72_##9_$:5cceee`fce_m6c4]e<EUs_$:cUUcU%%4#%5U%4s5U:#s$$=$mc4U";
		Lab3D.currentSceneNotesName = "U0_#@##%#34_$:511:ccc_mfc9fc#0pU0_72m7e0efffff329+m7dfde9cPU2##:7<U]U83\\\\\\^\\c\\\\\\\\\\ed[shU]#m7f^\\_\\_`\\V`m`\\_\\`\\UcErkc?U1_`^mec\\``p";
		Lab3D.titleNamePY = "U__\\r\\\\e_`\\U:#11:8";
		BuZhouYi();
		TieJiaTai = GameObject.Find("TieJiaTai");
		TieJia = GameObject.Find("TieJiaTai").transform.Find("TieJia/Point").gameObject;
		DaDianJiShiQiInTieJiaTai = GameObject.Find("DaDianJiShiQi_B");
		CP002 = GameObject.Find("Table_Combine/CP002").transform.Find("Point").gameObject;
		CP002FollowInTieJiaTai = GameObject.Find("Point005");
		OnOff_Object015InTieJiaTai = DaDianJiShiQiInTieJiaTai.transform.Find("Object015").gameObject;
		Light_Sphere001InTieJiaTai = DaDianJiShiQiInTieJiaTai.transform.Find("Light_Sphere001").gameObject;
		OpenSlider = GameObject.Find("YZB/Control").transform.Find("Slider").GetComponent<Slider>();
		OpenSliderVR = GameObject.Find("BSM_Base1/Control").transform.Find("Slider").GetComponent<Slider>();
		Fill = GameObject.Find("YZB/Control").transform.Find("Slider/Fill Area/Fill").GetComponent<Image>();
		FillVR = GameObject.Find("BSM_Base1/Control").transform.Find("Slider/Fill Area/Fill").GetComponent<Image>();
		PaperTape = GameObject.Find("Paper");
		PaperTape_zw = PaperTape.transform.Find("ZW").gameObject;
		HandObj = PaperTape.transform.Find("Hand").gameObject;
		Point = TieJia.transform.Find("n").gameObject;
		RuleObj = GameObject.Find("Rule");
		vecHandobj = HandObj.transform.localPosition;
		ShowBtnText = GameObject.Find("YZB/Control").transform.Find("DI_Base_Binding/Dropdown/ViewPosBtn/Text").GetComponent<Text>();
		ShowBtnTextVR = GameObject.Find("BSM_Base1/Control").transform.Find("DI_Base_Binding/Dropdown/ViewPosBtn/Text").GetComponent<Text>();
		// Emission must be enabled on the material for OpenOnOff's later "_EmissionColor" changes
		// to light the lamp.
		Light_Sphere001InTieJiaTai.transform.GetComponent<MeshRenderer>().material.EnableKeyword("_EMISSION");
		// A 0.01 s physics step sets the spacing of dots stamped from FixedUpdate; OnDestroy puts
		// it back to 0.02.
		Time.fixedDeltaTime = 0.01f;
		y = TieJia.transform.position.y;
		ChangeLanguage();
	}

	private IEnumerator ChangeViewPos()
	{
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Two input paths run the same marking rules: a direct mouse raycast, and a pointer path that
	/// acts on ShowLine.NormalTr on the first frame of Lab3D.mouseState 1. The frame then updates
	/// the CP002 follow and tape parenting, and finally the mouse-state edge flags.
	/// </summary>
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				string hitName = hit.collider.name;
				// Pressing any stand part starts CP002 following; the press can also fall through
				// to the switch branch below.
				if (hitName == "TieJiaTai" || hitName == "CP002" || hitName == "TieJia" || hitName == "DaDianJiShiQi_B" || hitName == "Object015")
				{
					IsCP002Following = true;
				}
				if (hitName == "Object015")
				{
					OpenOnOff();
				}
				else if (hitName == "ReleaseBtn")
				{
					ReleasePaper();
				}
				else if (hitName == "Paper")
				{
					PaperTapeScaleChange();
				}
				else if (hitName == "n(Clone)" || hitName == "n(Clone)(Clone)")
				{
					// Dots are only marked when the tape lies flat at scale 5; otherwise clicking
					// a dot lays the tape flat instead.
					if (PaperTape.transform.localScale.x != 5f)
					{
						PaperTapeScaleChange();
						return;
					}
					PointIndexCtrl hitPoint = hit.collider.GetComponent<PointIndexCtrl>();
					Material hitMaterial = hit.collider.gameObject.GetComponent<MeshRenderer>().material;
					// Clicking a dot that is already red undoes a selection. With nothing selected
					// after zero, this can only be the zero dot, so zero and the data table are
					// cleared.
					if (IsSelectedPointZero && hitMaterial.color == Color.red)
					{
						if (ClickPointList.Count == 0)
						{
							if (hitPoint.PointIndex == PointZeroPos.GetComponent<PointIndexCtrl>().PointIndex)
							{
								hitMaterial.color = Color.black;
								hitPoint.PointText.gameObject.SetActive(false);
								IsSelectedPointZero = false;
								PointZeroIndex = 0f;
								Instance022.instance._DataCtrl022.ClearBtn();
								return;
							}
						}
						else
						{
							// Clicking the zero dot while other dots are selected clears zero and
							// the table, then goes on to the truncation below.
							if (hitPoint.PointIndex == PointZeroPos.GetComponent<PointIndexCtrl>().PointIndex)
							{
								hitMaterial.color = Color.black;
								hitPoint.PointText.gameObject.SetActive(false);
								IsSelectedPointZero = false;
								PointZeroIndex = 0f;
								Instance022.instance._DataCtrl022.ClearBtn();
							}
							// Clicking a red dot at or before the last selected one removes it and
							// every later selection. For example, with selections 6, 8, 10, 12,
							// clicking 8 leaves only 6. The i-- is needed because RemoveAt shifts
							// the next item into slot i.
							if (hitPoint.PointIndex <= ClickPointList[ClickPointList.Count - 1].GetComponent<PointIndexCtrl>().PointIndex)
							{
								for (int i = 0; i < ClickPointList.Count; i++)
								{
									PointIndexCtrl clickPoint = ClickPointList[i].GetComponent<PointIndexCtrl>();
									if (clickPoint.PointIndex >= hitPoint.PointIndex)
									{
										ClickPointList[i].GetComponent<MeshRenderer>().material.color = Color.black;
										clickPoint.TextPos.gameObject.SetActive(false);
										clickPoint.PointText.gameObject.SetActive(false);
										ClickPointList.RemoveAt(i);
										i--;
									}
								}
								// The table is only rebuilt when a zero point still exists and
								// recording is on.
								if (IsSelectedPointZero && Instance022.instance._DataCtrl022.IsRecordData)
								{
									Instance022.instance._DataCtrl022.DataCollection();
								}
								return;
							}
						}
					}
					if (OnOffIsOpen)
					{
						TiShiGuanBiDaDianJiShiQi();
						return;
					}
					// In step two, the first dot picked becomes the zero point: it is labelled
					// "0", turned red and stored, and step three is flagged.
					if (Instance022.instance.BuZhouTwo && !IsSelectedPointZero)
					{
						hitPoint.PointText.text = "0";
						if (ShowText)
						{
							Instance022.instance._TriggerCtrl.Text01.gameObject.SetActive(false);
						}
						PointZeroPos = hit.collider.transform;
						PointZeroIndex = hitPoint.PointIndex;
						Instance022.instance.BuZhouThree = true;
						hitMaterial.color = Color.red;
						IsSelectedPointZero = true;
						if (ShowText)
						{
							hitPoint.PointText.gameObject.SetActive(true);
						}
						return;
					}
					// Early dots are refused. With WrongNum 3, indices 0–6 are rejected unless the
					// dot is the zero point; after a normal launch WrongNum is 0, so the bound is
					// 4.
					if (hitPoint.PointIndex < 4f + WrongNum && hitPoint.PointIndex != PointZeroIndex)
					{
						TiShiBuXuanQianDuanMiJi();
						return;
					}
					// From the third selection on, the new dot must lie exactly one gap past the
					// last. With first picks 6 and 8, the gap is 2, so only 10 is accepted next.
					if (ClickPointList.Count > 1)
					{
						if (hitPoint.PointIndex - ClickPointList[ClickPointList.Count - 1].GetComponent<PointIndexCtrl>().PointIndex != SelectPointJianGe)
						{
							TiShiJianGeXiangTong();
							return;
						}
						ClickPointList.Add(hit.collider.gameObject);
						if (Instance022.instance._DataCtrl022.IsRecordData)
						{
							var dataCtrl = Instance022.instance._DataCtrl022;
							int count = ClickPointList.Count;
							// Adds a table row when the row for this point doesn't exist yet. Row
							// count−2 gets the distance from zero; x is divided by 5 to undo the
							// 5× tape scale, so dot x −0.5 and zero x −1.0 give 0.1.
							if (count - 2 == dataCtrl.List_JuLi.Count)
							{
								dataCtrl.AddBtn();
							}
							dataCtrl.List_JuLi[count - 2].text = (ClickPointList[count - 1].transform.position.x / 5f - PointZeroPos.position.x / 5f).ToString("f1");
							// The previous row then gets its speed from JiSuanSpeed, a kinetic
							// value of 0.5·v² and a potential value of 9.8·distance. Both parse
							// the displayed one-decimal text, so they use rounded figures. The
							// newest row is zeroed because it has no following point yet.
							dataCtrl.List_SuDu[count - 3].text = dataCtrl.JiSuanSpeed(count - 3).ToString("f1");
							dataCtrl.List_DongNeng[count - 3].text = (0.5f * Mathf.Pow(float.Parse(dataCtrl.List_SuDu[count - 3].text), 2f)).ToString("f1");
							dataCtrl.List_ShiNeng[count - 3].text = (9.8f * float.Parse(dataCtrl.List_JuLi[count - 3].text)).ToString("f1");
							dataCtrl.List_DongNeng[count - 2].text = "0";
							dataCtrl.List_ShiNeng[count - 2].text = "0";
							dataCtrl.List_SuDu[count - 2].text = "0";
						}
					}
					else
					{
						if (ClickPointList.Count == 0)
						{
							// The first selection after zero must have a higher index than the
							// zero dot.
							if (!(hitPoint.PointIndex > PointZeroIndex))
							{
								return;
							}
							ClickPointList.Add(hit.collider.gameObject);
						}
						else if (ClickPointList.Count == 1 && hitPoint.PointIndex > ClickPointList[0].GetComponent<PointIndexCtrl>().PointIndex)
						{
							ClickPointList.Add(hit.collider.gameObject);
							SelectPointJianGe = ClickPointList[1].transform.GetComponent<PointIndexCtrl>().PointIndex - ClickPointList[0].transform.GetComponent<PointIndexCtrl>().PointIndex;
						}
						else
						{
							return;
						}
					}
					// At four or more selections, the warning message's Pertime is set to 0 and
					// step four is shown once; fewer selections show the too-few-marks hint.
					if (ClickPointList.Count >= 4)
					{
						TiShiCtrl.instance._Message.GetComponent<WarnMessage>().Pertime = 0f;
						if (!Instance022.instance.BuZhouFour)
						{
							BuZhouSi();
							Instance022.instance.BuZhouFour = true;
						}
					}
					else
					{
						TiShiBiaoJiDianTaiShao();
					}
					// Marks the dot red and numbers it with its position in ClickPointList.
					hitMaterial.color = Color.red;
					hitPoint.PointText.text = ClickPointList.Count.ToString();
					hitPoint.Index.text = ClickPointList.Count.ToString();
					hitPoint.RefreshTextPos();
					if (ShowText)
					{
						hitPoint.TextPos.gameObject.SetActive(true);
						int order = int.Parse(hitPoint.Index.text);
						// An even-numbered label whose dot is closer in x to the previous
						// selection than 0.029 × tape scale (0.145 at scale 5) is raised to y 800
						// so the labels don't overlap; other labels sit at 500.
						if (order >= 2 && hit.collider.transform.position.x - ClickPointList[order - 2].transform.position.x < 0.029f * PaperTape.transform.localScale.x && order % 2 == 0)
						{
							hitPoint.TextPos.GetComponent<RectTransform>().anchoredPosition = new Vector2(120f, 800f);
						}
						else
						{
							hitPoint.TextPos.GetComponent<RectTransform>().anchoredPosition = new Vector2(120f, 500f);
						}
						hitPoint.Index.gameObject.SetActive(true);
					}
					hitPoint.PointText.gameObject.SetActive(true);
					return;
				}
			}
		}
		// Same selection rules as the mouse path, applied to ShowLine.NormalTr instead of the
		// raycast hit.
		if (Lab3D.mouseState == 1 && IsFirstFrameDown)
		{
			IsFirstFrameDown = false;
			if (ShowLine.NormalTr != null)
			{
				string releasedName = ShowLine.NormalTr.name;
				if (releasedName == "Object015")
				{
					OpenOnOff();
				}
				else if (releasedName == "ReleaseBtn")
				{
					ReleasePaper();
				}
				else if (releasedName == "Paper")
				{
					PaperTapeScaleChange();
				}
				else if (releasedName == "n(Clone)" || releasedName == "n(Clone)(Clone)")
				{
					if (PaperTape.transform.localScale.x != 5f)
					{
						PaperTapeScaleChange();
						return;
					}
					PointIndexCtrl releasedPoint = ShowLine.NormalTr.GetComponent<PointIndexCtrl>();
					Material releasedMaterial = ShowLine.NormalTr.gameObject.GetComponent<MeshRenderer>().material;
					if (IsSelectedPointZero && releasedMaterial.color == Color.red)
					{
						if (ClickPointList.Count == 0)
						{
							if (releasedPoint.PointIndex == PointZeroPos.GetComponent<PointIndexCtrl>().PointIndex)
							{
								releasedMaterial.color = Color.black;
								releasedPoint.PointText.gameObject.SetActive(false);
								IsSelectedPointZero = false;
								PointZeroIndex = 0f;
								Instance022.instance._DataCtrl022.ClearBtn();
								return;
							}
						}
						else
						{
							if (releasedPoint.PointIndex == PointZeroPos.GetComponent<PointIndexCtrl>().PointIndex)
							{
								releasedMaterial.color = Color.black;
								releasedPoint.PointText.gameObject.SetActive(false);
								IsSelectedPointZero = false;
								PointZeroIndex = 0f;
								Instance022.instance._DataCtrl022.ClearBtn();
							}
							if (releasedPoint.PointIndex <= ClickPointList[ClickPointList.Count - 1].GetComponent<PointIndexCtrl>().PointIndex)
							{
								for (int i = 0; i < ClickPointList.Count; i++)
								{
									PointIndexCtrl clickPoint = ClickPointList[i].GetComponent<PointIndexCtrl>();
									if (clickPoint.PointIndex >= releasedPoint.PointIndex)
									{
										ClickPointList[i].GetComponent<MeshRenderer>().material.color = Color.black;
										clickPoint.TextPos.gameObject.SetActive(false);
										clickPoint.PointText.gameObject.SetActive(false);
										ClickPointList.RemoveAt(i);
										i--;
									}
								}
								if (IsSelectedPointZero && Instance022.instance._DataCtrl022.IsRecordData)
								{
									Instance022.instance._DataCtrl022.DataCollection();
								}
								return;
							}
						}
					}
					if (OnOffIsOpen)
					{
						TiShiGuanBiDaDianJiShiQi();
						return;
					}
					if (Instance022.instance.BuZhouTwo && !IsSelectedPointZero)
					{
						releasedPoint.PointText.text = "0";
						if (ShowText)
						{
							Instance022.instance._TriggerCtrl.Text01.gameObject.SetActive(false);
						}
						PointZeroPos = ShowLine.NormalTr.transform;
						PointZeroIndex = releasedPoint.PointIndex;
						Instance022.instance.BuZhouThree = true;
						releasedMaterial.color = Color.red;
						IsSelectedPointZero = true;
						if (ShowText)
						{
							releasedPoint.PointText.gameObject.SetActive(true);
						}
						return;
					}
					if (releasedPoint.PointIndex < 4f + WrongNum && releasedPoint.PointIndex != PointZeroIndex)
					{
						TiShiBuXuanQianDuanMiJi();
						return;
					}
					if (ClickPointList.Count > 1)
					{
						if (releasedPoint.PointIndex - ClickPointList[ClickPointList.Count - 1].GetComponent<PointIndexCtrl>().PointIndex != SelectPointJianGe)
						{
							TiShiJianGeXiangTong();
							return;
						}
						ClickPointList.Add(ShowLine.NormalTr.gameObject);
						if (Instance022.instance._DataCtrl022.IsRecordData)
						{
							var dataCtrl = Instance022.instance._DataCtrl022;
							int count = ClickPointList.Count;
							if (count - 2 == dataCtrl.List_JuLi.Count)
							{
								dataCtrl.AddBtn();
							}
							dataCtrl.List_JuLi[count - 2].text = (ClickPointList[count - 1].transform.position.x / 5f - PointZeroPos.position.x / 5f).ToString("f1");
							dataCtrl.List_SuDu[count - 3].text = dataCtrl.JiSuanSpeed(count - 3).ToString("f1");
							dataCtrl.List_DongNeng[count - 3].text = (0.5f * Mathf.Pow(float.Parse(dataCtrl.List_SuDu[count - 3].text), 2f)).ToString("f1");
							dataCtrl.List_ShiNeng[count - 3].text = (9.8f * float.Parse(dataCtrl.List_JuLi[count - 3].text)).ToString("f1");
							dataCtrl.List_DongNeng[count - 2].text = "0";
							dataCtrl.List_ShiNeng[count - 2].text = "0";
							dataCtrl.List_SuDu[count - 2].text = "0";
						}
					}
					else
					{
						if (ClickPointList.Count == 0)
						{
							if (!(releasedPoint.PointIndex > PointZeroIndex))
							{
								return;
							}
							ClickPointList.Add(ShowLine.NormalTr.gameObject);
						}
						else if (ClickPointList.Count == 1 && releasedPoint.PointIndex > ClickPointList[0].GetComponent<PointIndexCtrl>().PointIndex)
						{
							ClickPointList.Add(ShowLine.NormalTr.gameObject);
							SelectPointJianGe = ClickPointList[1].transform.GetComponent<PointIndexCtrl>().PointIndex - ClickPointList[0].transform.GetComponent<PointIndexCtrl>().PointIndex;
						}
						else
						{
							return;
						}
					}
					if (ClickPointList.Count >= 4)
					{
						TiShiCtrl.instance._Message.GetComponent<WarnMessage>().Pertime = 0f;
						if (!Instance022.instance.BuZhouFour)
						{
							BuZhouSi();
							Instance022.instance.BuZhouFour = true;
						}
					}
					else
					{
						TiShiBiaoJiDianTaiShao();
					}
					releasedMaterial.color = Color.red;
					releasedPoint.PointText.text = ClickPointList.Count.ToString();
					releasedPoint.Index.text = ClickPointList.Count.ToString();
					releasedPoint.RefreshTextPos();
					if (ShowText)
					{
						releasedPoint.TextPos.gameObject.SetActive(true);
						int order = int.Parse(releasedPoint.Index.text);
						if (order >= 2 && ShowLine.NormalTr.transform.position.x - ClickPointList[order - 2].transform.position.x < 0.029f * PaperTape.transform.localScale.x && order % 2 == 0)
						{
							releasedPoint.TextPos.GetComponent<RectTransform>().anchoredPosition = new Vector2(120f, 800f);
						}
						else
						{
							releasedPoint.TextPos.GetComponent<RectTransform>().anchoredPosition = new Vector2(120f, 500f);
						}
						releasedPoint.Index.gameObject.SetActive(true);
					}
					releasedPoint.PointText.gameObject.SetActive(true);
					// Only this path also adds a table row when the selection count passes
					// _DataCtrl022.Index.
					if (ClickPointList.Count > Instance022.instance._DataCtrl022.Index)
					{
						Instance022.instance._DataCtrl022.AddBtn();
					}
				}
				// Cleared so the same target isn't handled again by a later press.
				ShowLine.NormalTr = null;
			}
			// ShowLine.UseObj on a stand part starts CP002 following, just as a mouse hit does.
			if (ShowLine.UseObj != null)
			{
				string useName = ShowLine.UseObj.name;
				if (useName == "TieJiaTai" || useName == "CP002" || useName == "TieJia" || useName == "DaDianJiShiQi_B" || useName == "Object015")
				{
					IsCP002Following = true;
				}
			}
		}
		// While following, CP002 tracks the follow point. A tape with no parent is attached to
		// TieJia once it is at x ≥ 1 and y ≥ −0.56, so it then moves with the stand.
		if (IsCP002Following)
		{
			CP002.transform.position = CP002FollowInTieJiaTai.transform.position;
			if (PaperTape.transform.parent == null && PaperTape.transform.position.x >= 1f && PaperTape.transform.position.y >= -0.56f)
			{
				PaperTape.transform.parent = TieJia.transform;
			}
		}
		// On release, following stops; once the experiment has started, the tape is detached so it
		// no longer moves with the stand.
		if (Lab3D.mouseState == 0)
		{
			IsFirstFrameUp = false;
			IsCP002Following = false;
			if (Instance022.instance.IsStart && PaperTape.transform.parent != null)
			{
				PaperTape.transform.parent = null;
			}
		}
		// Re-arms the one-shot pointer handling and drops any leftover pointer target.
		if (Lab3D.mouseState == 0)
		{
			IsFirstFrameDown = true;
			if (ShowLine.NormalTr != null)
			{
				ShowLine.NormalTr = null;
			}
		}
		if (Lab3D.mouseState == 1 && !IsFirstFrameUp)
		{
			IsFirstFrameUp = true;
		}
	}

	/// <summary>
	/// While stamping, both sliders are locked and KnockAtPaper runs each step. It stops once the
	/// tape's y drops below −0.39 plus the stand offset, which unlocks the sliders.
	/// </summary>
	private void FixedUpdate()
	{
		// Set again each step, so the 0.01 s step stays in place while this component is alive.
		Time.fixedDeltaTime = 0.01f;
		if (IsStartDaDian)
		{
			OpenSlider.interactable = false;
			OpenSliderVR.interactable = false;
			if (PaperTape.transform.position.y >= -0.39f + (TieJia.transform.position.y - y))
			{
				KnockAtPaper();
			}
			else
			{
				IsStartDaDian = false;
				OpenSlider.interactable = true;
				OpenSliderVR.interactable = true;
			}
		}
	}

	/// <summary>
	/// Runs a chain of position checks on the tape. At x ≤ 0.1 nothing happens; below x 1.45 a
	/// not-in-place hint is shown; below y 0.5 plus the stand offset a wrong-position hint is
	/// shown. Past the checks, gravity is turned on whether or not the switch is on, but stamping
	/// only starts if it is.
	/// </summary>
	public void ReleasePaper()
	{
		if (!Instance022.instance.IsStart)
		{
			Instance022.instance.CheckIsStart();
		}
		if (PaperTape.transform.position.x <= 0.1)
		{
			return;
		}
		if (!(PaperTape.transform.position.x >= 1.45f))
		{
			TiShiZhiDaiBuZai();
			return;
		}
		if (!(PaperTape.transform.position.y >= 0.5 + (TieJia.transform.position.y - y)))
		{
			TiShiHeShiWeiZhi();
			return;
		}
		if (OnOffIsOpen)
		{
			IsStartDaDian = true;
			FixedPerTime = 0f;
		}
		else
		{
			TiShiMeiYouDaDian();
		}
		PaperTape.GetComponent<Rigidbody>().useGravity = true;
		// RandomIndex 0 gives a y velocity of exactly 0.049. RandomIndex 1 gives 0.049 + [0.002,
		// 0.003], i.e. 0.051–0.052, and 2 gives 0.053–0.055; these non-zero cases set IsWrong.
		RandomIndex = Random.Range(0, 3);
		if (RandomIndex != 0f)
		{
			IsWrong = true;
			PaperTape.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0.049f + Random.Range(0.002f * RandomIndex, 0.003f * RandomIndex), 0f);
			if (n == m)
			{
				n = 0f;
				PaperTape.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0.049f, 0f);
				IsWrong = false;
				WrongNum = 0f;
			}
			else if (IsWrong)
			{
				n++;
			}
		}
		else
		{
			PaperTape.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0.049f, 0f);
			WrongNum = 0f;
			IsWrong = false;
		}
		// The hand is released and detached from the tape so it stays behind as the tape falls.
		Instance022.instance._HangCtrl.ReleaseHandRotation();
		HandObj.transform.SetParent(null);
	}

	/// <summary>
	/// Every second call clones the template dot at a fixed world point (1.4935, 0.35, 0.0029). It
	/// then zeroes local z so the dot sits on the falling tape, which spreads successive dots along
	/// it. The first dot, index 0, is lowered slightly in local y.
	/// </summary>
	public void KnockAtPaper()
	{
		FixedPerTime++;
		if (FixedPerTime % 2f == 0f)
		{
			return;
		}
		GameObject dot = Object.Instantiate(Point);
		dot.transform.localScale = new Vector3(0.001f, 2E-05f, 0.001f);
		dot.transform.SetParent(PaperTape.transform);
		dot.transform.position = new Vector3(1.4935f, 0.35f, 0.0029f);
		dot.transform.localPosition = new Vector3(dot.transform.localPosition.x, dot.transform.localPosition.y, 0f);
		dot.transform.GetComponent<PointIndexCtrl>().PointIndex = PointIndex;
		PointList.Add(dot);
		dot.SetActive(true);
		if (PointIndex == 0f)
		{
			dot.transform.localPosition = new Vector3(dot.transform.localPosition.x, -0.00012f, dot.transform.localPosition.z);
		}
		PointIndex += 1f;
		// Dots far along the tape (local x ≤ −0.19) get their label moved and resized; the font
		// ends at 50.
		if (dot.transform.localPosition.x <= -0.19f)
		{
			dot.transform.Find("Text").GetComponent<Text>().fontSize = 60;
			dot.transform.Find("Text").transform.localPosition = new Vector3(-332f, -32f, 0f);
			dot.transform.Find("Text").transform.GetComponent<Text>().fontSize = 50;
		}
		// Crowded bursts only happen after a randomized launch with IsWrong set, and only when
		// PointIndex is 1 or WrongNum + 2.
		if (RandomIndex == 0f)
		{
			return;
		}
		if (PointIndex != 1f && PointIndex != WrongNum + 2f)
		{
			return;
		}
		if (!IsWrong)
		{
			return;
		}
		// Right after the first dot, WrongNum becomes 2 or 3 and WrongNum − 1 copies are added,
		// each 0.0002–0.0007 past the previous dot in local x. With WrongNum 3, extra dots 1 and 2
		// are added and PointIndex becomes 3. Their labels are then lifted apart.
		if (PointIndex == 1f)
		{
			WrongNum = Random.Range(2, 4);
			for (int i = 1; i < WrongNum; i++)
			{
				GameObject extraDot = Object.Instantiate(dot);
				extraDot.transform.SetParent(PaperTape.transform);
				extraDot.transform.localEulerAngles = dot.transform.localEulerAngles;
				extraDot.transform.localPosition = PointList[(int)PointIndex - 1].transform.localPosition + new Vector3(Random.Range(0.0002f, 0.0007f), 0f, 0f);
				extraDot.transform.GetComponent<PointIndexCtrl>().PointIndex = PointIndex;
				PointList.Add(extraDot);
				PointIndex += 1f;
				if (extraDot.transform.localPosition.x <= -0.18f)
				{
					extraDot.transform.Find("Text").GetComponent<Text>().fontSize = 60;
					extraDot.transform.Find("Text").transform.localPosition = new Vector3(-300f, -32f, 0f);
					extraDot.transform.Find("Text").transform.GetComponent<Text>().fontSize = 50;
				}
				extraDot.transform.localPosition = new Vector3(extraDot.transform.localPosition.x, -0.0001f, extraDot.transform.localPosition.z);
			}
			if (WrongNum == 2f)
			{
				PointList[1].transform.Find("Text").GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, 80f);
			}
			if (WrongNum == 3f)
			{
				PointList[1].transform.Find("Text").GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, 80f);
				PointList[2].transform.Find("Text").GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, 150f);
			}
		}
		// A later regular dot that brings PointIndex to the new WrongNum + 2 triggers a second
		// burst with wider 0.001–0.002 offsets. For example, after a first burst of 2, the dot
		// indexed 3 makes PointIndex 4, which triggers it. The labels of the newest dots are then
		// lifted.
		if (PointIndex != WrongNum + 2f)
		{
			return;
		}
		WrongNum = Random.Range(2, 4);
		for (int j = 1; j < WrongNum; j++)
		{
			GameObject extraDot = Object.Instantiate(dot);
			extraDot.transform.SetParent(PaperTape.transform);
			extraDot.transform.localEulerAngles = dot.transform.localEulerAngles;
			extraDot.transform.localPosition = PointList[(int)PointIndex - 1].transform.localPosition + new Vector3(Random.Range(0.001f, 0.002f), 0f, 0f);
			extraDot.transform.GetComponent<PointIndexCtrl>().PointIndex = PointIndex;
			PointList.Add(extraDot);
			PointIndex += 1f;
			if (extraDot.transform.localPosition.x <= -0.18f)
			{
				extraDot.transform.Find("Text").GetComponent<Text>().fontSize = 60;
				extraDot.transform.Find("Text").transform.localPosition = new Vector3(-300f, -32f, 0f);
				extraDot.transform.Find("Text").transform.GetComponent<Text>().fontSize = 50;
			}
			extraDot.transform.localPosition = new Vector3(extraDot.transform.localPosition.x, -0.0001f, extraDot.transform.localPosition.z);
		}
		if (WrongNum == 2f)
		{
			PointList[(int)PointIndex - 2].transform.Find("Text").GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, 80f);
		}
		if (WrongNum == 3f)
		{
			PointList[(int)PointIndex - 2].transform.Find("Text").GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, 80f);
			PointList[(int)PointIndex - 3].transform.Find("Text").GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, 160f);
		}
	}

	/// <summary>
	/// Does nothing while the tape has gravity on. In step two it rehangs the tape under TieJia,
	/// destroys all dots and restores tape and rule scale; otherwise it only resets the tape's
	/// height. Both cases then clear the selections, counters and table, and reset the hand, camera
	/// and stand.
	/// </summary>
	public void RefreshDaDian()
	{
		if (PaperTape.GetComponent<Rigidbody>().useGravity)
		{
			return;
		}
		if (Instance022.instance.BuZhouTwo)
		{
			PaperTape.tag = "BoardConsistency";
			Lab3D.UpdatePlayerAndPlayerControl();
			PaperTape.transform.position = new Vector3(TieJia.transform.position.x + 0.153f, 0.566f + (TieJia.transform.position.y - y), 0.003f);
			for (int i = 0; i < PointList.Count; i++)
			{
				Object.Destroy(PointList[i].gameObject);
			}
			PointList.Clear();
			PaperTape.transform.localScale = Vector3.one;
			RuleObj.transform.localScale = new Vector3(1.689f, 0.81f, 1.689f);
			RuleObj.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			RuleObj.transform.GetComponent<TCControler>().min = new Vector3(-5f, -0.0023f, -0.0085f);
			RuleObj.transform.GetComponent<TCControler>().max = new Vector3(5f, -0.0023f, -0.0085f);
			RuleObj.transform.GetComponent<TCControler>().Refresh();
		}
		else
		{
			PaperTape.transform.position = new Vector3(PaperTape.transform.position.x, 0.566f + (TieJia.transform.position.y - y), PaperTape.transform.position.z);
		}
		ClickPointList.Clear();
		SelectPointJianGe = 0f;
		PointIndex = 0f;
		FixedPerTime = 0f;
		IsSelectedPointZero = false;
		Instance022.instance.BuZhouThree = false;
		PaperTape.transform.localEulerAngles = new Vector3(0f, 90f, 90f);
		Instance022.instance._TriggerCtrl.Text01.gameObject.SetActive(false);
		Instance022.instance._HangCtrl.ClickHandRotation();
		Instance022.instance._DataCtrl022.ClearBtn();
		HandObj.SetActive(true);
		HandObj.transform.localPosition = vecHandobj;
		PaperTape_zw.SetActive(true);
		Instance022.instance._TriggerCtrl.MainCamera.transform.position = Lab3D.labScene.initCameraPosition1;
		Lab3D.labScene.lookAtPositionNow1 = new Vector3(1.35f, 0.4f, 0f);
		TieJiaTai.SetActive(true);
		CP002.transform.parent.gameObject.SetActive(true);
		// Starts the coroutine named "luminescent" on this component by its string name.
		StartCoroutine("luminescent");
	}

	/// <summary>
	/// Flips the switch: rotates Object015 by 180° about y, sets the lamp emission to black (off)
	/// or red (on), and moves both sliders to 0 or 1 to match.
	/// </summary>
	public void OpenOnOff()
	{
		if (IsChanging)
		{
			return;
		}
		if (OnOffIsOpen)
		{
			OnOff_Object015InTieJiaTai.transform.localEulerAngles += new Vector3(0f, 180f, 0f);
			Light_Sphere001InTieJiaTai.transform.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
			IsChanging = true;
			OpenSlider.value = 0f;
			OpenSliderVR.value = 0f;
			OnOffIsOpen = false;
			IsChanging = false;
		}
		else
		{
			OnOff_Object015InTieJiaTai.transform.localEulerAngles += new Vector3(0f, 180f, 0f);
			Light_Sphere001InTieJiaTai.transform.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(1f, 0f, 0f));
			IsChanging = true;
			OpenSlider.value = 1f;
			OpenSliderVR.value = 1f;
			OnOffIsOpen = true;
			IsChanging = false;
		}
	}

	/// <summary>
	/// Toggles the tape's label and the Text child of each selected dot, then swaps the button
	/// caption on both UIs.
	/// </summary>
	public void ShowBtn()
	{
		if (ShowText)
		{
			PaperTape.transform.Find("Text").gameObject.SetActive(false);
			if (ClickPointList.Count != 0)
			{
				for (int i = 0; i < ClickPointList.Count; i++)
				{
					ClickPointList[i].transform.Find("Text").gameObject.SetActive(false);
				}
			}
			ShowText = false;
			ShowBtnText.text = Lab3D.languagesDic["35sYUs:35:0m0$u_7%#U_64#=$U"];
			ShowBtnTextVR.text = Lab3D.languagesDic["35sYUs:35:0m0$u_7%#U_64#=$U"];
		}
		else
		{
			PaperTape.transform.Find("Text").gameObject.SetActive(true);
			if (ClickPointList.Count != 0)
			{
				for (int j = 0; j < ClickPointList.Count; j++)
				{
					ClickPointList[j].transform.Find("Text").gameObject.SetActive(true);
				}
			}
			ShowText = true;
			ShowBtnText.text = Lab3D.languagesDic["35c_1JU7?335m#"];
			ShowBtnTextVR.text = Lab3D.languagesDic["35c_1JU7?335m#"];
		}
	}

	/// <summary>
	/// Gives each dot an x range (Min/Max) around its position; only scales 1 and 5 are handled.
	/// Dots with index up to 10 use half the distance to a close neighbour, or else a fixed
	/// half-width; dots past index 10 always use the fixed ±0.004 (or ±0.02 at scale 5).
	/// </summary>
	public void RefreshPointMinAndMax(float PaperScale)
	{
		if (PaperScale == 1f)
		{
			PointList[0].transform.GetComponent<PointIndexCtrl>().Min = PointList[0].transform.position.x - 0.004f;
			PointList[0].transform.GetComponent<PointIndexCtrl>().Max = PointList[0].transform.position.x + 0.5f * (PointList[1].transform.position.x - PointList[0].transform.position.x);
			for (int i = 1; i < PointList.Count; i++)
			{
				PointIndexCtrl pointCtrl = PointList[i].transform.GetComponent<PointIndexCtrl>();
				if (i > 10)
				{
					pointCtrl.Min = PointList[i].transform.position.x - 0.004f;
					pointCtrl.Max = PointList[i].transform.position.x + 0.004f;
					continue;
				}
				// At scale 1, the fixed 0.004 is used on the left when the previous dot is at
				// least 0.008 away, and on the right when the next dot is at least 0.004 away.
				if (PointList[i].transform.position.x - PointList[i - 1].transform.position.x >= 0.008)
				{
					pointCtrl.Min = PointList[i].transform.position.x - 0.004f;
				}
				else
				{
					pointCtrl.Min = PointList[i].transform.position.x - 0.5f * (PointList[i].transform.position.x - PointList[i - 1].transform.position.x);
				}
				if (PointList[i + 1].transform.position.x - PointList[i].transform.position.x >= 0.004)
				{
					pointCtrl.Max = PointList[i].transform.position.x + 0.004f;
				}
				else
				{
					pointCtrl.Max = PointList[i].transform.position.x + 0.5f * (PointList[i + 1].transform.position.x - PointList[i].transform.position.x);
				}
			}
		}
		if (PaperScale != 5f)
		{
			return;
		}
		// At scale 5 every width and threshold is 5×. For example, with dots at x 0.00 and 0.03,
		// the 0.03 gap is under 0.04, so the second dot's Min is 0.03 − 0.015 = 0.015.
		PointList[0].transform.GetComponent<PointIndexCtrl>().Min = PointList[0].transform.position.x - 0.02f;
		PointList[0].transform.GetComponent<PointIndexCtrl>().Max = PointList[0].transform.position.x + 0.5f * (PointList[1].transform.position.x - PointList[0].transform.position.x);
		for (int j = 1; j < PointList.Count; j++)
		{
			PointIndexCtrl pointCtrl2 = PointList[j].transform.GetComponent<PointIndexCtrl>();
			if (j > 10)
			{
				pointCtrl2.Min = PointList[j].transform.position.x - 0.02f;
				pointCtrl2.Max = PointList[j].transform.position.x + 0.02f;
				continue;
			}
			if (PointList[j].transform.position.x - PointList[j - 1].transform.position.x >= 0.04)
			{
				pointCtrl2.Min = PointList[j].transform.position.x - 0.02f;
			}
			else
			{
				pointCtrl2.Min = PointList[j].transform.position.x - 0.5f * (PointList[j].transform.position.x - PointList[j - 1].transform.position.x);
			}
			if (PointList[j + 1].transform.position.x - PointList[j].transform.position.x >= 0.04)
			{
				pointCtrl2.Max = PointList[j].transform.position.x + 0.02f;
			}
			else
			{
				pointCtrl2.Max = PointList[j].transform.position.x + 0.5f * (PointList[j + 1].transform.position.x - PointList[j].transform.position.x);
			}
		}
	}

	/// <summary>
	/// Restores the 0.02 s physics step that Start and FixedUpdate replaced.
	/// </summary>
	private void OnDestroy()
	{
		Time.fixedDeltaTime = 0.02f;
	}

	/// <summary>
	/// Refused while the tape's local z angle is 45–135 (RefreshDaDian hangs it at 90) or when it
	/// is already at scale 5. Otherwise the tape is turned flat, scaled 5×, placed at y 0.101 with
	/// new drag limits, and the camera is moved to view it.
	/// </summary>
	public void PaperTapeScaleChange()
	{
		if (PaperTape.transform.localEulerAngles.z >= 45f && PaperTape.transform.localEulerAngles.z <= 135f)
		{
			return;
		}
		if (PaperTape.transform.localScale.x == 5f)
		{
			return;
		}
		// Kinematic while the tape is moved and scaled, so physics doesn't act on it mid-change;
		// turned off again at the end.
		PaperTape.transform.GetComponent<Rigidbody>().isKinematic = true;
		PaperTape.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
		PaperTape.transform.localScale = new Vector3(5f, 5f, 5f);
		PaperTape.transform.position = new Vector3(0f, 0.101f, 0f);
		PaperTape.transform.GetComponent<TCControler>().min = new Vector3(-2f, 0.101f, 0f);
		PaperTape.transform.GetComponent<TCControler>().max = new Vector3(5f, 0.101f, 0f);
		PaperTape.transform.GetComponent<TCControler>().Refresh();
		PaperTape.GetComponent<BoxCollider>().enabled = true;
		PaperTape.tag = "BoardConsistency";
		Lab3D.UpdatePlayerAndPlayerControl();
		Instance022.instance._TriggerCtrl.Text01.gameObject.SetActive(false);
		RuleObj.transform.localEulerAngles = new Vector3(90f, 180f, 0f);
		// The rule is scaled 5× relative to its current size; RefreshDaDian sets it back to a
		// fixed size.
		RuleObj.transform.localScale = RuleObj.transform.localScale * 5f;
		RuleObj.transform.position = new Vector3(-1.5f, 0.06f, 0.011f);
		RuleObj.transform.GetComponent<TCControler>().min = new Vector3(-5f, 0.06f, 0.011f);
		RuleObj.transform.GetComponent<TCControler>().max = new Vector3(5f, 0.06f, 0.011f);
		RuleObj.transform.GetComponent<TCControler>().Refresh();
		Instance022.instance._TriggerCtrl.MainCamera.transform.position = new Vector3(-0.902191f, 0.2097268f, -0.5136242f);
		Lab3D.labScene.lookAtPositionNow1 = new Vector3(-0.9f, 0.1f, 0f);
		// Dot x ranges are recomputed for the new scale and position, but only when dots exist.
		if (PointList.Count > 0)
		{
			RefreshPointMinAndMax(5f);
		}
		BuZhouSan();
		PaperTape.transform.GetComponent<Rigidbody>().isKinematic = false;
	}

	/// <summary>
	/// Waits 0.02 s, then refreshes the CurvySpline on CP002's parent.
	/// </summary>
	private IEnumerator RefreshCP002Mash()
	{
		yield return new WaitForSeconds(0.02f);
		CP002.transform.parent.GetComponent<CurvySpline>().Refresh();
	}

	/// <summary>
	/// Each step method passes a localized title and body to TiShiCtrl.BuZhouMess.
	/// </summary>
	private static void BuZhouYi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["35:0c_u>2_21#U2"], Lab3D.languagesDic["35:0c_u>2_21#<U<<8"]);
	}

	public static void BuZhouEr()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["35:0c_u>}_3_7U2"], Lab3D.languagesDic["35:0c_u>}_3_7U<<8"]);
	}

	private static void BuZhouSan()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["35:0c_u>{-_9U2"], Lab3D.languagesDic["35:0c_u>{-_9U<<8"]);
	}

	private static void BuZhouSi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["35:0c_u>~m3+_9U2"], Lab3D.languagesDic["35:0c_u>~m3+_9U<<8"]);
	}

	public static void BuZhouWu()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["35:0c_u>mU%U2"], Lab3D.languagesDic["35:0c_u>mU%U<<8"]);
	}

	/// <summary>
	/// Each hint method shows one localized message through TiShiCtrl.TiShiMess; the number is the
	/// display time in seconds.
	/// </summary>
	public static void TiShiBuNengCaiJi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["35:0c_u>8U>22:0=gU:25cccccccc2cm%0c<9s<33U3_8U@%3m<#3U3mU%U<m#__u?35_c>2?u:0=gU72U"], 3f);
	}

	public static void TiShiXuanZhongQingChuShuJu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["35:0c_u>xm__c+c~c%_85$U+25%=u>7U%ccc2cm%0c<9s<U<UcU#u6<s:@@0]$m:#<%U3mU%U1_c6U9:0U--"], 4f);
	}

	private static void TiShiGuanBiDaDianJiShiQi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["35:0c_u>]?_5c6_c%_gmUU+25%=u>7U%ccc2cm%0c<9s<U3_8U@%3m<#3U3mU%U0:%_Uszsg"], 5f);
	}

	private static void TiShiBuXuanQianDuanMiJi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["35:0c_u>7mU4sU<_c+c~c%_85$U+25%=gU@%0m<#0U4%$U4]_U0c@U0:0U--"], 5f);
	}

	private static void TiShiBiaoJiDianTaiShao()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["35:0c_u>7m1_{U0Uu:82U@0}_sm%u<$U8_c322m:sU#u6<s:@@0]$U2%c86m#U"], 5f);
	}

	private static void TiShiJianGeXiangTong()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["35:0c_u>7m1_{UsU82u#s0mu<4@m~m8_c4$7:0_u828m++"], 6f);
	}

	private static void TiShiZhiDaiBuZai()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["35:0c_u>7m<D5@@0m_cmfU<s@c4$7:0_u828m++"], 7f);
	}

	private static void TiShiHeShiWeiZhi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["35:0c_u>7m+61J~c$#{]U:21@@0m_gm#c_U_<$_8mEc4565m@@0]$U"], 7f);
	}

	private static void TiShiMeiYouDaDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["35:0c_u>7m~c#{8T4_ms7:8u<zc@@0$sm%#}$:85$U+25$=u>7U8?]U_<$_8"], 7f);
	}
}
