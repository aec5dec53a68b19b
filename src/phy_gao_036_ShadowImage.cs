/*
 * Moves one shared marker image onto whichever point is aimed at, or hides it when the same point
 * is aimed at again. All instances share the static image reference and the canSetFalse flag, so
 * the last aimed point wins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class phy_gao_036_ShadowImage : MonoBehaviour {

    public static bool canSetFalse;
    public static Transform biaoImageTra;

    void Start () {
        canSetFalse = false;
        if (GameObject.Find("Image")!=null)
        {
            biaoImageTra = GameObject.Find("Image").transform;
        }
    }

    void Update () {
        // The image may not exist yet in Start, so each frame looks it up again until it is found.
        if (biaoImageTra == null)//实时取一次Image物体 Image物体实例化时，注册
        {
            GameObject imageObj = GameObject.Find("Image");//跨场景找物体
            if (imageObj != null)
            {
                biaoImageTra = imageObj.transform;
            }
        }

    }

    /// <summary>
    /// Calling this before the image is found throws, and the parent's name must parse as an
    /// integer.
    /// </summary>
    public void BiaoShowImage()//瞄准显示Image
    {
        if (biaoImageTra.gameObject.activeSelf==false || biaoImageTra.position!= transform.position)
        {
            canSetFalse = false;
            StartCoroutine(nameof(SetActive));
            // The image moves at once but only shows at the end of the frame.
            biaoImageTra.position = transform.position;
            //表示瞄准了点，第几个点
            phy_gao_036.instance.clearInt = int.Parse(transform.parent.name);
        }
        else
        {
            biaoImageTra.gameObject.SetActive(false);
            phy_gao_036.instance.clearInt = -1;//初始清除
        }
    }
    IEnumerator SetActive()
    {
        yield return new WaitForEndOfFrame();
        biaoImageTra.gameObject.SetActive(true);
        yield return new WaitForSeconds((0.3f));//为了等它奇偶编号不显示
        // Set only 0.3 seconds after the image is shown.
        canSetFalse = true;
    }
}
