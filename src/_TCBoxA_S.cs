/*
 * Registers a box with the shared Lab3D scene and keeps it on a line along Z across the desktop.
 * Awake adds a translate control and a LabObject with one property-link entry to Lab3D's shared
 * lists, and gives the object a numbered name. Start resets the transform from the stored initial
 * values and pins it. Update then either pins the position and refreshes links, or strips the
 * rigidbody's horizontal velocity, depending on Lab3D.mouseState. Start and the end of Update call
 * Rigidbody members without a null check, so the object needs one.
 */
using UnityEngine;

public class _TCBoxA_S : MonoBehaviour {
	GameObject gmeObjMain;
    LabObject labObj;

    void Awake()
    {

        // This runs before the rename below, so the lookup uses the name without the numeric
        // suffix.
        gmeObjMain = GameObject.Find(name);

        Lab3D.TranslateControl tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.type = 3;
        tranCtrl.gameObject = gameObject;
        // The track is inset 0.075 from each Z edge of the desktop; for example, desktop Z from -1
        // to 1 gives a track from -0.925 to 0.925.
        tranCtrl.lineBegin = new Vector3(0,-0.0004f, Lab3D.labScene.desktopMin.z + 0.075f);
        tranCtrl.lineEnd = new Vector3(0,-0.0004f, Lab3D.labScene.desktopMax.z - 0.075f);

        tranCtrl.position = new Vector3(0, -0.0004f, 0);
        tranCtrl.rotate = new Vector3(0, 0, 0);
        tranCtrl.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tranCtrl);


        // Post-increment: this object takes the current counter value as its suffix and the shared
        // counter moves on, so later instances get higher numbers.
        gmeObjMain.name += Lab3D.ObjNameNO++;


        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.type = "";
        labObj.parentName = "";
        labObj.isCastShadows = false;
        labObj.isUseGravity = false;
        labObj.isKinematic = false;
        labObj.isRigidbody = false;
        
        //限定移动方向为Z轴方向
        labObj.limitMinPosition = new Vector3(0, -0.0004f, Lab3D.labScene.desktopMin.z + 0.075f);
        labObj.limitMaxPosition = new Vector3(0, -0.0004f, Lab3D.labScene.desktopMax.z - 0.075f);
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        labObj.prefabName = "";


        labObj.limitPXType = 1;
        labObj.limitPYType = 1;
        // Only Z gets limit type 2, in line with the Z-only limits set above.
        labObj.limitPZType = 2;

        labObj.limitEZType = 1;
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.isSeparateXZ = false;

        Lab3D.LinkByProperty lbToProperty = new Lab3D.LinkByProperty();
        lbToProperty.linkType = "";
        lbToProperty.maxLinkCount = 10000;
        lbToProperty.linkNameSW = "";

        // The Z range spans 0.15 in total, twice the inset used for the track ends.
        lbToProperty.rangeMin.z = -0.075f;
        lbToProperty.rangeMax.z =  0.075f;

        lbToProperty.rangeMin.x = Lab3D.labScene.desktopMin.x;
        lbToProperty.rangeMax.x = Lab3D.labScene.desktopMax.x;

        lbToProperty.rangeMin.y = -3f;
        lbToProperty.rangeMax.y = 3f;

        labObj.linkByPropertys.Add(lbToProperty);

        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;

        labObj.gmeObj.transform.position = labObj.position0;
        // Rotation is reset to identity first, so eulerAngles0 is not added onto the object's
        // existing rotation.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // With the values set in Awake, isRigidbody is false, so FixPosition runs.
        if (labObj.isRigidbody)
        {
            Lab3D.FixVelocity(labObj);
        }else Lab3D.FixPosition(labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;    
    }

    void Update()
    {
     if (Lab3D.mouseState == 1)
        {
            // On this layer the body is made non-kinematic and stopped, and the early return skips
            // the link updates and the gravity and sleep step at the end of Update.
            if (gmeObjMain.layer == LayerMask.NameToLayer("TCBoxA_S"))
            {
                    if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
                    {
                        labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                        labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                    }
                 return;
            }
            else
            {
                Lab3D.FixPosition(labObj);
            }
            UpdateLinkToPropertys();
            Lab3D.UpdateLinkTos(labObj);          
            UpdateLinkByPropertys();
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                Lab3D.FixVelocity(labObj);
                // Keeps only the vertical component, so the box cannot drift in X or Z while
                // mouseState is not 1.
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }   
        
        }   
		UpdateTransFormForLink();
       
        // Gravity is turned off, the body is woken and immediately put to sleep, and then gravity
        // is restored from labObj; this runs on every frame that reaches it.
        labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
        labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
        labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
        labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;    
    }

    public void UpdateLinkByPropertys()
    {
        // Index 0 is the single entry Awake adds, and it follows the object's world position.
        labObj.linkByPropertys[0].position= gmeObjMain.transform.position;
    }

    public void UpdateLinkToPropertys()
    {
    }

    public  void UpdateTransFormForLink()
    {
    }

}
