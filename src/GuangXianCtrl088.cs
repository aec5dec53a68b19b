/*
 * Traces a laser beam from this object through a refracting body and draws it as a chain of
 * stretched segment objects. While the JgbIsOpen flag on phygao088 is set, Update calls
 * RayDetection every frame. RayDetection raycasts forward, and when the first hit is one of the
 * listed collider names it reads N from the ZheSheLv_S on that collider's parent and hands off to
 * ZheSheLine. ZheSheLine applies Snell's law at the entry face and at each later face, bending or
 * totally reflecting the ray and placing one segment per leg, plus a partly transparent reflected
 * beam. RayDetection then destroys segments and helper lines left over from longer paths, using
 * high-water counters it shares with CleanGuangXian.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Runtime.CompilerServices;

public partial class GuangXianCtrl088 : MonoBehaviour
{
    GameObject ParentGamobj;
    public float scale = 1f;
    ZheSheLv_S ObjZheSheLv_S;
    /// <summary>
    /// Slots 0 to 199 hold beam segments, one per leg of the path, and slot 0 is this object itself
    /// (set in Awake). Slot 200 is kept apart for the reflected beam drawn at the exit face.
    /// </summary>
    private GameObject[] JiGuangClone = new GameObject[201];
    private float length;
    float angle;
    /// <summary>
    /// Incidence angle at the entry face, in degrees, between the direction back to the emitter and
    /// the surface normal.
    /// </summary>
    public float Angle_R;
    /// <summary>
    /// Refraction angle inside the body at entry, in degrees; with Angle_R it lets ReturnZheSheLv
    /// recover the index.
    /// </summary>
    public float Angle_Z;
    /// <summary>
    /// Refractive index used for the trace; RayDetection overwrites it each frame from the
    /// ZheSheLv_S of the hit body.
    /// </summary>
    public float N = 1.5f;
    /// <summary>
    /// Upper bound of the ZheSheLine loop. Each leg that continues adds one, so any pass that ends
    /// early with continue also ends the trace.
    /// </summary>
    public int nReflections;
    /// <summary>
    /// Index of the current last segment; FZXNumber counts faces hit in the same trace.
    /// </summary>
    private int JiGuangNumber;
    private int FZXNumber;
    /// <summary>
    /// Highest values those two counters have reached; they never decrease, so cleanup loops reach
    /// every slot that may still hold an object.
    /// </summary>
    private int JiGuangNumberEnd;
    private int FZXNumberEnd;


    /// <summary>
    /// Collider name of the previous hit; a new hit with the same name ends the trace.
    /// </summary>
    string Hit_name;
    string Hit_father;
    public bool FZXBool;
    /// <summary>
    /// True when the last exit face gave total internal reflection; it decides where the next ray
    /// starts.
    /// </summary>
    bool IsQuanFanShe;

    Ray Normal_Ray;
    Ray R_Half_Ray;
    Ray R_Ray;
    Ray F_Half_Ray;
    Ray F_Ray;

    /// <summary>
    /// Number of Bezier intervals, so Subline_R and Subline_F write 301 points (indices 0 through
    /// 300).
    /// </summary>
    int LineSize = 300;
    GameObject[] AngleLine_R = new GameObject[200];
    GameObject[] AngleLine_F = new GameObject[200];
    GameObject[] NormalLine = new GameObject[200];

    GameObject[] R_Text = new GameObject[200];
    GameObject[] F_Text = new GameObject[200];

    TextMesh[] R_text = new TextMesh[200];
    TextMesh[] F_text = new TextMesh[200];

    LineRenderer[] AngleLineRenderer_R = new LineRenderer[200];
    LineRenderer[] AngleLineRenderer_F = new LineRenderer[200];

    Ray ray;
    RaycastHit hit;

    /// <summary>
    /// Built in RayDetection; the raycasts use ~Mask, so hits on these layers are ignored.
    /// </summary>
    LayerMask Mask;
    GameObject gmeObjMain;
    /// <summary>
    /// Set while the beam is on, so the teardown in Update runs only on the first frame after it is
    /// switched off.
    /// </summary>
    bool CanClear;
    public float rusheangle;
    Ray Newray;
    /// <summary>
    /// Holds the sine d of the incidence angle at the first inner face (pass i == 1), not an angle
    /// in degrees.
    /// </summary>
    public float Angle;
    Vector3 Hit_Point, inDirection, OldNormal, Ray_star, AngleRay_R, AngleRay_F, indirection;
    Vector3[] controlPoints_R = new Vector3[3], controlPoints_F = new Vector3[3];

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        nReflections = 1;
        gmeObjMain = gameObject;
        // ObjNameNO is post-incremented, so each emitter gets its own suffix and the segment names
        // built from this name do not clash between emitters.
        gmeObjMain.name = gameObject.name + Lab3D.ObjNameNO++;
        // This object is the first beam segment. Its z scale is stretched to the first hit, and
        // every cleanup loop stops above index 0, so it is never destroyed.
        JiGuangClone[JiGuangNumber] = gmeObjMain;
        // Aims at the same point that ZheSheLine substitutes for the hit on one named face in
        // scene phy_gao_088.
        transform.LookAt(new Vector3(0, 0.0138f, 0));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // Parent for every segment and reflected beam created later; Start runs before the first
        // Update, so it is set before RayDetection can create children.
        ParentGamobj = Lab3D.GetRootGameObjectFormChild(gameObject, 1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // The whole path is recomputed every frame while the emitter is on.
        if (Instance088.instance.phygao088.JgbIsOpen)
        {
            RayDetection();
            CanClear = true;
            return;
        }
        else if (CanClear == true)
        {
            // With Num 0 every segment above slot 0 and the helper lines are destroyed. The
            // reflected beam is then hidden and this object deactivates itself, which also stops
            // Update.
            CleanGuangXian(0);
            CanClear = false;
            if (JiGuangClone[200] != null)
            {
                JiGuangClone[200].SetActive(false);
            }
            gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Follows the ray left by RayDetection through a body of index ZSL; StarPos is the emitter
    /// position, used to get the incoming direction at the entry face. Each pass handles one hit,
    /// and only passes that place a new segment raise nReflections. A miss, a collider not in the
    /// list or a repeat of the previous face therefore ends the trace, with the current segment
    /// clipped or left at 1000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ZheSheLine(float ZSL,Vector3 StarPos)
    {
        Vector3 toStart;
        float angle2;
        float d;
        float f;

        nReflections = 1;

        for (int i = 0; i < nReflections; i++)
        {
            if (i == 0)
            {
                // Repeats RayDetection's raycast with the same ray to get the entry hit.
                if (!UnityEngine.Physics.Raycast(ray, out hit, 1000f, ~Mask))
                {
                    continue;
                }

                if (!(hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16200)
                    || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16216)
                    || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16232)
                    || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16248)
                    || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16264)
                    || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16280)
                    || hit.collider.name.Substring(0, 3) == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34454)))
                {
                    continue;
                }

                // In this scene a hit on this face is moved to (0, 0.0138, 0), the point Awake
                // aims at.
                if (TiShiCtrl.instance.ThisSceneName == "phy_gao_088" && hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16216))
                {
                    hit.point = new Vector3(0, 0.0138f, 0);
                }

                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                toStart = StarPos - hit.point;
                // Snell's law from index 1 into ZSL: sin(refraction) = sin(incidence) / ZSL.
                // Example: incidence 30° and ZSL 1.5 give asin(0.5 / 1.5) = 19.47°.
                angle2 = Mathf.Asin((Mathf.Sin(Vector3.Angle(toStart, hit.normal) * Mathf.Deg2Rad) / ZSL)) * Mathf.Rad2Deg;
                Angle_R = Vector3.Angle(toStart, hit.normal);
                Angle_Z = angle2;
                // Size of the bend; in the example 30 − 19.47 = 10.53°.
                angle = Vector3.Angle(toStart, hit.normal) - angle2;
                // -toStart is the travel direction and -hit.normal points into the body, so
                // turning toward it by the bend leaves the ray at the refraction angle from the
                // inward normal.
                inDirection = Vector3.RotateTowards(-toStart, -hit.normal, angle * Mathf.Deg2Rad, 0);
                // The next ray starts 0.0001 past the entry point along the old direction, so it
                // begins beyond the entry face.
                Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
                Hit_Point = hit.point;
                OldNormal = hit.normal;
                Hit_name = hit.collider.name;
                JiGuangNumber++;
                FZXNumber++;

                // Colliders matched only by this three-letter prefix let the beam through unbent.
                if (hit.collider.name.Substring(0, 3) == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34454))
                {
                    ray = new Ray(Ray_star, -toStart);
                }
                else
                {
                    ray = new Ray(Ray_star, inDirection);
                }

                // Reuses a segment from an earlier frame, found by emitter name, suffix and index,
                // and only loads and instantiates a new one when none is found.
                JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16622) + JiGuangNumber);
                if (JiGuangClone[JiGuangNumber] == null)
                {
                    JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16644))) as GameObject;
                    JiGuangClone[JiGuangNumber].name = gmeObjMain.name + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16622) + JiGuangNumber;
                    JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                }
                JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                // Provisional length of 1000; the next pass clips it to its hit, or leaves it if
                // nothing is hit.
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
                nReflections++;
                continue;
            }

            // From the second pass on, a miss leaves the current segment at full length and ends
            // the trace.
            if (!UnityEngine.Physics.Raycast(ray, out hit, 1000f, ~Mask))
            {
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
                continue;
            }

            if (!(hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16200)
                || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16216)
                || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16232)
                || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16248)
                || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16264)
                || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16280)
                || hit.collider.name.Substring(0, 3) == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34454)))
            {
                // A collider outside the list clips the beam there and stops the trace.
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                continue;
            }

            // Hitting the same face again ends the trace and leaves the current segment at 1000.
            if (Hit_name == hit.collider.name)
            {
                continue;
            }

            length = Vector3.Distance(Hit_Point, hit.point);
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

            // d is the sine of the incidence angle at this face. Because sin θ = sin(180° − θ), it
            // does not matter which way the normal faces relative to -inDirection.
            d = (Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad));
            if (i == 1)
            {
                Angle = d;
            }
            // Snell's law leaving the body into index 1: sin(exit) = ZSL · d. Example: d = 0.333
            // and ZSL 1.5 give 30°, so angle = 30 − 19.47 = 10.53°. When ZSL · d > 1, Asin gives
            // NaN, but angle is then not used.
            f = Mathf.Asin((d * ZSL)) * Mathf.Rad2Deg;
            angle = f - Mathf.Asin(d) * Mathf.Rad2Deg;
            R_Ray = new Ray(hit.point, -inDirection);

            // When ZSL · d is exactly 1, neither branch runs, and inDirection and IsQuanFanShe
            // keep their previous values.
            if (d * ZSL != 1)
            {
                if (d * ZSL > 1)
                {
                    // total internal reflection
                    IsQuanFanShe = true;
                    // hit.normal faces back along the incoming ray, so turning by 180 − 2θ mirrors
                    // the direction about the face. Example: d = sin 45° ≈ 0.707 with ZSL 1.5
                    // gives 1.06 > 1, and θ = 45° gives a 90° turn.
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180f - 2f * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0f);
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (((90f - (Mathf.Asin(d) * Mathf.Rad2Deg)) * 2f) + (((Mathf.Asin(d)) * Mathf.Rad2Deg) / 2f)) * Mathf.Deg2Rad, 0);
                    AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, (Mathf.Asin(d) * Mathf.Rad2Deg / 2f) * Mathf.Deg2Rad, 0);
                }
                else
                {
                    IsQuanFanShe = false;
                    // Because the normal faces back toward the incoming ray, turning toward it by
                    // angle widens the angle to -hit.normal from the incidence angle to the exit
                    // angle, 19.47° to 30° in the example.
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0);
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (((Mathf.Asin(d) * Mathf.Rad2Deg) / 2f) + angle) * Mathf.Deg2Rad, 0);
                    AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, (f / 2f) * Mathf.Deg2Rad, 0);

                    // Only this scene gets a partly reflected beam at a refracting exit face.
                    Scene currentScene = SceneManager.GetActiveScene();
                    if (currentScene.name == "phy_gao_088")
                    {
                        if (JiGuangClone[200] == null)
                        {
                            JiGuangClone[200] = Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34470))) as GameObject;
                            JiGuangClone[200].name = gmeObjMain.name + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34510);
                            JiGuangClone[200].transform.SetParent(ParentGamobj.transform);
                        }
                        else
                        {
                            JiGuangClone[200].SetActive(true);
                        }

                        // reflected beam at the exit surface
                        JiGuangClone[200].transform.position = hit.point;
                        // The segment's forward axis is the inner ray, and its angle to the
                        // back-facing normal is 180 − θ, so rusheangle = 90 − θ. Turning by twice
                        // that gives the mirror direction. Example: θ = 20° gives 70 and a 140°
                        // turn, which leaves 20° to the normal.
                        rusheangle = Vector3.Angle(JiGuangClone[JiGuangNumber].transform.forward, hit.normal) - 90f;
                        indirection = Vector3.RotateTowards(JiGuangClone[JiGuangNumber].transform.forward, hit.normal, rusheangle * 2f * Mathf.Deg2Rad, 0f);
                        Newray = new Ray(hit.point, indirection);
                        JiGuangClone[200].transform.LookAt(Newray.GetPoint(1f));
                        JiGuangClone[200].transform.localScale = new Vector3(scale, scale, 1000f);
                        // Alpha is ReturnColor_a(θ, N) / 255, so the reflection grows stronger as
                        // θ nears the critical angle.
                        JiGuangClone[200].transform.GetComponent<MeshRenderer>().material.color = new Color(1f, 0f, 0f, ReturnColor_a(90f - rusheangle, N) / 255f);
                    }
                }
            }

            // After total reflection the next ray starts exactly on the face; after refraction it
            // starts 0.0001 past the face.
            if (IsQuanFanShe)
            {
                Ray_star = hit.point;
            }
            else
            {
                Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0001f);
            }

            Hit_name = hit.collider.name;
            Hit_Point = hit.point;
            OldNormal = hit.normal;
            JiGuangNumber++;
            FZXNumber++;
            ray = new Ray(Ray_star, inDirection);

            JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16622) + JiGuangNumber);
            if (JiGuangClone[JiGuangNumber] == null)
            {
                JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16644))) as GameObject;
                JiGuangClone[JiGuangNumber].name = gmeObjMain.name + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16622) + JiGuangNumber;
                JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
            }
            JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
            JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);

            // Makes sure slot 200 exists, even outside this scene or after total reflection,
            // because the next line reads its colour.
            if (JiGuangClone[200] == null)
            {
                JiGuangClone[200] = Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34470))) as GameObject;
                JiGuangClone[200].name = gmeObjMain.name + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34510);
                JiGuangClone[200].transform.SetParent(ParentGamobj.transform);
            }
            // The transmitted segment's alpha is 1 minus the reflected beam's alpha, so the two
            // add up to full; a reflection of 0.56 leaves 0.44.
            JiGuangClone[JiGuangNumber].transform.GetComponent<MeshRenderer>().material.color = new Color(1f, 0f, 0f, (255f - JiGuangClone[200].transform.GetComponent<MeshRenderer>().material.color.a * 255f) / 255f);

            // Adds one more pass for the new leg.
            nReflections++;
        }

    }
    /// <summary>
    /// Runs once per frame while the beam is on: builds a ray from this object's position and
    /// forward axis, traces it, then removes objects left over from longer earlier paths.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RayDetection()
    {
        // On the first frame the beam is on, records the emitter's y angle and marks step two;
        // ReturnColor_a later compares the current angle against this recorded value.
        if (!Instance088.instance.BuZhou2)
        {
            Instance088.instance.Angle = Instance088.instance.phygao088.JiGuangBi.transform.localEulerAngles.y;
            Instance088.instance.BuZhou2 = true;
            Instance088.instance.phygao088.huxinjiantou.SetActive(true);
            phy_gao_088.BuZhouEr();
        }

        ray = new Ray(gameObject.transform.position, gameObject.transform.forward);
        // The five named layers are combined into one mask, and ~Mask in the raycasts skips them.
        Mask = 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1356)) | 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1374)) | 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1268)) | 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1234)) | 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176));

        // Counters restart every frame; ZheSheLine advances them once per leg.
        JiGuangNumber = 0;
        FZXNumber = 0;

        if (UnityEngine.Physics.Raycast(ray, out hit, 1000f, ~Mask))
        {
            if (hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16200)
                || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16216)
                || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16232)
                || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16248)
                || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16264)
                || hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16280)
                || hit.collider.name.Substring(0, 3) == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34454))
            {
                // N comes from the hit collider's parent, so the face must sit under an object
                // that carries ZheSheLv_S.
                GameObject zheSheYiObj = hit.collider.gameObject.transform.parent.gameObject;
                ObjZheSheLv_S = zheSheYiObj.GetComponent<ZheSheLv_S>();
                N = ObjZheSheLv_S.N;
                ZheSheLine(N, gameObject.transform.position);
            }
            else
            {
                // Any other collider just clips the first segment, which is this object.
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
            }
        }
        else
        {
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
        }

        if (JiGuangNumberEnd < JiGuangNumber)
        {
            JiGuangNumberEnd = JiGuangNumber;
        }

        if (FZXNumberEnd < FZXNumber)
        {
            FZXNumberEnd = FZXNumber;
        }

        // Destroys segments above the current count; ZheSheLine recreates them by name when
        // needed. Example: End 3 with JiGuangNumber 1 destroys slots 3 and 2.
        for (int index = JiGuangNumberEnd; index > JiGuangNumber; index--)
        {
            Destroy(JiGuangClone[index]);
        }

        // No face was passed this frame, so the reflected beam is destroyed.
        if (JiGuangNumber == 0)
        {
            Destroy(JiGuangClone[200]);
        }

        // With FZXBool set, only helper lines beyond the current hit count go. Otherwise all lines
        // from FZXNumberEnd down to 1 are destroyed. Index 0 is never touched.
        if (FZXBool)
        {
            for (int index = FZXNumberEnd; index > FZXNumber; index--)
            {
                Destroy(AngleLine_R[index]);
            }

            for (int index = FZXNumberEnd; index > FZXNumber; index--)
            {
                Destroy(AngleLine_F[index]);
            }

            for (int index = FZXNumberEnd; index > FZXNumber; index--)
            {
                Destroy(NormalLine[index]);
            }

            for (int index = FZXNumberEnd; index > FZXNumber; index--)
            {
                Destroy(R_Text[index]);
            }

            for (int index = FZXNumberEnd; index > FZXNumber; index--)
            {
                Destroy(F_Text[index]);
            }
        }
        else
        {
            for (int index = FZXNumberEnd; index > 0; index--)
            {
                Destroy(AngleLine_R[index]);
            }

            for (int index = FZXNumberEnd; index > 0; index--)
            {
                Destroy(AngleLine_F[index]);
            }

            for (int index = FZXNumberEnd; index > 0; index--)
            {
                Destroy(NormalLine[index]);
            }

            for (int index = FZXNumberEnd; index > 0; index--)
            {
                Destroy(R_Text[index]);
            }

            for (int index = FZXNumberEnd; index > 0; index--)
            {
                Destroy(F_Text[index]);
            }
        }
    }

    /// <summary>
    /// Fills AngleLineRenderer_R[FZXNumber] with 301 points of the quadratic Bezier through
    /// controlPoints_R, so that renderer needs at least LineSize + 1 positions. k stays 0, so the
    /// same three control points are always used.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Subline_R()
    {
        int j = 0;
        float t = 0;
        int k = 0;

        for (j = 0; j <= LineSize; j++)
        {
            // t runs from 0 to 1 in steps of 1/300.
            t = j / (float)LineSize;


            Vector3 Hangele = CalculateCubicBezierPoint(t, controlPoints_R[k], controlPoints_R[k + 1], controlPoints_R[k + 2]);

            AngleLineRenderer_R[FZXNumber].SetPosition(j, Hangele);
        }
    }
    /// <summary>
    /// Same as Subline_R, using controlPoints_F and AngleLineRenderer_F.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Subline_F()
    {
        int j = 0;
        float t = 0;
        int k = 0;

        for (j = 0; j <= LineSize; j++)
        {
            t = j / (float)LineSize;

            Vector3 Hangele = CalculateCubicBezierPoint(t, controlPoints_F[k], controlPoints_F[k + 1], controlPoints_F[k + 2]);

            AngleLineRenderer_F[FZXNumber].SetPosition(j, Hangele);

        }
    }

    /// <summary>
    /// Quadratic Bezier (1−t)²p0 + 2(1−t)t·p1 + t²p2: t = 0 gives p0, t = 1 gives p2, and t = 0.5
    /// gives 0.25p0 + 0.5p1 + 0.25p2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u = 1 - t;
        float tt = t * t;
        return u * u * p0 + 2 * u * t * p1 + tt * p2;

    }

    /// <summary>
    /// Toggles whether cleanup keeps helper lines up to the current count or removes all of them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FZXOFF_ON()
    {
        FZXBool = !FZXBool;
    }


    /// <summary>
    /// Destroys segments above Num and the helper lines, as in RayDetection's cleanup; with Num 0
    /// only slot 0, this object, remains. JiGuangNumberEnd is not raised here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CleanGuangXian(int Num)
    {
        if (FZXNumberEnd < Num)
        {
            FZXNumberEnd = Num;
        }

        for (int index = JiGuangNumberEnd; index > Num; index--)
        {

            Destroy(JiGuangClone[index]);

        }

        if (FZXBool)
        {
            for (int index = FZXNumberEnd; index > Num; index--)
            {
                Destroy(AngleLine_R[index]);
            }

            for (int index = FZXNumberEnd; index > Num; index--)
            {
                Destroy(AngleLine_F[index]);
            }

            for (int index = FZXNumberEnd; index > Num; index--)
            {
                Destroy(NormalLine[index]);
            }

            for (int index = FZXNumberEnd; index > Num; index--)
            {
                Destroy(R_Text[index]);
            }

            for (int index = FZXNumberEnd; index > Num; index--)
            {
                Destroy(F_Text[index]);
            }
        }
        else
        {
            for (int index = FZXNumberEnd; index > 0; index--)
            {
                Destroy(AngleLine_R[index]);
            }

            for (int index = FZXNumberEnd; index > 0; index--)
            {
                Destroy(AngleLine_F[index]);
            }

            for (int index = FZXNumberEnd; index > 0; index--)
            {
                Destroy(NormalLine[index]);
            }

            for (int index = FZXNumberEnd; index > 0; index--)
            {
                Destroy(R_Text[index]);
            }

            for (int index = FZXNumberEnd; index > 0; index--)
            {
                Destroy(F_Text[index]);
            }
        }

    }
    /// <summary>
    /// Recovers the index from the entry angles as sin(Angle_R) / sin(Angle_Z); for example, sin
    /// 30° / sin 19.47° = 1.5. Returns 0 when either angle is 0, as at normal incidence, where the
    /// ratio would be 0/0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public float ReturnZheSheLv()
    {
        if (Angle_R == 0 || Angle_Z == 0)
        {
            return 0f;
        }
        else
        {
            return (Mathf.Sin(Angle_R * Mathf.Deg2Rad) / Mathf.Sin(Angle_Z * Mathf.Deg2Rad));

        }
    }

    /// <summary>
    /// Maps the incidence angle at the exit face to an alpha from 0 to 255: twice the angle up to
    /// 30° (60 at 30°), then linear up to 255 at the critical angle asin(1/n). Example: n 1.5 gives
    /// a critical angle of 41.81°, and 35° gives 60 + 5 · 195 / 11.81 ≈ 142.6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public float ReturnColor_a(float angle,float n)
    {
        // Side effect: the first call after the emitter's y angle differs from the one recorded in
        // RayDetection runs step three and shows the data table, once, guarded by BuZhou3.
        if (Instance088.instance.phygao088.JiGuangBi.transform.localEulerAngles.y != Instance088.instance.Angle && !Instance088.instance.BuZhou3)
        {
            phy_gao_088.BuZhouSan();
            Instance088.instance._DataCtrl088.Table.SetActive(true);
            Instance088.instance.BuZhou3 = true;
        }


        if (angle <= 30)
        {
            return angle * 2;
        }
        else
        {
            float AngleZuiDa;
            AngleZuiDa = Mathf.Asin(1f / n) * Mathf.Rad2Deg;
            return (60 + (((angle - 30) * (195f / (AngleZuiDa - 30)))));
        }
    }
}
