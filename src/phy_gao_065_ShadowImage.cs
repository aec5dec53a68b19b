/*
 * Shows one shared marker image at whichever object calls BiaoShowImage, or hides it on a repeat
 * call from the same spot, and records the choice in phy_gao_065.instance.clearInt. The marker and
 * canSetFalse are static, so every instance shares them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class phy_gao_065_ShadowImage : MonoBehaviour {
    public static bool canSetFalse;
    public static Transform biaoImageTra;
    void Start() {
        canSetFalse = (false);
        if (GameObject.Find(
                $"UIGameObject/phy_gao_065/SetUp/ShadowImage/Image1") !=
            (null)) {
            biaoImageTra =
                GameObject.Find(
                    $"UIGameObject/phy_gao_065/SetUp/ShadowImage/Image1").transform;
        }
    }

    /// <summary>
    /// Retries the scene lookup each frame until the marker exists, since it may be absent when
    /// Start runs.
    /// </summary>
    void Update() {
        if ((biaoImageTra) == (null)) {
            GameObject biaoImageObj =
                GameObject.Find($"UIGameObject/phy_gao_065/SetUp/ShadowImage/Image1");
            if (biaoImageObj != null) {
                biaoImageTra = biaoImageObj.transform;
            }
        }
    }

    /// <summary>
    /// The parent's name must parse as an int: a parent named "2" stores 3, and hiding stores -1.
    /// </summary>
    public void BiaoShowImage() {
        if (biaoImageTra.gameObject.activeSelf &&
            ((biaoImageTra.position) == (this.transform.position))) {
            biaoImageTra.gameObject.SetActive(false);
            phy_gao_065.instance.clearInt = -1;
            return;
        }

        canSetFalse = (false);
        StartCoroutine(SetActive());
        biaoImageTra.position = (this.transform.position);
        phy_gao_065.instance.clearInt =
            (int.Parse(
                ((this.transform.parent).name))) + 1;
    }

    /// <summary>
    /// canSetFalse turns true only half a second after the marker appears.
    /// </summary>
    IEnumerator SetActive() {
        yield return new WaitForEndOfFrame();
        ((biaoImageTra).gameObject).SetActive(true);
        yield return new WaitForSeconds(0.5f);
        canSetFalse = (true);
    }
}
