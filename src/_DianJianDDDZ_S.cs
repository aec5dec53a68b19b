/*
 * Sets up a lab item that has no rigidbody and enters it in the shared Lab3D registries, then
 * keeps it in place every frame. Awake runs first: it renames the object with a shared counter,
 * then adds one TranslateControl to Lab3D.tranCtrls and one LabObject to Lab3D.labObjs. Start then
 * puts the transform back to the pose recorded in that LabObject. Update switches physics between
 * a held state and a free state, then calls Lab3D.FixPosition and FixVelocity on the same
 * LabObject.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class _DianJianDDDZ_S : MonoBehaviour
{
    private GameObject gmeObjMain;
    private LabObject labObj;
    void Awake()
    {
        // The post-increment uses the counter and then raises it. For example, with ObjNameNO at 5
        // the name becomes "点击DDDZ5" and the counter becomes 6.
        gmeObjMain=GameObject.Find(this.name);
        gmeObjMain.name="点击DDDZ"+Lab3D.ObjNameNO++;
        Lab3D.TranslateControl tc=new Lab3D.TranslateControl();
        tc.gameObject=gameObject;
        tc.type=Lab3D.TranslateType.Default;
        tc.isCheckMinMax=false;
        tc.position=new Vector3(0,0,0);
        tc.rotate=new Vector3(0,0,0);
        Lab3D.tranCtrls.Add(tc);
        labObj=new LabObject();
        labObj.gmeObj=gmeObjMain;
        labObj.name=gmeObjMain.name;
        labObj.parentName="";
        labObj.prefabName="点击DDDZ";
        labObj.type=Lab3DType.ButtonDianJianDDDZ;
        labObj.position0=this.transform.position;
        labObj.eulerAngles0=this.transform.eulerAngles;
        labObj.scale0=this.transform.localScale;
        labObj.isCastShadows=true;
        labObj.isRigidbody=false;
        labObj.isUseGravity=true;
        labObj.isKinematic=false;
        // X and Z carry the same limit type, and their ranges below are ±0.75 and ±0.4. Y has its
        // own type, with 0 at both ends.
        labObj.limitPXType=2;
        labObj.limitPYType=1;
        labObj.limitPZType=2;
        labObj.limitMinPosition=new Vector3(-0.75F,0,-0.4F);
        labObj.limitMaxPosition=new Vector3(0.75F,0,0.4F);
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
        // Rotating from identity by the recorded Euler angles gives back the saved orientation.
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale=labObj.scale0;
        // isRigidbody was set to false in Awake, so this block is skipped for this object.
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
        // While the object is on TransparentFX in TiaoZheng mode, gravity is off and velocity is
        // zeroed so the body stays still. In any other state, gravity goes back to the stored flag
        // and only the vertical speed is kept. For example, (2,-1,3) becomes (0,-1,0).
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
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
