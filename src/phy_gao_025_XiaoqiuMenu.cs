/// <summary>
/// Each frame, moves this object to the xiaoqiu transform's world position, ignoring rotation.
/// </summary>
public class phy_gao_025_XiaoqiuMenu : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform xiaoqiu;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.position = xiaoqiu.transform.position;
		_ = Lab3D.mouseState;
	}
}
