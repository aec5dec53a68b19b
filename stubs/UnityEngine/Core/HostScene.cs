// The host side of the Unity stand-in (engine not available here): the scene list (scenes.txt), placeholders for
// scene content no scene file holds, inspector-field filling, Instantiate's hierarchy copy, Resources, Find and Dump.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Host
    {
        sealed class Item { internal string path, macro; internal string[] types; }
        static readonly List<(string name, List<Item> items)> sceneDefs = new List<(string, List<Item>)>();
        internal static readonly Dictionary<string, int> order = new Dictionary<string, int>();   // Unity's script execution order (a project setting)
        static readonly Dictionary<string, List<Item>> macros = new Dictionary<string, List<Item>>(), prefabDefs = new Dictionary<string, List<Item>>();
        static readonly Dictionary<string, Object> res = new Dictionary<string, Object>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly HashSet<string> warned = new HashSet<string>();
        static Dictionary<string, Type> types;
        static int fillDepth;
        internal static readonly Assembly EngineAsm = typeof(Object).Assembly;
        const BindingFlags DI = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void Warn(string m) { if (warned.Add(m)) Debug.LogError(m); }

        // ---- scenes.txt ----
        static void ReadScenes(string file)
        {
            sceneDefs.Clear(); macros.Clear(); prefabDefs.Clear(); order.Clear();
            if (!File.Exists(file)) return;
            foreach (var raw in File.ReadAllLines(file))
            {
                var line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.Length == 0 || line.StartsWith("//") || eq < 0) continue;
                var name = line.Substring(0, eq).Trim();
                if (name.StartsWith("order:")) { order[name.Substring(6).Trim()] = int.Parse(line.Substring(eq + 1)); continue; }
                var items = new List<Item>();
                foreach (var part0 in line.Substring(eq + 1).Split('|'))
                {
                    var part = part0.Trim();
                    if (part.Length == 0) continue;
                    if (part[0] == '@') { items.Add(new Item { macro = part.Substring(1).Trim() }); continue; }
                    int c = part.IndexOf(':');
                    items.Add(new Item
                    {
                        path = (c < 0 ? part : part.Substring(0, c)).Trim(),
                        types = c < 0 ? new string[0] : part.Substring(c + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                    });
                }
                if (name.StartsWith("@")) macros[name.Substring(1).Trim()] = items;
                else if (name.StartsWith("prefab:")) prefabDefs[name.Substring(7).Trim()] = items;
                else if (sceneDefs.FindIndex(x => x.name == name) is int si && si >= 0) sceneDefs[si].items.AddRange(items);
                else sceneDefs.Add((name, items));
            }
        }
        static void Expand(List<Item> items, List<Item> into, HashSet<string> seen)
        {
            foreach (var it in items)
                if (it.macro == null) into.Add(it);
                else if (macros.TryGetValue(it.macro, out var m) && seen.Add(it.macro)) { Expand(m, into, seen); seen.Remove(it.macro); }
                else if (m == null) Warn("scenes.txt: no macro @" + it.macro);
        }

        static void LoadNow(string name, int index, LoadSceneMode mode)
        {
            List<Item> items;
            if (name == null)
            {
                if (index < 0 || index >= sceneDefs.Count) { Debug.LogError("Scene with build index " + index + " couldn't be loaded"); return; }
                name = sceneDefs[index].name; items = sceneDefs[index].items;
            }
            else
            {
                index = sceneDefs.FindIndex(s => s.name == name);
                // A name with no entry in scenes.txt still loads here, as an empty scene with
                // build index -1, or as one holding a single object with the component type of
                // that name, unlike Unity, which logs an error that the scene is not in the build
                // settings and loads nothing.
                items = index >= 0 ? sceneDefs[index].items : new List<Item>();
                var t = index < 0 ? FindType(name) : null;
                if (t != null && typeof(MonoBehaviour).IsAssignableFrom(t)) items.Add(new Item { path = name, types = new[] { name } });
            }
            var sd = new SceneData { name = name, index = index };
            if (mode == LoadSceneMode.Single)
            {
                var old = scenes.ToArray(); scenes.Clear(); scenes.Add(sd); active = sd;
                foreach (var s in old) foreach (var r in s.roots.ToArray()) DestroyNow(r);
            }
            else scenes.Add(sd);
            Build(sd, null, items);
            try { SceneManager.Loaded(sd, mode); } catch (Exception e) { ReportException(e); }
        }

        static void Build(SceneData sd, GameObject prefabRoot, List<Item> items)
        {
            var outer = deferAwake; deferAwake = new List<MonoBehaviour>();
            var placed = new List<MonoBehaviour>();
            var all = new List<Item>(); Expand(items, all, new HashSet<string>());
            var later = new List<(GameObject g, string tok)>();
            foreach (var it in all)
            {
                var g = PathAt(sd, prefabRoot, it.path);
                foreach (var tok in it.types)
                {
                    if (tok.StartsWith("on:") || tok.Contains('(')) later.Add((g, tok));
                    var tn = tok.StartsWith("on:") ? null : tok.Split('(')[0];
                    if (tn == null || tn == "GameObject") continue;
                    var t = FindType(tn);
                    if (t == null) { Warn("scenes.txt: no component type " + tn); continue; }
                    if (g.comps.Any(c => c.GetType() == t)) continue;
                    if (AddInternal(g, t, false) is MonoBehaviour mb) placed.Add(mb);
                }
            }
            foreach (var (g, tok) in later)
                try { if (tok.StartsWith("on:")) Wire(sd, prefabRoot, g, tok.Substring(3)); else Settings(g, tok); }
                catch (Exception e) { Warn("scenes.txt: " + tok + ": " + e.Message); }
            foreach (var mb in placed) Fill(mb);
            var list = deferAwake; deferAwake = outer;
            if (outer != null) outer.AddRange(list); else foreach (var mb in list) Activate(mb);
        }
        // `Type(member=value;member=a,b)`: inspector values a scene file holds (objects by name, lists, numbers, enums)
        static void Settings(GameObject g, string tok)
        {
            var ct = FindType(tok.Split('(')[0]);
            object c = tok.StartsWith("GameObject(") ? g : ct == typeof(Transform) || ct == typeof(RectTransform) ? g.tr : g.comps.First(x => ct.IsInstanceOfType(x));   // GameObject(layer=NAME)
            foreach (var kv in tok.Substring(tok.IndexOf('(') + 1).TrimEnd(')').Split(';'))
            {
                var k = kv.Split('=')[0]; var vals = kv.Substring(k.Length + 1).Split(',').Select(Uri.UnescapeDataString).ToArray();  // %20 = space
                SetPath(g, c, k.Split('.'), 0, vals);
            }
        }
        static void SetPath(GameObject g, object o, string[] keys, int i, string[] vals)
        {
            var (mt, get, set) = Member(o.GetType(), keys[i]);
            if (i == keys.Length - 1) { set(o, Value(g, mt, vals, keys[i])); return; }
            var v = get(o);   // `list.member=...`: into each element
            if (v is IList l) foreach (var e in l) SetPath(g, e, keys, i + 1, vals); else SetPath(g, v, keys, i + 1, vals);
        }
        static (Type, Func<object, object>, Action<object, object>) Member(Type t, string k)
        {
            for (var b = t; b != null; b = b.BaseType)
            {
                if (b.GetField(k, DI) is FieldInfo f) return (f.FieldType, f.GetValue, f.SetValue);
                if (b.GetProperty(k, DI) is PropertyInfo p && p.CanWrite) return (p.PropertyType, p.GetValue, p.SetValue);
            }
            throw new MissingMemberException(t.Name, k);
        }
        static object Value(GameObject g, Type t, string[] vals, string field = null)
        {
            bool many = t.IsArray || IsList(t);
            var et = t.IsArray ? t.GetElementType() : IsList(t) ? t.GetGenericArguments()[0] : t;
            if (t == typeof(Vector3) || t == typeof(Vector2))
            {
                var n = vals.Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                return t == typeof(Vector3) ? new Vector3(n[0], n[1], n[2]) : (object)new Vector2(n[0], n[1]);
            }
            List<object> items;
            if (field == "layer" && t == typeof(int)) return LayerMask.NameToLayer(vals[0]);   // a layer by its name
            if (many && vals.Length == 1 && !et.IsPrimitive && et != typeof(string) && int.TryParse(vals[0], out int count))
                items = Enumerable.Range(0, count).Select(i => New(g, et, field + i)).ToList();   // `field=N`: N elements
            else items = vals.Select(v => One(g, et, v.Trim())).ToList();
            if (!many) return items[0];
            var arr = Array.CreateInstance(et, items.Count);
            for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
            if (t.IsArray) return arr;
            var l = (IList)Create(t); foreach (var x in arr) l.Add(x); return l;
        }
        static object One(GameObject g, Type et, string v)
        {
            if (typeof(Object).IsAssignableFrom(et)) return Pick(Named(g, v) ?? throw new ArgumentException("no object " + v), et);
            if (et.IsEnum) return Enum.Parse(et, v);
            if (et.IsPrimitive || et == typeof(string)) return Convert.ChangeType(v, et, System.Globalization.CultureInfo.InvariantCulture);
            if (!Fields(et, false).Any(x => typeof(Object).IsAssignableFrom(x.FieldType))) return Activator.CreateInstance(et, v);  // e.g. OptionData(text)
            var e = New(g, et, v);   // a [Serializable] element: its first object field is the named object
            var f = Fields(et, false).First(x => typeof(Object).IsAssignableFrom(x.FieldType));
            f.SetValue(e, One(g, f.FieldType, v));
            return e;
        }
        // a new element: an object (placeholder child NAME) or a [Serializable] value with its object fields filled as placeholders
        static object New(GameObject g, Type et, string name)
        {
            if (et == typeof(GameObject) || typeof(Component).IsAssignableFrom(et)) return Pick(NewObject(name, g.tr, null, true), et);
            if (typeof(Object).IsAssignableFrom(et)) { var o = (Object)Create(et); o.name = name; return o; }
            var e = Create(et);
            foreach (var f in Fields(et, false))
                if (typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(e, Pick(NewObject(name + "." + f.Name, g.tr, null, true), f.FieldType));
                else if (f.FieldType.IsArray && f.GetValue(e) == null) f.SetValue(e, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            return e;
        }
        static GameObject Named(GameObject owner, string name)
        {
            var scope = owner.sd == null ? Sub(owner.tr.root.go) : All();
            if (name.Contains('/')) return scope.FirstOrDefault(x => ("/" + PathOf(x)).EndsWith("/" + name));
            return Sub(owner).Skip(1).FirstOrDefault(x => x.name == name) ?? scope.FirstOrDefault(x => x.name == name);
        }
        // `on:EVENT=SCRIPT.METHOD[(ARG)][@PATH]`: a listener set in the inspector (Button, Toggle, Slider, InputField, EventTrigger)
        static void Wire(SceneData sd, GameObject root, GameObject g, string spec)
        {
            var ev = spec.Split('=')[0]; var rest = spec.Substring(ev.Length + 1);
            int at = rest.IndexOf('@');
            var target = at < 0 ? null : PathAt(sd, root, rest.Substring(at + 1)); if (at >= 0) rest = rest.Substring(0, at);
            string arg = null; int pa = rest.IndexOf('(');
            if (pa >= 0) { arg = rest.Substring(pa + 1).TrimEnd(')'); rest = rest.Substring(0, pa); }
            var sn = rest.Substring(0, rest.LastIndexOf('.')); var mn = rest.Substring(sn.Length + 1);
            Component script = null;
            for (var x = target ?? g; x != null && script == null; x = x.tr.par?.go) script = x.comps.FirstOrDefault(c => c.GetType().Name == sn);
            if (script == null) throw new ArgumentException("no script " + sn);
            var m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(x => x.Name == mn)
                .OrderBy(x => x.GetParameters().Length == (arg == null ? 0 : 1) ? 0 : 1).First();
            var ps = m.GetParameters();
            object a = arg == null || ps.Length == 0 ? null : One(g, ps[0].ParameterType, arg);
            UnityEngine.Events.UnityEventBase e;
            if (ev == "click") e = g.GetComponent<UnityEngine.UI.Button>().onClick;
            else if (ev == "endEdit") e = g.GetComponent<UnityEngine.UI.InputField>().onEndEdit;
            else if (ev == "valueChanged") e = (UnityEngine.Events.UnityEventBase)g.comps.Select(c => c.GetType().GetProperty("onValueChanged")?.GetValue(c)).First(x => x != null);
            else
            {
                var trigger = g.GetComponent<UnityEngine.EventSystems.EventTrigger>() ?? g.AddComponent<UnityEngine.EventSystems.EventTrigger>();
                var en = new UnityEngine.EventSystems.EventTrigger.Entry { eventID = (UnityEngine.EventSystems.EventTriggerType)Enum.Parse(typeof(UnityEngine.EventSystems.EventTriggerType), ev, true) };
                trigger.triggers.Add(en); e = en.callback;
            }
            e.persistent.Add((script, m, a));
        }

        static GameObject PathAt(SceneData sd, GameObject root, string path)
        {
            Transform cur = root?.tr;
            foreach (var seg in path.Split('/'))
            {
                if (seg.Trim().Length == 0) continue;
                int h = seg.IndexOf('#', 1);
                var n = (h < 0 ? seg : seg.Substring(0, h)).Trim();
                bool off = n.EndsWith("!"); if (off) n = n.TrimEnd('!');
                n = Uri.UnescapeDataString(n);   // %23 = a '#' inside a name
                var g = cur != null ? cur.Child(n)?.go : sd.roots.FirstOrDefault(x => x.name == n);
                g = g ?? NewObject(n, cur, sd, true);
                if (h >= 0) g.tag = seg.Substring(h + 1).Trim().TrimEnd('!');
                if (off || seg.EndsWith("!")) g.active = false;   // an unticked object of the scene file
                cur = g.tr;
            }
            return cur.go;
        }

        internal static GameObject NewObject(string name, Transform parent, SceneData sd, bool placeholder)
        {
            var g = new GameObject(name, false) { placeholder = placeholder };
            if (parent != null) { g.tr.par = parent; parent.kids.Add(g.tr); g.sd = parent.go.sd; }
            else if (sd != null) { sd.roots.Add(g); g.sd = sd; }
            return g;
        }

        internal static Component AddInternal(GameObject g, Type t) => AddInternal(g, t, g.placeholder);
        internal static Component AddInternal(GameObject g, Type t, bool fill)
        {
            if (t == null || !g) return null;
            if (typeof(Transform).IsAssignableFrom(t)) return g.tr;
            if (!(Create(t) is Component c)) return null;
            c.go = g; g.comps.Add(c);
            // Unity leaves the sprite of a new Image null until one is assigned; this stub gives
            // an Image on a placeholder object a blank Sprite, so an image from the scene file
            // always has one.
            if (g.placeholder && c is UnityEngine.UI.Image im && im.sprite == null) im.sprite = (Sprite)Create(typeof(Sprite)); // a scene image carries its art
            if (t.Name == "Canvas" && t.Namespace == "UnityEngine" && g.tr.par == null)
            {
                g.tr.sizeDelta = new Vector2(Screen.width, Screen.height);
                g.tr.anchoredPosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
            }
            if (fill && c is MonoBehaviour mb) Fill(mb);
            Added(c);
            return c;
        }

        internal static object Create(Type t)
        {
            if (t == null || t.IsAbstract || t.IsInterface || t.ContainsGenericParameters) return null;
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
            catch (TargetInvocationException e) { ReportException(e); return RuntimeHelpers.GetUninitializedObject(t); }
        }

        internal static Type FindType(string name)
        {
            if (name == null) return null;
            if (types == null)
            {
                types = new Dictionary<string, Type>();
                var plug = asms.SelectMany(a => a.GetReferencedAssemblies()).Where(n => n.Name == "Plugins").Select(Assembly.Load);  // plug-in components
                foreach (var a in asms.Concat(plug).Append(EngineAsm))
                {
                    Type[] ts;
                    try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                    foreach (var t in ts)
                        if (typeof(Component).IsAssignableFrom(t) && !t.IsGenericTypeDefinition) { types.TryAdd(t.Name, t); types.TryAdd(t.FullName, t); }
                }
            }
            return types.TryGetValue(name, out var r) ? r : null;
        }

        // ---- serialized fields (Unity's rules) ----
        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        static bool Ser(Type t, bool elem)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return !elem && t.GetArrayRank() == 1 && Ser(t.GetElementType(), true);
            if (IsList(t)) return !elem && Ser(t.GetGenericArguments()[0], true);
            if ((t.Namespace ?? "").StartsWith("System") || typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType) return false;
            return t.Assembly == EngineAsm || t.IsDefined(typeof(SerializableAttribute), false);
        }
        internal static bool Serialized(FieldInfo f) => !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized
            && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Ser(f.FieldType, false);
        static readonly Dictionary<(Type, bool), FieldInfo[]> fcache = new Dictionary<(Type, bool), FieldInfo[]>();
        internal static FieldInfo[] Fields(Type t, bool serialized)
        {
            if (fcache.TryGetValue((t, serialized), out var r)) return r;
            var chain = new List<Type>();
            for (var b = t; b != null && b != typeof(object) && b != typeof(MonoBehaviour) && b != typeof(Behaviour) && b != typeof(Component) && b != typeof(Object); b = b.BaseType) chain.Insert(0, b);
            r = chain.SelectMany(b => b.GetFields(DI)).Where(f => !f.IsStatic && (!serialized || Serialized(f))).ToArray();
            return fcache[(t, serialized)] = r;
        }

        // ---- inspector fields of scripts the scene holds ----
        internal static void Fill(MonoBehaviour mb)
        {
            if (fillDepth > 3) return;
            fillDepth++;
            try
            {
                foreach (var f in Fields(mb.GetType(), true))
                {
                    if (f.DeclaringType.Assembly == EngineAsm || f.IsDefined(typeof(HideInInspector), false) || f.GetValue(mb) != null) continue;
                    var ft = f.FieldType;
                    var et = ft.IsArray ? ft.GetElementType() : IsList(ft) ? ft.GetGenericArguments()[0] : null;
                    if (et != null && typeof(Object).IsAssignableFrom(et) && Named(mb.go, f.Name) is GameObject ng && ng.tr.kids.Count > 0)
                    {   // a list the scene gives as the children of an object named like the field
                        var arr = Array.CreateInstance(et, ng.tr.kids.Count);
                        for (int i = 0; i < arr.Length; i++) arr.SetValue(Pick(ng.tr.kids[i].go, et), i);
                        if (ft.IsArray) f.SetValue(mb, arr); else { var l = (IList)Create(ft); foreach (var x in arr) l.Add(x); f.SetValue(mb, l); }
                        continue;
                    }
                    // Unity leaves an unassigned object reference of the inspector null; this stub
                    // instead hands back an object named like the field, a matching script
                    // component found in the scene, or a new placeholder child. Non-object fields
                    // get an empty array, an empty string or a new instance rather than staying
                    // unset.
                    object v = typeof(Object).IsAssignableFrom(ft) ? Supply(mb, f.Name, ft)
                        : ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : ft == typeof(string) ? "" : Create(ft);
                    if (v != null) f.SetValue(mb, v);
                }
            }
            catch (Exception e) { ReportException(e); }
            finally { fillDepth--; }
        }
        static object Pick(GameObject g, Type ft) => ft == typeof(GameObject) ? g : typeof(Transform).IsAssignableFrom(ft) ? g.tr : (object)g.Get(ft, true);
        static object Supply(MonoBehaviour mb, string name, Type ft)
        {
            var owner = mb.go;
            var scope = owner.sd == null ? Sub(owner.tr.root.go) : All();
            var named = Sub(owner).Skip(1).FirstOrDefault(x => x.name == name) ?? scope.FirstOrDefault(x => x.name == name);
            bool comp = typeof(Component).IsAssignableFrom(ft);
            if (named != null && Pick(named, ft) is object r) return r;
            if (comp && ft.Assembly != EngineAsm) foreach (var g in scope) if (g.Get(ft, false) is Component c) return c;
            if (ft == typeof(GameObject) || comp) return ft.IsAbstract ? null : Pick(NewObject(name, owner.tr, null, true), ft);
            var o = Create(ft) as Object;
            if (o != null) o.name = name;
            return o;
        }

        // ---- Instantiate ----
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        internal static Object Clone(Object original, Transform parent, bool worldStays, bool hasPR, Vector3 pos, Quaternion rot)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.go;
            if (src == null) { var o = original.Copy(); o.name = original.name + "(Clone)"; return o; }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var g = CopyTree(src, map, pairs);
            g.nm = src.name + "(Clone)";
            foreach (var (a, b) in pairs) CopyFields(a, b, map);
            Vector3 wp = src.tr.position; Quaternion wr = src.tr.rotation;
            if (parent != null) { g.tr.par = parent; parent.kids.Add(g.tr); SetScene(g, parent.go.sd); }
            else { var s = ActiveScene(); s.roots.Add(g); SetScene(g, s); }
            if (hasPR) { g.tr.position = pos; g.tr.rotation = rot; }
            else if (parent == null || worldStays) { g.tr.position = wp; g.tr.rotation = wr; }
            void Act(GameObject x) { if (!x.activeInHierarchy) return; foreach (var c in x.comps.ToArray()) Added(c); foreach (var k in x.tr.kids.ToArray()) Act(k.go); }
            Act(g);
            return original is Component oc ? (Object)map[oc] : g;
        }
        static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.nm, false) { placeholder = src.placeholder, active = src.active, layer = src.layer, tag = src.tag };
            g.tr.CopyFrom(src.tr);
            map[src] = g; map[src.tr] = g.tr;
            for (int i = 1; i < src.comps.Count; i++)
                if (Create(src.comps[i].GetType()) is Component n) { n.go = g; g.comps.Add(n); map[src.comps[i]] = n; pairs.Add((src.comps[i], n)); }
            foreach (var k in src.tr.kids) { var kg = CopyTree(k.go, map, pairs); kg.tr.par = g.tr; g.tr.kids.Add(kg.tr); }
            return g;
        }
        static void CopyFields(Component a, Component b, Dictionary<object, object> map)
        {
            if (a is Behaviour ba) ((Behaviour)b).en = ba.en;
            foreach (var f in Fields(a.GetType(), false))
                if (f.DeclaringType.Assembly == EngineAsm || Serialized(f))
                    try { f.SetValue(b, MapVal(f.GetValue(a), map, 0)); } catch (Exception) { }
        }
        static object MapVal(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out var m)) return m;
            if (v is Object) return v;
            var t = v.GetType();
            if (t.IsValueType || v is string || v is Delegate || v is Type) return v;
            if (v is UnityEngine.Events.UnityEventBase ev)
            {
                var ne = (UnityEngine.Events.UnityEventBase)Create(t);
                foreach (var (pt, pm, pa) in ev.persistent) ne.persistent.Add((map.TryGetValue(pt, out var mt) ? (Object)mt : pt, pm, pa));
                return ne;
            }
            if (v is Array a)
            {
                var n = Array.CreateInstance(t.GetElementType(), a.Length); map[v] = n;
                for (int i = 0; i < a.Length; i++) n.SetValue(MapVal(a.GetValue(i), map, depth + 1), i);
                return n;
            }
            if (IsList(t)) { var l = (IList)Create(t); map[v] = l; foreach (var x in (IList)v) l.Add(MapVal(x, map, depth + 1)); return l; }
            if (depth < 8 && !(t.Namespace ?? "").StartsWith("System") && (t.Assembly == EngineAsm || t.IsDefined(typeof(SerializableAttribute), false)))
            {
                var c = memberwiseClone.Invoke(v, null); map[v] = c;
                foreach (var f in Fields(t, false)) f.SetValue(c, MapVal(f.GetValue(v), map, depth + 1));
                return c;
            }
            return v;
        }

        // ---- Resources ----
        internal static Object LoadRes(string path, Type t)
        {
            if (path == null) return null;
            var key = path + "|" + t;
            if (res.TryGetValue(key, out var o) && o) return o;
            var last = path.Substring(path.LastIndexOf('/') + 1);
            Object r;
            if (t == typeof(TextAsset) || ((t == null || t == typeof(Object)) && TextFile(path) != null)) r = TextFile(path);
            else if (t == null || t == typeof(Object) || t == typeof(GameObject)) r = Prefab(path, last);
            else if (typeof(Component).IsAssignableFrom(t)) r = Prefab(path, last).Get(t, true);
            else { r = Create(t) as Object; if (r) r.name = last; }
            res[key] = r;
            return r;
        }
        static TextAsset TextFile(string path)
        {
            // Only these four extensions are looked up, while Unity also loads files such as .xml,
            // .html and .yaml as a TextAsset.
            foreach (var ext in new[] { ".txt", ".json", ".bytes", ".csv" })
            {
                var f = Path.Combine(DataDir, "Resources", path + ext);
                if (File.Exists(f)) return new TextAsset(File.ReadAllBytes(f)) { nm = Path.GetFileName(path) };
            }
            return null;
        }
        static GameObject Prefab(string path, string name)
        {
            if (prefabs.TryGetValue(path, out var g) && g) return g;
            g = NewObject(name, null, null, true);
            if (prefabDefs.TryGetValue(path, out var items)) Build(null, g, items);
            return prefabs[path] = g;
        }

        // ---- finding and showing ----
        static IEnumerable<GameObject> Sub(GameObject g)
        {
            var l = new List<GameObject>(); void Walk(GameObject x) { l.Add(x); foreach (var k in x.tr.kids) Walk(k.go); }
            Walk(g); return l;
        }
        internal static List<GameObject> All()
        {
            var l = new List<GameObject>();
            void Walk(GameObject x) { l.Add(x); foreach (var k in x.tr.kids) Walk(k.go); }
            foreach (var s in scenes) foreach (var r in s.roots) Walk(r);
            if (ddol != null) foreach (var r in ddol.roots) Walk(r);
            return l;
        }
        static bool Match(GameObject g, string[] segs, int last, bool abs)
        {
            if (g.name != segs[last]) return false;
            Transform t = g.tr;
            for (int i = last - 1; i >= 0; i--) { t = t.par; if (t == null || t.go.name != segs[i]) return false; }
            return !abs || t.par == null;
        }
        internal static GameObject FindActive(string path, bool create)
        {
            if (string.IsNullOrEmpty(path)) return null;
            bool abs = path[0] == '/';
            var segs = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (segs.Length == 0) return null;
            var all = All();
            GameObject inactive = null;
            foreach (var g in all) if (Match(g, segs, segs.Length - 1, abs)) { if (g.activeInHierarchy) return g; inactive = inactive ?? g; }
            if (inactive != null || !create) return null;
            // With create set, a path that matches no object is built as placeholder objects under
            // the deepest ancestor that does exist, or from a new root of the active scene, unlike
            // Unity, whose lookups by path never create objects and return null.
            Transform cur = null; int k = segs.Length - 1;
            for (; k >= 1 && cur == null; k--)
                cur = (all.FirstOrDefault(g => g.activeInHierarchy && Match(g, segs, k - 1, abs)) ?? all.FirstOrDefault(g => Match(g, segs, k - 1, abs)))?.tr;
            k = cur == null ? 0 : k + 1;
            for (; k < segs.Length; k++) cur = NewObject(segs[k], cur, ActiveScene(), true).tr;
            return cur.go;
        }
        public static string PathOf(GameObject g)
        {
            if ((object)g == null) return null;
            var s = g.name;
            for (Transform t = g.tr.par; t != null; t = t.par) s = t.go.name + "/" + s;
            return s;
        }
        public static GameObject Find(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var all = All();
            var exact = all.FirstOrDefault(g => PathOf(g) == path);
            if (exact != null) return exact;
            var ends = all.Where(g => PathOf(g).EndsWith("/" + path)).Take(2).ToList();
            return ends.Count == 1 ? ends[0] : null;
        }
        public static string Dump()
        {
            var b = new StringBuilder();
            foreach (var g in All())
            {
                if (!g.activeInHierarchy) continue;
                foreach (var c in g.comps.ToArray())
                {
                    if (c is Behaviour bh && !bh.en) continue;
                    string s;
                    try { s = c.DumpContent(); } catch (Exception) { s = null; }
                    if (s != null) b.Append(PathOf(g)).Append(" [").Append(c.GetType().Name).Append("]: ").Append(s.Replace("\r", "").Replace("\n", "\\n")).Append('\n');
                }
            }
            return b.ToString();
        }
    }
}
