/*
 * Models a two-lens optical bench with the thin-lens equation. Each frame, Update reads the
 * slider-driven jingTong position and the object wu, then computes the first lens's real image.
 * That image becomes the object for the second lens (muJing), which yields the virtual image.
 * Update then places and scales the image transforms and redraws six ray lines. The low and high
 * buttons swap the first focal length fWu and the slider range, so fWu is state shared by the
 * buttons, Update and CalculateLine3.
 */
using UnityEngine;
using UnityEngine.UI;

public class bly_XianWeiJing : MonoBehaviour
{
    public Transform wu;
    public Transform wuScale;
    public Transform shiXiang;        //实像
    public Transform shiXiangScale;
    public Transform xuXiang;         //虚像
    public Transform xuXiangScale;
    public Transform jingTong;           //镜筒
    public Transform muJing;          //目镜
    public Transform wuJingJiaoDian;  //物镜焦点
    public Transform muJingJiaoDian;  //目镜焦点
    public Transform line1Dot1;
    public Transform line1Dot2;
    public Transform line2Dot1;
    public Transform line3Dot3;
    public Transform line4Dot2;

    public float fWu;       //物镜焦距
    public float fMu;       //目镜焦距
    public float uWu;       //物镜物距
    public float vWu;       //物镜像距
    public float KWu;
    public float uMu;       //目镜物距   
    public float vMu;       //目镜像距
    public float KMu;

    public float tongLength;       //镜筒长度

    public float xv;
    //设置物镜焦距
    public Slider wuJingLocalPosXSlider;
    public Button lowButton;
    public Button highButton;

    private float wuJingOffsetX;
    private float muJingOffsetX;

    public TCControler jingTongTc;

    public LineRenderer line1;
    public LineRenderer line2;
    public LineRenderer line3;
    public LineRenderer line4;
    public LineRenderer line5;
    public LineRenderer line6;

    // Start is called before the first frame update
    void Start()
    {
        wuJingOffsetX = 0.0115f;
        muJingOffsetX = 0.023f;
        wu = transform.Find("wu");
        wuScale = transform.Find("WuScale");
        shiXiang = transform.Find("ShiXiang");
        shiXiangScale = transform.Find("ShiXiangScale");
        xuXiang = transform.Find("XuXiang");
        xuXiangScale = transform.Find("XuXiangScale");
        jingTong = transform.Find("JingTong");
        // The slider handler moves the tube through this component rather than through jingTong's
        // transform directly.
        jingTongTc = jingTong.GetComponent<TCControler>();
        muJing = transform.Find("MuJing");
        wuJingJiaoDian = transform.Find("WuJingJiaoDian");
        muJingJiaoDian = transform.Find("MuJingJiaoDian");
        wuJingLocalPosXSlider = GameObject.Find("物镜焦距调节滑块").GetComponent<Slider>();
        line1 = transform.Find("Lines/Line1").GetComponent<LineRenderer>();        
        line2 = transform.Find("Lines/Line2").GetComponent<LineRenderer>();
        line3 = transform.Find("Lines/Line3").GetComponent<LineRenderer>();
        line4 = transform.Find("Lines/Line4").GetComponent<LineRenderer>();
        line5 = transform.Find("Lines/Line5").GetComponent<LineRenderer>();
        line6 = transform.Find("Lines/Line6").GetComponent<LineRenderer>();
        line1Dot1 = wuScale.Find("Line1Dot1");
        line1Dot2 = shiXiangScale.Find("Line1Dot2");
        line2Dot1 = xuXiangScale.Find("Line2Dot1");
        line3Dot3 = GameObject.Find("Line3Dot3").transform;
        line4Dot2 = GameObject.Find("Line4Dot2").transform;
        // The listener is attached before LowButtonOnClick runs below, so setting the slider value
        // there can already move the tube on the first frame.
        wuJingLocalPosXSlider.onValueChanged.AddListener(OnValueChange);
        lowButton = wuJingLocalPosXSlider.transform.Find("低倍").GetComponent<Button>();
        highButton = wuJingLocalPosXSlider.transform.Find("高倍").GetComponent<Button>();
        lowButton.onClick.AddListener(LowButtonOnClick);
        highButton.onClick.AddListener(HighButtonOnClick);
        fWu = 0.1f;
        tongLength = 0.8f;
        // With fWu 0.1 and tongLength 0.8 this gives fMu 0.7, so both focal points fall at the
        // same x once muJing sits at tongLength.
        fMu = tongLength - fWu;
        muJing.localPosition = new Vector3(tongLength, muJing.localPosition.y, muJing.localPosition.z);
        LowButtonOnClick();   
    }

