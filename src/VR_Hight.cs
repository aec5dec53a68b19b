/*
 * Highlights this object and its children by appending a material loaded from Resources as
 * "Highlight" to each child renderer, and removes it again once the condition ends. Each frame
 * Update reads static selection state from ShowLine and calls OpenHight or CloseHight according to
 * StateObj: modes 0, 1 and 2 have their own rules and any other value uses a general set of
 * checks. AddOrRemove records whether the material is currently appended, so calls repeated over
 * many frames add or remove it only once.
 */
using System.Collections.Generic;
using UnityEngine;

public class VR_Hight : MonoBehaviour {
    /// <summary>
    /// 高亮状态
    /// </summary>
    public int StateObj = 0;

    /// <summary>
    /// 高亮颜色 
    /// </summary>
    public Color LightColor = Color.blue;

    /// <summary>
    /// 高亮材质绑定
    /// </summary>
    private Material highlightMat;

    /// <summary>
    /// 高亮规则判断量，1 = 添加材质，0 = 移除材质
    /// </summary>
    private int AddOrRemove = 0;


    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Start()
    {
        //初始化高亮材质
        highlightMat = (Material)Resources.Load("Highlight", typeof(Material));
    }

    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Update()
    {
        //物体高亮条件判断
        if (StateObj == 0 )
        {
            // Mode 0 keeps the highlight only while the laser is selecting this exact object; any
            // other frame removes it.
            if (ShowLine.ObjInSelecting==gameObject)//让激光光线选中的物体保持高亮状态
            {
                OpenHight();
                return ;
            }
            CloseHight();
            return ;
        }
        if (StateObj == 1 )
        {
            // Mode 1 applies the same rule to ShowLine.NormalTr instead.
            if (ShowLine.NormalTr== gameObject)
            {
                OpenHight();
                return ;
            }
            CloseHight();
            return ;
        }
        if (StateObj == 2 )
        {
            // Mode 2 does not care which object is selected: any selection, or pointing at VR UI,
            // highlights this object.
            if (ShowLine.ObjInSelecting != null)
            {
                OpenHight();
                return ;
            }
            if (ShowLine.IsVRUI)
            {
                OpenHight();
                return ;
            }
            CloseHight();
            return ;
        }

        // Other StateObj values fall through to these checks, tried in order: VR UI, a laser hit
        // on an object named Panel, then the clicked object.
        if (ShowLine.IsVRUI)//UI情况下使用
        {    
            OpenHight();
            return ;
        }
        if(ShowLine.ShotObj!=null)//当激光光线碰撞时
        {
            if (ShowLine.ShotObj.name == "Panel")
            {
                OpenHight();
                return ;
            }
        }
        if (ShowLine.UseObj != null)//当点击物体的时候
        {
            if (ShowLine.UseObj.GetComponent<VRGameObject>() != null)//所有可选物体
            {
                OpenHight();
                return ;
            }
            else
            {
                // A clicked object with neither VRGameObject nor TCControler still highlights;
                // only one carrying TCControler without VRGameObject turns the highlight off.
                if (ShowLine.UseObj.GetComponent<TCControler>() == null)
                {
                    OpenHight();
                    return ;
                }
                else
                {
                    CloseHight();
                    return ;
                }
            }
        }
        CloseHight();
    }
    /// <summary>
    /// 高亮所有物体的渲染器的材质
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OpenHight()
    {
        // Without this guard every frame would append another copy of the highlight material.
        if (AddOrRemove != 0)
        {
            return;
        }
        AddOrRemove = 1;

        //获取所有的渲染器
        Renderer[] rs = GetComponentsInChildren<Renderer>();

        // sharedMaterials is read and written so no per-renderer material copies are made; each
        // renderer gets a new array one entry longer.
        List<Material> materials;
        // 遍历
        for (int i = 0; i < rs.Length; i++)
        {
            Renderer r = rs[i];
            // Unity's bool conversion is false for destroyed renderers, which are skipped.
            if (!r)
                continue;
            //获取所有的材质
            materials = new List<Material>(r.sharedMaterials);

            //添加材质
            materials.Add(highlightMat);

            //为渲染器重新赋值
            r.sharedMaterials = materials.ToArray();
        }
    }

    /// <summary>
    /// 取消高亮所有物体的渲染器的材质
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void CloseHight()
    {
        // Only undoes a prior OpenHight; for example Open, Close, Close removes the material once.
        if (AddOrRemove != 1)
        {
            return;
        }
        //判断AddOrRemove，1表示添加过材质，需要移除，0表示未添加过，无需移除
        AddOrRemove = 0;
        //获取所有的渲染器
        Renderer[] rs = GetComponentsInChildren<Renderer>();

        List<Material> materials;
        // 遍历
        for (int i = 0; i < rs.Length; i++)
        {
            Renderer r = rs[i];
            if (!r)
                continue;
            //获取所有的材质
            materials = new List<Material>(r.sharedMaterials);
            // Renderers with one material or none are left untouched, and removal takes the last
            // entry, where OpenHight appended the highlight.
            if (materials.Count <= 1)
            {
                continue;
            }
            //移除材质，而不是直接赋值一个新的list
            materials.RemoveAt(materials.Count - 1);

            //为渲染器重新赋值
            r.sharedMaterials = materials.ToArray();
        }
    }
}
