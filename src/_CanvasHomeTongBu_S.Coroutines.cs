using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class _CanvasHomeTongBu_S : MonoBehaviour
{
    // After the list is rebuilt, its scroll bar goes back to the top once the frame is laid out.
    IEnumerator ChangeVal(GameObject gmeScrollbar)
    {
        yield return new WaitForEndOfFrame();
        gmeScrollbar.GetComponent<Scrollbar>().value = Phy_Gao_Labs.ScrollbarVerticalValue;
    }

    // The lab data are reset as the chosen lab's scene opens (like BeforeStart.Partial_LoadLabScene).
    IEnumerator Lab3DInit()
    {
        Lab3D.Init();
        yield return null;
    }
}
