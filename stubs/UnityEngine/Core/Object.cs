// Stand-in for Unity's UnityEngine.Object (engine not available here): Unity null semantics (a destroyed
// object == null and is false), Instantiate (hierarchy copy), Destroy at end of frame, DontDestroyOnLoad,
// FindObjectOfType; plus the engine attributes and small enums the code names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal string nm;
        public virtual string name { get => nm; set => nm = value; }

        static bool Dead(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) { bool x = Dead(a), y = Dead(b); return x || y ? x && y : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override string ToString() => name + " (" + GetType().FullName + ")";
        internal Object Copy() { var o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

        public static Object Instantiate(Object original) => Host.Clone(original, null, false, false, default, default);
        public static Object Instantiate(Object original, Transform parent) => Host.Clone(original, parent, false, false, default, default);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Host.Clone(original, parent, instantiateInWorldSpace, false, default, default);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, null, false, true, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Host.Clone(original, parent, false, true, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
        public static T Instantiate<T>(T original, Transform parent, bool worldSpace) where T : Object => (T)Instantiate((Object)original, parent, worldSpace);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);

        public static void Destroy(Object obj) { if (obj) Host.destroyQ.Add(obj); }
        public static void DestroyImmediate(Object obj) => Host.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target) => Host.KeepOnLoad(target);

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var g in Host.All()) if (g.activeInHierarchy) { if (g is T t) return t; foreach (var c in g.comps) if (c is T tc) return tc; }
            if (!typeof(Component).IsAssignableFrom(typeof(T))) return null;
            // When no active match exists, this stub creates a new object that carries a T
            // component and returns it. Unity returns null.
            var p = Host.NewObject(typeof(T).Name, null, Host.ActiveScene(), true);
            return (T)(Object)p.GetComponent(typeof(T));
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var l = new List<T>();
            // Only components are collected here, so asking for GameObject gives an empty array.
            // Unity returns the active GameObjects.
            foreach (var g in Host.All()) if (g.activeInHierarchy) foreach (var c in g.comps) if (c is T tc) l.Add(tc);
            return l.ToArray();
        }
    }

    public enum Space { World, Self }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public readonly float height; public SpaceAttribute() { height = 8; } public SpaceAttribute(float height) { this.height = height; } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public class ContextMenu : Attribute { public readonly string menuItem; public ContextMenu(string itemName) { menuItem = itemName; } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}
