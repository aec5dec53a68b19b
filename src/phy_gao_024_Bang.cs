/*
 * Controls one object whose three dianHe children are switched on and off by QuDian, ShowDianHe1
 * to ShowDianHe3 and DianHeQingLing. DianHeQingLing also calls yanDianQi.BangQingChuDianHe.
 * StartMoCa turns the collider off and EndMoCa turns it back on and sets doesDaiDian. Trigger
 * contacts with objects named "Near" and "Trigger" play the animation and set yanDianQi's curIndex
 * and doesJieChu.
 */
using UnityEngine;
using DG.Tweening;

public class phy_gao_024_Bang : MonoBehaviour {
    public bool doesDaiDian;
    public Transform dianHe;
    public int curIndex;
    /// <summary>
    /// Lets one "Near" entry raise curIndex, then stays false until a "Trigger" contact sets it
    /// again.
    /// </summary>
    public bool doesDianHeMove;
    bool isMoving;
    public phy_gao_024_YanDianQi yanDianQi;
    Animation am;
    Rigidbody rb;

    private void Start() {
        am = GetComponent<Animation>();
        rb = GetComponent<Rigidbody>();
        // Every child starts hidden. Later methods use children 0 to 2 by index, so dianHe needs
        // at least three.
        for(int i = 0; i < dianHe.childCount; i++) {
            dianHe.GetChild(i).gameObject.SetActive(false);
        }
		
		doesDaiDian = false;
        curIndex = 0;
        doesDianHeMove = true;
        isMoving = false;
    }
	private void Update() {
        // On the first frame after this condition stops holding, the object goes back to layer 0
        // and ShowLine.UseObj is cleared once; later frames do nothing.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
        {
            if (!isMoving)
            {
                isMoving = true;
            }
            return;
        }
        if (isMoving)
        {
            isMoving = false;
            gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }
    private void FixedUpdate() {
        // Zeroed on every physics step, so the Rigidbody keeps no velocity from collisions.
        rb.velocity = Vector3.zero;
    }

    public void QuDian()
    {
        dianHe.GetChild(0).gameObject.SetActive(true);
        dianHe.GetChild(1).gameObject.SetActive(false);
        dianHe.GetChild(2).gameObject.SetActive(false);
    }

    public void StartMoCa()
    {
		transform.Find("2e37617c381b411c66a592d1826d9a9c").gameObject.SetActive(false);
        // With the collider off, no trigger events fire until EndMoCa turns it back on.
        transform.GetComponent<Collider>().enabled = false;
    }

    public void EndMoCa()
    {
        doesDaiDian = true;

        transform.GetComponent<Collider>().enabled = true;

		// Only step1 advances, so calling EndMoCa again does not repeat the step2 prompt.
		if(phy_gao_024.instance.step == phy_gao_024.Step.step1)
		{
			phy_gao_024.instance.StartStep2();	
		}
			
    }
	
	public void ShowDianHe1()
    {
        dianHe.GetChild(2).gameObject.SetActive(true);
    }
	
	public void ShowDianHe2()
	{
		dianHe.GetChild(1).gameObject.SetActive(true);
	}
	
	public void ShowDianHe3()
	{
        dianHe.GetChild(0).gameObject.SetActive(true);
	}
	
	public void DianHeQingLing() {
        doesDaiDian = false;
        dianHe.GetChild(0).gameObject.SetActive(false);
        dianHe.GetChild(1).gameObject.SetActive(false);
        dianHe.GetChild(2).gameObject.SetActive(false);
		
		yanDianQi.BangQingChuDianHe();
    }

    /// <summary>
    /// Each "Near" entry plays the animation, but two entries with no "Trigger" contact between
    /// them raise curIndex only once.
    /// </summary>
    private void OnTriggerEnter(Collider other) {
		if (other.name == "Near") {
            am.Play();
            if (doesDianHeMove) {
                doesDianHeMove = false;
                curIndex++;
                yanDianQi.curIndex = 1;
            }
        } else if (other.name == "Trigger") {
            yanDianQi.doesJieChu = true;
            doesDianHeMove = true;
        }
    }
	
	/// <summary>
	/// doesJieChu is true only while this object is inside "Trigger".
	/// </summary>
	private void OnTriggerExit(Collider other){
		if(other.name == "Trigger")
		yanDianQi.doesJieChu = false;
	}
}
