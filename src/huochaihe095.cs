/*
 * Keeps a lab-scene object and its match-stick child in step with the shared Lab3D state. Awake
 * registers a LabObject for this object and records the stick child, a template object and the
 * stick's huochai095 component. Start applies the stored pose and then runs one Update at once.
 * Each frame, Update handles the UI-layer, Rigidbody and plain cases, clones a new stick from the
 * template when the current one reports isCopy, and, while Lab3D.mouseState is 1, follows linked
 * objects instead.
 */
using System;
using UnityEngine;

public partial class huochaihe095 : MonoBehaviour
{
	private GameObject gmeObjMain;

	private LabObject labObj;

	private GameObject GmeHuoChai;
	private Vector3 vecLocalScale, oldPos;

	private GameObject Dot;

	private GameObject HuoChaiObj;

	private huochai095 _huoChai095;

	private void Awake()
	{
		this.labObj = new LabObject();
		// The lookup by the object's own name happens before the rename, and the post-incremented
		// Lab3D.ObjNameNO makes each instance's name distinct.
		this.gmeObjMain = GameObject.Find(base.name);
		this.gmeObjMain.name = "虚拟相机" + Lab3D.ObjNameNO++;
		this.labObj.name = this.gmeObjMain.name;
		this.labObj.gmeObj = this.gmeObjMain;
		this.labObj.position0 = base.transform.position;
		this.labObj.eulerAngles0 = base.transform.eulerAngles;
		this.labObj.scale0 = base.transform.localScale;
		this.labObj.isRigidbody = false;
		this.labObj.mass = 0f;
		this.labObj.isKinematic = false;
		this.labObj.isUseGravity = false;
		this.labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z);
		this.labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z);
		this.labObj.type = "显示物体";
		this.labObj.limitPXType = 0;
		this.labObj.limitPYType = 0;
		this.labObj.limitPZType = 0;
		this.labObj.isSeparateXZ = true;
		this.labObj.isCastShadows = true;
		this.labObj.parentName = "";
		// Awake must finish before Start, Update and the clone step, since they use this child,
		// its scale and its component.
		this.GmeHuoChai = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "火柴棍");
		this.GmeHuoChai.name = "火柴棍";
		// This child is the template that new sticks are instantiated from at the Dot position in
		// Update.
		this.HuoChaiObj = base.transform.Find("火柴棍变材料-旧").gameObject;
		this.vecLocalScale = this.GmeHuoChai.transform.localScale;
		this.oldPos = this.GmeHuoChai.transform.position;
		this._huoChai095 = this.GmeHuoChai.GetComponent<huochai095>();
	}

	private void Start()
	{
		// Rotate adds eulerAngles0 to the current rotation rather than replacing it.
		this.labObj.gmeObj.transform.Rotate(this.labObj.eulerAngles0);
		// Awake set isRigidbody to false, so unless something changes it, the FixPosition branch
		// runs.
		if (this.labObj.isRigidbody)
		{
			this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
			this.labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = this.labObj.isKinematic;
			Lab3D.FixVelocity(this.labObj);
		}
		else
		{
			Lab3D.FixPosition(this.labObj);
		}
		// Position and scale are written after the fix step, so the values captured in Awake are
		// what the object starts with.
		this.labObj.gmeObj.transform.position = this.labObj.position0;
		this.labObj.gmeObj.transform.localScale = this.labObj.scale0;
		this.UpdateLinkToPropertys();
		this.Dot = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "火柴棍尖光");
		// Calling Update here applies the first frame's state before any rendering.
		this.Update();
	}

	private void Update()
	{
		// On the UI layer, the stick is put back under this object with its original name, scale,
		// active state and LabObject layer.
		if (this.gmeObjMain.layer == LayerMask.NameToLayer("UI"))
		{
			this.GmeHuoChai.name = "火柴棍";
			this.GmeHuoChai.transform.localScale = this.vecLocalScale;
			this.GmeHuoChai.SetActive(true);
			this.GmeHuoChai.layer = LayerMask.NameToLayer("LabObject");
			this.GmeHuoChai.transform.parent = base.transform;
		}
		else if (this.labObj.gmeObj.GetComponent<Rigidbody>() != null)
		{
			if (!Lab3D.isAlwaysShowShadow)
			{
				this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
				if (Lab3D.isStart0 && this._huoChai095.isCopy)
				{
					this._huoChai095.isCopy = false;
					// While not always showing shadows and the experiment is running, a new match
					// is cloned from the inactive template at the striking-point child once the
					// match has left the box (isCopy), and the component reference moves to the clone.
					this.GmeHuoChai = UnityEngine.Object.Instantiate<GameObject>(this.HuoChaiObj, this.Dot.transform.position, Quaternion.identity);
					this._huoChai095 = this.GmeHuoChai.GetComponent<huochai095>();
				}
			}
			else
			{
				this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
				this.labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
				// UpdateLinkByPropertys is empty, so only the link-to positions are refreshed
				// here.
				this.UpdateLinkByPropertys();
				this.UpdateLinkToPropertys();
				Lab3D.FixVelocity(this.labObj);
				this.labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
			}
		}
		else
		{
			Lab3D.FixPosition(this.labObj);
			this.UpdateLinkByPropertys();
			this.UpdateLinkToPropertys();
		}
		// Mouse state 1 makes the object follow its links and skip both the sleep step and the
		// player update.
		if (Lab3D.mouseState == 1)
		{
			this.UpdateTransFormForLink();
			return;
		}
		if (this._huoChai095.isCopy && Lab3D.isStart0)
		{
			this.labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
		}
		Lab3D.UpdatePlayerAndPlayerControl();
	}

	public void UpdateLinkByPropertys()
	{
	}

	public void UpdateLinkToPropertys()
	{
		// Each link-to property receives the object's current world position, which linked objects
		// can then read.
		foreach (Lab3D.LinkToProperty linkToProperty in this.labObj.linkToPropertys)
		{
			linkToProperty.position = this.labObj.gmeObj.transform.position;
		}
	}

	public void UpdateTransFormForLink()
	{
		// Following does not apply while this object is on the UI layer.
		if (this.labObj.gmeObj.layer == LayerMask.NameToLayer("UI"))
		{
			return;
		}
		foreach (Lab3D.LinkedTo linkedTo in this.labObj.linkedTos)
		{
			if (Lab3D.FindLabObjectByGuid(linkedTo.guid) != null)
			{
				// Position = source position + relative offset, e.g. (1,2,3) + (0,1,0) = (1,3,3);
				// with a single link, or a "点位" target at z = 5, the result becomes (1,3,5).
				if (linkedTo.linkType == "坐标移动")
				{
					this.labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
					GameObject target = Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj;
					Vector3 vector;
					this.labObj.gmeObj.transform.position = (vector = linkedTo.linkByProperty.position + linkedTo.relativePosition);
					this.labObj.gmeObj.transform.position = vector;
					if (this.labObj.linkedTos.Count == 1 || Lab3D.FindLabObjectByGuid(linkedTo.guid).type == "点位")
					{
						this.labObj.gmeObj.transform.position = new Vector3(this.labObj.gmeObj.transform.position.x, this.labObj.gmeObj.transform.position.y, target.transform.position.z);
					}
				}
				// When the object's own link type is "坐标移动", only the first resolvable link is
				// applied.
				if (this.labObj.linkType == "坐标移动")
				{
					return;
				}
			}
		}
	}
}
