/*
 * Refills the shared yanDianQiQ value while collider "gao_028_YDQQ_2" stays in this trigger and
 * the speed slider is above zero.
 */
using UnityEngine;

public class phy_gao_028_YanDianQiQiu : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnTriggerStay(Collider other)
	{
		if (other.name != "gao_028_YDQQ_2")
		{
			return;
		}
		if (!(phy_gao_028.instance.speedSlider.value > 0f))
		{
			return;
		}
		// Unity calls this each physics step during overlap, so the value stays at its maximum.
		phy_gao_028.instance.yanDianQiQ = phy_gao_028.instance.yanDianQiQMax;
	}
}
