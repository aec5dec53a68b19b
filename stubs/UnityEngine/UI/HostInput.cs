// Host part of the stand-in (no Unity counterpart; engine not available here): the scripted user's actions and the
// input-script runner. Each action is carried out at the start of the next frame (as the EventSystem and mouse
// events would be), then that frame runs; pointer events follow the order of Unity's standalone input module.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Host
    {
        /// <summary>
        /// Each script line is parsed into an action before it runs, so a malformed line is
        /// reported as a FormatException and skipped while later lines still run; QuitRequested
        /// ends the loop. Most actions queue their work on Input and then advance one frame, while
        /// wait runs frames, show prints the dump at once and sleep blocks real time with no frame.
        /// Unlike Unity, the target is named by path rather than found by a raycast, so a control's
        /// position, size or overlap never decides what receives the events.
        /// </summary>
        public static void RunScript(string[] lines)
        {
            foreach (var raw in lines)
            {
                if (QuitRequested) break;
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Action act;
                try { act = ParseAction(line); }
                catch (Exception e) { ReportException(new FormatException("input script: bad line '" + line + "' (" + e.Message + ")")); continue; }
                act();
            }
        }

        static Action ParseAction(string line)
        {
            var t = new List<(string s, int end)>();
            for (int i = 0; i < line.Length;)
            {
                if (char.IsWhiteSpace(line[i])) { i++; continue; }
                int j;
                if (line[i] == '"') { j = line.IndexOf('"', i + 1); if (j < 0) j = line.Length; t.Add((line.Substring(i + 1, j - i - 1), Math.Min(j + 1, line.Length))); i = j + 1; }
                else { j = i; while (j < line.Length && !char.IsWhiteSpace(line[j])) j++; t.Add((line.Substring(i, j - i), j)); i = j; }
            }
            string Path(int trailing) { var p = new List<string>(); for (int k = 1; k < t.Count - trailing; k++) p.Add(t[k].s); if (p.Count == 0) throw new FormatException("no path"); return string.Join(" ", p); }
            string Last(int back) => t[t.Count - back].s;
            float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
            switch (t[0].s.ToLowerInvariant())
            {
                case "click": { var p = Path(0); return () => Click(p); }
                case "drag": { var p = Path(2); float dx = F(Last(2)), dy = F(Last(1)); return () => Drag(p, dx, dy); }
                case "slider": { var p = Path(1); var v = F(Last(1)); return () => SetSlider(p, v); }
                case "toggle":
                {
                    var p = Path(1); var s = Last(1).ToLowerInvariant();
                    if (s != "on" && s != "off") throw new FormatException("on|off expected");
                    return () => SetToggle(p, s == "on");
                }
                case "dropdown": { var p = Path(1); var n = int.Parse(Last(1), CultureInfo.InvariantCulture); return () => SetDropdown(p, n); }
                case "input":
                {
                    var p = t[1].s; var text = line.Substring(t[1].end).Trim();
                    if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"') text = text.Substring(1, text.Length - 2);
                    return () => SetInput(p, text);
                }
                case "key": { var k = t[1].s; return () => Key(k); }
                case "mouse": { var p = Path(0); return () => MouseOn(p); }
                case "hold": { var p = Path(0); return () => Hold(p); }
                case "pull": { float dx = F(t[1].s), dy = F(t[2].s); var n = t.Count > 3 ? int.Parse(t[3].s, CultureInfo.InvariantCulture) : 1; return () => Pull(dx, dy, n); }
                case "pullw": { var d = new Vector3(F(t[1].s), F(t[2].s), F(t[3].s)); var n = t.Count > 4 ? int.Parse(t[4].s, CultureInfo.InvariantCulture) : 1; return () => PullWorld(d, n); }
                case "release": return MouseRelease;
                case "move": { float x = F(t[1].s), y = F(t[2].s); return () => MouseMove(x, y); }
                case "meet":
                {
                    string a = t[1].s, b = t[2].s, m = t.Count > 3 ? t[3].s.ToLowerInvariant() : "trigger";
                    if (m != "trigger" && m != "collision") throw new FormatException("trigger|collision expected");
                    return () => Meet(a, b, m == "collision");
                }
                case "wait": { var n = t.Count > 1 ? int.Parse(t[1].s, CultureInfo.InvariantCulture) : 1; return () => Wait(n); }
                case "show": return Show;
                case "sleep": { var ms = int.Parse(t[1].s, CultureInfo.InvariantCulture); return () => System.Threading.Thread.Sleep(ms); }  // real time, no frame: a reply from another thread
                default: throw new FormatException("unknown action");
            }
        }

        public static void Click(string path) => Act("click", path, go => { var p = Pointer(go); Press(go, p); Release(go, p); });

        /// <summary>
        /// Unity begins a drag only once the pointer has moved past the event system's drag
        /// threshold, over later frames; here BeginDrag, one OnDrag with the whole offset, and the
        /// release all happen in a single frame, even for a zero offset.
        /// </summary>
        public static void Drag(string path, float dx, float dy) => Act("drag", path, go =>
        {
            var p = Pointer(go); Press(go, p);
            Vector2 start = p.position, end = start + new Vector2(dx, dy);
            if (p.pointerDrag != null)
            {
                ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.beginDragHandler);
                p.dragging = true;
                if (p.pointerPress != p.pointerDrag)
                {
                    ExecuteEvents.Execute(p.pointerPress, p, ExecuteEvents.pointerUpHandler);
                    p.eligibleForClick = false; p.pointerPress = null; p.rawPointerPress = null;
                }
            }
            Input.mousePosition = end; p.position = end; p.delta = end - start;
            if (p.pointerDrag != null) ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.dragHandler);
            Release(go, p);
        });

        public static void SetSlider(string path, float value) => Act("slider", path, go =>
        {
            var s = Control<Slider>(go);
            if (s == null) return;
            var p = Pointer(go); Press(go, p); Input.Held = go;
            s.value = value;
            Input.Queue(() => { Input.Held = null; Input.Lift(KeyCode.Mouse0); Release(go, p); });
        });
        public static void SetToggle(string path, bool on) => Act("toggle", path, go => { var t = Control<Toggle>(go); if (t != null) t.isOn = on; });
        public static void SetDropdown(string path, int index) => Act("dropdown", path, go => { var d = Control<Dropdown>(go); if (d != null) d.value = index; });
        public static void SetInput(string path, string text) => Act("input", path, go =>
        {
            var f = Control<InputField>(go);
            if (f == null) return;
            if (!f.isFocused) f.ActivateInputField();
            f.text = text;
            f.EndEdit();
        });

        public static void Key(string keyCode)
        {
            Input.Queue(() =>
            {
                if (Enum.TryParse<KeyCode>(keyCode, true, out var k)) Input.Press(k);
                else ReportException(new ArgumentException("key: no KeyCode '" + keyCode + "'"));
            });
            Step();
        }

        public static void MouseOn(string path) => Act("mouse", path, go => { MouseDown(go); Input.Queue(() => MouseUp(go)); });
        public static void Hold(string path) => Act("hold", path, go => { MouseDown(go); Input.Held = go; });

        public static void Pull(float dx, float dy, int frames)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) { Input.Queue(() => Input.mousePosition += new Vector3(dx / frames, dy / frames, 0)); Step(); }
        }

        public static void PullWorld(Vector3 d, int frames)
        {
            var go = Input.Held; var cam = Camera.main;
            if (go == null || cam == null) { Console.WriteLine("[Input] pullw: no object held or no camera, nothing happens"); return; }
            var p = go.transform.position; var s = cam.WorldToScreenPoint(p + d) - cam.WorldToScreenPoint(p);
            Pull(s.x, s.y, frames);
        }

        public static void MouseRelease()
        {
            Input.Queue(() => { var go = Input.Held; Input.Held = null; if (Input.GetMouseButton(0)) { Input.Lift(KeyCode.Mouse0); MouseUp(go); } });
            Step();
        }

        public static void MouseMove(float x, float y) { Input.Queue(() => Input.mousePosition = new Vector3(x, y, 0)); Step(); }

        public static void Meet(string pathA, string pathB, bool collision = false)
        {
            Input.Queue(() =>
            {
                GameObject a = Resolve("meet", pathA), b = Resolve("meet", pathB);
                if (a == null || b == null) return;
                if (!a.activeInHierarchy || !b.activeInHierarchy) { Console.WriteLine("[Input] meet " + pathA + " " + pathB + ": an object is inactive, nothing happens"); return; }
                // Unity sends the Enter message on one physics step and Stay on later ones; here
                // both arrive in this one frame, and this action never sends an Exit message.
                foreach (var m in new[] { "Enter", "Stay" })   // they touch from this frame on
                    if (collision) { Send(a, "OnCollision" + m, Contact(b), true); Send(b, "OnCollision" + m, Contact(a), true); }
                    else { Send(a, "OnTrigger" + m, ColliderOf(b), true); Send(b, "OnTrigger" + m, ColliderOf(a), true); }
            });
            Step();
        }

        public static void Wait(int frames) => RunFrames(frames);
        public static void Show() => Console.Write(Dump());

        // ---- helpers ----
        static GameObject Resolve(string what, string path)
        {
            var go = Find(path);
            if (go == null) ReportException(new ArgumentException(what + ": no object at '" + path + "'"));
            return go;
        }

        static void Act(string what, string path, Action<GameObject> act)
        {
            Input.Queue(() =>
            {
                var go = Resolve(what, path);
                if (go == null) return;
                if (!go.activeInHierarchy) { Console.WriteLine("[Input] " + what + " " + path + ": object is inactive, nothing happens"); return; }
                act(go);
            });
            Step();
        }

        static T Control<T>(GameObject go) where T : Selectable
        {
            var c = go.GetComponents<T>();
            if (c.Length == 0) { ReportException(new ArgumentException("no " + typeof(T).Name + " on '" + PathOf(go) + "'")); return null; }
            if (!c[0].enabled || !c[0].interactable) { Console.WriteLine("[Input] " + PathOf(go) + ": " + typeof(T).Name + " is not interactable, nothing happens"); return null; }
            Hover(go);
            EventSystem.current?.SetSelectedGameObject(go);
            return c[0];
        }

        internal static void Send(GameObject go, string msg, object arg, bool disabledToo)
        {
            foreach (var mb in go.GetComponents<MonoBehaviour>())
                if (mb && (disabledToo || mb.enabled)) CallMsg(mb, msg, arg);
        }

        static void MouseDown(GameObject go)
        {
            Hover(null); MouseHit(go);
            var cam = Camera.main;
            if (cam != null) { var s = cam.WorldToScreenPoint(go.transform.position); Input.mousePosition = new Vector3(s.x, s.y, 0); }
            Input.Press(KeyCode.Mouse0);
            // Unity sends OnMouseDown only to an object whose collider is hit under the mouse;
            // here it goes to the named object's enabled scripts whether or not the object has a
            // collider.
            Send(go, "OnMouseDown", null, false);
        }

        static void MouseUp(GameObject go)
        {
            if (!go) return;
            Send(go, "OnMouseUp", null, false);
            if (Input.ScriptedHit == go) Send(go, "OnMouseUpAsButton", null, false);
        }

        /// <summary>
        /// A trigger message in Unity needs a collider on each side; an object without one is given
        /// a BoxCollider here so that there is one to pass.
        /// </summary>
        static Collider ColliderOf(GameObject g) { var c = g.GetComponents<Collider>(); return c.Length > 0 ? c[0] : g.AddComponent<BoxCollider>(); }
        static Collision Contact(GameObject other)
        {
            var r = other.GetComponents<Rigidbody>();
            return new Collision { gameObject = other, collider = ColliderOf(other), transform = other.transform, rigidbody = r.Length > 0 ? r[0] : null };
        }

        static void MouseHit(GameObject go)
        {
            var old = Input.ScriptedHit;
            if (old == go) return;
            Input.ScriptedHit = go;
            if (old != null) Send(old, "OnMouseExit", null, false);
            if (go != null) Send(go, "OnMouseEnter", null, false);
        }

        static List<GameObject> Chain(GameObject go)
        {
            var l = new List<GameObject>();
            for (var t = go != null ? go.transform : null; t != null; t = t.parent) l.Add(t.gameObject);
            return l;
        }

        static void Hover(GameObject go)
        {
            MouseHit(null);
            var old = Input.UiHover;
            if (old == go) return;
            List<GameObject> oc = Chain(old), nc = Chain(go);
            var p = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
            foreach (var g in oc) if (!nc.Contains(g)) ExecuteEvents.Execute(g, p, ExecuteEvents.pointerExitHandler);
            Input.UiHover = go;
            p.pointerEnter = go;
            foreach (var g in nc) if (!oc.Contains(g)) ExecuteEvents.Execute(g, p, ExecuteEvents.pointerEnterHandler);
        }

        static PointerEventData Pointer(GameObject go)
        {
            Hover(go);
            Vector2 pos = Input.mousePosition;
            var rr = new RaycastResult { gameObject = go, worldPosition = go.transform.position, screenPosition = pos };
            return new PointerEventData(EventSystem.current) { position = pos, pressPosition = pos, pointerCurrentRaycast = rr, pointerPressRaycast = rr, pointerEnter = go };
        }

        static void Press(GameObject go, PointerEventData p)
        {
            Input.Press(KeyCode.Mouse0);
            p.eligibleForClick = true;
            var es = EventSystem.current;
            if (es != null && ExecuteEvents.GetEventHandler<ISelectHandler>(go) != es.currentSelectedGameObject) es.SetSelectedGameObject(null, p);
            var pressed = ExecuteEvents.ExecuteHierarchy(go, p, ExecuteEvents.pointerDownHandler);
            if (pressed == null) pressed = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            p.pointerPress = pressed; p.rawPointerPress = go;
            p.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (p.pointerDrag != null) ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.initializePotentialDrag);
        }

        static void Release(GameObject go, PointerEventData p)
        {
            ExecuteEvents.Execute(p.pointerPress, p, ExecuteEvents.pointerUpHandler);
            var click = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            if (click != null && p.pointerPress == click && p.eligibleForClick) ExecuteEvents.Execute(click, p, ExecuteEvents.pointerClickHandler);
            else if (p.pointerDrag != null && p.dragging) ExecuteEvents.ExecuteHierarchy(go, p, ExecuteEvents.dropHandler);
            p.eligibleForClick = false; p.pointerPress = null; p.rawPointerPress = null;
            if (p.pointerDrag != null && p.dragging) ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.endDragHandler);
            p.dragging = false; p.pointerDrag = null;
        }
    }
}
