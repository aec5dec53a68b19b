/*
 * Acts as one selectable lab entry in a home menu: at start it finds its own GameObject name in
 * Phy_Gao_Labs and styles itself as available or greyed out for list style 1 or picture style 0.
 * Hover calls (OnEnter/OnExit) highlight only available entries. A click counts only on an
 * available entry, with no drag in progress and the press and release on the same object; it then
 * stores this name as Phy_Gao_Labs.currentScene and hands off to otherScript. Dragging anywhere on
 * the entry scrolls the shared content container of the active style vertically, unless
 * CameraMain_S.IsChange is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TextTongBuShiYanName_S : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerClickHandler, IPointerDownHandler
{

    public GameObject GmeCanvasHomeTongBu;
    /// <summary>
    /// Menu script whose panels, arrows and scroll containers this entry drives; it must be
    /// assigned, because both click and drag dereference it.
    /// </summary>
    public _CanvasHomeTongBu_S otherScript;
    /// <summary>
    /// Stays false when no lab name matches, so an unmatched entry never highlights or reacts to
    /// clicks.
    /// </summary>
    private bool isLabEnable = false;
    private bool isDrag;
    private Vector2 downPos;
    private Vector2 movePos;
    /// <summary>
    /// Content y position captured at drag start, so each drag frame places the content absolutely
    /// rather than adding deltas.
    /// </summary>
    private float startValue;
    /// <summary>
    /// Starts false, so a click only counts once OnEnter has run or after an earlier click, which
    /// sets it back to true.
    /// </summary>
    private bool canLoadScene = false;

    GameObject downGameObj;

    // Use this for initialization
    void Start()
    {
        isLabEnable = false;

        if (_CanvasHomeTongBu_S._style == 1)
        {
            for (int k = 0; k < Phy_Gao_Labs.labCount; k++)
            {
                // Only the first matching index is used, because the branch returns right after
                // it.
                if (this.name == Phy_Gao_Labs.strUnityNO[k])
                {
                    isLabEnable = Phy_Gao_Labs.isDemo[k];
                    if (isLabEnable)
                    {
                        Lab3D.GetChildGameObjectStartsWith(this.gameObject, "TextMain_TongBu").GetComponent<Text>().color = new Color(0.5803922f, 0.5803922f, 0.5803922f);
                    }
                    else
                    {
                        Lab3D.GetChildGameObjectStartsWith(this.gameObject, "TextMain_TongBu").GetComponent<Text>().color = new Color(0.3137255f, 0.3137255f, 0.3137255f);
                        (this.transform.GetComponent<Image>()).raycastTarget = false;
                    }
                    return;
                }
            }
        }
        else if (_CanvasHomeTongBu_S._style == 0)
        {
            for (int k = 0; k < Phy_Gao_Labs.labCount; k++)
            {
                if (this.name == Phy_Gao_Labs.strUnityNO[k])
                {
                    isLabEnable = Phy_Gao_Labs.isDemo[k];
                    // In style 0, available entries keep their authored look, so only disabled
                    // ones are restyled.
                    if (!isLabEnable)
                    {
                        Lab3D.GetChildGameObjectStartsWith(this.gameObject, Const.GmeName_Decoration_1).GetComponent<Image>().overrideSprite = (Resources.Load("UI_Texture/Decoration/Triangle1", typeof(Sprite)) as Sprite);
                        Lab3D.GetChildGameObjectStartsWith(this.gameObject, Const.GmeName_Decoration_1).GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Pic_TongBu").GetComponent<RawImage>().color = new Color(0.6f, 0.6f, 0.6f);
                        Lab3D.GetChildGameObjectStartsWith(this.gameObject, "TextMain_TongBu").GetComponent<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                        this.gameObject.GetComponent<Image>().raycastTarget = false;
                    }
                    return;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnEnter()
    {
        canLoadScene = true;
        if (isLabEnable)
        {
            if (_CanvasHomeTongBu_S._style == 1)
            {
                Lab3D.GetChildGameObjectStartsWith(this.gameObject, "TextMain_TongBu").GetComponent<Text>().color = Lab3D.colorOrange;
            }
            else if (_CanvasHomeTongBu_S._style == 0)
            {
                // Enlarges to 1.05 and turns on the Outline; OnExit restores scale 1 and hides it,
                // so the two calls must stay paired.
                this.gameObject.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
                this.transform.GetComponent<Outline>().enabled = true;
            }
        }
    }
    public void OnExit()
    {
        if (isLabEnable)
        {
            if (_CanvasHomeTongBu_S._style == 1)
            {
                Lab3D.GetChildGameObjectStartsWith(this.gameObject, "TextMain_TongBu").GetComponent<Text>().color = new Color(0.5803922f, 0.5803922f, 0.5803922f);
            }
            else if (_CanvasHomeTongBu_S._style == 0)
            {
                this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                this.transform.GetComponent<Outline>().enabled = false;
            }
        }
    }

    public void OnClick()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Remembered so the click handler can reject a release that lands on a different raycast
        // target than the press.
        downGameObj = eventData.pointerCurrentRaycast.gameObject;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (isLabEnable)
        {
            if (!isDrag && canLoadScene)
            {
                if (downGameObj == eventData.pointerCurrentRaycast.gameObject)
                {
                    Phy_Gao_Labs.currentScene = this.gameObject.name;

                    if (_CanvasHomeTongBu_S._style == 1)
                    {
                        // List style: hides the item panel, refreshes the notes for the newly set
                        // currentScene and enables both arrow buttons.
                        otherScript.gmePanelItems.SetActive(false);

                        otherScript.RefreshNotes();

                        otherScript.gmeArrowLeft.GetComponent<Button>().interactable = true;
                        otherScript.gmeArrowRight.GetComponent<Button>().interactable = true;
                    }
                    else
                    {
                        // Picture style hands the selection straight to the run action.
                        otherScript.OnButtonRunDown();
                    }
                }

            }
        }
        // Set on every click, even a rejected one, so later clicks work without a new OnEnter.
        canLoadScene = true;
    }


    public void OnBeginDrag(PointerEventData eventData)
    {
        // While IsChange is true no drag is recorded, isDrag stays unset and the content does not
        // move.
        if (!CameraMain_S.IsChange)
        {
            if (_CanvasHomeTongBu_S._style == 1)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out downPos);
                startValue = otherScript.gmeContentItems.transform.localPosition.y;
            }
            else
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort_Pic.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out downPos);
                startValue = otherScript.gmeContentItems_Pic.transform.localPosition.y;
            }
            isDrag = true;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!CameraMain_S.IsChange)
        {
            if (_CanvasHomeTongBu_S._style == 1)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out movePos);
                // The pointer's vertical travel in viewport-local units is added to the start
                // position, for example startValue 200, downPos.y 50, movePos.y 80 gives content y
                // 230. The x and z positions are kept.
                otherScript.gmeContentItems.transform.localPosition = new Vector3(otherScript.gmeContentItems.transform.localPosition.x, startValue + (movePos.y - downPos.y), otherScript.gmeContentItems.transform.localPosition.z);
            }
            else
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort_Pic.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out movePos);
                otherScript.gmeContentItems_Pic.transform.localPosition = new Vector3(otherScript.gmeContentItems_Pic.transform.localPosition.x, startValue + (movePos.y - downPos.y), otherScript.gmeContentItems_Pic.transform.localPosition.z);
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Clears the flag so a later plain click on this entry can register again.
        isDrag = false;
    }

}
