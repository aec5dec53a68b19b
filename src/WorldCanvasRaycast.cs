using UnityEngine;

// The raycaster of a world-space canvas, switched on in VR where the canvas's GraphicRaycaster is
// switched off; the labs use only its `enabled`. No VR pointer here.
public class WorldCanvasRaycast : MonoBehaviour
{
}
