/*
 * Registers a physics lab object with the shared Lab3D lists in Awake: a TranslateControl bounded
 * to the desktop, and a LabObject carrying seven center link points, position and velocity limits
 * and a one-entry menu. Start reapplies the stored transform and rigidbody flags, then clamps
 * through Lab3D. Every frame, Update and LateUpdate switch the rigidbody between a drag state
 * (LabObjectDrag layer with mouseState 1) and a released state. LateUpdate also locks Z to any
 * LinkByZAxis partner, refreshes link points, lets Lab3D update links, moves the object onto them,
 * then clamps and refreshes again. The index order of linkByPropertys set in Awake must match
 * UpdateLinkByPropertys.
 */
using UnityEngine;
using static Lab3D;

public class _FaMaXiang_S : MonoBehaviour
{
	/// <summary>
	/// Found by this object's own name before the rename in Awake, so the rename and every later
	/// layer check act on the found object.
	/// </summary>
	GameObject gmeObjMain;

	GameObject linkByCenter;
    /// <summary>
    /// Child markers whose world positions are copied into linkByPropertys 0 to 6 each time
    /// UpdateLinkByPropertys runs.
    /// </summary>
    GameObject linkByCenter100;
    GameObject linkByCenter50;
    GameObject linkByCenter20;
	GameObject linkByCenter10_1;
    GameObject linkByCenter10_2;
	GameObject linkByCenter5_1;
    GameObject linkByCenter5_2;


