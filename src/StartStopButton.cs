/*
 * Holds the shared start/pause flag and playback speed: Update ties Time.timeScale to a slider
 * every frame, and StartStop toggles isStart while swapping both the normal and the VR button
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartStopButton : MonoBehaviour
{
    public static StartStopButton instance;

    public bool isStart=false;
	public Text startStopButtonText;
    public Text vrstartStopButtonText;

    public float time;
    // Use this for initialization
    void Start()
    {
        // Other scripts read isStart through instance, which is set only once this Start has run.
        instance = this;
        time = 0f;
    }
    // Update is called once per frame
    void Update()
    {
        // Time scale is 0.2 plus 0.8 times the slider value, so 0 gives 0.2 and 0.5 gives 0.6; it
        // is written only when it differs.
        if (Time.timeScale != 0.2f + 0.8f * phy_gao_004.instance.playSpeedSlider.value)
        {
            Time.timeScale = 0.2f + 0.8f * phy_gao_004.instance.playSpeedSlider.value;
        }
    }
    /// <summary>
    /// Each call flips isStart and shows the pause text while running and the start text while
    /// stopped.
    /// </summary>
    public void StartStop()
    {
        if (!isStart)
        {
            isStart = true;
            startStopButtonText.text = Lab3D.languagesDic["GAOLAB3D_PAUSESIM"];
            vrstartStopButtonText.text = Lab3D.languagesDic["GAOLAB3D_PAUSESIM"];
        }
        else
        {
            isStart = false;
            startStopButtonText.text = Lab3D.languagesDic["GAOLAB3D_STARTSIM"];
            vrstartStopButtonText.text = Lab3D.languagesDic["GAOLAB3D_STARTSIM"];
        }
    }
}
