// Stand-in for Unity's UnityEngine.GameObject (engine not available here): name, tag, layer, active state with
// OnEnable/OnDisable, components, Find/FindWithTag (placeholders for scene content no scene file holds), SendMessage.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Holds a GameObject's components, its RectTransform and its scene. Changes to active state go
    /// through Host.ActiveChanged, which sends OnEnable and OnDisable down the hierarchy. Unlike
    /// Unity, which returns null, a lookup on a placeholder object adds the missing concrete
    /// component. FindWithTag with no active match creates a new object carrying that tag instead
    /// of returning null. SendMessage reaches each MonoBehaviour through Host.CallMsg, which tries
    /// both the one-argument and the no-argument form.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal RectTransform tr;
        internal SceneData sd;
        internal bool placeholder, active = true;
        string tg = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true) { foreach (var t in components) AddComponent(t); }
        internal GameObject(string name, bool register)
        {
            nm = name; tr = new RectTransform(); tr.go = this; comps.Add(tr);
            if (register) { sd = Host.ActiveScene(); sd.roots.Add(this); }
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public int layer { get; set; }
        public string tag { get => tg; set => tg = value ?? "Untagged"; }
        public bool activeSelf => active;
        public bool activeInHierarchy => sd != null && active && (tr.par == null || tr.par.go.activeInHierarchy);
        public Scene scene => new Scene(sd);
        public bool CompareTag(string tag) => tg == tag;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy; active = value; Host.ActiveChanged(this, before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Host.AddInternal(this, componentType);

        internal Component Get(Type t, bool add)
        {
            foreach (var c in comps) if (t.IsInstanceOfType(c)) return c;
            return add ? AutoAdd(t) : null;
        }
        internal Component AutoAdd(Type t) => placeholder && t != null && !t.IsAbstract && !t.IsInterface && typeof(Component).IsAssignableFrom(t) ? Host.AddInternal(this, t) : null;
        public T GetComponent<T>() => (T)(object)Get(typeof(T), true);
        public Component GetComponent(Type type) => Get(type, true);
        public Component GetComponent(string type)
        {
            foreach (var c in comps) if (c.GetType().Name == type) return c;
            return AutoAdd(Host.FindType(type));
        }
        public T[] GetComponents<T>() { var l = new List<T>(); foreach (var c in comps) if (c is T t) l.Add(t); return l.ToArray(); }
        public T GetComponentInChildren<T>()
        {
            var a = InChildren<T>(false, true);
            return a.Count > 0 ? a[0] : (T)(object)AutoAdd(typeof(T));
        }
        public T[] GetComponentsInChildren<T>() => InChildren<T>(false, false).ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => InChildren<T>(includeInactive, false).ToArray();
        internal List<T> InChildren<T>(bool includeInactive, bool first)
        {
            var l = new List<T>();
            void Walk(GameObject g)
            {
                if (!includeInactive && !g.activeInHierarchy) return;
                foreach (var c in g.comps) if (c is T t) { l.Add(t); if (first) return; }
                foreach (var k in g.tr.kids) { if (first && l.Count > 0) return; Walk(k.go); }
            }
            Walk(this);
            return l;
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = tr; t != null; t = t.par) if (t.go.activeInHierarchy) foreach (var c in t.go.comps) if (c is T r) return r;
            return (T)(object)AutoAdd(typeof(T));
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeInHierarchy) return;
            bool any = false;
            foreach (var c in comps.ToArray()) if (c is MonoBehaviour mb && mb) any |= Host.CallMsg(mb, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Host.FindActive(name, true);
        public static GameObject FindWithTag(string tag)
        {
            foreach (var g in Host.All()) if (g.tg == tag && g.activeInHierarchy) return g;
            var p = Host.NewObject(tag, null, Host.ActiveScene(), true); p.tg = tag; return p;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            foreach (var g in Host.All()) if (g.tg == tag && g.activeInHierarchy) l.Add(g);
            return l.ToArray();
        }
    }
}
