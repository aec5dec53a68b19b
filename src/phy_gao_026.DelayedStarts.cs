/*
 * Entry points that start the delayed coroutines on this MonoBehaviour, so each refresh or upgrade
 * step runs later rather than at once.
 */
using UnityEngine;

public partial class phy_gao_026
{

	/// <summary>
	/// 开始对快的type 2线性进行刷新
	/// </summary>
	private void NowRefreshQiuXingType2(float delayTime)
	{

		// A zero or negative delay is replaced by 1 before the coroutine starts.
		if (delayTime > 0)
			this.StartCoroutine(this.RefreshLineType2WithDelay(delayTime));
		else
		{
			this.StartCoroutine(this.RefreshLineType2WithDelay(1f));
		}
	}







	private void NowRefreshQiuXingType3(float delayTime)
	{

		if (delayTime > 0)
			this.StartCoroutine(this.RefreshLineType3WithDelay(delayTime));
		else
		{
			this.StartCoroutine(this.RefreshLineType3WithDelay(1f));
		}
	}


	public void ResetAllLineLocks()
	{
		this.StartCoroutine(this.RefreshAllLineLocksAgain());
	}


	/// <summary>
	/// 补轨升级2
	/// </summary>
	private void ResetAllLineLocks2()
	{
		this.StartCoroutine(this.RefreshAllLineLocksAgain2());
	}

	/// <summary>
	/// 补轨升级2 进行盖2
	/// </summary>
	public void BuZhouErGaiStart()
	{
        // Passes 1 as the argument, while the coroutine itself waits five seconds.
        this.StartCoroutine(this.BuZhouErGaiWithDelay(1));
	}


	/// <summary>
	/// 补轨升级3 进行盖3
	/// </summary>
	public void BuZhouSanGaiStart()
	{
		this.StartCoroutine(this.BuZhouSanGaiWithDelay(1));
	}


}
