/*
 * Registers this object with Lab3D in Awake as a lab object that has a one-entry menu, then moves
 * it to the shared faLaDiBall position every frame.
 */
using System;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_027_FaLaDiLabObj : MonoBehaviour
{
    private LabObject labObj;
    private void Awake()
	{
		this.labObj = new LabObject();
		this.labObj.labMenu = new LabMenu();
		this.labObj.isMenuEnable = true;
		this.labObj.labMenu.iCount = 1;
		this.labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		// The state array and the label array are each sized to match iCount, with one entry
		// apiece.
		this.labObj.labMenu.iMenuState = new int[1];
		this.labObj.labMenu.iMenuState[0] = 1;
		this.labObj.labMenu.strMenu = new string[1];
		this.labObj.labMenu.strMenu[0] = Encoding.UTF8.GetString(Convert.FromBase64String("44Kq44OK44Op44KP44EV"));
		this.labObj.gmeObj = base.gameObject;
		this.labObj.name = base.gameObject.name;
		Lab3D.labObjs.Add(this.labObj);
	}
	private void Start()
	{
	}
	private void Update()
	{
        // Only the position is copied each frame, so this object follows the ball without being
        // parented to it, and its rotation stays as it is.
        base.transform.position = phy_gao_027.instance.faLaDiBall.position;
	}
}
