/*
 * Sets up a lab item that uses a rigidbody and adds it to Lab3D.labObjs. Awake renames the object
 * with the shared Lab3D counter and records its starting pose, physics flags and movement limits.
 * Start puts the transform back to that pose and applies the rigidbody settings. Update holds the
 * body still in TiaoZheng mode while the object is on TransparentFX, and otherwise lets it fall
 * with no horizontal drift. Both Start and Update end by calling Lab3D.FixPosition and FixVelocity
 * on the stored LabObject.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class _ZhiChi1m_S : MonoBehaviour
{
    private GameObject gmeObjMain;
    private LabObject labObj;
    void Awake()
    {
        gmeObjMain=GameObject.Find(this.name);
        // The counter is shared with other items, so each one gets its own number. For example, a
        // counter of 7 gives "0度支架_7" and leaves 8 for the next item.
        gmeObjMain.name="0度支架_"+Lab3D.ObjNameNO++;
        labObj=new LabObject();
        labObj.gmeObj=gmeObjMain;
        labObj.name=gmeObjMain.name;
        labObj.parentName="";
        labObj.prefabName="0度支架_1米";
        labObj.type=Lab3DType.NormalObject;
        labObj.position0=this.transform.position;
        labObj.eulerAngles0=this.transform.eulerAngles;
        labObj.scale0=this.transform.localScale;
        labObj.isCastShadows=true;
        labObj.isRigidbody=true;
        labObj.isUseGravity=true;
        labObj.isKinematic=false;
        labObj.limitPXType=2;
        labObj.limitPYType=2;
        labObj.limitPZType=2;
        // Y is bounded from 0.0025 up to 3. X is bounded to ±0.75 and Z to ±0.4, and all three use
        // the same limit type.
        labObj.limitMinPosition=new Vector3(-0.75F,0.0025F,-0.4F);
        labObj.limitMaxPosition=new Vector3(0.75F,3,0.4F);
        labObj.limitEXType=1;
        labObj.limitEYType=0;
        labObj.limitEZType=1;
        labObj.limitMinEulerAngles=new Vector3(0,0,0);
        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {
        labObj.gmeObj.transform.position=labObj.position0;
        labObj.gmeObj.transform.rotation=Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale=labObj.scale0;
        // isRigidbody is true for this object, so a Rigidbody component must be present, or
        // GetComponent returns null here.
        if(labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity=labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic=labObj.isKinematic;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    void Update()
    {
        // In the held state, gravity is off and velocity is zero so the body does not drift. In
        // the other state, only vertical velocity is kept. For example, (1,-2,0.5) becomes
        // (0,-2,0).
        if(gmeObjMain.layer==LayerMask.NameToLayer("TransparentFX") && Lab3D.mouseState==MouseState.TiaoZheng)
        {
            if(labObj.gmeObj.GetComponent<Rigidbody>()!=null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity=false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
            }
        }
        else
        {
            if(labObj.gmeObj.GetComponent<Rigidbody>()!=null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity=labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity=new Vector3(0,labObj.gmeObj.GetComponent<Rigidbody>().velocity.y,0);
            }
        }
        // This runs every frame after the physics settings change.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
