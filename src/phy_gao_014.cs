/*
 * Runs one physics experiment scene in which a block and a glass piece move under Rigidbody
 * control. The scene can show a trail of spawned copies, a velocity arrow and step hints, and
 * mirrors every setting onto a second VR canvas. Start caches the canvases, wires the PC dropdowns
 * and the replay buttons, and sets the timers. FixedUpdate turns the mode fields (glassState,
 * blockCanMove, isStart, isInversion) and the two bodies' speeds into trail copies, which it
 * parents under LK1SG0, LK0SG1 or LK1SG1. UpdateBuZhou then reads how many children those parents
 * have to move the step hint forward, and Update calls it each frame while both bodies are at
 * rest.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices; // 包含了 DllImport
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class phy_gao_014 : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it refers to whichever instance ran Start last; it is reassigned on every
	/// scene reload.
	/// </summary>
	public static phy_gao_014 instance;

	//返回挑战的按钮
	private Button againButton;
	/// <summary>
	/// Found under VRCanvas by the same child name as the PC button, and it is wired to the same
	/// RestartScene handler.
	/// </summary>
	private Button vragainButton;

	//用于查找pc游戏内容画布的位置
	private Transform canvas;
	//用于查找VR游戏内容画布的位置
	private Transform vrcanvas;
	//物块是否可以移动 true为允许
	public bool blockCanMove;
	//判断电场是否可以显示
	public bool canShowFlash;

	//坐标系 是否处于反转状态
	public bool isInversion;

	//反转后是否已经开始运动
	public bool isStart;

	public bool glassStaticFirst;

	/// <summary>
	/// StartButtonOnClick sets this when a run begins; the next FixedUpdate clears the trail parent
	/// for the current mode once and then resets it.
	/// </summary>
	public bool canDeleteVirtual;

	//玻璃物体是否是通过移动形成的
	public bool glassIsMoveByHand;

	//滑块文本
	public Text blockText;
	//显示电场的文本切换
	public Text flashText;
	//开始测试文本切换
	public Text startText;

    public Text vrflashText;
    public Text vrstartText;

	//玻璃材质的枚举，0，1，2分别为硬玻璃，软玻璃，无玻璃
	public int glassState;

	//左显示上显示枚举  0 1为左显示小框，上显示大框
	public int topOrRightNum;

	//玻璃材质选择下拉框
	public Dropdown glassDropDown;
	//滑块模式选择下拉框
	public Dropdown blockDropDown;

    public Dropdown vrglassDropDown;
    public Dropdown vrblockDropDown;

	//用来存放电场的父对象
	public Transform flashTra;

	//实管模型
	public Transform shiGuanTra;
	//滑块
	public Transform block;

	//坐标系物体自身挂载的组件
	public Transform CoordinateSystem;
	//坐标系反转后提示的单个提示窗口的父对象
	public Transform InversionTiShi;
	//奔跑显示的四个父对象
	public Transform jiantouV;
	/// <summary>
	/// Trail parents. FixedUpdate puts block copies under LK1SG0 when glassState is 0 and the block
	/// can move; copies go under LK1SG1 when glassState is 1 or 2 and the block can move, and under
	/// LK0SG1 when it cannot. The child counts of these three parents decide the step hint.
	/// </summary>
	public Transform LK0SG1, LK0SG2, LK1SG0, LK1SG1, LK1SG2;
    /// <summary>
    /// Repositioned every frame in Update so the VR control panel follows the coordinate system.
    /// </summary>
    public Transform vrpanelControl;

	//生成时实管模型的预设体
	public GameObject virtualShiGuan;

	//生成玻璃的预设体
	public GameObject virtualBlock;

	/// <summary>
	/// StartButtonOnClick creates one of these under flashTra each time the coordinate system has
	/// to be moved to the block; later it is reached as flashTra child index 5.
	/// </summary>
	public GameObject virtualFirstShiGuan;

	//电场用的计时器
	public float flashTime;
	//电场完成移动的最大时间
	public float flashMaxTime;
	public float flashTotalTime;

	//电场生成的时间偏差值
	public float offsetTime;

	//坐标系的碰撞器
	public BoxCollider CoordinateSystemBoxCollider;

	//判断坐标系是否是上冠状面
	public bool isShiGuanUp;

	//复位坐标系移动的位置
	public Transform moveTra;

	public Transform webGlDesk;

	public Text restart, vrrestart;

	//当前游戏中已经实验的次数
	public int buZhouNum;

	public Text daoZhiText, vrdaoZhiText;

	/// <summary>
	/// The PC dropdown captions are child 0, while the VR ones are child 1. Options are replaced by
	/// index, so the block dropdowns need at least two options and the glass dropdowns at least
	/// three. The block caption shows option 1, which matches the initial blockCanMove = true, and
	/// the glass caption shows option 0, which matches glassState = 0.
	/// </summary>
	public void ChangeLanguage()
	{
		restart.text = Lab3D.languagesDic["1110956"];
		vrrestart.text = Lab3D.languagesDic["1110956"];
		startText.text = Lab3D.languagesDic["1110994"];
		vrstartText.text = Lab3D.languagesDic["1110994"];
		flashText.text = Lab3D.languagesDic["1110793"];
		vrflashText.text = Lab3D.languagesDic["1110793"];
		daoZhiText.text = Lab3D.languagesDic["1111186"];
		vrdaoZhiText.text = Lab3D.languagesDic["1111186"];

		blockDropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["1111083"]);
		blockDropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["1111084"]);
		((blockDropDown.transform).GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic["1111084"];
		vrblockDropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["1111083"]);
		vrblockDropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["1111084"]);
		((vrblockDropDown.transform).GetChild(1)).GetComponent<Text>().text = Lab3D.languagesDic["1111084"];

		glassDropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["1111088"]);
		glassDropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["1111089"]);
		glassDropDown.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["1111090"]);
		((glassDropDown.transform).GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic["1111088"];
		vrglassDropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["1111088"]);
		vrglassDropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["1111089"]);
		vrglassDropDown.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["1111090"]);
		((vrglassDropDown.transform).GetChild(1)).GetComponent<Text>().text = Lab3D.languagesDic["1111088"];

		Lab3D.ChangePanelControlButton(vrrestart);
		Lab3D.ChangePanelControlButton(vrstartText);
		Lab3D.ChangePanelControlButton(vrflashText);
		Lab3D.ChangePanelControlButton(vrdaoZhiText);
	}

	/// <summary>
	/// flashTime starts at flashMaxTime + offsetTime = 0.501, already above the 0.491 threshold, so
	/// the first moving FixedUpdate tick spawns a copy at once. BuZhouYi runs last so the first
	/// hint shows only after every field is set.
	/// </summary>
	void Start ()
    {
		Lab3D.currentSceneName = "phy_gao_014";
		Lab3D.currentSceneTitleName = Lab3D.titleNamePY;
		Lab3D.currentSceneNotesName = Lab3D.noteNamePY;

		instance = this;
		canvas = GameObject.Find("SingleCanvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
		isInversion = false;
		glassState = 0;
		blockCanMove = true;
		isStart = false;
		canDeleteVirtual = false;
		glassIsMoveByHand = false;
		glassDropDown.onValueChanged.AddListener(GlassButtonChange);
		blockDropDown.onValueChanged.AddListener(BlockButtonChange);
		Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.17f, -1.3f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.25f, 0);
		isShiGuanUp = false;
		flashMaxTime = 0.491f;
		ChangeLanguage();
		offsetTime = 0.01f;
		flashTime = flashMaxTime + offsetTime;
		canShowFlash = true;
		topOrRightNum = 0;

		againButton = canvas.Find("AgainBackground").GetComponent<Button>();
		againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("AgainBackground").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        BuZhouYi();
    }

	//切换视角的协
	IEnumerator ChangeViewPos()
	{
		yield return new WaitForSeconds(0.1f);
	}

	void Update ()
	{
		// A fifth child under the VR block dropdown hides the VR glass dropdown and destroys any
		// fifth child under it. DestroyImmediate is used so that the childCount check just below
		// already sees the removal; Destroy would wait until the end of the frame.
		if (CameraMain_S.IsVR || CameraMain_S.IsChange)
		{
			if (vrblockDropDown.transform.childCount > 4)
			{
				vrglassDropDown.gameObject.SetActive(false);
				if (vrglassDropDown.transform.childCount > 4)
				{
					DestroyImmediate(((vrglassDropDown.transform).GetChild(4)).gameObject);
				}
				vrdaoZhiText.transform.parent.gameObject.SetActive(true);
			}
			else
			{
				vrglassDropDown.gameObject.SetActive(true);
			}
			if (vrglassDropDown.transform.childCount > 4)
			{
				vrdaoZhiText.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				vrdaoZhiText.transform.parent.gameObject.SetActive(true);
			}
		}

		// The panel's local offset is 300 times the world position, e.g. a coordinate system at x
		// 0.1, y 0.2 gives (200, 40).
		vrpanelControl.localPosition = new Vector3(170 + CoordinateSystem.position.x * 300, -20 + CoordinateSystem.position.y * 300, -0.584f);

		if (!isInversion) {
			blockDropDown.interactable = true;
			glassDropDown.interactable = true;
		} else {
			glassDropDown.interactable = false;
			blockDropDown.interactable = false;
		}

		// Both speeds must be below 0.0001 before the colliders come back and the step hint is
		// rechecked. Any motion disables only the coordinate system collider; the glass collider
		// is left as it is.
		if (phy_gao_014_Block.instance.rigid.velocity.magnitude < 0.0001f && phy_gao_014_Glass.instance.rigid.velocity.magnitude < 0.0001f) {
			phy_gao_014_Glass.instance.boxCollider.enabled = true;
			CoordinateSystemBoxCollider.enabled = true;
			UpdateBuZhou();
		} else {
			CoordinateSystemBoxCollider.enabled = false;
		}
    }

	void FixedUpdate() {
		// Zeroes both velocities every physics step while the coordinate system is on layer 8 and
		// Lab3D.mouseState is 1.
		if (CoordinateSystem.gameObject.layer == 8 && Lab3D.mouseState == 1) {
			phy_gao_014_Block.instance.rigid.velocity = Vector3.zero;
			phy_gao_014_Glass.instance.rigid.velocity = Vector3.zero;
		}

		if (isStart && !isInversion) {
			// Runs once per started run and empties the parent that this mode will fill, so a
			// rerun replaces its old trail. With glassState 0 and a fixed block no parent is
			// chosen.
			if (canDeleteVirtual) {
				Transform checkTraP = null;
				if (glassState == 0) {
					if (blockCanMove) {
						checkTraP = LK1SG0;
					}
				} else if (glassState == 1 || glassState == 2) {
					if (blockCanMove) {
						checkTraP = LK1SG1;
					} else {
						checkTraP = LK0SG1;
					}
				}
				if(checkTraP != null) {
					if (checkTraP.childCount > 0) {
						for (int i = checkTraP.childCount - 1; i >= 0; i--) {
							DestroyImmediate(checkTraP.GetChild(i).gameObject);
						}
					}
				}
				canDeleteVirtual = false;
				UpdateBuZhou();
			}

			if ((phy_gao_014_Glass.instance.gameObject.layer == 8 || CoordinateSystem.gameObject.layer == 8) && Lab3D.mouseState == 1) {
				// Keeping the timer above flashMaxTime during the layer-8 state means the first
				// moving tick afterwards spawns immediately.
				flashTime = flashMaxTime + offsetTime;
			} else if (phy_gao_014_Block.instance.rigid.velocity.magnitude > 0.0001f || phy_gao_014_Glass.instance.rigid.velocity.magnitude > 0.0001f) {
				// With a 0.02 s fixed step, 0.501 becomes 0.521, a copy is spawned and 0.491 is
				// subtracted to leave 0.03, so the next copy comes 24 steps later. In the
				// glassState 0 branch the time is subtracted only when a copy is made, so it keeps
				// growing while the block is still.
				flashTime += Time.fixedDeltaTime;
				if (flashTime >= flashMaxTime) {
					if (glassState == 0) {
						if (blockCanMove && phy_gao_014_Block.instance.rigid.velocity.magnitude > 0.0001f) {
							GameObject vir = Instantiate(virtualBlock);
							vir.SetActive(true);
							vir.transform.position = block.position;
							vir.transform.SetParent(LK1SG0);
							flashTime -= flashMaxTime;
						}
					} else if (block.position.y < shiGuanTra.position.y + 0.474f || block.position.x < CoordinateSystem.position.x + 1.25f) {
						GameObject vir = Instantiate(virtualShiGuan);
						vir.SetActive(true);
						vir.transform.position = shiGuanTra.position;
						vir.transform.rotation = shiGuanTra.rotation;
						// The copy takes shiGuanTra's pose, and only its first child is moved to
						// the block's position.
						vir.transform.GetChild(0).position = block.position;
						if (glassState == 1 || glassState == 2) {
							if (blockCanMove) {
								vir.transform.SetParent(LK1SG1);
							} else {
								vir.transform.SetParent(LK0SG1);
							}
						}
						flashTime -= flashMaxTime;
					}
				}
			}
		}

		// The arrow has four cases: nothing moving hides it; only the block moving points it at 90
		// degrees; only the glass moving points it at 0 degrees; both moving uses the computed
		// angle. The arrow logic runs whether or not a run has started.
		if (phy_gao_014_Glass.instance.rigid.velocity.magnitude <= 0.0001f && phy_gao_014_Block.instance.rigid.velocity.magnitude <= 0.0001f) {
			jiantouV.gameObject.SetActive(false);
			return;
		}

		if (phy_gao_014_Glass.instance.rigid.velocity.magnitude <= 0.0001f) {
			jiantouV.gameObject.SetActive(true);
			jiantouV.rotation = Quaternion.Euler(0, 0, 90);
			jiantouV.GetChild(1).rotation = Quaternion.identity;
			// The head, child 1, sits at 7 times the shaft's x scale, e.g. a scale of 1 puts it at
			// x 7.
			jiantouV.GetChild(1).localPosition = new Vector3(7*(jiantouV.GetChild(0).localScale.x), 1, 1);
			return;
		}

		if (phy_gao_014_Block.instance.rigid.velocity.magnitude <= 0.0001f) {
			jiantouV.gameObject.SetActive(true);
			if (glassState == 2) {
				// Shaft length is 5 times the glass speed, e.g. a speed of 0.2 gives a scale of 1.
				// With glassState 0 the previous scale is kept.
				jiantouV.GetChild(0).localScale = new Vector3(5 * phy_gao_014_Glass.instance.rigid.velocity.magnitude, 1, 1);
			} else if (glassState == 1) {
				jiantouV.GetChild(0).localScale = new Vector3(1, 1, 1);
			}
			jiantouV.rotation = Quaternion.Euler(0, 0, 0);
			jiantouV.GetChild(1).rotation = Quaternion.identity;
			jiantouV.GetChild(1).localPosition = new Vector3(7*(jiantouV.GetChild(0).localScale.x), 1, 1);
			return;
		}

		jiantouV.gameObject.SetActive(true);
		// The arrow angle comes from the glass speed as x and the block speed as y, then is
		// converted to degrees by Mathf.Rad2Deg.
		float ra = Math3D.XYToRad(phy_gao_014_Glass.instance.rigid.velocity.magnitude, phy_gao_014_Block.instance.rigid.velocity.magnitude);
		// When the block can move, glassState 1 replaces the measured angle with a fixed one.
		// glassState 2 keeps the measured angle but sets the length to 5·sqrt(v²+0.01), e.g. v =
		// 0.2 gives 5·sqrt(0.05) ≈ 1.118.
		if (glassState == 1 && blockCanMove) {
			ra = Math3D.XYToRad(0.1253f, 0.1f);
			jiantouV.GetChild(0).localScale = new Vector3(1, 1, 1);
		} else if (glassState == 2 && blockCanMove) {
			jiantouV.GetChild(0).localScale = new Vector3(5 * Mathf.Sqrt(phy_gao_014_Glass.instance.rigid.velocity.magnitude * phy_gao_014_Glass.instance.rigid.velocity.magnitude + 0.01f), 1, 1);
		}
		jiantouV.rotation = Quaternion.Euler(0, 0, ra * Mathf.Rad2Deg);
		jiantouV.GetChild(1).rotation = Quaternion.identity;
		jiantouV.GetChild(1).localPosition = new Vector3(7*(jiantouV.GetChild(0).localScale.x), 1, 1);
    }

    //复位坐标系位置
    void RestartScene() {
		// Reloading the scene runs Start again, which restores every field above to its initial
		// value.
		SceneManager.LoadScene("phy_gao_014");
	}

	//滑块模式切换的响应函数
	public void BlockButtonChange(int e) {
		// Writing the same value back into the PC dropdown does not fire onValueChanged again, so
		// there is no loop. Values other than 0 and 1 leave blockCanMove unchanged.
		blockDropDown.value = e;
        vrblockDropDown.value = e;

		if (e == 0) {
			blockCanMove = false;
		}else if (e == 1) {
			blockCanMove = true;
		}
    }

	public void FlashButtonOnClick() {
		// Hiding flashTra hides everything under it, including the first copy made when a run
		// starts.
		canShowFlash = !canShowFlash;
        if (canShowFlash)
        {
            flashTra.gameObject.SetActive(true);
            flashText.text = Lab3D.languagesDic["1110793"];
            vrflashText.text = Lab3D.languagesDic["1110793"];
        }
        else
        {
            flashTra.gameObject.SetActive(false);
            flashText.text = Lab3D.languagesDic["1110795"];
            vrflashText.text = Lab3D.languagesDic["1110795"];
        }
	}

	//玻璃选择切换的响应函数
	public void GlassButtonChange(int a) {
		// Stored without a range check; the dropdowns offer only 0 to 2, which are the values
		// FixedUpdate branches on.
		glassState = a;
		glassDropDown.value = a;
        vrglassDropDown.value = a;
    }

    //点击坐标系反转按钮
    public void InversionButtonOnClick() {
        // Uses a 0.001 threshold, looser than the 0.0001 used elsewhere. Within this class only
        // Start clears isInversion, so inversion lasts until the scene reloads.
        if (phy_gao_014_Glass.instance.rigid.velocity.magnitude > 0.001f || phy_gao_014_Block.instance.rigid.velocity.magnitude > 0.001f)
        {
            return;
        }
        if (isInversion)
        {
            return;
        }

        isInversion = true;
        flashTime = flashMaxTime + offsetTime;
        isShiGuanUp = !isShiGuanUp;
    }

	//延时关闭坐标系反转提示
	IEnumerator InversionTiShiClose()
	{
		// Waits two seconds before hiding the single hint window.
		yield return new WaitForSeconds(2f);
		InversionTiShi.gameObject.SetActive(false);
	}

	//开始实验的按钮请求函数，点击开始实验，会根据目前的滑块模式和玻璃状态等产生不一样的效果
	public void StartButtonOnClick() {
		if (isInversion) {
			return;
		}
		isStart = !isStart;
		// Setting flashTime to flashMaxTime makes the first moving tick of a new run spawn a copy.
		flashTime = flashMaxTime;
        if (isStart)
        {
            startText.text = Lab3D.languagesDic["1110996"];
            vrstartText.text = Lab3D.languagesDic["1110996"];
            canDeleteVirtual = true;
            // If the coordinate system is more than 0.01 away from the block, it is moved onto the
            // block. Then the children of every flashTra child are cleared, the old first copy at
            // index 5 is destroyed, and a fresh one is added as the last child. Otherwise the
            // existing index-5 copy is only shown again.
            if ((CoordinateSystem.position - phy_gao_014_Block.instance.transform.position).magnitude > 0.01f)
            {
                CoordinateSystem.position = phy_gao_014_Block.instance.transform.position;
                for (int i = flashTra.childCount - 1; i >= 0; i--) {
                    if(flashTra.GetChild(i).childCount > 0)
                        for (int k = flashTra.GetChild(i).childCount - 1; k>=0; k--) {
                            DestroyImmediate(flashTra.GetChild(i).GetChild(k).gameObject);
                        }
                }
                if (flashTra.childCount > 5)
                {
                    DestroyImmediate(flashTra.GetChild(5).gameObject);
                }
                GameObject vir = Instantiate(virtualFirstShiGuan);
                vir.SetActive(true);
                vir.transform.position = block.position;
                vir.transform.SetParent(flashTra);
            }
            else
            {
                flashTra.GetChild(5).gameObject.SetActive(true);
            }
            UpdateBuZhou();
        }
        else
        {
            // Stopping restores the idle text, re-enables the glass collider, resets the timer,
            // hides the arrow and stops both bodies.
            startText.text = Lab3D.languagesDic["1110994"];
            vrstartText.text = Lab3D.languagesDic["1110994"];
            phy_gao_014_Glass.instance.boxCollider.enabled = true;
            flashTime = flashMaxTime + offsetTime;
            jiantouV.gameObject.SetActive(false);
            phy_gao_014_Block.instance.rigid.velocity = Vector3.zero;
            phy_gao_014_Glass.instance.rigid.velocity = Vector3.zero;
        }
    }

	//根据已生成的轨迹更新步骤提示
	public void UpdateBuZhou() {
		// Step 4 is final. Otherwise the hint is step 1 until LK1SG0 has children, step 2 until
		// LK0SG1 has any, step 3 until LK1SG1 has any, and step 4 only from step 3. For example, 3
		// copies under LK1SG0 and none under LK0SG1 gives step 2. Emptying a parent before step 4
		// moves the hint back.
		if (buZhouNum == 4) {
			return;
		}
		if (LK1SG0.childCount == 0) {
			BuZhouYi();
		} else if (LK0SG1.childCount == 0) {
			BuZhouEr();
		} else if (LK1SG1.childCount == 0) {
			BuZhouSan();
		} else if (buZhouNum == 3) {
			BuZhouSi();
		}
	}

	/// <summary>
	/// Each BuZhou method sends its title and content keys to TiShiCtrl and records the step number
	/// that UpdateBuZhou compares.
	/// </summary>
	public void BuZhouYi() {
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhou1_title"], Lab3D.languagesDic["buzhou1_content"]);
		buZhouNum = 1;
	}

	public void BuZhouEr() {
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhou2_title"], Lab3D.languagesDic["buzhou2_content"]);
		buZhouNum = 2;
	}

	public void BuZhouSan() {
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhou3_title"], Lab3D.languagesDic["buzhou3_content"]);
		buZhouNum = 3;
	}

	public void BuZhouSi() {
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhou4_title"], Lab3D.languagesDic["buzhou4_content"]);
		buZhouNum = 4;
	}

	public void OnApplicationQuit() {
	}
}
