// Stand-in for Unity's rendering types (UnityEngine.Renderer and its kinds, Material, Shader, Texture*, Sprite,
// Mesh, Light, TextMesh, ParticleSystem, RenderSettings, QualitySettings, Cursor, GUI) — engine not available
// here. Plain data: values are stored, nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
    public enum LightProbeUsage { Off, BlendProbes }
    public enum ReflectionProbeUsage { Off, BlendProbes }
}

namespace UnityEngine
{
    using UnityEngine.Rendering;

    public class Shader : Object
    {
        internal Shader() { }
        /// <summary>
        /// Find always returns a new Shader carrying the given name, even for names that match no
        /// shader, whereas Unity returns null when no shader of that name exists.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> p = new Dictionary<string, object>();
        internal Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            if (source == null) return;
            name = source.name; shader = source.shader; renderQueue = source.renderQueue;
            p = new Dictionary<string, object>(source.p);
        }
        T Get<T>(string k, T d) => p.TryGetValue(k, out var v) ? (T)v : d;
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get => Get("_Color", new Color(1, 1, 1, 1)); set => p["_Color"] = value; }
        public Texture mainTexture { get => Get<Texture>("_MainTex", null); set => p["_MainTex"] = value; }
        public Vector2 mainTextureOffset { get => Get("_MainTex.o", new Vector2(0, 0)); set => p["_MainTex.o"] = value; }
        public Vector2 mainTextureScale { get => Get("_MainTex.s", new Vector2(1, 1)); set => p["_MainTex.s"] = value; }
        public void SetColor(string name, Color value) => p[name] = value;
        public void SetFloat(string name, float value) => p[name] = value;
        public void SetTextureOffset(string name, Vector2 value) => p[name + ".o"] = value;
        public void SetTextureScale(string name, Vector2 value) => p[name + ".s"] = value;
        public void EnableKeyword(string keyword) => p["#" + keyword] = true;
    }

    public enum TextureFormat { RGB24 = 3 }

    public class Texture : Object
    {
        internal int w, h;
        public int width => w;
        public int height => h;
    }

    public class Texture2D : Texture
    {
        internal Texture2D() { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { w = width; h = height; }
        /// <summary>
        /// ReadPixels and Apply do nothing here, so the texture keeps no pixels, while Unity copies
        /// the active render target into the texture and uploads the change.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public void Apply() { }
    }

    public static class ImageConversion
    {
        /// <summary>
        /// Encodes a PNG of all-black pixels at the texture's width and height, each raised to at
        /// least 1, whatever was read in; Unity encodes the texture's actual pixel data.
        /// </summary>
        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            int w = Math.Max(1, tex.width), h = Math.Max(1, tex.height);
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + w * 3];
                for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            void Chunk(string type, byte[] data)
            {
                var t = new byte[4 + data.Length];
                for (int i = 0; i < 4; i++) t[i] = (byte)type[i];
                data.CopyTo(t, 4);
                uint crc = 0xFFFFFFFF;
                foreach (var b in t) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1)); }
                Be(png, (uint)data.Length); png.Write(t); Be(png, ~crc);
            }
            var ihdr = new MemoryStream();
            Be(ihdr, (uint)w); Be(ihdr, (uint)h); ihdr.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk("IHDR", ihdr.ToArray()); Chunk("IDAT", raw.ToArray()); Chunk("IEND", new byte[0]);
            return png.ToArray();
        }
        static void Be(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
    }

    public class RenderTexture : Texture
    {
        internal RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { w = width; h = height; }
    }

    public class Sprite : Object
    {
        Texture2D tex;
        internal Sprite() { }
        public Texture2D texture => tex ??= new Texture2D();
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { tex = texture };
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; }
        /// <summary>
        /// Both do nothing here: no normals are stored and no bounds are computed, while Unity
        /// derives them from the vertices and triangles.
        /// </summary>
        public void RecalculateNormals() { }
        public void RecalculateBounds() { }
    }

    public class MeshFilter : Component
    {
        Mesh m;
        public Mesh mesh { get => m ??= new Mesh(); set => m = value; }
    }

    public class Renderer : Component
    {
        Material[] ms;
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Returns the same Material object as sharedMaterial, so a change through either one
        /// reaches every user of that material; Unity's material getter gives this renderer its own
        /// copy.
        /// </summary>
        public Material material { get => ms != null && ms.Length > 0 && ms[0] != null ? ms[0] : (ms = new[] { new Material() })[0]; set => ms = new[] { value }; }
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] sharedMaterials { get => ms ?? new[] { material }; set => ms = value; }
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// Copies the shared mesh's vertices and triangles unchanged, with no skinning applied,
        /// while Unity bakes the mesh in its current bone pose.
        /// </summary>
        public void BakeMesh(Mesh mesh) { if (mesh != null && sharedMesh != null) { mesh.vertices = (Vector3[])sharedMesh.vertices.Clone(); mesh.triangles = (int[])sharedMesh.triangles.Clone(); } }
    }
    public class SpriteRenderer : Renderer { public Color color { get; set; } = new Color(1, 1, 1, 1); }

    public class LineRenderer : Renderer
    {
        internal Vector3[] pos = new Vector3[2];
        internal Color c0 = new Color(1, 1, 1, 1), c1 = new Color(1, 1, 1, 1);
        public float startWidth { get; set; } = 1;
        public float endWidth { get; set; } = 1;
        public void SetVertexCount(int count) => Array.Resize(ref pos, Math.Max(0, count));
        public int positionCount { get => pos.Length; set => SetVertexCount(value); }
        public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < pos.Length) pos[index] = position; }
        public void SetPositions(Vector3[] positions) { for (int i = 0; i < pos.Length && i < positions.Length; i++) pos[i] = positions[i]; }
        public void SetColors(Color start, Color end) { c0 = start; c1 = end; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Font font { get; set; }
        internal override string DumpContent() => text;
    }

    public struct ParticleCollisionEvent { public Vector3 intersection { get; internal set; } }

    public class ParticleSystem : Component
    {
        internal MinMaxCurve rate;
        internal bool paused, playing, loop = true;   // loop, duration: the main module's Looping and Duration (Unity's defaults)
        internal float duration = 5, playTime;
        // A non-looping system stops once its duration and its particles' lifetime have passed.
        public bool isPlaying => playing && (loop || Time.time < playTime + duration + startLifetime);
        /// <summary>
        /// Always 0 here, while Unity reports the number of live particles; Clear below likewise
        /// does nothing.
        /// </summary>
        public int particleCount => 0;
        public Color startColor { get; set; } = new Color(1, 1, 1, 1);
        public float startSpeed { get; set; } = 5;
        public float startSize { get; set; } = 1;
        public float startLifetime { get; set; } = 5;
        public int maxParticles { get; set; } = 1000;
        public EmissionModule emission => new EmissionModule { ps = this };
        public void Play() { if (!isPlaying) playTime = Time.time; playing = true; paused = false; }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { paused = isPlaying; playing = false; }
        public void Clear() { }

        public struct MinMaxCurve
        {
            public float constant { get; set; }
            public MinMaxCurve(float constant) { this.constant = constant; }
        }
        public struct EmissionModule
        {
            internal ParticleSystem ps;
            public MinMaxCurve rate { get => ps != null ? ps.rate : default; set { if (ps != null) ps.rate = value; } }
        }
    }

    public static class ParticlePhysicsExtensions
    {
        /// <summary>
        /// Both always return 0, so callers see no collision events, while Unity reports the events
        /// that were actually recorded.
        /// </summary>
        public static int GetSafeCollisionEventSize(this ParticleSystem ps) => 0;
        public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, ParticleCollisionEvent[] collisionEvents) => 0;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
        public static float ambientIntensity { get; set; } = 1;
        public static Color ambientLight { get; set; }
        public static float reflectionIntensity { get; set; } = 1;
        public static int reflectionBounces { get; set; } = 1;
    }

    public static class QualitySettings
    {
        internal static int level;
        public static int antiAliasing { get; set; }
        public static void SetQualityLevel(int index) => level = index;
    }

    public enum CursorMode { Auto }
    public static class Cursor
    {
        internal static Texture2D tex;
        public static bool visible { get; set; } = true;
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => tex = texture;
    }

    public class Event { }
    public static class GUI { public static void Label(Rect position, string text) { } }
}
