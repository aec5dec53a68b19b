/*
 * Trigger callbacks advance a three-step placement state kept on the phy_gao_043 singleton: first
 * the parent object, then yuanHuan or middleZhuZi, which count only once peiYangMingOn is set.
 * Each step sets its flag, moves the placed object to layer 0 and clears ShowLine.UseObj. Entering
 * the trigger completes a step at once, while staying in it completes the step only after a
 * position check.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class phy_gao_043_PeiYangMing : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnTriggerEnter(Collider other)
	{
		// Each branch matches the other collider against a name from KX0HrYNeb; checking the
		// step's own flag first stops it from firing twice.
		if (other.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65040) && !phy_gao_043.instance.peiYangMingOn)
		{
			phy_gao_043.instance.peiYangMingOn = true;
			// Layer 0 is Unity's Default layer.
			transform.parent.gameObject.layer = 0;
			ShowLine.UseObj = null;
		}
		else if (other.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65054) && !phy_gao_043.instance.yuanHuanOn && phy_gao_043.instance.peiYangMingOn)
		{
			phy_gao_043.instance.yuanHuanOn = true;
			phy_gao_043.instance.yuanHuan.gameObject.layer = 0;
			ShowLine.UseObj = null;
		}
		else if (other.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65074) && !phy_gao_043.instance.middleOn && phy_gao_043.instance.peiYangMingOn)
		{
			phy_gao_043.instance.middleOn = true;
			phy_gao_043.instance.middleZhuZi.gameObject.layer = 0;
			ShowLine.UseObj = null;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnTriggerStay(Collider other)
	{
		if (other.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65040) && !phy_gao_043.instance.peiYangMingOn)
		{
			// Here the parent must be low enough: at y 0.05 the step completes, at 0.07 it waits.
			if (transform.parent.position.y < 0.06f)
			{
				phy_gao_043.instance.peiYangMingOn = true;
				transform.parent.gameObject.layer = 0;
				ShowLine.UseObj = null;
			}
		}
		else if (other.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65054) && !phy_gao_043.instance.yuanHuanOn && phy_gao_043.instance.peiYangMingOn)
		{
			if (phy_gao_043.instance.yuanHuan.position.y < 0.0675f)
			{
				phy_gao_043.instance.yuanHuanOn = true;
				phy_gao_043.instance.yuanHuan.gameObject.layer = 0;
				ShowLine.UseObj = null;
			}
		}
		else if (other.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65074) && !phy_gao_043.instance.middleOn && phy_gao_043.instance.peiYangMingOn)
		{
			// Besides the height test, the step also completes when x differs from -0.1 and
			// Lab3D.mouseState is not 1.
			if (phy_gao_043.instance.middleZhuZi.position.y < 0.105f || (phy_gao_043.instance.middleZhuZi.position.x != -0.1f && Lab3D.mouseState != 1))
			{
				phy_gao_043.instance.middleOn = true;
				phy_gao_043.instance.middleZhuZi.gameObject.layer = 0;
				ShowLine.UseObj = null;
			}
		}
	}
}
