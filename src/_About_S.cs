/*
 * Measures the frame rate and shows it in both the Chinese and English text fields. Update counts
 * frames; once more than updateInterval seconds of real time have passed, it divides the count by
 * the elapsed time, shows the result and starts a new count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Net.NetworkInformation;


public class _About_S : MonoBehaviour
{
    public Text textWWW;
    public Text textUnderLine;
    public Text textFPS;
    public Text textFPS_EN;
    public Text support;
    public Text assit;
    public Text framerate;
    public Text about;
    public Text company;
    public Image logo;

    public float updateInterval = 5f;

    private double lastInterval;
    private int frames = 0;
    private float fps;

    public Transform CN;
    public Transform EN;

    void Start()
    {
        // realtimeSinceStartup ignores Time.timeScale, so the rate is still measured while time is
        // scaled or paused.
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    void Update()
    {
        ++frames;

        float timeNow = Time.realtimeSinceStartup;

        if (timeNow > lastInterval + updateInterval)
        {
            // For example, 300 frames over 5.2 seconds gives 57.69, shown as "57.7".
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;

            textFPS.text = fps.ToString("0.0");

            textFPS_EN.text = fps.ToString("0.0");
        }
    }

    public void OnWWWEnter()
    {
    }

    public void OnWWWExit()
    {
    }

    public void OnWWWClick()
    {
    }
}
