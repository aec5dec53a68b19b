/*
 * Rotates the laser source V0 and its parent JgbParent about Z from either of two sliders and
 * keeps the sliders equal. Pointer down moves JgbParent to WaterHole and parents JiGuangBi to it;
 * pointer up detaches it. Both handlers share two flags, which only Update clears.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
// 射线笔激光光源垂直摆动（对准吸尘器）
public class VoRotation : MonoBehaviour
{
    public GameObject JgbParent;// 加父子级，是为了控制使得激光光源在旋转的时候，依然保持垂直地面。不会因为一二维的转换而改变
    public GameObject JiGuangBi;//激光笔
    public GameObject V0;
    public Slider slider;
    public Slider sliderVR;
    public GameObject WaterHole;
    bool IsFollow;//在设置两个滑动条的值的时候，都会进入Slider事件。然后就会出现死循环.所以需要加这个判断，只响应一个滑动器事件
    bool IsSliderValueChange;
    bool IsSliderVRValueChange;


    void Start()
    {
   

        IsFollow = false;

    }

    // Update is called once per frame
    void Update()
    {
        // Flags clear only when Lab3D.mouseState is its default value; until then, further change
        // events from either slider return early.
        if ((Lab3D.eMouseState)Lab3D.mouseState == default(Lab3D.eMouseState))
        {
            IsSliderValueChange = false;
            IsSliderVRValueChange = false;
        }
      

    }
    public void SliderCtrl()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    //鼠标松开时执行
    public void OnPointerUp()
    {
        JiGuangBi.transform.SetParent(null);
        IsFollow = false;

    }
    //鼠标按下时执行
    public void OnPointerDown()
    {
        // JgbParent is moved first, so JiGuangBi pivots about the water hole when JgbParent
        // rotates.
        JgbParent.transform.position = WaterHole.transform.position;
  

        JiGuangBi.transform.SetParent(JgbParent.transform);

        Lab3D.isMouseCtrlButton = true;
        IsFollow = true;
    }
    public void SliderOnValueChange()//射线笔
    {
        if (IsSliderVRValueChange||IsSliderValueChange)
        {
            return;
        }
        // Set before writing sliderVR.value, so the event that write raises returns early instead
        // of looping back.
        IsSliderValueChange = true;
        // Example: slider.value 5 gives V0 10 degrees and JgbParent 1 degree.
        V0.transform.localEulerAngles = new Vector3(0, 0, 15-slider.value);//激光光源垂直

        sliderVR.value = slider.value;

        JgbParent.transform.localEulerAngles = new Vector3(0, 0, (15 - slider.value) / 10f);//激光光源垂直

    }
    public void SliderVROnValueChange()//VR手柄
    {
        if (IsSliderValueChange||IsSliderVRValueChange)
        {
            return;
        }
        IsSliderVRValueChange = true;
        V0.transform.localEulerAngles = new Vector3(0, 0, 15 - sliderVR.value);//激光光源垂直
        slider.value = sliderVR.value;
        JgbParent.transform.localEulerAngles = new Vector3(0, 0, (15 - sliderVR.value) / 10f);//激光光源垂直

    }
}
