/*
 * Registers this GameObject in Lab3D.labObjs as a lab object with one enabled menu entry, then
 * each frame snaps it to the quDianQi transform held by the phy_gao_027 singleton.
 */
using UnityEngine;

public class phy_gao_027_QuDianQiLabObj : MonoBehaviour
{
    private LabObject labObj;

    private void Awake()
    {
        labObj = new LabObject();
        labObj.labMenu = new LabMenu();
        labObj.isMenuEnable = true;
        labObj.labMenu.iCount = 1;
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.strMenu[0] = "实验相关";
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;
        Lab3D.labObjs.Add(labObj);
    }

    private void Start()
    {

    }

    private void Update()
    {
        // Copies position only, not rotation, and needs phy_gao_027.instance to be set before the
        // first Update.
        transform.position = phy_gao_027.instance.quDianQi.position;
    }
}
