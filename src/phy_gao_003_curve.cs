/*
 * Plots a LabObjectCurve onto gmeCoordinateAxis while recording. Update appends one sample per
 * curve at each step and then rebuilds the dots and segments from the stored data every frame.
 * Dots are drawn only for samples whose isEliminate flag is true, and the flags are copied from
 * the shared isEliminate list by sample index. Record, pause and stop move iRecordState among 0, 1
 * and 2, with paused time added to the start time on resume. Each frame, the axis is also moved by
 * Lab3D's manual offset fractions of the screen size.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 有个实验状态机来管理实验的电学图像
/// </summary>
public class phy_gao_003_curve : MonoBehaviour
{
    public static phy_gao_003_curve instance;

    /// <summary>
    /// Parent of all dots and segments, and the object that Update moves by the manual offset.
    /// </summary>
    public GameObject gmeCoordinateAxis;

    public Text textX;
    public Text textY;

    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    public GameObject gmeScaleX;
    public GameObject gmeScaleY;
    /// <summary>
    /// Flag per sample index, shared by all curves. Update adds true for each index it has not
    /// seen, so samples default to being shown.
    /// </summary>
    public List<bool> isEliminate = new List<bool>();//是否需要剔除，是否是离群的


    /// <summary>
    /// Screen size last seen, used to detect window resizes.
    /// </summary>
    public float oldWidth;
    public float oldHeight;

    /// <summary>
    /// Not assigned in this class; Update reads it on the first frame, so it must be set before
    /// then.
    /// </summary>
    public LabObjectCurve labCurveTable;

    /// <summary>
    /// A step of 0 with a strict '&gt;' takes a sample on every frame in which Lab3D.fTimeUpdate
    /// has moved past fOldTime.
    /// </summary>
    float fStepTimeForRecord = 0;
    float fOldTime;

    float fRecordTime;
    float fStartRecordTime;
    float fPauseRecordTime;

    bool isToggleChanged;
    
    void Update()
    {
        if (oldWidth != Screen.width || oldHeight != Screen.height)
        {
            oldWidth = Screen.width;
            oldHeight = Screen.height;
            ReFreshCurveBL();
        }


        // While recording, segments are rebuilt every frame, and new data is taken when the time
        // passes fOldTime by more than the step.
        if (labCurveTable.iRecordState == 1)
        {
            fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;
            LabObjectCurve.Curve.CurveData data = new LabObjectCurve.Curve.CurveData();
            data.fTime = fRecordTime;
            if (Lab3D.fTimeUpdate - fOldTime > fStepTimeForRecord)
            {
                for (int i = 0; i < labCurveTable.curves.Count; i++)
                {
                    data = new LabObjectCurve.Curve.CurveData();
                    data.fTime = fRecordTime;

                    // Here a record-time source puts elapsed time on the Y axis.
                    if (labCurveTable.curves[i].strDataSourceType == Lab3D.DataSourceType_RecordTime)
                    {
                        data.fDataY = fRecordTime;
                    } else
                    {
                        // An empty Y name records 0. Otherwise the value is parsed from the
                        // LabProgram variable at the index that NameToIndex returns.
                        if (labCurveTable.curves[i].strNameY == "")
                        {
                            data.fDataY = 0;
                        } else
                        {
                            float.TryParse(LabProgram.BLs[LabProgram.NameToIndex(labCurveTable.curves[i].strNameY)].strValue, out data.fDataY);
                        }
                    }



                    // An empty X name records 0.
                    if (labCurveTable.curves[i].strNameX == "")
                    {
                        data.fDataX = 0;
                    } else
                    {
                        float.TryParse(LabProgram.BLs[LabProgram.NameToIndex(labCurveTable.curves[i].strNameX)].strValue, out data.fDataX);
                    }
                    
                    // Flags are copied only onto samples that already exist, before the new one is
                    // added. The newest sample therefore keeps CurveData's own default until the
                    // next step.
                    for(int j = 0;j < labCurveTable.curves[i].curveDatas.Count;j++)
                    {
                        if(j >= isEliminate.Count)
                        {
                            isEliminate.Add(true);
                        }
                        labCurveTable.curves[i].curveDatas[j].isEliminate = isEliminate[j];
                    }
                    labCurveTable.curves[i].curveDatas.Add(data);
                }
                // Redraw and timestamp happen once per step, after all curves have been sampled.
                ReFreshCurveBL();
                fOldTime = Lab3D.fTimeUpdate;
            }

            // While recording, the dots and segments are rebuilt every frame, not only when a
            // sample is added.
            ReFreshCurveTable();
        }

        // The offsets are fractions of the screen size; for example, 0.1 on a 1920-wide screen
        // moves the axis 192 units.
        gmeCoordinateAxis.GetComponent<RectTransform>().localPosition = new Vector3(Lab3D.fManualOffsetX * Screen.width, Lab3D.fManualOffsetY * Screen.height);
    }


    //重绘图表和数据
    void ReFreshCurveTable()
    {
        //删除数据以前绘制的
        for (int a = 0; a < gmeCoordinateAxis.transform.childCount; a++)
        {
            // Destroy is deferred to the end of the frame, so the children stay in the list and no
            // index adjustment is needed.
            if (gmeCoordinateAxis.transform.GetChild(a).gameObject.name.StartsWith("PanelBaseLine_"))
            {
                Destroy(gmeCoordinateAxis.transform.GetChild(a).gameObject);
            }
        }

        for (int i = 0; i < labCurveTable.curves.Count; i++)
        {
            if (!labCurveTable.curves[i].isShow)
            {
                continue;
            }

            //显示点
            if (labCurveTable.curves[i].strDrawType.Contains(Lab3D.DrawType_Dot))
            {
                for (int a = 0; a < gmeCoordinateAxis.transform.childCount; a++)
                {
                    // Removes only this curve's dots, matched by the name prefix that includes its
                    // show name.
                    if (gmeCoordinateAxis.transform.GetChild(a).gameObject.name.StartsWith("PanelBaseDot_" + labCurveTable.curves[i].strShowName + "_") == true)
                    {
                        Destroy(gmeCoordinateAxis.transform.GetChild(a).gameObject);
                    }
                }

                for (int a = 0; a < labCurveTable.curves[i].curveDatas.Count; a++)
                {
                    //新建点
                    if(labCurveTable.curves[i].curveDatas[a].isEliminate == true)
                    {
                        GameObject gmePanelBaseDot = (GameObject)Instantiate(Resources.Load("Prefabs/PanelBaseDot"), Vector3.zero, Quaternion.identity);
                        gmePanelBaseDot.name = "PanelBaseDot_" + labCurveTable.curves[i].strShowName + "_" + a;

                        gmePanelBaseDot.transform.SetParent(gmeCoordinateAxis.transform);
                        gmePanelBaseDot.transform.localScale = new Vector3(1, 1, 1);
                        gmePanelBaseDot.GetComponent<Image>().color = labCurveTable.curves[i].colFront;
                        float x = labCurveTable.curves[i].curveDatas[a].fDataX;
                        float y = labCurveTable.curves[i].curveDatas[a].fDataY;
                        // Positions are relative to the axis object, with no origin offset; for
                        // example, a value of 3 with fScalePixelX 20 and fScaleX 1 lands at x =
                        // 60.
                        x = x * labCurveTable.fScalePixelX / labCurveTable.fScaleX;
                        y = y * labCurveTable.fScalePixelY / labCurveTable.fScaleY;
                        gmePanelBaseDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
                    }
                    
                }
            }
            if (labCurveTable.curves[i].strDrawType.Contains(Lab3D.DrawType_Line))
            {
                for (int a = 0; a < gmeCoordinateAxis.transform.childCount; a++)
                {
                    if (gmeCoordinateAxis.transform.GetChild(a).gameObject.name.StartsWith("PanelBaseLine_" + labCurveTable.curves[i].strShowName + "_") == true)
                    {
                        Destroy(gmeCoordinateAxis.transform.GetChild(a).gameObject);
                    }
                }
                int limit = 0;
                for (int a = 0; a < labCurveTable.curves[i].curveDatas.Count; a++)
                {
                    // Only odd values of a pass this test; in C#, (-1) % 2 is -1, so a = 0 fails.
                    // a is then advanced to 2, 4, 6 and so on, and each pass draws one segment
                    // ending at that index.
                    if ((a - 1) % 2 != 0)
                    {
                        continue;
                    }
                    a++;
                    // Stops when the advanced index runs past the last sample.
                    if (a >= labCurveTable.curves[i].curveDatas.Count)
                    {
                        break;
                    }


                    // pointB is a minus Lab3D.iTrailLength and pointA is one before it, clamped to
                    // the valid range. For example, a 4 with trail 1 gives indices 2 and 3.
                    int pointA = a - 1 - Lab3D.iTrailLength;
                    int pointB = a + 0 - Lab3D.iTrailLength;
                    if (pointA < 0)
                    {
                        pointA = 0;
                    }
                    if (pointB < 0)
                    {
                        pointB = 0;
                    }
                    // Keeps pointB within the samples.
                    if (pointB >= labCurveTable.curves[i].curveDatas.Count)
                    {
                        pointB = labCurveTable.curves[i].curveDatas.Count - 1;
                    }


                    //新建线
                    limit += 2;
                    // Instantiated with an identity rotation, so the Rotate below sets the
                    // segment's direction from scratch.
                    GameObject gme = (GameObject)Instantiate(Resources.Load("Prefabs/PanelBaseLine"), Vector3.zero, Quaternion.identity);
                    gme.name = "PanelBaseLine_" + labCurveTable.curves[i].strShowName + "_" + (a);

                    gme.transform.SetParent(gmeCoordinateAxis.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    float x = labCurveTable.curves[i].curveDatas[pointA].fDataX;
                    float y = labCurveTable.curves[i].curveDatas[pointA].fDataY;
                    float x1;
                    float y1;

                    x1 = x = x * labCurveTable.fScalePixelX / labCurveTable.fScaleX;
                    y1 = y = y * labCurveTable.fScalePixelY / labCurveTable.fScaleY;
                    x1 = labCurveTable.curves[i].curveDatas[pointB].fDataX;
                    y1 = labCurveTable.curves[i].curveDatas[pointB].fDataY;
                    x1 = x1 * labCurveTable.fScalePixelX / labCurveTable.fScaleX;
                    y1 = y1 * labCurveTable.fScalePixelY / labCurveTable.fScaleY;

                    float angle = Math3D.XYToRad(x1 - x, y1 - y);
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3((x + x1) * 0.5f, (y + y1) * 0.5f);
                    // Segment width is the pixel distance between the two points, with a fixed
                    // height of 1.3.
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.Sqrt((x - x1) * (x - x1) + (y - y1) * (y - y1)), 1.3f);
                    gme.transform.Rotate(0, 0, angle * Mathf.Rad2Deg);




                }
            }
        }
    }

    //重算数据坐标
    void ReFreshCurveBL()
    {
        // Removes all segments before recomputing; DestroyImmediate shifts later children down, so
        // the index steps back.
        for (int a = 0; a < gmeCoordinateAxis.transform.childCount; a++)
        {
            if (gmeCoordinateAxis.transform.GetChild(a).gameObject.name.StartsWith("PanelBaseLine_"))
            {
                DestroyImmediate(gmeCoordinateAxis.transform.GetChild(a).gameObject);
                a--;
            }
        }
        for (int i = 0; i < labCurveTable.curves.Count; i++)
        {
            if (!labCurveTable.curves[i].isShow)
            {
                continue;
            }
            float x;
            float y;
            float y1;
            float x1;
            for (int a = 0; a < labCurveTable.curves[i].curveDatas.Count; a++)
            {

                x1 = labCurveTable.curves[i].curveDatas[a].fDataX;
                y1 = labCurveTable.curves[i].curveDatas[a].fDataY;
                x = labCurveTable.curves[i].curveDatas[a].fDataX;
                y = labCurveTable.curves[i].curveDatas[a].fDataY;
                x = x * labCurveTable.fScalePixelX / labCurveTable.fScaleX;
                y = y * labCurveTable.fScalePixelY/ labCurveTable.fScaleY;

                
            }

        }


    }



    void OnDestroy()
    {
        // Takes the model out of Lab3D's global object list.
        Lab3D.labObjs.Remove(labCurveTable);
    }


    /// <summary>
    /// Every click clears all curves first, whatever the state. From 0 the click starts recording,
    /// from 1 it pauses and from 2 it resumes.
    /// </summary>
    public void OnButtonRecordClick()
    {

        for (int i = 0; i < labCurveTable.curves.Count; i++)
        {
            labCurveTable.curves[i].curveDatas.Clear();
        }
        switch (labCurveTable.iRecordState)
        {
            case 0:
                {
                    labCurveTable.iRecordState = 1;
                    fStartRecordTime = Lab3D.fTimeUpdate;
                    break;
                }
            case 1:
                {
                    labCurveTable.iRecordState = 2;
                    fPauseRecordTime = Lab3D.fTimeUpdate;
                    break;
                }
            case 2:
                {
                    // Resuming adds the paused span to the start time; for example, a pause from
                    // 15 to 20 moves a start of 10 to 15.
                    float addTime = Lab3D.fTimeUpdate - fPauseRecordTime;
                    labCurveTable.iRecordState = 1;
                    fStartRecordTime += addTime;
                    break;
                }
        }
        ReFreshCurveBL();
    }

    public void OnButtonPauseClick()
    {
        // Pause switches between recording and paused; in state 0 the click has no effect.
        switch (labCurveTable.iRecordState)
        {
            case 1:
                {
                    labCurveTable.iRecordState = 2;
                    fPauseRecordTime = Lab3D.fTimeUpdate;
                    break;
                }
            case 2:
                {
                    float addTime = Lab3D.fTimeUpdate - fPauseRecordTime;
                    labCurveTable.iRecordState = 1;
                    fStartRecordTime += addTime;
                    break;
                }
            default: return;
        }
    }
    public void OnButtonStopClick()
    {
        // Sets the state to idle unconditionally and keeps the samples already stored.
        labCurveTable.iRecordState = 0;
    }

    public void OnButtonClearClick()
    {

        for (int i = 0; i < labCurveTable.curves.Count; i++)
        {
            labCurveTable.curves[i].curveDatas.Clear();
        }
        // The index advances only when the child at it was kept, because DestroyImmediate moves
        // the next child into the same slot.
        for (int i = 0; i < gmeCoordinateAxis.transform.childCount;)
        {
            if (gmeCoordinateAxis.transform.GetChild(i).gameObject.name.StartsWith("Static_DataUI.Curve"))
            {
                DestroyImmediate(gmeCoordinateAxis.transform.GetChild(i).gameObject);
                continue;
            }
            i++;
        }
    }

    public void OnButtonRefreshClick()
    {
        // Case 0 runs ReFreshCurveTable, and the break after the switch then ends the loop on its
        // first pass, so case 1 is not reached.
        for (int i = 0; i < 3; i++)
        {
            switch (i)
            {
                case 0:
                    {

                        ReFreshCurveTable();
                        break;
                    }
                case 1:
                    {
                        ReFreshCurveBL();
                        break;
                    }
                default: continue;
            }
            break;
        }
    }
}
