/*
 * Camera-controller helpers: delegate types plus coroutines that save a PNG screenshot, run a
 * callback after a delay, and switch into XR by loading a device and spawning a VR rig.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.XR;

public partial class CameraMain_S : MonoBehaviour
{
	struct RECT
	{
		public int left;

		public int top;

		public int right;

		public int bottom;
	}

	private delegate void Fun();

	public delegate void ChangeFrame(float fps);

	public delegate void ChangeQuality(int i);

	private IEnumerator CameraScreenShotSava(string fileName)
	{
		// ReadPixels needs the finished frame, so the capture waits until rendering ends.
		yield return new WaitForEndOfFrame();
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		texture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0, false);
		texture.Apply();
		byte[] bytes = texture.EncodeToPNG();
		File.WriteAllBytes(fileName, bytes);
		Debug.Log("Screenshot saved: " + fileName);
	}

	private IEnumerator delay(float time, Fun function)
	{
		yield return new WaitForSeconds(time);
		if (function != null)
		{
			function();
		}
	}

	private IEnumerator ChangeDevice(string name)
	{
		XRSettings.LoadDeviceByName(name);
		// The loaded device takes effect next frame, so enabling XR waits one frame.
		yield return null;
		XRSettings.enabled = true;
		GameObject rig = (GameObject)Instantiate(Resources.Load("VRRig"), new Vector3(0f, -0.8587947f, -0.3f), Quaternion.identity);
		// Only direct children are checked, and a later child named "Head" overwrites an earlier
		// one.
		foreach (Transform child in rig.transform)
		{
			if (child.name == "Head")
			{
				ShowLine.VR_Head = child.gameObject;
			}
		}
		Lab3D.mouseState = 0;
		isFirstMouseDown = false;
		ChangeLEDShow(Lab3D.showModel);
	}
}
