using UnityEngine;
using UnityEngine.UI;

//给该物体下所有InputField子物体添加InputFieldMagnger.cs脚本
[ExecuteInEditMode]//在编辑模式下也能运行  
public class AddVRInput : MonoBehaviour
{
   
    GameObject t;
    /// <summary>
    /// Under ExecuteInEditMode this adds an InputFieldMagnger each time Start runs, to every
    /// InputField child that does not already have one.
    /// </summary>
    void Start()
    {
        t = this.gameObject;
        InputField[] iF = t.GetComponentsInChildren<InputField>();
        for (int i = 0; i < iF.Length; i++)
        {
            //给该物体添加InputFieldMagnger.cs脚本
            if (iF[i].gameObject.GetComponent<InputFieldMagnger>() == null)
                iF[i].gameObject.AddComponent<InputFieldMagnger>();
        }
        print(this.gameObject.name + "所有子物体添加脚本VRInput成功");
    }
}
