/*
 * Keeps the drawing-board panel above y zero and caches the parent canvas size whenever its scale
 * changes. A click toggles the panel together with its paint panel.
 */
using UnityEngine;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void LateUpdate()
    {
        // While the bottom marker sits below y zero, the panel moves up 10 units per frame until
        // it clears.
        if (gmeBottom.transform.position.y < 0f)
        {
            base.gameObject.transform.position += new Vector3(0f, 10f, 0f);
        }

        // The cached sizes refresh only when the parent's x lossy scale changes.
        if (base.transform.parent.lossyScale.x == fLossyScaleOld)
        {
            return;
        }

        fLossyScaleOld = base.transform.parent.lossyScale.x;
        fCanvasWidthOld = base.transform.parent.gameObject.GetComponent<RectTransform>().rect.width;
        fCanvasHeightOld = base.transform.parent.gameObject.GetComponent<RectTransform>().rect.height;
        // Width over height, for example 1920 / 1080 ≈ 1.78.
        fBiLiXYOld = fCanvasWidthOld / fCanvasHeightOld;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnClick_CanvasMain()
    {
        if (!base.gameObject.activeSelf)
        {
            base.gameObject.SetActive(true);
            gmePanelForDrawingBoard_Paint.SetActive(true);
            return;
        }

        // Hiding calls OnButtonMouseClick first, then clears the shared selected-panel flag.
        OnButtonMouseClick();
        base.gameObject.SetActive(false);
        gmePanelForDrawingBoard_Paint.SetActive(false);
        Lab3D.isHasPanelShowSelected = false;
    }
}
