/*
 * Uses a Scrollbar as a two-position switch. The value is snapped to 0 (off, grey) or 1 (on,
 * blue). Start sets the starting position from switchState. OnDown snaps in the direction the
 * handle moved since the last snap, and OnUp snaps at the halfway point. Update reads switchState
 * back from the value every frame. oldValue holds the last snapped position, and OnDown uses it to
 * tell the drag direction.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _Switch_S : MonoBehaviour
{
    private float oldValue=0;
    public bool switchState=false;
    // Start is called before the first frame update
    void Start()
    {
        if(switchState==true)
        {
            this.gameObject.GetComponent<Scrollbar>().value=1;
        }
        else
        {
            this.gameObject.GetComponent<Scrollbar>().value=0;
        }
        // The value here is already exactly 0 or 1, so this block only sets the matching colour
        // and oldValue.
        if(this.gameObject.GetComponent<Scrollbar>().value>0.5)
        {
            this.gameObject.GetComponent<Scrollbar>().value=1;
            this.gameObject.GetComponent<Image>().color=new Color(82.0f/255.0f,0.67264575f,1.0f);
            oldValue=1;
        }
        else
        {
            this.gameObject.GetComponent<Scrollbar>().value=0;
            this.gameObject.GetComponent<Image>().color=new Color(0.8f,0.8f,0.8f);
            oldValue=0;
        }
        oldValue=gameObject.GetComponent<Scrollbar>().value;
    }
    void Update()
    {
    	// A value of exactly 0.5 counts as on here.
    	if(this.gameObject.GetComponent<Scrollbar>().value<0.5)
    	{
	        switchState=false;
	        this.gameObject.GetComponent<Image>().color=new Color(0.8f,0.8f,0.8f);
    	}
    	else
    	{
    		switchState=true;
    		this.gameObject.GetComponent<Image>().color=new Color(82.0f/255.0f,0.67264575f,1.0f);
    	}
    }
    public void OnDown()
    {
        // A value above the last snap means the handle was pushed toward on. For example, with
        // oldValue 0 and value 0.2, it snaps to 1. A value equal to oldValue leaves the switch
        // unchanged.
        if(this.gameObject.GetComponent<Scrollbar>().value>oldValue)
        {
            this.gameObject.GetComponent<Scrollbar>().value=1;
            this.gameObject.GetComponent<Image>().color=new Color(99.0f/255.0f,203.0f/255.0f,1.0f);
            oldValue=1;
        }
        else
        {
            if(this.gameObject.GetComponent<Scrollbar>().value<oldValue)
            {
                this.gameObject.GetComponent<Scrollbar>().value=0;
                this.gameObject.GetComponent<Image>().color=new Color(0.8f,0.8f,0.8f);
                oldValue=0;
            }
        }
        // Set on every press, whichever branch ran or if none did.
        Lab3D.isMouseCtrlButton=true;
    }
    public void OnUp()
    {
        // Values above 0.5 go to 1, and values of 0.5 or below go to 0. For example, 0.6 becomes 1
        // and 0.5 becomes 0.
        if(this.gameObject.GetComponent<Scrollbar>().value>0.5)
        {
            this.gameObject.GetComponent<Scrollbar>().value=1;
            this.gameObject.GetComponent<Image>().color=new Color(82.0f/255.0f,0.67264575f,1.0f);
            oldValue=1;
        }
        else
        {
            this.gameObject.GetComponent<Scrollbar>().value=0;
            this.gameObject.GetComponent<Image>().color=new Color(0.8f,0.8f,0.8f);
            oldValue=0;
        }
    }
}
