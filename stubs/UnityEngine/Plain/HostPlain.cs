// Stand-in helper for the engine's plain parts (no Unity counterpart): resets their static settings on Host.Boot.
namespace UnityEngine
{
    public static partial class Host
    {
        internal static void ResetPlain()
        {
            Physics.Reset();
            RenderSettings.skybox = null; RenderSettings.ambientIntensity = 1; RenderSettings.ambientLight = default;
            RenderSettings.reflectionIntensity = 1; RenderSettings.reflectionBounces = 1;
            QualitySettings.level = 0; QualitySettings.antiAliasing = 0;
            Cursor.visible = true; Cursor.tex = null;
            AudioListener.pause = false;
            TextEditor.clipboard = null;
        }
    }
}
