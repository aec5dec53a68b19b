/*
 * Each time the mouse is released, moves the two objects held by _phy_gao_093 between a fixed
 * local position and the local positions Start read from the objects under _______KuaiJianFaSong.
 * Each move writes both the transform and its TCControler, so the two stay equal.
 */
using UnityEngine;

public partial class OnTriggerCtrl : MonoBehaviour
{
    public phy_gao_093 _phy_gao_093;
    public bool CanEnter001;
    public bool CanEnter002;
    /// <summary>
    /// Set once mouseState reads 1, then cleared when mouseState returns to 0. This turns each
    /// press and release into a single toggle.
    /// </summary>
    private bool IsFirstFrameUp = false;
    private Vector3 PianZhenPian001StartLocalPos, PianZhenPian002StartLocalPos;

    void Start()
    {
		// Read once in Start. This is the position that the else branches restore.
		PianZhenPian001StartLocalPos = GameObject.Find ("_______KuaiJianFaSong").transform.Find ("_______PianZhen").transform.localPosition;
		PianZhenPian002StartLocalPos = GameObject.Find ("_______KuaiJianFaSong").transform.Find ("_______PianZhen (1)").transform.localPosition;
    }
		
	void Update()
	{
		if (Lab3D.mouseState == 1 && !IsFirstFrameUp) {
			IsFirstFrameUp = true;
		}

		// Continues only on the first frame where mouseState is 0 after a frame at 1. Frames while
		// the button is held, or idle frames, exit here.
		if (Lab3D.mouseState != 0 || !IsFirstFrameUp) {
			return;
		}

		IsFirstFrameUp = false;

		// The x value picks the target. A placed object has x 0.012, which is below 0.07, so the
		// next release sends it back to the start position.
		if (_phy_gao_093.PianZhenPian001.transform.localPosition.x < 0.07) {
			_phy_gao_093.PianZhenPian001.transform.localPosition = new Vector3 (0.012f, -0.007f, 0.004f);
			_phy_gao_093.PianZhenPian001.GetComponent<TCControler> ().localPosition = new Vector3 (0.012f, -0.007f, 0.004f);
		} else {
			_phy_gao_093.PianZhenPian001.transform.localPosition = PianZhenPian001StartLocalPos;
			_phy_gao_093.PianZhenPian001.GetComponent<TCControler> ().localPosition = PianZhenPian001StartLocalPos;
		}

		if (_phy_gao_093.PianZhenPian002.transform.localPosition.x < 0.07) {
			_phy_gao_093.PianZhenPian002.transform.localPosition = new Vector3 (-0.012f, -0.007f, -0.004f);
			_phy_gao_093.PianZhenPian002.GetComponent<TCControler> ().localPosition = new Vector3 (-0.012f, -0.007f, -0.004f);
		} else {
			_phy_gao_093.PianZhenPian002.transform.localPosition = PianZhenPian002StartLocalPos;
			_phy_gao_093.PianZhenPian002.GetComponent<TCControler> ().localPosition = PianZhenPian002StartLocalPos;
		}
	}

    public void OnTriggerEnter(Collider other)
    {
    }

    public void OnTriggerExit(Collider other)
    {
    }
}
