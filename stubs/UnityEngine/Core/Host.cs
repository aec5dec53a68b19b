// The host side of the Unity stand-in (engine not available here): boot/reset, the frame loop, script messages
// called by name like Unity, coroutines, Invoke timers, deferred Destroy, scene loads and exception reporting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Host
    {
        public static string DataDir { get; private set; } = ".";
        public static int ExceptionCount;
        public static bool QuitRequested;
        public static int Frame;
        internal static double time, unscaledTime, fixedTime;
        internal static bool inFixed;
        internal static readonly List<SceneData> scenes = new List<SceneData>();
        internal static SceneData active, ddol;
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>(), startQ = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> cos = new List<Coroutine>();
        internal static readonly List<Inv> invokes = new List<Inv>();
        internal static readonly List<Object> destroyQ = new List<Object>();
        internal static List<MonoBehaviour> deferAwake;
        static Assembly[] asms = new Assembly[0];
        static int stamp;
        static (string name, int index, LoadSceneMode mode, AsyncOperation op)? pend;
        static readonly Dictionary<(Type, string, int), MethodInfo> mcache = new Dictionary<(Type, string, int), MethodInfo>();
        internal class Inv { internal MonoBehaviour mb; internal string name; internal double due; internal float rate; }

        public static void Boot(string dataDir, params Assembly[] scriptAssemblies)
        {
            DataDir = Path.GetFullPath(dataDir ?? ".");
            foreach (var g in All().Where(x => x.tr.par == null)) DestroyNow(g);   // the previous run ends as a quitting player does
            asms = scriptAssemblies ?? new Assembly[0]; types = null;
            scenes.Clear(); active = ddol = null; live.Clear(); startQ.Clear(); cos.Clear(); invokes.Clear(); destroyQ.Clear();
            deferAwake = null; pend = null; res.Clear(); prefabs.Clear(); warned.Clear(); fillDepth = 0;
            ExceptionCount = 0; QuitRequested = false; Frame = 0; stamp = 0; time = unscaledTime = fixedTime = 0; inFixed = false;
            Time.timeScale = 1; Time.fixedDeltaTime = 0.02f; Time.dt = Time.udt = 1 / 60f; Application.targetFrameRate = -1;
            SceneManager.Reset();
            PlayerPrefs.Load(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") is string pp && pp.Length > 0 ? pp : Path.Combine(DataDir, "PlayerPrefs.txt"));
            if (!handlerSet) { handlerSet = true; System.Runtime.ExceptionServices.ExceptionHandling.SetUnhandledExceptionHandler(e => { ReportException(e); return true; }); }  // a script thread's exception is logged, as the player does
            LayerMask.Reset(); Input.Reset(); Screen.Reset(); Random.Reset(); ResetPlain();
            ReadScenes(Path.Combine(DataDir, "scenes.txt"));
        }

        internal static string Folder(string sub) { var p = Path.Combine(DataDir, sub); Directory.CreateDirectory(p); return p.Replace('\\', '/'); }

        public static void RunFrames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Step(); }

        public static void Step()
        {
            Input.BeginFrame();
            Frame++;
            // Unlike Unity, where deltaTime comes from the real frame time, every frame here lasts
            // exactly 1/60 s of unscaled time. With timeScale 0.5, for example, the game clock
            // gains about 0.00833 s per Step.
            Time.udt = 1 / 60f; Time.dt = Time.udt * Time.timeScale;
            time += Time.dt; unscaledTime += Time.udt;
            RunStarts();
            // Unity limits catch-up through Time.maximumDeltaTime; here at most 200 fixed steps
            // run per frame. The 1e-9 slack lets a step fire when float sums land just short of
            // the frame time, so with the 0.02 s default the first FixedUpdate runs on the second
            // frame, at about 0.0333 s.
            for (int n = 0; Time.fixedDeltaTime > 0 && fixedTime + Time.fixedDeltaTime <= time + 1e-9 && n < 200; n++)
            {
                fixedTime += Time.fixedDeltaTime;
                inFixed = true;
                try { Each("FixedUpdate"); Resume(0); } finally { inFixed = false; }
            }
            RunStarts();
            Each("Update");
            Resume(1);
            RunInvokes();
            Each("LateUpdate");
            Resume(2);
            var dq = destroyQ.ToArray(); destroyQ.Clear();
            foreach (var o in dq) DestroyNow(o);
            live.RemoveAll(m => m.destroyed);
            if (pend != null)
            {
                var p = pend.Value; var op = p.op;
                if (op == null || op.allowSceneActivation)
                {
                    pend = null; LoadNow(p.name, p.index, p.mode);
                    if (op != null) { op.progress = 1; op.isDone = true; }
                }
                else op.progress = 0.9f;
            }
            Input.EndFrame();
        }

        public static void LoadScene(string name) { pend = null; LoadNow(name, -1, LoadSceneMode.Single); }
        public static void LoadScene(int buildIndex) { pend = null; LoadNow(null, buildIndex, LoadSceneMode.Single); }
        internal static void Request(string name, int index, LoadSceneMode mode, AsyncOperation op) => pend = (name, index, mode, op);

        internal static SceneData ActiveScene()
        {
            if (active == null) { active = new SceneData { name = "Untitled" }; scenes.Add(active); }
            return active;
        }

        static bool handlerSet;
        internal static void ReportException(Exception e)
        {
            lock (warned) ReportLocked(e);
        }
        static void ReportLocked(Exception e)
        {
            while (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            ExceptionCount++;
            var st = (e.StackTrace ?? "").Split('\n').Where(l => !l.Contains(" System.Reflection.") && !l.Contains(" System.RuntimeMethodHandle."));
            Console.WriteLine("[Exception] " + e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", st).TrimEnd());
        }

        internal static void Quit()
        {
            if (QuitRequested) return;
            QuitRequested = true;
            foreach (var mb in live.ToArray()) if (mb) Call(mb, "OnApplicationQuit");
        }

        // ---- messages ----
        internal static MethodInfo Method(Type t, string name, int argc)
        {
            if (mcache.TryGetValue((t, name, argc), out var m)) return m;
            for (var b = t; b != null && m == null; b = b.BaseType)
                foreach (var x in b.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == argc) { m = x; break; }
            return mcache[(t, name, argc)] = m;
        }
        internal static bool Call(Component c, string name, params object[] args)
        {
            var m = Method(c.GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(c, args.Length == 0 ? null : args);
                if (r is IEnumerator e && c is MonoBehaviour mb && mb) mb.StartCoroutine(e);
            }
            catch (Exception e) { ReportException(e); }
            return true;
        }
        internal static bool CallMsg(MonoBehaviour mb, string name, object value)
        {
            if (value != null) return Call(mb, name, value) || Call(mb, name);
            return Call(mb, name) || Call(mb, name, new object[] { null });
        }
        static void Each(string msg)
        {
            foreach (var mb in live.ToArray())
                if (mb.started && mb.isOn && !mb.destroyed && Method(mb.GetType(), msg, 0) != null) Call(mb, msg);
        }

        // ---- lifecycle ----
        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb || !mb.go.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; live.Add(mb); Call(mb, "Awake"); if (!mb) return; }
            if (mb.en && !mb.isOn && mb.go.activeInHierarchy)
            {
                mb.isOn = true; Call(mb, "OnEnable");
                if (!mb.started && !mb.queued) { mb.queued = true; startQ.Add(mb); }
            }
        }
        internal static void Deactivate(MonoBehaviour mb) { if (mb.isOn) { mb.isOn = false; Call(mb, "OnDisable"); } }
        static void RunStarts()
        {
            // Start calls run sorted by an order table keyed by class name, with unlisted classes
            // at 0. A component that is currently off stays queued for a later pass.
            var q = startQ.OrderBy(m => order.TryGetValue(m.GetType().Name, out var n) ? n : 0).ToArray(); startQ.Clear();
            foreach (var mb in q)
            {
                if (!mb) continue;
                if (!mb.isOn) { startQ.Add(mb); continue; }
                mb.started = true; mb.queued = false; Call(mb, "Start");
            }
        }
        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb) { if (deferAwake != null) deferAwake.Add(mb); else Activate(mb); }
        }
        internal static void ActiveChanged(GameObject g, bool before)
        {
            if (g.activeInHierarchy == before) return;
            if (before) Disable(g); else Enable(g);
        }
        static void Enable(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour mb) Activate(mb);
            foreach (var k in g.tr.kids.ToArray()) Enable(k.go);
        }
        static void Disable(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour mb) { Deactivate(mb); foreach (var co in cos) if ((object)co.owner == mb) co.done = true; }
            foreach (var k in g.tr.kids.ToArray()) if (k.go.active) Disable(k.go);
        }
        internal static void SetScene(GameObject g, SceneData s) { g.sd = s; foreach (var k in g.tr.kids) SetScene(k.go, s); }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                var all = new List<GameObject>(); void Walk(GameObject x) { all.Add(x); foreach (var k in x.tr.kids) Walk(k.go); }
                Walk(g);
                foreach (var x in all) foreach (var c in x.comps.ToArray()) if (c is MonoBehaviour mb) Deactivate(mb);
                foreach (var x in all) foreach (var c in x.comps.ToArray()) if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
                if (g.destroyed) return;
                g.tr.Unlink();
                foreach (var x in all) { x.destroyed = true; foreach (var c in x.comps) c.destroyed = true; }
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb) { Deactivate(mb); if (mb.awoken) Call(mb, "OnDestroy"); }
                c.go?.comps.Remove(c); c.destroyed = true;
            }
            else o.destroyed = true;
        }
        internal static void KeepOnLoad(Object o)
        {
            var g = o as GameObject ?? (o as Component)?.go;
            if (!g || g.sd == null) return;
            g = g.tr.root.go;
            if (ddol == null) ddol = new SceneData { name = "DontDestroyOnLoad" };
            if (g.sd == ddol) return;
            g.sd.roots.Remove(g); ddol.roots.Add(g); SetScene(g, ddol);
        }

        // ---- coroutines and timers ----
        internal static Coroutine StartCo(MonoBehaviour mb, IEnumerator e, string method)
        {
            if (e == null) return null;
            if (!mb.go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!"); return null; }
            var co = new Coroutine { owner = mb, root = e, method = method };
            co.stack.Push(e); cos.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek(); bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { ReportException(ex); co.done = true; return; }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; foreach (var p in cos.ToArray()) if (p.wait == co && !p.done) Advance(p); }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator ie) { co.stack.Push(ie); continue; }
                co.wait = y; co.frame = Frame; co.stamp = stamp;
                if (y is WaitForSeconds w) co.until = time + w.seconds;
                return;
            }
        }
        static bool Ready(Coroutine co, int phase, int st)
        {
            var w = co.wait;
            if (w is WaitForEndOfFrame) return phase == 2 && co.stamp < st;
            if (w is WaitForFixedUpdate) return phase == 0 && co.stamp < st;
            if (phase != 1 || co.frame >= Frame) return false;
            switch (w)
            {
                case WaitForSeconds _: return time >= co.until - 1e-9;
                case Coroutine c: return c.done;
                case AsyncOperation a: return a.isDone;
                default: return true;
            }
        }
        static void Resume(int phase)
        {
            int st = ++stamp;
            foreach (var co in cos.ToArray())
            {
                if (co.done) continue;
                if (!co.owner || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co, phase, st)) Advance(co);
            }
            cos.RemoveAll(c => c.done);
        }
        static void RunInvokes()
        {
            foreach (var iv in invokes.ToArray())
            {
                if (!iv.mb) { invokes.Remove(iv); continue; }
                if (time + 1e-9 < iv.due) continue;
                if (iv.rate > 0) iv.due += iv.rate; else invokes.Remove(iv);
                if (!Call(iv.mb, iv.name)) Debug.LogError("Trying to Invoke method: " + iv.mb.GetType().Name + "." + iv.name + " couldn't be called.");
            }
        }
    }
}
