using UnityEngine;

/// <summary>
/// 样条网格（phy_gao_026 电场线）：场景里的脚本不在本工程中，这里只保留 phy_gao_026.Refresh 调用的 BuildMesh。
/// </summary>
public class splinebg : MonoBehaviour
{
    public void BuildMesh()
    {
    }
}
