/*
 * Context-menu helper that fills the attached LineRenderer with a circle of radius ridus.
 */
using UnityEngine;

public class phy_gao_045_LineRender : MonoBehaviour
{
	public float ridus;

	LineRenderer lr;

	//Debug绘制圆
	[ContextMenu("LineRender")]
	void TestLineRender()
	{
		//绘制精度
		Vector3[] pos = new Vector3[101];
		// Gives 100 steps of 3.6°; the 101st point repeats 0° as 360°, closing the circle, which
		// is centered 50 units along x.
		float Degst = 360f / (pos.Length - 1);
		for (int i = 0; i < pos.Length; i++)
		{
			float Deg = i * Degst * 2 * Mathf.PI / 360;
			pos[i] = transform.position + ridus * new Vector3(Mathf.Cos(Deg), Mathf.Sin(Deg), 0) + new Vector3(50f,0f,0f);
			Debug.Log(string.Format("{0}", i * Degst));
		}

		lr = transform.GetComponent<LineRenderer>();
		lr.positionCount = pos.Length;
		lr.SetPositions(pos);
	}
}
