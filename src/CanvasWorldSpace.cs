/*
 * Each frame, picks the canvas raycast mode from the camera's IsChange flag, acting only when the
 * mode changes.
 */
using UnityEngine;

public class CanvasWorldSpace : MonoBehaviour
{
	private CanvasRayCast curRayCast;

	private void Update()
	{
		if (CameraMain_S.IsChange)
		{
			SelectRayCast(CanvasRayCast.World);
		}
		else
		{
			SelectRayCast(CanvasRayCast.Graphic);
		}
	}

	private void SelectRayCast(CanvasRayCast rayCast)
	{
		if (rayCast != curRayCast)
		{
			curRayCast = rayCast;
			DisPoseCanvasRayCast();
		}
	}

	private void DisPoseCanvasRayCast()
	{
		// Only the enum's zero value clears the world camera; other modes leave it set.
		if (curRayCast == default(CanvasRayCast))
		{
			GetComponent<Canvas>().worldCamera = null;
		}
	}
}
