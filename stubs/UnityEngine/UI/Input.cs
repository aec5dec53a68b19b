// Stand-in for Unity's UnityEngine.Input and KeyCode (engine not available here): a scripted device. Nothing is
// pressed unless a scripted action (UI/HostInput.cs) presses it: a key or mouse button is down in the frame the action
// runs in and released (GetKeyUp) in the next, a held mouse (hold) at its release with OnMouseDrag every frame between;
// the mouse position moves only when scripted; axes read 0.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Minus = 45, Period = 46,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Equals = 61,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(),
            up = new HashSet<KeyCode>(), release = new HashSet<KeyCode>();
        static List<Action> queue = new List<Action>();
        internal static GameObject ScriptedHit, UiHover, Held;

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static float GetAxis(string axisName) => 0f;

        internal static void Queue(Action a) => queue.Add(a);
        internal static void Press(KeyCode k) { down.Add(k); held.Add(k); }
        internal static void Lift(KeyCode k) { held.Remove(k); up.Add(k); }

        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            foreach (var k in release) { held.Remove(k); up.Add(k); }
            release.Clear();
            var run = queue; queue = new List<Action>();
            foreach (var a in run)
                try { a(); } catch (Exception e) { Host.ReportException(e); }
            if (Held && !down.Contains(KeyCode.Mouse0)) Host.Send(Held, "OnMouseDrag", null, false);
        }

        internal static void EndFrame() { foreach (var k in down) if (k != KeyCode.Mouse0 || !Held) release.Add(k); }

        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); release.Clear(); queue.Clear();
            ScriptedHit = UiHover = Held = null;
            mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            EventSystem.Reset();
        }
    }
}