    // Update is called once per frame
    void Update()
    {
        // fMu is recomputed from muJing's current x every frame, so moving muJing changes the
        // second focal length instead of keeping it fixed.
        tongLength = muJing.localPosition.x;
        fMu = tongLength - fWu;
        uWu = jingTong.position.x - wu.position.x;
        // Thin-lens form 1/v = 1/f − 1/u; e.g. fWu 0.1 and uWu 0.12 give 10 − 8.33 = 1.67, so vWu
        // ≈ 0.6 and KWu = −5, an inverted fivefold image. When uWu equals fWu the denominator is
        // zero and float division yields an infinite vWu rather than an exception.
        vWu = 1f / (1f / fWu - 1f / uWu);   //物像距
        //物镜倍数（物镜物像缩放）
        KWu = -vWu / uWu;       
        //设置实像缩放
        shiXiangScale.localScale = new Vector3(wuScale.localScale.x * KWu, wuScale.localScale.x * KWu, shiXiangScale.localScale.z);
        // A positive vWu puts the real image to the right of the first lens.
        shiXiang.position = new Vector3(jingTong.position.x + vWu, shiXiang.position.y, shiXiang.position.z);
        uMu = muJing.position.x - shiXiang.position.x;
        // If the real image lies inside fMu, vMu turns negative; e.g. fMu 0.7 and uMu 0.5 give vMu
        // = −1.75 and KMu = 3.5, a virtual image left of muJing.
        vMu = 1f / (1f / fMu - 1f / uMu);   //物像距
        //目镜倍数（虚像缩放）
        KMu = -vMu / uMu;       
        xuXiangScale.localScale = new Vector3(shiXiangScale.localScale.x * KMu, shiXiangScale.localScale.x * KMu, xuXiangScale.localScale.z);
        //虚像位置
        xuXiang.position = new Vector3(muJing.position.x + vMu, xuXiang.position.y, xuXiang.position.z);
        wuJingJiaoDian.position = jingTong.position + new Vector3(fWu, 0, 0);
        muJingJiaoDian.position = muJing.position + new Vector3(fMu, 0, 0);
        line1.SetPosition(0, line1Dot1.position);
        line1.SetPosition(1, line1Dot2.position);
        line2.SetPosition(0, line1Dot2.position);
        // Extends the ray beyond muJing by 0.4 units, pointing away from the virtual image point.
        line2.SetPosition(1, muJing.position + (muJing.position - line2Dot1.position).normalized * 0.4f);
        CalculateLine3();
        // Must run before line6 is set, because it moves line4Dot2 to muJing's x and line6 reads
        // that point.
        CalculateLine4();        
        line5.SetPosition(0, line1Dot2.position);
        line5.SetPosition(1, line2Dot1.position);
        line6.SetPosition(0, line2Dot1.position);
        line6.SetPosition(1, line4Dot2.position);
    }
    //滑块值改变事件
    public void OnValueChange(float f)
    {
        // Sets the static flag on Lab3D before moving the tube.
        Lab3D.isMouseCtrlButton = true;
        jingTongTc.localPosition = new Vector3(f, jingTong.localPosition.y, jingTong.localPosition.z);
    }

    //低倍默认4.5倍
    public void LowButtonOnClick()
    {
        // Low mode uses the range −0.177 to −0.147 and starts the slider at −0.162, its midpoint.
        fWu = 0.1f;
        wuJingLocalPosXSlider.maxValue = -0.147f;
        wuJingLocalPosXSlider.minValue = -0.177f;
        wuJingLocalPosXSlider.value = -0.162f;
    }
    //高倍默认20倍
    public void HighButtonOnClick()
    {
        // High mode halves the focal length and narrows the slider to a span of about 0.005.
        fWu = 0.05f;
        wuJingLocalPosXSlider.minValue = -0.2435f;
        wuJingLocalPosXSlider.maxValue = -0.2387f;
        wuJingLocalPosXSlider.value = -0.242f;
    }

    //计算线3
    public void CalculateLine3()
    {
        float zj;
        line3.SetPosition(0, line1Dot2.position);
        line3.SetPosition(1, wuJingJiaoDian.position);
        // The angle in degrees between Vector3.left and the ray is converted to radians, passed
        // through Atan and scaled by fWu to give a height.
        zj = Mathf.Atan(Vector3.Angle(Vector3.left, wuJingJiaoDian.position - line1Dot2.position) * Mathf.Deg2Rad) * fWu;
        // This vertex sits at the lens x, zj above this object's y, with z forced to 0.
        line3.SetPosition(2, new Vector3(jingTong.position.x, zj + transform.position.y, 0));
        line3.SetPosition(3, line1Dot1.position);
    }

    //计算线4
    public void CalculateLine4()
    {
        line4.SetPosition(0, line1Dot2.position);
        line4Dot2.position = new Vector3(muJing.position.x, line4Dot2.position.y, line4Dot2.position.z);
        line4.SetPosition(1, line4Dot2.position);
        line4.SetPosition(2, muJingJiaoDian.position);
    }


}
