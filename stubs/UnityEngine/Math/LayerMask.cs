// Stand-in for Unity's UnityEngine.LayerMask (engine not available here): Unity's built-in layer numbers, a stable new number for any other name.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { ["Default"] = 0, ["TransparentFX"] = 1, ["Ignore Raycast"] = 2, ["Water"] = 4, ["UI"] = 5, ["PlayerControl"] = 8 };  // PlayerControl: the project's first user layer, tested as 8 by the labs
        internal static void Reset() { lock (layers) foreach (var k in new List<string>(layers.Keys)) if (layers[k] > 8) layers.Remove(k); }
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (layers)
            {
                if (!layers.TryGetValue(layerName, out int n)) layers[layerName] = n = layers.Count + 3;  // 9, 10, ...
                return n;
            }
        }
    }
}
