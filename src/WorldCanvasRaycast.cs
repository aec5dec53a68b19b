using UnityEngine;

// Missing project class (used by 91 files, only through `enabled`): the raycaster of a world-space
// canvas, switched on in VR where the canvas's GraphicRaycaster is switched off. No VR pointer here.
public class WorldCanvasRaycast : MonoBehaviour
{
}
