/*
 * Tracks which panel holds input focus through the shared Lab3D.gmePanelControlDown field, with no
 * modal level. Start saves the current holder and takes focus, and clicking takes focus again
 * while also setting the press and mouse-button flags. Each frame the title image is opaque orange
 * while focused and faded to alpha 0.2 otherwise, and close or cancel destroy the panel.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _PanelShow_S_old : MonoBehaviour
{

    public GameObject gmePanelTitle;
    public GameObject gmeParent;

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start ()
    {
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(gameObject, "labImgTitle");

        // Saved so OnDisable can restore the panel that was focused before this one.
        gmeParent = Lab3D.gmePanelControlDown;

        Lab3D.gmePanelControlDown = gameObject;
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update ()
    {
        if (gmePanelTitle != null)
        {

            // Focus is a single shared reference, so only one panel shows its title at full alpha.
            if (Lab3D.gmePanelControlDown == this.gameObject)
            {
                gmePanelTitle.GetComponent<UnityEngine.UI.Image>().color = new Color(241f / 255f, 142f / 255f, 55f / 255f, 1f);
            }
            else
            {
                gmePanelTitle.GetComponent<UnityEngine.UI.Image>().color = new Color(241f / 255f, 142f / 255f, 55f / 255f, .2f);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDisable()
    {
        // If this panel still holds focus, restores whichever panel was focused when this one started.
        if (Lab3D.gmePanelControlDown == gameObject)
        {
            Lab3D.gmePanelControlDown = gmeParent;
        }
    }

    // MODAL
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseDown()
    {
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseUp()
    {
        // Only the press flag is cleared here, so isMouseCtrlButton stays set.
        Lab3D.isPanelControlDown = false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClose()
    {
        Destroy(gameObject);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCancel()
    {
        Destroy(gameObject);
    }
}
