/*
 * Drives a draggable object that rides on a parent handle (`tanHuangDir`) until its trigger
 * touches the object named "topTorus". After that it re-parents to `topTorus` and, in `Update`,
 * measures how far the handle is dragged from `TopLineTra`. That distance stretches the object and
 * scales the `F0`/`F3` arrows and their labels. When `topTorus` lines up with `TopMove` in XY, it
 * latches `isCover`, calls the shared controller's step methods, copies the shadow arrow's length
 * and draws four angle arcs through `Subline`. All cross-object state flows through the static
 * `phy_gao_011.instance`, `Lab3D.mouseState` and `ShowLine.UseObj`. `OnTriggerEnter` must flip
 * `fatherisDir` before the measuring branch of `Update` can run.
 */
using UnityEngine;
public partial class phy_gao_011_TanHuang : MonoBehaviour
{
    /// <summary>
    /// Set in `Start`; `Update` also reads its own arrows and labels through this reference in the
    /// camera-side block at the end.
    /// </summary>
    public static phy_gao_011_TanHuang instance;
    public Transform tanHuangDir, tanHuangL;
    public Transform F0, F3, F0Fixed, F3Fixed;
    public Transform F1AngleDotNear, F2AngleDotNear;
    public Transform F1VirtualLine10, F2VirtualLine10;
    public Transform F3End, F1Text, F13Text, F2Text, F23Text, TextTra, BlackDot;
    public Transform F0NText, F3NText;
    /// <summary>
    /// XY positions of `topTorus` and `TopMove`, refreshed each dragging frame; their difference is
    /// compared against `topTorusOffset` to detect alignment, and both reset to zero on release.
    /// </summary>
    public Vector2 torus, middle;
    public Vector3 ResetPos;
    /// <summary>
    /// Shared scratch array: each arc fills all three entries just before calling `Subline`, which
    /// reads the array rather than taking arguments, so the fill must precede each call.
    /// </summary>
    public Vector3[] controlPoints = new Vector3[3];
    public Quaternion ResetRotaion;
    public float topTorusOffset;
    public float tanHuangDirToTopLineTraOffset;
    public float distance;
    /// <summary>
    /// `fatherisDir` stays true until `OnTriggerEnter` clears it. `isCover` is latched true on
    /// alignment, and nothing shown sets it back to false.
    /// </summary>
    public bool fatherisDir, isCover;
    public LineRenderer F1LineRenderer, F13LineRenderer, F2LineRenderer, F23LineRenderer;
    /// <summary>
    /// `Subline` samples `LineSize + 1` = 6 points, so each `LineRenderer` it draws must hold at
    /// least 6 positions.
    /// </summary>
    private int LineSize = 5;
    /// <summary>
    /// Captures the starting pose for reset and the fixed offsets used by the alignment test and
    /// the distance measurement.
    /// </summary>
    void Start()
    {
        instance = this;
        topTorusOffset = 0.0015f;
        ResetPos = transform.position;
        isCover = false;
        fatherisDir = true;
        tanHuangDirToTopLineTraOffset = 0.1447001f;
        ResetRotaion = transform.rotation;
    }

