/*
 * Makes the same one-entry menu registration as the quDianQi object, but each frame this object
 * follows phy_gao_027.instance.yanDianQiBall instead.
 */
using UnityEngine;

public class phy_gao_027_YanDianQiLabObj : MonoBehaviour
{
    private LabObject labObj;

    private void Awake()
    {
        labObj = new LabObject();
        labObj.labMenu = new LabMenu();
        labObj.isMenuEnable = true;
        // iCount of 1 matches the one-element iMenuState and strMenu arrays built below.
        labObj.labMenu.iCount = 1;
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.strMenu[0] = "实验相关";
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;
        // Runs in Awake, so the entry is already in Lab3D.labObjs before any Start call in the
        // scene.
        Lab3D.labObjs.Add(labObj);
    }

    private void Start()
    {

    }

    private void Update()
    {
        transform.position = phy_gao_027.instance.yanDianQiBall.position;
    }
}
