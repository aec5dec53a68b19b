/*
 * Shows an on-screen frame rate, averaging frame time over batches of frames rather than reporting
 * each frame.
 */
using UnityEngine;

public class ShowFPSSelf : MonoBehaviour
{
	public bool showFPS;

	public int frequencyFPS;

	private int frameCounter;

	private float fps;

	private float frameTimeAccumulator;

	private float frameTime;

	private void OnGUI()
	{
		if (!showFPS)
		{
			return;
		}
		frameCounter++;
		frameTimeAccumulator += Time.deltaTime;
		// The average covers frequencyFPS + 1 frames; before the first batch completes, frameTime
		// is still 0.
		if (frameCounter > frequencyFPS)
		{
			frameTime = frameTimeAccumulator / frameCounter;
			frameTimeAccumulator = 0f;
			frameCounter = 0;
		}
		fps = 1f / frameTime;
		GUI.Label(new Rect(0f, 0f, 100f, 30f), string.Format("{0}", fps));
	}
}
