/*
 * Registers the object it is attached to with Lab3D's shared lists at wake-up and then holds it in
 * place every frame. Awake gives the object a numbered name and adds a TranslateControl to
 * Lab3D.tranCtrls. It also adds a LabObject with the object's starting pose and limits to
 * Lab3D.labObjs. Start relies on Awake having built labObj, and writes that pose back. Update
 * steers any Rigidbody by layer and Lab3D.mouseState, then passes labObj to Lab3D.FixPosition and
 * Lab3D.FixVelocity.
 */
using UnityEngine;

public class _DianLiuBiao_S:MonoBehaviour
{
    GameObject gmeObjMain;
    LabObject labObj;
    void Awake()
    {
        gmeObjMain = GameObject.Find(name);
        // The counter is read before it is incremented: with Lab3D.ObjNameNO at 5, the suffix is 5
        // and the shared counter becomes 6, so each instance gets its own number.
        gmeObjMain.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17200) + (Lab3D.ObjNameNO++);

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
        labObj.prefabName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17228);
        labObj.type = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17292);
        // This pose is captured in Awake, before any Start runs, and Start restores the object to
        // it.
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
        // Resetting to identity first makes Rotate apply eulerAngles0 from scratch instead of
        // adding it to the current rotation.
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
        // When both tests pass, a Rigidbody is frozen: gravity is switched off and all of its
        // velocity is cleared.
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
            // Only the vertical part of the velocity is kept, so (1.2, -3, 0.5) becomes (0, -3,
            // 0).
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
