/*
 * Draws an interactive graph on a Unity UI panel: a grid with axis numbers, a legend of toggles,
 * and dot and segment markers for the data series kept in a LabObjectCurve record. Awake creates
 * that record and registers it in Lab3D.labObjs. Start restores the panel position and origin and
 * runs a full redraw. FixedUpdate samples script-sourced series while recording and redraws
 * everything when the panel is resized or a toggle changes. Pointer handlers move the origin
 * (centerX/centerY) or change the pixels per grid cell (fScalePixelX/Y), then redraw. Each redraw
 * first destroys its earlier child objects by name prefix and then recreates them, so the prefixes
 * used at creation and at deletion must match.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The inspector fields are of two kinds: templates that are cloned (base dot, base line, sub-grid
/// lines, tick dots, number texts, toggle) and the objects that receive the clones or are
/// recoloured. iRecordState on the record is 0 when stopped, 1 when recording and 2 when paused.
/// </summary>
public class phy_gao_001_PanelCurveObject_S: MonoBehaviour
{
    public GameObject gmePanelBody;//主体
	public GameObject gmePanelX;//x轴子节点 
    public GameObject gmePanelY;//y轴子节点
    public GameObject gmePanelXCross;//x轴的渲染 直线
    public GameObject gmePanelYCross;//y轴的渲染 直线
    /// <summary>
    /// Template for the horizontal grid and sub-grid lines drawn along y. Clones go under this
    /// template's parent, and ReFreshGrid later looks for them among gmePanelX's children.
    /// </summary>
    public GameObject gmePanelXSub;//x轴的渲染 分格
    /// <summary>
    /// Template for the vertical grid and sub-grid lines drawn along x. ReFreshGrid looks for its
    /// clones among gmePanelY's children.
    /// </summary>
    public GameObject gmePanelYSub;//y轴的渲染 分格
    public GameObject gmePanelXSubDot;//x轴指示
    public GameObject gmePanelYSubDot;//y轴指示
    public Text textX;//x轴坐标
    public Text textY;//y轴坐标
    /// <summary>
    /// Template cloned once per x grid index for the number labels. Clones are placed under this
    /// text's parent.
    /// </summary>
    public Text textXNumber;//x轴坐标对应值
    /// <summary>
    /// Template cloned once per y grid index for the number labels.
    /// </summary>
    public Text textYNumber;//y轴坐标对应值
    /// <summary>
    /// Placed one grid cell, fScalePixelX pixels, right of the origin. It is the handle whose drag
    /// changes the x scale.
    /// </summary>
    public GameObject gmePixelScaleX;//x轴缩放关联物体
    /// <summary>
    /// Placed one grid cell, fScalePixelY pixels, above the origin. It is the handle whose drag
    /// changes the y scale.
    /// </summary>
    public GameObject gmePixelScaleY;//y轴缩放关联物体
	/// <summary>
	/// Template for the legend rows. ReFreshCurveList clones it once per curve.
	/// </summary>
	public GameObject gmeToggleIsShow;//显示开关
    /// <summary>
    /// Template for a segment between two samples. Clones are sized to the segment length by 1.3
    /// pixels, rotated, and centred on the segment's midpoint.
    /// </summary>
    public GameObject gmePanelBaseLine;
    /// <summary>
    /// Template for a sample marker. Clones are rotated 45 degrees and tinted with the curve
    /// colour.
    /// </summary>
    public GameObject gmePanelBaseDot;
    public GameObject gmeButtonRecord;//开始录制按钮
    public GameObject gmeButtonPause;//暂停录制按钮
    public Text textButtonPause;//暂停录制按钮文字
    public GameObject gmeButtonStop;//停止录制按钮
    public GameObject gmeButtonSetting;//设置按钮
    /// <summary>
    /// Origin offset in the body's coordinates. A value v is drawn at v * fScalePixelX / fScaleX +
    /// centerX pixels, so with 50 pixels per cell, 1 unit per cell and centerX -100, the value 2
    /// lands at 0.
    /// </summary>
    public float centerX; //当前画布中心的横坐标
    public float centerY; //当前画布中心的纵坐标

    /// <summary>
    /// The meaning depends on the handler. After OnCoordinatePanelDown it holds the origin minus
    /// the pointer position. After the scale handlers it holds the pointer position at the press.
    /// </summary>
    public float relativeX;//鼠标位置
    public float relativeY;//鼠标位置  (记录上一次拖动位置或者鼠标点击时的位置    

    /// <summary>
    /// Scale snapshots taken at the press. The drag handlers add the pointer movement to them
    /// rather than to the live value.
    /// </summary>
    float fOldScalePixelX;//旧的 x 轴的比例
    float fOldScalePixelY;//旧的 y 轴的比例

    /// <summary>
    /// Last known size of gmePanelBody. FixedUpdate compares it with the current size to detect a
    /// resize, and ReFreshGrid and ReFreshCurveList use it as the canvas size.
    /// </summary>
    private float oldWidth;
    private float oldHeight;


    /// <summary>
    /// Shared state for the panel: the series, scales, colours and position. It is registered in
    /// Lab3D.labObjs and handed to the setting panel, so edits made there show up here on the next
    /// redraw.
    /// </summary>
    public LabObjectCurve labObjCurve = null;//物体数据

    float fStepTimeForRecord;//数据记录完时间间隔
    float fOldTime;//上一次采集时间
    /// <summary>
    /// Elapsed recording time stamped onto each sample and used as Y when the series Y name is 默认.
    /// </summary>
    float fRecordTime;//当前记录的时间值 相对于fStarRecordTime
    /// <summary>
    /// Reference point for elapsed time. Resuming from a pause shifts it forward by the pause
    /// length, so paused time is not counted.
    /// </summary>
    float fStartRecordTime;//开始记录的时间  
    float fPauseRecordTime;//暂停的

    /// <summary>
    /// Set by OnIsShowToggleChanged and cleared by the next FixedUpdate, which performs the redraw.
    /// </summary>
    private bool isToggleChanged = false;//是否开关曲线 自订
    private bool isDraging = false;//鼠标拖动曲线画布

    void Awake() //这是unity自动的 先执行awake 在执行 start
    {
        // The name comes from a static on phy_gao_001_LabObjectQuXianSetting_S, so every panel
        // built from this script gets the same object name.
        gameObject.name = phy_gao_001_LabObjectQuXianSetting_S.nameGameObject;
        // Awake runs before Start, so the record already exists and is registered before Start or
        // any other script's Start reads it.
        labObjCurve = new LabObjectCurve();
		labObjCurve.gmeObj = this.gameObject;
		labObjCurve.name = this.gameObject.name;
        labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
		Lab3D.labObjs.Add(labObjCurve);  
        // Start writes this value back to the RectTransform. A position placed here between Awake
        // and Start therefore moves the panel.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    public void Start ()
	{
        //初始化相关参数
        this.labObjCurve.iRecordState = 0;
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition; //如果加载好了则是用上一次的位置替代默认新建的面板的位置
        labObjCurve.gmeObj.name = labObjCurve.name;
        // Captures the body size so that the first FixedUpdate does not see a change and trigger a
        // second full redraw.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        // The origin is taken from the record, so a record set up before Start restores the
        // earlier pan.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;
        // Performs the first full draw with the restored origin and scales.
        OnButtonRefreshClick();//自动完成对话曲线展示
    }


    // 固定帧刷新 记录数据 画布大小改变或者开关改变时重新绘制
    void FixedUpdate()
	{
        // Copied every fixed step so the record follows any drag of the whole panel.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        //坐标轴跟随画布中心
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        //正在记录 采集一次数据并画出最新的点和线
        if (labObjCurve.iRecordState == 1)
        {
            fOldTime = Time.realtimeSinceStartup;
            // Elapsed time is read from Lab3D.fTimeUpdate, measured against the fStartRecordTime
            // set by the record and pause handlers.
            fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                //检查数据源类型
                if (labObjCurve.curves[i].strDataSourceType != phy_gao_001_LabObjectQuXianSetting_S.strDataSourceScript)
                {
                    continue;
                }
                LabObjectCurve.Curve.CurveData data = new LabObjectCurve.Curve.CurveData();
                // X comes from phy_gao_001_QuXianSetting.instance.startTime when strNameX is 默认.
                // Otherwise it is looked up by variable name in LabProgram.
                if (labObjCurve.curves[i].strNameX == "默认")
                {
                    data.fDataX = phy_gao_001_QuXianSetting.instance.startTime;
                }
                else
                {
                    int index = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                    // An unknown variable name (index -1) stores 0. A value that float.TryParse
                    // cannot read also ends up as 0, because the out argument is set to 0 on
                    // failure.
                    if (index == -1)
                    {
                        data.fDataX = 0.0f;
                    }
                    else
                    {
                        //手动输入填数据到curveData之中
                        float.TryParse(LabProgram.BLs[index].strValue, out data.fDataX);
                    }
                }
                // Y is the elapsed recording time when strNameY is 默认. For any other name it is
                // the current velocity from phy_gao_001_QuXianSetting.instance.
                if (labObjCurve.curves[i].strNameY == "默认")
                {
                    data.fDataY = fRecordTime; //记录时间
                }
                else
                {
                    data.fDataY = phy_gao_001_QuXianSetting.instance.velocity;
                }
                data.fTime = fRecordTime;
                // The sample is stored even when the series is hidden, so it reappears in the next
                // full redraw once the series is shown again.
                labObjCurve.curves[i].curveDatas.Add(data);

                //第一个点
                if (labObjCurve.curves[i].curveDatas.Count == 1)
                {
                    float lx = labObjCurve.curves[i].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    float ly = labObjCurve.curves[i].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    if (labObjCurve.curves[i].strDrawType.Contains(phy_gao_001_LabObjectQuXianSetting_S.strValuePoint) && labObjCurve.curves[i].isShow == true)
                    {
                        GameObject tempCurveOne = GameObject.Instantiate<GameObject>(gmePanelBaseDot);
                        tempCurveOne.SetActive(true);
                        tempCurveOne.name = phy_gao_001_LabObjectQuXianSetting_S.nameCurve + labObjCurve.curves[i].strShowName + "_" + 0;
                        tempCurveOne.transform.SetParent(gmePanelBody.transform);
                        tempCurveOne.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        tempCurveOne.transform.Rotate(0, 0, 45.0f);
                        tempCurveOne.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        tempCurveOne.GetComponent<RectTransform>().anchoredPosition = new Vector3(lx, ly);
                    }
                }

                //需要两个点才能划线
                if (labObjCurve.curves[i].curveDatas.Count <= 1 || labObjCurve.curves[i].isShow == false)
                {
                    continue;
                }
                // Only the segment between the last two samples is drawn each step. Earlier
                // segments stay on screen from previous steps.
                int count = labObjCurve.curves[i].curveDatas.Count;
                float lx1 = labObjCurve.curves[i].curveDatas[count - 2].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float ly1 = labObjCurve.curves[i].curveDatas[count - 2].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                float lx2 = labObjCurve.curves[i].curveDatas[count - 1].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float ly2 = labObjCurve.curves[i].curveDatas[count - 1].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                // The bounds test treats marker coordinates as relative to the body's centre,
                // covering -width/2 to width/2.
                float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float height = gmePanelBody.GetComponent<RectTransform>().rect.height;
                //两个点都在画布同一侧的外面 反正没法显示的
                if ((lx1 < -width / 2 && lx2 < -width / 2) || (lx1 > width / 2 && lx2 > width / 2)
                    || (ly1 < -height / 2 && ly2 < -height / 2) || (ly1 > height / 2 && ly2 > height / 2))
                {
                    continue;
                }
                // Adds a dot at the newest sample. Like the first dot, it carries the suffix _0,
                // and ReFreshCurveBL matches it only by prefix.
                if (labObjCurve.curves[i].strDrawType.Contains(phy_gao_001_LabObjectQuXianSetting_S.strValuePoint))
                {
                    GameObject tempCurveDot = GameObject.Instantiate<GameObject>(gmePanelBaseDot);
                    tempCurveDot.SetActive(true);
                    tempCurveDot.name = phy_gao_001_LabObjectQuXianSetting_S.nameCurve + labObjCurve.curves[i].strShowName + "_" + 0;
                    tempCurveDot.transform.SetParent(gmePanelBody.transform);
                    tempCurveDot.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    tempCurveDot.transform.Rotate(0, 0, 45.0f);
                    tempCurveDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    tempCurveDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(lx2, ly2);
                }
                // The segment is one image stretched between the points. From (0,0) to (30,40) it
                // is 50 long, is rotated by the angle Math3D.XYToRad gives for (30,40), and is
                // centred at (15,20).
                if (labObjCurve.curves[i].strDrawType.Contains(phy_gao_001_LabObjectQuXianSetting_S.strValueCurve))
                {
                    GameObject tempCurveRectLine = GameObject.Instantiate<GameObject>(gmePanelBaseLine);
                    tempCurveRectLine.SetActive(true);
                    tempCurveRectLine.name = phy_gao_001_LabObjectQuXianSetting_S.nameLine + labObjCurve.curves[i].strShowName + "_" + count;
                    tempCurveRectLine.transform.SetParent(gmePanelBody.transform);
                    tempCurveRectLine.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    tempCurveRectLine.GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(Mathf.Sqrt((lx2 - lx1) * (lx2 - lx1) + (ly2 - ly1) * (ly2 - ly1)), 1.3f);
                    // The rotation is reset first because Rotate adds to the current rotation,
                    // which the clone copies from the template.
                    tempCurveRectLine.transform.rotation = Quaternion.identity;
                    float f = Math3D.XYToRad(lx2 - lx1, ly2 - ly1);
                    tempCurveRectLine.transform.Rotate(0, 0, f * Mathf.Rad2Deg);
                    tempCurveRectLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    tempCurveRectLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((lx2 + lx1) * 0.5f, (ly2 + ly1) * 0.5f);
                }
            }
        }

        //如果主面板大小改变了 全部重新绘制
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width; 
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // The record stores the root's size, not the body's size used for the comparison
            // above.
            labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            // Returning skips the toggle branch for this step. isToggleChanged stays set and is
            // handled on the next fixed step.
            return;
        }
        // This is the same four-step redraw as a resize, without updating the stored sizes.
        if (isToggleChanged == true)
        {
            ReFreshGrid();
            ReFreshCurveList();
            //坐标刷新
            ReFreshCurveTable();
            ReFreshCurveBL();

            isToggleChanged = false;
        }
    }



	/////////////以下是坐标系统的处理//////////////////

	/// <summary>
	/// 记录当前鼠标点击的位置
	/// </summary>
	public void OnCoordinatePanelDown()
	{
		// Marks this panel as the one the pointer pressed. Lab3D reads these two statics.
		Lab3D.gmePanelControlDown = this.gameObject;
		Lab3D.isMouseCtrlButton = true;
		// Dividing by lossyScale turns screen pixels into panel units. With centerX 0, the pointer
		// at 500 and scale 2, relativeX is -250; dragging to 540 gives 270 - 250 = 20, so the
		// origin follows the pointer with the grab offset kept.
		relativeX = centerX - Input.mousePosition.x / this.transform.lossyScale.x;
		relativeY = centerY - Input.mousePosition.y / this.transform.lossyScale.y;
	
	}


	/// <summary>
	/// 拖动坐标系统
	/// </summary>
	public void OnCoordinatePanelDrag()
	{
        
		// The new origin is written to the record straight away, so the setting panel and later
		// loads see the pan.
		centerX = Input.mousePosition.x / this.transform.lossyScale.x + relativeX;
        labObjCurve.fCenterX = centerX;
		centerY = Input.mousePosition.y / this.transform.lossyScale.y + relativeY;
        labObjCurve.fCenterY = centerY;

        isDraging = true;
        // The legend does not depend on the origin, so ReFreshCurveList is not called during a
        // pan.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
	}


	/// <summary>
	/// x轴的比例控制
	/// </summary>
	public void OnScalePixelXPanelDown()
	{
		Lab3D.gmePanelControlDown = this.gameObject;
		Lab3D.isMouseCtrlButton = true;
		// Stores where the press happened in panel units, so the drag measures movement from
		// there.
		relativeX = Input.mousePosition.x / this.transform.lossyScale.x;//记录初始位置
        fOldScalePixelX = labObjCurve.fScalePixelX;//记录初始比例
	}


	/// <summary>
	/// 拖动坐标系统x轴的比例
	/// </summary>
	public void OnScalePixelXPanelDrag()
	{
		float temp_x = Input.mousePosition.x / this.transform.lossyScale.x;
		// Horizontal movement adds directly to the pixels per cell. Starting from 50 and dragging
		// 30 units right gives 80, and dragging left shrinks the cells.
		labObjCurve.fScalePixelX = fOldScalePixelX + (temp_x - relativeX);
		// The lower bound of 10 pixels keeps the cell size positive, so the grid loops and the
		// divisions by the scale stay finite.
		if(labObjCurve.fScalePixelX < 10.0f)
		{
            //最小只能是10
            labObjCurve.fScalePixelX = 10.0f;
		}
		ReFreshGrid();
		ReFreshCurveTable();//表格是直接与x轴比例有关
		ReFreshCurveBL();
	}


	/// <summary>
	/// y轴的比例控制
	/// </summary>
	public void OnScalePixelYPanelDown()
	{
		Lab3D.gmePanelControlDown = this.gameObject;
		Lab3D.isMouseCtrlButton = true;
		// Screen y grows upward, so dragging up makes the y cells taller.
		relativeY = Input.mousePosition.y / this.transform.lossyScale.y;//记录初始位置
		fOldScalePixelY = labObjCurve.fScalePixelY;//记录初始比例
	}


	/// <summary>
	/// 拖动坐标系统y轴的比例
	/// </summary>
	public void OnScalePixelYPanelDrag()
	{
		float temp_y = Input.mousePosition.y / this.transform.lossyScale.y;
		// The y scale follows the same rule as x: the value at the press plus the vertical
		// movement, clamped to 10 below.
		labObjCurve.fScalePixelY = fOldScalePixelY + (temp_y - relativeY);
		if(labObjCurve.fScalePixelY < 10.0f)
		{
            //最小只能是10
            labObjCurve.fScalePixelY = 10.0f;
		}
		ReFreshGrid();
		ReFreshCurveTable();
		ReFreshCurveBL();
	}

    public void OnToggleDown()
    {
        // Marks this panel as the pointer target, the same way the pan and scale presses do,
        // without starting a drag.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;

    }


	/// <summary>
	/// 显示的开关改变 当toggle改变时触发
	/// </summary>
	public void OnIsShowToggleChanged()
	{
        // Toggles are matched to curves by their order among gmePanelBody's children. The i-th
        // child with the nameToggle prefix sets curves[i], which relies on ReFreshCurveList having
        // created them in curve order.
        int i = 0;
		foreach (Transform temp in  gmePanelBody.transform)
		{
            //按顺序把每个toggle的状态给对应的数据源
            if (temp.gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameToggle))
            {
                labObjCurve.curves[i].isShow = temp.gameObject.GetComponent<Toggle>().isOn;
                i++;
            }
        }
        // The redraw is deferred to FixedUpdate rather than run inside the toggle callback.
        isToggleChanged = true;
	}


	/// <summary>
	/// 刷新对应的表格坐标系统
	/// </summary>
	public void ReFreshCurveTable()
	{
		// When CameraMain_S.IsChange is set, the scales of the setting panel's record are refitted
		// from the first six samples of its first series before the grid is redrawn.
		if (CameraMain_S.IsChange == true)
		{
			//根据设置面板的数据计算坐标的比例
			if (phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count > 5
			    && phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[5].fDataX > 0)
			{
				// Picks a two-decimal x step so that four cells cover the x of sample 5. For x =
				// 2.0, (int)(2.0 * 25 + 1) = 51, giving 0.51, and 4 * 0.51 = 2.04.
				phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.fScaleX = (int)(phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[5].fDataX * 100.0f / 4.0f + 1.0f) / 100.0f;
				// top starts at 0, so all-negative y values leave it at 0 and give a step of 0.1.
				float top = 0;
				for (int i = 0; i < 6; i++)
				{
					if (phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY > top)
					{
						top = phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY;
					}
				}
				// Picks a one-decimal y step so that three cells cover the largest y. For top =
				// 1.2, (int)(1.2 * 10 / 3 + 1) = 5, giving 0.5, and 3 * 0.5 = 1.5.
				phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.fScaleY = (int)(top * 10.0f / 3.0f + 1.0f) / 10.0f;
			}
			ReFreshGrid();
		}

		//先删除以前的点和线
		for (int i = 0; i < gmePanelBody.transform.childCount; i++)
		{
			if(gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameXtext))
			{
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
			}
		}

		// The second pass removes the table segments, which use the nameYtext prefix.
		for (int i = 0; i < gmePanelBody.transform.childCount; i++)
		{
			if(gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameYtext))
			{
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
			}
		}

		// Only shown, table-sourced series are drawn here. Script series are handled by
		// ReFreshCurveBL.
		for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
			if (labObjCurve.curves[i].isShow == false)
			{
				continue;
			}
			if (labObjCurve.curves[i].strDataSourceType != phy_gao_001_LabObjectQuXianSetting_S.strDataSourceTable)
			{
				continue;
			}
			// temp_x and temp_y hold the previous sample's pixel position, which is the start of
			// the next segment.
			float lx = -1, ly = -1;
			float temp_x = -1, temp_y = -1;
			GameObject temp = null;
			for(int k = 0;k<labObjCurve.curves[i].curveDatas.Count; k ++)
            {
				lx = labObjCurve.curves[i].curveDatas[k].fDataX;
				ly = labObjCurve.curves[i].curveDatas[k].fDataY;

				// Every sample gets a dot, but a dot stays inactive when either raw value is
				// negative. The check runs before the values are mapped to pixels.
				temp = GameObject.Instantiate<GameObject>(gmePanelBaseDot);
				//负值的点不显示
				temp.SetActive(lx >= 0 && ly >= 0); 
				lx = lx * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				ly = ly * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
				temp.name = phy_gao_001_LabObjectQuXianSetting_S.nameXtext + labObjCurve.curves[i].strShowName + "_" + k;
				temp.transform.SetParent(gmePanelBody.transform);
				temp.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				temp.transform.localRotation = Quaternion.identity;
				temp.transform.Rotate(0, 0, 45.0f);
				temp.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
				temp.GetComponent<RectTransform>().anchoredPosition = new Vector3(lx, ly);
				// Sets z to 0 so the marker lies in the canvas plane whatever z the
				// anchored-position assignment left.
				temp.transform.localPosition = new Vector3(temp.transform.localPosition.x, temp.transform.localPosition.y, 0.0f);

				//需要两个点才能划线 只连有效的数据
				if (k > 0 && k < phy_gao_001.instance.goodData)
				{
					GameObject tempLine = GameObject.Instantiate<GameObject>(gmePanelBaseLine);
					tempLine.SetActive(true);
					tempLine.name = phy_gao_001_LabObjectQuXianSetting_S.nameYtext + labObjCurve.curves[i].strShowName + "_" + k;
					tempLine.transform.SetParent(gmePanelBody.transform);
					tempLine.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					tempLine.GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(Mathf.Sqrt((lx - temp_x) * (lx - temp_x) + (ly - temp_y) * (ly - temp_y)), 1.3f);
					tempLine.transform.localRotation = Quaternion.identity;
					float f = Math3D.XYToRad(lx - temp_x, ly - temp_y);
					tempLine.transform.Rotate(0, 0, f * Mathf.Rad2Deg);
					tempLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
					tempLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((lx + temp_x) * 0.5f, (ly + temp_y) * 0.5f);
					tempLine.transform.localPosition = new Vector3(tempLine.transform.localPosition.x, tempLine.transform.localPosition.y, 0.0f);
				}
				// The previous position advances even when no segment was drawn, so the next
				// segment starts at this sample.
				temp_x = lx;
				temp_y = ly;
            }
        }

		// After the rebuild, control passes to phy_gao_001_QuXianSetting.instance.SetZZero.
		phy_gao_001_QuXianSetting.instance.SetZZero();
	}

    /// <summary>
    /// 刷新对应的坐标系数据
    /// </summary>
    private void ReFreshCurveBL()
    {
        //先删除以前的点和线
        for (int j = 0; j < this.gmePanelBody.transform.childCount; j++)
        {
            // Removes both the markers from the previous full draw and the ones FixedUpdate added
            // while recording, since they share the nameLine and nameCurve prefixes.
            if (this.gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameLine)
                || this.gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameCurve))
            {
                GameObject.DestroyImmediate(this.gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }

        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            //如果这个源不显示就直接检测下一个数据源
            if (!labObjCurve.curves[i].isShow)
            {
                continue;
            }
            if (labObjCurve.curves[i].strDataSourceType != phy_gao_001_LabObjectQuXianSetting_S.strDataSourceScript)
            {
                continue;
            }
            // A series with an empty X or Y variable name is not drawn.
            if (labObjCurve.curves[i].strNameX == "" || labObjCurve.curves[i].strNameY == "")
            {
                continue;
            }
            float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float height = gmePanelBody.GetComponent<RectTransform>().rect.height;

            //取出数据
            float lx1 = 0, ly1 = 0;
            // The previous point is seeded with sample 0, so at k = 0 the bounds test compares the
            // point with itself and the k > 0 guard prevents a zero-length segment.
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                lx1 = labObjCurve.curves[i].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                ly1 = labObjCurve.curves[i].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }
            GameObject temp = null;
            for (int k = 0; k < labObjCurve.curves[i].curveDatas.Count; k++)
            {
                float lx2 = labObjCurve.curves[i].curveDatas[k].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float ly2 = labObjCurve.curves[i].curveDatas[k].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Dots are created before the bounds test, so points beyond the edges still get a
                // dot.
                if (labObjCurve.curves[i].strDrawType.Contains(phy_gao_001_LabObjectQuXianSetting_S.strValuePoint))
                {
                    GameObject tempDot = GameObject.Instantiate<GameObject>(gmePanelBaseDot);
                    tempDot.SetActive(true);
                    tempDot.name = phy_gao_001_LabObjectQuXianSetting_S.nameCurve + labObjCurve.curves[i].strShowName + "_" + k;
                    tempDot.transform.SetParent(gmePanelBody.transform);
                    tempDot.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    tempDot.transform.Rotate(0, 0, 45.0f);
                    tempDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    tempDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(lx2, ly2);
                }

                //两个点都在画布同一侧的外面就不划线
                if ((lx1 < -width / 2 && lx2 < -width / 2) || (lx1 > width / 2 && lx2 > width / 2)
                    || (ly1 < -height / 2 && ly2 < -height / 2) || (ly1 > height / 2 && ly2 > height / 2))
                {
                    lx1 = lx2;
                    ly1 = ly2;
                    continue;
                }

                //需要两个点才能划线
                if (k > 0 && labObjCurve.curves[i].strDrawType.Contains(phy_gao_001_LabObjectQuXianSetting_S.strValueCurve))
                {
                    temp = GameObject.Instantiate<GameObject>(gmePanelBaseLine);
                    temp.SetActive(true);
                    temp.name = phy_gao_001_LabObjectQuXianSetting_S.nameLine + labObjCurve.curves[i].strShowName + "_" + k;
                    temp.transform.SetParent(gmePanelBody.transform);
                    temp.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    float f = Math3D.XYToRad(lx2 - lx1, ly2 - ly1);
                    temp.transform.rotation = Quaternion.identity;
                    temp.transform.Rotate(0, 0, f * Mathf.Rad2Deg);
                    temp.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    // Length is the distance between the points and the thickness is 1.3 pixels.
                    // The image is centred on the midpoint, so it spans both ends after rotation.
                    temp.GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(Mathf.Sqrt((lx2 - lx1) * (lx2 - lx1) + (ly2 - ly1) * (ly2 - ly1)), 1.3f);
                    temp.GetComponent<RectTransform>().anchoredPosition = new Vector3((lx2 + lx1) * 0.5f, (ly2 + ly1) * 0.5f);
                }
                lx1 = lx2;
                ly1 = ly2;
            }
        }
    }

    /// <summary>
    /// 刷新对应的列表如创建和删除   类似 表格刷新
    /// </summary>
    private void ReFreshCurveList()
	{
        //删除所有的Toggle 再按数据源重新创建
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Existing toggles are destroyed with the same i-- rule, so a change in the curve
            // count leaves no extra rows.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameToggle))
            {
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

		//在左上角放置指向线条和名称
		if(labObjCurve.strShowWhere == phy_gao_001_LabObjectQuXianSetting_S.strShowWhereLeft)
		{
			for( int i = 0; i < labObjCurve.curves.Count; i ++ )
            {
                GameObject tempTextOne = null;
                // Clones go under the template's parent with the template's scale, which is where
                // OnIsShowToggleChanged and the right-aligned passes look for them.
                tempTextOne = GameObject.Instantiate<GameObject>(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                tempTextOne.SetActive(true);
                tempTextOne.name = phy_gao_001_LabObjectQuXianSetting_S.nameToggle + labObjCurve.curves[i].strShowName;
                tempTextOne.transform.SetParent(gmeToggleIsShow.transform.parent);
                tempTextOne.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Rows are 15 apart, starting 10 below the top: curve 0 at (4,-10) and curve 2 at
                // (4,-40).
                tempTextOne.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);

                Lab3D.GetChildGameObjectByName(tempTextOne, phy_gao_001_LabObjectQuXianSetting_S.nameToggleChild).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(tempTextOne, phy_gao_001_LabObjectQuXianSetting_S.nameToggleChild).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                // The checkbox shows the curve's isShow value, matching what the series draw code
                // uses.
                tempTextOne.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
		//在右上角放置指向线条和名称
		else if(labObjCurve.strShowWhere == phy_gao_001_LabObjectQuXianSetting_S.strShowWhereRight)
		{
			// Right alignment needs the widest label first, so the rows are created at (4,0) and
			// moved in a second pass.
			float width = 0.0f;
			for( int i = 0; i < labObjCurve.curves.Count; i ++ )
            {
				GameObject tempTextRightOne = null;
				tempTextRightOne = GameObject.Instantiate<GameObject>(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				tempTextRightOne.SetActive(true);
				tempTextRightOne.name = phy_gao_001_LabObjectQuXianSetting_S.nameToggle + labObjCurve.curves[i].strShowName;
				tempTextRightOne.transform.SetParent(gmeToggleIsShow.transform.parent);
				tempTextRightOne.transform.localScale = gmeToggleIsShow.transform.localScale;
                tempTextRightOne.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
				Lab3D.GetChildGameObjectByName(tempTextRightOne, phy_gao_001_LabObjectQuXianSetting_S.nameToggleChild).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				Lab3D.GetChildGameObjectByName(tempTextRightOne, phy_gao_001_LabObjectQuXianSetting_S.nameToggleChild).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				tempTextRightOne.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
				float temp_width = Lab3D.GetChildGameObjectByName(tempTextRightOne, phy_gao_001_LabObjectQuXianSetting_S.nameToggleChild).GetComponent<Text>().preferredWidth;
				if(temp_width > width) width = temp_width;
            }
			//按最长的名称靠右排列
			int index = 0;
			for (int j = 0; j < gmePanelBody.transform.childCount; j++)
			{
				if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameToggle))
				{
					// With oldWidth 400 and a widest label of 100, x = 400 - 100 * 0.72 - 20 =
					// 308. The 0.6 in the formula equals the label scale set on the next line.
					// GetChild(1) is expected to be the label that carries the Text.
					gmePanelBody.transform.GetChild(j).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - width * 0.6f * 1.2f - 20, -10 - 15 * index);
					gmePanelBody.transform.GetChild(j).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
					gmePanelBody.transform.GetChild(j).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
					index++;
				}
			}
        }
		//在左下角放置指向线条和名称
		else if(labObjCurve.strShowWhere == phy_gao_001_LabObjectQuXianSetting_S.strShowWhereLeftDown)
		{
			for( int i = 0; i < labObjCurve.curves.Count; i ++ )
            {
                GameObject tempTextNameOne = null;
				tempTextNameOne = GameObject.Instantiate<GameObject>(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				tempTextNameOne.SetActive(true);
				tempTextNameOne.name = phy_gao_001_LabObjectQuXianSetting_S.nameToggle + labObjCurve.curves[i].strShowName;
				tempTextNameOne.transform.SetParent(gmeToggleIsShow.transform.parent);
				tempTextNameOne.transform.localScale = gmeToggleIsShow.transform.localScale;
				// Rows stack upward from 10 above the bottom. With oldHeight 300, curve 0 sits at
				// -290 and curve 1 at -275.
				tempTextNameOne.GetComponent<RectTransform>().anchoredPosition =new Vector2(4, -oldHeight + 10 + (15*i));
				Lab3D.GetChildGameObjectByName(tempTextNameOne, phy_gao_001_LabObjectQuXianSetting_S.nameToggleChild).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				Lab3D.GetChildGameObjectByName(tempTextNameOne, phy_gao_001_LabObjectQuXianSetting_S.nameToggleChild).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				tempTextNameOne.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
			}
		}
		//在右下角放置指向线条和名称
		else if(labObjCurve.strShowWhere == phy_gao_001_LabObjectQuXianSetting_S.strShowWhereRightDown)
		{
			// Works like the top-right layout but stacks from the bottom, uses an 18-pixel margin
			// and leaves the label scale and font size unchanged.
			float width = 0;
			for( int i = 0; i < labObjCurve.curves.Count; i ++ )
            {
                GameObject tempText = null;
				tempText = GameObject.Instantiate<GameObject>(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				tempText.SetActive(true);
				tempText.name = phy_gao_001_LabObjectQuXianSetting_S.nameToggle + labObjCurve.curves[i].strShowName;
				tempText.transform.SetParent(gmeToggleIsShow.transform.parent);
				tempText.transform.localScale = gmeToggleIsShow.transform.localScale;
				tempText.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
				Lab3D.GetChildGameObjectByName(tempText, phy_gao_001_LabObjectQuXianSetting_S.nameToggleChild).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				Lab3D.GetChildGameObjectByName(tempText, phy_gao_001_LabObjectQuXianSetting_S.nameToggleChild).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				tempText.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
				float temp_width = Lab3D.GetChildGameObjectByName(tempText, phy_gao_001_LabObjectQuXianSetting_S.nameToggleChild).GetComponent<Text>().preferredWidth;
				if(temp_width > width)width = temp_width;
			}
			//按最长的名称靠右下排列
			int index = 0;
			for (int j = 0; j < gmePanelBody.transform.childCount; j++)
			{
				if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameToggle))
				{
					// The widest label is measured at the template's own scale, unlike the
					// top-right layout, which also shrinks the label.
					gmePanelBody.transform.GetChild(j).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - width * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * index);
					index++;
				}
			}
		}
	}

	/// <summary>
	/// 刷新网格 网格刷新存在先删除在创建   已经刷新了X轴和刷新了Y轴 每次画布移动都要重新创建
	/// </summary>
	public void ReFreshGrid()
	{
		//坐标轴 比例尺 和标题的颜色
		gmePanelX.GetComponent<Image>().color = labObjCurve.colFront;
		gmePanelXCross.GetComponent<Image>().color = labObjCurve.colFront;
		gmePixelScaleX.GetComponent<Image>().color = labObjCurve.colFront;
		textX.color = labObjCurve.colFront;
		textX.text = labObjCurve.strX;
		gmePanelY.GetComponent<Image>().color = labObjCurve.colFront;
		gmePanelYCross.GetComponent<Image>().color = labObjCurve.colFront;
		gmePixelScaleY.GetComponent<Image>().color = labObjCurve.colFront;
		textY.color = labObjCurve.colFront;
		textY.text = labObjCurve.strY;

		//坐标线大小的刷新
		gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
		gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

		//先删光 再创建
		for (int d = 0; d < gmePanelX.transform.childCount; d++)
		{
			if (gmePanelX.transform.GetChild(d).gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameXSubToggle)
			    || gmePanelX.transform.GetChild(d).gameObject.name.StartsWith("netNumDotY-"))
			{
				GameObject.DestroyImmediate(gmePanelX.transform.GetChild(d).gameObject);
				d--;
			}
		}

		for (int f = 0; f < gmePanelY.transform.childCount; f++)
		{
			if (gmePanelY.transform.GetChild(f).gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameYtextNumber))
			{
				GameObject.DestroyImmediate(gmePanelY.transform.GetChild(f).gameObject);
				f--;
			}
		}

		for (int g = 0; g < gmePanelY.transform.childCount; g++)
		{
			if (gmePanelY.transform.GetChild(g).gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameYSubToggle)
			    || gmePanelY.transform.GetChild(g).gameObject.name.StartsWith("netNumDot-"))
			{
				GameObject.DestroyImmediate(gmePanelY.transform.GetChild(g).gameObject);
				g--;
			}
		}

		for (int h = 0; h < gmePanelX.transform.childCount; h++)
		{
			if (gmePanelX.transform.GetChild(h).gameObject.name.StartsWith(phy_gao_001_LabObjectQuXianSetting_S.nameXtextNumber))
			{
				GameObject.DestroyImmediate(gmePanelX.transform.GetChild(h).gameObject);
				h--;
			}
		}

		// x and y are pixels per cell, and each cell is worth fScaleX or fScaleY data units.
		float x = labObjCurve.fScalePixelX;
		float y = labObjCurve.fScalePixelY;
		// Layout uses the body size stored at Start or at the last resize, not the live rect.
		float width = oldWidth; //画布的宽度
		float height = oldHeight; //画布的高度

		//y方向 横线和纵坐标值
		int netStartY = (int)((-centerY - height / 2) / y);
		bool isFirst = true;
		for (int i = netStartY; height / 2 + centerY + y * i <= height; i++)
		{
			// The first row also gets nine sub-lines below it, which fill the partial cell at the
			// bottom edge.
			if (isFirst == true)
			{
				isFirst = false;
				//最下面一格的分格线
				if (labObjCurve.isShowSubGrid == true)
				{
					// Sub-lines fall at tenths of a cell. With y 50 they are 5, 10 and so on up to
					// 45 pixels from the main line.
					for (int j = 1; j <= 9; j++)
					{
						GameObject tempSubY = GameObject.Instantiate<GameObject>(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
						tempSubY.name = phy_gao_001_LabObjectQuXianSetting_S.nameXSubToggle + i;
						tempSubY.SetActive(true);
						tempSubY.transform.SetParent(gmePanelXSub.transform.parent);
						tempSubY.transform.localScale = new Vector3(1.0f, 0.3f, 1.0f);
						tempSubY.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						// Line positions are y*i with no centerY term, unlike the labels below, so
						// they are measured from the template's parent rather than from the body.
						tempSubY.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, y * i - (y / 10 * j));
						tempSubY.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
					}
				}
			}

			// Index 0 is the axis itself, so only the sub-lines above it are added.
			if (i == 0)
			{
				//x轴本身不画 只画分格线
				if (labObjCurve.isShowSubGrid == true)
				{
					for (int j = 1; j <= 9; j++)
					{
						GameObject tempSubY = GameObject.Instantiate<GameObject>(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
						tempSubY.name = phy_gao_001_LabObjectQuXianSetting_S.nameXSubToggle + i;
						tempSubY.SetActive(true);
						tempSubY.transform.SetParent(gmePanelXSub.transform.parent);
						tempSubY.transform.localScale = new Vector3(1.0f, 0.3f, 1.0f);
						tempSubY.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						tempSubY.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, y * i + (y / 10 * j));
						tempSubY.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
					}
				}
			}
			else if (labObjCurve.isShowGrid == true)
			{
				//网格横线
				GameObject tempTextY = GameObject.Instantiate<GameObject>(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
				tempTextY.name = phy_gao_001_LabObjectQuXianSetting_S.nameXSubToggle + i;
				tempTextY.SetActive(true);
				tempTextY.transform.SetParent(gmePanelXSub.transform.parent);
				tempTextY.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				tempTextY.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
				tempTextY.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, y * i);
				tempTextY.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);

				if (labObjCurve.isShowSubGrid == true)
				{
					for (int j = 1; j <= 9; j++)
					{
						GameObject tempSubY = GameObject.Instantiate<GameObject>(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
						tempSubY.name = phy_gao_001_LabObjectQuXianSetting_S.nameXSubToggle + i;
						tempSubY.SetActive(true);
						tempSubY.transform.SetParent(gmePanelXSub.transform.parent);
						tempSubY.transform.localScale = new Vector3(1.0f, 0.3f, 1.0f);
						tempSubY.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						tempSubY.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, y * i + (y / 10 * j));
						tempSubY.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
					}
				}
			}
			else if (i != 1)
			{
				//不显示网格时 只在y轴上画刻度点
				GameObject temp0 = GameObject.Instantiate<GameObject>(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
				temp0.name = "netNumDotY-" + i;
				temp0.SetActive(true);
				temp0.transform.SetParent(gmePanelXSub.transform.parent);
				temp0.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				temp0.GetComponent<Image>().color = labObjCurve.colFront;
				temp0.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, y * i);
			}

			//纵坐标值
			GameObject tempY = GameObject.Instantiate<GameObject>(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
			tempY.SetActive(true);
			tempY.name = phy_gao_001_LabObjectQuXianSetting_S.nameYtextNumber + i;
			tempY.transform.SetParent(textYNumber.transform.parent);
			tempY.transform.localScale = new Vector3(1, 1, 1);
			tempY.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			// With height 300, centerY 0 and y 50, row 2's label sits at -150 - 9 + 100 = -59 and
			// reads 2 * fScaleY, which is 1 for a step of 0.5.
			tempY.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2 - 9 + centerY + y * i);
			tempY.GetComponent<Text>().color = labObjCurve.colFront;
			tempY.GetComponent<Text>().text = "" + (i * labObjCurve.fScaleY);
		}

		//x方向 竖线和横坐标值
		int netStartX = (int)((-centerX - width / 2) / x);
		isFirst = true;
		for (int n = netStartX; width / 2 + centerX + x * n <= width; n++)
		{
			if (isFirst == true)
			{
				isFirst = false;
				//最左边一格的分格线
				if (labObjCurve.isShowSubGrid == true)
				{
					for (int k = 1; k <= 9; k++)
					{
						GameObject tempSubX = GameObject.Instantiate<GameObject>(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
						tempSubX.name = phy_gao_001_LabObjectQuXianSetting_S.nameYSubToggle + n;
						tempSubX.SetActive(true);
						tempSubX.transform.SetParent(gmePanelYSub.transform.parent);
						tempSubX.transform.localScale = new Vector3(0.3f, 1.0f, 1.0f);
						tempSubX.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						tempSubX.GetComponent<RectTransform>().anchoredPosition = new Vector2(x * n - (x / 10 * k), 0);
						tempSubX.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
					}
				}
			}

			// Index 0 gets only its sub-lines, and the continue also skips its number label, so
			// the x labels have no 0 while the y labels do.
			if (n == 0)
			{
				//y轴本身不画 只画分格线
				if (labObjCurve.isShowSubGrid == true)
				{
					for (int k = 1; k <= 9; k++)
					{
						GameObject tempSubX = GameObject.Instantiate<GameObject>(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
						tempSubX.name = phy_gao_001_LabObjectQuXianSetting_S.nameYSubToggle + n;
						tempSubX.SetActive(true);
						tempSubX.transform.SetParent(gmePanelYSub.transform.parent);
						tempSubX.transform.localScale = new Vector3(0.3f, 1.0f, 1.0f);
						tempSubX.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						tempSubX.GetComponent<RectTransform>().anchoredPosition = new Vector2(x * n + (x / 10 * k), 0);
						tempSubX.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
					}
				}
				//原点的横坐标值不再显示
				continue;
			}

			if (labObjCurve.isShowGrid == true)
			{
				//网格竖线
				GameObject temp1 = GameObject.Instantiate<GameObject>(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
				temp1.name = phy_gao_001_LabObjectQuXianSetting_S.nameYSubToggle + n;
				temp1.SetActive(true);
				temp1.transform.SetParent(gmePanelYSub.transform.parent);
				temp1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				temp1.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
				temp1.GetComponent<RectTransform>().anchoredPosition = new Vector2(x * n, 0);
				temp1.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);

				if (labObjCurve.isShowSubGrid == true)
				{
					for (int k = 1; k <= 9; k++)
					{
						GameObject tempSubX = GameObject.Instantiate<GameObject>(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
						tempSubX.name = phy_gao_001_LabObjectQuXianSetting_S.nameYSubToggle + n;
						tempSubX.SetActive(true);
						tempSubX.transform.SetParent(gmePanelYSub.transform.parent);
						tempSubX.transform.localScale = new Vector3(0.3f, 1.0f, 1.0f);
						tempSubX.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						tempSubX.GetComponent<RectTransform>().anchoredPosition = new Vector2(x * n + (x / 10 * k), 0);
						tempSubX.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
					}
				}
			}
			else if (n != 1)
			{
				//不显示网格时 只在x轴上画刻度点
				GameObject temp10 = GameObject.Instantiate<GameObject>(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
				temp10.name = "netNumDot-" + n;
				temp10.SetActive(true);
				temp10.transform.SetParent(gmePanelYSub.transform.parent);
				temp10.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				temp10.GetComponent<Image>().color = labObjCurve.colFront;
				temp10.GetComponent<RectTransform>().anchoredPosition = new Vector2(x * n, centerY + 1);
			}

			//横坐标值
			GameObject tempX1 = GameObject.Instantiate<GameObject>(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
			tempX1.SetActive(true);
			tempX1.name = phy_gao_001_LabObjectQuXianSetting_S.nameXtextNumber + n;
			tempX1.transform.SetParent(textXNumber.transform.parent);
			tempX1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			tempX1.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			// With width 400, centerX 0 and x 50, label n = 3 sits at -200 + 150 = -50, 4 below
			// its parent's origin.
			tempX1.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2 + centerX + x * n, -4);
			tempX1.GetComponent<Text>().color = labObjCurve.colFront;
			tempX1.GetComponent<Text>().text = "" + (n * labObjCurve.fScaleX);
		}
	}


    /// <summary>
    /// 释放时移除物体数据
    /// </summary>
    void OnDestroy()
    {
		// Keeps Lab3D.labObjs in step with the live panels by removing the record that Awake
		// added.
		Lab3D.labObjs.Remove(labObjCurve);
	}

    /// <summary>
    /// 开始记录
    /// </summary>
    public void OnButtonRecordClick()
    {
        //已经在记录了
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }
        // While recording, Settings and Record are disabled and Pause and Stop are enabled. Stop
        // restores the opposite state.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;
        //从 Stop 状态转化到 Record 状态
        if (labObjCurve.iRecordState == 0)
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType == phy_gao_001_LabObjectQuXianSetting_S.strDataSourceScript)
                {
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }
            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;
            // fRecordTime starts at 0, measured from the new start time.
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        }
        //从 Pause 状态去到 Record 状态
        else if (this.labObjCurve.iRecordState == 2)
        {
            this.labObjCurve.iRecordState = 1;
            float temp_pause = Time.time - fPauseRecordTime;
            // Moving the start by the paused duration hides the gap. Started at 10, paused at 15
            // and resumed at 20, the start becomes 15, so elapsed time continues from 5.
            fStartRecordTime = fStartRecordTime + temp_pause;
        }
    }


    /// <summary>
    /// 暂停
    /// </summary>
    public void OnButtonPauseClick()
    {
        // Pause works as a toggle between states 1 and 2 and changes its own caption. In state 0
        // only the button states change.
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;
        //暂停键
		if (this.labObjCurve.iRecordState == 1)
		{
			textButtonPause.text = "继续";
			this.labObjCurve.iRecordState = 2;
			// The moment of pausing is stored, so resuming can work out how long the pause lasted.
			fPauseRecordTime = Time.time;
		}
		else if (this.labObjCurve.iRecordState == 2)
		{
			textButtonPause.text = "暂停";
			this.labObjCurve.iRecordState = 1;
			float stepRecordTime = Time.time - fPauseRecordTime;
			fStartRecordTime = fStartRecordTime + stepRecordTime;
		}
    }


    /// <summary>
    /// 停止
    /// </summary>
    public void OnButtonStopClick()
    {
        // The buttons go back to idle even when already stopped.
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;
        //停止键
        if (this.labObjCurve.iRecordState == 1 || this.labObjCurve.iRecordState == 2)
        {
            // Stopping keeps the samples and markers. They are cleared only on the next Record
            // from state 0 or by Clear.
            this.labObjCurve.iRecordState = 0;
        }
    }


    /// <summary>
    /// 清空
    /// </summary>
    public void OnButtonClearClick()
    {
        // Deletes body children whose names start with the literal Curve or Point, with the same
        // i-- rule as the other passes.
        for (int i = 0; i < this.gmePanelBody.transform.childCount; i++)
        {
            if (this.gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Curve"))
            {
                UnityEngine.Object.DestroyImmediate(this.gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int j = 0; j < this.gmePanelBody.transform.childCount; j++)
        {
            if (this.gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("Point"))
            {
                UnityEngine.Object.DestroyImmediate(this.gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }
        // Clears the data of every series, whatever its source, including table series.
        for (int k = 0; k < this.labObjCurve.curves.Count; k++)
        {
            this.labObjCurve.curves[k].curveDatas.Clear();
        }
    }


    /// <summary>
    /// 显示设置面板 
    /// </summary>
    public void OnButtonSettingClick()
    {
        // The setting panel lives on the canvas found by this name, outside this panel.
        GameObject gmeCoordinateCanvas = GameObject.Find("CanvasLabCoordinateSystem");
        //设置面板已经打开了就不再创建
        if (Lab3D.GetChildGameObjectStartsWith(gmeCoordinateCanvas, "PanelCurveObjectSettingPos") != null)
        {
            return;
        }
        // The panel is loaded from Resources by the path in nameSettingPosObject.
        GameObject objSetting = UnityEngine.Object.Instantiate(Resources.Load(phy_gao_001_LabObjectQuXianSetting_S.nameSettingPosObject), Vector3.zero, Quaternion.identity) as GameObject;
        // Renamed to the exact prefix the guard above searches for, so a second click finds it.
        objSetting.name = "PanelCurveObjectSettingPos";
        objSetting.transform.SetParent(gmeCoordinateCanvas.transform);
        // The scale is the same ratio on all three axes, which undoes the current Lab3D form scale
        // relative to its base.
        objSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        // Screen.width / 2 is integer division before the conversion to float, so an odd
        // width of 1921 puts the panel at 960, not 960.5.
        objSetting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
        // The setting panel gets this panel's record and object, so its edits change the same data
        // this panel draws.
        objSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = this.labObjCurve;
        objSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = base.gameObject;
    }


	/// <summary>
	/// 刷新整个曲线画布
	/// </summary>
	public void OnButtonRefreshClick()
	{
        //先画网格和坐标值 再放置列表 最后画出曲线
        ReFreshGrid();

		// The legend is built after the grid, and the series are drawn last, so their markers come
		// after the grid pieces and labels in the body's child order.
		ReFreshCurveList();

		// When CameraMain_S.IsChange is set, this step refits the scales and runs ReFreshGrid a
		// second time.
		ReFreshCurveTable();	

		// Script-sourced series are redrawn last, using the scales and origin as they stand after
		// the steps above.
		ReFreshCurveBL();
	}
}
