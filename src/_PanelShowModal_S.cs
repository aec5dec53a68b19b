/*
 * Keeps modal panels stacked through shared Lab3D state. Start raises the shared modal level,
 * shows the optional layer, saves the focused panel and takes focus, while OnDisable lowers the
 * level and hands focus back to the saved panel. The title is opaque only while this panel holds
 * focus, and close or cancel destroy the panel, which runs OnDisable.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _PanelShowModal_S : MonoBehaviour
{

    public int iShowModalLevel;
    public GameObject gmePanelTitle;
    public GameObject gmeParent;
    public GameObject gmePanelLayer;

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start ()
    {
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(gameObject, "labImgTitle");

        // A first panel opened at level 0 gets level 1, and one opened over it gets level 2.
        iShowModalLevel = Lab3D.iShowModalLevel + 1;
        Lab3D.iShowModalLevel = iShowModalLevel;

        if(gmePanelLayer != null)
        {
            gmePanelLayer.SetActive(true);
        }

        // Previous focus holder, restored by OnDisable.
        gmeParent = Lab3D.gmePanelControlDown;

        Lab3D.gmePanelControlDown = gameObject;
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update ()
    {
        if (gmePanelTitle != null)
        {

            if (Lab3D.gmePanelControlDown == this.gameObject)
            {
                gmePanelTitle.GetComponent<UnityEngine.UI.Image>().color = new Color(241f / 255f, 142f / 255f, 55f / 255f, 1f);
            }
            else
            {
                // The same orange at alpha 0.2 marks a panel that does not hold focus.
                gmePanelTitle.GetComponent<UnityEngine.UI.Image>().color = new Color(241f / 255f, 142f / 255f, 55f / 255f, .2f);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDisable()
    {
        Lab3D.iShowModalLevel--;
        // The clamp keeps extra disables from driving the shared count below zero.
        if (Lab3D.iShowModalLevel < 0)
        {
            Lab3D.iShowModalLevel = 0;
        }
        // Focus returns to the saved panel even if another panel took focus meanwhile.
        Lab3D.gmePanelControlDown = gmeParent;
    }

    // MODAL
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseDown()
    {
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isPanelControlDown = true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseUp()
    {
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
