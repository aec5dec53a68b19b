/*
 * The pointer handlers write the press state into Lab3D statics. A press sets both flags and
 * stores this panel. A release clears the panel flag and reference but leaves isMouseCtrlButton
 * set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class _PanelControl_S : MonoBehaviour
{
    private GameObject gmeCanvas;
    void Start()
    {
        gmeCanvas=GameObject.Find("Canvas");
    }
    void Update()
    {
        
    }
    public void OnPointDown()
    {
    	Lab3D.isPanelControlDown=true;
		Lab3D.isMouseCtrlButton=true;
        Lab3D.gmePanelControlDown=this.gameObject;
    }
    public void OnPointUp()
    {
    	Lab3D.isPanelControlDown=false;
    	Lab3D.gmePanelControlDown=null;
    }
}