    void Update()
    {
        // Before attachment, the object only follows or positions its handle; none of the
        // measuring code below runs.
        if (fatherisDir)
        {
            // Layer 8 together with `mouseState` 1 is treated as being dragged. A handle dropped
            // below y 0.02 is lifted to 0.025 with a fixed rotation, and the early return skips
            // the snap-back below.
            if (tanHuangDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                if (tanHuangDir.position.y < 0.02f)
                {
                    tanHuangDir.rotation = Quaternion.Euler(0, -90, 90);
                    tanHuangDir.position = new Vector3(tanHuangDir.position.x, 0.025f, tanHuangDir.position.z);
                }
                return;
            }
            // On release, the handle first takes this object's world pose and only then is the
            // local offset zeroed, so the pair ends up where the object was rather than jumping.
            if (Lab3D.mouseState == 0)
            {
                tanHuangDir.position = transform.position;
                tanHuangDir.rotation = transform.rotation;
                base.transform.localPosition = Vector3.zero;
            }
            return;
        }

        // Once covered, forcing layer 0 keeps the dragging branch below from firing again.
        if (isCover)
        {
            tanHuangDir.gameObject.layer = 0;
        }
        // Runs every frame after attachment: `TopLineTra` aims just behind `F0Shadow`, and this
        // object aims at `topTorus` with `Vector3.back` as its up hint.
        phy_gao_011.instance.TopLineTra.LookAt(phy_gao_011.instance.F0Shadow.position - phy_gao_011.instance.F0Shadow.forward, Vector3.forward);
        base.transform.LookAt(phy_gao_011.instance.topTorus.position, Vector3.back);

        // Releasing before alignment restores the rest layout (local y -0.1115, `tanHuangL` z
        // 0.025, board z -0.025), hides every arrow and label, and clears the measurements.
        if (Lab3D.mouseState == 0 && !isCover)
        {
            tanHuangDir.position = transform.position;
            tanHuangDir.rotation = transform.rotation;
            transform.localPosition = new Vector3(0, -0.1115f, 0);
            tanHuangL.localPosition = new Vector3(0, 0, 0.025f);
            phy_gao_011.instance.tanHuangBoard.localPosition = new Vector3(phy_gao_011.instance.tanHuangBoard.localPosition.x, phy_gao_011.instance.tanHuangBoard.localPosition.y, -0.025f);
            F0.gameObject.SetActive(false);
            F3.gameObject.SetActive(false);
            F0Fixed.gameObject.SetActive(false);
            F3Fixed.gameObject.SetActive(false);
            BlackDot.gameObject.SetActive(false);
            F0NText.gameObject.SetActive(false);
            F3NText.gameObject.SetActive(false);
            phy_gao_011.instance.F1VirtualLine.gameObject.SetActive(false);
            phy_gao_011.instance.F2VirtualLine.gameObject.SetActive(false);
            distance = 0;
            torus = Vector2.zero;
            middle = Vector2.zero;
        }
        else if (tanHuangDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Gap from the handle to `TopLineTra` minus a fixed offset; for example, a gap of 0.2
            // gives 0.2 - 0.1447 ≈ 0.0553.
            distance = (tanHuangDir.position - phy_gao_011.instance.TopLineTra.position).magnitude - tanHuangDirToTopLineTraOffset;

            // Stretching only applies while the handle is below `TopMove`.
            if (tanHuangDir.position.y < phy_gao_011.instance.TopMove.position.y)
            {
                // A negative distance ends the drag: the handle drops to layer 0, so the layer-8
                // test fails on later frames, and `ShowLine.UseObj` is cleared.
                if (distance < 0)
                {
                    transform.localPosition = new Vector3(0, -0.1115f, 0);
                    tanHuangDir.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
                else if (distance <= 0.0905f)
                {
                    // Stretch follows distance linearly; for example, 0.05 gives local y -0.1615,
                    // `tanHuangL` z 0.075 and board z -0.075.
                    transform.localPosition = new Vector3(0, -0.1115f - distance, 0);
                    tanHuangL.localPosition = new Vector3(tanHuangL.localPosition.x, tanHuangL.localPosition.y, 0.025f + distance);
                    phy_gao_011.instance.tanHuangBoard.localPosition = new Vector3(phy_gao_011.instance.tanHuangBoard.localPosition.x, phy_gao_011.instance.tanHuangBoard.localPosition.y, -0.025f - distance);
                }
                else if (distance > 0.0905f)
                {
                    // Clamped at -0.202, which is -0.1115 - 0.0905; `tanHuangL` and the board keep
                    // whatever values they last had.
                    transform.localPosition = new Vector3(0, -0.202f, 0);
                }
            }
            else if (tanHuangDir.position.y >= phy_gao_011.instance.TopMove.position.y)
            {
                // Above `TopMove`, the rest layout is restored even while dragging.
                transform.localPosition = new Vector3(0, -0.1115f, 0);
                tanHuangL.localPosition = new Vector3(0, 0, 0.025f);
                phy_gao_011.instance.tanHuangBoard.localPosition = new Vector3(phy_gao_011.instance.tanHuangBoard.localPosition.x, phy_gao_011.instance.tanHuangBoard.localPosition.y, -0.025f);
            }

            // Arrows are hidden at zero or negative distance; this runs after the `distance < 0`
            // release above in the same frame.
            if (distance <= 0)
            {
                F0.gameObject.SetActive(false);
                F3.gameObject.SetActive(false);
                F0Fixed.gameObject.SetActive(false);
                F3Fixed.gameObject.SetActive(false);
                F0NText.gameObject.SetActive(false);
                F3NText.gameObject.SetActive(false);
                BlackDot.gameObject.SetActive(false);
            }
            else if (distance <= 0.0905f)
            {
                BlackDot.gameObject.SetActive(true);
                F0.gameObject.SetActive(true);
                F3.gameObject.SetActive(true);
                F0Fixed.gameObject.SetActive(true);
                F3Fixed.gameObject.SetActive(true);
                F0NText.gameObject.SetActive(true);
                F3NText.gameObject.SetActive(true);
                // Arrow length maps distance 0..0.0905 onto z-scale 0..6.5; for example, 0.0362
                // gives 2.6, and the label shows 0.0362 / 0.0905 * 5 = 2.
                F0.localScale = new Vector3(F0.localScale.x, F0.localScale.y, distance / 0.0905f * 6.5f);
                F3.localScale = new Vector3(F3.localScale.x, F3.localScale.y, distance / 0.0905f * 6.5f);

                // The tip marker sits 0.143 / 1.3 = 0.11 units along the arrow per unit of z-scale
                // (0.715 at scale 6.5). Its second child's length matches the arrow, and the label
                // is pushed sideways by `textOffset`.
                F0Fixed.position = F0.position + F0.forward.normalized * 0.143f * F0.localScale.z / 1.3f;
                F0Fixed.GetChild(1).localScale = new Vector3(F0Fixed.GetChild(1).localScale.x, F0Fixed.GetChild(1).localScale.y, F0.localScale.z);
                F0Fixed.LookAt(F0Fixed.position + F0.forward, Vector3.forward);
                F0NText.position = F0Fixed.position + F0Fixed.right.normalized * phy_gao_011.instance.textOffset;
                // `{0}` prints the float with default formatting, so no rounding is applied to the
                // label.
                F0NText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}", distance / 0.0905f * 5f);

                // Same tip, child and label placement as for `F0`, applied to `F3`.
                F3Fixed.position = F3.position + F3.forward.normalized * 0.143f * F3.localScale.z / 1.3f;
                F3Fixed.GetChild(1).localScale = new Vector3(F3Fixed.GetChild(1).localScale.x, F3Fixed.GetChild(1).localScale.y, F3.localScale.z);
                F3Fixed.LookAt(F3Fixed.position + F3.forward, Vector3.forward);
                F3NText.position = F3Fixed.position + F3Fixed.right.normalized * phy_gao_011.instance.textOffset;
                F3NText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}", distance / 0.0905f * 5f);
            }
            else if (distance > 0.0905f)
            {
                F0.gameObject.SetActive(true);
                F3.gameObject.SetActive(true);
                F0Fixed.gameObject.SetActive(true);
                F3Fixed.gameObject.SetActive(true);
                BlackDot.gameObject.SetActive(true);
                F0NText.gameObject.SetActive(true);
                // Past the limit, labels go blank and arrows fix at 6.5, but `F0Fixed`/`F3Fixed`
                // are not moved here and keep their last placement.
                F0NText.GetChild(0).GetComponent<TextMesh>().text = "";
                F3NText.gameObject.SetActive(true);
                F3NText.GetChild(0).GetComponent<TextMesh>().text = "";
                F0.localScale = new Vector3(F0.localScale.x, F0.localScale.y, 6.5f);
                F3.localScale = new Vector3(F3.localScale.x, F3.localScale.y, 6.5f);
            }

            // Alignment uses XY only, ignoring z; for example, an offset of (0.001, 0.001) has
            // magnitude ≈ 0.00141 ≤ 0.0015, so it counts as aligned.
            torus = new Vector2(phy_gao_011.instance.topTorus.position.x, phy_gao_011.instance.topTorus.position.y);
            middle = new Vector2(phy_gao_011.instance.TopMove.position.x, phy_gao_011.instance.TopMove.position.y);
            Vector2 offset = torus - middle;
            // The `!isCover` check plus the latch makes this block run at most once.
            if (offset.magnitude <= topTorusOffset && !isCover)
            {
                isCover = true;
                phy_gao_011.instance.BuZhouYi();
                phy_gao_011.instance.TiShiSuccess();
                phy_gao_011.instance.F0VirtualLine.gameObject.SetActive(false);
                BlackDot.gameObject.SetActive(false);
                tanHuangDir.gameObject.layer = 0;
                // Board depth grows with `coverFAll`: -0.025 - 0.0181 × `coverFAll`, so 2 gives
                // about -0.0612.
                phy_gao_011.instance.tanHuangBoard.localPosition = new Vector3(phy_gao_011.instance.tanHuangBoard.localPosition.x, phy_gao_011.instance.tanHuangBoard.localPosition.y, -0.025f - 0.018099999f * phy_gao_011.instance.coverFAll);
                phy_gao_011.instance.F0Shadow.gameObject.SetActive(false);
                phy_gao_011.instance.F0ShadowFixed.gameObject.SetActive(false);
                phy_gao_011.instance.F0ShadowNText.gameObject.SetActive(false);
                // Both arrows take `F0Shadow`'s length. `F3` then aims along the sum of `F1` and
                // `F2`'s forward directions, each weighted by its z-scale.
                F0.localScale = new Vector3(F0.localScale.x, F0.localScale.y, phy_gao_011.instance.F0Shadow.localScale.z);
                F3.localScale = new Vector3(F3.localScale.x, F3.localScale.y, phy_gao_011.instance.F0Shadow.localScale.z);
                F3.LookAt(F3.position + phy_gao_011.instance.F1.forward.normalized * phy_gao_011.instance.F1.localScale.z + phy_gao_011.instance.F2.forward.normalized * phy_gao_011.instance.F2.localScale.z, Vector3.forward);

                F0Fixed.position = F0.position + F0.forward.normalized * 0.143f * F0.localScale.z / 1.3f;
                F0Fixed.GetChild(1).localScale = new Vector3(F0Fixed.GetChild(1).localScale.x, F0Fixed.GetChild(1).localScale.y, F0.localScale.z);
                F0Fixed.LookAt(F0Fixed.position + F0.forward, Vector3.forward);
                // The sideways label offset applies only while `tanHuangF` is below 1.9; otherwise
                // the label sits on the tip marker.
                if (phy_gao_011.instance.tanHuangF < 1.9f)
                {
                    F0NText.position = F0Fixed.position + F0Fixed.right.normalized * phy_gao_011.instance.textOffset;
                }
                else
                {
                    F0NText.position = F0Fixed.position;
                }
                // The label copies the shadow arrow's text rather than computing its own value.
                F0NText.GetChild(0).GetComponent<TextMesh>().text = phy_gao_011.instance.F0ShadowNText.GetChild(0).GetComponent<TextMesh>().text;

                F3Fixed.position = F3.position + F3.forward.normalized * 0.143f * F3.localScale.z / 1.3f;
                F3Fixed.GetChild(1).localScale = new Vector3(F3Fixed.GetChild(1).localScale.x, F3Fixed.GetChild(1).localScale.y, F3.localScale.z);
                F3Fixed.LookAt(F3Fixed.position + F3.forward, Vector3.forward);
                if (phy_gao_011.instance.tanHuangF < 1.9f)
                {
                    F3NText.position = F3Fixed.position + F3Fixed.right.normalized * phy_gao_011.instance.textOffset;
                }
                else
                {
                    F3NText.position = F3Fixed.position;
                }
                F3NText.GetChild(0).GetComponent<TextMesh>().text = phy_gao_011.instance.F0ShadowNText.GetChild(0).GetComponent<TextMesh>().text;

                // Virtual lines and angle arcs are built only when both `F1` and `F2` have
                // positive length.
                if (phy_gao_011.instance.F1.localScale.z > 0 && phy_gao_011.instance.F2.localScale.z > 0)
                {
                    phy_gao_011.instance.F1VirtualLine.gameObject.SetActive(true);
                    phy_gao_011.instance.F2VirtualLine.gameObject.SetActive(true);
                    // Each virtual-line pivot aims one unit along the other force from that
                    // force's origin, then adopts its line as a child.
                    phy_gao_011.instance.F1VirtualLineDir.LookAt(phy_gao_011.instance.F2.position + phy_gao_011.instance.F2.forward, Vector3.forward);
                    phy_gao_011.instance.F2VirtualLineDir.LookAt(phy_gao_011.instance.F1.position + phy_gao_011.instance.F1.forward, Vector3.forward);
                    phy_gao_011.instance.F1VirtualLine.SetParent(phy_gao_011.instance.F1VirtualLineDir);
                    phy_gao_011.instance.F2VirtualLine.SetParent(phy_gao_011.instance.F2VirtualLineDir);
                    // Each pivot is moved relative to its own current position, so repeating this
                    // would accumulate. It runs once only because `isCover` latches.
                    phy_gao_011.instance.F1VirtualLineDir.position = phy_gao_011.instance.F1VirtualLineDir.position + phy_gao_011.instance.F1VirtualLineDir.forward.normalized * 0.143f * phy_gao_011.instance.F2.localScale.z / 1.3f;
                    phy_gao_011.instance.F2VirtualLineDir.position = phy_gao_011.instance.F2VirtualLineDir.position + phy_gao_011.instance.F2VirtualLineDir.forward.normalized * 0.143f * phy_gao_011.instance.F1.localScale.z / 1.3f;
                    TextTra.gameObject.SetActive(true);

                    // First arc: between `F3` and `F1` near their shared origin. The middle
                    // control point is on the half-way direction, and the label shows the angle in
                    // degrees to six decimals.
                    controlPoints[0] = F3.position + F3.forward.normalized * Mathf.Abs(F1AngleDotNear.localPosition.z) * phy_gao_011.instance.F1.localScale.z / 1.3f;
                    controlPoints[1] = phy_gao_011.instance.F1.position + Vector3.Lerp(phy_gao_011.instance.F1.forward, F3.forward, 0.5f).normalized * Mathf.Abs(F1AngleDotNear.localPosition.z) * phy_gao_011.instance.F1.localScale.z;
                    F1Text.parent.position = controlPoints[1];
                    F1Text.GetComponent<TextMesh>().text = (Vector3.Angle(phy_gao_011.instance.F1.forward, F3.forward)).ToString("0.000000");
                    controlPoints[2] = F1AngleDotNear.position;
                    Subline(F1LineRenderer);

                    // Second arc: at `F3End`, between the reversed `F2` and `F3` directions,
                    // ending at `F2VirtualLine10`.
                    controlPoints[0] = F3End.position - F3.forward.normalized * 0.015f * phy_gao_011.instance.F2.localScale.z;
                    controlPoints[1] = F3End.position + Vector3.Lerp(-phy_gao_011.instance.F2.forward, -F3.forward, 0.5f).normalized * 0.02f * phy_gao_011.instance.F2.localScale.z;
                    F13Text.parent.position = controlPoints[1];
                    F13Text.GetComponent<TextMesh>().text = (Vector3.Angle(-phy_gao_011.instance.F2.forward, -F3.forward)).ToString("0.000000");
                    controlPoints[2] = F2VirtualLine10.position;
                    Subline(F13LineRenderer);

                    // Third arc: mirrors the first for `F2` and `F3`, running from
                    // `F2AngleDotNear` back toward `F3`.
                    controlPoints[0] = F2AngleDotNear.position;
                    controlPoints[1] = phy_gao_011.instance.F2.position + Vector3.Lerp(phy_gao_011.instance.F2.forward, F3.forward, 0.5f).normalized * Mathf.Abs(F2AngleDotNear.localPosition.z) * phy_gao_011.instance.F2.localScale.z;
                    F2Text.parent.position = controlPoints[1];
                    F2Text.GetComponent<TextMesh>().text = (Vector3.Angle(phy_gao_011.instance.F2.forward, F3.forward)).ToString("0.000000");
                    controlPoints[2] = F3.position + F3.forward.normalized * Mathf.Abs(F2AngleDotNear.localPosition.z) * phy_gao_011.instance.F2.localScale.z / 1.3f;
                    Subline(F2LineRenderer);

                    // Fourth arc: at `F3End`, between the reversed `F1` and `F3` directions,
                    // starting from `F1VirtualLine10`.
                    controlPoints[0] = F1VirtualLine10.position;
                    controlPoints[1] = F3End.position + Vector3.Lerp(-phy_gao_011.instance.F1.forward, -F3.forward, 0.5f).normalized * 0.02f * phy_gao_011.instance.F1.localScale.z;
                    F23Text.parent.position = controlPoints[1];
                    F23Text.GetComponent<TextMesh>().text = (Vector3.Angle(-phy_gao_011.instance.F1.forward, -F3.forward)).ToString("0.000000");
                    controlPoints[2] = F3End.position - F3.forward.normalized * 0.015f * phy_gao_011.instance.F1.localScale.z;
                    Subline(F23LineRenderer);
                }
                // Movement unlocks only after successful alignment.
                phy_gao_011.instance.isLockMove = false;
            }
        }

