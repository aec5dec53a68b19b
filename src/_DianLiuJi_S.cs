/*
 * Registers its host object with Lab3D at wake-up and then keeps it constrained every frame. Awake
 * assigns a numbered name and adds a TranslateControl to Lab3D.tranCtrls. It also adds a LabObject
 * holding the object's initial transform and limits to Lab3D.labObjs. Start depends on that
 * LabObject existing and reapplies the saved transform. Update freezes or releases any Rigidbody
 * according to the layer and Lab3D.mouseState, and calls Lab3D.FixPosition and Lab3D.FixVelocity
 * every frame.
 */
using UnityEngine;

public class _DianLiuJi_S:MonoBehaviour
{
    GameObject gmeObjMain;
    LabObject labObj;
    void Awake()
    {
        gmeObjMain = GameObject.Find(name);
        // The suffix takes the current Lab3D.ObjNameNO and then advances it, so a counter at 2
        // yields suffix 2 and leaves 3 for the next instance.
        gmeObjMain.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17318) + (Lab3D.ObjNameNO++);

        Lab3D.TranslateControl a = new Lab3D.TranslateControl();
        a.gameObject = gameObject;
        a.type = 1;
        a.isCheckMinMax = false;
        a.position = Vector3.zero;
        a.rotate = new Vector3(0, 0, 0);
        Lab3D.tranCtrls.Add(a);

        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.parentName = "";
        labObj.prefabName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17342);
        labObj.type = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17402);
        // The transform is snapshotted here in Awake, and Start writes this snapshot back onto the
        // object.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;
        labObj.limitPXType = 2;
        labObj.limitPYType = 1;
        labObj.limitPZType = 2;
        labObj.limitMinPosition = new Vector3(-0.75f, 0, -0.4f);
        labObj.limitMaxPosition = new Vector3(0.75f, 0, 0.4f);
        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Rotate is relative, so the rotation is cleared first to make eulerAngles0 the absolute
        // result.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    void Update()
    {
        // Both the layer match and Lab3D.mouseState equal to 1 are required to hold the Rigidbody
        // still with no gravity.
        if (gmeObjMain.layer == LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)) && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            // Horizontal motion is dropped and vertical motion kept: a velocity of (2, -1, -0.3)
            // turns into (0, -1, 0).
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
