/*
 * A click shows a shared image at this control's position and stores the parent field's number.
 * Clicking stays blocked until mouseState returns to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_003_MoveImage : MonoBehaviour 
{
	public phy_gao_003_MoveImage instance;

	public GameObject image;

	public static int num;

	public static bool canclick;
	void Start () 
	{
		instance = this;
		// The image is child index 4 of the fourth ancestor.
		image = transform.parent.parent.parent.parent.GetChild(4).gameObject;
		canclick = true;	
	}
	

	void Update () 
	{
		if(Lab3D.mouseState == 0)
		{
			canclick = true;	
			phy_gao_003.instance.canclick = true;
		}
	}

	public void OnMoveImageClick()
	{
		image.SetActive(true);
		image.transform.position = transform.position;
		int value = 0;
		// Empty or non-integer text gives 0.
		int.TryParse(transform.parent.GetComponent<InputField>().text , out value);
		num = value;
		phy_gao_003.instance.numClear = num;	
		canclick = false;
		phy_gao_003.instance.canclick = false;
	}
}
