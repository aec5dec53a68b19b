/*
 * Toggles a grey, semi-transparent highlight on this object's Image when clicked. The previously
 * recorded image is cleared through the shared index in Instance088. ImageDown only sets a flag,
 * and the next Update does the toggle.
 */
using UnityEngine;
using UnityEngine.UI;
public class ImageCtrl:MonoBehaviour{
    public int CurrImageIndex;
    public bool IsChangeImageColor;
    public Image currImage;
    /// <summary>
    /// Set by ImageDown and consumed on the next Update, so each call toggles once.
    /// </summary>
    bool isImageDown;
    void Start(){
        currImage=GetComponent<Image>();
    }
    public void Update(){
        if(isImageDown==true){
            if(IsChangeImageColor){
                ImageClose();
            }
            else{
                // A value of -1 means no image is recorded; otherwise the earlier highlighted
                // entry of ListImage is cleared before this one takes its place.
                if(Instance088.instance.RecordDeletIndex!=-1){
                    Instance088.instance._DataCtrl088.ListImage[Instance088.instance.RecordDeletIndex].ImageClose();
                }
                Instance088.instance.RecordDeletIndex=CurrImageIndex;
                currImage.color=new Color(100f/255f, 100f/255f, 100f/255f, 100f/255f);
                IsChangeImageColor=true;
            }
            isImageDown=false;
        }
    }
    public void ImageDown(){
        isImageDown=true;
        // Clearing isClearImage stops the pending check coroutine in Instance088 from clearing
        // every image for this click.
        Instance088.instance.isClearImage=false;
    }
    public void ImageClose(){
        currImage.color=new Color(100f/255f, 100f/255f, 100f/255f, 0f);
        IsChangeImageColor=false;
    }
}
