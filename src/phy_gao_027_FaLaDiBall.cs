/*
 * Sets faLaDiQ on the phy_gao_027 singleton to 90 on each physics step that a collider with a
 * fixed encoded name stays in this trigger, but only while the speed slider is above zero.
 */
using System;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_027_FaLaDiBall : MonoBehaviour
{
    private void Start()
	{
	}
	private void Update()
	{
	}
	public void OnTriggerStay(Collider collision)
	{
		if (collision.gameObject.name == Encoding.UTF8.GetString(Convert.FromBase64String("57ylvLWQ77yS77yT")))
		{
			if (phy_gao_027.instance.speedSlider.value > 0f)
			{
				phy_gao_027.instance.faLaDiQ = 90f;
			}
		}
	}
}
