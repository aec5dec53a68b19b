/*
 * Simulates a wave on a line: a handle at the right end, dragged by the user or driven up and down
 * automatically, sets the height at that end of a 501-point LineRenderer, and each finished crest
 * or trough is released as a cosine-shaped pulse that travels left. Each frame, Update moves the
 * handle and feeds its vertical speed to the state machine in CheckMaves. That state machine
 * shapes wave_Hand and pushes completed pulses into waves. Update then shifts and culls those
 * pulses, sums all of them at every sample to set the line's y values, and moves the marker balls
 * onto chosen samples.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_gao_082 : MonoBehaviour {

    /// <summary>
    /// Static handle to the most recently started instance, assigned in Start.
    /// </summary>
    public static phy_gao_082 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;

    private Transform cameraMain;

    public enum Step {
        step1,
        step2,
        step3,
        step4,
        step5
    };
    Step step;

    /// <summary>
    /// Phase of the handle motion: the first word is the side of the baseline the current pulse is
    /// on, the second the direction the handle now moves; Stop lasts only until the first nonzero
    /// speed.
    /// </summary>
    private enum CurState {
        Stop,
        Up_Up,
        Up_Down,
        Down_Down,
        Down_Up
    };

    bool isVR;
    public Transform go_Hand_Right;
    public Transform trigger_Right;
    bool isMoving_Hand;

    public LineRenderer lr;
    // x ends of the 501 samples that Get_NearestIndex maps to -0.6..0.6 in 0.0024 steps
    public Vector3 startPos = new Vector3(-0.6f, 0f, 0f), endPos = new Vector3(0.6f, 0f, 0f), autoHeight;
    /// <summary>
    /// Line samples; x is fixed in Start, y is rewritten every frame by Update_DrawLineRenderer.
    /// </summary>
    public Vector3[] points = new Vector3[501];
    CurState state;
    /// <summary>
    /// A single pulse centred at posX: height is signed (negative for a trough) and length is its
    /// width scale, set to twice the absolute height.
    /// </summary>
    [Serializable]
    public class Wave {
        public float length;
        public float height;
        public float posX;
        public int target;
        public float a, b;
        /// <summary>
        /// The offset is height at the centre, falls along a cosine to half height at a third of
        /// length, then follows a second arc that reaches 0 at two thirds of length. Beyond that,
        /// or when length is not positive, it is 0. Example: height 0.1, length 0.2, x 0.0667 from
        /// the centre gives 0.1·cos(π/3) = 0.05 from either branch, so the branches meet.
        /// </summary>
        public float Calculate_OffsetY (float x) {
            float y = 0;
            if (length > 0) {
                float dis = Mathf.Abs (x - posX);
                if (dis / length <= 0.333f) {
                    y = height * Mathf.Cos (dis / length * Mathf.PI);
                } else if (dis / length <= 0.666f) {
                    y = height * Mathf.Cos ((dis / length + 0.333f) * Mathf.PI) + height;
                }
            }

            return y;
        }

        /// <summary>
        /// Inverts only the first branch of Calculate_OffsetY and returns the distance from the
        /// centre where the pulse has height y. For y = height/2 this is length/3; for y = 0 it is
        /// length/2.
        /// </summary>
        public float Calculate_OffsetX (float y) {
            float dis = Mathf.Acos (y / height) / Mathf.PI * length;
            return dis;
        }

        /// <summary>
        /// Copies the four shape fields from b into a; the fields named a and b are not copied.
        /// </summary>
        public static void CopyWaveData (Wave a, Wave b) {
            a.length = b.length;
            a.height = b.height;
            a.posX = b.posX;
            a.target = b.target;
        }

        /// <summary>
        /// Resets to a flat pulse parked at the right end, x 0.6; with length 0 it adds nothing to
        /// the line.
        /// </summary>
        public void ClearData () {
            this.length = 0;
            this.height = 0;
            this.posX = 0.6f;
            this.target = 0;
        }
    }
    public float waveSpeed, minSpeed, minHeight;
    /// <summary>
    /// handSpeed is the vertical speed from the last CheckMaves call, lastPos the handle y at that
    /// call, and maxPos the latest y taken as the pulse peak.
    /// </summary>
    float handSpeed, lastPos, maxPos;
    //1 : auto_up
    //-1 : auto_down
    //0 : no auto_moving
    public int isAutoMoving;
    bool isUp;
    public float autoSpeed;

    /// <summary>
    /// Set by UI_ChangeState to request that auto mode stop; Update_MovingHand clears it once the
    /// handle is back near the baseline.
    /// </summary>
    bool isChangingState;

    /// <summary>
    /// Pulse still attached to the handle at the right end; it becomes a free pulse in waves when
    /// the handle crosses the baseline fast enough.
    /// </summary>
    public Wave wave_Hand;
    public List<Wave> waves;
    public GameObject pa_Balls;
    public GameObject[] go_Balls;
    bool isShow_Ball;
    /// <summary>
    /// Index into points for each ball in go_Balls.
    /// </summary>
    int[] index_Balls;

    public Transform button_ChangeState;
    public Transform buttonVR_ChangeState;
    public Button button_ShowHide;
    public Button button_ShowHideVR;

    public Text restartText;
    public Text vrrestartText;

    public void ChangeLanguage () {
	button_ShowHide.transform.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic ["隐藏球体"];
	buttonVR_ChangeState.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic ["进入PV"];
	button_ChangeState.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic ["进入PV"];
	button_ShowHideVR.transform.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic ["隐藏球体"];
	restartText.text = Lab3D.languagesDic["重新开始"];
	vrrestartText.text = Lab3D.languagesDic["重新开始"];
    }

    // Use this for initialization
    void Start () {
	ChangeLanguage ();
	Lab3D.currentSceneTitleName = "sound_4-2-1-2";
	instance = this;
	canvas = GameObject.Find ("Canvas").transform;
	againButton = canvas.Find("LabAgain").GetComponent<Button>();
	againButton.onClick.AddListener(RestartScene);


    vrcanvas = GameObject.Find ("VRCanvas").transform;
    vragainButton = vrcanvas.Find("LabAgain").GetComponent<Button>();
    vragainButton.onClick.AddListener(RestartScene);
	Lab3D.currentSceneName = "phy_gao_082";
	Lab3D.currentSceneNotesName = "sound_4-2-1-2";

	Lab3D.titleNamePY = "模型演示八·高低音的比较";
	Lab3D.labScene.initCameraPosition1 = new Vector3 (0.07f, 0.58f, -1.18f);
	Lab3D.labScene.initLookAtPosition1 = new Vector3 (0.07f, 0.556f, -1.009f);

	maxPos = 0;
	lastPos = 0;

	isAutoMoving = 0;
	isUp = true;

	isChangingState = false;

	// Amplitude of the automatic motion; replaces any value set in the inspector.
	autoHeight = new Vector3(0, 0.1f, 0);

	wave_Hand.posX = go_Hand_Right.position.x;
	trigger_Right.GetComponent<Collider> ().enabled = true;
	isVR = CameraMain_S.IsChange;

	state = CurState.Stop;

	isMoving_Hand = false;
	handSpeed = 0;

	//Init
	float offsetX = (endPos.x - startPos.x) / (points.Length - 1);
	for (int i = 0; i < points.Length; i++) {
	    points [i].x = startPos.x + i * offsetX;
	    points [i].y = startPos.y;
	}

	button_ChangeState.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic ["进入PV"];
	buttonVR_ChangeState.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic ["进入PV"];

	// Must come after the sample x values are filled, because the balls copy sample positions.
	Init_Ball ();
	StartStep1 ();

    }

    IEnumerator ChangeViewPos () {
	yield return new WaitForSeconds (0.1f);
    }

    void Update () {
	if (CameraMain_S.IsChange) {
	    vrcanvas.GetComponent<WorldCanvasRaycast> ().enabled = true;
	} else {
	    vrcanvas.GetComponent<WorldCanvasRaycast> ().enabled = false;
	}

	// Order matters: the handle shapes wave_Hand, pulses move, the line is summed from the updated
	// pulses, and balls then read the new samples.
	Update_MovingHand ();
	Update_MovingWaves ();
	Update_DrawLineRenderer ();
	Update_Ball ();
    }

    void Update_MovingHand () {
	// A grab starts when mouseState is 1 and the trigger is on layer 8; lastPos is seeded so the
	// first speed sample is not measured from a stale height.
	if (Lab3D.mouseState == 1 && trigger_Right.gameObject.layer == 8) {
	    if (!isMoving_Hand) {
		isMoving_Hand = true;
		lastPos = go_Hand_Right.position.y;
	    }
	} else if (isMoving_Hand) {
	    isMoving_Hand = false;
	    trigger_Right.gameObject.layer = 0;
	    ShowLine.UseObj = null;
	}

	if (isAutoMoving != 0) {
	    // In auto mode the target is endPos raised or lowered by autoHeight according to the sign
	    // of isAutoMoving. Coming within 0.01 of it (squared distance 0.0001) flips the sign, so
	    // the handle swings between y +0.1 and -0.1.
	    trigger_Right.position = Vector3.MoveTowards (trigger_Right.position, endPos + autoHeight * isAutoMoving, autoSpeed * Time.deltaTime);
	    go_Hand_Right.position = trigger_Right.position;
	    if (Vector3.SqrMagnitude (trigger_Right.position - (endPos + autoHeight * isAutoMoving)) < 0.0001) {
		isAutoMoving = -isAutoMoving;
	    }
	    CheckMaves ();
	    // A stop request completes once the handle is less than 0.02 above the baseline, which
	    // includes any point below it. The handle and wave_Hand are then reset flat at the end
	    // point, while released pulses keep travelling.
	    if (isChangingState && trigger_Right.position.y - endPos.y < 0.02f) {
		isChangingState = false;
		isAutoMoving = 0;
		trigger_Right.GetComponent<Collider> ().enabled = true;
		trigger_Right.position = endPos;
		go_Hand_Right.position = endPos;
		wave_Hand.height = 0;
		wave_Hand.length = 0;
		wave_Hand.posX = endPos.x;
	    }
	} else if (Vector3.SqrMagnitude (go_Hand_Right.position - trigger_Right.position) > 0.0001f) {
	    // In manual mode the handle eases 15% of the way to the dragged trigger each frame, and
	    // waves stop updating once it is within 0.01.
	    go_Hand_Right.position = Vector3.Lerp (go_Hand_Right.position, trigger_Right.position, 0.15f);
	    CheckMaves ();
	}
    }

    //处理分段的问题
    void CheckMaves () {
	// Speed is the change in handle y since the previous call divided by this frame's time; a
	// speed of exactly 0 leaves the state untouched.
	handSpeed = (go_Hand_Right.position.y - lastPos) / Time.deltaTime;
	lastPos = go_Hand_Right.position.y;
	if (handSpeed > 0) {
	    switch (state) {
	    case CurState.Stop:
	    case CurState.Up_Down:
		state = CurState.Up_Up;
		break;
	    case CurState.Up_Up:
		// While a crest rises, the peak follows the handle: a handle 0.08 above the baseline gives
		// height 0.08 and length 0.16, centred on the end point.
		maxPos = go_Hand_Right.position.y;
		wave_Hand.height = maxPos - startPos.y;
		wave_Hand.length = wave_Hand.height * 2;
		wave_Hand.posX = endPos.x;
		break;
	    case CurState.Down_Down:
		state = CurState.Down_Up;
		break;
	    case CurState.Down_Up:
		// A slow rise after a trough counts as still adjusting that trough, so its depth is reset
		// to the current height instead of the pulse being released.
		if (Mathf.Abs (handSpeed) < minSpeed) {
		    maxPos = go_Hand_Right.position.y;
		    wave_Hand.height = maxPos - startPos.y;
		    wave_Hand.length = wave_Hand.height * -2;
		    wave_Hand.posX = endPos.x;
		    if (go_Hand_Right.position.y - startPos.y >= 0) {
			state = CurState.Up_Up;
		    }
		} else if (go_Hand_Right.position.y - startPos.y >= 0) {
		    state = CurState.Up_Up;
		    if (Mathf.Abs (wave_Hand.height) > minHeight) {
			Wave w = new Wave ();
			Wave.CopyWaveData (w, wave_Hand);
			w.posX = endPos.x - wave_Hand.length * 0.5f;
			waves.Add (w);
			wave_Hand.ClearData ();
		    }
		} else {
		    // Still below the baseline and rising fast, so the centre slides left until the
		    // profile at the end point matches the handle. Example: height -0.1, length 0.2,
		    // handle at -0.05 gives cha ≈ 0.067 and posX ≈ 0.533.
		    float cha = wave_Hand.Calculate_OffsetX (go_Hand_Right.position.y - startPos.y);
		    wave_Hand.posX = endPos.x - cha;
		}
		break;
	    }
	} else if (handSpeed < 0) {
	    switch (state) {
	    case CurState.Stop:
		state = CurState.Down_Down;
		break;
	    case CurState.Up_Up:
		state = CurState.Up_Down;
		break;
	    case CurState.Down_Up:
		state = CurState.Down_Down;
		break;
	    // Mirror of the rising crest: height goes negative, and length = -2·height stays positive.
	    case CurState.Down_Down:
		maxPos = go_Hand_Right.position.y;
		wave_Hand.height = maxPos - startPos.y;
		wave_Hand.length = wave_Hand.height * -2;
		wave_Hand.posX = endPos.x;
		break;
	    case CurState.Up_Down:
		// Same logic as the Down_Up case, mirrored for releasing a crest.
		if (Mathf.Abs (handSpeed) < minSpeed) {
		    maxPos = go_Hand_Right.position.y;
		    wave_Hand.height = maxPos - startPos.y;
		    wave_Hand.length = wave_Hand.height * 2;
		    wave_Hand.posX = endPos.x;
		    if (go_Hand_Right.position.y - startPos.y <= 0) {
			state = CurState.Down_Down;
		    }
		} else if (go_Hand_Right.position.y - startPos.y <= 0) { //手柄机身下行到最低位置
		    state = CurState.Down_Down;
		    if (Mathf.Abs (wave_Hand.height) > minHeight) {
			Wave w = new Wave ();
			Wave.CopyWaveData (w, wave_Hand);
			w.posX = endPos.x - wave_Hand.length * 0.5f;
			waves.Add (w);
			wave_Hand.ClearData ();
		    }
		} else {
		    float cha = wave_Hand.Calculate_OffsetX (go_Hand_Right.position.y - startPos.y);
		    wave_Hand.posX = endPos.x - cha;
		}
		break;
	    }
	}
    }

    //Waves
    void Update_MovingWaves () {
	float y;
	//分段的管理（移动分段以及清除分段）
	for (int i = 0; i < waves.Count; i++) {
	    y = waves [i].posX;
	    // Every pulse drifts left at waveSpeed units per second.
	    waves [i].posX = y - waveSpeed * Time.deltaTime;
	}
	if (waves.Count >= 1) {
	    // Removal runs backwards so RemoveAt does not shift entries still to be visited; a pulse
	    // is dropped once posX + length/2 lies left of -0.6.
	    for (int j = waves.Count - 1; j >= 0; j--) {
		if (waves [j].posX + waves [j].length * 0.5f < startPos.x) {
		    waves.RemoveAt (j);
		}
	    }
	}
    }

    //Line Renderer

    void Update_DrawLineRenderer () {
	for (int j = 0; j < points.Length; j++) {
	    // Superposition: each sample's y is the baseline plus the handle pulse plus every
	    // travelling pulse at that x.
	    float y = startPos.y + wave_Hand.Calculate_OffsetY (points [j].x);
	    for (int i = 0; i < waves.Count; i++) {
		y += waves [i].Calculate_OffsetY (points [j].x);
	    }
	    points [j].y = y;
	}
	lr.SetPositions (points);
    }

    //Ball

    void Init_Ball () {
	index_Balls = new int[go_Balls.Length];
	// Balls are spread evenly over x from -0.5 to 0.5. With 11 balls the step is 0.1, and the
	// first ball maps to index round(0.1/0.0024) = 42.
	float a = -0.5f;
	float b = (0.5f - a) / (index_Balls.Length - 1);
	for (int i = 0; i < index_Balls.Length; i++) {
	    index_Balls [i] = Get_NearestIndex (a + i * b);
	}
	Fresh_BallPos ();
	// Balls are positioned once before being hidden, so they appear in place when first shown.
	Set_ShowHide (false);

    }

    void Update_Ball () {
	// Only visible balls are repositioned each frame.
	if (isShow_Ball) {
	    Fresh_BallPos ();
	}
    }

    int Get_NearestIndex (float x) {
	// Returns -1 outside ±0.6; otherwise rounds to the nearest sample, so x = 0 gives 0.6/0.0024 =
	// 250, the middle sample.
	if (Mathf.Abs (x) > 0.6f) {
	    return -1;
	}
	float length = 0.0024f;
	return Mathf.RoundToInt ((x + 0.6f) / length);
    }

    void Fresh_BallPos () {
	for (int i = 0; i < index_Balls.Length; i++) {
	    go_Balls [i].transform.position = points [index_Balls [i]];
	}
    }

    //UI
    public void UI_ChangeState () {
	// Ignored while a stop request is pending.
	if (isChangingState) {
	    return;
	}
	if (isAutoMoving == 0) {
	    // Entering auto mode releases any grab and disables the trigger collider so it cannot be
	    // dragged, then starts moving upward.
	    trigger_Right.gameObject.layer = 0;
	    ShowLine.UseObj = null;
	    trigger_Right.GetComponent<Collider> ().enabled = false;
	    isAutoMoving = 1;
	    button_ChangeState.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic["退出PV"];
	    buttonVR_ChangeState.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic["退出PV"];
	} else {
	    // Leaving does not stop at once; Update_MovingHand finishes the stop when the handle nears
	    // the baseline.
	    isChangingState = true;
	    button_ChangeState.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic["进入PV"];
	    buttonVR_ChangeState.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic["进入PV"];
	}
    }

    public void UI_ShowHide () {
	Set_ShowHide (!isShow_Ball);
    }

    void Set_ShowHide (bool state) {
	// Shows or hides the ball parent and sets both buttons' captions from the language dictionary.
	if (state == false) {
	    isShow_Ball = false;
	    pa_Balls.SetActive (false);
	    button_ShowHide.transform.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic ["隐藏球体"];
	    button_ShowHideVR.transform.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic ["隐藏球体"];
	} else {
	    isShow_Ball = true;
	    pa_Balls.SetActive (true);
	    button_ShowHide.transform.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic ["显示球体"];
	    button_ShowHideVR.transform.GetChild (0).GetComponent<Text> ().text = Lab3D.languagesDic["显示球体"];
	}
    }

    #region 步骤

    private void StartStep1 () {
	// Each StartStep shows its prompt through TiShiCtrl and records the current step; step 1 looks
	// its text up in the language dictionary, while the others pass fixed strings.
	TiShiCtrl.instance.BuZhouMess (Lab3D.languagesDic["步骤1"], Lab3D.languagesDic["纯音的高音波形的改变"]);
	step = Step.step1;
    }

    private void StartStep2 () {
	TiShiCtrl.instance.BuZhouMess ("步骤2", "");
	step = Step.step2;
    }

    private void StartStep3 () {
	TiShiCtrl.instance.BuZhouMess ("步骤3", "");
	step = Step.step3;
    }

    private void StartStep4 () {
	TiShiCtrl.instance.BuZhouMess ("步骤4", "");
	step = Step.step4;
    }

    private void StartStep5 () {
	TiShiCtrl.instance.BuZhouMess ("步骤5", "");
	step = Step.step5;
    }
    #endregion

    private void RestartScene () { //重新开始
	// Reloading the scene rebuilds its objects, so all of this state starts again from Start.
	SceneManager.LoadScene ("phy_gao_082");
    }

    public void OnApplicationQuit () {
    }
}
