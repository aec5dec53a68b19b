/*
 * Handles the buttons of a magnet scene whose shared state lives in the phy_gao_044 singleton
 * instance. The click handlers move and rotate its citie object, set refush after each pose
 * change, and flip the iscishiMove and isRotate flags. Update reads those flags every frame to
 * show or hide hand and to place exactly one of the waidian or neidian markers on citie. The show
 * button works separately, using the local num to toggle cichangLine and relabel both the normal
 * and VR buttons.
 */
using UnityEngine;
using UnityEngine.UI;
public class phy_gao_044_Button : MonoBehaviour {
	public GameObject putButton;
	public GameObject vrputButton;
	public GameObject showButton;
	public GameObject vrshowButton;
	public GameObject hand;
	public GameObject cichangLine;
	public GameObject waidian;
	public GameObject neidian;
	/// <summary>
	/// Show-button toggle state: 0 means the next click hides cichangLine, 1 means it shows it
	/// again.
	/// </summary>
	private int num;
	// Use this for initialization
	void Start () {
		num = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (phy_gao_044.instance.iscishiMove == true)
		{
             // The hand appears only when both isKaiguan and isDianyuan are set.
             if (phy_gao_044.instance.isKaiguan == true && phy_gao_044.instance.isDianyuan == true)
             {
                 hand.SetActive(true);
             }
             else
             {
                 hand.SetActive(false);
             }
             // isRotate chooses which marker is visible, so the rotate handler only needs to flip
             // the flag for the markers to follow on the next frame.
             if (phy_gao_044.instance.isRotate == true)
             {
                 waidian.SetActive(false);
                 neidian.SetActive(true);
             }
             else
             {
                 waidian.SetActive(true);
                 neidian.SetActive(false);
             }
             // Both markers are moved onto citie every frame, whether active or not.
             waidian.transform.position = phy_gao_044.instance.citie.transform.position;
             neidian.transform.position = phy_gao_044.instance.citie.transform.position;
         }
         else
         {
             hand.SetActive(false);
             waidian.SetActive(false);
             neidian.SetActive(false);
         }
        
	}
    public void OnPutButtonClick()
    {
        //脉冲
        if (phy_gao_044.instance.iscishiMove == true)
        {
            // Returns citie to its rest pose and clears isRotate as well, so the next placement
            // starts unrotated.
            phy_gao_044.instance.citie.transform.position = new Vector3(0.75f,0.07f,0f);
            phy_gao_044.instance.citie.transform.eulerAngles = new Vector3(0, 00f, 0);
            phy_gao_044.instance.refush = true;
            waidian.SetActive(false);
            neidian.SetActive(false);
            phy_gao_044.instance.isRotate = false;
            phy_gao_044.instance.iscishiMove = false;
        }
        else
        {
            // Places citie in the unrotated pose that OnRotateButtonClick also restores, with hand
            // at the matching angle.
            phy_gao_044.instance.citie.transform.position = new Vector3(0.375f,0.23f,0f);
            phy_gao_044.instance.citie.transform.eulerAngles = new Vector3(0,90,90);
            phy_gao_044.instance.refush = true;
            hand.transform.eulerAngles = new Vector3(0, -90, -90);
            waidian.SetActive(true);
            phy_gao_044.instance.iscishiMove = true;
            phy_gao_044.instance.num01 = 1;
        }
    }
    public void OnRotateButtonClick()
    {
        //旋转
        if (phy_gao_044.instance.iscishiMove == true)
        {
            if (phy_gao_044.instance.isRotate == true)
            {
                phy_gao_044.instance.citie.transform.eulerAngles = new Vector3(0, 90, 90);
                hand.transform.eulerAngles = new Vector3(0, -90, -90);
                phy_gao_044.instance.refush = true;
                phy_gao_044.instance.isRotate = false;
            }
            else
            {
                // Turns citie's yaw from 90 to 270 degrees and flips hand's z angle from -90 to
                // 90.
                phy_gao_044.instance.citie.transform.eulerAngles = new Vector3(0, 270, 90);
                hand.transform.eulerAngles = new Vector3(0, -90, 90);
                waidian.SetActive(false);
                neidian.SetActive(true);
                phy_gao_044.instance.refush = true;
                phy_gao_044.instance.isRotate = true;
                phy_gao_044.instance.num02 = 1;
            }
        }
        else
        {
            phy_gao_044.TiShiTianJiaCiChang();
        }
    }
    public void OnShowButtonClick()
    {
        if (num == 0)
        {
            showButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[Lab3D.TIANJIACICHANG];
            vrshowButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[Lab3D.TIANJIACICHANG];
            cichangLine.SetActive(false);
            num = 1;
        }
        else
        {
            showButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[Lab3D.XIAOCICHANG];
            vrshowButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[Lab3D.XIAOCICHANG];
            cichangLine.SetActive(true);
            num = 0;
        }
        
    }
}
