/// <summary>
/// Stores a chart's size, scaling, colors and display flags, along with a list of curves; each
/// curve has its own names, color and a list of time-stamped X/Y points. SubCopy deep-copies all of
/// this from another instance, building new Curve and CurveData objects so the two objects never
/// share lists. SubSave writes the same state to a BinaryWriter in a fixed field order, and SubLoad
/// reads it back in exactly that order, replacing the current curves. The two methods must be
/// changed together or saved data will be misread.
/// </summary>
public class LabObjectCurve : LabObject
{
	public class Curve
	{
		/// <summary>
		/// One sample of a curve. Only fTime, fDataX and fDataY pass through SubCopy, SubSave and
		/// SubLoad, so isEliminate keeps its default false on every copied or loaded point.
		/// </summary>
		public class CurveData
		{
			public float fTime;

			public float fDataX;

			public float fDataY;

			public bool isEliminate;
		}

		public string strShowName;

		public string strDataSourceType;

		public string strNameX;

		public string strNameY;

		public string strDrawType;

		/// <summary>
		/// Per-curve color, separate from the chart-level colFront, and copied, saved and loaded on
		/// its own.
		/// </summary>
		public UnityEngine.Color colFront;

		public bool isShow;

		/// <summary>
		/// Points are kept in the order they were added; SubSave writes them in list order and
		/// SubLoad rebuilds them in that same order.
		/// </summary>
		public System.Collections.Generic.List<CurveData> curveDatas = new System.Collections.Generic.List<CurveData>();
	}

	public bool isAuto;

	public float fTimeStep;

	public int iRecordState;

	public float fWidth;

	public float fHeight;

	public float fCenterX;

	public float fCenterY;

	public string strX;

	public string strY;

	public float fScaleX;

	public float fScaleY;

	public float fScalePixelX;

	public float fScalePixelY;

	public UnityEngine.Color colBG;

	public UnityEngine.Color colFront;

	public bool isShowGrid;

	public bool isShowSubGrid;

	public string strShowWhere;

	public UnityEngine.Vector2 anchoredPosition;

	/// <summary>
	/// Filled only with freshly built Curve instances: SubCopy and SubLoad clear it before adding.
	/// </summary>
	public System.Collections.Generic.List<Curve> curves = new System.Collections.Generic.List<Curve>();

	/// <summary>
	/// Makes this object a deep copy of the chart state of from, which must be a LabObjectCurve.
	/// The as-cast gives null for any other type, and the first field read then throws. The curves
	/// are cleared first, so the result mirrors the source list instead of adding to the existing
	/// one.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void SubCopy(LabObject from)
	{
		LabObjectCurve obj = from as LabObjectCurve;
		fWidth = obj.fWidth;
		fHeight = obj.fHeight;
		isShowGrid = obj.isShowGrid;
		isShowSubGrid = obj.isShowSubGrid;
		strShowWhere = obj.strShowWhere;
		fTimeStep = obj.fTimeStep;
		iRecordState = obj.iRecordState;
		curves.Clear();
		int count = obj.curves.Count;
		for (int i = 0; i < count; i++)
		{
			Curve curve = new Curve();
			curve.strShowName = obj.curves[i].strShowName;
			curve.strDataSourceType = obj.curves[i].strDataSourceType;
			curve.strDrawType = obj.curves[i].strDrawType;
			curve.strNameX = obj.curves[i].strNameX;
			curve.strNameY = obj.curves[i].strNameY;
			curve.colFront = new UnityEngine.Color(obj.curves[i].colFront.r, obj.curves[i].colFront.g, obj.curves[i].colFront.b, obj.curves[i].colFront.a);
			curve.isShow = obj.curves[i].isShow;
			curve.curveDatas.Clear();
			// A new CurveData is made for each point, so later edits to either object's points do
			// not affect the other.
			for (int j = 0; j < obj.curves[i].curveDatas.Count; j++)
			{
				Curve.CurveData curveData = new Curve.CurveData();
				curveData.fTime = obj.curves[i].curveDatas[j].fTime;
				curveData.fDataX = obj.curves[i].curveDatas[j].fDataX;
				curveData.fDataY = obj.curves[i].curveDatas[j].fDataY;
				curve.curveDatas.Add(curveData);
			}
			curves.Add(curve);
		}
		colBG = new UnityEngine.Color(obj.colBG.r, obj.colBG.g, obj.colBG.b, obj.colBG.a);
		colFront = new UnityEngine.Color(obj.colFront.r, obj.colFront.g, obj.colFront.b, obj.colFront.a);
		anchoredPosition = new UnityEngine.Vector2(obj.anchoredPosition.x, obj.anchoredPosition.y);
		fScaleX = obj.fScaleX;
		fScaleY = obj.fScaleY;
		fScalePixelX = obj.fScalePixelX;
		fScalePixelY = obj.fScalePixelY;
		fCenterX = obj.fCenterX;
		fCenterY = obj.fCenterY;
		isAuto = obj.isAuto;
		strX = obj.strX;
		strY = obj.strY;
	}

