/*
 * Empty component that also runs in edit mode; Start does nothing.
 */
using UnityEngine;

[ExecuteInEditMode]//在编辑模式下也能运行
public class AddAll : MonoBehaviour
{
    void Start()
    {
    }
}
