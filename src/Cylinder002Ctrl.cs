/*
 * Watches picks on apparatus parts and shows prompts through phy_gao_046. Two input paths feed the
 * same checks: a main-camera raycast on mouse-button-down, and ShowLine.NormalTr while
 * Lab3D.mouseState is 1. Picking Object008 sets StartMath. After that, horizontal mouse movement
 * or a Drag call triggers TiShiTongGuoGunLunYiDong. When mouseState returns to 0, phygao046's move
 * state is cleared.
 */
using UnityEngine;
using DG.Tweening;

public partial class Cylinder002Ctrl : MonoBehaviour
{
	public phy_gao_046 phygao046;
	public Cylinder001Ctrl cylinder001ctrl;
	 bool StartMath;//开启数学运算
	bool StartDrag;

	bool IsFirstFrameUp;
    bool IsFirstFrameDown;
    Vector3 MousePos;
    // Start is called before the first frame update
    void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100))
            {
                if (cylinder001ctrl.IsJinGu && hit.collider.name == "Object002")
                {
                    phy_gao_046.TiShiJinGuZhuangTai();
                }
                // Any of the three named parts marks the press as a control-button press on Lab3D.
                if (hit.collider.name == "ObjectUnreadable" || hit.collider.name == "Object008" || hit.collider.name == "Object002")
                {
                    Lab3D.isMouseCtrlButton = true;
                }
                if (hit.collider.name == "Object008")
                {
                    MousePos = Input.mousePosition;
                    StartMath = true;
                }
            }
        }
        if (StartMath)
        {
            // Fires on every frame while the pointer's x differs from the recorded press position,
            // not just once.
            if (CameraMain_S.IsChange == false && (Input.mousePosition - MousePos).x != 0f)
            {
                phy_gao_046.TiShiTongGuoGunLunYiDong();
            }
            // Drag sets StartDrag and this consumes it, so in VR mode the prompt shows once per
            // Drag call.
            if (CameraMain_S.IsVR == true && StartDrag)
            {
                phy_gao_046.TiShiTongGuoGunLunYiDong();
                StartDrag = false;
            }
        }
        if (Lab3D.mouseState == 1 && ShowLine.NormalTr != null)
        {
            if (ShowLine.NormalTr.name == "Object002" && cylinder001ctrl.IsJinGu)
            {
                phy_gao_046.TiShiJinGuZhuangTai();
            }
            if (ShowLine.NormalTr.name == "ObjectUnreadable" || ShowLine.NormalTr.name == "Object008" || ShowLine.NormalTr.name == "Object002")
            {
                Lab3D.isMouseCtrlButton = true;
            }
            if (ShowLine.NormalTr.name == "Object008")
            {
                // This path does not refresh MousePos, so the horizontal check compares against
                // the last raycast press.
                StartMath = true;
            }
        }
        // IsFirstFrameUp is set on the first frame of mouseState 1 below, so this reset runs once
        // per press-release; it is the only place StartMath is cleared.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp == true)
        {
            IsFirstFrameUp = false;
            phygao046.IsMove = false;
            phygao046.ClearRecordPos();
            StartMath = false;
            ShowLine.NormalTr = null;
        }
        if (Lab3D.mouseState == 0 && IsFirstFrameDown == false)
        {
            IsFirstFrameDown = true;
        }
        if (Lab3D.mouseState == 1 && IsFirstFrameUp == false)
        {
            IsFirstFrameUp = true;
        }
	}

	public void JinGuTips()
	{
		// IsJinGu is read from the assigned cylinder001ctrl, but IsReduce from Instance046's
		// Cyl001Ctrl.
		if(cylinder001ctrl.IsJinGu==false && Instance046.instance.readData.CLZ_Right==false && Instance046.instance.Cyl001Ctrl.IsReduce==false)
		{
			phy_gao_046.TiShiXianJinGu();
		}
	}



	public void Drag()
	{
		StartDrag = true;
	}


}
