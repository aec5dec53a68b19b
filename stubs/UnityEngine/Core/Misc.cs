// Stand-in for Unity's Time, Application, Debug, PlayerPrefs, Resources and TextAsset (engine not available here):
// a simulated clock (1/60 s a frame), console output, PlayerPrefs kept in a text file, Resources read from
// <dataDir>/Resources (text) or given as blank placeholders (art, prefabs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        internal static float dt = 1 / 60f, udt = 1 / 60f;
        public static float deltaTime => Host.inFixed ? fixedDeltaTime : dt;
        public static float unscaledDeltaTime => udt;
        public static float time => (float)(Host.inFixed ? Host.fixedTime : Host.time);
        public static float realtimeSinceStartup => (float)Host.unscaledTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
        public static int frameCount => Host.Frame;
    }

    public static class Application
    {
        public static void Quit() => Host.Quit();
        public static string dataPath => Host.Folder("Data");
        public static string persistentDataPath => Host.Folder("persistent");
        public static int targetFrameRate { get; set; } = -1;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        /// <summary>
        /// The body is empty in this stub, so nothing is called. Unity calls the named JavaScript
        /// function in the page that hosts a web player build.
        /// </summary>
        public static void ExternalCall(string functionName, params object[] args) { }
    }

    public static class Debug
    {
        static string S(object m) => m == null ? "Null" : m.ToString();
        public static void Log(object message) => Console.WriteLine("[Log] " + S(message));
        public static void LogWarning(object message) => Console.WriteLine("[Warning] " + S(message));
        public static void LogError(object message) => Console.WriteLine("[Error] " + S(message));
        /// <summary>
        /// DrawRay and DrawLine have empty bodies in this stub, so nothing is drawn. Unity draws
        /// these lines in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0) { }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> d = new Dictionary<string, string>();
        static string file;
        static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unesc(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
                if (s[i] == '\\' && i + 1 < s.Length) { char c = s[++i]; b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c); }
                else b.Append(s[i]);
            return b.ToString();
        }
        internal static void Load(string path)
        {
            file = path; d.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path)) { var p = line.Split('\t'); if (p.Length == 3) d[Unesc(p[0])] = p[1] + "\t" + p[2]; }
        }
        static void Save()
        {
            // This stub rewrites the whole file after every change. Unity writes PlayerPrefs to
            // disk on quit or on PlayerPrefs.Save.
            try { var b = new StringBuilder(); foreach (var kv in d) b.Append(Esc(kv.Key)).Append('\t').Append(kv.Value).Append('\n'); File.WriteAllText(file, b.ToString()); }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: " + e.Message); }
        }
        public static bool HasKey(string key) => d.ContainsKey(key);
        public static void DeleteKey(string key) { if (d.Remove(key)) Save(); }
        public static void DeleteAll() { d.Clear(); Save(); }
        public static void SetInt(string key, int value) { d[key] = "int\t" + value; Save(); }
    }

    public static class Resources
    {
        /// <summary>
        /// With no type given, this stub takes a type hint from the calling method's body. Unity
        /// loads whatever asset is found at the path.
        /// </summary>
        public static Object Load(string path) => Host.LoadRes(path, CastAfter(new System.Diagnostics.StackFrame(1)));
        static Type CastAfter(System.Diagnostics.StackFrame f)
        {
            var m = f.GetMethod(); var il = m?.GetMethodBody()?.GetILAsByteArray(); int k = f.GetILOffset() + 5;
            while (il != null && k > 4 && k < il.Length - 4 && (il[k] == 0x00 || il[k] == 0x28)) k += il[k] == 0x00 ? 1 : 5;
            if (il == null || k <= 4 || k >= il.Length - 4 || (il[k] != 0x74 && il[k] != 0x75)) return null;
            var t = m.Module.ResolveType(BitConverter.ToInt32(il, k + 1), m.DeclaringType?.GetGenericArguments(), m.IsGenericMethod ? m.GetGenericArguments() : null);
            return typeof(Object).IsAssignableFrom(t) && t != typeof(Object) ? t : null;
        }
        public static Object Load(string path, Type systemTypeInstance) => Host.LoadRes(path, systemTypeInstance);
        public static T Load<T>(string path) where T : Object => Host.LoadRes(path, typeof(T)) as T;
    }

    public class TextAsset : Object
    {
        readonly string t; readonly byte[] b;
        public TextAsset() : this("") { }
        public TextAsset(string text) { t = text; }
        internal TextAsset(byte[] bytes)
        {
            b = bytes;
            using (var r = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true)) t = r.ReadToEnd();
        }
        public string text => t;
        public byte[] bytes => b ?? Encoding.UTF8.GetBytes(t ?? "");
        public override string ToString() => t;
    }
}
