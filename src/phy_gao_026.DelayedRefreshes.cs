/*
 * Coroutines that wait a short fixed time and then rebuild spline track meshes or run upgrade
 * steps. Each is started by its matching starter method, so the work runs in a later frame rather
 * than inside the caller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class phy_gao_026 : MonoBehaviour
{
	/// <summary>
	/// 重生线性的快的type 2
	/// </summary>
	private IEnumerator RefreshLineType2WithDelay(float delayTime)
	{
		// Waits 0.05 seconds, then runs the A refresh before the B refresh, both for type 2.
		yield return new WaitForSeconds(0.05f);
		//-----------------------------------------
		//执行第一个刷新
		this.RefreshQiuXingDaoTiA(2);
		//执行第二个刷新
		this.RefreshQiuXingDaoTiB(2);
	}








	private IEnumerator RefreshLineType3WithDelay(float delayTime)
	{
		// Same sequence as type 2, passing 3 to both refreshes.
		yield return new WaitForSeconds(0.05f);
		//-----------------------------------------
		//执行第一个刷新
		this.RefreshQiuXingDaoTiA(3);
		//执行第二个刷新
		this.RefreshQiuXingDaoTiB(3);
	}



    private IEnumerator RefreshAllLineLocksAgain()
    {
        yield return new WaitForSeconds(0.05f);
        //-----------------------------------------

        for (int m = 0; m < 3; m++)
        {
            // Refreshes every spline mesh under each of the first three children of refreshTra.
            // refreshTra needs at least three children, and each grandchild needs a
            // SplinePathMeshBuilder.
            for (int k = 0; k < this.refreshTra.GetChild(m).childCount; k++)
            {

                this.refreshTra.GetChild(m).GetChild(k).GetComponent<SplinePathMeshBuilder>().Refresh();
            }
        }
        // Dot locks are reset only after all meshes have been refreshed.
        this.ResetDotLock();
    }




	private IEnumerator RefreshAllLineLocksAgain2()
    {
		yield return new WaitForSeconds(0.05f);
		//-----------------------------------------

		for (int m = 1; m < 3; m++)
        {
			// Only children 1 and 2 under the first grandchild of buGuiZeDaoTiDianJiHeTra are
			// refreshed; child 0 is skipped.
			for (int k = 0; k < this.buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetChild(m).childCount; k++)
			{

               this.buGuiZeDaoTiDianJiHeTra.GetChild(0).GetChild(0).GetChild(m).GetChild(k).GetComponent<SplinePathMeshBuilder>().Refresh();
            }
        }
		this.ResetDotLock();
	}



    //---------------------
    /// <summary>
    /// 补轨升级的2盖
    /// </summary>
    /// <returns></returns>
    private IEnumerator BuZhouErGaiWithDelay(float tim)
    {
        // Waits five seconds before running BuZhouErGai.
        yield return new WaitForSeconds(5f);
        //------------------
        this.BuZhouErGai();
    }


    /// <summary>
    /// 补轨升级的3盖
    /// </summary>
    /// <returns></returns>
    private IEnumerator BuZhouSanGaiWithDelay(float tim)
    {
        // Waits five seconds before running BuZhouSanGai.
        yield return new WaitForSeconds(5f);
        //------------------
        this.BuZhouSanGai();
    }
}
