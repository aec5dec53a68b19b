using UnityEngine;

/// <summary>
/// 虚拟仪器Lua物件初始松开归位需求
/// </summary>
public partial class ObjectCtrl : MonoBehaviour
{
    Vector3 originalPosition;
    // Start is called before the first frame update
    void Start()
    {
        originalPosition = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // While mouseState is 0, the object is put back every frame to where it stood at Start.
        if (Lab3D.mouseState == 0)
        {
            transform.position = originalPosition;
        }
    }
}
