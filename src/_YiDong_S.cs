/*
 * Lets the user turn the object held in obj by dragging one of three axis rings of a scene gizmo,
 * using the mouse or a ShowLine trigger. A press raycasts from the cursor, and a hit on a collider
 * named X_Collider, Y_Collider or Z_Collider highlights that ring yellow, sets one drag flag and
 * raises Lab3D.isMouseCtrlButton. While a flag is set, each LateUpdate turns the cursor's angular
 * movement around the object into a rotation about the object's local axis. A release restores the
 * ring colours and clears the flag, and the Minus and Equals keys scale a ratio field.
 */
using System;
using UnityEngine;


public partial class _YiDong_S : MonoBehaviour
{
    /// <summary>
    /// Object under the cursor at the latest press whose raycast hit something; a press that hits
    /// nothing leaves the old value.
    /// </summary>
    public static GameObject RayHitObj;
    /// <summary>
    /// Camera-to-hit-point distance from the press, used as the depth for every ScreenToWorldPoint
    /// during the drag so that old and new cursor points sit at the same depth.
    /// </summary>
    float fCameraZ;
    public Camera CameraMain;

    public GameObject xuanZhuan;
    /// <summary>
    /// Object being rotated; it must be assigned before a press hits any collider, because the
    /// press reads its rotation.
    /// </summary>
    public GameObject obj;

    /// <summary>
    /// Ring renderers and colliders are looked up by name prefix under Helper/PositionControl in
    /// Start.
    /// </summary>
    GameObject x_Rotation;
    GameObject y_Rotation;
    GameObject z_Rotation;
    GameObject X_Collider;
    GameObject Y_Collider;
    GameObject Z_Collider;



    float Angle_X;
    float Angle_Y;
    float Angle_Z;
    float fScaleBiLi;

    float Ratio;
    float Cam_XYZDistance;

    bool lookFather;

    /// <summary>
    /// At most one of these is acted on per frame, because the checks form an else-if chain with X
    /// first, then Y, then Z.
    /// </summary>
    bool bolMouseZ;
    bool bolMouseX;
    bool bolMouseY;
    float RotaSpeed;
    int reverse;


    TCControler tmpTC;
    Lab3D.TranslateControl SourceTC;


