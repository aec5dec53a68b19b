/*
 * Registers this object in Lab3D.labObjs during Awake as a LabObject carrying a one-item menu, so
 * it is listed before any Start runs.
 */
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class phy_gao_025_Daqiu : MonoBehaviour
{
    LabObject labObj;
    void Awake()
    {
        labObj = new LabObject();
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;
        labObj.labMenu = new LabMenu();
        // iMenuState and strMenu are each sized to match this count of 1.
        labObj.labMenu.iCount = 1;
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.strMenu[0] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(55676);
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.isMenuEnable = true;
        Lab3D.labObjs.Add(labObj);
    }
    void Update()
    {
        _ = Lab3D.mouseState;
    }
}