        // Runs after the branches above, so it overrides their label activation each frame: labels
        // show only when friction display is on and distance is positive.
        if (phy_gao_011.instance.isShowFriction && distance > 0)
        {
            F0NText.gameObject.SetActive(true);
            F3NText.gameObject.SetActive(true);
        }
        else
        {
            F0NText.gameObject.SetActive(false);
            F3NText.gameObject.SetActive(false);
        }
        // Angle texts need the display flag, alignment and both forces being nonzero, matching the
        // condition used when the arcs were built.
        if (phy_gao_011.instance.isShowAngle && isCover && phy_gao_011.instance.F1.localScale.z > 0 && phy_gao_011.instance.F2.localScale.z > 0)
        {
            TextTra.gameObject.SetActive(true);
        }
        else
        {
            TextTra.gameObject.SetActive(false);
        }

        // Everything below concerns only the aligned state.
        if (!isCover)
        {
            return;
        }
        // The camera's z sign picks the view: negative z shows the arrows and honours the display
        // flags, otherwise all arrows, labels and texts are hidden.
        if (phy_gao_011.instance.cameraMain.position.z < 0)
        {
            phy_gao_011.instance.arrowTra.gameObject.SetActive(true);
            if (phy_gao_011.instance.isShowFriction)
            {
                F0NText.gameObject.SetActive(true);
                F3NText.gameObject.SetActive(true);
            }
            else
            {
                F0NText.gameObject.SetActive(false);
                F3NText.gameObject.SetActive(false);
            }
            if (phy_gao_011.instance.isShowAngle && phy_gao_011.instance.F1.localScale.z > 0 && phy_gao_011.instance.F2.localScale.z > 0)
            {
                TextTra.gameObject.SetActive(true);
            }
            else
            {
                TextTra.gameObject.SetActive(false);
            }
            instance.F0Fixed.gameObject.SetActive(true);
            instance.F3Fixed.gameObject.SetActive(true);
            instance.F0.gameObject.SetActive(true);
            instance.F3.gameObject.SetActive(true);
        }
        else
        {
            phy_gao_011.instance.arrowTra.gameObject.SetActive(false);
            instance.F0NText.gameObject.SetActive(false);
            instance.F3NText.gameObject.SetActive(false);
            instance.F0Fixed.gameObject.SetActive(false);
            instance.F3Fixed.gameObject.SetActive(false);
            instance.F0.gameObject.SetActive(false);
            instance.F3.gameObject.SetActive(false);
            instance.TextTra.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only an object named exactly "topTorus" attaches. The object re-parents at local y -0.0875,
    /// and clearing `fatherisDir` switches `Update` into its measuring mode.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name != "topTorus") return;
        base.transform.LookAt(phy_gao_011.instance.topTorus.position, Vector3.back);
        base.transform.SetParent(phy_gao_011.instance.topTorus);
        tanHuangDir.gameObject.layer = 0;
        base.transform.localPosition = new Vector3(0, -0.0875f, 0);
        fatherisDir = false;
        ShowLine.UseObj = null;

        // If `F2` and `F3` are less than 17° apart, `RightMove` is tilted about its local x by the
        // shortfall (12° tilts by 5), and a point 0.15 along its new forward is stored.
        if (Vector3.Angle(phy_gao_011.instance.F2.forward, F3.forward) < 17)
        {
            phy_gao_011.instance.RightMove.localEulerAngles = new Vector3(phy_gao_011.instance.RightMove.localEulerAngles.x - (17 - Vector3.Angle(phy_gao_011.instance.F2.forward, F3.forward)), phy_gao_011.instance.RightMove.localEulerAngles.y, phy_gao_011.instance.RightMove.localEulerAngles.z);
            phy_gao_011.instance.RightMoveDirOldPos = phy_gao_011.instance.RightMove.position + phy_gao_011.instance.RightMove.transform.forward * 0.15f;
        }

        // Same 17° minimum applied between `F1` and `F3` using `LeftMove`.
        if (Vector3.Angle(phy_gao_011.instance.F1.forward, F3.forward) < 17)
        {
            phy_gao_011.instance.LeftMove.localEulerAngles = new Vector3(phy_gao_011.instance.LeftMove.localEulerAngles.x - (17 - Vector3.Angle(phy_gao_011.instance.F1.forward, F3.forward)), phy_gao_011.instance.LeftMove.localEulerAngles.y, phy_gao_011.instance.LeftMove.localEulerAngles.z);
            phy_gao_011.instance.LeftMoveDirOldPos = phy_gao_011.instance.LeftMove.position + phy_gao_011.instance.LeftMove.transform.forward * 0.15f;
        }
    }

    /// <summary>
    /// Writes `LineSize + 1` evenly spaced samples, t = 0, 0.2, … 1, so the line starts at
    /// `controlPoints[0]` and ends at `controlPoints[2]`.
    /// </summary>
    void Subline(LineRenderer l)
    {
        for (int i = 0; i <= LineSize; i++)
        {
            float t = (float)i / LineSize;
            Vector3 point = CalculateCubicBezierPoint(t, controlPoints[0], controlPoints[1], controlPoints[2]);
            l.SetPosition(i, point);
        }
    }

    /// <summary>
    /// Evaluates the three-point quadratic Bézier form: the curve passes through `p0` and `p2` and
    /// is pulled toward `p1`, reaching the midpoint (`p0` + 2·`p1` + `p2`) / 4 at t 0.5.
    /// </summary>
    private Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u = 1 - t;
        float tt = t * t;
        return u * u * p0 + 2 * u * t * p1 + tt * p2;
    }
}
