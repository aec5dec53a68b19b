using System;

namespace WebGL_JD
{
    /// <summary>
    /// Which user id the WebGL login sends (WebGL_Mgr.syID).
    /// </summary>
    public enum SyID
    {
        唯一标识 = 0
    }

    /// <summary>
    /// HTTP settings of WebGL_Mgr, set in the Inspector.
    /// </summary>
    [Serializable]
    public class Configuration
    {
    }

    /// <summary>
    /// Settings of one subject (WebGL_Mgr.config_Subject).
    /// </summary>
    public class Configuration_Subject
    {
    }
}
