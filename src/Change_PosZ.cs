/*
 * Whenever Start runs, edit mode included, sets the local Z of this object and of every active
 * descendant to 0, keeping X and Y.
 */
using UnityEngine;

[ExecuteInEditMode]//在编辑模式下也能运行  
public class Change_PosZ : MonoBehaviour
{
    GameObject t;

    // Use this for initialization
    void Start()
    {
        t = this.gameObject;
        Transform[] tr = t.GetComponentsInChildren<Transform>();

        for (int i = 0; i < tr.Length; i++)
        {
            tr[i].transform.localPosition = new Vector3(tr[i].transform.localPosition.x, tr[i].transform.localPosition.y, 0);
        }

        print(this.gameObject.name + "所有子物体");
    }
}
