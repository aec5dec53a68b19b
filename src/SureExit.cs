/*
 * Acts as an exit prompt. While this object is enabled, the WorldCanvasRaycast on the default
 * canvas, the other canvas and, if set, the blackboard canvas is turned off. Change is the button
 * callback: 0 quits the application, and any other value turns those raycasters back on and hides
 * the prompt.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SureExit : MonoBehaviour {
    public GameObject CanvasBlackBoard;

    public GameObject CanvasDefault;
    public GameObject CanvasOther;

    private void OnEnable()
    {

        // Unassigned canvases are filled from TiShiCtrl.instance the first time and then kept, so
        // later enables reuse them.
        if (CanvasDefault == null)
        {
            CanvasDefault = TiShiCtrl.instance.CanvasVR;
        }
        CanvasDefault.GetComponent<WorldCanvasRaycast>().enabled = false;

        if (CanvasOther == null)
        {
            CanvasOther = TiShiCtrl.instance.CanvasTB;
            CanvasOther.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        else
        {
            // When CanvasOther is assigned its own raycaster is turned off here.
            CanvasOther.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CanvasBlackBoard != null)
        {
            CanvasBlackBoard.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
    }


    public void Change(int i)
    {
        if (i==0)
        {
            Application.Quit();
            return;
        }
        if (CanvasBlackBoard!=null)
        {
            CanvasBlackBoard.GetComponent<WorldCanvasRaycast>().enabled = true;

        }
        if(CanvasDefault!=null)
        {
            CanvasDefault.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        if (CanvasOther!=null)
        {
            CanvasOther.GetComponent<WorldCanvasRaycast>().enabled = true;
        }

        this.gameObject.SetActive(false);

    }
}
