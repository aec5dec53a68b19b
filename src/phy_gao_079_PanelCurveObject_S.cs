/*
 * Draws a 2D chart panel with a grid, axes and scale labels, and plots curves held in a
 * LabObjectCurve. Samples for live curves are taken each frame while recording. Table curves are
 * plotted from their stored points, and a fitted line is drawn from phy_gao_079.instance data.
 * Awake creates and registers the LabObjectCurve, and Start restores its position and does a full
 * redraw. Update appends samples, draws only the newest dot and segment, and runs a full redraw
 * when the body is resized or a show toggle changed. Drag and button handlers change the origin,
 * the grid step or the record state, then redraw.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class phy_gao_079_PanelCurveObject_S : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it holds the most recently started panel.
	/// </summary>
	public static phy_gao_079_PanelCurveObject_S instance;
	
	public GameObject	gmePanelBody=null;
	public GameObject	gmePanelX=null;
	public GameObject	gmePanelY=null;
	public GameObject	gmePanelXCross=null;
	public GameObject	gmePanelYCross=null;
	public GameObject	gmePanelXSub=null;
	public GameObject	gmePanelYSub=null;
	public GameObject	gmePanelXSubDot=null;
	public GameObject	gmePanelYSubDot=null;
	public Text			textX=null;
	public Text			textY=null;
	public Text			textXNumber=null;
	public Text			textYNumber=null;
	public GameObject	gmePixelScaleX=null;
	public GameObject	gmePixelScaleY=null;
	public GameObject	gmeToggleIsShow=null;
	public GameObject	gmePanelBaseLine=null;
	public GameObject	gmePanelBaseDot=null;
	public GameObject	gmeButtonRecord=null;
	public GameObject	gmeButtonPause=null;
	public Text			textButtonPause=null;
	public GameObject	gmeButtonStop=null;
	public GameObject	gmeButtonSetting=null;

	/// <summary>
	/// Position of the data origin in gmePanelBody coordinates. Every plotted value is mapped as
	/// value * fScalePixel / fScale + center.
	/// </summary>
	public float		centerX=0;
	public float		centerY=0;
	/// <summary>
	/// Drag anchors written on pointer down. For the origin drag they hold the offset from the
	/// pointer, and for the scale drags they hold the pointer position where the drag started.
	/// </summary>
	public float		relativeX=0;
	public float		relativeY=0;

	/// <summary>
	/// Grid step in pixels at the start of a scale drag. The drag adds the pointer offset to this
	/// value.
	/// </summary>
	private float		fOldScalePixelX=0;
	private float		fOldScalePixelY=0;
	/// <summary>
	/// Last seen size of gmePanelBody. Update compares against it to detect a resize, and
	/// ReFreshGrid and ReFreshCurveList use it for layout.
	/// </summary>
	private float		oldWidth=0;
	private float		oldHeight=0;

	/// <summary>
	/// Kept out of Unity serialization, so each instance builds its own in Awake.
	/// </summary>
	[System.NonSerializedAttribute]
	public LabObjectCurve labObjCurve;

	/// <summary>
	/// Minimum real time between live samples. It is never assigned in this class, so it stays 0,
	/// and a sample is taken on each frame in which real time advanced.
	/// </summary>
	private float	fStepTimeForRecord=0;
	private float	fOldTime=0;
	/// <summary>
	/// fRecordTime is the elapsed record time stamped on each sample. fStartRecordTime is shifted
	/// forward after each pause, so the paused span is left out of that time.
	/// </summary>
	private float	fRecordTime=0;
	private float	fStartRecordTime=0;
	private float	fPauseRecordTime=0;

	/// <summary>
	/// Set by OnIsShowToggleChanged and cleared by Update after the redraw it triggers, so several
	/// toggle changes in one frame cause one redraw.
	/// </summary>
	private bool	isToggleChanged=false;
	private bool	isDraging=false;

	/// <summary>
	/// Returns the string stored under a numeric id. Every name prefix, source type and label in
	/// this class is fetched through this method.
	/// </summary>
	private static string GetText ( int id ) {
		return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb( id );
	}

[MethodImpl( MethodImplOptions.NoInlining )]
private	void Awake () {
	// Builds the data object for this panel from the RectTransform size and position, then adds it
	// to Lab3D.labObjs. OnDestroy removes it again.
	gameObject.name = GetText(11022);
	labObjCurve = new LabObjectCurve();
	labObjCurve.gmeObj = gameObject;
	labObjCurve.name = gameObject.name;
	labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
	labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
	Lab3D.labObjs.Add( labObjCurve );
	labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void Start () {
	// Writes the position and name back from labObjCurve, so any values set on it after Awake take
	// effect. Recording always starts idle (state 0).
	instance = this;
	labObjCurve.iRecordState = 0;
	gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
	labObjCurve.gmeObj.name = labObjCurve.name;
	// Takes the body size before the first redraw, because ReFreshGrid and ReFreshCurveList lay
	// out using oldWidth and oldHeight.
	oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
	oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
	OnButtonRefreshClick();
}

[MethodImpl( MethodImplOptions.NoInlining )]
private	void Update () {
	// Keeps the stored position in step with the panel each frame, and keeps the X axis at height
	// centerY and the Y axis at offset centerX.
	labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
	gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2( gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY );
	gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2( centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y );

	// Live sampling runs only in record state 1 (2 is paused, 0 is idle).
	if ( labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord ) {
		fOldTime = Time.realtimeSinceStartup;
		fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;

		for ( int i = 0; i < labObjCurve.curves.Count; i++ ) {
			// Only curves whose source type matches the live source string are sampled here. Other
			// curves are left to ReFreshCurveTable.
			if ( labObjCurve.curves[i].strDataSourceType != GetText(11060) ) {
				continue;
			}

			LabObjectCurve.Curve.CurveData data = new LabObjectCurve.Curve.CurveData();
			// An axis named by the time string takes the elapsed record time. Any other name is
			// looked up in LabProgram.BLs and its strValue is parsed. An unknown name gives 0, and
			// text that is not a number makes float.Parse throw.
			if ( labObjCurve.curves[i].strNameX == GetText(11080) ) {
				data.fDataX = fRecordTime;
			}
			else {
				int nIndexX = LabProgram.NameToIndex( labObjCurve.curves[i].strNameX );
				if ( nIndexX == -1 ) {
					data.fDataX = 0;
				}
				else {
					data.fDataX = float.Parse( LabProgram.BLs[nIndexX].strValue );
				}
			}

			if ( labObjCurve.curves[i].strNameY == GetText(11080) ) {
				data.fDataY = fRecordTime;
			}
			else {
				int nIndexY = LabProgram.NameToIndex( labObjCurve.curves[i].strNameY );
				if ( nIndexY == -1 ) {
					data.fDataY = 0;
				}
				else {
					data.fDataY = float.Parse( LabProgram.BLs[nIndexY].strValue );
				}
			}

			data.fTime = fRecordTime;
			labObjCurve.curves[i].curveDatas.Add( data );

			// The first sample has no earlier point to join, so it only gets a dot, and only if
			// the draw type contains the dot string and the curve is shown.
			if ( labObjCurve.curves[i].curveDatas.Count == 1 ) {
				float fX = labObjCurve.curves[i].curveDatas[0].fDataX;
				float fY = labObjCurve.curves[i].curveDatas[0].fDataY;
				fX = fX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				fY = fY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
				if ( labObjCurve.curves[i].strDrawType.Contains( GetText(11092) ) && labObjCurve.curves[i].isShow ) {
					GameObject gmeDot = Instantiate( gmePanelBaseDot );
					gmeDot.SetActive( true );
					gmeDot.name = GetText(11100) + labObjCurve.curves[i].strShowName + GetText(11118) + 0;
					gmeDot.transform.SetParent( gmePanelBody.transform );
					gmeDot.transform.localRotation = Quaternion.identity;
					gmeDot.transform.localScale = new Vector3( 1, 1, 1 );
					gmeDot.transform.Rotate( 0, 0, 45 );
					gmeDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
					gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2( fX, fY );
				}
			}

			// From the second sample on, only the newest segment is added, so the cost of each
			// frame does not grow with the number of samples.
			if ( labObjCurve.curves[i].curveDatas.Count <= 1 ) {
				continue;
			}

			int nCount = labObjCurve.curves[i].curveDatas.Count;
			float fX0 = labObjCurve.curves[i].curveDatas[nCount - 2].fDataX;
			float fY0 = labObjCurve.curves[i].curveDatas[nCount - 2].fDataY;
			float fX1 = labObjCurve.curves[i].curveDatas[nCount - 1].fDataX;
			float fY1 = labObjCurve.curves[i].curveDatas[nCount - 1].fDataY;
			fX0 = fX0 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
			fY0 = fY0 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
			fX1 = fX1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
			fY1 = fY1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

			float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
			float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
			// Body coordinates run from -width/2 to width/2. A segment with both ends past the
			// same edge is skipped, and so is its dot. Example with width 400: x0 = -250 and x1 =
			// -210 are both below -200, so nothing is drawn.
			if ( fX0 < -fWidth / 2 && fX1 < -fWidth / 2 ) continue;
			if ( fX0 > fWidth / 2 && fX1 > fWidth / 2 ) continue;
			if ( fY0 < -fHeight / 2 && fY1 < -fHeight / 2 ) continue;
			if ( fY0 > fHeight / 2 && fY1 > fHeight / 2 ) continue;

			if ( labObjCurve.curves[i].strDrawType.Contains( GetText(11092) ) && labObjCurve.curves[i].isShow ) {
				GameObject gmePointer = Instantiate( gmePanelBaseDot );
				gmePointer.SetActive( true );
				gmePointer.name = GetText(11100) + labObjCurve.curves[i].strShowName + GetText(11118) + 0;
				gmePointer.transform.SetParent( gmePanelBody.transform );
				gmePointer.transform.localScale = new Vector3( 1, 1, 1 );
				gmePointer.transform.localRotation = Quaternion.identity;
				gmePointer.transform.Rotate( 0, 0, 45 );
				gmePointer.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
				gmePointer.GetComponent<RectTransform>().anchoredPosition = new Vector2( fX1, fY1 );
			}

			// The segment is one stretched image: length = hypot(dx, dy), rotated by the angle
			// from Math3D.XYToRad, and centred on the midpoint. Example: (0,0) to (30,40) gives
			// length 50 and midpoint (15,20).
			if ( labObjCurve.curves[i].strDrawType.Contains( GetText(11124) ) && labObjCurve.curves[i].isShow ) {
				GameObject gmePanelCurveV = Instantiate( gmePanelBaseLine );
				gmePanelCurveV.SetActive( true );
				gmePanelCurveV.name = GetText(11132) + labObjCurve.curves[i].strShowName + GetText(11118) + nCount;
				gmePanelCurveV.transform.SetParent( gmePanelBody.transform );
				gmePanelCurveV.transform.localScale = new Vector3( 1f, 1f, 1f );
				float deltax = fX1 - fX0;
				float deltay = fY1 - fY0;
				float fLength = Mathf.Sqrt( deltax * deltax + deltay * deltay );
				float fRadian = Math3D.XYToRad( deltax, deltay );
				gmePanelCurveV.GetComponent<RectTransform>().sizeDelta = new Vector2( fLength, 1.3f );
				gmePanelCurveV.transform.localRotation = Quaternion.identity;
				gmePanelCurveV.transform.Rotate( 0, 0, fRadian * Mathf.Rad2Deg );
				gmePanelCurveV.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
				gmePanelCurveV.GetComponent<RectTransform>().anchoredPosition = new Vector2( ( fX1 + fX0 ) * 0.5f, ( fY1 + fY0 ) * 0.5f );
			}
		}
	}

	// A body resize stores the new size and the outer panel size, then runs the full redraw in the
	// same order as OnButtonRefreshClick. The toggle branch runs the same redraw but leaves the
	// sizes alone.
	if ( oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height ) {
		oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
		oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
		labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
		labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
		labObjCurve.fCenterX = centerX;
		labObjCurve.fCenterY = centerY;
		ReFreshGrid();
		ReFreshCurveList();
		ReFreshCurveTable();
		ReFreshCurveBL();
	}
	else if ( isToggleChanged ) {
		ReFreshGrid();
		ReFreshCurveList();
		ReFreshCurveTable();
		ReFreshCurveBL();
		isToggleChanged = false;
	}
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void OnCoordinatePanelDown()
{
	Lab3D.isMouseCtrlButton = true;
	// Pointer positions are divided by lossyScale to turn screen pixels into panel units. The
	// stored offset keeps the origin from jumping to the pointer when the drag begins.
	relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
	relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
	// Marks this panel as the one holding the pointer, in the same way as the other Down handlers.
	Lab3D.gmePanelControlDown = gameObject;
}

[MethodImpl( MethodImplOptions.NoInlining )]
public void OnCoordinatePanelDrag()
{
	// Moves the origin with the pointer while keeping the offset taken on press. The curve list is
	// not rebuilt, because toggle placement does not depend on the origin.
	centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
	centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;
	labObjCurve.fCenterX = centerX;
	labObjCurve.fCenterY = centerY;
	ReFreshGrid();
	ReFreshCurveTable();
	ReFreshCurveBL();
	isDraging = true;
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void OnScalePixelXPanelDown()
{
	Lab3D.isMouseCtrlButton = true;
	// Saves the pointer x and the current grid step so the drag can work out a change relative to
	// them.
	relativeX = Input.mousePosition.x / transform.lossyScale.x;
	fOldScalePixelX = labObjCurve.fScalePixelX;
	Lab3D.gmePanelControlDown = gameObject;
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void OnScalePixelXPanelDrag()
{
	float deltax = Input.mousePosition.x / transform.lossyScale.x;
	// The new step is the old step plus the pointer travel, with a minimum of 10 px. Example: old
	// 50 px and a drag 30 units left gives 20; 50 units left would give 0, which is raised to 10.
	labObjCurve.fScalePixelX = fOldScalePixelX + ( deltax - relativeX);
	if ( labObjCurve.fScalePixelX < 10 ) {
		labObjCurve.fScalePixelX = 10;
	}

	ReFreshGrid();
	ReFreshCurveTable();
	ReFreshCurveBL();
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void OnScalePixelYPanelDown()
{
	Lab3D.isMouseCtrlButton = true;
	// Same as the X handler, using the vertical pointer position and the Y grid step.
	relativeY = Input.mousePosition.y / transform.lossyScale.y;
	fOldScalePixelY = labObjCurve.fScalePixelY;
	Lab3D.gmePanelControlDown = gameObject;
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void OnScalePixelYPanelDrag()
{
	float deltay = Input.mousePosition.y / transform.lossyScale.y;
	// Same rule as the X drag: the step follows the pointer travel and never goes below 10 px.
	labObjCurve.fScalePixelY = fOldScalePixelY + ( deltay - relativeY);
	if ( labObjCurve.fScalePixelY < 10 ) {
		labObjCurve.fScalePixelY = 10;
	}

	ReFreshGrid();
	ReFreshCurveTable();
	ReFreshCurveBL();
}

[MethodImpl( MethodImplOptions.NoInlining )]
public void OnToggleDown()
{
	// Only marks this panel as holding the pointer. The toggle value itself is handled in
	// OnIsShowToggleChanged.
	Lab3D.isMouseCtrlButton = true;
	Lab3D.gmePanelControlDown = gameObject;
}

[MethodImpl( MethodImplOptions.NoInlining )]
public void OnIsShowToggleChanged()
{
	// Matches toggles to curves by order: the nth child with the toggle prefix sets
	// curves[n].isShow. This needs the toggles in the same order as curves, which ReFreshCurveList
	// produces. They are created under gmeToggleIsShow's parent but looked up under gmePanelBody,
	// so those two must be the same object.
	int i = 0;
	foreach ( Transform t in gmePanelBody.transform) {
		if ( !t.gameObject.name.StartsWith( GetText(11152) ) ) {
			continue ;
		}

		labObjCurve.curves[i].isShow = t.gameObject.GetComponent<Toggle>().isOn;
		i++;
	}

	// The redraw is left to the next Update rather than done here.
	isToggleChanged = true;
}

[MethodImpl( MethodImplOptions.NoInlining )]
	void ReFreshCurveTable () {	
	int i=0;
	int j=0;
	float fX1=0;
	float fY1=0;
	float fX0=0;
	float fY0=0;
	float deltax=0;
	float deltay=0;
	float fLength=0;
	float fRadian=0;

	// DestroyImmediate detaches the child at once, so the index steps back one to avoid skipping
	// the child that moves into its place.
	for( i = 0; i < gmePanelBody.transform.childCount; i++ ) {
		if( gmePanelBody.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11178) ) ) {
			GameObject.DestroyImmediate( gmePanelBody.transform.GetChild( i ).gameObject );
			i--;
		}
	}

	for( i = 0; i < gmePanelBody.transform.childCount; i++ ) {
		if( gmePanelBody.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11202) ) ) {
			GameObject.DestroyImmediate( gmePanelBody.transform.GetChild( i ).gameObject );
			i--;
		}
	}

	for( i = 0; i < labObjCurve.curves.Count; i++ ) {
		if ( !labObjCurve.curves[i].isShow ) {
			continue;
		}

		// Only curves whose source type matches the table string are drawn here. Live curves are
		// drawn by ReFreshCurveBL.
		if ( labObjCurve.curves[i].strDataSourceType != GetText(11228) ) {
			continue;
		}

		for ( j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++ ) {
			fX1 = labObjCurve.curves[ i ].curveDatas[j].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
			fY1 = labObjCurve.curves[ i ].curveDatas[j].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

			GameObject gmePointer = Instantiate(gmePanelBaseDot);
			gmePointer.SetActive( true );
			gmePointer.name = GetText(11178) + labObjCurve.curves[i].strShowName + GetText(11118) + j;
			gmePointer.transform.SetParent( gmePanelBody.transform );
			gmePointer.transform.localScale = new Vector3( 1, 1, 1 );
			gmePointer.transform.localRotation = Quaternion.identity;
			gmePointer.transform.Rotate( 0, 0, 45 );
			gmePointer.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
			gmePointer.GetComponent<RectTransform>().anchoredPosition = new Vector2 ( fX1, fY1 );
			// Sets local z to 0 after placement, so each dot lies in the plane of the body.
			gmePointer.transform.localPosition = new Vector3( gmePointer.transform.localPosition.x, gmePointer.transform.localPosition.y, 0 );
		}

		// The fit uses phy_gao_079.instance.lengths and timeTs, not the curve's own points. Only
		// the first min(lengths, timeTs) pairs are read, and pairs with a value not above 0 are
		// skipped.
		if ( !phy_gao_079.instance.isNihe ) {
			continue;
		}

		if ( phy_gao_079.instance.choseLine ) {
			// fK is the mean of timeTs / sqrt(lengths + 1). Example: length 3 and time 4 gives 4 /
			// 2 = 2. If no pair qualifies, no fitted curve is drawn for this curve.
			float fK = 0;
			float fCount = 0;
			float fPoints = phy_gao_079.instance.lengths.Count <= phy_gao_079.instance.timeTs.Count ? phy_gao_079.instance.lengths.Count : phy_gao_079.instance.timeTs.Count;
			for ( int p = 0; p < fPoints; p++ ) {
				if ( phy_gao_079.instance.lengths[p] > 0 && phy_gao_079.instance.timeTs[p] > 0 ) {
					fK += phy_gao_079.instance.timeTs[p] / Mathf.Sqrt( phy_gao_079.instance.lengths[p] + 1f );
					fCount++;
				}
			}

			if ( fCount == 0 ) {
				continue;
			}

			fK /= fCount;

			fX0 = centerX;
			fY0 = centerY;
			// Draws y = fK * sqrt(x) as 1000 chained segments for data x = 1 to 1000, starting
			// from the data origin. Each segment starts where the last one ended.
			for ( int q = 0; q < 1000; q++ ) {
				fX1 = 1f * ( q + 1 );
				fY1 = fK * Mathf.Sqrt( fX1 );
				fX1 = fX1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				fY1 = fY1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

				GameObject gmePanelCurveV = Instantiate(gmePanelBaseLine );
				gmePanelCurveV.SetActive( true );
				gmePanelCurveV.name = GetText(11202) + labObjCurve.curves[i].strShowName + GetText(11118) + q;
				gmePanelCurveV.transform.SetParent( gmePanelBody.transform );
				gmePanelCurveV.transform.localScale = new Vector3( 1f, 1f, 1f );
				deltax = fX1 - fX0;
				deltay = fY1 - fY0;
				fLength = Mathf.Sqrt( deltax * deltax + deltay * deltay );
				fRadian = Math3D.XYToRad( deltax, deltay );
				gmePanelCurveV.GetComponent<RectTransform>().sizeDelta = new Vector2 ( fLength, 1.3f );
				gmePanelCurveV.transform.localRotation = Quaternion.identity;
				gmePanelCurveV.transform.Rotate( 0, 0, fRadian * Mathf.Rad2Deg );
				gmePanelCurveV.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
				gmePanelCurveV.GetComponent<RectTransform>().anchoredPosition = new Vector2 ( ( fX1 + fX0 ) * 0.5f, ( fY1 + fY0 ) * 0.5f );
				fX0 = fX1;
				fY0 = fY1;
			}
		}
		else {
			// Without choseLine, draws one segment from the data origin to the mean point (mean of
			// sqrt(length + 1), mean time). With no qualifying pairs both means are 0, giving a
			// zero-length segment at the origin.
			float fSumX = 0;
			float fSumY = 0;
			float fCount = 0;
			float fPoints = phy_gao_079.instance.lengths.Count <= phy_gao_079.instance.timeTs.Count ? phy_gao_079.instance.lengths.Count : phy_gao_079.instance.timeTs.Count;
			for ( int p = 0; p < fPoints; p++ ) {
				if ( phy_gao_079.instance.lengths[p] > 0 && phy_gao_079.instance.timeTs[p] > 0 ) {
					fSumX += Mathf.Sqrt( phy_gao_079.instance.lengths[p] + 1f );
					fSumY += phy_gao_079.instance.timeTs[p];
					fCount++;
				}
			}

			float fAverageX = fCount > 0 ? fSumX / fCount : 0;
			float fAverageY = fCount > 0 ? fSumY / fCount : 0;

			fX0 = centerX;
			fY0 = centerY;
			fX1 = fAverageX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
			fY1 = fAverageY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

			GameObject gmePanelCurveV = Instantiate(gmePanelBaseLine );
			gmePanelCurveV.SetActive( true );
			gmePanelCurveV.name = GetText(11202) + labObjCurve.curves[i].strShowName + GetText(11118) + 1;
			gmePanelCurveV.transform.SetParent( gmePanelBody.transform );
			gmePanelCurveV.transform.localScale = new Vector3( 1f, 1f, 1f );
			deltax = fX1 - fX0;
			deltay = fY1 - fY0;
			fLength = Mathf.Sqrt( deltax * deltax + deltay * deltay );
			fRadian = Math3D.XYToRad( deltax, deltay );
			gmePanelCurveV.GetComponent<RectTransform>().sizeDelta = new Vector2 ( fLength, 1.3f );
			gmePanelCurveV.transform.localRotation = Quaternion.identity;
			gmePanelCurveV.transform.Rotate( 0, 0, fRadian * Mathf.Rad2Deg );
			gmePanelCurveV.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
			gmePanelCurveV.GetComponent<RectTransform>().anchoredPosition = new Vector2 ( ( fX1 + fX0 ) * 0.5f, ( fY1 + fY0 ) * 0.5f );
			gmePanelCurveV.transform.localPosition = new Vector3( gmePanelCurveV.transform.localPosition.x, gmePanelCurveV.transform.localPosition.y, 0 );
		}
	}
}

[MethodImpl( MethodImplOptions.NoInlining )]
	void ReFreshCurveBL () {
	int i = 0;
	for ( i = 0; i < gmePanelBody.transform.childCount; i++ ) {
		if ( gmePanelBody.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11132) ) || gmePanelBody.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11100) ) ) {
			GameObject.DestroyImmediate( gmePanelBody.transform.GetChild( i ).gameObject );
			i--;
		}
	}

	for ( i = 0; i < labObjCurve.curves.Count; i++ ) {
		if ( !labObjCurve.curves[i].isShow ) {
			continue;
		}

		if ( labObjCurve.curves[i].strDataSourceType != GetText(11060) ) {
			continue;
		}

		// A curve with no X or Y source name is skipped.
		if ( labObjCurve.curves[i].strNameX == "" || labObjCurve.curves[i].strNameY == "" ) {
			continue;
		}

		float fX0 = 0;
		float fY0 = 0;
		float fX1 = 0;
		float fY1 = 0;
		float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
		float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

		// The previous point starts at the first sample, so at k = 0 the segment would have zero
		// length. Segments are only drawn from k = 1 on.
		if ( labObjCurve.curves[i].curveDatas.Count > 0 ) {
			fX0 = labObjCurve.curves[i].curveDatas[0].fDataX;
			fY0 = labObjCurve.curves[i].curveDatas[0].fDataY;
			fX0 = fX0 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
			fY0 = fY0 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
		}

		for ( int k = 0; k < labObjCurve.curves[i].curveDatas.Count; k++ ) {
			fX1 = labObjCurve.curves[i].curveDatas[k].fDataX;
			fY1 = labObjCurve.curves[i].curveDatas[k].fDataY;
			fX1 = fX1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
			fY1 = fY1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

			// Dots are drawn even when out of view. Only segments are clipped, using the same
			// both-ends-past-one-edge rule as Update.
			if ( labObjCurve.curves[i].strDrawType.Contains( GetText(11092) ) ) {
				GameObject gmePointer = Instantiate(gmePanelBaseDot);
				gmePointer.SetActive( true );
				gmePointer.name = GetText(11100) + labObjCurve.curves[i].strShowName + GetText(11118) + k;
				gmePointer.transform.SetParent( gmePanelBody.transform );
				gmePointer.transform.localScale = new Vector3( 1, 1, 1 );
				gmePointer.transform.localRotation = Quaternion.identity;
				gmePointer.transform.Rotate( 0, 0, 45 );
				gmePointer.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
				gmePointer.GetComponent<RectTransform>().anchoredPosition = new Vector2 ( fX1, fY1 );
			}

			bool isOutside = ( fX0 < -fWidth / 2 && fX1 < -fWidth / 2 ) || ( fX0 > fWidth / 2 && fX1 > fWidth / 2 ) || ( fY0 < -fHeight / 2 && fY1 < -fHeight / 2 ) || ( fY0 > fHeight / 2 && fY1 > fHeight / 2 );
			if ( !isOutside && k > 0 && labObjCurve.curves[i].strDrawType.Contains( GetText(11124) ) ) {
				GameObject gmePanelCurveV = Instantiate(gmePanelBaseLine);
				gmePanelCurveV.SetActive( true );
				gmePanelCurveV.name = GetText(11132) + labObjCurve.curves[i].strShowName + GetText(11118) + k;
				gmePanelCurveV.transform.SetParent( gmePanelBody.transform );
				gmePanelCurveV.transform.localScale = new Vector3( 1f, 1f, 1f );
				float deltax = fX1 - fX0;
				float deltay = fY1 - fY0;
				float fLength = Mathf.Sqrt( deltax * deltax + deltay * deltay );
				float fRadian = Math3D.XYToRad( deltax, deltay );
				gmePanelCurveV.transform.localRotation = Quaternion.identity;
				gmePanelCurveV.transform.Rotate( 0, 0, fRadian * Mathf.Rad2Deg );
				gmePanelCurveV.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
				gmePanelCurveV.GetComponent<RectTransform>().sizeDelta = new Vector2 ( fLength, 1.3f );
				gmePanelCurveV.GetComponent<RectTransform>().anchoredPosition = new Vector2 ( ( fX1 + fX0 ) * 0.5f, ( fY1 + fY0 ) * 0.5f );
			}

			// The current point becomes the start of the next segment whether or not a segment was
			// drawn.
			fX0 = fX1;
			fY0 = fY1;
		}
	}
}

[MethodImpl( MethodImplOptions.NoInlining )]
	void ReFreshCurveList () {
	int i = 0;
	for ( i = 0; i < gmePanelBody.transform.childCount; i++ ) {
		if ( gmePanelBody.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11152) ) ) {
			GameObject.DestroyImmediate( gmePanelBody.transform.GetChild( i ).gameObject );
			i--;
		}
	}

	if ( labObjCurve.strShowWhere == GetText(11242) ) {
		for ( i = 0; i < labObjCurve.curves.Count; i++ ) {
			GameObject gmeToggle = Instantiate( gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation );
			gmeToggle.SetActive( true );
			gmeToggle.name = GetText(11152) + labObjCurve.curves[i].strShowName;
			gmeToggle.transform.SetParent( gmeToggleIsShow.transform.parent );
			gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
			// Rows start at y = -10 and move 15 units further down per curve, at x = 4.
			gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2( 4, -10 - 15 * i );
			Lab3D.GetChildGameObjectByName( gmeToggle, GetText(11260) ).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
			Lab3D.GetChildGameObjectByName( gmeToggle, GetText(11260) ).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
			gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
		}
	}
	else if ( labObjCurve.strShowWhere == GetText(11274) ) {
		// The toggles are made first so the widest label can be measured, then placed in a second
		// pass. Label child 1 is shrunk to 0.6 scale with font size 28. Example: oldWidth 400 and
		// widest label 100 gives x = 400 - 72 - 20 = 308.
		float fMaxWidth = 0;
		for ( i = 0; i < labObjCurve.curves.Count; i++ ) {
			GameObject gmeToggle = Instantiate( gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation );
			gmeToggle.SetActive( true );
			gmeToggle.name = GetText(11152) + labObjCurve.curves[i].strShowName;
			gmeToggle.transform.SetParent( gmeToggleIsShow.transform.parent );
			gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
			gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2( 4, 0 );
			Lab3D.GetChildGameObjectByName( gmeToggle, GetText(11260) ).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
			Lab3D.GetChildGameObjectByName( gmeToggle, GetText(11260) ).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
			gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
			float fTextWidth = Lab3D.GetChildGameObjectByName( gmeToggle, GetText(11260) ).GetComponent<Text>().preferredWidth;
			if ( fTextWidth > fMaxWidth ) {
				fMaxWidth = fTextWidth;
			}
		}

		int nRow = 0;
		for ( i = 0; i < gmePanelBody.transform.childCount; i++ ) {
			if ( !gmePanelBody.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11152) ) ) {
				continue;
			}

			gmePanelBody.transform.GetChild( i ).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2( oldWidth - fMaxWidth * 0.6f * 1.2f - 20f, -10 - 15 * nRow );
			gmePanelBody.transform.GetChild( i ).gameObject.transform.GetChild( 1 ).localScale = new Vector3( 0.6f, 0.6f, 0.6f );
			gmePanelBody.transform.GetChild( i ).gameObject.transform.GetChild( 1 ).GetComponent<Text>().fontSize = 28;
			nRow++;
		}
	}
	else if ( labObjCurve.strShowWhere == GetText(11294) ) {
		for ( i = 0; i < labObjCurve.curves.Count; i++ ) {
			GameObject gmeToggle = Instantiate( gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation );
			gmeToggle.SetActive( true );
			gmeToggle.name = GetText(11152) + labObjCurve.curves[i].strShowName;
			gmeToggle.transform.SetParent( gmeToggleIsShow.transform.parent );
			gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
			// Rows start at y = -oldHeight + 10 and go up 15 units per curve.
			gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2( 4, -oldHeight + 10 + 15 * i );
			Lab3D.GetChildGameObjectByName( gmeToggle, GetText(11260) ).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
			Lab3D.GetChildGameObjectByName( gmeToggle, GetText(11260) ).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
			gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
		}
	}
	else if ( labObjCurve.strShowWhere == GetText(11318) ) {
		// Same two passes as the earlier width-based layout, but with rows rising from -oldHeight
		// + 10, a margin of 18 and no change to label scale or font.
		float fMaxWidth = 0;
		for ( i = 0; i < labObjCurve.curves.Count; i++ ) {
			GameObject gmeToggle = Instantiate( gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation );
			gmeToggle.SetActive( true );
			gmeToggle.name = GetText(11152) + labObjCurve.curves[i].strShowName;
			gmeToggle.transform.SetParent( gmeToggleIsShow.transform.parent );
			gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
			gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2( 4, 0 );
			Lab3D.GetChildGameObjectByName( gmeToggle, GetText(11260) ).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
			Lab3D.GetChildGameObjectByName( gmeToggle, GetText(11260) ).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
			gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
			float fTextWidth = Lab3D.GetChildGameObjectByName( gmeToggle, GetText(11260) ).GetComponent<Text>().preferredWidth;
			if ( fTextWidth > fMaxWidth ) {
				fMaxWidth = fTextWidth;
			}
		}

		int nRow = 0;
		for ( i = 0; i < gmePanelBody.transform.childCount; i++ ) {
			if ( !gmePanelBody.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11152) ) ) {
				continue;
			}

			gmePanelBody.transform.GetChild( i ).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2( oldWidth - fMaxWidth * 0.6f * 1.2f - 18f, -oldHeight + 10 + 15 * nRow );
			nRow++;
		}
	}
}

[MethodImpl( MethodImplOptions.NoInlining )]
	void ReFreshGrid () {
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
	// gmePixelScaleX and gmePixelScaleY sit exactly one step from the origin, which is the length
	// the scale drags change.
	gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2( centerX + labObjCurve.fScalePixelX, centerY );
	gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2( centerX, centerY + labObjCurve.fScalePixelY );

	int i = 0;
	int j = 0;
	int n = 0;
	// Removes the grid children left by the last call from gmePanelX, gmePanelY and the label
	// parents, so repeated calls do not pile up objects.
	for ( i = 0; i < gmePanelX.transform.childCount; i++ ) {
		if ( gmePanelX.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11344) ) || gmePanelX.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11368) ) ) {
			GameObject.DestroyImmediate( gmePanelX.transform.GetChild( i ).gameObject );
			i--;
		}
	}

	for ( i = 0; i < gmePanelY.transform.childCount; i++ ) {
		if ( gmePanelY.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11398) ) ) {
			GameObject.DestroyImmediate( gmePanelY.transform.GetChild( i ).gameObject );
			i--;
		}
	}

	for ( i = 0; i < gmePanelY.transform.childCount; i++ ) {
		if ( gmePanelY.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11424) ) || gmePanelY.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11448) ) ) {
			GameObject.DestroyImmediate( gmePanelY.transform.GetChild( i ).gameObject );
			i--;
		}
	}

	for ( i = 0; i < gmePanelX.transform.childCount; i++ ) {
		if ( gmePanelX.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11478) ) ) {
			GameObject.DestroyImmediate( gmePanelX.transform.GetChild( i ).gameObject );
			i--;
		}
	}

	float fWidth = oldWidth;
	float fHeight = oldHeight;
	// Main grid lines use colFront at alpha 0.25 and sub-grid lines use alpha 0.125.
	Color colGrid = new Color( labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f );
	Color colSubGrid = new Color( labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f );

	bool isFirst = true;
	// Walks the Y steps that can fall inside the body. Example: height 200, centerY 0 and step 50
	// gives a start of (int)(-100 / 50) = -2 and an end where 100 + 50i <= 200, so i runs from -2
	// to 2. Lines use y = step * i without centerY, because they sit under the axis that Update
	// keeps at centerY.
	for ( i = (int)( ( -centerY - fHeight / 2 ) / labObjCurve.fScalePixelY ); fHeight / 2 + centerY + labObjCurve.fScalePixelY * i <= fHeight; i++ ) {
		// The cast truncates toward zero, which can leave part of a step below the first index.
		// The first pass adds nine sub lines below it to cover that gap.
		if ( isFirst ) {
			isFirst = false;
			if ( labObjCurve.isShowSubGrid ) {
				for ( j = 1; j <= 9; j++ ) {
					GameObject gmeLine = Instantiate( gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation );
					gmeLine.name = GetText(11344) + i;
					gmeLine.SetActive( true );
					gmeLine.transform.SetParent( gmePanelXSub.transform.parent );
					gmeLine.transform.localScale = new Vector3( 1, 0.3f, 1 );
					gmeLine.GetComponent<Image>().color = colSubGrid;
					gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2( 0, labObjCurve.fScalePixelY * i - labObjCurve.fScalePixelY / 10 * j );
					gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2( fWidth, 1 );
				}
			}
		}

		// Step 0 is the axis itself, so it gets only its nine sub lines above and no main line.
		if ( i == 0 ) {
			if ( labObjCurve.isShowSubGrid ) {
				for ( j = 1; j <= 9; j++ ) {
					GameObject gmeLine = Instantiate( gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation );
					gmeLine.name = GetText(11344) + i;
					gmeLine.SetActive( true );
					gmeLine.transform.SetParent( gmePanelXSub.transform.parent );
					gmeLine.transform.localScale = new Vector3( 1, 0.3f, 1 );
					gmeLine.GetComponent<Image>().color = colSubGrid;
					gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2( 0, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10 * j );
					gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2( fWidth, 1 );
				}
			}
		}
		else if ( labObjCurve.isShowGrid ) {
			GameObject gmeLine = Instantiate( gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation );
			gmeLine.name = GetText(11344) + i;
			gmeLine.SetActive( true );
			gmeLine.transform.SetParent( gmePanelXSub.transform.parent );
			gmeLine.transform.localScale = new Vector3( 1, 1, 1 );
			gmeLine.GetComponent<Image>().color = colGrid;
			gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2( 0, labObjCurve.fScalePixelY * i );
			gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2( fWidth, 1 );
			if ( labObjCurve.isShowSubGrid ) {
				for ( j = 1; j <= 9; j++ ) {
					GameObject gmeSubLine = Instantiate( gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation );
					gmeSubLine.name = GetText(11344) + i;
					gmeSubLine.SetActive( true );
					gmeSubLine.transform.SetParent( gmePanelXSub.transform.parent );
					gmeSubLine.transform.localScale = new Vector3( 1, 0.3f, 1 );
					gmeSubLine.GetComponent<Image>().color = colSubGrid;
					gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2( 0, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10 * j );
					gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2( fWidth, 1 );
				}
			}
		}
		else if ( i != 1 ) {
			GameObject gmePointer = Instantiate( gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation );
			gmePointer.name = GetText(11368) + i;
			gmePointer.SetActive( true );
			gmePointer.transform.SetParent( gmePanelXSub.transform.parent );
			gmePointer.transform.localScale = new Vector3( 1, 1, 1 );
			gmePointer.GetComponent<Image>().color = labObjCurve.colFront;
			gmePointer.GetComponent<RectTransform>().anchoredPosition = new Vector2( centerX + 1, labObjCurve.fScalePixelY * i );
		}

		// Every Y step, including 0, gets a label of i * fScaleY. Its y is measured from the
		// bottom edge of the body (-fHeight / 2) plus centerY.
		GameObject gmeText = Instantiate( textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation );
		gmeText.SetActive( true );
		gmeText.name = GetText(11398) + i;
		gmeText.transform.SetParent( textYNumber.transform.parent );
		gmeText.transform.localScale = new Vector3( 1, 1, 1 );
		gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2( -4, -fHeight / 2 - 9 + centerY + labObjCurve.fScalePixelY * i );
		gmeText.GetComponent<Text>().color = labObjCurve.colFront;
		gmeText.GetComponent<Text>().text = ( i * labObjCurve.fScaleY ).ToString();
	}

	isFirst = true;
	// Same walk as the Y loop for the X steps, with vertical lines under the Y axis, which Update
	// keeps at centerX.
	for ( n = (int)( ( -centerX - fWidth / 2 ) / labObjCurve.fScalePixelX ); fWidth / 2 + centerX + labObjCurve.fScalePixelX * n <= fWidth; n++ ) {
		if ( isFirst ) {
			isFirst = false;
			if ( labObjCurve.isShowSubGrid ) {
				for ( j = 1; j <= 9; j++ ) {
					GameObject gmeLine = Instantiate( gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation );
					gmeLine.name = GetText(11424) + n;
					gmeLine.SetActive( true );
					gmeLine.transform.SetParent( gmePanelYSub.transform.parent );
					gmeLine.transform.localScale = new Vector3( 0.3f, 1, 1 );
					gmeLine.GetComponent<Image>().color = colSubGrid;
					gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2( labObjCurve.fScalePixelX * n - labObjCurve.fScalePixelX / 10 * j, 0 );
					gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2( 1, fHeight );
				}
			}
		}

		if ( n == 0 ) {
			if ( labObjCurve.isShowSubGrid ) {
				for ( j = 1; j <= 9; j++ ) {
					GameObject gmeLine = Instantiate( gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation );
					gmeLine.name = GetText(11424) + n;
					gmeLine.SetActive( true );
					gmeLine.transform.SetParent( gmePanelYSub.transform.parent );
					gmeLine.transform.localScale = new Vector3( 0.3f, 1, 1 );
					gmeLine.GetComponent<Image>().color = colSubGrid;
					gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2( labObjCurve.fScalePixelX * n + labObjCurve.fScalePixelX / 10 * j, 0 );
					gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2( 1, fHeight );
				}
			}
		}
		else if ( labObjCurve.isShowGrid ) {
			GameObject gmeLine = Instantiate( gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation );
			gmeLine.name = GetText(11424) + n;
			gmeLine.SetActive( true );
			gmeLine.transform.SetParent( gmePanelYSub.transform.parent );
			gmeLine.transform.localScale = new Vector3( 1, 1, 1 );
			gmeLine.GetComponent<Image>().color = colGrid;
			gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2( labObjCurve.fScalePixelX * n, 0 );
			gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2( 1, fHeight );
			if ( labObjCurve.isShowSubGrid ) {
				for ( j = 1; j <= 9; j++ ) {
					GameObject gmeSubLine = Instantiate( gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation );
					gmeSubLine.name = GetText(11424) + n;
					gmeSubLine.SetActive( true );
					gmeSubLine.transform.SetParent( gmePanelYSub.transform.parent );
					gmeSubLine.transform.localScale = new Vector3( 0.3f, 1, 1 );
					gmeSubLine.GetComponent<Image>().color = colSubGrid;
					gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2( labObjCurve.fScalePixelX * n + labObjCurve.fScalePixelX / 10 * j, 0 );
					gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2( 1, fHeight );
				}
			}
		}
		else if ( n != 1 ) {
			GameObject gmePointer = Instantiate( gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation );
			gmePointer.name = GetText(11448) + n;
			gmePointer.SetActive( true );
			gmePointer.transform.SetParent( gmePanelYSub.transform.parent );
			gmePointer.transform.localScale = new Vector3( 1, 1, 1 );
			gmePointer.GetComponent<Image>().color = labObjCurve.colFront;
			gmePointer.GetComponent<RectTransform>().anchoredPosition = new Vector2( labObjCurve.fScalePixelX * n, centerY + 1 );
		}

		// Step 0 gets no X label, so the origin is labelled only once, by the Y labels.
		if ( n != 0 ) {
			GameObject gmeText = Instantiate( textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation );
			gmeText.SetActive( true );
			gmeText.name = GetText(11478) + n;
			gmeText.transform.SetParent( textXNumber.transform.parent );
			gmeText.transform.localScale = new Vector3( 1, 1, 1 );
			gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2( -fWidth / 2 + centerX + labObjCurve.fScalePixelX * n, -4 );
			gmeText.GetComponent<Text>().color = labObjCurve.colFront;
			gmeText.GetComponent<Text>().text = ( n * labObjCurve.fScaleX ).ToString();
		}
	}
}

[MethodImpl( MethodImplOptions.NoInlining )]
	void OnDestroy () {	
	// Balances the Add in Awake, so Lab3D.labObjs no longer holds this panel's data.
	Lab3D.labObjs.Remove( labObjCurve );
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void OnButtonRecordClick()
{
	// Record state 0 is idle, 1 is recording and 2 is paused. Pressing Record while already
	// recording does nothing.
	if ( labObjCurve.iRecordState == 1 ) {
		return;
	}

	// While recording, Settings and Record are locked, and Pause and Stop are enabled.
	gmeButtonSetting.GetComponent<Button>().interactable = false;
	gmeButtonRecord.GetComponent<Button>().interactable = false;
	gmeButtonPause.GetComponent<Button>().interactable = true;
	gmeButtonStop.GetComponent<Button>().interactable = true;

	// A new recording clears only live-source samples, redraws so their old dots and lines are
	// removed, and sets the time origin.
	if ( labObjCurve.iRecordState == 0 ) {
		for ( int i = 0; i < labObjCurve.curves.Count; i++ ) {
			if ( labObjCurve.curves[i].strDataSourceType == GetText(11060) ) {
				labObjCurve.curves[i].curveDatas.Clear();
			}
		}

		ReFreshCurveBL();
		labObjCurve.iRecordState = 1;
		fStartRecordTime = Time.time;
		fRecordTime = Time.time - fStartRecordTime;
	}
	else if ( labObjCurve.iRecordState == 2 ) {
		labObjCurve.iRecordState = 1;
		float fPauseTime = Time.time - fPauseRecordTime;
		fStartRecordTime += fPauseTime;
	}
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void OnButtonPauseClick()
{
	gmeButtonRecord.GetComponent<Button>().interactable = false;
	gmeButtonPause.GetComponent<Button>().interactable = true;
	gmeButtonStop.GetComponent<Button>().interactable = true;

	// Toggles between recording and paused and swaps the button caption. In any other state only
	// the buttons change.
	if ( labObjCurve.iRecordState == 1 ) {
		textButtonPause.text = GetText(11504);
		labObjCurve.iRecordState = 2;
		fPauseRecordTime = Time.time;
	}
	else if ( labObjCurve.iRecordState == 2 ) {
		textButtonPause.text = GetText(11512);
		labObjCurve.iRecordState = 1;
		float fPauseTime = Time.time - fPauseRecordTime;
		fStartRecordTime += fPauseTime;
	}
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void OnButtonStopClick()
{
	gmeButtonSetting.GetComponent<Button>().interactable = true;
	gmeButtonRecord.GetComponent<Button>().interactable = true;
	gmeButtonPause.GetComponent<Button>().interactable = false;
	gmeButtonStop.GetComponent<Button>().interactable = false;

	// Returns to idle but keeps the recorded samples. The next Record from idle clears them.
	if ( labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2 ) {
		labObjCurve.iRecordState = 0;
	}
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void OnButtonClearClick()
{
	// Removes two groups of body children by name prefix, then empties the samples of every curve,
	// including table curves.
	int i = 0;
	for ( i = 0; i < gmePanelBody.transform.childCount; i++ ) {
		if ( gmePanelBody.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11520) ) ) {
			UnityEngine.Object.DestroyImmediate ( gmePanelBody.transform.GetChild(i).gameObject) ;
			i--;
		}
	}

	for ( i = 0; i < gmePanelBody.transform.childCount; i++ ) {
		if ( gmePanelBody.transform.GetChild( i ).gameObject.name.StartsWith( GetText(11532) ) ) {
			UnityEngine.Object.DestroyImmediate ( gmePanelBody.transform.GetChild(i).gameObject) ;
			i--;
		}
	}

	for ( i = 0; i < labObjCurve.curves.Count; i++ ) {
		labObjCurve.curves[i].curveDatas.Clear();
	}
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void OnButtonSettingClick()
{
	// Allows only one settings panel: if the parent already has a child whose name starts with the
	// settings name, nothing is created.
	GameObject gme = GameObject.Find( GetText(4850) );
	if ( Lab3D.GetChildGameObjectStartsWith( gme, GetText(11546) ) != null ) {
		return;
	}

	GameObject gmePanelCurveObjectSetting = Instantiate ( Resources.Load ( GetText(11598) ), Vector3.zero, Quaternion.identity ) as GameObject;
	gmePanelCurveObjectSetting.name = GetText(11546);
	gmePanelCurveObjectSetting.transform.SetParent(gme.transform) ;
	// The settings panel's scale is PanelFormScaleBase / PanelFormScale on each axis, and it is
	// placed at the middle of the screen.
	gmePanelCurveObjectSetting.transform.localScale = new Vector3( Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale );
	gmePanelCurveObjectSetting.transform.position = new Vector3( Screen.width / 2, Screen.height / 2, 0 );
	// Gives the settings panel this panel's data object and GameObject.
	gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
	gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
}

[MethodImpl( MethodImplOptions.NoInlining )]
public	void OnButtonRefreshClick()
{
	// Full redraw. Grid first, then the toggle list, then table curves, then live curves.
	ReFreshGrid();
	ReFreshCurveList();
	ReFreshCurveTable();
	ReFreshCurveBL();
}
}
