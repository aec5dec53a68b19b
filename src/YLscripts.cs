/*
 * Draws a beam that starts at lineperfab's position, runs along -jgb.forward, and bounces off
 * colliders named "xu" on layer mask 16. Each bounce is shown as a scaled copy of lineperfab
 * parented to jgb. Opening the beam in JgbCtrl runs two traces: one through isneedreflect and
 * drawreflectline builds the segment copies, and one through LineReflect and AddHitPoint counts
 * the hits into hitcountrecord. While the beam is open, Update reruns the second trace every frame
 * and brings linelist in line with hitpointlist by reusing, adding or destroying copies.
 * Vector3.zero in vecB or vecN means no hit has been recorded yet.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class YLscripts : MonoBehaviour
{
	/// <summary>
	/// Both trace states start at the prefab and face -jgb.forward. The beam starts closed, and
	/// 0.05 is the x and y thickness of every segment.
	/// </summary>
	private void Start()
	{
		this.isdakai = false;
		this.vecA = this.lineperfab.transform.position;
		this.vecB = Vector3.zero;
		this.indirection = -this.jgb.forward;
		this.vecM = this.lineperfab.transform.position;
		this.vecN = Vector3.zero;
		this.indirectionNew = -this.jgb.forward;
		this.linescale = 0.05f;
	}

	private void Update()
	{
		if (!this.isdakai)
		{
			return;
		}
		// Rebuilds hitpointlist from scratch, so moving jgb or a mirror changes the path.
		// LineReflect leaves hitcountrecord alone here because isdakai is true.
		this.JgbDaKai();
		// The prefab's z scale is the distance to the first hit times 2.5, negated. With no hit it
		// is a fixed -20.
		if (this.hitpointlist.Count == 0)
		{
			this.lineperfab.transform.localScale = new Vector3(this.linescale, this.linescale, -20f);
		}
		else
		{
			this.lineperfab.transform.localScale = new Vector3(this.linescale, this.linescale, -Vector3.Distance(this.lineperfab.transform.position, this.hitpointlist[0]) * 2.5f);
		}
		// Same count: segment i sits at hit i and stretches to hit i+1. The last segment looks at
		// rayNew.GetPoint(1f), which after the trace lies one unit along the final outgoing
		// direction, and has a fixed length of 20.
		if (this.hitcountrecord == this.hitpointlist.Count)
		{
			for (int i = 0; i < this.hitcountrecord; i++)
			{
				if (i < this.hitcountrecord - 1)
				{
					this.linelist[i].transform.position = this.hitpointlist[i];
					this.linelist[i].transform.forward = this.hitpointlist[i + 1] - this.hitpointlist[i];
					this.linelist[i].transform.localScale = new Vector3(this.linescale, this.linescale, Vector3.Distance(this.hitpointlist[i + 1], this.hitpointlist[i]) * 2.5f);
				}
				else
				{
					this.linelist[i].transform.position = this.hitpointlist[i];
					this.linelist[i].transform.LookAt(this.rayNew.GetPoint(1f));
					this.linelist[i].transform.localScale = new Vector3(this.linescale, this.linescale, 20f);
				}
			}
			return;
		}
		if (this.hitcountrecord < this.hitpointlist.Count)
		{
			for (int j = 0; j < this.hitcountrecord; j++)
			{
				if (j < this.hitcountrecord - 1)
				{
					this.linelist[j].transform.position = this.hitpointlist[j];
					this.linelist[j].transform.forward = this.hitpointlist[j + 1] - this.hitpointlist[j];
					this.linelist[j].transform.localScale = new Vector3(this.linescale, this.linescale, Vector3.Distance(this.hitpointlist[j + 1], this.hitpointlist[j]) * 2.5f);
				}
			}
			// Example: hitcountrecord 2 and 5 hits. Copies are made at indices 2 and 3 and
			// stretched back toward the previous hit, and k = 2, the last k, makes index 4 the
			// tail.
			for (int k = 0; k < this.hitpointlist.Count - this.hitcountrecord; k++)
			{
				GameObject item = UnityEngine.Object.Instantiate<GameObject>(this.lineperfab);
				int index = this.hitcountrecord + k;
				if (k >= this.hitpointlist.Count - this.hitcountrecord - 1)
				{
					item.transform.position = this.hitpointlist[index];
					item.transform.forward = this.rayNew.GetPoint(1f);
					item.transform.localScale = new Vector3(this.linescale, this.linescale, -20f);
				}
				else if (this.hitcountrecord <= 0)
				{
					item.transform.position = this.hitpointlist[index];
					item.transform.forward = this.hitpointlist[1] - this.hitpointlist[0];
					item.transform.localScale = new Vector3(this.linescale, this.linescale, Vector3.Distance(this.hitpointlist[1], this.hitpointlist[0]) * 2.5f);
				}
				else
				{
					item.transform.position = this.hitpointlist[index];
					item.transform.forward = this.hitpointlist[index] - this.hitpointlist[index - 1];
					item.transform.localScale = new Vector3(this.linescale, this.linescale, Vector3.Distance(this.hitpointlist[index], this.hitpointlist[index - 1]) * 2.5f);
				}
				// Appending in k order keeps each linelist index equal to the hitpointlist index
				// the copy was placed at.
				item.transform.SetParent(this.jgb);
				this.linelist.Add(item);
			}
			this.hitcountrecord = this.hitpointlist.Count;
			return;
		}
		// Example: 5 segments and 3 hits. Copies 3 and 4 are destroyed and RemoveRange(3, 2) drops
		// them, then the 3 left are refit with index 2 as the tail.
		for (int m = 0; m < this.hitcountrecord - this.hitpointlist.Count; m++)
		{
			UnityEngine.Object.Destroy(this.linelist[this.hitpointlist.Count + m]);
		}
		this.linelist.RemoveRange(this.hitpointlist.Count, this.hitcountrecord - this.hitpointlist.Count);
		for (int n = 0; n < this.hitpointlist.Count; n++)
		{
			if (n < this.hitpointlist.Count - 1)
			{
				this.linelist[n].transform.position = this.hitpointlist[n];
				this.linelist[n].transform.forward = this.hitpointlist[n + 1] - this.hitpointlist[n];
				this.linelist[n].transform.localScale = new Vector3(this.linescale, this.linescale, Vector3.Distance(this.hitpointlist[n + 1], this.hitpointlist[n]) * 2.5f);
			}
			else
			{
				this.linelist[n].transform.position = this.hitpointlist[n];
				this.linelist[n].transform.forward = this.rayNew.GetPoint(0f);
				this.linelist[n].transform.localScale = new Vector3(this.linescale, this.linescale, -20f);
			}
		}
		this.hitcountrecord = this.hitpointlist.Count;
	}

	/// <summary>
	/// Toggles the beam. Closing destroys every copy, resets hitcountrecord to 0 and hides the
	/// prefab; hitpointlist keeps its points until the next trace clears it.
	/// </summary>
	public void JgbCtrl()
	{
		if (this.isdakai)
		{
			this.isdakai = false;
			for (int i = 0; i < this.linelist.Count; i++)
			{
				UnityEngine.Object.Destroy(this.linelist[i]);
			}
			this.linelist.Clear();
			this.hitcountrecord = 0;
			this.lineperfab.SetActive(false);
			return;
		}
		this.hitpointlist.Clear();
		this.vecA = this.lineperfab.transform.position;
		this.vecB = Vector3.zero;
		this.indirection = -this.jgb.forward;
		this.vecM = this.lineperfab.transform.position;
		this.vecN = Vector3.zero;
		this.indirectionNew = -this.jgb.forward;
		// First trace: isneedreflect finds the first hit, then drawreflectline adds one copy per
		// bounce to linelist.
		if (this.isneedreflect())
		{
			float z = Vector3.Distance(this.vecA, this.vecB);
			this.lineperfab.transform.localScale = new Vector3(this.linescale, this.linescale, -z * 2.5f);
			this.drawreflectline();
		}
		else
		{
			this.lineperfab.transform.localScale = new Vector3(this.linescale, this.linescale, -20f);
		}
		this.lineperfab.SetActive(true);
		// Cleared again because the first trace filled it. The second trace runs while isdakai is
		// still false, so it increments hitcountrecord once per hit, and Update compares later
		// frames against that count.
		this.hitpointlist.Clear();
		if (this.LineReflect())
		{
			this.AddHitPoint();
		}
		// Set last so the hit counting in LineReflect applies only to the opening trace.
		this.isdakai = true;
	}

	/// <summary>
	/// Same reset as opening, but only the per-frame trace runs and no copies are created.
	/// </summary>
	public void JgbDaKai()
	{
		this.hitpointlist.Clear();
		this.vecA = this.lineperfab.transform.position;
		this.vecB = Vector3.zero;
		this.indirection = -this.jgb.forward;
		this.vecM = this.lineperfab.transform.position;
		this.vecN = Vector3.zero;
		this.indirectionNew = -this.jgb.forward;
		if (this.LineReflect())
		{
			this.AddHitPoint();
		}
	}

	/// <summary>
	/// Places one copy at the hit vecB, aims it along the reflected direction, and recurses while
	/// the next cast succeeds. Each level adds its copy after the deeper levels, so linelist ends
	/// in reverse bounce order.
	/// </summary>
	public void drawreflectline()
	{
		Vector3 incoming = this.vecB - this.vecA;
		// Example: incoming (1,-1,0) onto normal (0,1,0) gives an angle of 135, so grazingAngle is
		// 45. Rotating the incoming 90 degrees toward the normal yields (1,1,0), the mirror
		// direction.
		float grazingAngle = Vector3.Angle(incoming, this.hit.normal) - 90f;
		GameObject item = UnityEngine.Object.Instantiate<GameObject>(this.lineperfab);
		item.transform.SetParent(this.jgb);
		item.transform.position = this.vecB;
		item.SetActive(true);
		this.indirection = Vector3.RotateTowards(incoming, this.hit.normal, grazingAngle * 2f * Mathf.Deg2Rad, 0f);
		this.ray = new Ray(this.hit.point, this.indirection);
		item.transform.LookAt(this.ray.GetPoint(1f));
		if (this.isneedreflect())
		{
			// isneedreflect has just moved vecA to this hit and vecB to the next one, so the
			// length spans from this copy to the next hit.
			float segmentLength = Vector3.Distance(this.vecA, this.vecB);
			item.transform.localScale = new Vector3(this.linescale, this.linescale, segmentLength * 2.5f);
			item.transform.LookAt(this.ray.GetPoint(1f));
			this.drawreflectline();
		}
		else
		{
			item.transform.localScale = new Vector3(this.linescale, this.linescale, 20f);
		}
		this.linelist.Add(item);
	}

	/// <summary>
	/// Casts up to 100 units along indirection, from the last hit or from vecA before any hit. It
	/// returns true only for a collider named "xu" while fewer than MaxReflections points are
	/// stored, recording the point and storing it in vecB.
	/// </summary>
	public bool isneedreflect()
	{
		if (this.vecB != Vector3.zero)
		{
			this.vecA = this.vecB;
		}
		this.ray = new Ray(this.vecA, this.indirection);
		if (!Physics.Raycast(this.ray.origin, this.ray.direction, out this.hit, 100f, 16))
		{
			return false;
		}
		if (this.hit.collider.gameObject.name != "xu")
		{
			return false;
		}
		// Each trace (hitpointlist, cleared before it) ends after MaxReflections points, so a closed
		// bounce path still ends.
		if (this.hitpointlist.Count >= MaxReflections)
		{
			return false;
		}
		this.hitpointlist.Add(this.hit.point);
		this.vecB = this.hit.point;
		return true;
	}

	/// <summary>
	/// Mirrors isneedreflect using the per-frame state. On failure, rayNew still starts at the last
	/// hit along the final direction, which Update uses for the tail segment.
	/// </summary>
	public bool LineReflect()
	{
		if (this.vecN != Vector3.zero)
		{
			this.vecM = this.vecN;
		}
		this.rayNew = new Ray(this.vecM, this.indirectionNew);
		if (!Physics.Raycast(this.rayNew.origin, this.rayNew.direction, out this.hitNew, 100f, 16))
		{
			return false;
		}
		if (this.hitNew.collider.gameObject.name != "xu")
		{
			return false;
		}
		if (this.hitpointlist.Count >= MaxReflections)
		{
			return false;
		}
		if (!this.isdakai)
		{
			this.hitcountrecord++;
		}
		this.hitpointlist.Add(this.hitNew.point);
		this.vecN = this.hitNew.point;
		return true;
	}

	/// <summary>
	/// Reflects indirectionNew at hitNew and casts again, recursing until LineReflect fails.
	/// MaxReflections bounds the depth at 100 hits.
	/// </summary>
	public void AddHitPoint()
	{
		Vector3 incoming = this.vecN - this.vecM;
		float grazingAngle = Vector3.Angle(incoming, this.hitNew.normal) - 90f;
		// Mirror reflection: the angle from the incoming direction to the normal, minus 90,
		// doubled and turned into radians (Mathf.Deg2Rad per degree). For a head-on hit the angle is
		// 180, so the direction turns 180 degrees back along the normal. A maxMagnitudeDelta of 0
		// keeps the vector's length.
		this.indirectionNew = Vector3.RotateTowards(incoming, this.hitNew.normal, grazingAngle * 2f * Mathf.Deg2Rad, 0f);
		this.rayNew = new Ray(this.hitNew.point, this.indirectionNew);
		if (this.LineReflect())
		{
			this.AddHitPoint();
		}
	}

	/// <summary>
	/// Its -forward is the starting direction, and it parents every segment copy.
	/// </summary>
	public Transform jgb;

	/// <summary>
	/// The visible first segment and the template cloned for every later one.
	/// </summary>
	public GameObject lineperfab;

	public GameObject ShuiZhu;

	/// <summary>
	/// hit, ray, vecA, vecB and indirection belong to the opening trace; hitNew, rayNew, vecM, vecN
	/// and indirectionNew belong to the per-frame trace.
	/// </summary>
	private RaycastHit hit;

	private RaycastHit hitNew;

	private Ray ray;

	private Ray rayNew;

	private bool isdakai;

	private float lineangle;

	private float linescale;

	private List<GameObject> linelist = new List<GameObject>();

	private List<Vector3> hitpointlist = new List<Vector3>();

	private const int MaxReflections = 100;

	private Vector3 vecA, vecB, vecM, vecN, indirection, indirectionNew;

	/// <summary>
	/// The number of copies Update last synced. Update indexes linelist up to this count.
	/// </summary>
	private int hitcountrecord;
}
