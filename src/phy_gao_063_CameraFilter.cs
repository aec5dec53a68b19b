using UnityEngine;

// 显微镜摄像机上的模糊滤镜：离焦越远 Radius 越大，对准焦距后关闭
public class phy_gao_063_CameraFilter : MonoBehaviour
{
    public int Radius;
}
