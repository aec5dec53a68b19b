/*
 * Rebuilds the on-screen drawing for one DrawObject from its stored points, colour, width and line
 * style, as a set of Image children under a fresh container placed beneath
 * gmePanelForDrawingBoard_Paint. ReFresh first destroys any container the object already had, then
 * picks a branch by comparing strType with table strings. Each branch joins consecutive points
 * with stretched, rotated images: solid segments use gmeImageBaseFull, and long dashed segments
 * use gmeImageBaseHalf with a tiled copy of its material. As segments are placed, the branches
 * update penLengths and fLengthAll on the object, and the dash pattern reads that running length
 * so it continues across segments. The last two branches set isCreated, and the text branch then
 * calls FinishTextInput(false).
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using StringTable = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public partial class PanelForDrawingBoard_S : MonoBehaviour {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReFresh(DrawObject drawObj = null) {
        // The parameter defaults to null, so a call with no argument changes nothing, not even the
        // existing container.
        if (drawObj == null) return;

        // The old container and all its child images are removed before anything new is built, so
        // calling ReFresh again replaces the drawing rather than stacking a second copy.
        // DestroyImmediate removes them right away, before the new container, which gets the same
        // name, is created. If strType matches no branch, the old drawing is removed and nothing
        // replaces it.
        if (drawObj.gmeParent != null)
            DestroyImmediate(drawObj.gmeParent);

        string strType = drawObj.strType;
        if (strType == StringTable.KX0HrYNeb(8758)) {
            // The length bookkeeping restarts from scratch. penLengths starts with a 0 and then
            // gets one entry per segment, and fLengthAll restarts at 0 because the dash phase
            // below is read from it.
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0);
            drawObj.fLengthAll = 0;
            // The container's local position is zero and its scale is one, so child localPositions
            // taken straight from penDots land in the paint panel's own coordinate space.
            GameObject gmeParentTemp = new GameObject(StringTable.KX0HrYNeb(8840) + drawObj.iNumber);
            gmeParentTemp.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeParentTemp.transform.localPosition = Vector3.zero;
            gmeParentTemp.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParentTemp;

            // One dot is placed at the first point before any segments, so this branch reads
            // penDots[0] and needs at least one point. With a single point only this dot is drawn.
            // The dot's scale is twice fWidth on both axes.
            GameObject gmeFirstDot = Instantiate(gmeImageBaseDot, Vector3.zero,
                UnityEngine.Quaternion.identity);
            gmeFirstDot.transform.SetParent(drawObj.gmeParent.transform);
            gmeFirstDot.transform.localPosition = drawObj.penDots[0];
            gmeFirstDot.transform.localScale =
                new Vector3(2 * drawObj.fWidth, 2 * drawObj.fWidth, 1);
            gmeFirstDot.GetComponent<Image>().color = drawObj.col;
            gmeFirstDot.SetActive(true);

            // Segment i runs from point i-1 to point i, so n points give n-1 segments.
            for (int i = 1; i < drawObj.penDots.Count; i++) {
                Vector2 vct2Start = drawObj.penDots[i - 1];
                Vector2 vct2End = drawObj.penDots[i];
                float fDistance = Vector2.Distance(vct2Start, vct2End);
                // The angle from XYToRad is kept in radians for the Cos/Sin offsets in the dashed
                // cases and also converted to degrees for the z rotation.
                float fRad = Math3D.XYToRad(vct2End.x - vct2Start.x, vct2End.y - vct2Start.y);
                float fDegree = fRad * Mathf.Rad2Deg;

                if (drawObj.strLineType == StringTable.KX0HrYNeb(8854)) {
                    GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                        UnityEngine.Quaternion.identity);
                    gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                    // The image is centred on the segment midpoint, stretched along x by the
                    // segment length and along y by fWidth, then rotated about z to follow the
                    // segment.
                    gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                    gmeImage.GetComponent<Image>().color = drawObj.col;
                    gmeImage.SetActive(true);
                    gmeImage.transform.localScale = new Vector3(fDistance, drawObj.fWidth, 1);
                    gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                }
                else if (drawObj.strLineType == StringTable.KX0HrYNeb(8866)) {
                    // Dash phase is measured in periods of fBrokenWithWidth. The integer part
                    // counts whole periods drawn so far, and the fraction gives the position
                    // inside the current period. Only the first half of each period (fraction 0 to
                    // 0.5) is drawn. Example with period 10: fLengthAll 23 and fDistance 5 give
                    // fStart 2.3 (rest 0.3) and fEnd 2.8 (rest 0.8).
                    float fStart = drawObj.fLengthAll / fBrokenWithWidth;
                    int iStart = (int) fStart;
                    float fStartRest = fStart - iStart;
                    float fEnd = (drawObj.fLengthAll + fDistance) / fBrokenWithWidth;
                    int iEnd = (int) fEnd;
                    float fEndRest = fEnd - iEnd;

                    // Segments shorter than one period are cut by hand into at most one solid
                    // piece. Segments of one period or longer go to the tiled-material case below.
                    if (fEnd - fStart < 1) {
                        // The segment crosses into a new period, so the piece drawn runs from that
                        // boundary to the segment end. Example with period 10: fLengthAll 27 and
                        // fDistance 5 give rests 0.7 and 0.2. The length is 5/(1+0.2-0.7)*0.2 = 2,
                        // centred 10*0.2/2 = 1 back from the end point.
                        if (iStart != iEnd) {
                            GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                                UnityEngine.Quaternion.identity);
                            gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImage.transform.localPosition = new Vector3(
                                vct2End.x - fBrokenWithWidth * fEndRest / 2 * Mathf.Cos(fRad),
                                vct2End.y - fBrokenWithWidth * fEndRest / 2 * Mathf.Sin(fRad), 0);
                            gmeImage.GetComponent<Image>().color = drawObj.col;
                            gmeImage.SetActive(true);
                            gmeImage.transform.localScale = new Vector3(
                                fDistance / (1 + fEndRest - fStartRest) * fEndRest, drawObj.fWidth, 1);
                            gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                        }
                        else if (fEndRest <= 0.5f) {
                            GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                                UnityEngine.Quaternion.identity);
                            gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                            gmeImage.GetComponent<Image>().color = drawObj.col;
                            gmeImage.SetActive(true);
                            gmeImage.transform.localScale = new Vector3(fDistance, drawObj.fWidth, 1);
                            gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                        }
                        else if (fStartRest < 0.5f) {
                            GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                                UnityEngine.Quaternion.identity);
                            gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImage.transform.localPosition = new Vector3(
                                vct2Start.x + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Cos(fRad),
                                vct2Start.y + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Sin(fRad), 0);
                            gmeImage.GetComponent<Image>().color = drawObj.col;
                            gmeImage.SetActive(true);
                            gmeImage.transform.localScale = new Vector3(
                                fDistance / (fEndRest - fStartRest) * (0.5f - fStartRest), drawObj.fWidth, 1);
                            gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                        }
                    }
                    else {
                        // Long segments use one half-pattern image over the full length, with a
                        // new Material copied from the image's material so that scale and offset
                        // changes stay with this segment only.
                        GameObject gmeImage = Instantiate(gmeImageBaseHalf, Vector3.zero,
                            UnityEngine.Quaternion.identity);
                        gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                        gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                        gmeImage.GetComponent<Image>().color = drawObj.col;
                        gmeImage.SetActive(true);
                        gmeImage.transform.localScale = new Vector3(fDistance + 0, drawObj.fWidth, 1);
                        gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                        Material mat = new Material(gmeImage.GetComponent<Image>().material);
                        // The texture repeats once per period, so a segment of 25 with period 10
                        // shows 2.5 repeats. The offset is the fraction of a period already
                        // covered by fLengthAll, for example 0.3 after a length of 23, so the
                        // pattern carries on from where the previous segment stopped.
                        mat.mainTextureScale = new Vector2(fDistance / fBrokenWithWidth, 1);
                        int iCount = (int) (drawObj.fLengthAll / fBrokenWithWidth);
                        float fLast = drawObj.fLengthAll / fBrokenWithWidth - iCount;
                        mat.mainTextureOffset = new Vector2(fLast, 1);
                        gmeImage.GetComponent<Image>().material = mat;
                    }
                }

                // The running totals are updated only after drawing, because the dash calculation
                // above needs the length before this segment.
                drawObj.penLengths.Add(fDistance);
                drawObj.fLengthAll += fDistance;

                // In solid mode a dot of scale twice fWidth is placed at every segment end, so
                // each joint and the last point get a dot.
                if (drawObj.strLineType == StringTable.KX0HrYNeb(8854)) {
                    GameObject gmeImageDot = Instantiate(gmeImageBaseDot, Vector3.zero,
                        UnityEngine.Quaternion.identity);
                    gmeImageDot.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImageDot.transform.localPosition = vct2End;
                    gmeImageDot.transform.localScale =
                        new Vector3(2 * drawObj.fWidth, 2 * drawObj.fWidth, 1);
                    gmeImageDot.GetComponent<Image>().color = drawObj.col;
                    gmeImageDot.SetActive(true);
                }
            }
        }
        else if (strType == StringTable.KX0HrYNeb(8768)) {
            // Same container and length setup as the branch above, but no starting dot is placed
            // and no joint dots follow.
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0);
            drawObj.fLengthAll = 0;
            GameObject gmeParentTemp = new GameObject(StringTable.KX0HrYNeb(8840) + drawObj.iNumber);
            gmeParentTemp.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeParentTemp.transform.localPosition = Vector3.zero;
            gmeParentTemp.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParentTemp;

            for (int i = 1; i < drawObj.penDots.Count; i++) {
                Vector2 vct2Start = drawObj.penDots[i - 1];
                Vector2 vct2End = drawObj.penDots[i];
                float fDistance = Vector2.Distance(vct2Start, vct2End);
                float fDegree = Math3D.XYToRad(vct2End.x - vct2Start.x, vct2End.y - vct2Start.y) *
                                Mathf.Rad2Deg;

                if (drawObj.strLineType == StringTable.KX0HrYNeb(8854)) {
                    GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                        UnityEngine.Quaternion.identity);
                    gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                    gmeImage.GetComponent<Image>().color = drawObj.col;
                    gmeImage.SetActive(true);
                    gmeImage.transform.localScale = new Vector3(fDistance, drawObj.fWidth, 1);
                    gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                }
                else if (drawObj.strLineType == StringTable.KX0HrYNeb(8866)) {
                    // Dashed mode here skips the per-period cutting. Every segment, short or long,
                    // gets the tiled half-pattern image, with the phase taken from fLengthAll.
                    GameObject gmeImage = Instantiate(gmeImageBaseHalf, Vector3.zero,
                        UnityEngine.Quaternion.identity);
                    gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                    gmeImage.GetComponent<Image>().color = drawObj.col;
                    gmeImage.SetActive(true);
                    gmeImage.transform.localScale = new Vector3(fDistance + 0, drawObj.fWidth, 1);
                    gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                    Material mat = new Material(gmeImage.GetComponent<Image>().material);
                    mat.mainTextureScale = new Vector2(fDistance / fBrokenWithWidth, 1);
                    int iCount = (int) (drawObj.fLengthAll / fBrokenWithWidth);
                    float fLast = drawObj.fLengthAll / fBrokenWithWidth - iCount;
                    mat.mainTextureOffset = new Vector2(fLast, 1);
                    gmeImage.GetComponent<Image>().material = mat;
                }

                // penLengths gains one entry per segment after its leading 0, so it ends one
                // longer than penDots.
                drawObj.penLengths.Add(fDistance);
                drawObj.fLengthAll += fDistance;
            }
        }
        else if (strType == StringTable.KX0HrYNeb(8780)) {
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0);
            drawObj.fLengthAll = 0;
            GameObject gmeParentTemp = new GameObject(StringTable.KX0HrYNeb(8840) + drawObj.iNumber);
            gmeParentTemp.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeParentTemp.transform.localPosition = Vector3.zero;
            gmeParentTemp.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParentTemp;

            for (int i = 1; i < drawObj.penDots.Count; i++) {
                Vector2 vct2Start = drawObj.penDots[i - 1];
                Vector2 vct2Arrow = drawObj.penDots[i];
                // Each line stops 10 units short of its target point, where the arrow image is
                // placed. Example: points 30 apart give a 20-unit line. When the points are 10 or
                // fewer apart, the result is 0 or less and is replaced by 1, so the line becomes a
                // 1-unit stub pointing toward the target.
                float fDistance = Vector2.Distance(vct2Start, vct2Arrow) - 10;
                if (fDistance <= 0) fDistance = 1;
                // The shortened end point lies along the original direction. The rotation is taken
                // from this shortened vector, which points the same way as the full one.
                Vector2 vct2End = vct2Start + (vct2Arrow - vct2Start).normalized * fDistance;
                float fDegree = Math3D.XYToRad(vct2End.x - vct2Start.x, vct2End.y - vct2Start.y) *
                                Mathf.Rad2Deg;

                if (drawObj.strLineType == StringTable.KX0HrYNeb(8854)) {
                    GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                        UnityEngine.Quaternion.identity);
                    gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                    gmeImage.GetComponent<Image>().color = drawObj.col;
                    gmeImage.SetActive(true);
                    gmeImage.transform.localScale = new Vector3(fDistance, drawObj.fWidth, 1);
                    gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                }
                else if (drawObj.strLineType == StringTable.KX0HrYNeb(8866)) {
                    GameObject gmeImage = Instantiate(gmeImageBaseHalf, Vector3.zero,
                        UnityEngine.Quaternion.identity);
                    gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                    gmeImage.GetComponent<Image>().color = drawObj.col;
                    gmeImage.SetActive(true);
                    gmeImage.transform.localScale = new Vector3(fDistance + 0, drawObj.fWidth, 1);
                    gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                    Material mat = new Material(gmeImage.GetComponent<Image>().material);
                    mat.mainTextureScale = new Vector2(fDistance / fBrokenWithWidth, 1);
                    int iCount = (int) (drawObj.fLengthAll / fBrokenWithWidth);
                    float fLast = drawObj.fLengthAll / fBrokenWithWidth - iCount;
                    mat.mainTextureOffset = new Vector2(fLast, 1);
                    gmeImage.GetComponent<Image>().material = mat;
                }

                // One arrow image is placed at every original target point, rotated to match its
                // segment, so n points give n-1 arrows.
                GameObject gmeImageArrow = Instantiate(gmeImageBaseArrow, Vector3.zero,
                    UnityEngine.Quaternion.identity);
                gmeImageArrow.transform.SetParent(drawObj.gmeParent.transform);
                gmeImageArrow.transform.localPosition = vct2Arrow;
                gmeImageArrow.GetComponent<Image>().color = drawObj.col;
                gmeImageArrow.SetActive(true);
                // The arrow grows with the 0.3 power of fWidth rather than linearly. For example,
                // fWidth 8 gives about 1.2*1.87, roughly 2.24, while fWidth 1 gives 1.2.
                gmeImageArrow.transform.localScale =
                    new Vector3(1.2f * Mathf.Pow(drawObj.fWidth, 0.3f),
                        1.2f * Mathf.Pow(drawObj.fWidth, 0.3f), 1);
                gmeImageArrow.transform.eulerAngles = new Vector3(0, 0, fDegree);

                // The stored length is the shortened one, so fLengthAll and the dash phase do not
                // include the 10 units left for each arrowhead.
                drawObj.penLengths.Add(fDistance);
                drawObj.fLengthAll += fDistance;
            }
        }
        else if (strType == StringTable.KX0HrYNeb(8794)) {
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0);
            drawObj.fLengthAll = 0;
            GameObject gmeParentTemp = new GameObject(StringTable.KX0HrYNeb(8840) + drawObj.iNumber);
            gmeParentTemp.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeParentTemp.transform.localPosition = Vector3.zero;
            gmeParentTemp.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParentTemp;

            // Exactly four sides are drawn, the last one going from penDots[3] back to penDots[0],
            // so this branch needs at least four points and ignores any beyond the fourth.
            for (int i = 0; i < 4; i++) {
                Vector2 vct2Start = drawObj.penDots[i];
                Vector2 vct2End = i == 3 ? drawObj.penDots[0] : drawObj.penDots[i + 1];
                float fDistance = Vector2.Distance(vct2Start, vct2End);
                float fDegree = Math3D.XYToRad(vct2End.x - vct2Start.x, vct2End.y - vct2Start.y) *
                                Mathf.Rad2Deg;

                if (drawObj.strLineType == StringTable.KX0HrYNeb(8854)) {
                    GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                        UnityEngine.Quaternion.identity);
                    gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                    gmeImage.GetComponent<Image>().color = drawObj.col;
                    gmeImage.SetActive(true);
                    // Each side is stretched by an extra fWidth, which adds half a width past each
                    // end, so neighbouring sides overlap at the corners.
                    gmeImage.transform.localScale =
                        new Vector3(fDistance + drawObj.fWidth, drawObj.fWidth, 1);
                    gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                }
                else if (drawObj.strLineType == StringTable.KX0HrYNeb(8866)) {
                    GameObject gmeImage = Instantiate(gmeImageBaseHalf, Vector3.zero,
                        UnityEngine.Quaternion.identity);
                    gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                    gmeImage.GetComponent<Image>().color = drawObj.col;
                    gmeImage.SetActive(true);
                    gmeImage.transform.localScale =
                        new Vector3(fDistance + drawObj.fWidth, drawObj.fWidth, 1);
                    gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                    Material mat = new Material(gmeImage.GetComponent<Image>().material);
                    mat.mainTextureScale = new Vector2(fDistance / fBrokenWithWidth, 1);
                    int iCount = (int) (drawObj.fLengthAll / fBrokenWithWidth);
                    float fLast = drawObj.fLengthAll / fBrokenWithWidth - iCount;
                    mat.mainTextureOffset = new Vector2(fLast, 1);
                    gmeImage.GetComponent<Image>().material = mat;
                }

                drawObj.penLengths.Add(fDistance);
                drawObj.fLengthAll += fDistance;
            }

            // A closing 0 is appended, so penLengths ends with six entries: 0, the four side
            // lengths, then 0.
            drawObj.penLengths.Add(0);
        }
        else if (strType == StringTable.KX0HrYNeb(8806)) {
            GameObject gmeParentTemp = new GameObject(StringTable.KX0HrYNeb(8840) + drawObj.iNumber);
            gmeParentTemp.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeParentTemp.transform.localPosition = Vector3.zero;
            gmeParentTemp.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParentTemp;

            // The points come from CreatEllipsePoints, which is called with 120 vertices, the
            // centre of drawObj.rect and its half-width and half-height as the two radii. The loop
            // below then reads drawObj.penDots. penLengths is not cleared in this branch before
            // lengths are appended.
            int iVerticesCount = 120;
            Rect rect = drawObj.rect;
            CreatEllipsePoints(drawObj, iVerticesCount, rect.center, rect.width / 2, rect.height / 2);
            // fLengthAll is reset after the point call, so the dash phase starts at 0 for the
            // first segment.
            drawObj.fLengthAll = 0;

            for (int i = 0; i < drawObj.penDots.Count; i++) {
                Vector2 vct2Start = drawObj.penDots[i];
                // The last segment wraps from the final point back to the first, so the outline is
                // closed and the number of segments equals the number of points.
                Vector2 vct2End = i == drawObj.penDots.Count - 1
                    ? drawObj.penDots[0]
                    : drawObj.penDots[i + 1];
                float fDistance = Vector2.Distance(vct2Start, vct2End);
                float fRad = Math3D.XYToRad(vct2End.x - vct2Start.x, vct2End.y - vct2Start.y);
                float fDegree = fRad * Mathf.Rad2Deg;

                if (drawObj.strLineType == StringTable.KX0HrYNeb(8854)) {
                    GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                        UnityEngine.Quaternion.identity);
                    gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                    gmeImage.GetComponent<Image>().color = drawObj.col;
                    gmeImage.SetActive(true);
                    gmeImage.transform.localScale = new Vector3(fDistance, drawObj.fWidth, 1);
                    gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                }
                else if (drawObj.strLineType == StringTable.KX0HrYNeb(8866)) {
                    float fStart = drawObj.fLengthAll / fBrokenWithWidth;
                    int iStart = (int) fStart;
                    float fStartRest = fStart - iStart;
                    float fEnd = (drawObj.fLengthAll + fDistance) / fBrokenWithWidth;
                    int iEnd = (int) fEnd;
                    float fEndRest = fEnd - iEnd;

                    if (fEnd - fStart < 1) {
                        if (iStart != iEnd) {
                            GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                                UnityEngine.Quaternion.identity);
                            gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImage.transform.localPosition = new Vector3(
                                vct2End.x - fBrokenWithWidth * fEndRest / 2 * Mathf.Cos(fRad),
                                vct2End.y - fBrokenWithWidth * fEndRest / 2 * Mathf.Sin(fRad), 0);
                            gmeImage.GetComponent<Image>().color = drawObj.col;
                            gmeImage.SetActive(true);
                            gmeImage.transform.localScale = new Vector3(
                                fDistance / (1 + fEndRest - fStartRest) * fEndRest, drawObj.fWidth, 1);
                            gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                        }
                        else if (fEndRest <= 0.5f) {
                            GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                                UnityEngine.Quaternion.identity);
                            gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                            gmeImage.GetComponent<Image>().color = drawObj.col;
                            gmeImage.SetActive(true);
                            gmeImage.transform.localScale = new Vector3(fDistance, drawObj.fWidth, 1);
                            gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                        }
                        else if (fStartRest >= 0.5f) {
                            GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                                UnityEngine.Quaternion.identity);
                            gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                            gmeImage.GetComponent<Image>().color = new Color(0, 0, 0, 0);
                            gmeImage.SetActive(true);
                        }
                        else {
                            GameObject gmeImage = Instantiate(gmeImageBaseFull, Vector3.zero,
                                UnityEngine.Quaternion.identity);
                            gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImage.transform.localPosition = new Vector3(
                                vct2Start.x + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Cos(fRad),
                                vct2Start.y + fBrokenWithWidth * (0.5f - fStartRest) / 2 * Mathf.Sin(fRad), 0);
                            gmeImage.GetComponent<Image>().color = drawObj.col;
                            gmeImage.SetActive(true);
                            gmeImage.transform.localScale = new Vector3(
                                fDistance / (fEndRest - fStartRest) * (0.5f - fStartRest), drawObj.fWidth, 1);
                            gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                        }
                    }
                    else {
                        GameObject gmeImage = Instantiate(gmeImageBaseHalf, Vector3.zero,
                            UnityEngine.Quaternion.identity);
                        gmeImage.transform.SetParent(drawObj.gmeParent.transform);
                        gmeImage.transform.localPosition = (vct2Start + vct2End) / 2;
                        gmeImage.GetComponent<Image>().color = drawObj.col;
                        gmeImage.SetActive(true);
                        gmeImage.transform.localScale = new Vector3(fDistance + 0, drawObj.fWidth, 1);
                        gmeImage.transform.eulerAngles = new Vector3(0, 0, fDegree);
                        Material mat = new Material(gmeImage.GetComponent<Image>().material);
                        mat.mainTextureScale = new Vector2(fDistance / fBrokenWithWidth, 1);
                        int iCount = (int) (drawObj.fLengthAll / fBrokenWithWidth);
                        float fLast = drawObj.fLengthAll / fBrokenWithWidth - iCount;
                        mat.mainTextureOffset = new Vector2(fLast, 1);
                        gmeImage.GetComponent<Image>().material = mat;
                    }
                }

                drawObj.penLengths.Add(fDistance);
                drawObj.fLengthAll += fDistance;

                // In solid mode every vertex gets a joint dot. Because the loop wraps, the dot for
                // the last segment lands on penDots[0].
                if (drawObj.strLineType == StringTable.KX0HrYNeb(8854)) {
                    GameObject gmeImageDot = Instantiate(gmeImageBaseDot, Vector3.zero,
                        UnityEngine.Quaternion.identity);
                    gmeImageDot.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImageDot.transform.localPosition = vct2End;
                    gmeImageDot.transform.localScale =
                        new Vector3(2 * drawObj.fWidth, 2 * drawObj.fWidth, 1);
                    gmeImageDot.GetComponent<Image>().color = drawObj.col;
                    gmeImageDot.SetActive(true);
                }
            }

            // isCreated is set once the whole outline exists.
            isCreated = true;
        }
        else if (strType == StringTable.KX0HrYNeb(626)) {
            GameObject gmeParentTemp = new GameObject(StringTable.KX0HrYNeb(8840) + drawObj.iNumber);
            gmeParentTemp.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeParentTemp.transform.localPosition = Vector3.zero;
            gmeParentTemp.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeParentTemp;

            // The text object is a copy of gmeInputField, renamed from table entry 8882 and placed
            // at drawObj.vct2Start inside the new container.
            GameObject gmeText = Instantiate(gmeInputField, Vector3.zero,
                UnityEngine.Quaternion.identity);
            gmeText.name = StringTable.KX0HrYNeb(8882);
            gmeText.transform.SetParent(drawObj.gmeParent.transform);
            gmeText.transform.localPosition = drawObj.vct2Start;
            gmeText.transform.localScale = new Vector3(1, 1, 1);
            gmeText.SetActive(true);
            // The Text component on the child found by name from table entry 626 gets the object's
            // colour. The same lookup is repeated for the font size below.
            Lab3D.GetChildGameObjectByName(gmeText, StringTable.KX0HrYNeb(626)).GetComponent<Text>()
                .color = drawObj.col;

            // The font size is chosen by matching fWidth against 1, 2.5 and 4.5 times fWidthXiShu
            // within 0.1, which gives 13, 20 or 32. For example, fWidthXiShu 2 and fWidth 5.05
            // match 2.5*2 and give size 20. A width that matches none leaves the copied field's
            // font size unchanged.
            if (Mathf.Abs(drawObj.fWidth - 1f * fWidthXiShu) < 0.1f)
                Lab3D.GetChildGameObjectByName(gmeText, StringTable.KX0HrYNeb(626)).GetComponent<Text>()
                    .fontSize = 13;
            else if (Mathf.Abs(drawObj.fWidth - 2.5f * fWidthXiShu) < 0.1f)
                Lab3D.GetChildGameObjectByName(gmeText, StringTable.KX0HrYNeb(626)).GetComponent<Text>()
                    .fontSize = 20;
            else if (Mathf.Abs(drawObj.fWidth - 4.5f * fWidthXiShu) < 0.1f)
                Lab3D.GetChildGameObjectByName(gmeText, StringTable.KX0HrYNeb(626)).GetComponent<Text>()
                    .fontSize = 32;

            // The stored text is written into the InputField after the colour and size are set.
            // isCreated is set true before FinishTextInput(false) runs.
            gmeText.GetComponent<InputField>().text = drawObj.strText;
            isCreated = true;
            FinishTextInput(false);
        }
    }
}
