/*
 * Recolours the Text on this object's first child in response to pointer events: a highlight
 * colour on enter, grey on exit, a lighter grey when pressed inside, and on release either the
 * highlight or grey depending on where the pointer last was. The isExit flag is written only by
 * enter and exit. Press, drag and release read it to choose a colour.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 文字变色脚本
/// </summary>
public class TextColorCtrl : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler,IPointerUpHandler, IDragHandler { 
	


	/// <summary>
	/// Defaults to false, so a press before any enter or exit event is treated as inside.
	/// </summary>
	private bool isExit;

	public void  OnPointerEnter(PointerEventData eventData)  {
		isExit = false;
		transform.GetChild(0).GetComponent<Text>().color = new Color(0.952941176470588f,0.56078431372549f,0.219607843137255f);
		
	}
	public void OnPointerExit(PointerEventData eventData)  {
		isExit = true;
		transform.GetChild(0).GetComponent<Text>().color = new Color (0.533333333333333f,0.533333333333333f,0.533333333333333f);
	
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!isExit)
        {
            transform.GetChild(0).GetComponent<Text>().color = new Color(0.784313725490196f, 0.784313725490196f, 0.784313725490196f);
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (isExit)
        {
            transform.GetChild(0).GetComponent<Text>().color = new Color(0.952941176470588f, 0.56078431372549f, 0.219607843137255f);
            
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (isExit)
        {
           transform.GetChild(0).GetComponent<Text>().color = new Color(0.533333333333333f, 0.533333333333333f, 0.533333333333333f);
        }
        else
        {
            transform.GetChild(0).GetComponent<Text>().color = new Color(0.952941176470588f, 0.56078431372549f, 0.219607843137255f);
        }
    }

}
