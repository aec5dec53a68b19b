/*
 * Limits a camera's culling mask to HitLayer at start, then each frame turns the marker BiaoDian,
 * or TipText when the marker is inactive, to the horizontal heading of this transform. BiaoDian
 * takes priority; if both are inactive nothing rotates.
 */
using UnityEngine;

public class VReye : MonoBehaviour {
    /// <summary>
    /// Canvas UI的眼睛摄像机
    /// </summary>
    public GameObject Vrcamera;

    /// <summary>
    /// 眼睛摄像机的射线标点
    /// </summary>
    public GameObject BiaoDian;

    /// <summary>
    /// 提示文字
    /// </summary>
    public GameObject TipText;

    /// <summary>
    /// 眼睛摄像机能取到的层级
    /// </summary>
    public LayerMask HitLayer;

    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Start()
    {
        //设置眼睛摄像机的渲染层级
        FindEye();
    }

    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Update()
    {
        // Dropping the y component keeps the rotation to a turn about the vertical axis; for
        // example forward (0.6, 0.5, 0.8) gives direction (0.6, 0, 0.8).
        if (BiaoDian.activeSelf)
        {
            //射线落点转换为射线碰撞方向
            Vector3 Dir = new Vector3(this.transform.forward.x, 0, this.transform.forward.z);
            //射线落点方向不断选择对准摄像机
            BiaoDian.transform.rotation = Quaternion.FromToRotation(Vector3.forward, Dir);

        }
        else if (TipText.activeSelf)
        {
            Vector3 Dir = new Vector3(this.transform.forward.x, 0, this.transform.forward.z);
            TipText.transform.rotation = Quaternion.FromToRotation(Vector3.forward, Dir);
        }
    }

    //设置层级
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void FindEye()
    {
        // LayerMask converts to int, so Vrcamera, which must carry a Camera, renders only the
        // layers selected in HitLayer.
        Vrcamera.GetComponent<Camera>().cullingMask = HitLayer;
    }
}
