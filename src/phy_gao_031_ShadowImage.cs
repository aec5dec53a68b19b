/*
 * Places a shared dial image on whichever object calls BiaoShowImage, or hides it if it is already
 * there, and reports the choice through phy_gao_031.instance.clearInt. The image is found by name
 * in Start and, if still missing, again in each Update; the static fields are shared by every
 * instance. Showing sets clearInt to the parent's name as a number and canSetFalse to true 0.3 s
 * later, while hiding sets clearInt to -1 after 0.3 s.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class phy_gao_031_ShadowImage : MonoBehaviour {
    public static bool canSetFalse;
    public static Transform biaoImageTra;//表盘上的图片

    void Start () {
        canSetFalse = false;
        if (GameObject.Find("phy_gao_031_ShadowImage_Start_piBiaoPan003_view_01_image") != null)//电位器的表盘
	        biaoImageTra = GameObject.Find("phy_gao_031_ShadowImage_Start_piBiaoPan003_view_01_image").transform;
    }

	// Update is called once per frame
	void Update () {
	    if(null == biaoImageTra && GameObject.Find("phy_gao_031_ShadowImage_Start_piBiaoPan003_view_01_image") != null)//电位器的表盘
	        biaoImageTra = GameObject.Find("phy_gao_031_ShadowImage_Start_piBiaoPan003_view_01_image").transform;
    }

    public void BiaoShowImage()
    {
        if (biaoImageTra.gameObject.activeSelf)
        {
            //如果表盘图的位置与电位器处的位置一样表示触碰到电位器
            if (biaoImageTra.position == transform.position)
            {
                biaoImageTra.gameObject.SetActive(false);
                StartCoroutine(SetMinus1());
                return;
            }
        }

        canSetFalse = false;
        StartCoroutine(SetActive());
        biaoImageTra.position = transform.position;
        // int.Parse throws if the parent's name is not an integer; a parent named "3" gives 3.
        phy_gao_031.instance.clearInt = int.Parse(transform.parent.name);
    }

    IEnumerator SetActive()
    {
        yield return new WaitForEndOfFrame();
        biaoImageTra.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        canSetFalse = true;
    }

    IEnumerator SetMinus1()
    {
        yield return new WaitForSeconds(0.3f);
        phy_gao_031.instance.clearInt = -1;
    }
}
