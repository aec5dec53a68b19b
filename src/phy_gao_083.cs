/*
 * Simulates water waves on a flat grid mesh. Turning the go_KaiGuan toggle on spins a source that
 * emits one Wave record per turn; each frame those records advance and vertex heights are
 * recomputed from cached distance, sine and angle tables. In Line mode the fronts come from a line
 * source and spread through the opening between go_DangBan1 and go_DangBan2; in Point mode they
 * come from a point and bend around go_ZhangAiWu, with Update_Obs marking the ray segments it
 * blocks. wavesA keeps waves oldest first with each index equal to its list position, and
 * Update_RefreshWaves rebuilds indexA, which maps a distance times ten to the wave covering it,
 * before Update_RefreshMesh reads it in the same frame. Desktop and VR sliders, the dragged scene
 * handles and the knob all go through SetKaiGuan, SetXiaFeng, SetZhangAiWu and SetWave, which keep
 * both slider sets and the info panels in step and advance the TiShiCtrl prompts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class phy_gao_083 : MonoBehaviour
{
    /// <summary>
    /// Assigned to this component in Start.
    /// </summary>
    public static phy_gao_083 instance;

    /// <summary>
    /// Found by name under the two canvases in Start and wired to RestartScene.
    /// </summary>
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    /// <summary>
    /// Mirrors CameraMain_S.IsChange, read once in Start and again every frame while
    /// CameraMain_S.IsVR is set.
    /// </summary>
    bool isVR;

    /// <summary>
    /// Current prompt stage; SetKaiGuan moves step1 to step2 and step5 to step6, while SetXiaFeng,
    /// SetZhangAiWu and SetWave check step2, step6 and step3 to schedule CanLookBuZhou.
    /// </summary>
    public enum Step { step1, step2, step3, step4, step5, step6, step7 }
    Step step;
    /// <summary>
    /// Keeps CanLookBuZhou from being scheduled more than once per stage; each StartStepN clears it
    /// again.
    /// </summary>
    bool isRunning_Step;

    [Header("GameObject")]
    public GameObject go_KaiGuan;
    public GameObject go_XuanNiu;
    /// <summary>
    /// Shown in Line mode only, while go_Ball_Point is shown in Point mode only.
    /// </summary>
    public GameObject[] go_Capsule_Line;
    public GameObject go_Ball_Point;
    /// <summary>
    /// A grabbed object is recognised by its layer being 8 while Lab3D.mouseState is 1; the release
    /// code puts the layer back to 0.
    /// </summary>
    public GameObject tr_KaiGuan;
    public GameObject tr_XuanNiu;
    /// <summary>
    /// Edge flags so a grab is handled once on press and once on release, not on every held frame.
    /// </summary>
    bool isMoving_KaiGuan;
    bool isMoving_XuanNiu;
    public Transform go_RotateUpDown;
    public Transform go_RotateCircle;
    /// <summary>
    /// Converts world-space handle movement into knob degrees; with the 1800 set in Start, a 0.01
    /// drag turns the knob 18 degrees.
    /// </summary>
    public float offset2Deg;
    /// <summary>
    /// All three children are active in Line mode; only the first stays on in Point mode.
    /// </summary>
    public Transform go_Lights;
    /// <summary>
    /// Source spin in degrees per second, always 360 times value_PinLv, so one turn is one emitted
    /// wave.
    /// </summary>
    float speed_Rotate;
    /// <summary>
    /// Latch that allows one CreateWave per turn; it rearms only after the spin angle wraps below
    /// 60.
    /// </summary>
    bool doesCreate;

    [Header("Mesh水波")]
    public GameObject go_Mesh;
    /// <summary>
    /// Taken from the MeshFilter in Start and rewritten every frame by DrawMesh.
    /// </summary>
    Mesh mesh;
    public Material mat_Mesh;
    [System.Serializable]
    public struct int2 { public int x, y; }
    /// <summary>
    /// size is the world extent along x and z, and segment the number of cells in each direction.
    /// </summary>
    public int2 size;
    public int2 segment;
    int[] triangles;
    float deltaLength;
    float deltaHeight;
    /// <summary>
    /// Row-major grid: vertex a sits at column a % (segment.x + 1) and row a / (segment.x + 1),
    /// with y as the wave height.
    /// </summary>
    Vector3[] vertexes;
    /// <summary>
    /// offsetPos and lastPos track the knob handle between frames; startPos_XuanNiu is where the
    /// handle snaps back on release.
    /// </summary>
    Vector3 offsetPos, lastPos, startPos_XuanNiu;

    [Header("Wave")]
    public int2 posCenter;
    public int2 posA;
    public int2 posB;
    public int2 posA2;
    public int2 posB2;
    /// <summary>
    /// Band length of a new wave, in grid units; SetWave keeps it between 4 and 6.
    /// </summary>
    public float length_Wave;
    public float height_Wave;
    /// <summary>
    /// Advance of every wave front in grid units per second; SetWave derives value_PinLv from it as
    /// speed_Wave / length_Wave.
    /// </summary>
    public float speed_Wave;
    public float value_PinLv;
    /// <summary>
    /// Oldest wave first; CreateWave and Update_RefreshWaves keep each Wave.index equal to its
    /// position in this list.
    /// </summary>
    public List<Wave> wavesA;
    /// <summary>
    /// Slot k stands for distance k * 0.1 from the source and holds the index of the first wave
    /// whose band covers it, or -1; rebuilt every frame in Update_RefreshWaves.
    /// </summary>
    sbyte[] indexA;
    [System.Serializable]
    public class Wave
    {
        public float length;
        public float height;
        public float pos;
        public sbyte index;

        float k_Length;
        /// <summary>
        /// Blocked-marks for Point mode: 360 rows by whole-degree direction from the source and 9
        /// columns along the band (0 at the front, 8 at the tail); Update_Obs writes 1 and nothing
        /// in this class clears it.
        /// </summary>
        public byte[,] pos_ZuAi;
        public ObsState state_Obs;
        /// <summary>
        /// Set once by Pass_Obs when the front reaches the obstruction; it is never cleared
        /// afterwards.
        /// </summary>
        public bool doesPass;
        public float length_Obs;
        public float deg_Obs;
        /// <summary>
        /// Resets travel and obstruction data; k_Length caches 1 / length, so a zero length would
        /// make GetBiLi divide by infinity.
        /// </summary>
        public void Init(float length, float height)
        {
            this.length = length;
            this.height = height;
            pos = 0;
            length_Obs = 0;
            deg_Obs = 0;
            k_Length = 1 / length;
            pos_ZuAi = new byte[360, 9];
            doesPass = false;
        }

        /// <summary>
        /// True once the trailing edge is at least 100 grid units out; with length 4 that happens
        /// at pos 104.
        /// </summary>
        public bool DoesDisappear()
        {
            if (pos - length >= 100)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 inside the band, -1 behind the tail and 1 at or ahead of the front; with pos
        /// 10 and length 4, x = 8 gives 0, x = 6 gives -1 and x = 10 gives 1.
        /// </summary>
        public int DoesNear(float x)
        {
            if (x < pos)
            {
                if (x > pos - length)
                {
                    return 0;
                }
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Fraction of the band from the leading edge, clamped to 0..1; with pos 10 and length 4, x
        /// = 9 gives 0.25.
        /// </summary>
        public float GetBiLi(float x)
        {
            return Mathf.Clamp((pos - x) * k_Length, 0, 1);
        }

        /// <summary>
        /// Stores which obstruction was passed and its opening width, then turns the ratio
        /// wavelength / opening into the spread angle deg_Obs.
        /// </summary>
        public void Pass_Obs(ObsState state, float length)
        {
            doesPass = true;
            state_Obs = state;
            length_Obs = length;
            if (state == ObsState.XiaFeng)
            {
                deg_Obs = CalculateDeg_XiaFeng(this.length / length_Obs);
            }
            else if (state == ObsState.ZhangAiWu)
            {
                deg_Obs = CalculateDeg_ZhangAi(this.length / length_Obs);
            }
        }

        /// <summary>
        /// Piecewise mapping of wavelength / opening to a spread angle from 0 to 90 degrees, joined
        /// at 0.3 (10), 0.5 (45) and 0.8 (90); for example f = 0.4 gives 27.5 and f = 0.65 gives
        /// 67.5.
        /// </summary>
        float CalculateDeg_XiaFeng(float f)
        {
            if (f > 0.8f)
            {
                return 90;
            }
            if (f > 0.5f)
            {
                return 45 + 45 * (f - 0.5f) / 0.3f;
            }
            if (f > 0.3f)
            {
                return 10 + 35 * (f - 0.3f) * 5;
            }
            return 10 * f / 0.3f;
        }

        /// <summary>
        /// Zero spread below a ratio of 0.5, then 45 degrees per unit of ratio above it; f = 1
        /// gives 22.5.
        /// </summary>
        float CalculateDeg_ZhangAi(float f)
        {
            if (f >= 0.5f)
            {
                return 9 * (f - 0.5f) * 5;
            }
            return 0;
        }
    }

    [Header("Object阻碍")]
    public int2 posObsCenter;
    public Obstruction obsA, obsB;
    [System.Serializable]
    public partial class Obstruction
    {
        public float length_Center;
        public int minDeg, maxDeg;
        public int minIndex, maxIndex;
        public float[] dis;

        /// <summary>
        /// The table holds maxDeg - minDeg + 1 entries; Loading builds (20, 30, 150), which gives
        /// 121 entries.
        /// </summary>
        public Obstruction(float length_Center, int minDeg, int maxDeg)
        {
            this.length_Center = length_Center;
            this.minDeg = minDeg;
            this.maxDeg = maxDeg;
            dis = new float[maxDeg - minDeg + 1];
            RecordDis();
        }

        /// <summary>
        /// Turns absolute degrees into indices into dis and leaves the previous range in place when
        /// the range is reversed; (83, 97) on the Loading obstruction gives indices 53 to 67.
        /// </summary>
        public void SetCurDeg(int minDeg, int maxDeg)
        {
            if (minDeg > maxDeg)
            {
                return;
            }
            this.minIndex = minDeg - this.minDeg;
            this.maxIndex = maxDeg - this.minDeg;
        }

        /// <summary>
        /// Entry i holds the distance for angle minDeg + i; an empty range leaves the table
        /// untouched.
        /// </summary>
        void RecordDis()
        {
            if (minDeg > maxDeg)
            {
                return;
            }
            else if (minDeg == maxDeg)
            {
                dis[0] = CalculateDis(minDeg);
            }
            else
            {
                for (int i = 0; i < dis.Length; i++)
                {
                    dis[i] = CalculateDis(minDeg + i);
                }
            }
        }
        /// <summary>
        /// Hypotenuse length_Center / sin(deg), mirrored around 90 degrees; with length_Center 20,
        /// 30 degrees and 150 degrees both give 40, and 90 gives exactly 20.
        /// </summary>
        float CalculateDis(float deg)
        {
            float result;
            if (deg < 90)
            {
                result = length_Center / Mathf.Sin(deg * Mathf.Deg2Rad);
            }
            else if (deg == 90)
            {
                result = length_Center;
            }
            else if (deg > 90)
            {
                result = length_Center / Mathf.Sin((180 - deg) * Mathf.Deg2Rad);
            }
            else
            {
                result = 0;
            }
            return result;
        }
    }

    [Header("Obs狭缝")]
    public float dis_XiaFeng;
    public GameObject go_DangBan1;
    public GameObject go_DangBan2;

    [Header("Obs障碍物")]
    public float dis_ZhangAiWu;
    float dis_ZhangAi_Center;
    public GameObject go_ZhangAiWu;

    /// <summary>
    /// Triangular table of sqrt(i² + j²) for 0 ≤ j ≤ i ≤ segment; GetDistance folds signs and
    /// orders the pair so the larger value picks the row, and (-3, 4) reads dis[4][3] = 5. Offsets
    /// beyond segment fall outside the table.
    /// </summary>
    struct Distance
    {
        float[][] dis;
        int max, min;
        public void Init(int segment)
        {
            dis = new float[segment + 1][];
            for (int i = 0; i < dis.Length; i++)
            {
                dis[i] = new float[i + 1];
                for (int j = 0; j < dis[i].Length; j++)
                {
                    dis[i][j] = Mathf.Sqrt(i * i + j * j);
                }
            }
        }

        public float GetDistance(int i, int j)
        {
            i = Mathf.Abs(i);
            j = Mathf.Abs(j);
            if(i < j)
            {
                min = i;
                max = j;
            }
            else
            {
                min = j;
                max = i;
            }
            return dis[max][min];
        }
    }
    Distance distance;

    /// <summary>
    /// Table of one full sine period sampled segment + 1 times; GetSin takes k as a fraction of the
    /// period and rounds to the nearest sample, so with 100 samples k = 0.25 reads sin[25] = 1, and
    /// k must stay within 0..1.
    /// </summary>
    struct Sin
    {
        float[] sin;
        int segment;
        public void Init(int segment)
        {
            sin = new float[segment + 1];
            float f = 2 * 3.14159265358979f / segment;
            for (int i = 0; i < sin.Length; i++)
            {
                sin[i] = Mathf.Sin(i * f);
            }
            this.segment = segment;
        }

        public float GetSin(float k)
        {
            return sin[Mathf.RoundToInt(k * segment)];
        }
    }
    Sin sin;

    /// <summary>
    /// Whole-degree atan2(j, i) for the first quadrant, with row 0 set to 90 including (0, 0);
    /// GetDeg mirrors it into 0..359 by the signs of x and y, so (-3, 3) gives 180 - 45 = 135 and
    /// (3, -3) gives 315.
    /// </summary>
    struct Angle
    {
        byte[,] deg;
        public void Init(int segment)
        {
            deg = new byte[segment + 1, segment + 1];
            for (int i = 0; i < segment + 1; i++)
            {
                for (int j = 0; j < segment + 1; j++)
                {
                    if (i == 0)
                    {
                        deg[i, j] = 90;
                    }
                    else
                    {
                        deg[i, j] = (byte)Mathf.RoundToInt(Mathf.Atan2(j, i) * Mathf.Rad2Deg);
                    }
                }
            }
        }

        public int GetDeg(int x, int y)
        {
            if (x >= 0)
            {
                if (y >= 0)
                {
                    return deg[x, y];
                }
                else
                {
                    return 360 - deg[x, -y];
                }
            }
            else
            {
                if (y >= 0)
                {
                    return 180 - deg[-x, y];
                }
                else
                {
                    return 180 + deg[-x, -y];
                }
            }
        }
    }
    Angle angle;

    [Header("Show_Hide显示隐藏")]
    public GameObject[] go_ShowHide;
    /// <summary>
    /// Toggled by UI_ShowHide; go_ShowHide objects start active.
    /// </summary>
    bool doesShow;

    [Header("UI")]
    public Slider slider_KaiGuan;
    public Slider slider_KaiGuanVR;
    public Slider slider_JianJu;
    public Slider slider_JianJuVR;
    public Slider slider_Wave;
    public Slider slider_WaveVR;
    public Button button_ShiYan;
    public Button button_ShiYanVR;
    public Button button_ShowHide;
    public Button button_ShowHideVR;
    public Transform panel_Info;
    public Transform panel_InfoVR;
    /// <summary>
    /// Raised while code writes slider values, so the slider callbacks return at once instead of
    /// calling the setters again.
    /// </summary>
    bool isChangingUI;

    /// <summary>
    /// Line means a line source with the go_DangBan opening, and Point means a point source with
    /// go_ZhangAiWu; Start reads the inspector value and UI_ChangeShiYan swaps it.
    /// </summary>
    public enum MachineType { Point, Line }
    [Header("State")]
    public MachineType state_Machine;
    public enum ObsState { XiaFeng, ZhangAiWu }
    public ObsState state_Obs;
    /// <summary>
    /// False until Loading has built the tables and obsA; Update_Obs, CalculateVertexes and
    /// UI_ChangeShiYan do nothing before that.
    /// </summary>
    public bool done_Loading;
    public bool isOn_KaiGuan;
    /// <summary>
    /// Scene handles at the obstruction edges; UpdateZhangAiWuDir parks them while the mouse is
    /// idle and reads them back as slider values while one is grabbed.
    /// </summary>
    public Transform leftDir;
    public Transform rightDir;
    float deg_Circle;
    float deg_UpDown;
    /// <summary>
    /// Scratch values shared by Update_Obs, CalculateVertexes and CalculateHeightByDistance;
    /// CalculateHeightByDistance overwrites index_Wave and k, so a caller cannot rely on them after
    /// calling it.
    /// </summary>
    int2 deltaPos;
    float dis;
    int index_Wave;
    int deg;
    int deg_Wave;
    int index_WavePoint;
    float k;
    public Transform lineCp;
    public Transform lineFollow;
    public Transform yanShiQi;
    public bool isSelectLookMove;
    public float moveSpeed;
    /// <summary>
    /// Recorded from yanShiQi's transform in Start.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;

    /// <summary>
    /// Label texts refreshed from Lab3D.languagesDic by ChangeLanguage.
    /// </summary>
    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;
    public Text boChangeTx;
    public Text vrboChangeTx;
    public Text infoL1;
    public Text infoL2;
    public Text infoL3;
    public Text vrinfoL1;
    public Text vrinfoL2;
    public Text vrinfoL3;



    /// <summary>
    /// Fills every label on both canvases from Lab3D.languagesDic. The JianJu slider and ShiYan
    /// button always get the Line-mode keys here; Init_ZhangAiWu writes the Point-mode keys
    /// afterwards.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["phy_gao_083_restartText"];
        vrrestartText.text = Lab3D.languagesDic["phy_gao_083_restartText"];
        button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_show_hide"];
        button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_show_hide"];
        button_ShiYan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_shiyan"];
        button_ShiYanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_shiyan"];
        kaiGuanSliderText.text = Lab3D.languagesDic["phy_gao_083_kaiguanSlider"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["phy_gao_083_kaiguanSlider"];
        slider_JianJu.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_jianju_slider"];
        slider_JianJuVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_jianju_slider"];
        boChangeTx.text = Lab3D.languagesDic["phy_gao_083_wavechange"];
        vrboChangeTx.text = Lab3D.languagesDic["phy_gao_083_wavechange"];
        infoL1.text = Lab3D.languagesDic["phy_gao_083_panelInfo_1"];
        infoL2.text = Lab3D.languagesDic["phy_gao_083_panelInfo_2"];
        infoL3.text = Lab3D.languagesDic["phy_gao_083_panelInfo_3"];
        vrinfoL1.text = Lab3D.languagesDic["phy_gao_083_panelInfo_1"];
        vrinfoL2.text = Lab3D.languagesDic["phy_gao_083_panelInfo_2"];
        vrinfoL3.text = Lab3D.languagesDic["phy_gao_083_panelInfo_3"];
    }
    /// <summary>
    /// Order matters: labels and canvases come first, then the mode setup that writes sliders and
    /// panels, then Loading, whose CreateMesh runs before its first yield, so the mesh exists when
    /// Start returns.
    /// </summary>
    void Start()
    {
        ChangeLanguage();

        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        instance = this;

        canvas = GameObject.Find("phy_gao_083_canvas").transform;
        vrcanvas = GameObject.Find("phy_gao_083_vrcanvas").transform;
        againButton = canvas.Find("phy_gao_083_again").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("phy_gao_083_again").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Initial camera and look-at positions handed to Lab3D.labScene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.78f, -1.46f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.4f, 0);

        Lab3D.currentSceneName = "phy_gao_083";
        Lab3D.currentSceneTitleName = "phy_gao_083";
        Lab3D.currentSceneNotesName = "phy_gao_083";
        Lab3D.titleNamePY = "phy_gao_083";

        isMoving_KaiGuan = false;
        isMoving_XuanNiu = false;

        isOn_KaiGuan = false;
        go_KaiGuan.transform.localEulerAngles = new Vector3(0, -90, -15);
        go_XuanNiu.transform.localEulerAngles = new Vector3(0, 0, 0);
        startPos_XuanNiu = go_XuanNiu.transform.position;

        offset2Deg = 1800;

        // These defaults are replaced during the mode setup below, where Init_ShiYan calls
        // SetWave(0.5): length_Wave becomes 5 and value_PinLv speed_Wave / 5.
        length_Wave = 4;
        value_PinLv = 5;
        speed_Rotate = 360 * value_PinLv;

        doesCreate = true;

        mesh = go_Mesh.GetComponent<MeshFilter>().mesh;

        doesShow = true;
        button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_show_hide"];
        button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_show_hide"];
        for (int i = 0; i < go_ShowHide.Length; i++)
        {
            go_ShowHide[i].SetActive(true);
        }

        isVR = CameraMain_S.IsChange;

        // Applies the inspector's mode; each Init path also resets the toggle, the knob and the
        // source rotation through Init_ShiYan.
        if (state_Machine == MachineType.Line)
        {
            Init_XiaFeng();
        }
        else if (state_Machine == MachineType.Point)
        {
            Init_ZhangAiWu();
        }

        // Cleared before Loading starts so per-frame work waits for the tables.
        done_Loading = false;
        StartCoroutine(Loading());

        StartStep1();

        isRunning_Step = false;
    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Input handlers run first, then wave emission, obstacle marking, wave advance with the indexA
    /// rebuild, and finally the mesh, which reads that fresh indexA; Update_Obs therefore sees the
    /// indexA from the previous frame.
    /// </summary>
    void Update()
    {
        // In VR, the world-space canvas accepts raycasts only while CameraMain_S.IsChange is set.
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                isVR = true;
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                isVR = false;
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }
        Update_KaiGuan();
        Update_XuanNiu();
        Update_CreateWave();
        Update_Obs();
        Update_RefreshWaves();
        Update_RefreshMesh();
        UpdateZhangAiWuDir();
    }
    /// <summary>
    /// Spreads the setup across frames, one table per frame end. indexA gets 1420 slots, covering
    /// distances 0 to 141.9 at steps of 0.1, all starting at -1 (no wave).
    /// </summary>
    IEnumerator Loading()
    {
        CreateMesh();
        yield return new WaitForEndOfFrame();
        distance.Init(80);
        yield return new WaitForEndOfFrame();
        sin.Init(100);
        yield return new WaitForEndOfFrame();
        angle.Init(80);
        yield return new WaitForEndOfFrame();
        indexA = new sbyte[1420];
        for (int i = 0; i < indexA.Length; i++)
        {
            indexA[i] = -1;
        }
        yield return new WaitForEndOfFrame();
        // Point-mode obstruction 20 units from the source with rays from 30 to 150 degrees;
        // SetZhangAiWu later replaces the active range from the obstacle width.
        obsA = new Obstruction(20, 30, 150);
        obsA.SetCurDeg(83, 97);
        yield return new WaitForEndOfFrame();
        done_Loading = true;
    }

    /// <summary>
    /// Switches to Line mode: shows the go_DangBan parents and line capsules, hides go_ZhangAiWu
    /// and go_Ball_Point, sets the widest opening (SetXiaFeng(1) gives width 10), turns on all
    /// three lights and resets the experiment.
    /// </summary>
    void Init_XiaFeng()
    {
        state_Machine = MachineType.Line;

        state_Obs = ObsState.XiaFeng;

        go_DangBan1.transform.parent.gameObject.SetActive(true);
        go_DangBan2.transform.parent.gameObject.SetActive(true);

        go_ZhangAiWu.SetActive(false);

        SetXiaFeng(1);

        for (int i = 0; i < go_Capsule_Line.Length; i++)
        {
            go_Capsule_Line[i].SetActive(true);
        }
        go_Ball_Point.SetActive(false);

        go_Lights.GetChild(0).gameObject.SetActive(true);
        go_Lights.GetChild(1).gameObject.SetActive(true);
        go_Lights.GetChild(2).gameObject.SetActive(true);

        slider_JianJu.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_jianju_slider"];
        slider_JianJuVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_jianju_slider"];

        button_ShiYan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_shiyan"];
        button_ShiYanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_shiyan"];

        Init_ShiYan();
    }

    /// <summary>
    /// Switches to Point mode: hides the go_DangBan parents and line capsules, shows go_ZhangAiWu
    /// and go_Ball_Point, sets a mid width (SetZhangAiWu(0.5) gives 6) and keeps only the first
    /// light.
    /// </summary>
    void Init_ZhangAiWu()
    {
        state_Machine = MachineType.Point;

        state_Obs = ObsState.ZhangAiWu;

        go_DangBan1.transform.parent.gameObject.SetActive(false);
        go_DangBan2.transform.parent.gameObject.SetActive(false);

        go_ZhangAiWu.SetActive(true);

        SetZhangAiWu(0.5f);

        for (int i = 0; i < go_Capsule_Line.Length; i++)
        {
            go_Capsule_Line[i].SetActive(false);
        }
        go_Ball_Point.SetActive(true);

        slider_JianJu.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_jianju_slider1"];
        slider_JianJuVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_jianju_slider1"];

        button_ShiYan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_shiyan1"];
        button_ShiYanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_shiyan1"];

        go_Lights.GetChild(0).gameObject.SetActive(true);
        go_Lights.GetChild(1).gameObject.SetActive(false);
        go_Lights.GetChild(2).gameObject.SetActive(false);

        Init_ShiYan();
    }

    /// <summary>
    /// Turns the toggle off without firing slider callbacks, sets a mid wavelength of 5 with the
    /// knob at 0 degrees and puts both rotors back to their rest angles.
    /// </summary>
    void Init_ShiYan()
    {
        isOn_KaiGuan = false;

        isChangingUI = true;
        slider_KaiGuan.value = 0;
        slider_KaiGuanVR.value = 0;
        isChangingUI = false;

        go_KaiGuan.transform.localEulerAngles = new Vector3(0, -90, -15);

        SetWave(0.5f);

        go_RotateUpDown.transform.localEulerAngles = Vector3.zero;
        go_RotateCircle.transform.localEulerAngles = new Vector3(0, 270, 0);
    }

    /// <summary>
    /// Flips the toggle once per grab: the first held frame on layer 8 switches it, later held
    /// frames only return, and on release the layer and ShowLine.UseObj are cleared.
    /// </summary>
    void Update_KaiGuan()
    {
        if (Lab3D.mouseState == 1)
        {
            if (tr_KaiGuan.layer == 8)
            {
                if (!isMoving_KaiGuan)
                {
                    isMoving_KaiGuan = true;
                    if (isOn_KaiGuan)
                    {
                        SetKaiGuan(0);
                    }
                    else
                    {
                        SetKaiGuan(1);
                    }
                }
                return;
            }
        }
        if (isMoving_KaiGuan)
        {
            isMoving_KaiGuan = false;
            tr_KaiGuan.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// 玄纽
    /// </summary>
    void Update_XuanNiu()
    {
        // While the handle is held, each frame's handle movement turns go_XuanNiu; the first held
        // frame only records lastPos, and movements under 1e-8 squared are ignored without
        // updating lastPos, so small moves add up.
        if (Lab3D.mouseState == 1 && tr_XuanNiu.layer == 8)
        {
            if (!isMoving_XuanNiu)
            {
                isMoving_XuanNiu = true;
                lastPos = tr_XuanNiu.transform.position;
                return;
            }
            offsetPos = tr_XuanNiu.transform.position - lastPos;
            if (offsetPos.sqrMagnitude < 0.00000001f)
            {
                return;
            }
            // localEulerAngles.y comes back in 0..360 and is shifted into -180..180, so the knob
            // range is -120 to 120.
            float x = go_XuanNiu.transform.localEulerAngles.y;
            if (x >= 180)
            {
                x -= 360;
            }
            // Each quarter adds the x and y movement with its own signs and then clamps; the exact
            // -90, 0 and 90 positions use one component, with 0 and 90 unclamped. For example x =
            // 30 with a move of (0.01, 0) gives 48.
            if (x > -180 && x < -90)
            {
                x += -offsetPos.x * offset2Deg;
                x += offsetPos.y * offset2Deg;
                x = Mathf.Clamp(x, -120, -90);
            }
            else if (x == -90)
            {
                x += offsetPos.y * offset2Deg;
                x = Mathf.Clamp(x, -90, 0);
            }
            else if (x > -90 && x < 0)
            {
                x += offsetPos.x * offset2Deg;
                x += offsetPos.y * offset2Deg;
                x = Mathf.Clamp(x, -90, 0);
            }
            else if (x == 0)
            {
                x += offsetPos.x * offset2Deg;
            }
            else if (x > 0 && x < 90)
            {
                x += offsetPos.x * offset2Deg;
                x += -offsetPos.y * offset2Deg;
                x = Mathf.Clamp(x, 0, 90);
            }
            else if (x == 90)
            {
                x += -offsetPos.y * offset2Deg;
            }
            else if (x > 90 && x < 180)
            {
                x += -offsetPos.x * offset2Deg;
                x += -offsetPos.y * offset2Deg;
                x = Mathf.Clamp(x, 89, 120);
            }
            // Maps the knob angle to 0..1, so -120 gives 0, 0 gives 0.5 and 120 gives 1; SetWave
            // writes the knob angle back from that value.
            SetWave((x + 120) / 240);
            lastPos = tr_XuanNiu.transform.position;
        }
        else
        {
            // On release, clears the grab layer and ShowLine.UseObj and snaps the handle back to
            // its start position.
            if (isMoving_XuanNiu)
            {
                isMoving_XuanNiu = false;
                tr_XuanNiu.layer = 0;
                ShowLine.UseObj = null;
                tr_XuanNiu.transform.position = startPos_XuanNiu;
            }
        }
    }

    /// <summary>
    /// While the toggle is on, spins go_RotateCircle by speed_Rotate per second with a single wrap
    /// at 360 and tilts go_RotateUpDown by 5·sin(angle). A wave is emitted when the angle crosses
    /// 60, and the latch rearms only after it wraps, so value_PinLv is the emission rate; with
    /// value_PinLv 2 the spin is 720 degrees per second and two waves start each second.
    /// </summary>
    void Update_CreateWave()
    {
        if (isOn_KaiGuan)
        {
            deg_Circle = go_RotateCircle.localEulerAngles.z;
            deg_Circle += speed_Rotate * Time.deltaTime;
            if (deg_Circle >= 360)
            {
                deg_Circle -= 360;
            }
            go_RotateCircle.localEulerAngles = new Vector3(0, 270, deg_Circle);
            go_RotateUpDown.localEulerAngles = new Vector3(0, 0, 5 * Mathf.Sin(deg_Circle * Mathf.Deg2Rad));

            if (deg_Circle >= 60)
            {
                if (doesCreate)
                {
                    doesCreate = false;
                    CreateWave();
                }
            }
            else
            {
                doesCreate = true;
            }
        }
    }

    /// <summary>
    /// The new wave's index equals its list position; the cast to sbyte caps usable indices at 127.
    /// </summary>
    void CreateWave()
    {
        Wave wave = new Wave();
        wave.index = (sbyte)wavesA.Count;
        wave.Init(length_Wave, height_Wave);
        wavesA.Add(wave);
    }

    /// <summary>
    /// Point mode only: for each active ray of obsA, looks up which wave covers the ray's distance
    /// to the obstruction line and marks that direction and band slot as blocked. For example 90
    /// degrees reads dis[60] = 20, so slot indexA[200]; the band slot is GetBiLi * 8 rounded.
    /// </summary>
    void Update_Obs()
    {
        if (done_Loading)
        {
            if (state_Machine == MachineType.Point)
            {
                for (int i = obsA.minIndex; i <= obsA.maxIndex; i++)
                {
                    dis = obsA.dis[i];
                    index_Wave = indexA[Mathf.RoundToInt(dis * 10)];
                    if (index_Wave == -1)
                    {
                        continue;
                    }
                    deg = obsA.minDeg + i;
                    index_WavePoint = Mathf.RoundToInt(wavesA[index_Wave].GetBiLi(dis) * 8);
                    wavesA[index_Wave].pos_ZuAi[deg, index_WavePoint] = 1;
                }
            }
        }
    }

    /// <summary>
    /// Drops at most one expired wave per frame, and only from the head, then shifts the remaining
    /// indices down so they still match list positions.
    /// </summary>
    void Update_RefreshWaves()
    {
        int i = 0, k = 0, j = 0;

        if (wavesA.Count > 0)
        {
            if (wavesA[0].DoesDisappear())
            {
                wavesA.RemoveAt(0);
                for (j = 0; j < wavesA.Count; j++)
                {
                    wavesA[j].index--;
                }
            }
        }
        if (wavesA.Count > 0)
        {
            // Every wave advances; one that has not passed yet is checked against the obstruction
            // distance (Line: rows from the source to the obstruction centre; Point:
            // dis_ZhangAi_Center), and Pass_Obs fixes its spread angle once.
            for (j = wavesA.Count - 1; j >= 0; j--)
            {
                wavesA[j].pos += speed_Wave * Time.deltaTime;
                if (wavesA[j].doesPass)
                {
                    continue;
                }
                if (state_Machine == MachineType.Line)
                {
                    if (wavesA[j].pos >= posObsCenter.y - posCenter.y)
                    {
                        wavesA[j].Pass_Obs(ObsState.XiaFeng, dis_XiaFeng);
                    }
                }
                else if (state_Machine == MachineType.Point)
                {
                    if (wavesA[j].pos >= dis_ZhangAi_Center)
                    {
                        wavesA[j].Pass_Obs(ObsState.ZhangAiWu, dis_ZhangAiWu);
                    }
                }
            }

            // Rebuilds the whole lookup: slot k takes the oldest wave whose band contains k * 0.1,
            // or -1; the cost is slots times waves. With no waves left this block is skipped and
            // indexA keeps its old contents.
            for (k = 0; k < indexA.Length; k++)
            {
                indexA[k] = -1;
                for (i = 0; i < wavesA.Count; i++)
                {
                    if (wavesA[i].DoesNear(k * 0.1f) == 0)
                    {
                        indexA[k] = wavesA[i].index;
                        break;
                    }
                }
            }
        }
    }

    // the same grid mesh as phy_gao_085.CreateMesh/DrawMesh
    void CreateMesh()
    {
        // a is the vertex count, c the index count (six per cell) and f the row stride; for a 2×1
        // segment grid that is 6 vertices and 12 indices.
        int a = (segment.x + 1) * (segment.y + 1), b = 0, c = segment.x * segment.y * 6, d = 0, f = segment.x + 1, g, h;
        vertexes = new Vector3[a];
        triangles = new int[c];
        deltaLength = (float)size.x / segment.x;
        deltaHeight = (float)size.y / segment.y;
        // Vertices lie flat in the xz plane, columns along x and rows along z.
        for (int i = 0; i <= segment.y; i++)
            for (int j = 0; j <= segment.x; j++)
                vertexes[b++] = new Vector3(j * deltaLength, 0f, i * deltaHeight);
        for (int k = 0; k < segment.y; k++)
        {
            for (int l = 0; l < segment.x; l++)
            {
                g = k * f + l;
                h = (k + 1) * f + l;
                // The split diagonal of each cell flips across column 50 and across row 20: one
                // case joins h to g + 1, the other joins g to h + 1.
                if ((l < 50) == (k < 20))
                {
                    triangles[d] = g; triangles[d + 1] = h; triangles[d + 2] = g + 1;
                    triangles[d + 3] = h; triangles[d + 4] = h + 1; triangles[d + 5] = g + 1;
                }
                else
                {
                    triangles[d] = g; triangles[d + 1] = h + 1; triangles[d + 2] = g + 1;
                    triangles[d + 3] = g; triangles[d + 4] = h; triangles[d + 5] = h + 1;
                }
                d += 6;
            }
        }
        DrawMesh();
    }

    void DrawMesh()
    {
        // Clearing first and assigning vertices before triangles keeps the triangle indices in
        // range of the current vertex array; normals and bounds are then recomputed so lighting
        // and culling follow the new heights.
        mesh.Clear();
        mesh.vertices = vertexes;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }

    // back to the flat surface, as CalculateVertexes starts each pass
    void ResetMesh()
    {
        // Used by UI_ChangeShiYan after the waves are cleared, so no stale heights from the old
        // mode remain.
        for (int a = 0; a < vertexes.Length; a++)
        {
            vertexes[a].y = 0;
        }
        DrawMesh();
    }

    /// <summary>
    /// Runs every frame, including before loading, when CalculateVertexes returns early and the
    /// current arrays are uploaded unchanged.
    /// </summary>
    void Update_RefreshMesh()
    {
        CalculateVertexes();
        DrawMesh();
    }

    /// <summary>
    /// Rows below 40 are on the source side and are shaped directly by distance; rows from 40 up
    /// lie past the obstruction and take heights from passed waves. With no waves the heights are
    /// left as they are.
    /// </summary>
    void CalculateVertexes()
    {
        if (done_Loading)
        {
            if (wavesA.Count <= 0)
            {
                return;
            }
            if (state_Machine == MachineType.Line)
            {
                for (int a = 0; a < vertexes.Length; a++)
                {
                    // c is the vertex column and b its row.
                    int c = a % (segment.x + 1), b = a / (segment.x + 1);
                    vertexes[a].y = 0;
                    // Line source: left of posA and right of posB, the height uses the distance to
                    // that end; between them it uses the row distance from posCenter.y, so the
                    // fronts are straight in the middle with rounded ends.
                    if (b < 40)
                    {
                        if (c < posA.x)
                        {
                            deltaPos.x = c - posA.x;
                            deltaPos.y = b - posA.y;
                            vertexes[a].y = CalculateHeightByDistance(distance.GetDistance(deltaPos.x, deltaPos.y));
                        }
                        else if (c <= posB.x)
                        {
                            vertexes[a].y = CalculateHeightByDistance(Mathf.Abs(b - posCenter.y));
                        }
                        else
                        {
                            deltaPos.x = c - posB.x;
                            deltaPos.y = b - posB.y;
                            vertexes[a].y = CalculateHeightByDistance(distance.GetDistance(deltaPos.x, deltaPos.y));
                        }
                    }
                    else
                    {
                        // Inside the opening (column within half of length_Obs of posObsCenter.x)
                        // a passed wave continues straight, scaled by 1 - 0.9·deg_Obs/90, so
                        // deg_Obs 90 keeps 10% and 0 keeps all. CalculateHeightByDistance
                        // overwrites index_Wave, but it uses the same distance, so the index stays
                        // the same.
                        index_Wave = indexA[Mathf.RoundToInt(Mathf.Abs(b - posCenter.y) * 10)];
                        if (index_Wave != -1 && wavesA[index_Wave].doesPass && Mathf.Abs(c - posObsCenter.x) * 2 <= wavesA[index_Wave].length_Obs)
                        {
                            vertexes[a].y = CalculateHeightByDistance(Mathf.Abs(b - posCenter.y)) * (1 - 0.9f * wavesA[index_Wave].deg_Obs / 90);
                            continue;
                        }
                        // Outside the opening, passed waves are tried oldest first, and the scan
                        // stops at the first wave that has not passed. The offset is measured from
                        // the nearer opening edge; a ray is accepted only between 90 - deg_Obs and
                        // 90 degrees, i.e. bending outward. For example half-width 5 and a column
                        // 8 right of centre at 3 rows up gives 45 degrees, and distance 4.24 + 20.
                        for (int d = 0; d < wavesA.Count; d++)
                        {
                            if (!wavesA[d].doesPass)
                            {
                                break;
                            }
                            deltaPos.x = Mathf.Abs(c - posObsCenter.x) - Mathf.RoundToInt(wavesA[d].length_Obs * 0.5f);
                            deltaPos.y = b - posObsCenter.y;
                            deg = angle.GetDeg(deltaPos.x, deltaPos.y);
                            if (deg < 90 - wavesA[d].deg_Obs || deg > 90)
                            {
                                continue;
                            }
                            dis = distance.GetDistance(deltaPos.x, deltaPos.y) + 20;
                            if (wavesA[d].DoesNear(dis) != 0)
                            {
                                continue;
                            }
                            vertexes[a].y = CalculateHeightByDistance(dis) * (1 - 0.9f * wavesA[d].deg_Obs / 90);
                            break;
                        }
                    }
                }
            }
            else if (state_Machine == MachineType.Point)
            {
                // Point source: rows below 40 form circles around posCenter. Beyond that, a vertex
                // keeps its plain circular height when its wave's blocked-mark for that direction
                // and band slot is 0.
                for (int a = 0; a < vertexes.Length; a++)
                {
                    int c = a % (segment.x + 1), b = a / (segment.x + 1);
                    vertexes[a].y = 0;
                    if (b < 40)
                    {
                        deltaPos.x = c - posCenter.x;
                        deltaPos.y = b - posCenter.y;
                        vertexes[a].y = CalculateHeightByDistance(distance.GetDistance(deltaPos.x, deltaPos.y));
                    }
                    else
                    {
                        deltaPos.x = c - posCenter.x;
                        deltaPos.y = b - posCenter.y;
                        dis = distance.GetDistance(deltaPos.x, deltaPos.y);
                        index_Wave = indexA[Mathf.RoundToInt(dis * 10)];
                        if (index_Wave != -1)
                        {
                            k = wavesA[index_Wave].GetBiLi(dis);
                            index_WavePoint = Mathf.RoundToInt(k * 8);
                            deg = angle.GetDeg(deltaPos.x, deltaPos.y);
                            if (wavesA[index_Wave].pos_ZuAi[deg, index_WavePoint] == 0)
                            {
                                vertexes[a].y = wavesA[index_Wave].height * sin.GetSin(k);
                                continue;
                            }
                        }
                        // Blocked or uncovered vertices are lit by passed waves bending around the
                        // nearer obstacle edge, at column 50 ∓ half of length_Obs on row 40. A ray
                        // counts when its direction from that edge is within deg_Obs of the
                        // source-to-edge direction, and its travel is source-to-edge plus
                        // edge-to-vertex.
                        for (int h = 0; h < wavesA.Count; h++)
                        {
                            if (!wavesA[h].doesPass)
                            {
                                break;
                            }
                            if (c < posObsCenter.x)
                            {
                                deltaPos.x = c - Mathf.RoundToInt(50 - wavesA[h].length_Obs * 0.5f);
                                deltaPos.y = b - 40;
                                deg = angle.GetDeg(deltaPos.x, deltaPos.y);
                                deg_Wave = angle.GetDeg(Mathf.RoundToInt(-wavesA[h].length_Obs * 0.5f), 20);
                            }
                            else
                            {
                                deltaPos.x = c - Mathf.RoundToInt(50 + wavesA[h].length_Obs * 0.5f);
                                deltaPos.y = b - 40;
                                deg = angle.GetDeg(deltaPos.x, deltaPos.y);
                                deg_Wave = angle.GetDeg(Mathf.RoundToInt(wavesA[h].length_Obs * 0.5f), 20);
                            }
                            if (!(Mathf.Abs(deg - deg_Wave) < wavesA[h].deg_Obs))
                            {
                                continue;
                            }
                            dis = distance.GetDistance(deltaPos.x, deltaPos.y) + distance.GetDistance(Mathf.RoundToInt(wavesA[h].length_Obs * 0.5f), 20);
                            if (wavesA[h].DoesNear(dis) != 0)
                            {
                                continue;
                            }
                            vertexes[a].y = CalculateHeightByDistance(dis);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds the wave covering this distance and returns one full sine period across its band: 0 at
    /// the front, the peak a quarter in, 0 at the middle and the trough three quarters in. With pos
    /// 10, length 4 and distance 9, k is 0.25 and the result is the full height.
    /// </summary>
    float CalculateHeightByDistance(float dis_xy)
    {
        index_Wave = indexA[Mathf.RoundToInt(dis_xy * 10)];
        if (index_Wave == -1)
        {
            return 0;
        }
        k = wavesA[index_Wave].GetBiLi(dis_xy);
        return wavesA[index_Wave].height * sin.GetSin(k);
    }

    /// <summary>
    /// While the mouse is idle, parks the two handles at the obstruction edges from the current
    /// scales; while one is grabbed, inverts that same placement into a slider value clamped to
    /// 0..1. leftDir is checked first.
    /// </summary>
    public void UpdateZhangAiWuDir()
    {
        if (Lab3D.mouseState == 0)
        {
            if (state_Machine == MachineType.Line)
            {
                leftDir.position = go_DangBan2.transform.position + go_DangBan1.transform.localScale.z * 0.01f * Vector3.right * 3;
                rightDir.position = go_DangBan1.transform.position + go_DangBan2.transform.localScale.z * 0.01f * Vector3.left * 3;
            }
            else if (state_Machine == MachineType.Point)
            {
                leftDir.position = go_ZhangAiWu.transform.position + go_ZhangAiWu.transform.localScale.z * 0.007f * Vector3.left * 3;
                rightDir.position = go_ZhangAiWu.transform.position + go_ZhangAiWu.transform.localScale.z * 0.007f * Vector3.right * 3;
            }
        }
        else if (Lab3D.mouseState == 1)
        {
            if (leftDir.gameObject.layer == 8)
            {
                if (state_Machine == MachineType.Line)
                {
                    // Inverse of the idle placement: the offset equals (14 - 1.2·v)·0.03, so
                    // dividing by 0.03 and solving for v gives back the value; v = 0.5 puts the
                    // handle 0.402 from go_DangBan2.
                    float sliderValue = (14 - (leftDir.position.x - go_DangBan2.transform.position.x) / 3 / 0.01f) / 1.2f;
                    if (sliderValue <= 0)
                    {
                        SetXiaFeng(0);
                    }
                    else if (sliderValue >= 1)
                    {
                        SetXiaFeng(1);
                    }
                    else
                    {
                        SetXiaFeng(sliderValue);
                    }
                }
                else if (state_Machine == MachineType.Point)
                {
                    // Inverse of the idle placement: the obstacle's z scale is 0.6 + 1.2·v and the
                    // offset is that scale times 0.021; v = 0.5 gives scale 1.2 and an offset of
                    // 0.0252.
                    float sliderValue = ((go_ZhangAiWu.transform.position.x - leftDir.position.x) / 0.021f - 0.6f) / 1.2f;
                    if (sliderValue <= 0)
                    {
                        SetZhangAiWu(0);
                    }
                    else if (sliderValue >= 1)
                    {
                        SetZhangAiWu(1);
                    }
                    else
                    {
                        SetZhangAiWu(sliderValue);
                    }
                }
            }
            else if (rightDir.gameObject.layer == 8)
            {
                if (state_Machine == MachineType.Line)
                {
                    float sliderValue = (14 - (go_DangBan1.transform.position.x - rightDir.position.x) / 3 / 0.01f) / 1.2f;
                    if (sliderValue <= 0)
                    {
                        SetXiaFeng(0);
                    }
                    else if (sliderValue >= 1)
                    {
                        SetXiaFeng(1);
                    }
                    else
                    {
                        SetXiaFeng(sliderValue);
                    }
                }
                else if (state_Machine == MachineType.Point)
                {
                    float sliderValue = ((rightDir.position.x - go_ZhangAiWu.transform.position.x) / 0.021f - 0.6f) / 1.2f;
                    if (sliderValue <= 0)
                    {
                        SetZhangAiWu(0);
                    }
                    else if (sliderValue >= 1)
                    {
                        SetZhangAiWu(1);
                    }
                    else
                    {
                        SetZhangAiWu(sliderValue);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Slider callback; the cast truncates, so any value below 1 counts as off.
    /// </summary>
    public void UI_KaiGuan()
    {
        if (isChangingUI)
        {
            return;
        }
        SetKaiGuan((int)slider_KaiGuan.value);
    }
    public void UI_KaiGuanVR()
    {
        if (isChangingUI)
        {
            return;
        }
        SetKaiGuan((int)slider_KaiGuanVR.value);
    }

    /// <summary>
    /// Routes the width slider to the setter for the current mode; the VR twin below does the same
    /// with the VR slider.
    /// </summary>
    public void UI_ChangeJianJu()
    {
        if (isChangingUI)
        {
            return;
        }
        if (state_Machine == MachineType.Line)
        {
            SetXiaFeng(slider_JianJu.value);
        }
        else if (state_Machine == MachineType.Point)
        {
            SetZhangAiWu(slider_JianJu.value);
        }
    }
    public void UI_ChangeJianJuVR()
    {
        if (isChangingUI)
        {
            return;
        }
        if (state_Machine == MachineType.Line)
        {
            SetXiaFeng(slider_JianJuVR.value);
        }
        else if (state_Machine == MachineType.Point)
        {
            SetZhangAiWu(slider_JianJuVR.value);
        }
    }

    /// <summary>
    /// 狭缝-障碍物
    /// </summary>
    void SetXiaFeng(float value)
    {
        dis_XiaFeng = 2 + value * 8;
        float temp = 14 - 1.2f * value;
        go_DangBan1.transform.localScale = new Vector3(1, 1, temp);
        go_DangBan2.transform.localScale = new Vector3(1, 1, temp);

        isChangingUI = true;
        slider_JianJu.value = value;
        slider_JianJuVR.value = value;
        isChangingUI = false;

        // Info panel child 1 shows the width; child 2 is refreshed by SetPanel_BiLi with the new
        // ratio.
        string txt = string.Format(Lab3D.languagesDic["phy_gao_083_jianju_slider"] + "·=        " + "{0}", dis_XiaFeng);
        panel_Info.GetChild(1).GetComponent<Text>().text = txt;
        panel_InfoVR.GetChild(1).GetComponent<Text>().text = txt;
        SetPanel_BiLi();
        if (step == Step.step2)
        {
            if (!isRunning_Step)
            {
                Invoke("CanLookBuZhou", 5);
                isRunning_Step = true;
            }
        }
    }

    /// <summary>
    /// Maps 0..1 to an obstacle width of 3 to 9 and sets the pass distance to sqrt(width² + 20²); v
    /// = 0.5 gives 6 and about 20.88.
    /// </summary>
    void SetZhangAiWu(float value)
    {
        dis_ZhangAiWu = 3 + value * 6;

        dis_ZhangAi_Center = Mathf.Sqrt(dis_ZhangAiWu * dis_ZhangAiWu + 400);

        float temp = dis_ZhangAiWu / 5;
        go_ZhangAiWu.transform.localScale = new Vector3(1, 1, temp);

        // Half the angle the obstacle spans at distance 20, rounded down; width 6 gives atan(0.15)
        // ≈ 8.5, so 8, and the active rays run from 82 to 98 degrees.
        int deg_Half = Mathf.FloorToInt(Mathf.Atan2(dis_ZhangAiWu * 0.5f, 20) * Mathf.Rad2Deg);
        obsA.SetCurDeg(90 - deg_Half, 90 + deg_Half);

        isChangingUI = true;
        slider_JianJu.value = value;
        slider_JianJuVR.value = value;
        isChangingUI = false;

        string txt = string.Format(Lab3D.languagesDic["phy_gao_083_jianju_slider1"] + "·=        " + "{0}", dis_ZhangAiWu);
        panel_Info.GetChild(1).GetComponent<Text>().text = txt;
        panel_InfoVR.GetChild(1).GetComponent<Text>().text = txt;

        SetPanel_BiLi();
        if (step == Step.step6)
        {
            if (!isRunning_Step)
            {
                Invoke("CanLookBuZhou", 5);
                isRunning_Step = true;
            }
        }
    }

    /// <summary>
    /// 水波
    /// </summary>
    public void UI_ChangeWave()
    {
        if (isChangingUI)
        {
            return;
        }
        SetWave(slider_Wave.value);
    }
    public void UI_ChangeWaveVR()
    {
        if (isChangingUI)
        {
            return;
        }
        SetWave(slider_WaveVR.value);
    }
    /// <summary>
    /// Maps 0..1 to a wavelength of 4 to 6 and derives the emission rate from speed_Wave, so the
    /// front speed stays fixed while the spacing changes; the knob angle becomes value·240 - 120,
    /// so 0.5 gives wavelength 5 and the knob at 0. In step3 the first change schedules
    /// CanLookBuZhou.
    /// </summary>
    void SetWave(float value)
    {
        length_Wave = 4 + value * 2;
        value_PinLv = speed_Wave / length_Wave;
        speed_Rotate = 360 * value_PinLv;

        go_XuanNiu.transform.localEulerAngles = new Vector3(0, value * 240 - 120, 0);

        isChangingUI = true;
        slider_Wave.value = value;
        slider_WaveVR.value = value;
        isChangingUI = false;

        string txt = string.Format(Lab3D.languagesDic["phy_gao_083_panelInfo_1"] + "λ=        " + "{0}", length_Wave);
        panel_Info.GetChild(0).GetComponent<Text>().text = txt;
        panel_InfoVR.GetChild(0).GetComponent<Text>().text = txt;
        SetPanel_BiLi();
        if (step == Step.step3)
        {
            if (!isRunning_Step)
            {
                Invoke("CanLookBuZhou", 5);
                isRunning_Step = true;
            }
        }
    }

    /// <summary>
    /// UI
    /// </summary>
    public void UI_ChangeShiYan()
    {
        if (!done_Loading)
        {
            return;
        }

        if (state_Machine == MachineType.Line)
        {
            Init_ZhangAiWu();
            base.StopAllCoroutines();
            StartStep5();
        }
        else if (state_Machine == MachineType.Point)
        {
            Init_XiaFeng();
            base.StopAllCoroutines();
            StartStep1();
        }

        wavesA.Clear();

        for (int i = 0; i < indexA.Length; i++)
        {
            indexA[i] = -1;
        }

        ResetMesh();
    }

    /// <summary>
    /// Toggles every go_ShowHide object and switches the button label between the show and
    /// show_hide keys on both canvases.
    /// </summary>
    public void UI_ShowHide()
    {
        if (doesShow)
        {
            doesShow = false;
            for (int i = 0; i < go_ShowHide.Length; i++)
            {
                go_ShowHide[i].SetActive(false);
            }
            button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_show"];
            button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_show"];
        }
        else
        {
            doesShow = true;
            for (int i = 0; i < go_ShowHide.Length; i++)
            {
                go_ShowHide[i].SetActive(true);
            }
            button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_show_hide"];
            button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["phy_gao_083_btn_show_hide"];
        }
    }

    /// <summary>
    /// On: sets the handle angle and both sliders to 1 under the guard, and moves step1 to step2 or
    /// step5 to step6; because step1 has already become step2, one call advances at most one stage.
    /// Off only resets the visuals; waves already emitted keep moving.
    /// </summary>
    void SetKaiGuan(int value)
    {
        if (value > 0)
        {
            isOn_KaiGuan = true;
            go_KaiGuan.transform.localEulerAngles = new Vector3(0, -90, 15);
            if (step == Step.step1)
            {
                StartStep2();
            }
            isChangingUI = true;
            slider_KaiGuan.value = 1;
            slider_KaiGuanVR.value = 1;
            isChangingUI = false;
            if (step == Step.step5)
            {
                StartStep6();
            }
        }
        else
        {
            isOn_KaiGuan = false;
            go_KaiGuan.transform.localEulerAngles = new Vector3(0, -90, -15);
            isChangingUI = true;
            slider_KaiGuan.value = 0;
            slider_KaiGuanVR.value = 0;
            isChangingUI = false;
        }
    }

    /// <summary>
    /// Writes wavelength divided by the current opening or obstacle width to info panel child 2;
    /// wavelength 5 over opening 10 shows 0.5.
    /// </summary>
    void SetPanel_BiLi()
    {
        if (state_Machine == MachineType.Line)
        {
            string bili1 = string.Format(Lab3D.languagesDic["phy_gao_083_panelInfo_3"] + "λ/·=    " + "{0}", length_Wave / dis_XiaFeng);
            panel_Info.GetChild(2).GetComponent<Text>().text = bili1;
            panel_InfoVR.GetChild(2).GetComponent<Text>().text = bili1;
        }
        else if (state_Machine == MachineType.Point)
        {
            string bili2 = string.Format(Lab3D.languagesDic["phy_gao_083_panelInfo_4"] + "λ/·=    " + "{0}", length_Wave / dis_ZhangAiWu);
            panel_Info.GetChild(2).GetComponent<Text>().text = bili2;
            panel_InfoVR.GetChild(2).GetComponent<Text>().text = bili2;
        }
    }

    /// <summary>
    /// Each StartStepN shows a title and detail from Lab3D.languagesDic through
    /// TiShiCtrl.instance.BuZhouMess, sets step and clears isRunning_Step; StartStep1 and
    /// StartStep5 show the same keys.
    /// </summary>
    void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_083_tishi_5_t"], Lab3D.languagesDic["phy_gao_083_tishi_5_d"]);
        step = Step.step1;
        isRunning_Step = false;
    }

    void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_083_tishi_2_t"], Lab3D.languagesDic["phy_gao_083_tishi_2_d"]);
        step = Step.step2;
        isRunning_Step = false;
    }

    void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_083_tishi_3_t"], Lab3D.languagesDic["phy_gao_083_tishi_3_d"]);
        step = Step.step3;
        isRunning_Step = false;
    }

    void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_083_tishi_6_t"], Lab3D.languagesDic["phy_gao_083_tishi_6_d"]);
        step = Step.step4;
        isRunning_Step = false;
    }

    void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_083_tishi_5_t"], Lab3D.languagesDic["phy_gao_083_tishi_5_d"]);
        step = Step.step5;
        isRunning_Step = false;
    }

    /// <summary>
    /// Pairs the tishi_2 title with the tishi_3 detail, unlike StartStep2.
    /// </summary>
    void StartStep6()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_083_tishi_2_t"], Lab3D.languagesDic["phy_gao_083_tishi_3_d"]);
        step = Step.step6;
        isRunning_Step = false;
    }

    void StartStep7()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_083_tishi_3_t"], Lab3D.languagesDic["phy_gao_083_tishi_7_d"]);
        step = Step.step7;
        isRunning_Step = false;
    }

    /// <summary>
    /// Reloads the scene by name, so every value here is rebuilt through Start.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_083");
    }

    public void OnApplicationQuit()
    {
    }
    public void UI_Test()
    {
    }

}
