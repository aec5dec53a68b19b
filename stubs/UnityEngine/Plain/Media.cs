// Stand-in for Unity's audio, animation, video, XR/VR, SystemInfo and TextEditor (UnityEngine.AudioSource,
// Animator, Animation, UnityEngine.Video, UnityEngine.XR, UnityEngine.VR ...) — engine not available here.
// Plain data: nothing is played; parameters and states are stored; there is no headset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public class AudioBehaviour : Behaviour { }
    public class AudioSource : AudioBehaviour
    {
        public bool isPlaying { get; private set; }
        public float time { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        /// <summary>
        /// isPlaying stays true until Stop and time never advances, whereas Unity clears isPlaying
        /// when a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() { isPlaying = false; time = 0; }
    }
    public class AudioListener : AudioBehaviour { public static bool pause { get; set; } }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        internal readonly HashSet<string> triggers = new HashSet<string>();
        internal string state;
        internal float stateTime;
        public float speed { get; set; } = 1;
        /// <summary>
        /// Any name is stored and read back, whereas Unity keeps only the controller's parameters
        /// and warns on others.
        /// </summary>
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public void SetTrigger(string name) => triggers.Add(name);
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; stateTime = normalizedTime; }
    }

    public class Animation : Behaviour
    {
        internal bool playing;
        public bool Play() => playing = true;
        public void Stop() => playing = false;
    }

    public static class SystemInfo
    {
        static string id;
        public static string deviceUniqueIdentifier => id ??= Id();
        static string Id()
        {
            string s = Environment.MachineName;
            try { if (File.Exists("/etc/machine-id")) s = File.ReadAllText("/etc/machine-id").Trim(); } catch (IOException) { }
            return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant();
        }
    }

    public class TextEditor
    {
        internal static string clipboard;
        public string text { get; set; } = "";
        public void OnFocus() { }
        public void Copy() => clipboard = text;
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { internal VideoClip() { } }
    public class VideoPlayer : Behaviour { public VideoClip clip { get; set; } }
}

namespace UnityEngine.XR
{
    public static class XRSettings
    {
        /// <summary>
        /// Sets are ignored and reads stay false, unlike Unity's setter.
        /// </summary>
        public static bool enabled { get => false; set { } }
        public static string loadedDeviceName => "";
        public static void LoadDeviceByName(string deviceName) { }
    }
}

namespace UnityEngine.VR
{
    public static class VRSettings
    {
        public static bool enabled { get => false; set { } }
        public static string loadedDeviceName => "";
        public static void LoadDeviceByName(string deviceName) { }
    }
}