	/// <summary>
	/// Writes the state in a fixed order that SubLoad reads back field by field. Each color is
	/// written as four floats: r, g, b, a. BinaryWriter writes strings with a length prefix and
	/// throws on a null string, so every string field needs a value before saving.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void SubSave(System.IO.BinaryWriter bw)
	{
		bw.Write(isAuto);
		bw.Write(fTimeStep);
		bw.Write(iRecordState);
		bw.Write(fWidth);
		bw.Write(fHeight);
		bw.Write(fCenterX);
		bw.Write(fCenterY);
		bw.Write(strX);
		bw.Write(strY);
		bw.Write(fScaleX);
		bw.Write(fScaleY);
		bw.Write(fScalePixelX);
		bw.Write(fScalePixelY);
		bw.Write(colBG.r);
		bw.Write(colBG.g);
		bw.Write(colBG.b);
		bw.Write(colBG.a);
		bw.Write(colFront.r);
		bw.Write(colFront.g);
		bw.Write(colFront.b);
		bw.Write(colFront.a);
		bw.Write(isShowGrid);
		bw.Write(isShowSubGrid);
		bw.Write(strShowWhere);
		bw.Write(anchoredPosition.x);
		bw.Write(anchoredPosition.y);
		// The count is written before the curves so SubLoad knows how many to read. Each point
		// then takes 12 bytes as three 4-byte floats. For example, a curve with 5 points adds a
		// 4-byte count plus 60 bytes of point data.
		bw.Write(curves.Count);
		for (int i = 0; i < curves.Count; i++)
		{
			bw.Write(curves[i].strShowName);
			bw.Write(curves[i].strDataSourceType);
			bw.Write(curves[i].strNameX);
			bw.Write(curves[i].strNameY);
			bw.Write(curves[i].strDrawType);
			bw.Write(curves[i].colFront.r);
			bw.Write(curves[i].colFront.g);
			bw.Write(curves[i].colFront.b);
			bw.Write(curves[i].colFront.a);
			bw.Write(curves[i].isShow);
			bw.Write(curves[i].curveDatas.Count);
			for (int j = 0; j < curves[i].curveDatas.Count; j++)
			{
				bw.Write(curves[i].curveDatas[j].fTime);
				bw.Write(curves[i].curveDatas[j].fDataX);
				bw.Write(curves[i].curveDatas[j].fDataY);
			}
		}
	}

	/// <summary>
	/// Reads exactly the layout SubSave writes, in the same order; a stream in any other layout
	/// shifts every field that follows. The variables r, g, b and a are reused as scratch for each
	/// color read.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void SubLoad(System.IO.BinaryReader br)
	{
		float r = 0f;
		float g = 0f;
		float b = 0f;
		float a = 0f;
		float anchoredPositionX = 0f;
		float anchoredPositionY = 0f;
		isAuto = br.ReadBoolean();
		fTimeStep = br.ReadSingle();
		iRecordState = br.ReadInt32();
		fWidth = br.ReadSingle();
		fHeight = br.ReadSingle();
		fCenterX = br.ReadSingle();
		fCenterY = br.ReadSingle();
		strX = br.ReadString();
		strY = br.ReadString();
		fScaleX = br.ReadSingle();
		fScaleY = br.ReadSingle();
		fScalePixelX = br.ReadSingle();
		fScalePixelY = br.ReadSingle();
		r = br.ReadSingle();
		g = br.ReadSingle();
		b = br.ReadSingle();
		a = br.ReadSingle();
		colBG = new UnityEngine.Color(r, g, b, a);
		r = br.ReadSingle();
		g = br.ReadSingle();
		b = br.ReadSingle();
		a = br.ReadSingle();
		colFront = new UnityEngine.Color(r, g, b, a);
		isShowGrid = br.ReadBoolean();
		isShowSubGrid = br.ReadBoolean();
		strShowWhere = br.ReadString();
		anchoredPositionX = br.ReadSingle();
		anchoredPositionY = br.ReadSingle();
		anchoredPosition = new UnityEngine.Vector2(anchoredPositionX, anchoredPositionY);
		// Clearing first makes a load replace the current curves instead of adding to them.
		curves.Clear();
		// A count of zero or less reads no curves and leaves the list empty.
		int curveCount = br.ReadInt32();
		for (int i = 0; i < curveCount; i++)
		{
			Curve curve = new Curve();
			curve.strShowName = br.ReadString();
			curve.strDataSourceType = br.ReadString();
			curve.strNameX = br.ReadString();
			curve.strNameY = br.ReadString();
			curve.strDrawType = br.ReadString();
			r = br.ReadSingle();
			g = br.ReadSingle();
			b = br.ReadSingle();
			a = br.ReadSingle();
			curve.colFront = new UnityEngine.Color(r, g, b, a);
			curve.isShow = br.ReadBoolean();
			curve.curveDatas.Clear();
			// Like curveCount, this count precedes its points. Each point reads three floats in
			// fTime, fDataX, fDataY order.
			int dataCount = br.ReadInt32();
			for (int j = 0; j < dataCount; j++)
			{
				Curve.CurveData curveData = new Curve.CurveData();
				curveData.fTime = br.ReadSingle();
				curveData.fDataX = br.ReadSingle();
				curveData.fDataY = br.ReadSingle();
				curve.curveDatas.Add(curveData);
			}
			curves.Add(curve);
		}
	}
}
