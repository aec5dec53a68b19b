/*
 * Makes a lab-scene object behave as one of five variants and keeps its position tied to the
 * objects it is linked with. Awake picks the variant from a fragment of the GameObject's name,
 * renames the object, builds a LabObject holding its start transform, movement limits and two
 * LinkToProperty entries, and adds it to Lab3D.labObjs. Start restores the saved transform and
 * rigidbody settings and hides the gmeNieZi child. Each Update runs in two modes: while the object
 * is on a named layer with mouseState 1 its physics is frozen and gmeNieZi is shown; otherwise
 * gravity is restored and gmeNieZi is hidden. Every frame then clamps the object, refreshes the
 * link positions and moves it to follow its links.
 */
using System;using System.Collections;using System.Collections.Generic;using DG.Tweening;using UnityEngine;using System.Linq;using static Lab3D;using UnityEngine.UI;using UnityEngine.Networking;using System.Text;using System.IO;using vJiGl01UUJfXfNWas3;

public class _FaMa_S : MonoBehaviour {

	public GameObject gmeNieZi;
  private LabObject labObj;
  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] void Awake () {
    LinkToProperty lkp;
    // Awake finds this child by name prefix; Start and Update toggle its scale and active state
    // together.
    gmeNieZi = GetChildGameObjectStartsWith(gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(94776));
    labObj = new LabObject();

		// The first fragment found in the name wins, so only one branch runs. If no fragment
		// matches, the name is kept and prefabName and type stay unset, but both link entries
		// below are still added with their default fields.
		if (gameObject.name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94790)) != -1) {
      // ObjNameNO is a shared counter, read before it is incremented, so objects created one after
      // another get increasing suffixes.
      gameObject.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94810) + ObjNameNO++;
			labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94832);
			labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94790);
		}
		else if (gameObject.name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94870)) != -1) {
      gameObject.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94888) + ObjNameNO++;
			labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94908);
			labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94870);
		}
		else if (gameObject.name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94944)) != -1) {
      gameObject.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94962) + ObjNameNO++;
			labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94982);
			labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94944);
		}
		else if (gameObject.name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(95018)) != -1) {
      gameObject.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95036) + ObjNameNO++;
			labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95056);
			labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95018);
		}
		else if (gameObject.name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(95092)) != -1) {
      gameObject.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95108) + ObjNameNO++;
			labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95126);
			labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95092);
		}

    labObj.gmeObj = gameObject;
		labObj.name = gameObject.name;
		labObj.parentName = "";
    // These saved values are what Start writes back onto the transform.
    labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
    labObj.scale0 = transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = true;
		labObj.isUseGravity = true;
		labObj.isKinematic = false;
		labObj.mass = gameObject.GetComponent<Rigidbody>().mass;

		labObj.limitPXType = 2;
		labObj.limitPYType = 2;
		labObj.limitPZType = 2;
		// Only x and z are pulled in by 0.02 from the desktop bounds, while y keeps them
		// unchanged; for example a desktopMin.x of -0.5 gives a limit of -0.48.
		labObj.limitMinPosition = new Vector3(labScene.desktopMin.x + 0.02f, labScene.desktopMin.y, labScene.desktopMin.z + 0.02f);
		labObj.limitMaxPosition = new Vector3(labScene.desktopMax.x - 0.02f, labScene.desktopMax.y, labScene.desktopMax.z - 0.02f);

		labObj.limitEXType = 1;
		labObj.limitEYType = 1;
		labObj.limitEZType = 1;
		labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

		labObj.limitVXType = 1;
		labObj.limitVYType = 2;
		labObj.limitVZType = 1;
		// Only y gets type 2, and its lower bound of -10 caps the falling speed. The maximum is
		// all zeros.
		labObj.limitMinVelocity = new Vector3(0, -10, 0);
		labObj.limitMaxVelocity = new Vector3(0.0f, 0.0f, 0.0f);

		lkp = new LinkToProperty();
		// These tests run on the renamed labObj.name with StartsWith, so a branch is chosen only
		// if the new name begins with that fragment.
		if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94790))) {
			lkp.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94790);
			lkp.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94790);
			lkp.position = new Vector3(0, 0, 0);
			lkp.xRevType = 1;
			lkp.rangeMin.x = 0f;
			lkp.yRevType = 1;
			lkp.rangeMin.y = 0f;
			lkp.zRevType = 1;
			lkp.rangeMin.z = 0f;
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94870))) {
			lkp.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94870);
			lkp.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94870);
			lkp.position = new Vector3(0, 0, 0);
			lkp.xRevType = 1;
			lkp.rangeMin.x = 0f;
			lkp.yRevType = 1;
			lkp.rangeMin.y = 0f;
			lkp.zRevType = 1;
			lkp.rangeMin.z = 0f;
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94944))) {
			lkp.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94944);
			lkp.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94944);
			lkp.position = new Vector3(0, 0, 0);
			lkp.xRevType = 1;
			lkp.rangeMin.x = 0f;
			lkp.yRevType = 1;
			lkp.rangeMin.y = 0f;
			lkp.zRevType = 1;
			lkp.rangeMin.z = 0f;
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(95018))) {
			lkp.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95018);
			lkp.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95018);
			lkp.position = new Vector3(0, 0, 0);
			lkp.xRevType = 1;
			lkp.rangeMin.x = 0f;
			lkp.yRevType = 1;
			lkp.rangeMin.y = 0f;
			lkp.zRevType = 1;
			lkp.rangeMin.z = 0f;
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(95092))) {
			lkp.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95092);
			lkp.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95092);
			lkp.position = new Vector3(0, 0, 0);
			lkp.xRevType = 1;
			lkp.rangeMin.x = 0f;
			lkp.yRevType = 1;
			lkp.rangeMin.y = 0f;
			lkp.zRevType = 1;
			lkp.rangeMin.z = 0f;
		}
		labObj.linkToPropertys.Add(lkp);

		// The second entry shares one linkType for all variants. Its x range is symmetric, so the
		// first variant spans 0.0412 in total (-0.0206 to 0.0206), and its z minimum is 0.01, 0 or
		// -0.01 depending on the variant.
		lkp = new LinkToProperty();
		lkp.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95160);
		lkp.position = new Vector3(0, 0, 0);
		if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94790))) {
			lkp.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94790);
			lkp.xRevType = 2;
			lkp.rangeMin.x = -0.0206f;
			lkp.rangeMax.x = 0.0206f;
			lkp.yRevType = 1;
			lkp.rangeMin.y = 0f;
			lkp.zRevType = 1;
			lkp.rangeMin.z = 0.01f;
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94870))) {
			lkp.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94870);
			lkp.xRevType = 2;
			lkp.rangeMin.x = -0.023f;
			lkp.rangeMax.x = 0.023f;
			lkp.yRevType = 1;
			lkp.rangeMin.y = 0f;
			lkp.zRevType = 1;
			lkp.rangeMin.z = 0.01f;
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94944))) {
			lkp.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(94944);
			lkp.xRevType = 2;
			lkp.rangeMin.x = -0.028f;
			lkp.rangeMax.x = 0.028f;
			lkp.yRevType = 1;
			lkp.rangeMin.y = 0f;
			lkp.zRevType = 1;
			lkp.rangeMin.z = 0f;
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(95018))) {
			lkp.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95018);
			lkp.xRevType = 2;
			lkp.rangeMin.x = -0.028f;
			lkp.rangeMax.x = 0.028f;
			lkp.yRevType = 1;
			lkp.rangeMin.y = 0f;
			lkp.zRevType = 1;
			lkp.rangeMin.z = -0.01f;
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(95092))) {
			lkp.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(95092);
			lkp.xRevType = 2;
			lkp.rangeMin.x = -0.03f;
			lkp.rangeMax.x = 0.03f;
			lkp.yRevType = 1;
			lkp.rangeMin.y = 0f;
			lkp.zRevType = 1;
			lkp.rangeMin.z = -0.01f;
		}
		labObj.linkToPropertys.Add(lkp);

		// AddTCBoxA gets the same fragment that chose the link entries above.
		if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94790))) {
      AddTCBoxA(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(94790));
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94870))) {
      AddTCBoxA(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(94870));
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(94944))) {
      AddTCBoxA(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(94944));
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(95018))) {
      AddTCBoxA(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(95018));
		}
		else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(95092))) {
      AddTCBoxA(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(95092));
		}
		// Registering the object here, in Awake, puts it in the shared list before any Start runs.
		Lab3D.labObjs.Add(labObj);
		return;
	}

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] void Start () {
    // The child is shrunk to nearly zero as well as deactivated. Update changes these two
    // together, and a change here should keep them paired.
    gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
    gmeNieZi.SetActive(false);

		labObj.gmeObj.transform.position = labObj.position0;
    // The rotation is reset to identity before Rotate, so the result is exactly eulerAngles0 and
    // does not add to whatever rotation the prefab had.
    labObj.gmeObj.transform.rotation = Quaternion.identity;
		labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
		labObj.gmeObj.transform.localScale = labObj.scale0;

    if (labObj.isRigidbody) {
			labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
			labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
    }
    // labObj, whose limits Awake set, goes through FixPosition and FixVelocity before the first
    // link positions are published.
    FixPosition(labObj);
    FixVelocity(labObj);

    UpdateLinkByPropertys();
    UpdateLinkToPropertys();
  }

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] void Update () {
    FixPosition(labObj);
    FixVelocity(labObj);

    // This is the frozen mode. The object loses gravity and velocity and is put to sleep, so
    // physics does not move it for this frame.
    if (gameObject.layer == LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)) && mouseState == 1) {
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
				labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
				labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
				labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
				// An object below a height of 0.045 that is linked to any of the five variant
				// types is lifted to exactly 0.045. Its x and z are kept.
				if (gameObject.transform.position.y < 0.045f) {
					if (FindLinkedToByType(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(94790)) != null
						|| FindLinkedToByType(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(94870)) != null
						|| FindLinkedToByType(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(94944)) != null
						|| FindLinkedToByType(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(95018)) != null
						|| FindLinkedToByType(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(95092)) != null) {
						gameObject.transform.position = new Vector3(gameObject.transform.position.x, 0.045f, gameObject.transform.position.z);
					}
				}
			}
      gmeNieZi.transform.localScale = new Vector3(1f, 1f, 1f);
      gmeNieZi.SetActive(true);
		}
		else {
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {
				labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
				// Horizontal velocity is dropped and vertical velocity is kept, so (0.3, -1.2,
				// 0.1) becomes (0, -1.2, 0) and the object only falls or rises.
				labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
			}
      gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
      gmeNieZi.SetActive(false);
		}

    // The order matters. Link positions are published, the link state is updated, and the object
    // follows its link; then it is clamped again and the positions are published a second time, so
    // other objects read the clamped position from this frame.
    UpdateLinkByPropertys();
		UpdateLinkToPropertys();
    UpdateLinkTos(labObj);
    UpdateTransFormForLink();
    FixPosition(labObj);
    FixVelocity(labObj);
    UpdateLinkByPropertys();
		UpdateLinkToPropertys();
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void UpdateLinkByPropertys() {
  }

  /// <summary>
  /// Every link entry takes the object's current world position, which is where linked objects read
  /// this object's location from.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void UpdateLinkToPropertys () {
		foreach (LinkToProperty linkToProperty in labObj.linkToPropertys) {
			linkToProperty.position = labObj.gmeObj.transform.position;
		}
	}

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void UpdateTransFormForLink () {
		// Nothing is done in the frozen mode, which leaves the position to the frozen handling in
		// Update.
		if (gameObject.layer == LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176))) {
      if (mouseState == 1)
      {
        return;
      }
    }
		foreach (LinkedTo linkedTo in labObj.linkedTos) {
      // The first link whose type differs from KX0HrYNeb(1252) makes the body kinematic and places
      // the object at the linked property's position plus the stored offset. The method then
      // returns, so later links in the list are ignored.
      if (linkedTo.linkType != DyyVDbaRvM1YfIq9il.KX0HrYNeb(1252)) {
        labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
			  labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
        return;
			}
      // A link of the KX0HrYNeb(1252) type copies only the z coordinate of the linked object, and
      // it does so only when this object is on the named layer or has exactly one link.
      if (labObj.gmeObj.layer == LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)) || labObj.linkedTos.Count == 1) {
        GameObject gmeLinked;
        gmeLinked = FindLabObjectByGuid(linkedTo.guid).gmeObj;
        labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, gmeLinked.transform.position.z);
      }
		}
	}

}
