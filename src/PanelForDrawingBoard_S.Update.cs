/*
 * Each frame this drives a drawing board: cursor icons follow the mouse, drawings under the cursor
 * are erased, and while the board's mouse-down flag is set the newest entry of drawObjs is built
 * or reshaped as UI images parented under gmePanelForDrawingBoard_Paint. strCreatType picks the
 * tool, and strLineType picks solid (key 8854) or dashed (key 8866) rendering, with dashes spaced
 * by fBrokenWithWidth. Every shape built here gets its own parent GameObject whose children are
 * its segment, dot and head images. Shape tools reuse those children by index once isCreated is
 * true, so isCreated must be false whenever a new drawObj starts. Erasing stores a copy of the
 * removed drawObj in operateRecorders before destroying its parent, and ApplyDashMaterial swaps
 * per-segment dash materials while destroying the ones they replace.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;


public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    /// <summary>
    /// Work runs in a fixed order: one-time placement, layer assignment, and per-tool cursor
    /// handling including erasing. Then, only while a drag is active, the drawing step for the
    /// current tool runs, and each tool branch returns as soon as its frame's work is done.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] private void Update()
    {
        // On the first frame only, slides the panel so its anchored x is minus half the root
        // RectTransform's width and keeps its y. A root 1920 wide gives x = -960.
        if (isFirstUpdate)
        {
            isFirstUpdate = false;
            RectTransform rt = transform.GetComponent<RectTransform>();
            Rect rootRect = transform.root.GetComponent<RectTransform>().rect;
            rt.anchoredPosition = new Vector2(-rootRect.width / 2f, rt.anchoredPosition.y);
        }
        // The layer is looked up by name and reassigned on every frame, not only once.
        gameObject.layer = LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1234));

        // Erasing branch for key 8742: the gmeImageRubber icon tracks the mouse. When
        // Lab3D.mouseState is 1, drawings of the listed kinds are tested against the cursor.
        if (strCreatType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8742))
        {
            gmeImageRubber.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0f);
            if (Lab3D.mouseState == 1)
            {
                for (int index = 0; index < drawObjs.Count; index++)
                {
                    string type = drawObjs[index].strType;
                    // Only drawings whose strType is one of these six keys can be erased; every
                    // other type is skipped.
                    if (type != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8758)
                        && type != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8768)
                        && type != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8780)
                        && type != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8794)
                        && type != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8806)
                        && type != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(626))
                    {
                        continue;
                    }

                    bool isErased = false;
                    // Setting gmeForTrans's world position to the mouse and reading back
                    // localPosition converts the cursor into gmeForTrans's parent space. Both the
                    // distance test and the rect test use that converted point.
                    gmeForTrans.transform.position = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
                    Vector3 cursorPos = gmeForTrans.transform.localPosition;
                    // Walks consecutive pairs of penDots as segments, so a drawing with fewer than
                    // two points has none and can only match the rect test below. If the foot
                    // point from Math3D.GetFootOfLine3D is closer than 7.5 units to the cursor,
                    // the drawing is removed: a cursor 5 units off the path removes it, 8 units
                    // off does not.
                    for (int dotIndex = 0; dotIndex < drawObjs[index].penDots.Count - 1; dotIndex++)
                    {
                        Vector3 foot = Math3D.GetFootOfLine3D(new Vector3(cursorPos.x, cursorPos.y, 0f), drawObjs[index].penDots[dotIndex], drawObjs[index].penDots[dotIndex + 1], true);
                        if (Vector2.Distance(new Vector2(cursorPos.x, cursorPos.y), foot) < 7.5f)
                        {
                            // A record with type key 8824 and isClear false is filled through
                            // drawObj.Copy from the drawing. It is added to operateRecorders
                            // before the drawing's parent is destroyed and its list entry removed.
                            OperateRecorder recorder = new OperateRecorder();
                            recorder.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8824);
                            recorder.isClear = false;
                            recorder.drawObj.Copy(drawObjs[index]);
                            operateRecorders.Add(recorder);
                            // DestroyImmediate takes the parent and all its segment children with
                            // it in this same frame, so nothing of the drawing stays on screen
                            // once its entry is gone.
                            DestroyImmediate(drawObjs[index].gmeParent);
                            drawObjs.RemoveAt(index);
                            isErased = true;
                            // Stops the segment scan after the first hit. isErased then
                            // short-circuits the rect test below, so drawObjs[index], now another
                            // entry or past the end of the list, is not read.
                            break;
                        }
                    }

                    // Drawings of type key 626 also get an area test. The cursor must lie strictly
                    // inside their rect, so a cursor exactly on an edge does not count.
                    if (!isErased
                        && drawObjs[index].strType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(626)
                        && cursorPos.x > drawObjs[index].rect.xMin
                        && cursorPos.x < drawObjs[index].rect.xMax
                        && cursorPos.y > drawObjs[index].rect.yMin
                        && cursorPos.y < drawObjs[index].rect.yMax)
                    {
                        OperateRecorder recorder = new OperateRecorder();
                        recorder.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8824);
                        recorder.isClear = false;
                        recorder.drawObj.Copy(drawObjs[index]);
                        operateRecorders.Add(recorder);
                        DestroyImmediate(drawObjs[index].gmeParent);
                        drawObjs.RemoveAt(index);
                        isErased = true;
                    }
                }
            }
        }
        else if (strCreatType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8758))
        {
            // For key 8758 only the gmeImagePen icon follows the mouse here; the stroke itself is
            // built further down.
            gmeImagePen.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0f);
        }
        else if (strCreatType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(626))
        {
            gmeImageText.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0f);
            // For key 626 the gmeImageText icon scale follows fWidthNow. Widths within 0.1 of 1,
            // 2.5 or 4.5 times fWidthXiShu give scales 0.65, 1 and 1.6, and any other width leaves
            // the scale as it was. With fWidthXiShu 2, a width of 5 picks scale 1.
            if (Mathf.Abs(fWidthNow - 1f * fWidthXiShu) < 0.1)
            {
                gmeImageText.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
            }
            else if (Mathf.Abs(fWidthNow - 2.5f * fWidthXiShu) < 0.1)
            {
                gmeImageText.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (Mathf.Abs(fWidthNow - 4.5f * fWidthXiShu) < 0.1)
            {
                gmeImageText.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            }
        }

        // Nothing below runs unless a tool is set and the board's mouse-down flag is on, so icon
        // tracking and erasing above still happen while the button is up.
        if (strCreatType == "" || !isPanelForDrawingBoardMouseDown)
        {
            return;
        }

        // The dash period grows with the cube root of the width: fBroken 10 and fWidthNow 8 give
        // about 10 * 2 = 20 units, so wider lines get longer dashes.
        fBrokenWithWidth = fBroken * Mathf.Pow(fWidthNow, 0.333f);
        string createType = strCreatType;
        // Only the five shape keys build geometry; key 626 and any other tool stop here.
        if (createType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8758)
            && createType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8768)
            && createType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8780)
            && createType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8794)
            && createType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8806))
        {
            return;
        }

        // Assumes the drawing being built was appended last to drawObjs; an empty list would throw
        // here.
        var current = drawObjs[drawObjs.Count - 1];

        // Freehand stroke (key 8758): each new mouse position appends a point and new child
        // images, and earlier children are never revisited.
        if (createType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8758))
        {
            // The first frame stores the start point with length 0. It creates the parent, named
            // with key 8840 plus iNumber, under the paint panel and drops one dot there, so a
            // click without movement still leaves a mark.
            if (current.penDots.Count == 0)
            {
                current.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                current.penLengths.Add(0f);
                GameObject parent = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8840) + current.iNumber);
                parent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                parent.transform.localPosition = Vector3.zero;
                parent.transform.localScale = new Vector3(1f, 1f, 1f);
                current.gmeParent = parent;
                GameObject firstDot = Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                firstDot.transform.SetParent(current.gmeParent.transform);
                firstDot.transform.position = current.penDots[0];
                firstDot.transform.localScale = new Vector3(2f * fWidthNow, 2f * fWidthNow, 1f);
                firstDot.GetComponent<Image>().color = colNow;
                firstDot.SetActive(true);
                isCreated = true;
                return;
            }

            Vector2 lastDot = current.penDots[current.penDots.Count - 1];
            // An unchanged mouse would add a zero-length segment with no direction, so such frames
            // are skipped.
            if (Lab3D.mouseX == lastDot.x && Lab3D.mouseY == lastDot.y)
            {
                return;
            }

            current.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
            Vector2 from = current.penDots[current.penDots.Count - 2];
            Vector2 to = current.penDots[current.penDots.Count - 1];
            float length = Vector2.Distance(from, to);
            // XYToRad gives the segment direction from its x and y deltas; it is turned into
            // degrees for each image's z rotation.
            float radian = Math3D.XYToRad(to.x - from.x, to.y - from.y);
            float angle = radian * Mathf.Rad2Deg;

            // Solid line (key 8854): one full image is centred between the two points, stretched
            // to the segment length and rotated to its angle. Dividing by the paint panel's
            // lossyScale.x turns the world length into the panel's scale, while the y scale is
            // fWidthNow as is.
            if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8854))
            {
                GameObject segment = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                segment.transform.SetParent(current.gmeParent.transform);
                segment.transform.position = (from + to) / 2f;
                segment.GetComponent<Image>().color = colNow;
                segment.SetActive(true);
                segment.transform.localScale = new Vector3(length / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
            }
            else if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8866))
            {
                // Dashed line (key 8866): phase is the distance along the stroke measured in dash
                // periods. The first half of each period is drawn and the second half is left
                // empty, and segments shorter than a period are cut by hand here.
                float startPhase = current.fLengthAll / fBrokenWithWidth;
                int startIndex = (int)startPhase;
                float startFrac = startPhase - startIndex;
                float endPhase = (current.fLengthAll + length) / fBrokenWithWidth;
                int endIndex = (int)endPhase;
                float endFrac = endPhase - endIndex;
                // A segment spanning less than one period crosses at most one period boundary.
                if (endPhase - startPhase < 1f)
                {
                    // Crossing into a new period: only the part past the boundary is drawn, ending
                    // at to. Because length equals period * (1 + endFrac - startFrac), the x scale
                    // reduces to endFrac * period. Example: period 20, fLengthAll 35 and length 10
                    // give phases 1.75 to 2.25, so a 5-unit piece is centred 2.5 units back from
                    // to.
                    if (startIndex != endIndex)
                    {
                        GameObject segment = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                        segment.transform.SetParent(current.gmeParent.transform);
                        segment.transform.position = new Vector3(to.x - fBrokenWithWidth * endFrac / 2f * Mathf.Cos(radian), to.y - fBrokenWithWidth * endFrac / 2f * Mathf.Sin(radian), 0f);
                        segment.GetComponent<Image>().color = colNow;
                        segment.SetActive(true);
                        segment.transform.localScale = new Vector3(length / (1f + endFrac - startFrac) * endFrac / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                        segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
                    }
                    else if (endFrac <= 0.5f)
                    {
                        GameObject segment = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                        segment.transform.SetParent(current.gmeParent.transform);
                        segment.transform.position = (from + to) / 2f;
                        segment.GetComponent<Image>().color = colNow;
                        segment.SetActive(true);
                        segment.transform.localScale = new Vector3(length / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                        segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
                    }
                    else if (startFrac < 0.5f)
                    {
                        GameObject segment = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                        segment.transform.SetParent(current.gmeParent.transform);
                        segment.transform.position = new Vector3(from.x + fBrokenWithWidth * (0.5f - startFrac) / 2f * Mathf.Cos(radian), from.y + fBrokenWithWidth * (0.5f - startFrac) / 2f * Mathf.Sin(radian), 0f);
                        segment.GetComponent<Image>().color = colNow;
                        segment.SetActive(true);
                        segment.transform.localScale = new Vector3(length / (endFrac - startFrac) * (0.5f - startFrac) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                        segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
                    }
                }
                else
                {
                    // A segment of at least one period uses the half template with its own
                    // material. A texture scale of length / period repeats the pattern once per
                    // period, and the offset is the fractional phase at the segment start, so the
                    // pattern carries on along the stroke. Length 50, period 20 and fLengthAll 35
                    // give scale 2.5 and offset 0.75.
                    GameObject segment = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    segment.transform.SetParent(current.gmeParent.transform);
                    segment.transform.position = (from + to) / 2f;
                    segment.GetComponent<Image>().color = colNow;
                    segment.SetActive(true);
                    segment.transform.localScale = new Vector3(length / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                    segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
                    Material material = new Material(segment.GetComponent<Image>().material);
                    material.mainTextureScale = new Vector2(length / fBrokenWithWidth, 1f);
                    int wholeCount = (int)(current.fLengthAll / fBrokenWithWidth);
                    float offset = current.fLengthAll / fBrokenWithWidth - wholeCount;
                    material.mainTextureOffset = new Vector2(offset, 1f);
                    segment.GetComponent<Image>().material = material;
                }
            }

            // These running totals feed the next segment's dash phase, so they are updated only
            // after this segment is drawn.
            current.penLengths.Add(length);
            current.fLengthAll += length;
            // Solid strokes get a dot of scale 2 * fWidthNow at every joint, filling the join
            // between consecutive rotated segments.
            if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8854))
            {
                GameObject dot = Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                dot.transform.SetParent(current.gmeParent.transform);
                dot.transform.position = to;
                dot.transform.localScale = new Vector3(2f * fWidthNow, 2f * fWidthNow, 1f);
                dot.GetComponent<Image>().color = colNow;
                dot.SetActive(true);
            }
            return;
        }

        // Straight line (key 8768): the start point stays fixed and the end point follows the
        // mouse. penDots keeps two points, and the parent keeps one child that is reused through
        // GetChild(0) on later frames.
        if (createType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8768))
        {
            // No dot is placed on the first frame; the line appears only once the mouse moves.
            if (current.penDots.Count == 0)
            {
                current.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                current.penLengths.Add(0f);
                GameObject parent = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8840) + current.iNumber);
                parent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                parent.transform.localPosition = Vector3.zero;
                parent.transform.localScale = new Vector3(1f, 1f, 1f);
                current.gmeParent = parent;
                return;
            }

            Vector2 lastDot = current.penDots[current.penDots.Count - 1];
            if (Lab3D.mouseX == lastDot.x && Lab3D.mouseY == lastDot.y)
            {
                return;
            }

            // isCreated decides between moving the end point and adding it. If it were still true
            // when a new drawing starts, the start point would be overwritten and the Count - 2
            // index below would be out of range.
            if (isCreated)
            {
                current.penDots[current.penDots.Count - 1] = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
            }
            else
            {
                current.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
            }

            Vector2 from = current.penDots[current.penDots.Count - 2];
            Vector2 to = current.penDots[current.penDots.Count - 1];
            float length = Vector2.Distance(from, to);
            float angle = Math3D.XYToRad(to.x - from.x, to.y - from.y) * Mathf.Rad2Deg;
            if (!isCreated)
            {
                current.penLengths.Add(length);
            }

            if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8854))
            {
                GameObject segment;
                if (isCreated)
                {
                    // Reuses the single segment child made on the first build, which holds only
                    // while strLineType is the same as it was then.
                    segment = current.gmeParent.transform.GetChild(0).gameObject;
                }
                else
                {
                    segment = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                }
                segment.transform.SetParent(current.gmeParent.transform);
                segment.transform.position = (from + to) / 2f;
                segment.GetComponent<Image>().color = colNow;
                segment.SetActive(true);
                segment.transform.localScale = new Vector3(length / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
            }
            else if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8866))
            {
                GameObject segment;
                if (isCreated)
                {
                    segment = current.gmeParent.transform.GetChild(0).gameObject;
                }
                else
                {
                    segment = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                }
                segment.transform.SetParent(current.gmeParent.transform);
                segment.transform.position = (from + to) / 2f;
                segment.GetComponent<Image>().color = colNow;
                segment.SetActive(true);
                segment.transform.localScale = new Vector3(length / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
                // A fresh material is built each frame for the dash pattern. ApplyDashMaterial
                // swaps it in and destroys the previous frame's copy, so redrawing during a drag
                // does not pile up materials. The offset comes from fLengthAll, which this tool
                // does not change.
                Material material = new Material(segment.GetComponent<Image>().material);
                material.mainTextureScale = new Vector2(length / fBrokenWithWidth, 1f);
                int wholeCount = (int)(current.fLengthAll / fBrokenWithWidth);
                float offset = current.fLengthAll / fBrokenWithWidth - wholeCount;
                material.mainTextureOffset = new Vector2(offset, 1f);
                ApplyDashMaterial(segment.GetComponent<Image>(), material);
            }

            isCreated = true;
            // vct2Start and vct2End are refreshed from the two points on every drag frame.
            current.vct2Start = current.penDots[0];
            current.vct2End = current.penDots[1];
            return;
        }

        // Arrow (key 8780): works like the straight line, but the shaft stops short of the cursor
        // and a head image sits at the cursor as child 1, after the shaft at child 0.
        if (createType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8780))
        {
            if (current.penDots.Count == 0)
            {
                current.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                current.penLengths.Add(0f);
                GameObject parent = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8840) + current.iNumber);
                parent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                parent.transform.localPosition = Vector3.zero;
                parent.transform.localScale = new Vector3(1f, 1f, 1f);
                current.gmeParent = parent;
                return;
            }

            Vector2 lastDot = current.penDots[current.penDots.Count - 1];
            if (Lab3D.mouseX == lastDot.x && Lab3D.mouseY == lastDot.y)
            {
                return;
            }

            if (isCreated)
            {
                current.penDots[current.penDots.Count - 1] = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
            }
            else
            {
                current.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
            }

            Vector2 from = current.penDots[current.penDots.Count - 2];
            Vector2 to = current.penDots[current.penDots.Count - 1];
            Vector2 tip = current.penDots[current.penDots.Count - 1];
            // The shaft is 10 units shorter than the drag, and a drag of 10 or less gives a 1-unit
            // shaft. Example: start (0,0) and cursor (50,0) give a shaft from 0 to 40 centred at
            // 20, with the head at 50.
            float length = Vector2.Distance(from, to) - 10f;
            if (length <= 0f)
            {
                length = 1f;
            }
            // to is pulled back along the drag direction to the shaft end, while tip keeps the
            // cursor position for the head.
            to = from + (tip - from).normalized * length;
            float angle = Math3D.XYToRad(to.x - from.x, to.y - from.y) * Mathf.Rad2Deg;
            if (!isCreated)
            {
                current.penLengths.Add(length);
            }

            if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8854))
            {
                GameObject shaft;
                if (isCreated)
                {
                    shaft = current.gmeParent.transform.GetChild(0).gameObject;
                }
                else
                {
                    shaft = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                }
                shaft.transform.SetParent(current.gmeParent.transform);
                shaft.transform.position = (from + to) / 2f;
                shaft.GetComponent<Image>().color = colNow;
                shaft.SetActive(true);
                shaft.transform.localScale = new Vector3(length / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                shaft.transform.eulerAngles = new Vector3(0f, 0f, angle);
            }
            else if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8866))
            {
                GameObject shaft;
                if (isCreated)
                {
                    shaft = current.gmeParent.transform.GetChild(0).gameObject;
                }
                else
                {
                    shaft = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                }
                shaft.transform.SetParent(current.gmeParent.transform);
                shaft.transform.position = (from + to) / 2f;
                shaft.GetComponent<Image>().color = colNow;
                shaft.SetActive(true);
                shaft.transform.localScale = new Vector3(length / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                shaft.transform.eulerAngles = new Vector3(0f, 0f, angle);
                Material material = new Material(shaft.GetComponent<Image>().material);
                material.mainTextureScale = new Vector2(length / fBrokenWithWidth, 1f);
                int wholeCount = (int)(current.fLengthAll / fBrokenWithWidth);
                float offset = current.fLengthAll / fBrokenWithWidth - wholeCount;
                material.mainTextureOffset = new Vector2(offset, 1f);
                ApplyDashMaterial(shaft.GetComponent<Image>(), material);
            }

            GameObject head;
            if (isCreated)
            {
                // The head is child 1 only because the shaft was instantiated before it on the
                // first build.
                head = current.gmeParent.transform.GetChild(1).gameObject;
            }
            else
            {
                head = Instantiate(gmeImageBaseArrow, Vector3.zero, Quaternion.identity);
            }
            head.transform.SetParent(current.gmeParent.transform);
            head.transform.position = tip;
            head.GetComponent<Image>().color = colNow;
            head.SetActive(true);
            // Head size grows slowly with width: fWidthNow 8 gives about 1.2 * 1.87, roughly 2.24,
            // on both axes. Its angle matches the shaft.
            head.transform.localScale = new Vector3(1.2f * Mathf.Pow(fWidthNow, 0.3f), 1.2f * Mathf.Pow(fWidthNow, 0.3f), 1f);
            head.transform.eulerAngles = new Vector3(0f, 0f, angle);

            isCreated = true;
            current.vct2Start = current.penDots[0];
            current.vct2End = current.penDots[1];
            return;
        }

        // Rectangle (key 8794): penDots[0] is the fixed corner, followed by (corner x, mouse y),
        // the mouse, (mouse x, corner y) and the corner again to close the outline. The first
        // frame stores only the corner and no length.
        if (createType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8794))
        {
            if (current.penDots.Count == 0)
            {
                current.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                GameObject parent = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8840) + current.iNumber);
                parent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                parent.transform.localPosition = Vector3.zero;
                parent.transform.localScale = new Vector3(1f, 1f, 1f);
                current.gmeParent = parent;
                return;
            }

            Vector2 lastDot = current.penDots[current.penDots.Count - 1];
            if (Lab3D.mouseX == lastDot.x && Lab3D.mouseY == lastDot.y)
            {
                return;
            }

            if (isCreated)
            {
                Vector2 corner = current.penDots[0];
                // Once built, penDots has five entries, so Count - 4 to Count - 2 are indices 1 to
                // 3. The closing copy of the corner at index 4 never needs to change.
                current.penDots[current.penDots.Count - 4] = new Vector2(corner.x, Lab3D.mouseY);
                current.penDots[current.penDots.Count - 3] = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
                current.penDots[current.penDots.Count - 2] = new Vector2(Lab3D.mouseX, corner.y);
            }
            else
            {
                Vector2 corner = current.penDots[0];
                current.penDots.Add(new Vector2(corner.x, Lab3D.mouseY));
                current.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                current.penDots.Add(new Vector2(Lab3D.mouseX, corner.y));
                current.penDots.Add(current.penDots[0]);
            }

            // Four sides, each reusing child number side on later frames; side 3 closes back to
            // penDots[0].
            for (int side = 0; side < 4; side++)
            {
                Vector2 from = current.penDots[side];
                Vector2 to;
                if (side == 3)
                {
                    to = current.penDots[0];
                }
                else
                {
                    to = current.penDots[side + 1];
                }
                float length = Vector2.Distance(from, to);
                float angle = Math3D.XYToRad(to.x - from.x, to.y - from.y) * Mathf.Rad2Deg;
                if (!isCreated)
                {
                    current.penLengths.Add(length);
                }

                if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8854))
                {
                    GameObject segment;
                    if (isCreated)
                    {
                        segment = current.gmeParent.transform.GetChild(side).gameObject;
                    }
                    else
                    {
                        segment = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    }
                    segment.transform.SetParent(current.gmeParent.transform);
                    segment.transform.position = (from + to) / 2f;
                    segment.GetComponent<Image>().color = colNow;
                    segment.SetActive(true);
                    // Each side is stretched by one line width, half at each end, so the corners
                    // are filled. A 100-unit side with width 4 becomes 104 units, centred on the
                    // same midpoint.
                    segment.transform.localScale = new Vector3((length + fWidthNow) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                    segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
                }
                else if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8866))
                {
                    GameObject segment;
                    if (isCreated)
                    {
                        segment = current.gmeParent.transform.GetChild(side).gameObject;
                    }
                    else
                    {
                        segment = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    }
                    segment.transform.SetParent(current.gmeParent.transform);
                    segment.transform.position = (from + to) / 2f;
                    segment.GetComponent<Image>().color = colNow;
                    segment.SetActive(true);
                    segment.transform.localScale = new Vector3((length + fWidthNow) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                    segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
                    // All four sides take their offset from fLengthAll, which this tool never
                    // advances, so every side starts its dash pattern at the same phase.
                    Material material = new Material(segment.GetComponent<Image>().material);
                    material.mainTextureScale = new Vector2(length / fBrokenWithWidth, 1f);
                    int wholeCount = (int)(current.fLengthAll / fBrokenWithWidth);
                    float offset = current.fLengthAll / fBrokenWithWidth - wholeCount;
                    material.mainTextureOffset = new Vector2(offset, 1f);
                    ApplyDashMaterial(segment.GetComponent<Image>(), material);
                }
            }

            current.penLengths.Add(0f);
            isCreated = true;
            // The rect runs from the fixed corner to the opposite corner, so dragging left or down
            // gives xMax below xMin or yMax below yMin.
            current.rect.xMin = current.penDots[0].x;
            current.rect.yMin = current.penDots[0].y;
            current.rect.xMax = current.penDots[2].x;
            current.rect.yMax = current.penDots[2].y;
            return;
        }

        // Any remaining tool (key 8806) is drawn as an ellipse fitted to the drag rectangle. The
        // first frame records the start corner in rect and penDots and creates the parent.
        if (current.penDots.Count == 0)
        {
            current.rect.xMin = Lab3D.mouseX;
            current.rect.yMin = Lab3D.mouseY;
            current.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
            GameObject parent = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8840) + current.iNumber);
            parent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            parent.transform.localPosition = Vector3.zero;
            parent.transform.localScale = new Vector3(1f, 1f, 1f);
            current.gmeParent = parent;
            return;
        }

        // Skips frames where the mouse is back on the start corner, which would make a zero-size
        // rect.
        if (Lab3D.mouseX == current.rect.xMin && Lab3D.mouseY == current.rect.yMin)
        {
            return;
        }

        current.rect.xMax = Lab3D.mouseX;
        current.rect.yMax = Lab3D.mouseY;
        // The ellipse is rebuilt every frame. CreatEllipsePoints is handed the drawing, a count of
        // 120, the rect centre and the two half-extents, and the loop below then walks
        // current.penDots as a closed loop.
        int pointCount = 120;
        Rect bounds = current.rect;
        CreatEllipsePoints(current, pointCount, bounds.center, bounds.width / 2f, bounds.height / 2f);
        // The dash phase restarts at zero on every rebuild, so the pattern always begins at
        // penDots[0].
        current.fLengthAll = 0f;

        for (int dotIndex = 0; dotIndex < current.penDots.Count; dotIndex++)
        {
            Vector2 from = current.penDots[dotIndex];
            Vector2 to;
            // The last point connects back to the first, closing the outline.
            if (dotIndex == current.penDots.Count - 1)
            {
                to = current.penDots[0];
            }
            else
            {
                to = current.penDots[dotIndex + 1];
            }
            float length = Vector2.Distance(from, to);
            float radian = Math3D.XYToRad(to.x - from.x, to.y - from.y);
            float angle = radian * Mathf.Rad2Deg;

            if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8854))
            {
                GameObject segment;
                if (isCreated)
                {
                    // Solid ellipses interleave their children as segment, dot, segment, dot, so
                    // point i uses children 2i and 2i + 1; point 3 uses children 6 and 7.
                    segment = current.gmeParent.transform.GetChild(dotIndex * 2).gameObject;
                }
                else
                {
                    segment = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                }
                segment.transform.SetParent(current.gmeParent.transform);
                segment.transform.position = (from + to) / 2f;
                segment.GetComponent<Image>().color = colNow;
                segment.SetActive(true);
                segment.transform.localScale = new Vector3(length / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
            }
            else if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8866))
            {
                float startPhase = current.fLengthAll / fBrokenWithWidth;
                int startIndex = (int)startPhase;
                float startFrac = startPhase - startIndex;
                float endPhase = (current.fLengthAll + length) / fBrokenWithWidth;
                int endIndex = (int)endPhase;
                float endFrac = endPhase - endIndex;
                // Dashed ellipses keep exactly one child per point, at index dotIndex. A reused
                // child keeps whichever template it was first made from.
                if (endPhase - startPhase < 1f)
                {
                    GameObject segment;
                    if (isCreated)
                    {
                        segment = current.gmeParent.transform.GetChild(dotIndex).gameObject;
                    }
                    else
                    {
                        segment = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    }
                    segment.transform.SetParent(current.gmeParent.transform);

                    if (startIndex != endIndex)
                    {
                        segment.transform.position = new Vector3(to.x - fBrokenWithWidth * endFrac / 2f * Mathf.Cos(radian), to.y - fBrokenWithWidth * endFrac / 2f * Mathf.Sin(radian), 0f);
                        segment.GetComponent<Image>().color = colNow;
                        segment.SetActive(true);
                        segment.transform.localScale = new Vector3(length / (1f + endFrac - startFrac) * endFrac / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                        segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
                    }
                    else if (endFrac <= 0.5f)
                    {
                        segment.transform.position = (from + to) / 2f;
                        segment.GetComponent<Image>().color = colNow;
                        segment.SetActive(true);
                        segment.transform.localScale = new Vector3(length / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                        segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
                    }
                    else if (startFrac >= 0.5f)
                    {
                        segment.transform.position = (from + to) / 2f;
                        segment.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
                        segment.SetActive(true);
                    }
                    else
                    {
                        segment.transform.position = new Vector3(from.x + fBrokenWithWidth * (0.5f - startFrac) / 2f * Mathf.Cos(radian), from.y + fBrokenWithWidth * (0.5f - startFrac) / 2f * Mathf.Sin(radian), 0f);
                        segment.GetComponent<Image>().color = colNow;
                        segment.SetActive(true);
                        segment.transform.localScale = new Vector3(length / (endFrac - startFrac) * (0.5f - startFrac) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                        segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
                    }
                }
                else
                {
                    GameObject segment;
                    if (isCreated)
                    {
                        segment = current.gmeParent.transform.GetChild(dotIndex).gameObject;
                    }
                    else
                    {
                        segment = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    }
                    segment.transform.SetParent(current.gmeParent.transform);
                    segment.transform.position = (from + to) / 2f;
                    segment.GetComponent<Image>().color = colNow;
                    segment.SetActive(true);
                    segment.transform.localScale = new Vector3(length / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                    segment.transform.eulerAngles = new Vector3(0f, 0f, angle);
                    Material material = new Material(segment.GetComponent<Image>().material);
                    material.mainTextureScale = new Vector2(length / fBrokenWithWidth, 1f);
                    int wholeCount = (int)(current.fLengthAll / fBrokenWithWidth);
                    float offset = current.fLengthAll / fBrokenWithWidth - wholeCount;
                    material.mainTextureOffset = new Vector2(offset, 1f);
                    ApplyDashMaterial(segment.GetComponent<Image>(), material);
                }
            }

            // These totals grow per point, so each segment's dash phase starts where the previous
            // one ended.
            current.penLengths.Add(length);
            current.fLengthAll += length;
            if (strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8854))
            {
                GameObject dot;
                if (isCreated)
                {
                    dot = current.gmeParent.transform.GetChild(dotIndex * 2 + 1).gameObject;
                }
                else
                {
                    dot = Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                }
                dot.transform.SetParent(current.gmeParent.transform);
                dot.transform.position = to;
                dot.transform.localScale = new Vector3(2f * fWidthNow / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, 2f * fWidthNow, 1f);
                dot.GetComponent<Image>().color = colNow;
                dot.SetActive(true);
            }
        }

        // Marks the ellipse as built, so later frames reuse its children instead of instantiating
        // new ones.
        isCreated = true;
    }

    // Assigns a per-segment material and destroys the one it replaces, unless that one is shared
    // with the base segment templates.
    private void ApplyDashMaterial(Image image, Material material)
    {
        // On the first call for a segment, old is the material it got from its template and is
        // kept. Later calls find the material set by the previous call, which only this segment
        // uses, and destroy it; Destroy takes effect at the end of the frame.
        Material old = image.material;
        image.material = material;
        if (old != null && old != material
            && old != gmeImageBaseHalf.GetComponent<Image>().material
            && old != gmeImageBaseFull.GetComponent<Image>().material)
        {
            Destroy(old);
        }
    }
}
