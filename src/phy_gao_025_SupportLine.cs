/*
 * Draws and keeps a record of each swing of the suspended small ball on its support stand. Once a
 * charging step finishes with a non-zero maximum angle, it spawns a straight guide, a curved arc
 * and a text label showing that angle, all parented to the stand. Every drawn record appends a
 * snapshot (angle text, big-ball position, both charges, stand position) to parallel lists, and
 * its key goes into lines: suspension-point x minus stand x. Each Update finds the record for the
 * current offset and compares the live state with its snapshot. It then keeps, adds to or clears
 * the drawing through CreatLine and ClearLines, resetting flags and counters on phy_gao_025 and
 * phy_gao_025_Xiaoqiu as it goes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class phy_gao_025_SupportLine : MonoBehaviour
{
    [HideInInspector]
    public phy_gao_025_Xiaoqiu xiaoqiu;

    public GameObject LabCtrl;

    public GameObject Line;

    public GameObject daqiu;

    /// <summary>
    /// Record keys, matched with exact float equality, so any stand or suspension shift, however
    /// small, misses every existing key and starts a fresh drawing. Stacked records append the same
    /// key again, so duplicates are normal.
    /// </summary>
    public List<float> lines;

    /// <summary>
    /// Index of the last record whose key equals the current offset; it indexes max_angleBalls,
    /// daqiuPositions, xiaoqiuDian, daqiuDian and tiejiataiPositions, which stay aligned with
    /// lines.
    /// </summary>
    private int lineNum = 0;

    [HideInInspector]
    public Transform xuanguaqiu;

    [HideInInspector]
    public List<GameObject> line_objs;

    public List<GameObject> line_Ren;

    public List<GameObject> line_renderers;

    public Transform tiejiatai;

    public GameObject lineRend;

    public GameObject lineRenderer;

    private LineRenderer lineRen;

    private LineRenderer line;

    /// <summary>
    /// Subline writes LineSize + 1 points (21), which must match SetVertexCount(21) in CreatLine,
    /// so change both together.
    /// </summary>
    private int LineSize = 20;

    /// <summary>
    /// Set while mouseState is 1 and consumed on the first frame back at 0, so currentangleBall
    /// captures the angle text once per release.
    /// </summary>
    private bool canDraw;

    public GameObject textPre;

    private TextMesh text;

    public List<GameObject> textPrefeb;

    public Material material1;

    public List<Material> material;

    /// <summary>
    /// Material slot for the next record; the label colour is taken from the same material.
    /// </summary>
    private int index;

    public string current_Angle;

    /// <summary>
    /// Grows by 0.01 per stacked record, lowering each new arc and label and lengthening the arc,
    /// so stacked records do not overlap.
    /// </summary>
    private float textIndex = 0f;

    private Vector3[] controlPoints = new Vector3[3];

    private List<Vector3> daqiuPositions = new List<Vector3>();

    private List<Vector3> tiejiataiPositions = new List<Vector3>();

    public string current_angleBall;
    public string currentangleBall;

    public float current_angleBang;

    public List<string> max_angleBalls;

    public List<float> xiaoqiuDian;

    public List<float> daqiuDian;

    public bool isDraw;

    /// <summary>
    /// Becomes true when either charging state is an attraction, and is cleared once more than one
    /// guide line exists.
    /// </summary>
    private bool isXiyin;

    private bool isTrue;

    private void Start()
    {
        xiaoqiu = GetComponent<phy_gao_025_Xiaoqiu>();
        // Grandparent of this ball is the suspension point every guide line starts from, so the
        // hierarchy must have at least two parent levels.
        xuanguaqiu = base.transform.parent.parent;
        line_objs = new List<GameObject>();
        line_Ren = new List<GameObject>();
        line_renderers = new List<GameObject>();
        lines = new List<float>();
        // These are the template renderers; CreatLine edits them before cloning, so each clone
        // takes the settings current at that moment.
        lineRen = lineRend.GetComponent<LineRenderer>();
        line = lineRenderer.GetComponent<LineRenderer>();
        index = 0;
        textIndex = 0f;
        textPrefeb = new List<GameObject>();
    }

    private void Update()
    {
        // The angle is kept as text; later checks compare strings, so any difference in formatted
        // text counts as a changed angle.
        current_angleBall = base.gameObject.GetComponent<phy_gao_025_Xiaoqiu>().max_angleBall.ToString();
        current_angleBang = base.gameObject.GetComponent<phy_gao_025_Xiaoqiu>().max_angleBang;
        if (Lab3D.mouseState == 0 && canDraw)
        {
            currentangleBall = base.gameObject.GetComponent<phy_gao_025_Xiaoqiu>().max_angleBall.ToString();
            canDraw = false;
        }
        if (Lab3D.mouseState == 0)
        {
            if (xiaoqiu.gandianState == GanDianState.Xiyin || xiaoqiu.qudianbangState == QuDianBangState.Xinyin)
            {
                isXiyin = true;
            }
            if (line_objs.Count > 1)
            {
                isXiyin = false;
            }
            if (xiaoqiu.max_angle != 0f && (xiaoqiu.gandianState == GanDianState.Finsh || xiaoqiu.qudianbangState == QuDianBangState.Finsh))
            {
                if (current_angleBang == 0f)
                {
                    // No record at this offset yet: any pending stacking is cancelled, counters
                    // reset and a single fresh record is drawn.
                    if (!lines.Contains(xuanguaqiu.position.x - tiejiatai.position.x))
                    {
                        if (base.transform.GetComponent<phy_gao_025_Xiaoqiu>().isFlag || isDraw)
                        {
                            ClearLines();
                            TiShiCtrl.instance.JingGaoMess("按下空格和鼠标左键制动选挂球", 2f);
                            UnityEngine.Object.Destroy(GameObject.Find("lineRenderer(Clone)"));
                            xiaoqiu.isFlag = false;
                            isDraw = false;
                        }
                        index = 0;
                        textIndex = 0f;
                        CreatLine();
                        lines.Add(xuanguaqiu.position.x - tiejiatai.position.x);
                    }
                    else
                    {
                        // No break, so with duplicate keys lineNum ends on the newest matching
                        // record.
                        for (int i = 0; i < lines.Count; i++)
                        {
                            if (lines[i] == xuanguaqiu.position.x - tiejiatai.position.x)
                            {
                                lineNum = i;
                            }
                        }
                        // Zero means the live angle text equals the recorded one.
                        int compare = string.Compare(current_angleBall, max_angleBalls[lineNum]);
                        // Big-ball x may drift by up to 0.0001, but both charges and the stand
                        // position must match the snapshot exactly.
                        bool sameState = Mathf.Abs(daqiu.transform.position.x - daqiuPositions[lineNum].x) <= 0.0001f
                            && daqiu.GetComponentInChildren<phy_gao_025_Qiuti>().current_daidian == daqiuDian[lineNum]
                            && xiaoqiu.current_daidian == xiaoqiuDian[lineNum]
                            && tiejiatai.position == tiejiataiPositions[lineNum];
                        // With nothing pending, any snapshot mismatch replaces the whole drawing
                        // with one new record.
                        if ((!sameState || compare != 0) && !base.transform.GetComponent<phy_gao_025_Xiaoqiu>().isFlag && !isDraw)
                        {
                            ClearLines();
                            CreatLine();
                            lines.Add(xuanguaqiu.position.x - tiejiatai.position.x);
                        }
                        else
                        {
                            bool changed = Mathf.Abs(daqiu.transform.position.x - daqiuPositions[lineNum].x) > 0.0001f
                                || daqiu.GetComponentInChildren<phy_gao_025_Qiuti>().current_daidian == daqiuDian[lineNum]
                                || xiaoqiu.current_daidian == xiaoqiuDian[lineNum];
                            if (changed && !base.transform.GetComponent<phy_gao_025_Xiaoqiu>().isFlag && !isDraw && isXiyin)
                            {
                                if (compare != 0)
                                {
                                    ClearLines();
                                    CreatLine();
                                    lines.Add(xuanguaqiu.position.x - tiejiatai.position.x);
                                }
                            }
                            else if (compare != 0 && !base.transform.GetComponent<phy_gao_025_Xiaoqiu>().isFlag && isDraw && phy_gao_025.instance.speedT == 0f)
                            {
                                ClearLines();
                                isDraw = false;
                                TiShiCtrl.instance.JingGaoMess("按下空格和鼠标左键制动选挂球", 2f);
                                index = 0;
                                textIndex = 0f;
                            }
                        }
                        // Stacking: a pending flag plus a changed angle adds a further record
                        // alongside the existing ones.
                        if (compare != 0 && base.transform.GetComponent<phy_gao_025_Xiaoqiu>().isFlag)
                        {
                            // GameObject.Find returns null when no object has this name, so the
                            // marker must exist whenever isFlag is set.
                            float offset = xiaoqiu.gameObject.transform.position.x - GameObject.Find("lineRenderer(Clone)").transform.position.x;
                            string angleBall = base.gameObject.GetComponent<phy_gao_025_Xiaoqiu>().max_angleBall.ToString();
                            // The ball must sit within 0.0007 of the marker in x (an offset of
                            // 0.0005 passes, 0.001 fails), and the angle must equal the text
                            // captured at mouse release.
                            if (string.Compare(currentangleBall, angleBall) == 0 && offset >= -0.0007f && offset <= 0.0007f)
                            {
                                // Traced from a fresh start at 0, the slots used are 1, 2, 3, then
                                // reset to 0, so the next is 1 again; material needs at least four
                                // entries.
                                index++;
                                textIndex += 0.01f;
                                CreatLine();
                                if (index >= 3)
                                {
                                    index = 0;
                                }
                                LabCtrl.GetComponent<phy_gao_025>().num02 = 0;
                                LabCtrl.GetComponent<phy_gao_025>().num07 = 0;
                                UnityEngine.Object.Destroy(GameObject.Find("lineRenderer(Clone)"));
                                xiaoqiu.isFlag = false;
                                isDraw = true;
                                lines.Add(xuanguaqiu.position.x - tiejiatai.position.x);
                                LabCtrl.GetComponent<phy_gao_025>().isMoveT = false;
                            }
                        }
                        // Moving the big ball more than 0.0001 while stacking is pending or shown
                        // discards every record and resets the counters.
                        if ((base.transform.GetComponent<phy_gao_025_Xiaoqiu>().isFlag || isDraw)
                            && Mathf.Abs(daqiu.transform.position.x - daqiuPositions[lineNum].x) > 0.0001f)
                        {
                            ClearLines();
                            TiShiCtrl.instance.JingGaoMess("按下空格和鼠标左键制动选挂球", 2f);
                            UnityEngine.Object.Destroy(GameObject.Find("lineRenderer(Clone)"));
                            xiaoqiu.isFlag = false;
                            isDraw = false;
                            index = 0;
                            textIndex = 0f;
                            LabCtrl.GetComponent<phy_gao_025>().num02 = 0;
                            LabCtrl.GetComponent<phy_gao_025>().num07 = 0;
                        }
                    }
                }
                // While flagged, the stand collider is disabled when the ball aligns with the
                // marker and either counter is 0, and re-enabled when either counter is 1.
                if (base.transform.GetComponent<phy_gao_025_Xiaoqiu>().isFlag)
                {
                    float num = xiaoqiu.gameObject.transform.position.x - GameObject.Find("lineRenderer(Clone)").transform.position.x;
                    if (num >= -0.0007f && num <= 0.0007f
                        && (LabCtrl.GetComponent<phy_gao_025>().num02 == 0 || LabCtrl.GetComponent<phy_gao_025>().num07 == 0))
                    {
                        tiejiatai.gameObject.GetComponent<BoxCollider>().enabled = false;
                    }
                    else if (LabCtrl.GetComponent<phy_gao_025>().num02 == 1 || LabCtrl.GetComponent<phy_gao_025>().num07 == 1)
                    {
                        tiejiatai.gameObject.GetComponent<BoxCollider>().enabled = true;
                    }
                }
            }
            if (xiaoqiu.max_angle == 0f && (xiaoqiu.gandianState == GanDianState.Finsh || xiaoqiu.qudianbangState == QuDianBangState.Finsh))
            {
                ClearLines();
            }
            // current_angleBall equals 0f.ToString() only when the maximum angle formats as zero,
            // such as "0".
            if (!base.transform.GetComponent<phy_gao_025_Xiaoqiu>().isFlag && current_angleBall == 0f.ToString()
                && (xiaoqiu.gandianState == GanDianState.Finsh || xiaoqiu.qudianbangState == QuDianBangState.Finsh))
            {
                ClearLines();
            }
            // GetChild(1) needs daqiu to have at least two children; a zero charge there ends the
            // experiment run and clears everything.
            if (base.transform.GetComponent<phy_gao_025_Xiaoqiu>().isFlag
                && daqiu.transform.GetChild(1).GetComponent<phy_gao_025_Qiuti>().current_daidian == 0f)
            {
                ClearLines();
                base.transform.parent.parent.parent.GetComponent<BoxCollider>().enabled = true;
                phy_gao_025.TiShiDaQiuDianLiang();
                UnityEngine.Object.Destroy(GameObject.Find("lineRenderer(Clone)"));
                xiaoqiu.isFlag = false;
                isDraw = false;
                index = 0;
                textIndex = 0f;
                LabCtrl.GetComponent<phy_gao_025>().num02 = 0;
                LabCtrl.GetComponent<phy_gao_025>().num07 = 0;
            }
        }
        if (Lab3D.mouseState == 1)
        {
            canDraw = true;
        }
        // Camera-change path mirrors stacking but skips the alignment check; the bounds check
        // keeps lineNum valid after ClearLines empties the lists.
        if (CameraMain_S.IsChange && LabCtrl.GetComponent<phy_gao_025>().isMoveT && lineNum < max_angleBalls.Count)
        {
            if (string.Compare(current_angleBall, max_angleBalls[lineNum]) == 0)
            {
                LabCtrl.GetComponent<phy_gao_025>().isMoveT = false;
            }
            else
            {
                index++;
                textIndex += 0.01f;
                CreatLine();
                if (index >= 3)
                {
                    index = 0;
                }
                LabCtrl.GetComponent<phy_gao_025>().num02 = 0;
                LabCtrl.GetComponent<phy_gao_025>().num07 = 0;
                UnityEngine.Object.Destroy(GameObject.Find("lineRenderer(Clone)"));
                xiaoqiu.isFlag = false;
                isDraw = true;
                lines.Add(xuanguaqiu.position.x - tiejiatai.position.x);
                LabCtrl.GetComponent<phy_gao_025>().isMoveT = false;
            }
        }
    }

    /// <summary>
    /// Spawns one record: a guide from the suspension point to 40% of the way to the ball, an arc
    /// near the suspension point, and a label. It then appends the snapshot, and callers add the
    /// matching key to lines afterwards.
    /// </summary>
    public void CreatLine()
    {
        var line_fd = Instantiate(Line);
        line_fd.transform.position = base.transform.parent.parent.position;
        line_objs.Add(line_fd);
        line_fd.transform.SetParent(tiejiatai);
        lineRen.material = material[index];
        lineRen.SetPosition(0, xuanguaqiu.position);
        lineRen.SetPosition(1, Vector3.Lerp(xuanguaqiu.position, base.transform.position, 0.4f));
        var line_lin = Instantiate(lineRend);
        line_lin.transform.SetParent(tiejiatai);
        line_Ren.Add(line_lin);
        // The arc ends at 0.05 + 2 × textIndex along the guide: 5% at textIndex 0, 7% at 0.01 and
        // 9% at 0.02.
        Vector3 arcEnd = Vector3.Lerp(xuanguaqiu.position, base.transform.position, 0.05f + textIndex * 2f);
        controlPoints[0] = new Vector3(line_fd.transform.position.x, line_fd.transform.position.y - 0.02f - textIndex, line_fd.transform.position.z);
        // The middle control point averages the anchor lowered by 0.04 + textIndex with the arc
        // end, bending the curve below the straight chord.
        controlPoints[1] = new Vector3((line_fd.transform.position.x + arcEnd.x) / 2f, (line_fd.transform.position.y - 0.04f - textIndex + arcEnd.y) / 2f, (line_fd.transform.position.z + arcEnd.z) / 2f);
        controlPoints[2] = new Vector3(arcEnd.x, arcEnd.y, arcEnd.z);
        line.SetVertexCount(21);
        line.material = material[index];
        Subline();
        var line_f = Instantiate(lineRenderer);
        line_f.transform.SetParent(tiejiatai);
        line_renderers.Add(line_f);
        var labelObj = Instantiate(textPre, new Vector3(controlPoints[0].x, controlPoints[0].y, controlPoints[0].z)
            , base.transform.rotation);
        text = labelObj.GetComponent<TextMesh>();
        text.color = material[index].color;
        text.text = base.gameObject.GetComponent<phy_gao_025_Xiaoqiu>().max_angle.ToString();
        labelObj.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        text.transform.SetParent(tiejiatai);
        textPrefeb.Add(labelObj);
        // The angle is stored as text so later string comparisons test it exactly as formatted.
        max_angleBalls.Add(base.gameObject.GetComponent<phy_gao_025_Xiaoqiu>().max_angle.ToString());
        daqiuPositions.Add(daqiu.transform.position);
        xiaoqiuDian.Add(base.gameObject.GetComponent<phy_gao_025_Xiaoqiu>().current_daidian);
        daqiuDian.Add(daqiu.GetComponentInChildren<phy_gao_025_Qiuti>().current_daidian);
        tiejiataiPositions.Add(tiejiatai.position);
    }

    /// <summary>
    /// Samples the curve at t = j / 20, e.g. j = 10 gives t = 0.5, and writes each point into the
    /// template renderer.
    /// </summary>
    private void Subline()
    {
        for (int j = 0; j <= LineSize; j++)
        {
            float t = j / (float)LineSize;
            Vector3 point = CalculateCubicBezierPoint(t, controlPoints[0], controlPoints[1], controlPoints[2]);
            line.SetPosition(j, point);
        }
    }

    /// <summary>
    /// Evaluates (1−t)²·p0 + 2(1−t)t·p1 + t²·p2; at t = 0.5 this gives 0.25·p0 + 0.5·p1 + 0.25·p2.
    /// </summary>
    private Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float oneMinusT = 1f - t;
        float tSquared = t * t;
        return oneMinusT * oneMinusT * p0 + 2f * oneMinusT * t * p1 + tSquared * p2;
    }

    /// <summary>
    /// Destroys every spawned object and empties every record list. index and textIndex are left
    /// unchanged, so callers reset those themselves.
    /// </summary>
    public void ClearLines()
    {
        foreach (GameObject item in line_Ren)
        {
            UnityEngine.Object.Destroy(item);
        }
        foreach (GameObject item2 in line_renderers)
        {
            UnityEngine.Object.Destroy(item2);
        }
        foreach (GameObject line_obj in line_objs)
        {
            UnityEngine.Object.Destroy(line_obj);
        }
        foreach (GameObject item3 in textPrefeb)
        {
            UnityEngine.Object.Destroy(item3);
        }
        line_renderers.Clear();
        line_Ren.Clear();
        line_objs.Clear();
        lines.Clear();
        daqiuPositions.Clear();
        tiejiataiPositions.Clear();
        isDraw = false;
        max_angleBalls.Clear();
        xiaoqiuDian.Clear();
        daqiuDian.Clear();
        textPrefeb.Clear();
    }

    /// <summary>
    /// After 0.02 seconds, repeats the camera-change stacking step: it stops if lineNum is out of
    /// range or the angle text still matches.
    /// </summary>
    private IEnumerator RefushAngle()
    {
        yield return new WaitForSeconds(0.02f);
        if (lineNum >= max_angleBalls.Count)
        {
            yield break;
        }
        if (string.Compare(current_angleBall, max_angleBalls[lineNum]) == 0)
        {
            yield break;
        }
        index++;
        textIndex += 0.01f;
        CreatLine();
        if (index >= 3)
        {
            index = 0;
        }
        LabCtrl.GetComponent<phy_gao_025>().num02 = 0;
        LabCtrl.GetComponent<phy_gao_025>().num07 = 0;
        UnityEngine.Object.Destroy(GameObject.Find("lineRenderer(Clone)"));
        xiaoqiu.isFlag = false;
        isDraw = true;
        lines.Add(xuanguaqiu.position.x - tiejiatai.position.x);
        LabCtrl.GetComponent<phy_gao_025>().isMoveT = false;
    }

    /// <summary>
    /// Disables the collider on the ball's great-grandparent for three seconds, then re-enables it.
    /// </summary>
    private IEnumerator StopTiejiatai()
    {
        base.transform.parent.parent.parent.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(3f);
        base.transform.parent.parent.parent.GetComponent<BoxCollider>().enabled = true;
    }
}
