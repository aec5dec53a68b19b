/*
 * Shows a marker image over a clicked table row and stores that row, zero-based, as
 * phy_gao_079.instance.numClear. Clicks stay blocked until Lab3D.mouseState returns to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_079_MoveImage : MonoBehaviour {
    public static phy_gao_079_MoveImage instance;
    public GameObject image;
    public static int num;
    public static bool canclick;
	void Start () {
        instance = this;
        image = transform.parent.parent.parent.GetChild(1).gameObject;
        canclick = true;
	}
	
	void Update () {
        if(Lab3D.mouseState == 0)
        {
            phy_gao_079.instance.canclick = true;
            canclick = true;
        }
	}

    public void OnMoveImageClick()
    {
        image.SetActive(true);
        canclick = false;
        int index;
        // A row number of 1 gives num 0, and an unparsable row number gives -1.
        int.TryParse(transform.GetChild(0).GetComponent<InputField>().text, out index);
        num = index - 1;
        phy_gao_079.instance.canclick = false;
        image.transform.position = transform.parent.GetChild(2).position;
        phy_gao_079.instance.numClear = num;
    }
}