    LabObject labObj;
	void Awake ()
	{
		// GameObject.Find returns the first active object with this name; the counter suffix then
		// gives each instance a distinct name, which labObj.name copies.
		gmeObjMain=GameObject.Find (this.name);
		gmeObjMain.name = "FaMaXiang_S_" + Lab3D.ObjNameNO++;

		//----------------
		labObj =new LabObject ();
        labObj.name = gmeObjMain.name;
        labObj.gmeObj = gmeObjMain;
        labObj.parentName = "";
		
		
		

		// The control is inset 0.05 in x and 0.04 in z from the desktop bounds, with y left at the
		// full range; for example, desktopMin.x = -1 gives min.x = -0.95.
		TranslateControl tranCtrl=new TranslateControl ();
		tranCtrl.gameObject=this.gameObject;
		tranCtrl.type = 1;
		tranCtrl.isCheckMinMax = true;

		
		tranCtrl.min=new Vector3 (Lab3D.labScene.desktopMin.x+0.05f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z+0.04f);
        tranCtrl.max=new Vector3 (Lab3D.labScene.desktopMax.x-0.05f,Lab3D.labScene.desktopMax.y,Lab3D.labScene.desktopMax.z-0.04f);
		
		tranCtrl.rotate=new Vector3(0,0,0);
		tranCtrl.position = Vector3.zero;

		Lab3D.tranCtrls.Add (tranCtrl);


        // Each lookup must yield an object, because UpdateLinkByPropertys reads its transform in
        // Start and in every LateUpdate.
        linkByCenter = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LabTextureObject/LinkByCenter");
        linkByCenter100 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LinkByCenter100");
        linkByCenter50 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LinkByCenter50");
        linkByCenter20 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LinkByCenter20");
		linkByCenter10_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LinkByCenter10_1");
        linkByCenter10_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LinkByCenter10_2");
		linkByCenter5_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LinkByCenter5_1");
        linkByCenter5_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LinkByCenter5_2");

        Lab3D.LinkByProperty linkByCenter100_s;
        Lab3D.LinkByProperty linkByCenter50_s;
        Lab3D.LinkByProperty linkByCenter20_s;

        Lab3D.LinkByProperty linkByCenter10_1_s;
        Lab3D.LinkByProperty linkByCenter10_2_s;
        Lab3D.LinkByProperty linkByCenter5_1_s;
        Lab3D.LinkByProperty linkByCenter5_2_s;

		//-------------------

		linkByCenter100_s = new LinkByProperty ();
		linkByCenter100_s.linkNameSW="LinkByCenter100";
		linkByCenter100_s.linkType="LinkByCenter";
		linkByCenter100_s.maxLinkCount = 1;
		linkByCenter100_s.position=Vector3.zero;

        // The x range spans 0.1 here (-0.025 to 0.075). The other entries shift this window along
        // x, and the 10 and 5 entries also move the z window.
        linkByCenter100_s.rangeMin.x = -0.025f;
        linkByCenter100_s.rangeMin.y = -0.015f;
        linkByCenter100_s.rangeMin.z = -0.05f;
        linkByCenter100_s.rangeMax.x = 0.075f;
        linkByCenter100_s.rangeMax.y = 0.07700001f;
        linkByCenter100_s.rangeMax.z = 0.025f;

		linkByCenter50_s = new LinkByProperty ();
		linkByCenter50_s.linkNameSW="LinkByCenter50";
		linkByCenter50_s.linkType="LinkByCenter";
		linkByCenter50_s.maxLinkCount=1;
		linkByCenter50_s.position=Vector3.zero;
        linkByCenter50_s.rangeMin.x = -0.06f;
        linkByCenter50_s.rangeMin.y = -0.015f;
        linkByCenter50_s.rangeMin.z = -0.05f;
        linkByCenter50_s.rangeMax.x = 0.045f;
        linkByCenter50_s.rangeMax.y = 0.06915f;
        linkByCenter50_s.rangeMax.z = 0.025f;

        linkByCenter20_s = new LinkByProperty ();
        linkByCenter20_s.linkNameSW="LinkByCenter20";
        linkByCenter20_s.linkType="LinkByCenter";
        linkByCenter20_s.maxLinkCount=1;
        linkByCenter20_s.position=Vector3.zero;
        linkByCenter20_s.rangeMin.x = -0.085f;
        linkByCenter20_s.rangeMin.y = -0.015f;
        linkByCenter20_s.rangeMin.z = -0.05f;
        linkByCenter20_s.rangeMax.x = 0.015f;
        linkByCenter20_s.rangeMax.y = 0.063200004f;
        linkByCenter20_s.rangeMax.z = 0.025f;

        // Unlike the three entries above, the 10 and 5 entries use a z range of -0.02 to 0.055
        // instead of -0.05 to 0.025.
        linkByCenter10_1_s = new LinkByProperty();
		linkByCenter10_1_s.linkNameSW="LinkByCenter10_1";
        linkByCenter10_1_s.linkType="LinkByCenter";
        linkByCenter10_1_s.maxLinkCount=1;
        linkByCenter10_1_s.position = Vector3.zero;
        linkByCenter10_1_s.rangeMin.x = -0.065f;
        linkByCenter10_1_s.rangeMin.y = -0.015f;
        linkByCenter10_1_s.rangeMin.z = -0.02f;
        linkByCenter10_1_s.rangeMax.x = 0.04f;
        linkByCenter10_1_s.rangeMax.y = 0.058320004f;
        linkByCenter10_1_s.rangeMax.z = 0.055f;

        linkByCenter10_2_s = new LinkByProperty();
        linkByCenter10_2_s.linkNameSW="LinkByCenter10_2";
        linkByCenter10_2_s.linkType="LinkByCenter";
        linkByCenter10_2_s.maxLinkCount=1;
        linkByCenter10_2_s.position = Vector3.zero;
        linkByCenter10_2_s.rangeMin.x = -0.06f;
        linkByCenter10_2_s.rangeMin.y = -0.015f;
        linkByCenter10_2_s.rangeMin.z = -0.02f;
        linkByCenter10_2_s.rangeMax.x = 0.04f;
        linkByCenter10_2_s.rangeMax.y = 0.058320004f;
        linkByCenter10_2_s.rangeMax.z = 0.055f;

        linkByCenter5_1_s = new LinkByProperty();
		linkByCenter5_1_s.linkNameSW="LinkByCenter5_1";
        linkByCenter5_1_s.linkType="LinkByCenter";
        linkByCenter5_1_s.maxLinkCount=1;
        linkByCenter5_1_s.position = Vector3.zero;
		linkByCenter5_1_s.rangeMin.x = -0.025f;
		linkByCenter5_1_s.rangeMin.y = -0.015f;
		linkByCenter5_1_s.rangeMin.z = -0.02f;
        linkByCenter5_1_s.rangeMax.x = 0.075f;
		linkByCenter5_1_s.rangeMax.y = 0.055080004f;
		linkByCenter5_1_s.rangeMax.z = 0.055f;

        linkByCenter5_2_s = new LinkByProperty();
        linkByCenter5_2_s.linkNameSW="LinkByCenter5_2";
        linkByCenter5_2_s.linkType="LinkByCenter";
        linkByCenter5_2_s.maxLinkCount=1;
        linkByCenter5_2_s.position = Vector3.zero;
		linkByCenter5_2_s.rangeMin.x = -0.043f;
		linkByCenter5_2_s.rangeMin.y = -0.015f;
		linkByCenter5_2_s.rangeMin.z = -0.02f;
        linkByCenter5_2_s.rangeMax.x = 0.06f;
		linkByCenter5_2_s.rangeMax.y = 0.055080004f;
		linkByCenter5_2_s.rangeMax.z = 0.055f;
        //---------------------

        labObj.linkByPropertys.Add (linkByCenter100_s);
		labObj.linkByPropertys.Add (linkByCenter50_s);
        labObj.linkByPropertys.Add (linkByCenter20_s);
		labObj.linkByPropertys.Add (linkByCenter10_1_s);
		labObj.linkByPropertys.Add (linkByCenter10_2_s);
		labObj.linkByPropertys.Add (linkByCenter5_1_s);
		labObj.linkByPropertys.Add (linkByCenter5_2_s);
		//------------------------
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        // A Rigidbody must be present; GetComponent returns null without one, and reading mass
        // would then throw.
        labObj.mass =labObj.gmeObj.GetComponent<Rigidbody>().mass;

		labObj.type = "LAB_OBJ_NORMAL";

		
		labObj.prefabName = "LAB_PRET_S";

		// These limits use a 0.05 inset on both x and z. LateUpdate later replaces
		// limitMinPosition with 0.058 in x, and in z with either 0.055 or the partner's z.
		labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x + 0.05f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.05f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 0.05f, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z - 0.05f);

