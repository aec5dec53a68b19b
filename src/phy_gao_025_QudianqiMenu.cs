using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// Registers this object with Lab3D so it gets a one-entry object menu.
/// </summary>
public class phy_gao_025_QudianqiMenu: MonoBehaviour

{

    /// <summary>
    /// Created in Awake, so the object is in Lab3D.labObjs before any Start runs.
    /// </summary>
    LabObject labObj;
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        labObj = new LabObject();

        labObj.labMenu = new LabMenu();

        //当前物体是可进入cad命令的物体
        labObj.isMenuEnable = true;

        //设置cad菜单位置
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);

        //设置cad命令的数目
        labObj.labMenu.iCount = 1;

        //参数初始化,创建菜单
        labObj.labMenu.strMenu = new string[1];
        // strMenu and iMenuState must both have iCount entries, one per command.
        labObj.labMenu.iMenuState = new int[1];
        // The only command is delete, and its state is 1.
        labObj.labMenu.strMenu[0] = "删除";
        labObj.labMenu.iMenuState[0] = 1;

        //加入当前物体名字
        labObj.name = gameObject.name;

        //当前脚本控制的物体
        labObj.gmeObj = this.gameObject;

        //加入Lab3d 统一控制
        Lab3D.labObjs.Add(labObj);

        
    }

    // Start is called before the first frame update
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        
    }
}
