using UnityEngine;

/// <summary>
/// Script of the main canvas ("_CanvasMain"): the SN activation opens its modules through isModuleOpened.
/// </summary>
public class _CanvasMain_S : MonoBehaviour
{
    public bool isModuleOpened = false;
}
