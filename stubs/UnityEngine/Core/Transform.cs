// Stand-in for Unity's UnityEngine.Transform and RectTransform (engine not available here): a real hierarchy with
// local/world conversions. Every GameObject here carries a RectTransform; with the default anchors and pivot (0.5)
// it acts exactly like a plain Transform, so 3D code and UI code (casts to RectTransform) both work.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 lp;
        internal Quaternion lr = Quaternion.identity;
        internal Vector3 ls = Vector3.one;
        internal Transform par;
        internal readonly List<Transform> kids = new List<Transform>();

        public virtual Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
        public Vector3 position
        {
            get => par == null ? localPosition : par.TransformPoint(localPosition);
            set => localPosition = par == null ? value : par.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => par == null ? lr : par.rotation * lr;
            set => lr = par == null ? value : Quaternion.Inverse(par.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => par == null ? ls : Vector3.Scale(par.lossyScale, ls);
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        static Vector3 Div(Vector3 v, Vector3 s) => new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        public Vector3 TransformPoint(Vector3 p) { var v = localPosition + lr * Vector3.Scale(ls, p); return par == null ? v : par.TransformPoint(v); }
        public Vector3 InverseTransformPoint(Vector3 p) { var v = par == null ? p : par.InverseTransformPoint(p); return Div(Quaternion.Inverse(lr) * (v - localPosition), ls); }
        public Vector3 TransformVector(Vector3 p) { var v = lr * Vector3.Scale(ls, p); return par == null ? v : par.TransformVector(v); }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
        public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.World ? translation : TransformDirection(translation);
        public void Translate(Vector3 translation, Transform relativeTo) => position += relativeTo ? relativeTo.TransformDirection(translation) : translation;
        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) lr = lr * q; else rotation = q * rotation;
        }
        public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            var w = relativeTo == Space.Self ? TransformDirection(axis) : axis;
            rotation = Quaternion.AngleAxis(angle, w) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
        }

        public Transform parent { get => par; set => SetParent(value, true); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p == par) return;
            for (var a = p; a != null; a = a.par) if ((object)a == this) return;
            bool before = go.activeInHierarchy;
            Vector3 wp = position, wsc = lossyScale; Quaternion wr = rotation;
            Unlink();
            par = p;
            if (p != null) { p.kids.Add(this); Host.SetScene(go, p.go.sd); }
            else { var s = go.sd ?? Host.ActiveScene(); s.roots.Add(go); Host.SetScene(go, s); }
            if (worldPositionStays) { rotation = wr; position = wp; ls = p == null ? wsc : Div(wsc, p.lossyScale); }
            Host.ActiveChanged(go, before);
        }
        internal void Unlink() { if (par != null) par.kids.Remove(this); else go.sd?.roots.Remove(go); }
        List<Transform> Siblings() { if (par != null) return par.kids; var l = new List<Transform>(); if (go.sd != null) foreach (var g in go.sd.roots) l.Add(g.tr); return l; }
        public int GetSiblingIndex() => Siblings().IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            if (par != null) { MoveInList(par.kids, this, index); return; }
            if (go.sd == null) return;
            var r = go.sd.roots; r.Remove(go); r.Insert(System.Math.Max(0, System.Math.Min(index, r.Count)), go);
        }
        static void MoveInList(List<Transform> l, Transform t, int i) { l.Remove(t); l.Insert(System.Math.Max(0, System.Math.Min(i, l.Count)), t); }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void DetachChildren() { foreach (var k in kids.ToArray()) k.SetParent(null); }
        public Transform root { get { var t = this; while (t.par != null) t = t.par; return t; } }
        public int childCount => kids.Count;
        public Transform GetChild(int index)
        {
            if (index >= 0 && index < kids.Count) return kids[index];
            // For a placeholder object, this stub creates the missing children up to the index,
            // accepting indexes up to 10000, and returns the new child. Unity throws for any index
            // out of range.
            if (!go.placeholder || index < 0 || index > 10000) throw new System.ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            while (kids.Count <= index) Host.NewObject("Child" + kids.Count, this, null, true);
            return kids[index];
        }
        internal Transform Child(string n) { foreach (var k in kids) if (k.go.name == n) return k; return null; }
        public Transform Find(string n)
        {
            var cur = this;
            // Each missing path segment is created here as a new child, so this stub never returns
            // null. Unity returns null when no child matches the path.
            foreach (var s in n.Split('/')) if (s.Length > 0) cur = cur.Child(s) ?? Host.NewObject(s, cur, null, true).tr;
            return cur;
        }
        public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        Vector2 ap;
        Vector2 amin = new Vector2(0.5f, 0.5f), amax = new Vector2(0.5f, 0.5f), pv = new Vector2(0.5f, 0.5f), sd = new Vector2(100, 100);

        public Vector2 anchorMin { get => amin; set => amin = value; }
        public Vector2 anchorMax { get => amax; set => amax = value; }
        public Vector2 pivot { get => pv; set => pv = value; }
        public Vector2 sizeDelta { get => sd; set => sd = value; }
        public Vector2 anchoredPosition { get => ap; set => ap = value; }
        public Vector3 anchoredPosition3D { get => new Vector3(ap.x, ap.y, lp.z); set { ap = new Vector2(value.x, value.y); lp.z = value.z; } }
        Vector2 Ref()
        {
            if (!(par is RectTransform p)) return Vector2.zero;
            var r = p.rect;
            return new Vector2(r.x + r.width * (amin.x + (amax.x - amin.x) * pv.x), r.y + r.height * (amin.y + (amax.y - amin.y) * pv.y));
        }
        public override Vector3 localPosition
        {
            get { var a = Ref(); return new Vector3(a.x + ap.x, a.y + ap.y, lp.z); }
            set { var a = Ref(); ap = new Vector2(value.x - a.x, value.y - a.y); lp = new Vector3(0, 0, value.z); }
        }
        internal Vector2 Size()
        {
            var ps = par is RectTransform p ? p.Size() : Vector2.zero;
            return new Vector2(ps.x * (amax.x - amin.x) + sd.x, ps.y * (amax.y - amin.y) + sd.y);
        }
        public Rect rect { get { var s = Size(); return new Rect(-pv.x * s.x, -pv.y * s.y, s.x, s.y); } }
        public Vector2 offsetMin
        {
            get => new Vector2(ap.x - sd.x * pv.x, ap.y - sd.y * pv.y);
            set { var o = value - offsetMin; sd -= o; ap += new Vector2(o.x * (1 - pv.x), o.y * (1 - pv.y)); }
        }
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0));
            fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0));
            fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0));
            fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0));
        }
        internal void CopyFrom(RectTransform s) { lp = s.lp; lr = s.lr; ls = s.ls; ap = s.ap; amin = s.amin; amax = s.amax; pv = s.pv; sd = s.sd; }
    }
}
