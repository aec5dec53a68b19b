/*
 * Traces a laser beam from this object through transparent bodies and draws it as a chain of
 * stretched beam segments. RayDetection casts the first ray, reads the refractive index from the
 * body it hits, and hands over to ZheSheLine. ZheSheLine raycasts again and again, bends or
 * mirrors the direction by Snell's law, and places one segment object per accepted hit. Segments
 * and angle markers are found by name or loaded from Resources, parented under ParentGamobj and
 * indexed by JiGuangNumber and FZXNumber; after each trace, objects above the new counts are
 * destroyed. The scenes "phy_gao_087" and "phy_gao_088" add angle arcs and labels, a reflected
 * beam and step messages.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using StringTable = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public partial class GuangXianCtrl : MonoBehaviour
{
	/// <summary>
	/// Appends the shared Lab3D.ObjNameNO counter, then increments it, so each emitter gets a
	/// distinct name. Every helper object is named from this name, so GameObject.Find in ZheSheLine
	/// only picks up this emitter's own objects. Slot 0 of JiGuangClone is the emitter itself, so
	/// the first beam segment is this object stretched along its z axis.
	/// </summary>
	private void Awake()
	{
		this.nReflections = 1;
		this.gmeObjMain = base.gameObject;
		this.gmeObjMain.name = base.gameObject.name + (Lab3D.ObjNameNO++).ToString();
		this.JiGuangClone[this.JiGuangNumber] = this.gmeObjMain;
		// Aims the emitter at (0, 0.0138, 0), the same point ZheSheLine forces as the first hit
		// point for one surface in this scene.
		if (SceneManager.GetActiveScene().name == "phy_gao_088")
		{
			base.transform.LookAt(new Vector3(0f, 0.0138f, 0f));
		}
	}

	private void Start()
	{
		// Becomes the parent of every segment, arc, label and normal line created later, so
		// ZheSheLine depends on Start having run.
		this.ParentGamobj = Lab3D.GetRootGameObjectFormChild(base.gameObject, 1);
	}

	private void Update()
	{
	}

	/// <summary>
	/// ZSL is the refractive index of the body and StarPos is the beam's origin, used to form the
	/// entry incidence direction. nReflections starts at 1 and grows by one after each accepted
	/// hit, so any continue that skips the increment ends the trace. Iteration 0 handles entry into
	/// the body. Later iterations handle exits or internal reflections, each reading the ray,
	/// inDirection, Hit_Point and Hit_name left by the one before.
	/// </summary>
	public void ZheSheLine(float ZSL, Vector3 StarPos)
	{
		Vector3 normal;
		float entryRefractAngle;
		float distance;
		float incidentSin;
		float refractAngle;
		this.nReflections = 1;
		for (int i = 0; i < this.nReflections; i++)
		{
			if (i == 0)
			{
				// The inverted Mask makes the raycast ignore the five layers built in
				// RayDetection; range is 1000 units.
				if (!Physics.Raycast(this.ray, out this.hit, 1000f, ~(int)this.Mask))
				{
					continue;
				}
				string firstName = this.hit.collider.name;
				// Only colliders with one of six listed names, or with a listed three-character
				// prefix, count as optical surfaces; any other hit leaves the segment as it is and
				// ends the trace.
				if (!(firstName == StringTable.KX0HrYNeb(16200) || firstName == StringTable.KX0HrYNeb(16216) || firstName == StringTable.KX0HrYNeb(16232) || firstName == StringTable.KX0HrYNeb(16248) || firstName == StringTable.KX0HrYNeb(16264) || firstName == StringTable.KX0HrYNeb(16280) || firstName.Substring(0, 3) == StringTable.KX0HrYNeb(34454)))
				{
					continue;
				}
				if (TiShiCtrl.instance.ThisSceneName == "phy_gao_088" && this.hit.collider.name == StringTable.KX0HrYNeb(16216))
				{
					this.hit.point = new Vector3(0f, 0.0138f, 0f);
				}
				// Stretches the current segment on z so that it ends exactly at the hit; x and y
				// stay at scale.
				this.length = Vector3.Distance(this.JiGuangClone[this.JiGuangNumber].transform.position, this.hit.point);
				this.JiGuangClone[this.JiGuangNumber].transform.localScale = new Vector3(this.scale, this.scale, this.length);
				// Despite its name this is not a surface normal: it points from the hit back to
				// StarPos, the reversed incident direction, so its angle to hit.normal is the
				// incidence angle.
				normal = StarPos - this.hit.point;
				// Snell's law on entry: sin(incidence) = ZSL · sin(refraction). Example: incidence
				// 30° and ZSL 1.5 give asin(0.5 / 1.5) ≈ 19.47°.
				entryRefractAngle = Mathf.Asin(Mathf.Sin(Vector3.Angle(normal, this.hit.normal) * Mathf.Deg2Rad) / ZSL) * Mathf.Rad2Deg;
				this.Angle_R = Vector3.Angle(normal, this.hit.normal);
				this.Angle_Z = entryRefractAngle;
				// The refracted direction is the incident direction (-normal) turned toward the
				// inward normal by the difference of the two angles; in the example a turn of
				// about 10.53° leaves it 19.47° from -hit.normal.
				this.angle = Vector3.Angle(normal, this.hit.normal) - entryRefractAngle;
				this.inDirection = Vector3.RotateTowards(-normal, -this.hit.normal, this.angle * Mathf.Deg2Rad, 0f);
				// The next ray starts 0.0001 past the hit along the old ray, so it begins just
				// beyond the entry face instead of on it.
				this.Ray_star = this.ray.GetPoint(Vector3.Distance(this.JiGuangClone[this.JiGuangNumber].transform.position, this.hit.point) + 0.0001f);
				this.Hit_Point = this.hit.point;
				this.OldNormal = this.hit.normal;
				this.Hit_name = this.hit.collider.name;
				// Both counters advance before use, so the marker arrays are filled from index 1
				// and slot 0 stays empty.
				this.JiGuangNumber++;
				this.FZXNumber++;
				// Colliders matched by the three-character prefix pass the beam without bending;
				// the next ray keeps the incident direction.
				if (this.hit.collider.name.Substring(0, 3) == StringTable.KX0HrYNeb(34454))
				{
					this.ray = new Ray(this.Ray_star, -normal);
				}
				else
				{
					this.ray = new Ray(this.Ray_star, this.inDirection);
				}
				if (SceneManager.GetActiveScene().name == "phy_gao_087")
				{
					// AngleRay_R bisects the angle between the direction back to the source and
					// the outward normal. AngleRay_F lies halfway between the refracted direction
					// and the inward normal. Each arc runs from a point on the normal, past a
					// point on the bisector, to a point on the ray.
					this.AngleRay_R = Vector3.RotateTowards(normal, this.OldNormal, Vector3.Angle(normal, this.OldNormal) * Mathf.Deg2Rad / 2f, 0f);
					this.AngleRay_F = Vector3.RotateTowards(this.inDirection, -this.OldNormal, entryRefractAngle / 2f * Mathf.Deg2Rad, 0f);
					this.Normal_Ray = new Ray(this.Hit_Point, this.OldNormal);
					this.R_Half_Ray = new Ray(this.Hit_Point, this.AngleRay_R);
					this.R_Ray = new Ray(this.Hit_Point, normal);
					this.F_Half_Ray = new Ray(this.Hit_Point, this.AngleRay_F);
					this.F_Ray = new Ray(this.Hit_Point, this.inDirection);
					// Hit_Point was just set to hit.point, so distance is 0 here and the F clamps
					// fall to their lower bounds: 0.04 along the rays and 0.042 along the
					// bisector.
					distance = Vector3.Distance(this.Hit_Point, this.hit.point);
					// The arc radius follows segment length within a clamp. Example: length 0.4
					// gives 0.4 / 8 = 0.05 along the normal and 0.4 / 7 ≈ 0.057 along the
					// bisector.
					this.Pos0_R = this.Normal_Ray.GetPoint(Mathf.Clamp(this.length / 8f, 0.01f, 0.1f));
					this.Pos1_R = this.R_Half_Ray.GetPoint(Mathf.Clamp(this.length / 7f, 0.012f, 0.11f));
					this.Pos2_R = this.R_Ray.GetPoint(Mathf.Clamp(this.length / 8f, 0.01f, 0.1f));
					// The negative distance puts the refraction arc's start on the far side of the
					// surface, where the refracted ray runs.
					this.Pos0_F = this.Normal_Ray.GetPoint(-Mathf.Clamp(distance * 100f, 0.04f, 0.1f));
					this.Pos1_F = this.F_Half_Ray.GetPoint(Mathf.Clamp(distance * 120f, 0.042f, 0.11f));
					this.Pos2_F = this.F_Ray.GetPoint(Mathf.Clamp(distance * 100f, 0.04f, 0.1f));
					// Each marker is looked up by emitter name, a fixed suffix and FZXNumber, and
					// is loaded from Resources only when absent, so repeated traces reuse objects
					// instead of piling up copies.
					this.AngleLine_R[this.FZXNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16296) + this.FZXNumber.ToString());
					if (this.AngleLine_R[this.FZXNumber] == null)
					{
						this.AngleLine_R[this.FZXNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16324))) as GameObject);
						this.AngleLine_R[this.FZXNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16296) + this.FZXNumber.ToString();
						this.AngleLine_R[this.FZXNumber].transform.SetParent(this.ParentGamobj.transform);
					}
					this.AngleLineRenderer_R[this.FZXNumber] = this.AngleLine_R[this.FZXNumber].GetComponent<LineRenderer>();
					// The renderer gets 21 vertices; Subline_R then writes positions 0 through
					// LineSize.
					this.AngleLineRenderer_R[this.FZXNumber].SetVertexCount(21);
					this.controlPoints_R[0] = this.Pos0_R;
					this.controlPoints_R[1] = this.Pos1_R;
					this.controlPoints_R[2] = this.Pos2_R;
					this.Subline_R();
					this.R_Text[this.FZXNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16366) + this.FZXNumber.ToString());
					if (this.R_Text[this.FZXNumber] == null)
					{
						this.R_Text[this.FZXNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16384))) as GameObject);
						this.R_Text[this.FZXNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16366) + this.FZXNumber.ToString();
						// The TextMesh is cached only when the label is newly created; a label
						// found by name reuses the reference stored earlier at the same index.
						this.R_text[this.FZXNumber] = Lab3D.GetChildGameObjectStartsWith(this.R_Text[this.FZXNumber], StringTable.KX0HrYNeb(16416)).GetComponent<TextMesh>();
					}
					this.R_Text[this.FZXNumber].transform.position = this.R_Half_Ray.GetPoint(Mathf.Clamp(this.length / 7f, 0.012f, 0.11f) + 0.02f);
					if (this.R_Text[this.FZXNumber].transform.parent == null)
					{
						this.R_Text[this.FZXNumber].transform.SetParent(this.ParentGamobj.transform);
					}
					// Which way the label faces, toward or away from the hit point, is chosen per
					// surface name; other names keep the label's previous facing.
					if (this.hit.collider.name == StringTable.KX0HrYNeb(16216))
					{
						this.R_Text[this.FZXNumber].transform.forward = this.hit.point - this.R_Text[this.FZXNumber].transform.position;
					}
					if (this.hit.collider.name == StringTable.KX0HrYNeb(16200))
					{
						this.R_Text[this.FZXNumber].transform.forward = this.R_Text[this.FZXNumber].transform.position - this.hit.point;
					}
					if (this.hit.collider.name == StringTable.KX0HrYNeb(16232))
					{
						this.R_Text[this.FZXNumber].transform.forward = this.hit.point - this.R_Text[this.FZXNumber].transform.position;
					}
					if (this.hit.collider.name == StringTable.KX0HrYNeb(16248))
					{
						this.R_Text[this.FZXNumber].transform.forward = this.hit.point - this.R_Text[this.FZXNumber].transform.position;
					}
					// Shows the entry incidence angle in degrees, formatted with a format string
					// and suffix from the string table.
					this.R_text[this.FZXNumber].text = this.Angle_R.ToString(StringTable.KX0HrYNeb(16428)) + StringTable.KX0HrYNeb(34464);
					this.AngleLine_F[this.FZXNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16436) + this.FZXNumber.ToString());
					if (this.AngleLine_F[this.FZXNumber] == null)
					{
						this.AngleLine_F[this.FZXNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16464))) as GameObject);
						this.AngleLine_F[this.FZXNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16436) + this.FZXNumber.ToString();
						this.AngleLine_F[this.FZXNumber].transform.SetParent(this.ParentGamobj.transform);
					}
					this.AngleLineRenderer_F[this.FZXNumber] = this.AngleLine_F[this.FZXNumber].GetComponent<LineRenderer>();
					this.AngleLineRenderer_F[this.FZXNumber].SetVertexCount(21);
					this.controlPoints_F[0] = this.Pos0_F;
					this.controlPoints_F[1] = this.Pos1_F;
					this.controlPoints_F[2] = this.Pos2_F;
					this.Subline_F();
					this.F_Text[this.FZXNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16506) + this.FZXNumber.ToString());
					if (this.F_Text[this.FZXNumber] == null)
					{
						this.F_Text[this.FZXNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16524))) as GameObject);
						this.F_Text[this.FZXNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16506) + this.FZXNumber.ToString();
						this.F_text[this.FZXNumber] = Lab3D.GetChildGameObjectStartsWith(this.F_Text[this.FZXNumber], StringTable.KX0HrYNeb(16416)).GetComponent<TextMesh>();
					}
					this.F_Text[this.FZXNumber].transform.position = this.F_Half_Ray.GetPoint(Mathf.Clamp(distance * 120f, 0.022f, 0.11f) + 0.05f);
					if (this.F_Text[this.FZXNumber].transform.parent == null)
					{
						this.F_Text[this.FZXNumber].transform.SetParent(this.ParentGamobj.transform);
					}
					if (this.hit.collider.name == StringTable.KX0HrYNeb(16216))
					{
						this.F_Text[this.FZXNumber].transform.forward = this.hit.point - this.F_Text[this.FZXNumber].transform.position;
					}
					if (this.hit.collider.name == StringTable.KX0HrYNeb(16200))
					{
						this.F_Text[this.FZXNumber].transform.forward = this.F_Text[this.FZXNumber].transform.position - this.hit.point;
					}
					if (this.hit.collider.name == StringTable.KX0HrYNeb(16232))
					{
						this.F_Text[this.FZXNumber].transform.forward = this.hit.point - this.F_Text[this.FZXNumber].transform.position;
					}
					if (this.hit.collider.name == StringTable.KX0HrYNeb(16248))
					{
						this.F_Text[this.FZXNumber].transform.forward = this.hit.point - this.F_Text[this.FZXNumber].transform.position;
					}
					// Shows the entry refraction angle from the Snell step above.
					this.F_text[this.FZXNumber].text = this.Angle_Z.ToString(StringTable.KX0HrYNeb(16428)) + StringTable.KX0HrYNeb(34464);
					this.NormalLine[this.FZXNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16556) + this.FZXNumber.ToString());
					if (this.NormalLine[this.FZXNumber] == null)
					{
						this.NormalLine[this.FZXNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16582))) as GameObject);
						this.NormalLine[this.FZXNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16556) + this.FZXNumber.ToString();
						this.NormalLine[this.FZXNumber].transform.SetParent(this.ParentGamobj.transform);
					}
					// Placed at the hit and turned toward Pos0_R, so the normal line runs along
					// the outward normal, stretched to 10 on z.
					this.NormalLine[this.FZXNumber].transform.position = this.hit.point;
					this.NormalLine[this.FZXNumber].transform.LookAt(this.Pos0_R);
					this.NormalLine[this.FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 10f);
				}
				// Prepares the next segment: it starts at the hit point, looks one unit along the
				// new ray, and is given length 1000 until a later hit trims it.
				this.JiGuangClone[this.JiGuangNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16622) + this.JiGuangNumber.ToString());
				if (this.JiGuangClone[this.JiGuangNumber] == null)
				{
					this.JiGuangClone[this.JiGuangNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16644))) as GameObject);
					this.JiGuangClone[this.JiGuangNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16622) + this.JiGuangNumber.ToString();
					this.JiGuangClone[this.JiGuangNumber].transform.SetParent(this.ParentGamobj.transform);
				}
				this.JiGuangClone[this.JiGuangNumber].transform.position = this.Hit_Point;
				this.JiGuangClone[this.JiGuangNumber].transform.LookAt(this.ray.GetPoint(1f));
				this.JiGuangClone[this.JiGuangNumber].transform.localScale = new Vector3(this.scale, this.scale, 1000f);
				// Raising the bound is what lets the loop run one more iteration.
				this.nReflections++;
				continue;
			}
			// A miss leaves the last segment at its full 1000 length and ends the trace.
			if (!Physics.Raycast(this.ray, out this.hit, 1000f, ~(int)this.Mask))
			{
				this.JiGuangClone[this.JiGuangNumber].transform.localScale = new Vector3(this.scale, this.scale, 1000f);
				continue;
			}
			string hitName = this.hit.collider.name;
			if (!(hitName == StringTable.KX0HrYNeb(16200) || hitName == StringTable.KX0HrYNeb(16216) || hitName == StringTable.KX0HrYNeb(16232) || hitName == StringTable.KX0HrYNeb(16248) || hitName == StringTable.KX0HrYNeb(16264) || hitName == StringTable.KX0HrYNeb(16280) || hitName.Substring(0, 3) == StringTable.KX0HrYNeb(34454)))
			{
				// A non-optical obstacle trims the segment to itself and ends the trace.
				this.length = Vector3.Distance(this.JiGuangClone[this.JiGuangNumber].transform.position, this.hit.point);
				this.JiGuangClone[this.JiGuangNumber].transform.localScale = new Vector3(this.scale, this.scale, this.length);
				continue;
			}
			// A hit on a collider with the same name as the previous hit ends the trace without
			// trimming, so the segment keeps length 1000.
			if (this.Hit_name == hitName)
			{
				continue;
			}
			// Trimmed from the previous hit point, where this segment was placed.
			this.length = Vector3.Distance(this.Hit_Point, this.hit.point);
			this.JiGuangClone[this.JiGuangNumber].transform.localScale = new Vector3(this.scale, this.scale, this.length);
			// Sine of the internal incidence angle, measured between the reversed travel direction
			// and hit.normal.
			incidentSin = Mathf.Sin(Vector3.Angle(-this.inDirection, this.hit.normal) * Mathf.Deg2Rad);
			if (i == 1)
			{
				// Angle keeps the sine from the first internal hit, not an angle in degrees.
				this.Angle = incidentSin;
			}
			// When leaving the body Snell's law is inverted: sin(exit) = ZSL · sin(incidence).
			// Example: incidence 20° and ZSL 1.5 give asin(0.513) ≈ 30.9°, so angle ≈ 10.9°.
			refractAngle = Mathf.Asin(incidentSin * ZSL) * Mathf.Rad2Deg;
			this.angle = refractAngle - Mathf.Asin(incidentSin) * Mathf.Rad2Deg;
			this.R_Ray = new Ray(this.hit.point, -this.inDirection);
			// When the product is exactly 1, neither branch runs and inDirection and IsQuanFanShe
			// keep their values from earlier hits.
			if (incidentSin * ZSL != 1f)
			{
				// A product above 1 means total internal reflection, beyond the critical angle
				// asin(1 / ZSL), about 41.8° for 1.5. Mathf.Asin then yields NaN, so refractAngle
				// and angle are used only on the other path.
				if (incidentSin * ZSL > 1f)
				{
					this.IsQuanFanShe = true;
					// Turning toward hit.normal by 180° − 2θ mirrors the direction: it starts 180°
					// − θ from the normal and ends θ from it. Example: θ = 50° gives an 80° turn.
					this.inDirection = Vector3.RotateTowards(this.inDirection, this.hit.normal, (180f - 2f * Vector3.Angle(-this.inDirection, this.hit.normal)) * Mathf.Deg2Rad, 0f);
					this.AngleRay_R = Vector3.RotateTowards(-this.inDirection, this.hit.normal, (2f * (90f - Mathf.Asin(incidentSin) * Mathf.Rad2Deg) + Mathf.Asin(incidentSin) * Mathf.Rad2Deg / 2f) * Mathf.Deg2Rad, 0f);
					this.AngleRay_F = Vector3.RotateTowards(this.inDirection, this.hit.normal, Mathf.Asin(incidentSin) * Mathf.Rad2Deg / 2f * Mathf.Deg2Rad, 0f);
				}
				else
				{
					this.IsQuanFanShe = false;
					// Turning by the angle difference leaves the direction at the exit angle from
					// -hit.normal.
					this.inDirection = Vector3.RotateTowards(this.inDirection, this.hit.normal, this.angle * Mathf.Deg2Rad, 0f);
					this.AngleRay_R = Vector3.RotateTowards(-this.inDirection, this.hit.normal, (Mathf.Asin(incidentSin) * Mathf.Rad2Deg / 2f + this.angle) * Mathf.Deg2Rad, 0f);
					this.AngleRay_F = Vector3.RotateTowards(this.inDirection, -this.hit.normal, refractAngle / 2f * Mathf.Deg2Rad, 0f);
					if (SceneManager.GetActiveScene().name == "phy_gao_088")
					{
						// Slot 200 is reserved for the reflected beam in this scene; it is created
						// once and reactivated on later hits.
						if (this.JiGuangClone[200] == null)
						{
							this.JiGuangClone[200] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(34470))) as GameObject);
							this.JiGuangClone[200].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(34510);
							this.JiGuangClone[200].transform.SetParent(this.ParentGamobj.transform);
						}
						else
						{
							this.JiGuangClone[200].SetActive(true);
						}
						this.JiGuangClone[200].transform.position = this.hit.point;
						// rusheangle equals 90° minus the incidence angle, so turning the
						// segment's forward toward the normal by twice that gives the mirror
						// direction.
						this.rusheangle = Vector3.Angle(this.JiGuangClone[this.JiGuangNumber].transform.forward, this.hit.normal) - 90f;
						this.indirection = Vector3.RotateTowards(this.JiGuangClone[this.JiGuangNumber].transform.forward, this.hit.normal, this.rusheangle * 2f * Mathf.Deg2Rad, 0f);
						this.Newray = new Ray(this.hit.point, this.indirection);
						this.JiGuangClone[200].transform.LookAt(this.Newray.GetPoint(1f));
						this.JiGuangClone[200].transform.localScale = new Vector3(this.scale, this.scale, 1000f);
						// The reflected beam is red, with alpha from ReturnColor_a for the
						// incidence angle (90 − rusheangle) and N, scaled from 0–255 to 0–1.
						this.JiGuangClone[200].transform.GetComponent<MeshRenderer>().material.color = new Color(1f, 0f, 0f, this.ReturnColor_a(90f - this.rusheangle, this.N) / 255f);
					}
				}
			}
			// After total reflection the next ray starts exactly at the hit point; otherwise it
			// starts 0.0001 beyond it along the old ray.
			if (this.IsQuanFanShe)
			{
				this.Ray_star = this.hit.point;
			}
			else
			{
				this.Ray_star = this.ray.GetPoint(Vector3.Distance(this.Hit_Point, this.hit.point) + 0.0001f);
			}
			this.Hit_name = this.hit.collider.name;
			this.Hit_Point = this.hit.point;
			this.OldNormal = this.hit.normal;
			this.JiGuangNumber++;
			this.FZXNumber++;
			this.ray = new Ray(this.Ray_star, this.inDirection);
			if (SceneManager.GetActiveScene().name == "phy_gao_087")
			{
				this.Normal_Ray = new Ray(this.Hit_Point, this.OldNormal);
				this.R_Half_Ray = new Ray(this.Hit_Point, this.AngleRay_R);
				this.F_Half_Ray = new Ray(this.Hit_Point, this.AngleRay_F);
				this.F_Ray = new Ray(this.Hit_Point, this.inDirection);
				// distance is again 0 and becomes 0.5. Then distance / 8 = 0.0625 and distance / 7
				// ≈ 0.071 both fall inside their clamps, while distance * 120 = 60 clamps to 0.11
				// for the label.
				distance = Vector3.Distance(this.Hit_Point, this.hit.point);
				if (distance == 0f)
				{
					distance = 0.5f;
				}
				this.Pos0_R = this.Normal_Ray.GetPoint(Mathf.Clamp(this.length / 8f, 0.03f, 0.1f));
				this.Pos1_R = this.R_Half_Ray.GetPoint(Mathf.Clamp(this.length / 7f, 0.032f, 0.1f));
				this.Pos2_R = this.R_Ray.GetPoint(Mathf.Clamp(this.length / 8f, 0.03f, 0.1f));
				// On total reflection the F arc sits on the normal's side, where the reflected ray
				// runs; otherwise it sits on the opposite side, where the refracted ray leaves.
				if (this.IsQuanFanShe)
				{
					this.Pos0_F = this.Normal_Ray.GetPoint(Mathf.Clamp(distance / 8f, 0.04f, 0.1f));
				}
				else
				{
					this.Pos0_F = this.Normal_Ray.GetPoint(-Mathf.Clamp(distance / 8f, 0.04f, 0.1f));
				}
				this.Pos1_F = this.F_Half_Ray.GetPoint(Mathf.Clamp(distance / 7f, 0.042f, 0.11f));
				this.Pos2_F = this.F_Ray.GetPoint(Mathf.Clamp(distance / 8f, 0.04f, 0.1f));
				this.AngleLine_R[this.FZXNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16296) + this.FZXNumber.ToString());
				if (this.AngleLine_R[this.FZXNumber] == null)
				{
					this.AngleLine_R[this.FZXNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16324))) as GameObject);
					this.AngleLine_R[this.FZXNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16296) + this.FZXNumber.ToString();
					this.AngleLine_R[this.FZXNumber].transform.SetParent(this.ParentGamobj.transform);
				}
				this.AngleLineRenderer_R[this.FZXNumber] = this.AngleLine_R[this.FZXNumber].GetComponent<LineRenderer>();
				this.AngleLineRenderer_R[this.FZXNumber].SetVertexCount(21);
				this.controlPoints_R[0] = this.Pos0_R;
				this.controlPoints_R[1] = this.Pos1_R;
				this.controlPoints_R[2] = this.Pos2_R;
				this.Subline_R();
				this.R_Text[this.FZXNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16366) + this.FZXNumber.ToString());
				if (this.R_Text[this.FZXNumber] == null)
				{
					this.R_Text[this.FZXNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16384))) as GameObject);
					this.R_Text[this.FZXNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16366) + this.FZXNumber.ToString();
					this.R_text[this.FZXNumber] = Lab3D.GetChildGameObjectStartsWith(this.R_Text[this.FZXNumber], StringTable.KX0HrYNeb(16416)).GetComponent<TextMesh>();
				}
				this.R_Text[this.FZXNumber].transform.position = this.R_Half_Ray.GetPoint(Mathf.Clamp(this.length / 7f, 0.012f, 0.11f) + 0.03f);
				if (this.R_Text[this.FZXNumber].transform.parent == null)
				{
					this.R_Text[this.FZXNumber].transform.SetParent(this.ParentGamobj.transform);
				}
				if (this.hit.collider.name == StringTable.KX0HrYNeb(16200))
				{
					this.R_Text[this.FZXNumber].transform.forward = this.hit.point - this.R_Text[this.FZXNumber].transform.position;
				}
				if (this.hit.collider.name == StringTable.KX0HrYNeb(16216))
				{
					this.R_Text[this.FZXNumber].transform.forward = this.R_Text[this.FZXNumber].transform.position - this.hit.point;
				}
				if (this.hit.collider.name == StringTable.KX0HrYNeb(16232))
				{
					this.R_Text[this.FZXNumber].transform.forward = this.hit.point - this.R_Text[this.FZXNumber].transform.position;
				}
				if (this.hit.collider.name == StringTable.KX0HrYNeb(16248))
				{
					this.R_Text[this.FZXNumber].transform.forward = this.hit.point - this.R_Text[this.FZXNumber].transform.position;
				}
				// Shows the internal incidence angle in degrees.
				this.R_text[this.FZXNumber].text = (Mathf.Asin(incidentSin) * Mathf.Rad2Deg).ToString(StringTable.KX0HrYNeb(16428)) + StringTable.KX0HrYNeb(34464);
				this.AngleLine_F[this.FZXNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16436) + this.FZXNumber.ToString());
				if (this.AngleLine_F[this.FZXNumber] == null)
				{
					this.AngleLine_F[this.FZXNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16464))) as GameObject);
					this.AngleLine_F[this.FZXNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16436) + this.FZXNumber.ToString();
					this.AngleLine_F[this.FZXNumber].transform.SetParent(this.ParentGamobj.transform);
				}
				this.AngleLineRenderer_F[this.FZXNumber] = this.AngleLine_F[this.FZXNumber].GetComponent<LineRenderer>();
				this.AngleLineRenderer_F[this.FZXNumber].SetVertexCount(21);
				this.controlPoints_F[0] = this.Pos0_F;
				this.controlPoints_F[1] = this.Pos1_F;
				this.controlPoints_F[2] = this.Pos2_F;
				this.Subline_F();
				this.F_Text[this.FZXNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16506) + this.FZXNumber.ToString());
				if (this.F_Text[this.FZXNumber] == null)
				{
					this.F_Text[this.FZXNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16524))) as GameObject);
					this.F_Text[this.FZXNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16506) + this.FZXNumber.ToString();
					this.F_text[this.FZXNumber] = Lab3D.GetChildGameObjectStartsWith(this.F_Text[this.FZXNumber], StringTable.KX0HrYNeb(16416)).GetComponent<TextMesh>();
				}
				this.F_Text[this.FZXNumber].transform.position = this.F_Half_Ray.GetPoint(Mathf.Clamp(distance * 120f, 0.022f, 0.11f));
				if (this.F_Text[this.FZXNumber].transform.parent == null)
				{
					this.F_Text[this.FZXNumber].transform.SetParent(this.ParentGamobj.transform);
				}
				if (this.hit.collider.name == StringTable.KX0HrYNeb(16200))
				{
					this.F_Text[this.FZXNumber].transform.forward = this.hit.point - this.F_Text[this.FZXNumber].transform.position;
				}
				if (this.hit.collider.name == StringTable.KX0HrYNeb(16216))
				{
					this.F_Text[this.FZXNumber].transform.forward = this.F_Text[this.FZXNumber].transform.position - this.hit.point;
				}
				if (this.hit.collider.name == StringTable.KX0HrYNeb(16232))
				{
					this.F_Text[this.FZXNumber].transform.forward = this.hit.point - this.F_Text[this.FZXNumber].transform.position;
				}
				if (this.hit.collider.name == StringTable.KX0HrYNeb(16248))
				{
					this.F_Text[this.FZXNumber].transform.forward = this.hit.point - this.F_Text[this.FZXNumber].transform.position;
				}
				// On total reflection the F label repeats the incidence angle, which the
				// reflection angle equals; otherwise it shows the exit angle.
				if (this.IsQuanFanShe)
				{
					this.F_text[this.FZXNumber].text = (Mathf.Asin(incidentSin) * Mathf.Rad2Deg).ToString(StringTable.KX0HrYNeb(16428)) + StringTable.KX0HrYNeb(34464);
				}
				else
				{
					this.F_text[this.FZXNumber].text = refractAngle.ToString(StringTable.KX0HrYNeb(16428)) + StringTable.KX0HrYNeb(34464);
				}
				this.NormalLine[this.FZXNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16556) + this.FZXNumber.ToString());
				if (this.NormalLine[this.FZXNumber] == null)
				{
					this.NormalLine[this.FZXNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16582))) as GameObject);
					this.NormalLine[this.FZXNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16556) + this.FZXNumber.ToString();
					this.NormalLine[this.FZXNumber].transform.SetParent(this.ParentGamobj.transform);
				}
				this.NormalLine[this.FZXNumber].transform.position = this.Hit_Point;
				this.NormalLine[this.FZXNumber].transform.LookAt(this.Pos0_R);
				this.NormalLine[this.FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 10f);
			}
			this.JiGuangClone[this.JiGuangNumber] = GameObject.Find(this.gmeObjMain.name + StringTable.KX0HrYNeb(16622) + this.JiGuangNumber.ToString());
			if (this.JiGuangClone[this.JiGuangNumber] == null)
			{
				this.JiGuangClone[this.JiGuangNumber] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(16644))) as GameObject);
				this.JiGuangClone[this.JiGuangNumber].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(16622) + this.JiGuangNumber.ToString();
				this.JiGuangClone[this.JiGuangNumber].transform.SetParent(this.ParentGamobj.transform);
			}
			this.JiGuangClone[this.JiGuangNumber].transform.position = this.Hit_Point;
			this.JiGuangClone[this.JiGuangNumber].transform.LookAt(this.ray.GetPoint(1f));
			this.JiGuangClone[this.JiGuangNumber].transform.localScale = new Vector3(this.scale, this.scale, 1000f);
			if (SceneManager.GetActiveScene().name == "phy_gao_088")
			{
				if (this.JiGuangClone[200] == null)
				{
					this.JiGuangClone[200] = (UnityEngine.Object.Instantiate(Resources.Load(StringTable.KX0HrYNeb(34470))) as GameObject);
					this.JiGuangClone[200].name = this.gmeObjMain.name + StringTable.KX0HrYNeb(34510);
					this.JiGuangClone[200].transform.SetParent(this.ParentGamobj.transform);
				}
				// The transmitted segment gets alpha 1 minus the reflected beam's alpha, so their
				// opacities sum to one. On total reflection slot 200 keeps the alpha from its last
				// update.
				this.JiGuangClone[this.JiGuangNumber].transform.GetComponent<MeshRenderer>().material.color = new Color(1f, 0f, 0f, (255f - this.JiGuangClone[200].transform.GetComponent<MeshRenderer>().material.color.a * 255f) / 255f);
			}
			this.nReflections++;
		}
	}

	/// <summary>
	/// Runs one full trace from the emitter's position along its forward axis, then destroys
	/// objects left over from longer earlier traces. The first two blocks are one-time step
	/// transitions in scenes 087 and 088, each guarded by its own flag.
	/// </summary>
	public void RayDetection()
	{
		if (TiShiCtrl.instance.ThisSceneName == "phy_gao_087" && !Instance087.instance.BuZhou_two)
		{
			Instance087.instance.phygao087._PanelCurveObject.gameObject.SetActive(true);
			Instance087.instance.phygao087.Btn.gameObject.SetActive(true);
			Instance087.instance.phygao087.huxingjiantou.SetActive(true);
			TiShiCtrl.instance.BuZhouMess(StringTable.KX0HrYNeb(34538), StringTable.KX0HrYNeb(34550));
			Instance087.instance.BuZhou_two = true;
		}
		if (TiShiCtrl.instance.ThisSceneName == "phy_gao_088" && !Instance088.instance.BuZhou2)
		{
			// Records the arm's yaw so that ReturnColor_a can tell when it has been rotated since.
			Instance088.instance.Angle = Instance088.instance.phygao088.JiGuangBi.transform.localEulerAngles.y;
			Instance088.instance.BuZhou2 = true;
			Instance088.instance.phygao088.huxinjiantou.SetActive(true);
			TiShiCtrl.instance.BuZhouMess(StringTable.KX0HrYNeb(34538), StringTable.KX0HrYNeb(34646));
		}
		this.ray = new Ray(base.gameObject.transform.position, base.gameObject.transform.forward);
		// Five named layers combined into one mask; the raycasts invert it, so these layers are
		// ignored.
		this.Mask = (1 << LayerMask.NameToLayer(StringTable.KX0HrYNeb(1356))) | (1 << LayerMask.NameToLayer(StringTable.KX0HrYNeb(1374))) | (1 << LayerMask.NameToLayer(StringTable.KX0HrYNeb(1268))) | (1 << LayerMask.NameToLayer(StringTable.KX0HrYNeb(1234))) | (1 << LayerMask.NameToLayer(StringTable.KX0HrYNeb(1176)));
		// Counters restart on every trace; objects already in the scene are reused by name in
		// ZheSheLine.
		this.JiGuangNumber = 0;
		this.FZXNumber = 0;
		if (Physics.Raycast(this.ray, out this.hit, 1000f, ~(int)this.Mask))
		{
			string hitName = this.hit.collider.name;
			if (hitName == StringTable.KX0HrYNeb(16200) || hitName == StringTable.KX0HrYNeb(16216) || hitName == StringTable.KX0HrYNeb(16232) || hitName == StringTable.KX0HrYNeb(16248) || hitName == StringTable.KX0HrYNeb(16264) || hitName == StringTable.KX0HrYNeb(16280) || hitName.Substring(0, 3) == StringTable.KX0HrYNeb(34454))
			{
				// The refractive index comes from ZheSheLv_S on the hit collider's parent, which
				// must carry that component.
				GameObject hitParent = this.hit.collider.gameObject.transform.parent.gameObject;
				this.ObjZheSheLv_S = hitParent.GetComponent<ZheSheLv_S>();
				this.N = this.ObjZheSheLv_S.N;
				this.ZheSheLine(this.N, base.gameObject.transform.position);
			}
			else
			{
				// The obstacle is not optical, so the emitter itself (slot 0) is stretched to it.
				this.length = Vector3.Distance(this.JiGuangClone[this.JiGuangNumber].transform.position, this.hit.point);
				this.JiGuangClone[this.JiGuangNumber].transform.localScale = new Vector3(this.scale, this.scale, this.length);
			}
		}
		else
		{
			this.JiGuangClone[this.JiGuangNumber].transform.localScale = new Vector3(this.scale, this.scale, 1000f);
		}
		// High-water marks hold the largest counts reached in any trace and are never lowered
		// here, so cleanup covers every index that may have been used.
		if (this.JiGuangNumberEnd < this.JiGuangNumber)
		{
			this.JiGuangNumberEnd = this.JiGuangNumber;
		}
		if (this.FZXNumberEnd < this.FZXNumber)
		{
			this.FZXNumberEnd = this.FZXNumber;
		}
		// Example: if an earlier trace reached 3 and this one reaches 1, segments 3 and 2 are
		// destroyed and 0 and 1 kept.
		for (int i = this.JiGuangNumberEnd; i > this.JiGuangNumber; i--)
		{
			UnityEngine.Object.Destroy(this.JiGuangClone[i]);
		}
		// With no optical hit, the reflected beam of scene 088 is removed as well.
		if (this.JiGuangNumber == 0)
		{
			UnityEngine.Object.Destroy(this.JiGuangClone[200]);
		}
		// With FZXBool set, only markers beyond the current count are destroyed; otherwise every
		// marker from index 1 up is destroyed, hiding all arcs, labels and normal lines.
		if (this.FZXBool)
		{
			for (int i = this.FZXNumberEnd; i > this.FZXNumber; i--)
			{
				UnityEngine.Object.Destroy(this.AngleLine_R[i]);
			}
			for (int i = this.FZXNumberEnd; i > this.FZXNumber; i--)
			{
				UnityEngine.Object.Destroy(this.AngleLine_F[i]);
			}
			for (int i = this.FZXNumberEnd; i > this.FZXNumber; i--)
			{
				UnityEngine.Object.Destroy(this.NormalLine[i]);
			}
			for (int i = this.FZXNumberEnd; i > this.FZXNumber; i--)
			{
				UnityEngine.Object.Destroy(this.R_Text[i]);
			}
			for (int i = this.FZXNumberEnd; i > this.FZXNumber; i--)
			{
				UnityEngine.Object.Destroy(this.F_Text[i]);
			}
			return;
		}
		for (int i = this.FZXNumberEnd; i > 0; i--)
		{
			UnityEngine.Object.Destroy(this.AngleLine_R[i]);
		}
		for (int i = this.FZXNumberEnd; i > 0; i--)
		{
			UnityEngine.Object.Destroy(this.AngleLine_F[i]);
		}
		for (int i = this.FZXNumberEnd; i > 0; i--)
		{
			UnityEngine.Object.Destroy(this.NormalLine[i]);
		}
		for (int i = this.FZXNumberEnd; i > 0; i--)
		{
			UnityEngine.Object.Destroy(this.R_Text[i]);
		}
		for (int i = this.FZXNumberEnd; i > 0; i--)
		{
			UnityEngine.Object.Destroy(this.F_Text[i]);
		}
	}

	/// <summary>
	/// Samples the curve at LineSize + 1 evenly spaced values of t and writes them into the arc
	/// renderer at the current FZXNumber; controlPoints_R must be filled first.
	/// </summary>
	private void Subline_R()
	{
		for (int i = 0; i <= this.LineSize; i++)
		{
			float t = i / (float)this.LineSize;
			Vector3 position = this.CalculateCubicBezierPoint(t, this.controlPoints_R[0], this.controlPoints_R[1], this.controlPoints_R[2]);
			this.AngleLineRenderer_R[this.FZXNumber].SetPosition(i, position);
		}
	}

	/// <summary>
	/// Same as Subline_R for the refraction-side arc, reading controlPoints_F.
	/// </summary>
	private void Subline_F()
	{
		for (int i = 0; i <= this.LineSize; i++)
		{
			float t = i / (float)this.LineSize;
			Vector3 position = this.CalculateCubicBezierPoint(t, this.controlPoints_F[0], this.controlPoints_F[1], this.controlPoints_F[2]);
			this.AngleLineRenderer_F[this.FZXNumber].SetPosition(i, position);
		}
	}

	/// <summary>
	/// Computes a quadratic Bézier point, (1−t)²·p0 + 2(1−t)t·p1 + t²·p2: the curve ends at p0 and
	/// p2 and bends toward p1 without passing through it. Example: t = 0.5 gives 0.25·p0 + 0.5·p1 +
	/// 0.25·p2.
	/// </summary>
	private Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
	{
		float u = 1f - t;
		float tt = t * t;
		return u * u * p0 + 2f * u * t * p1 + tt * p2;
	}

	/// <summary>
	/// The new value takes effect at the next cleanup in RayDetection or CleanGuangXian.
	/// </summary>
	public void FZXOFF_ON()
	{
		this.FZXBool = !this.FZXBool;
	}

	/// <summary>
	/// Destroys segments above Num and markers above Num, or all markers when FZXBool is false.
	/// FZXNumberEnd is first raised to Num; the counters and JiGuangNumberEnd are left unchanged.
	/// </summary>
	public void CleanGuangXian(int Num)
	{
		if (this.FZXNumberEnd < Num)
		{
			this.FZXNumberEnd = Num;
		}
		for (int i = this.JiGuangNumberEnd; i > Num; i--)
		{
			UnityEngine.Object.Destroy(this.JiGuangClone[i]);
		}
		if (this.FZXBool)
		{
			for (int i = this.FZXNumberEnd; i > Num; i--)
			{
				UnityEngine.Object.Destroy(this.AngleLine_R[i]);
			}
			for (int i = this.FZXNumberEnd; i > Num; i--)
			{
				UnityEngine.Object.Destroy(this.AngleLine_F[i]);
			}
			for (int i = this.FZXNumberEnd; i > Num; i--)
			{
				UnityEngine.Object.Destroy(this.NormalLine[i]);
			}
			for (int i = this.FZXNumberEnd; i > Num; i--)
			{
				UnityEngine.Object.Destroy(this.R_Text[i]);
			}
			for (int i = this.FZXNumberEnd; i > Num; i--)
			{
				UnityEngine.Object.Destroy(this.F_Text[i]);
			}
			return;
		}
		for (int i = this.FZXNumberEnd; i > 0; i--)
		{
			UnityEngine.Object.Destroy(this.AngleLine_R[i]);
		}
		for (int i = this.FZXNumberEnd; i > 0; i--)
		{
			UnityEngine.Object.Destroy(this.AngleLine_F[i]);
		}
		for (int i = this.FZXNumberEnd; i > 0; i--)
		{
			UnityEngine.Object.Destroy(this.NormalLine[i]);
		}
		for (int i = this.FZXNumberEnd; i > 0; i--)
		{
			UnityEngine.Object.Destroy(this.R_Text[i]);
		}
		for (int i = this.FZXNumberEnd; i > 0; i--)
		{
			UnityEngine.Object.Destroy(this.F_Text[i]);
		}
	}

	/// <summary>
	/// Recovers the refractive index from the entry angles. Example: 30° and 19.47° give 0.5 /
	/// 0.333 = 1.5. It returns 0 when either angle is 0, as at normal incidence, where the ratio
	/// would be 0 / 0.
	/// </summary>
	public float ReturnZheSheLv()
	{
		if (this.Angle_R != 0f && this.Angle_Z != 0f)
		{
			return Mathf.Sin(this.Angle_R * Mathf.Deg2Rad) / Mathf.Sin(this.Angle_Z * Mathf.Deg2Rad);
		}
		return 0f;
	}

	/// <summary>
	/// Returns an alpha on a 0–255 scale for the reflected beam. In scene 088 it also fires a
	/// one-time step once the arm's yaw differs from the value recorded in RayDetection.
	/// </summary>
	public float ReturnColor_a(float angle, float n)
	{
		if (TiShiCtrl.instance.ThisSceneName == "phy_gao_088" && Instance088.instance.phygao088.JiGuangBi.transform.localEulerAngles.y != Instance088.instance.Angle && !Instance088.instance.BuZhou3)
		{
			TiShiCtrl.instance.BuZhouMess(StringTable.KX0HrYNeb(34682), StringTable.KX0HrYNeb(34694));
			Instance088.instance._DataCtrl088.Table.SetActive(true);
			Instance088.instance.BuZhou3 = true;
		}
		// Up to 30° the alpha is twice the angle, from 0 to 60.
		if (angle <= 30f)
		{
			return angle * 2f;
		}
		// Above 30° it rises linearly from 60 to 255 at the critical angle asin(1 / n). Example: n
		// = 1.5 gives a critical angle of about 41.8° and a slope of 195 / 11.8 ≈ 16.5 per degree,
		// so 40° gives about 225.
		float criticalAngle = Mathf.Asin(1f / n) * Mathf.Rad2Deg;
		return 60f + (angle - 30f) * (195f / (criticalAngle - 30f));
	}

	/// <summary>
	/// Parent of all created objects, set in Start.
	/// </summary>
	private GameObject ParentGamobj;

	/// <summary>
	/// x and y scale shared by every beam segment.
	/// </summary>
	public float scale;

	private ZheSheLv_S ObjZheSheLv_S;

	/// <summary>
	/// Segments indexed by JiGuangNumber, with slot 0 the emitter; slot 200 holds the reflected
	/// beam in scene 088.
	/// </summary>
	private GameObject[] JiGuangClone = new GameObject[201];

	/// <summary>
	/// Length of the last trimmed segment; it also sizes the angle arcs.
	/// </summary>
	private float length;

	/// <summary>
	/// Rotation in degrees applied to the travel direction at the latest hit.
	/// </summary>
	private float angle;

	/// <summary>
	/// Entry incidence angle in degrees, read by ReturnZheSheLv.
	/// </summary>
	public float Angle_R;

	/// <summary>
	/// Entry refraction angle in degrees, read by ReturnZheSheLv.
	/// </summary>
	public float Angle_Z;

	/// <summary>
	/// Refractive index read in RayDetection and passed to ReturnColor_a.
	/// </summary>
	public float N;

	/// <summary>
	/// Loop bound of ZheSheLine, raised by one per accepted hit.
	/// </summary>
	public int nReflections;

	/// <summary>
	/// Index of the segment currently being extended.
	/// </summary>
	private int JiGuangNumber;

	/// <summary>
	/// Index of the markers at the current hit; it starts at 1 once a hit is accepted.
	/// </summary>
	private int FZXNumber;

	/// <summary>
	/// Largest JiGuangNumber reached so far, used by cleanup.
	/// </summary>
	private int JiGuangNumberEnd;

	/// <summary>
	/// Largest FZXNumber reached so far, used by cleanup.
	/// </summary>
	private int FZXNumberEnd;

	/// <summary>
	/// Collider name of the previous accepted hit, used to end the trace on a repeat.
	/// </summary>
	private string Hit_name;

	private string Hit_father;

	/// <summary>
	/// When true, markers up to the current count survive cleanup.
	/// </summary>
	public bool FZXBool;

	/// <summary>
	/// True after a total internal reflection; it decides where the next ray starts and which side
	/// the F arc uses.
	/// </summary>
	private bool IsQuanFanShe;

	private Ray Normal_Ray;

	private Ray R_Half_Ray;

	private Ray R_Ray;

	private Ray F_Half_Ray;

	private Ray F_Ray;

	/// <summary>
	/// Number of intervals on each arc; Subline_R and Subline_F write LineSize + 1 points.
	/// </summary>
	private int LineSize;

	/// <summary>
	/// Marker arrays indexed by FZXNumber.
	/// </summary>
	private GameObject[] AngleLine_R = new GameObject[200];

	private GameObject[] AngleLine_F = new GameObject[200];

	private GameObject[] NormalLine = new GameObject[200];

	private GameObject[] R_Text = new GameObject[200];

	private GameObject[] F_Text = new GameObject[200];

	/// <summary>
	/// Label text components, cached when each label is created.
	/// </summary>
	private TextMesh[] R_text = new TextMesh[200];

	private TextMesh[] F_text = new TextMesh[200];

	private LineRenderer[] AngleLineRenderer_R = new LineRenderer[200];

	private LineRenderer[] AngleLineRenderer_F = new LineRenderer[200];

	/// <summary>
	/// Current ray, carried from one loop iteration to the next.
	/// </summary>
	private Ray ray;

	private RaycastHit hit;

	/// <summary>
	/// Layers ignored by every raycast, set in RayDetection.
	/// </summary>
	private LayerMask Mask;

	/// <summary>
	/// The emitter object, whose renamed name prefixes every helper object's name.
	/// </summary>
	private GameObject gmeObjMain;

	private bool CanClear;

	/// <summary>
	/// 90° minus the incidence angle at the latest hit in scene 088.
	/// </summary>
	public float rusheangle;

	private Ray Newray;

	/// <summary>
	/// Sine of the incidence angle at the first internal hit.
	/// </summary>
	public float Angle;

	/// <summary>
	/// Hit_Point, OldNormal and Hit_name describe the previous hit; inDirection is the current
	/// travel direction, Ray_star the next ray's origin, and the Pos fields are arc control points.
	/// </summary>
	private Vector3 Hit_Point, inDirection, OldNormal, Ray_star, AngleRay_R, AngleRay_F, indirection, Pos0_R, Pos1_R, Pos2_R, Pos0_F, Pos1_F, Pos2_F;

	/// <summary>
	/// Three control points each, filled just before Subline_R or Subline_F runs.
	/// </summary>
	private Vector3[] controlPoints_R = new Vector3[3], controlPoints_F = new Vector3[3];
}