		labObj.limitVXType = 1;
		labObj.limitEXType = 1;

		labObj.limitPXType = 2;

		labObj.limitVYType = 2;
		labObj.limitEYType = 1;

		labObj.limitPYType = 2;

		labObj.limitVZType = 1;
		labObj.limitEZType = 1;

		labObj.limitPZType = 2;

		// Vertical velocity is bounded between -10 and 0, and the x and z bounds are both zero.
		labObj.limitMinVelocity = new Vector3 (0f, -10f, 0f);
		labObj.limitMaxVelocity = new Vector3 (0f, 0f, 0f);

        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);



		labObj.isKinematic = false;

		labObj.isUseGravity = true;
		labObj.isRigidbody = true;

        labObj.labMenu = new LabMenu();

        // iCount must agree with the single-element strMenu and iMenuState arrays.
        labObj.labMenu.strMenu=new string[1];
		labObj.labMenu.strMenu [0] = "大";

		labObj.labMenu.iCount = 1;
		labObj.labMenu.iMenuState=new int[1];

		labObj.labMenu.iMenuState [0] = 2;

        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);

		labObj.settingDialogName = "";

		labObj.isMenuEnable = true;

		labObj.isCastShadows = true;
		labObj.isSeparateXZ = true;

		// AddTCBoxA resolves through the using static Lab3D import and runs before the object is
		// added to Lab3D.labObjs.
		AddTCBoxA (labObj, "LAB_OBJ_NORMAL");

		Lab3D.labObjs.Add(labObj);
	}

	void Start ()
	{
		// Rotation is reset to identity before Rotate, so eulerAngles0 is applied from scratch
		// instead of being added to the current rotation.
		labObj.gmeObj.transform.position = labObj.position0;
		labObj.gmeObj.transform.rotation = Quaternion.identity;
		labObj.gmeObj.transform.Rotate (labObj.eulerAngles0);
		labObj.gmeObj.transform.localScale = labObj.scale0;

		if (labObj.isRigidbody == true) {
			labObj.gmeObj.GetComponent<Rigidbody> ().useGravity = labObj.isUseGravity;
			labObj.gmeObj.GetComponent<Rigidbody> ().isKinematic = labObj.isKinematic;
		}

		// The object is clamped first and the link points refreshed afterwards, so the links start
		// from the clamped position.
		Lab3D.FixPosition (labObj);
		Lab3D.FixVelocity (labObj);

		UpdateLinkByPropertys ();
		UpdateLinkToPropertys ();
	}

	void LateUpdate ()
	{	
		Lab3D.LinkedTo infoLinkedToB=null;
		Lab3D.LinkedTo infoLinkedToAGaiTu=null;

		// While dragging, a LinkByZAxis partner raises the minimum z to the partner's z and snaps
		// this object onto it. Without a partner, min z returns to desktopMin.z + 0.055.
		if (this.gameObject.layer == LayerMask.NameToLayer ("LabObjectDrag") && Lab3D.mouseState == 1) {
			infoLinkedToB = Lab3D.FindLinkedToByType (labObj, "LinkByZAxis");
			if (infoLinkedToB != null) {
				labObj.limitPZType = 1;
				labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.FindLabObjectByGuid (infoLinkedToB.guid).gmeObj.transform.position.z);
				this.gameObject.transform.position = new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y, Lab3D.FindLabObjectByGuid (infoLinkedToB.guid).gmeObj.transform.position.z);
			} else {
				labObj.limitPZType = 2;
				labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
			}

			// Gravity is switched off and all velocity zeroed so the dragged object does not fall
			// or drift.
			if (labObj.gmeObj.GetComponent<Rigidbody> () != null) {
				labObj.gmeObj.GetComponent<Rigidbody> ().useGravity = false;
				labObj.gmeObj.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			}
		} else {
			// The released branch repeats the Z handling but restores gravity from isUseGravity.
			// It keeps only vertical velocity, so the object can fall but not slide.
			infoLinkedToAGaiTu = Lab3D.FindLinkedToByType (labObj, "LinkByZAxis");
			if (infoLinkedToAGaiTu != null) {
				labObj.limitPZType = 1;
				labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.FindLabObjectByGuid (infoLinkedToAGaiTu.guid).gmeObj.transform.position.z);
				this.gameObject.transform.position = new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y, Lab3D.FindLabObjectByGuid (infoLinkedToAGaiTu.guid).gmeObj.transform.position.z);
			} else {
				labObj.limitPZType = 2;
				labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
			}

			if (labObj.gmeObj.GetComponent<Rigidbody> () != null) {
				labObj.gmeObj.GetComponent<Rigidbody> ().useGravity = labObj.isUseGravity;
				labObj.gmeObj.GetComponent<Rigidbody> ().velocity = new Vector3 (0, labObj.gmeObj.GetComponent<Rigidbody> ().velocity.y, 0);
			}
		}

		// Steps run in this order: refresh link points to the current transform, let
		// Lab3D.UpdateLinkTos recompute links, move onto linked points, clamp, then refresh again
		// so other objects read post-clamp positions.
		UpdateLinkByPropertys ();
		UpdateLinkToPropertys ();
		Lab3D.UpdateLinkTos (labObj);
		UpdateTransFormForLink ();

		Lab3D.FixPosition (labObj);
		Lab3D.FixVelocity (labObj);

		UpdateLinkByPropertys ();
		UpdateLinkToPropertys ();
	}

	void Update ()
	{
		// Sleep in the drag state and WakeUp on release bracket the same gravity and velocity
		// handling that LateUpdate performs.
		if (gmeObjMain.layer == LayerMask.NameToLayer ("LabObjectDrag") && Lab3D.mouseState == 1) {
			if (labObj.gmeObj.GetComponent<Rigidbody> () != null) {
				labObj.gmeObj.GetComponent<Rigidbody> ().useGravity = false;
				labObj.gmeObj.GetComponent<Rigidbody>().isKinematic=false;
				labObj.gmeObj.GetComponent<Rigidbody> ().Sleep ();
				labObj.gmeObj.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			}
		} else {
			if (labObj.gmeObj.GetComponent<Rigidbody> () != null) {
				labObj.gmeObj.GetComponent<Rigidbody> ().WakeUp ();
				labObj.gmeObj.GetComponent<Rigidbody> ().useGravity = labObj.isUseGravity;
				labObj.gmeObj.GetComponent<Rigidbody> ().velocity = new Vector3 (0, labObj.gmeObj.GetComponent<Rigidbody> ().velocity.y, 0);
			}
		}
	}

	public void UpdateLinkByPropertys ()
	{
		// The indices follow the Add order in Awake: 0 is 100, 1 is 50, 2 is 20, 3 and 4 are the
		// two 10s, 5 and 6 are the two 5s.
		labObj.linkByPropertys[0].position = linkByCenter100.transform.position;
        labObj.linkByPropertys[1].position = linkByCenter50.transform.position;
		labObj.linkByPropertys[2].position = linkByCenter20.transform.position;
		labObj.linkByPropertys[3].position = linkByCenter10_1.transform.position;
		labObj.linkByPropertys[4].position = linkByCenter10_2.transform.position;
		labObj.linkByPropertys[5].position = linkByCenter5_1.transform.position;
		labObj.linkByPropertys[6].position = linkByCenter5_2.transform.position;
	}

	public void UpdateLinkToPropertys ()
	{
		// Every outgoing link point is placed at this object's own origin.
		foreach (LinkToProperty linkToProperty in labObj.linkToPropertys) {
			linkToProperty.position =labObj.gmeObj.transform.position;
		}
	}

	public void UpdateTransFormForLink ()
	{
		// During a drag, link-driven moves are skipped, so the mouse keeps control of the
		// position.
		if (gmeObjMain.layer == LayerMask.NameToLayer ("LabObjectDrag") && Lab3D.mouseState == 1) {
			return;
		}

        foreach (LinkedTo linkedTo in labObj.linkedTos)
        {
            // For any other link type the body becomes kinematic and sits at the partner's link
            // point plus relativePosition. If several such links exist, the last one in the list
            // wins.
            if (linkedTo.linkType != "LinkByZAxis")
            {
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;

                Vector3 position;
                labObj.gmeObj.transform.position = position = (linkedTo.linkByProperty.position + linkedTo.relativePosition);
            }
            else
            {
                // A Z-axis link only snaps z when the object is on the drag layer or this is its
                // only link. For example, a released object with a Z link plus a center link
                // follows the center link alone.
                if (labObj.gmeObj.layer != LayerMask.NameToLayer("LabObjectDrag") && labObj.linkedTos.Count != 1)
                {
                    continue;
                }
                GameObject gmeObjB = Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj;

                labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, gmeObjB.transform.position.z);
            }
        }
	}
}
