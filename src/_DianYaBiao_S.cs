/*
 * Adds the object it sits on to Lab3D's shared state when it wakes, and keeps it in check each
 * frame. Awake renames the object with a running number and adds a TranslateControl to
 * Lab3D.tranCtrls. It also adds a LabObject with its starting position, rotation, scale and limits
 * to Lab3D.labObjs. Start needs that LabObject from Awake and resets the transform from it. Update
 * pins or frees any Rigidbody depending on layer and Lab3D.mouseState, then calls
 * Lab3D.FixPosition and Lab3D.FixVelocity.
 */
using UnityEngine;

public class _DianYaBiao_S:MonoBehaviour
{
    GameObject gmeObjMain;
    LabObject labObj;
    void Awake()
    {
        gmeObjMain = GameObject.Find(name);
        // Post-increment: the name uses the counter's current value, for example 7, and
        // Lab3D.ObjNameNO moves on to 8 for the next object.
        gmeObjMain.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17424) + (Lab3D.ObjNameNO++);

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
        labObj.prefabName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17450);
        labObj.type = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17512);
        // Start reads these three saved values back, so they must be taken here in Awake, before
        // Start runs.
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
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        // Starting from identity means Rotate lands exactly on eulerAngles0, whatever the rotation
        // was before.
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
        // Only when the layer matches and Lab3D.mouseState is 1 is the Rigidbody stopped, with
        // gravity off and velocity set to zero.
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
            // The velocity keeps only its y part, so (0.4, 2, -1) becomes (0, 2, 0).
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
