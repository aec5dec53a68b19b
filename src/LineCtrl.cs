/*
 * Traces a beam from GuangXian's position and forward through repeated reflections off colliders
 * on the "Water" layer. Each bounce is shown as a scaled copy of the beam with an arrow child,
 * plus a small sphere at the hit point. JgbCtrl toggles the beam. Switching on resets the shared
 * trace state (vecA/vecB/indirection for the drawing trace, vecM/vecN/indirectionNew for the point
 * trace), spawns segments and spheres through isneedreflect and drawreflectline, and fills
 * hitpointlist through LineReflect and AddHitPoint. While isdakai is set, Update reruns the point
 * trace every frame and adds, destroys or moves pooled objects so their count follows
 * hitpointlist.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class LineCtrl : MonoBehaviour {

    /// <summary>
    /// Set in Awake to the instance that woke last; other code reaches the component through it.
    /// </summary>
    public static LineCtrl Instance;

    /// <summary>
    /// Parent transform for every spawned segment and sphere; Awake sets it to the JgbModel object.
    /// </summary>
    public Transform jgb;

    /// <summary>
    /// Source beam: its position and forward start every trace, and copies made with Instantiate
    /// become the bounce segments.
    /// </summary>
    public GameObject GuangXian;

    /// <summary>
    /// Template cloned for each hit sphere; Awake finds it by path.
    /// </summary>
    GameObject SpherePerfab;

    /// <summary>
    /// ray/hit serve the drawing trace, rayNew/hitNew the point trace, where rayNew ends as the ray
    /// leaving the last hit; ray2/hit2 clamp the last segment in Update.
    /// </summary>
    Ray ray;
    Ray rayNew;
    Ray ray2;
    RaycastHit hit;
    RaycastHit hitNew;
    RaycastHit hit2;

    /// <summary>
    /// True while the beam is shown; Update returns at once otherwise, and LineReflect counts into
    /// hitcountrecord only while it is false.
    /// </summary>
    public bool isdakai;

    float lineangle;

    /// <summary>
    /// Set to 0.1 in Start and used as the x and y scale of segments, while z carries each
    /// segment's length.
    /// </summary>
    float linescale;

    /// <summary>
    /// Entry i in linelist and in SpherePerfabList belong together; JgbCtrl destroys them pairwise
    /// by the same index.
    /// </summary>
    List<GameObject> linelist = new List<GameObject>();//分段线段对象池
    List<GameObject> SpherePerfabList = new List<GameObject>();//分段球体对象池

    int hitcountrecord;//记录当前帧(和上帧相比）碰撞点的个数

    // Upper bound on bounce points per trace, so a closed bounce path still ends.
    private const int MaxReflections = 100;
    /// <summary>
    /// Bounce points of the current trace in order; cleared before each retrace.
    /// </summary>
    List<Vector3> hitpointlist = new List<Vector3>();
    /// <summary>
    /// Vector3.zero in vecB or vecN marks that no hit is recorded yet, so the next cast starts from
    /// vecA or vecM instead.
    /// </summary>
    Vector3 vecA, vecB, vecM, vecN, indirection, indirectionNew;
    void Awake()
    {
        Instance = this;
        GuangXian = GameObject.Find("JgbModel").transform.Find("GuangXian").gameObject;

        SpherePerfab = GameObject.Find("TempRes/PerfabList/SpherePerfab");

        jgb = GameObject.Find("JgbModel").transform;

        // 3500 is past Unity's default transparent queue of 3000, so the beam material renders
        // after standard transparent objects.
        GuangXian.GetComponent<MeshRenderer>().material.renderQueue = 3500;
    }

    void Start()
    {
        // The beam starts off; JgbCtrl and JgbDaKai reset the trace vectors again before every
        // trace.
        isdakai = false;

        linescale = 0.1f;

        vecM = GuangXian.transform.position;


        indirection = GuangXian.transform.forward;
        indirectionNew = GuangXian.transform.forward;

        vecA = GuangXian.transform.position;
        vecN = Vector3.zero;
        vecB = Vector3.zero;
    }


    void Update()
    {
        if (!isdakai)
        {
            return;
        }
        // Retracing every frame lets the points follow any change in the source's or the mirrors'
        // transforms.
        JgbDaKai();

        // With no hit the main beam is drawn 20 units long; otherwise it ends at the first bounce
        // point.
        if (hitpointlist.Count == 0)
        {
            GuangXian.transform.localScale = new Vector3(linescale, linescale, 20);
        }
        else
        {
            GuangXian.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(GuangXian.transform.position, hitpointlist[0]));
        }

        // This frame's hit count is compared with last frame's hitcountrecord: an equal count only
        // moves objects, a larger one adds them, a smaller one destroys the extras.
        if (hitpointlist.Count == hitcountrecord)
        {
            for (int i = 0; i < hitcountrecord; i++)
            {
                linelist[i].transform.position = hitpointlist[i];
                // Each segment but the last spans from its hit to the next; the last looks along
                // rayNew, the ray leaving the final hit, at length 20, which the clamp at the end
                // of Update may shorten.
                if (i < hitcountrecord - 1)
                {
                    linelist[i].transform.forward = hitpointlist[i + 1] - hitpointlist[i];
                    linelist[i].transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[i + 1], hitpointlist[i]));
                }
                else
                {
                    linelist[i].transform.LookAt(rayNew.GetPoint(1));
                    linelist[i].transform.localScale = new Vector3(linescale, linescale, 20);
                }
            }
            for (int i = 0; i < hitpointlist.Count; i++)
            {
                SpherePerfabList[i].transform.position = hitpointlist[i];
            }
        }
        else if (hitcountrecord < hitpointlist.Count)
        {
            for (int x = 0; x < hitcountrecord - 1; x++)
            {
                linelist[x].transform.position = hitpointlist[x];
                linelist[x].transform.forward = hitpointlist[x + 1] - hitpointlist[x];
                linelist[x].transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[x + 1], hitpointlist[x]));
            }

            // Example: hitcountrecord 2 and 4 points makes i run 0 and 1 for indices 2 and 3;
            // index 2 is oriented from point 1 toward point 2 and scaled to their distance, and
            // index 3, the last, gets length 20.
            for (int i = 0; i < hitpointlist.Count - hitcountrecord; i++)
            {
                int index = hitcountrecord + i;
                GameObject line = Instantiate(GuangXian);
                line.transform.position = hitpointlist[index];
                if (i < hitpointlist.Count - hitcountrecord - 1)
                {
                    // With no earlier objects, index - 1 would be -1, so the first new segment
                    // uses points 0 and 1 instead.
                    if (hitcountrecord > 0)
                    {
                        line.transform.forward = hitpointlist[index] - hitpointlist[index - 1];
                        line.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[index], hitpointlist[index - 1]));
                    }
                    else
                    {
                        line.transform.forward = hitpointlist[1] - hitpointlist[0];
                        line.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[1], hitpointlist[0]));
                    }
                }
                else
                {
                    line.transform.forward = rayNew.GetPoint(1);
                    line.transform.localScale = new Vector3(linescale, linescale, 20);
                }
                line.transform.SetParent(jgb);
                linelist.Add(line);

                //箭头圆柱
                GameObject arrow = Instantiate(Resources.Load<GameObject>("prefab/GuangXian_arrow"));
                arrow.transform.SetParent(line.transform);
                arrow.transform.localScale = Vector3.one;
                arrow.transform.localPosition = Vector3.zero;

                //碰撞球
                GameObject objectSphere = Instantiate(SpherePerfab);
                //碰撞球最小scale
                objectSphere.transform.localScale = new Vector3(0.002f, 0.002f, 0.002f);
                objectSphere.transform.parent = jgb.transform;
                objectSphere.transform.position = vecB;
                SpherePerfabList.Add(objectSphere);
            }

            // New spheres were placed at vecB; the loop below moves every sphere onto its hit
            // point, and storing the count makes an unchanged next frame take the equal-count
            // branch.
            hitcountrecord = hitpointlist.Count;
            for (int i = 0; i < hitpointlist.Count; i++)
            {
                SpherePerfabList[i].transform.position = hitpointlist[i];
            }
        }
        else
        {
            // Example: 5 objects and 3 points give removecount 2, so indices 3 and 4 are destroyed
            // and RemoveRange(3, 2) drops them from both lists.
            int removecount = hitcountrecord - hitpointlist.Count;
            for (int i = 0; i < removecount; i++)
            {
                Destroy(linelist[hitpointlist.Count + i]);
                Destroy(SpherePerfabList[hitpointlist.Count + i]);
            }
            linelist.RemoveRange(hitpointlist.Count, removecount);
            SpherePerfabList.RemoveRange(hitpointlist.Count, removecount);

            for (int y = 0; y < hitpointlist.Count; y++)
            {
                linelist[y].transform.position = hitpointlist[y];
                if (y < hitpointlist.Count - 1)
                {
                    linelist[y].transform.forward = hitpointlist[y + 1] - hitpointlist[y];
                    linelist[y].transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(hitpointlist[y + 1], hitpointlist[y]));
                }
                else
                {
                    linelist[y].transform.forward = rayNew.GetPoint(0);
                    linelist[y].transform.localScale = new Vector3(linescale, linescale, 20);
                }
            }

            hitcountrecord = hitpointlist.Count;
            for (int i = 0; i < hitpointlist.Count; i++)
            {
                SpherePerfabList[i].transform.position = hitpointlist[i];
            }
        }

        // Final clamp: cast from the last segment along its forward for up to 1000 units on the
        // Water layer and cut its length at the hit; with no segments the main beam is clamped
        // instead.
        if (linelist.Count != 0)
        {
            ray2 = new Ray(linelist[linelist.Count - 1].transform.position, linelist[linelist.Count - 1].transform.forward);

            if (Physics.Raycast(ray2, out hit2, 1000, 1 << LayerMask.NameToLayer("Water")))
            {
                if (hit2.collider != null)
                {
                    linelist[linelist.Count - 1].transform.localScale = new Vector3(0.1f, 0.1f, Vector3.Distance(linelist[linelist.Count - 1].transform.position, hit2.point));

                }
            }
        }
        else
        {
            ray2 = new Ray(GuangXian.transform.position, GuangXian.transform.forward);

            if (Physics.Raycast(ray2, out hit2, 1000, 1 << LayerMask.NameToLayer("Water")))
            {
                if (hit2.collider != null)
                {
                    GuangXian.transform.localScale = new Vector3(0.1f, 0.1f, Vector3.Distance(GuangXian.transform.position, hit2.point));
                }
            }
        }
    }

    #region JgbCtrl
    public void JgbCtrl()
    {
        if (isdakai)
        {
            isdakai = false;

            for (int i = 0; i < linelist.Count; i++)
            {
                Destroy(linelist[i]);
                Destroy(SpherePerfabList[i]);
            }

            linelist.Clear();
            SpherePerfabList.Clear();

            hitcountrecord = 0;
            GuangXian.SetActive(false);

            // These objects of other components are hidden only when GuangLan's z position equals
            // 0.003 exactly.
            if (Instance089.instance._CPCtrl.GuangLan.transform.position.z == 0.003f)
            {
                Instance089.instance._CPCtrl.Cone.SetActive(false);
                Instance089.instance._CPCtrl.Cylinder.SetActive(false);
            }
            Instance089.instance._phy_gao_089.Sphere.SetActive(false);
            return;
        }

        // Both traces restart from the beam's current position and forward.
        hitpointlist.Clear();

        vecA = GuangXian.transform.position;
        vecB = Vector3.zero;

        indirection = GuangXian.transform.forward;

        vecM = GuangXian.transform.position;
        vecN = Vector3.zero;
        indirectionNew = GuangXian.transform.forward;

        // isneedreflect casts the first ray; on a hit vecB is the first mirror point, so the main
        // beam is cut there before drawreflectline spawns the bounce segments.
        if (isneedreflect())
        {
            GuangXian.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(vecA, vecB));
            drawreflectline();
        }
        else
        {
            GuangXian.transform.localScale = new Vector3(linescale, linescale, 20);
        }

        GuangXian.SetActive(true);

        // Runs while isdakai is still false, so each point LineReflect adds also raises
        // hitcountrecord, giving Update's first frame a count that matches the spawned objects;
        // isdakai is set only afterwards.
        if (LineReflect())
        {
            AddHitPoint();
        }

        isdakai = true;
        Instance089.instance._phy_gao_089.Sphere.SetActive(true);
    }

    /// <summary>
    /// Point trace for each frame: the same reset as JgbCtrl, but it only fills hitpointlist and
    /// spawns nothing, and with isdakai true it leaves hitcountrecord for Update.
    /// </summary>
    public void JgbDaKai()
    {
        hitpointlist.Clear();

        vecA = GuangXian.transform.position;
        vecB = Vector3.zero;
        indirection = GuangXian.transform.forward;

        vecM = GuangXian.transform.position;
        vecN = Vector3.zero;
        indirectionNew = GuangXian.transform.forward;

        if (LineReflect())
        {
            AddHitPoint();
        }
    }
    #endregion



    //带有碰撞检测判断的绘制反射线段
    public void drawreflectline()
    {
        // Recursive trace: each call places one segment at the latest hit and recurses while the
        // reflected ray still hits a mirror, up to MaxReflections segments.
        Vector3 indir = vecB - vecA;
        // With θ the angle between the incoming direction and the normal, rotating by 2(θ − 90)°
        // toward the normal leaves 180 − θ, the mirrored direction; e.g. θ 135 gives angle 45 and
        // a 90° turn, ending 45° from the normal, and a head-on θ 180 turns 180° and reverses.
        float angle = Vector3.Angle(indir, hit.normal) - 90;

        GameObject object2cam = Instantiate(GuangXian);
        object2cam.transform.SetParent(jgb);
        object2cam.transform.position = vecB;
        object2cam.SetActive(true);

        indirection = Vector3.RotateTowards(indir, hit.normal, angle * 2.0f * Mathf.Deg2Rad, 0.0f);

        ray = new Ray(hit.point, indirection);
        object2cam.transform.LookAt(ray.GetPoint(1));

        //碰撞球
        GameObject objectSphere = Instantiate(SpherePerfab);
        //碰撞球最小scale
        objectSphere.transform.localScale = new Vector3(0.002f, 0.002f, 0.002f);
        objectSphere.transform.parent = jgb.transform;
        objectSphere.transform.position = vecB;
        SpherePerfabList.Add(objectSphere);

        if (SpherePerfabList.Count < MaxReflections && isneedreflect())
        {
            // isneedreflect has just moved vecA to this segment's start and vecB to the next hit,
            // so this distance is the segment's length.
            float distance = Vector3.Distance(vecA, vecB);
            object2cam.transform.localScale = new Vector3(linescale, linescale, distance);
            object2cam.transform.LookAt(ray.GetPoint(1));

            drawreflectline();
        }
        else
        {
            // Last segment: cut at a Water hit within 100 units, else drawn 20 long.
            RaycastHit hitend;
            if (Physics.Raycast(new Ray(object2cam.transform.position, object2cam.transform.forward), out hitend, 100, 1 << LayerMask.NameToLayer("Water")))
            {
                object2cam.transform.localScale = new Vector3(linescale, linescale, Vector3.Distance(object2cam.transform.position, hitend.point));
            }
            else
            {
                object2cam.transform.localScale = new Vector3(linescale, linescale, 20);
            }
        }

        // The sphere was added before the recursive call and the segment after it, so spheres are
        // stored in bounce order while linelist receives the deepest segment first; Update later
        // repositions segments by index.
        linelist.Add(object2cam);

        //箭头圆柱
        GameObject arrow = Instantiate(Resources.Load<GameObject>("prefab/GuangXian_arrow"));
        // The arrow is parented with local scale one, so it takes on the segment's scale.
        arrow.transform.SetParent(object2cam.transform);
        arrow.transform.localScale = Vector3.one;
        arrow.transform.localPosition = Vector3.zero;
    }

    public bool isneedreflect()
    {
        if (vecB != Vector3.zero)
        {
            vecA = vecB;
        }
        ray = new Ray(vecA, indirection);
        // Casts up to 100 units on the Water layer only; a hit stores both vecB and hit, which
        // drawreflectline reads next.
        if (Physics.Raycast(ray, out hit, 100, 1 << LayerMask.NameToLayer("Water")))
        {
            vecB = hit.point;
            return true;
        }
        else
        {
            return false;
        }
    }


    public bool LineReflect()
    {
        if (vecN != Vector3.zero)
        {
            vecM = vecN;
        }
        rayNew = new Ray(vecM, indirectionNew);
        // Only colliders on the "Water" layer act as mirrors; each hit appends one point, so
        // hitpointlist grows in bounce order and AddHitPoint recurses until a ray escapes or
        // MaxReflections points are collected.
        if (Physics.Raycast(rayNew.origin, rayNew.direction, out hitNew, 100, 1 << LayerMask.NameToLayer("Water")))
        {
            // Counting happens only in the trace run by JgbCtrl; during Update the frame code sets
            // hitcountrecord from the list count.
            if (!isdakai)
            {
                hitcountrecord++;
            }
            hitpointlist.Add(hitNew.point);
            vecN = hitNew.point;
            return true;
        }

        else
        {
            return false;
        }
    }

    /// <summary>
    /// Reflects the incoming direction vecM→vecN off hitNew.normal with the same rule as
    /// drawreflectline and stores the outgoing ray in rayNew, which Update reads to aim the last
    /// segment.
    /// </summary>
    public void AddHitPoint()
    {
        Vector3 indir = vecN - vecM;
        float angle = Vector3.Angle(indir, hitNew.normal) - 90;

        indirectionNew = Vector3.RotateTowards(indir, hitNew.normal, angle * 2.0f * Mathf.Deg2Rad, 0.0f);

        rayNew = new Ray(hitNew.point, indirectionNew);

        // The count check runs first, so at MaxReflections points no further cast is made and
        // rayNew stays the ray leaving the final point.
        if (hitpointlist.Count < MaxReflections && LineReflect())
        {
            AddHitPoint();
        }
    }
}
