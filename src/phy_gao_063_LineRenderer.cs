/*
 * Draws the flattened path of a followed object with a LineRenderer. While recording, a marker
 * child tracks the object at height y every frame. The position is sampled into a list every
 * time_Record seconds and the whole line is redrawn. Init must run first. StartRecording begins a
 * path, Restart wipes it in place, and StopRecording parks the line on hidePos.
 */
using UnityEngine;
using DG.Tweening;

public partial class phy_gao_063_LineRenderer : MonoBehaviour
{
    public GameObject go_Following;
    Color color;

    public static float time_Record;
    float curTime;

    public bool isRecording;
    public float y;
    Vector3 pos;
    System.Collections.Generic.List<Vector3> positions = new System.Collections.Generic.List<Vector3>();
    public Vector3[] hidePos = new Vector3[2];

    Transform circle;
    LineRenderer lr;

    public void Init(Color color)
    {
        lr = GetComponent<LineRenderer>();
        circle = transform.GetChild(0);

        curTime = 0;
        // The two hidePos vertices are the line's idle shape until at least two samples exist.
        lr.SetVertexCount(hidePos.Length);
        lr.SetColors(color, color);
        lr.SetPositions(hidePos);

        this.color = color;
        transform.GetChild(0).GetComponent<SpriteRenderer>().color = color;
        isRecording = false;
    }

    void Update()
    {
        if (isRecording)
        {
            pos = go_Following.transform.position;
            // Points are forced onto height y, so only horizontal motion shows in the path.
            pos.y = y;
            circle.position = pos;
            curTime += Time.deltaTime;
            // curTime resets to 0, not by subtracting time_Record, so leftover time is dropped. At
            // 60 fps with time_Record 0.1, a sample lands about every 7th frame.
            if (curTime >= time_Record)
            {
                curTime = 0;
                positions.Add(pos);
                DrawLine();
            }
        }
    }

    public void StartRecording(GameObject go)
    {
        curTime = 0;
        isRecording = true;
        go_Following = go;
        positions.Clear();
        // Seeds the list with the starting point, so the first timed sample already makes a
        // two-point line.
        pos = go_Following.transform.position;
        pos.y = y;
        positions.Add(pos);
    }
    public void StopRecording()
    {
        if (!isRecording)
        {
            return;
        }
        go_Following = null;
        lr.SetVertexCount(hidePos.Length);
        lr.SetPositions(hidePos);
        // The marker is moved onto the first hidden vertex along with the line.
        circle.position = hidePos[0];

        curTime = 0;
        positions.Clear();

        isRecording = false;
    }
    public void Restart()
    {
        if (isRecording)
        {
            positions.Clear();
            lr.SetVertexCount(hidePos.Length);
            lr.SetPositions(hidePos);
            // Restarts the path from the last tracked position rather than from a fresh read of
            // the object.
            positions.Add(pos);
        }
    }

    // 添加经过点进列表，计算绘制
    void AddPos()
    {
        // 防止参照物为空
        if(go_Following == null){
            return;
        }
        positions.Add(pos);
        DrawLine();
    }

    void DrawLine()
    {
        // One point can't form a segment. The line keeps its previous or hidden vertices until a
        // second point arrives.
        if (positions.Count <= 1)
            return;

        // Every draw copies the whole list, so the cost grows with the length of the path.
        var tmpPos = positions.ToArray();
        lr.SetVertexCount(tmpPos.Length);
        lr.SetPositions(tmpPos);
    }
}
