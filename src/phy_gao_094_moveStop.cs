/*
 * Switches the shared phy_gao_094 instance between two states. StopMove zeroes an animator
 * parameter and turns input back on for the three box colliders, the text and the slider.
 * SetActive turns the colliders and the slider off again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class phy_gao_094_moveStop : MonoBehaviour {

	void Start () {
        
    }
	
	void Update () {
		
	}

    /// <summary>
    /// 停止移动，恢复交互
    /// </summary>
    public void StopMove() {
        // The animator parameter is zeroed before input is re-enabled, and isfull is set to true
        // last.
        phy_gao_094.instance.move.GetComponent<Animator>().SetFloat(Base64.Decode(Base64.KX0HrYNeb), 0);
        phy_gao_094.instance.min.GetComponent<BoxCollider>().enabled = true;
        phy_gao_094.instance.middle.GetComponent<BoxCollider>().enabled = true;
        phy_gao_094.instance.max.GetComponent<BoxCollider>().enabled = true;
        phy_gao_094.instance.text.SetActive(true);
        phy_gao_094.instance.openButton.GetComponent<Slider>().interactable = true;
        phy_gao_094.instance.isfull = true;
    }

    /// <summary>
    /// 禁用物体碰撞体和滑动条
    /// </summary>
    public void SetActive() {
        // This never calls GameObject.SetActive; it only disables the three colliders and the
        // slider, leaving the text and isfull unchanged.
        phy_gao_094.instance.min.GetComponent<BoxCollider>().enabled = false;
        phy_gao_094.instance.middle.GetComponent<BoxCollider>().enabled = false;
        phy_gao_094.instance.max.GetComponent<BoxCollider>().enabled = false;
        phy_gao_094.instance.openButton.GetComponent<Slider>().interactable = false;
    }
}