    private void Start()
    {
        // Needs a scene object named Helper with a child PositionControl; otherwise Find yields
        // null and the member access throws.
        xuanZhuan = GameObject.Find("Helper").transform.Find("PositionControl").gameObject;

        x_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "X_Rotation");
        y_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "Y_Rotation");
        z_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "Z_Rotation");
        X_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "X_Collider");
        Y_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "Y_Collider");
        Z_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, "Z_Collider");
    }

    public static Ray ray;
    public static RaycastHit hitInfo;

    LayerMask mask;

    /// <summary>
    /// Ring colours written back on release.
    /// </summary>
    private Color colX;
    private Color colY;
    private Color colZ;
    private Color colXY;
    private Color colXZ;
    private Color colYZ;
    Quaternion oldQuaternion;
    Vector3 hitPosition;
    Vector3 mouseOldPosition;

    void InLateUpdate()
    {
        #region 拖拽绕某轴自转
        if (Input.GetMouseButtonDown(0) || ShowLine.TriggerPressedThisFrame)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hitInfo))
            {
                RayHitObj = hitInfo.collider.gameObject;
                hitPosition = hitInfo.point;
                oldQuaternion = obj.transform.rotation;
                fCameraZ = Vector3.Distance(hitPosition, Camera.main.transform.position);
                // Starting cursor point for the drag; each frame compares the current cursor
                // against it and then replaces it.
                mouseOldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, fCameraZ));
                if (RayHitObj.name == "X_Collider")
                {
                    x_Rotation.GetComponent<MeshRenderer>().material.color = Color.yellow;
                    bolMouseX = true;
                    Lab3D.isMouseCtrlButton = true;
                }
                else if (RayHitObj.name == "Y_Collider")
                {
                    y_Rotation.GetComponent<MeshRenderer>().material.color = Color.yellow;
                    bolMouseY = true;
                    Lab3D.isMouseCtrlButton = true;
                }
                else if (RayHitObj.name == "Z_Collider")
                {
                    z_Rotation.GetComponent<MeshRenderer>().material.color = Color.yellow;
                    bolMouseZ = true;
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
        #endregion

        // Every release restores all three rings, whichever one was being dragged.
        if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
        {
            x_Rotation.GetComponent<MeshRenderer>().material.color = colX;
            y_Rotation.GetComponent<MeshRenderer>().material.color = colY;
            z_Rotation.GetComponent<MeshRenderer>().material.color = colZ;
        }

        if (bolMouseX)
        {
            Vector3 mouseP = Input.mousePosition;
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(new Vector3(mouseP.x, mouseP.y, fCameraZ));
            // Angle between the local X axis and the camera's view direction; at 75 degrees or
            // less, or 105 or more, the axis points mostly along the view, otherwise it lies
            // nearly flat on the screen.
            float axisAngle = Vector3.Angle(obj.transform.right, Camera.main.transform.forward);
            if (axisAngle <= 75 || axisAngle >= 105)
            {
                // Both points are taken relative to the object centre in camera space, so their x
                // and y give screen-plane directions around the object.
                Vector3 v1 = Camera.main.transform.InverseTransformPoint(mousePosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                Vector3 V2 = Camera.main.transform.InverseTransformPoint(mouseOldPosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                float rad1 = Math3D.XYToRad(v1.x, v1.y);
                float rad2 = Math3D.XYToRad(V2.x, V2.y);
                // Converts the radian difference to degrees, e.g. 0.6 - 0.5 = 0.1 rad gives about
                // 5.73 degrees, which the X ring applies tripled as about 17.2 degrees.
                float angle = (rad1 - rad2) * 360 / (2 * Mathf.PI);
                if (axisAngle <= 75)
                {
                    obj.transform.Rotate((new Vector3(1, 0, 0)).normalized, 3 * angle, Space.Self);
                }
                else
                {
                    // When the axis faces away from the camera, rotating about -X keeps the turn
                    // going the same way as the cursor on screen.
                    obj.transform.Rotate((new Vector3(-1, 0, 0)).normalized, 3 * angle, Space.Self);
                }
            }
            else
            {
                // With the axis nearly parallel to the screen, the angle is measured around the
                // screen projection of the point one local unit along -X.
                Vector3 point = Camera.main.WorldToScreenPoint(obj.transform.TransformPoint(new Vector3(-1, 0, 0)));
                Vector3 u = Camera.main.WorldToScreenPoint(mousePosition);
                Vector3 v = Camera.main.WorldToScreenPoint(mouseOldPosition);
                float rad1 = Math3D.XYToRad(u.x - point.x, u.y - point.y);
                float rad2 = Math3D.XYToRad(v.x - point.x, v.y - point.y);
                float angle = (rad1 - rad2) * 360 / (2 * Mathf.PI);
                // A difference of 180 degrees or more is dropped for this frame instead of being
                // applied.
                if (Mathf.Abs(angle) < 180)
                {
                    obj.transform.Rotate((new Vector3(1, 0, 0)).normalized, 3 * angle, Space.Self);
                }
            }
            // Advancing the reference point makes each frame apply only the movement since the
            // last frame.
            mouseOldPosition = mousePosition;
            // A mouse or trigger release clears the drag flag here.
            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseX = false;
            }
        }
        else if (bolMouseY)
        {
            Vector3 mouseP = Input.mousePosition;
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(new Vector3(mouseP.x, mouseP.y, fCameraZ));
            float axisAngle = Vector3.Angle(obj.transform.up, Camera.main.transform.forward);
            if (axisAngle <= 75 || axisAngle >= 105)
            {
                Vector3 v1 = Camera.main.transform.InverseTransformPoint(mousePosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                Vector3 V2 = Camera.main.transform.InverseTransformPoint(mouseOldPosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                float rad1 = Math3D.XYToRad(v1.x, v1.y);
                float rad2 = Math3D.XYToRad(V2.x, V2.y);
                float angle = (rad1 - rad2) * 360 / (2 * Mathf.PI);
                if (axisAngle <= 75)
                {
                    obj.transform.Rotate((new Vector3(0, 1, 0)).normalized, 2 * angle, Space.Self);
                }
                else
                {
                    obj.transform.Rotate((new Vector3(0, -1, 0)).normalized, 2 * angle, Space.Self);
                }
            }
            else
            {
                // In this fallback branch the rotation is always about +Y.
                Vector3 point = Camera.main.WorldToScreenPoint(obj.transform.TransformPoint(new Vector3(0, -1, 0)));
                Vector3 u = Camera.main.WorldToScreenPoint(mousePosition);
                Vector3 v = Camera.main.WorldToScreenPoint(mouseOldPosition);
                float rad1 = Math3D.XYToRad(u.x - point.x, u.y - point.y);
                float rad2 = Math3D.XYToRad(v.x - point.x, v.y - point.y);
                float angle = (rad1 - rad2) * 360 / (2 * Mathf.PI);
                if (Mathf.Abs(angle) < 180)
                {
                    obj.transform.Rotate((new Vector3(0, 1, 0)).normalized, 2 * angle, Space.Self);
                }
            }
            mouseOldPosition = mousePosition;
            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseY = false;
            }
        }
        else if (bolMouseZ)
        {
            Vector3 mouseP = Input.mousePosition;
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(new Vector3(mouseP.x, mouseP.y, fCameraZ));
            float axisAngle = Vector3.Angle(obj.transform.forward, Camera.main.transform.forward);
            if (axisAngle <= 75 || axisAngle >= 105)
            {
                Vector3 v1 = Camera.main.transform.InverseTransformPoint(mousePosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                Vector3 V2 = Camera.main.transform.InverseTransformPoint(mouseOldPosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                float rad1 = Math3D.XYToRad(v1.x, v1.y);
                float rad2 = Math3D.XYToRad(V2.x, V2.y);
                float angle = (rad1 - rad2) * 360 / (2 * Mathf.PI);
                if (axisAngle <= 75)
                {
                    obj.transform.Rotate((new Vector3(0, 0, 1)).normalized, 2 * angle, Space.Self);
                }
                else
                {
                    obj.transform.Rotate((new Vector3(0, 0, -1)).normalized, 2 * angle, Space.Self);
                }
            }
            else
            {
                Vector3 point = Camera.main.WorldToScreenPoint(obj.transform.TransformPoint(new Vector3(0, 0, -1)));
                Vector3 u = Camera.main.WorldToScreenPoint(mousePosition);
                Vector3 v = Camera.main.WorldToScreenPoint(mouseOldPosition);
                float rad1 = Math3D.XYToRad(u.x - point.x, u.y - point.y);
                float rad2 = Math3D.XYToRad(v.x - point.x, v.y - point.y);
                float angle = (rad1 - rad2) * 360 / (2 * Mathf.PI);
                if (Mathf.Abs(angle) < 180)
                {
                    obj.transform.Rotate((new Vector3(0, 0, 1)).normalized, 2 * angle, Space.Self);
                }
            }
            mouseOldPosition = mousePosition;
            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseZ = false;
            }
        }
    }

    /// <summary>
    /// Running in LateUpdate lets the drag read input after other scripts' Update for the same
    /// frame; the obj check below guards only the key scaling.
    /// </summary>
    void LateUpdate()  
    {
        InLateUpdate();
        if (obj == null)
            return;
        if (Input.GetKey(KeyCode.Minus))
        {
            // Each held frame changes the ratio by 1%, e.g. 60 frames of Equals multiply it by
            // about 1.82 and 60 frames of Minus by about 0.55.
            fScaleBiLi *= 0.99f;
        }
        else if (Input.GetKey(KeyCode.Equals))
        {
            fScaleBiLi *= 1.01f;
        }
    }

    /// <summary>
    /// Signed angle from a to b in degrees: the Vector2 inputs become Vector3 with z = 0, so the
    /// cross product's z sign gives the turn direction. For a = (1,0) and b = (0,1) the result is
    /// +90; swapping them gives -90.
    /// </summary>
    float Angle(Vector2 a, Vector2 b)
    {
        Vector3 ab = Vector3.Cross(a, b);
        float angle = Vector2.Angle(a, b);
        return ab.z > 0 ? angle : -angle;
    }
}
