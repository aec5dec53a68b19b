/*
 * Registers its GameObject as a LabObject under a new sequential numeric name, records its
 * starting transform and the desktop position bounds, and then drives physics and link syncing
 * each frame through the Lab3D helpers. In Update, the rigidbody is frozen while the object is on
 * the normal layer and Lab3D.mouseState is 1; otherwise it gets back the stored flags. Links are
 * then refreshed, the transform is adjusted and the position is fixed, in a set order. When the
 * HuoChai_Aug child has no parent, a new copy of HuoChaiObj is created at the Dot child and
 * parented back under this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using UnityEngine.Events;

public class _HuoChaiHe_S : MonoBehaviour
{
    GameObject gmeObjMain;
    LabObject labObj = null;
    GameObject GmeHuoChai, Dot, HuoChaiObj = null;
    void Awake()
    {
        gmeObjMain = GameObject.Find(this.name);

        // Post-increments the shared counter, so if Lab3D.ObjNameNO is 5 this object is named "5"
        // and the next one gets "6".
        gmeObjMain.name = ("" + (Lab3D.ObjNameNO++));

        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.parentName = "";
        labObj.type = "HuoChaiHe";
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;

        labObj.isSeparateXZ = true;    //ok

        labObj.isRigidbody = false;   //是否是刚体
        labObj.isUseGravity = false;
        labObj.isKinematic = false;   //物体是否运动学
        labObj.mass = 0f; //ok

        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        // The allowed positions span the scene's desktop box, and every limit type is 0.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z);


        GmeHuoChai = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "HuoChai_Aug");
        oldPos = GmeHuoChai.transform.position;

        // If this child path is missing, Find returns null and reading .gameObject throws.
        HuoChaiObj = transform.Find("15-火柴盒/14-火柴盒.17-火柴盒-03").gameObject;

    }
    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity before Rotate rebuilds the stored Euler angles exactly instead of
        // adding them to the current rotation.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj); //解决弹动现象
        Lab3D.FixVelocity(labObj); //解决弹动现象
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        // Dot must be found before the Update call below, because the respawn branch reads its
        // position.
        Dot = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Dot_easing");

        // Runs one frame's logic at once, so physics and links are set before the first rendered
        // frame.
        Update();

    }


    private Vector3 oldPos;

    void Update()
    {

        // While held, the rigidbody sleeps with gravity off and zero velocity. Otherwise it wakes
        // with the stored flags and keeps only vertical velocity, so it can fall but not slide.
        if (gmeObjMain.layer == UnityEngine.LayerMask.NameToLayer("" + LabNames.GetInstance().NormalLayerName()) && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        // Properties are published, links are resolved, the transform is moved, and position and
        // velocity are fixed. The properties are then republished so they hold the corrected
        // position.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj); //解决弹动现象
        Lab3D.FixVelocity(labObj); //解决弹动现象
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();


        // A null parent means the current child has been detached, so a replacement is built.
        if (GmeHuoChai.transform.parent == null)
        {
            GmeHuoChai = GameObject.Instantiate(HuoChaiObj, Dot.transform.position, Quaternion.identity);
            GmeHuoChai.SetActive(true);
            GmeHuoChai.transform.parent = this.transform;
            GmeHuoChai.transform.name = "HuoChai_Aug";
            GmeHuoChai.layer = UnityEngine.LayerMask.NameToLayer("" + LabNames.GetInstance().HuoChaiLayerName());
            // Called after the new child exists and has its name and layer.
            Lab3D.UpdatePlayerAndPlayerControl();
        }


    }


    public void UpdateLinkByPropertys()
    {
    }

    public void UpdateLinkToPropertys()
    {
        // Writes the current world position into every entry of linkToPropertys.
        foreach (Lab3D.LinkToProperty property in labObj.linkToPropertys)
        {
            property.position = labObj.gmeObj.transform.position;
        }
    }

    public void UpdateTransFormForLink()
    {
        // Nothing is moved while the object is held on the normal layer.
        if (gmeObjMain.layer == UnityEngine.LayerMask.NameToLayer("" + LabNames.GetInstance().NormalLayerName()) && Lab3D.mouseState == 1) return;

        foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
        {
            if (linkedTo.linkType != LabNames.GetInstance().UnlinkedType())
            {
                // A linked entry makes the body kinematic and places it at the source position
                // plus the offset, e.g. (1,0,2) + (0,0.5,0) gives (1,0.5,2).
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                Vector3 v3;
                labObj.gmeObj.transform.position = v3 = linkedTo.linkByProperty.position + linkedTo.relativePosition;
            }
            else if (labObj.gmeObj.layer == UnityEngine.LayerMask.NameToLayer("" + LabNames.GetInstance().NormalLayerName()) || labObj.linkedTos.Count == 1)
            {
                // For an unlinked entry on the normal layer, or when it is the only entry, only z
                // is copied from the object with that guid, and x and y are kept.
                if (Lab3D.FindLabObjectByGuid(linkedTo.guid) != null)
                {
                    GameObject filedObj = Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj;
                    labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, filedObj.transform.position.z);
                }
            }
        }
    }
    

}
