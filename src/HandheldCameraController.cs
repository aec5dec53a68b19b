using UnityEngine;

// The camera rig controller on lab 100's main camera (phy_gao_100.ChangeViewPos):
// the pose the camera is moved to, the rig object that follows it and the rotation it starts from.
public class HandheldCameraController : MonoBehaviour
{
    public Vector3 targetPos;
    public Transform mainCameraPositon;
    public Quaternion previousRot;
}
