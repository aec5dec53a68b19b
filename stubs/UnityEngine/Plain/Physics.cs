// Stand-in for Unity's physics (UnityEngine.Rigidbody, Collider and subclasses, joints, Physics, RaycastHit,
// Collision) — engine not available here. Plain data: bodies never move by themselves; ray and overlap
// queries hit the object the scripted mouse is on (Input.ScriptedHit); a ray given a layer mask hits that object
// only on a masked layer, and also meets the box colliders and plane meshes (MeshCollider: a plane of 10 × 10 at
// local y 0) on the masked layers where it crosses them, the nearest first.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionZ = 8, FreezeRotation = 112, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        internal Vector3 force, torque;
        internal bool sleeping;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1;
        public float drag { get; set; }
        public float maxAngularVelocity { get; set; } = 7;
        public RigidbodyConstraints constraints { get; set; }
        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
            set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
        }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        /// <summary>
        /// The mode is ignored and force only accumulates, since nothing applies it; Unity scales
        /// it by the mode and integrates it at the next physics step.
        /// </summary>
        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) => force += f;
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddTorque(Vector3 t) => torque += t;
        public void Sleep() => sleeping = true;
        public void WakeUp() => sleeping = false;
    }

    public class PhysicMaterial : Object
    {
        public float bounciness { get; set; }
        public float dynamicFriction { get; set; } = 0.6f;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>
        /// Built from the transform alone, ignoring a BoxCollider's size and center or a sphere's
        /// radius; Unity's bounds follow the collider's own shape.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);
        public Vector3 center { get; set; }
    }
    public class SphereCollider : Collider { public float radius { get; set; } = 0.5f; }
    public class CapsuleCollider : Collider { }
    public class MeshCollider : Collider { public Mesh sharedMesh { get; set; } }

    public struct JointMotor { public float targetVelocity { get; set; } }
    public class Joint : Component
    {
        public Rigidbody connectedBody { get; set; }
        public Vector3 connectedAnchor { get; set; }
        public Vector3 axis { get; set; } = new Vector3(1, 0, 0);
    }
    public class HingeJoint : Joint
    {
        public bool useMotor { get; set; }
        public JointMotor motor { get; set; }
    }
    public class SpringJoint : Joint { public float spring { get; set; } = 10; }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public class Collision
    {
        GameObject go; Transform t; Collider c;
        internal Collision() { }
        public GameObject gameObject { get => go != null ? go : c != null ? c.gameObject : null; internal set => go = value; }
        public Transform transform { get => t != null ? t : gameObject != null ? gameObject.transform : null; internal set => t = value; }
        public Collider collider { get => c != null ? c : gameObject != null ? gameObject.GetComponent<Collider>() : null; internal set => c = value; }
        public Rigidbody rigidbody { get; internal set; }
        public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
    }

    public struct RaycastHit
    {
        internal Collider c;
        public Collider collider => c;
        public Transform transform => c != null ? c.transform : null;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; }
        public static float sleepThreshold { get; set; }
        public static float defaultContactOffset { get; set; }
        public static float bounceThreshold { get; set; }
        public static int defaultSolverIterations { get; set; }
        public static bool queriesHitTriggers { get; set; }
        static Physics() => Reset();
        internal static void Reset()
        {
            gravity = new Vector3(0, -9.81f, 0); sleepThreshold = 0.005f; defaultContactOffset = 0.01f;
            bounceThreshold = 2; defaultSolverIterations = 6; queriesHitTriggers = true; hitFrame = -1;
        }

        static Collider Target()
        {
            var go = Input.ScriptedHit;
            if (go == null || !go.activeInHierarchy) return null;
            var c = go.GetComponent<Collider>();
            // An object with no collider gets a BoxCollider added so the query still hits it;
            // Unity's queries never add components and skip objects without colliders.
            return c != null ? c : go.AddComponent<BoxCollider>();
        }
        static int hitFrame = -1, hits;
        static bool Hit(Vector3 origin, Vector3 dir, out RaycastHit hit, float max = float.PositiveInfinity, int mask = -5)
        {
            hit = default;
            var c = Target();
            if (c != null && mask != -5 && (mask & 1 << c.gameObject.layer) == 0) c = null;   // the object under the mouse is on an unmasked layer
            if (c == null && (mask == -5 || !Crossed(origin, dir.normalized, max, mask, out hit))) return false;
            if (hitFrame != Time.frameCount) { hitFrame = Time.frameCount; hits = 0; }
            if (++hits > 32) return false;   // a ray cast again from each hit (a reflected beam) ends, as it would leave the object
            if (c == null) return true;
            var p = c.transform.position;
            // The point is the object's pivot and the normal faces back along the ray, not the
            // surface point and normal Unity returns.
            hit = new RaycastHit { c = c, point = p, normal = -dir.normalized, distance = Vector3.Distance(origin, p) };
            return true;
        }
        // The nearest masked box or plane the ray crosses, worked in each collider's own space (a ray starting inside a box misses it).
        static bool Crossed(Vector3 o, Vector3 d, float max, int mask, out RaycastHit hit)
        {
            hit = default;
            foreach (var g in Host.All())
                foreach (var c in g.GetComponents<Collider>())
                {
                    if (!c.enabled || !g.activeInHierarchy || (mask & 1 << g.layer) == 0 || !(c is BoxCollider || c is MeshCollider)) continue;
                    var t = c.transform; Vector3 lo = t.InverseTransformPoint(o), ld = t.InverseTransformPoint(o + d) - lo;
                    var b = c as BoxCollider;
                    Vector3 mn = b != null ? b.center - b.size / 2 : new Vector3(-5, 0, -5), mx = b != null ? b.center + b.size / 2 : new Vector3(5, 0, 5);
                    float t0 = 0, t1 = float.PositiveInfinity; int ax = -1;
                    for (int i = 0; i < 3 && t0 <= t1; i++)
                    {
                        if (Mathf.Abs(ld[i]) < 1e-9f) { if (lo[i] < mn[i] || lo[i] > mx[i]) t1 = -1; continue; }   // parallel: inside the slab or never
                        float a = (mn[i] - lo[i]) / ld[i], e = (mx[i] - lo[i]) / ld[i];
                        if (a > e) { var s = a; a = e; e = s; }
                        if (a > t0) { t0 = a; ax = i; }
                        t1 = Mathf.Min(t1, e);
                    }
                    if (t0 > t1 || ax < 0) continue;
                    var p = t.TransformPoint(lo + ld * t0); float dist = Vector3.Distance(o, p);
                    if (dist > max || hit.collider != null && dist >= hit.distance) continue;
                    var n = Vector3.zero; n[ax] = -Mathf.Sign(ld[ax]);
                    hit = new RaycastHit { c = c, point = p, normal = t.TransformDirection(n).normalized, distance = dist };
                }
            return hit.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -5) => Hit(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -5) => Hit(origin, direction, out hitInfo, maxDistance, layerMask);
        /// <summary>
        /// At most one hit, unlike Unity's every collider along the ray.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) => Hit(ray.origin, ray.direction, out var h, maxDistance, layerMask) ? new[] { h } : new RaycastHit[0];
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) => Hit(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
        /// <summary>
        /// Position and radius are ignored, and the result is only the scripted-mouse object's
        /// collider, where Unity returns every collider touching the sphere.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) { var c = Target(); return c != null ? new[] { c } : new Collider[0]; }
    }
}
