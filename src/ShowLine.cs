/*
 * Holds the shared state and helper routines for a VR controller's grabbing and pointing, as
 * static members that other code can read and write without an instance. Trigger contact callbacks
 * resolve a touched collider to its root object through CheckParent and stamp the time of the
 * contact. A ray hit is stored by PassChose, which also attaches the HitPos marker to the chosen
 * object. CtrOBJ then moves or turns that object on each call, using touch and move codes and the
 * marker's position. The static constructor sets the defaults before any member is first used.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class ShowLine : MonoBehaviour
{
    public static int ProModel; //1為移動場景的抓鉤 2為XY轉動場景的抓鉤
    public static int HandState;
    public static int MoveState;  //左右移動模式
    public static int QJXState;  //旋轉模式
    public static bool isFirstMove;  //用來看是不是第一次進move模式
    public static bool isTriggerPressed;
    public static bool isAxisPressed;
    public static bool isAxisTouch;
    public static bool isApplication;
    public static bool TriggerPressedThisFrame = false;
    public static bool TriggerReleasedThisFrame = false;
    public static bool AxisPressedThisFrame = false;
    public static bool AxisReleasedThisFrame = false;
    public static bool Btn2Pressed;
    public static bool Btn2PressThisFrame = false;
    public static bool Btn2ReleaseThisFrame = false;
    public static bool Btn3Pressed;
    public static bool Btn3PressThisFrame = false;
    public static bool Btn3ReleaseThisFrame = false;
    public static GameObject NormalTr;  //测试杆对象
    /// <summary>
    /// Root object resolved from the collider the hand is touching; it is set on enter and stay and
    /// cleared on exit of any EditObj or FatherObj collider.
    /// </summary>
    public static GameObject ObjInHandforTrigger;
    public static GameObject ObjInHandforRay;
    public static GameObject ShotObj;
    public static GameObject lastUseObj;
    /// <summary>
    /// Object that CtrOBJ moves and turns; it is set by PassChose and must be non-null whenever
    /// CtrOBJ runs outside debugging.
    /// </summary>
    public static GameObject UseObj;
    public static GameObject ObjInSelecting;
    public static GameObject HandRay;
    /// <summary>
    /// Marker that PassChose places at the ray hit and parents to the chosen object, so it follows
    /// that object; CtrOBJ measures move directions against its position.
    /// </summary>
    public static GameObject HitPos;
    public static GameObject HitParnet;
    public static int ChildIndex;
    public static int TriggerByVR;
    public static int SoftState;
    public static GameObject VRKeyBoard;
    public static Transform KeyBoardTra;
    public static Quaternion VRcontroller_rot;
    public static Vector3 VRcontroller_pos, VRcontroller_dir, VRcontroller_Lastpos, relativeVector3, UIPoint, RayCastPoint, Drop_point, Move_Dir, oldPositionUsedByMove;
    public static GameObject RayOrigin;
    public static GameObject VRcontroller_obj;
    public static string VRcontroller_name;
    public static GameObject Obj_trigger;
    public static GameObject Obj_trackpad;
    public static GameObject Obj_button;
    public static GameObject VR_Head;
    public static bool IsRocker;
    public static Vector2 TouchPos;
    /// <summary>
    /// Touch code read by CtrOBJ: 1 pulls toward the controller, 2 pushes away, 3 and 4 turn about
    /// the world up axis; any other value falls through to the axis and Move_State handling.
    /// </summary>
    public static int TouchInt;
    public static float Touch_angel;
    public static float Touch_dif_angel;
    public static int Sliding_Dir;
    /// <summary>
    /// Move code read by CtrOBJ: 1 and 2 act only while isAxisTouch is set, 3 and 4 only within
    /// ObjMaxDis of the controller; CtrOBJ resets it to 0 when no input applies.
    /// </summary>
    public static int Move_State;
    public static float Move_Angle;
    /// <summary>
    /// Written with Time.time by the enter, stay and exit callbacks for any collider not on an
    /// ignored layer, so it holds the time of the latest such contact event.
    /// </summary>
    public static float fTimeTriggleExit;  // 到达碰撞器计时器终点
    /// <summary>
    /// Set only on enter and never cleared here, so it keeps the last entered root after exit.
    /// </summary>
    public static GameObject TriggerObjStay;

    public static bool UsedByRay;
    public static bool UsedByTrigger;
    public static bool IsResUse; //复位时忽略碰撞体内抓取的物体
    


    //扳機進入、停留、退出
    public static bool IsTriggerStay;
    public static bool IsTriggerEnter;
    public static bool IsTriggerExit;

    public static int CtrModel;
    public static Quaternion viewRot;
    public static int ViewScale;
    public static bool IsVRUI;  //判断是否能指到面板
    public static bool IsShowUIPoint;
    public static bool IsShowUILine;
    public static bool IsCreating;
    public static GameObject isCreatingObj;
    public static GameObject UIHit_Sign;
    public static GameObject UIHitObj;
    public static bool Droping;

    /// <summary>
    /// When true, CtrOBJ returns at once and leaves the selected object untouched.
    /// </summary>
    public static bool DeBugging;

    /// <summary>
    /// Scratch result of CheckParent; after a call it still holds the last resolved root, or null.
    /// </summary>
    public static GameObject JL;
    /// <summary>
    /// Distance limit in world units for Move_State 3 and 4 in CtrOBJ.
    /// </summary>
    private static float ObjMaxDis = 2.5f;

    public static InputField InstanceInputField;


    //射线模式下射线触碰的物体检测，parent为检测对象，parent的父级的父级不为空则向上依次检测父级，直到父级的tag为“FatherObj”，一般设置在prefab中。
    public static GameObject CheckParent(Transform obj)
    {
        // The walk climbs from obj toward the root and stops at the first FatherObj, obj itself
        // included. If none exists, the root is returned when it is tagged EditObj, and null
        // otherwise. Example: Root(untagged) > Part(FatherObj) > Leaf(EditObj) gives Part for
        // Leaf; Root(EditObj) > Leaf(untagged) gives Root.
        if (obj.tag == "FatherObj")
        {
            JL = obj.gameObject;
            return JL;
        }
        if (obj.parent != null)
        {
            JL = obj.parent.gameObject;
            // The recursive return value is discarded; the answer arrives through JL, which the
            // deepest call overwrites, so the return below reports that final value.
            CheckParent(obj.parent);
        }
        else
        {
            if (obj.tag == "EditObj")
            {
                JL = obj.gameObject;
                return JL;
            }
            JL = null;
        }
        return JL;

    }
    public static void PassChose(GameObject useobj, Vector3 hitpos)
    {
                // Setting the position before reparenting keeps the marker at the world hit point
                // while it becomes a child of useobj, so later moves of the object carry the
                // marker along.
                HitPos.transform.position = hitpos;
                HitPos.transform.parent = useobj.transform;
                // PassCheckUsing is set here and is neither read nor cleared in this code.
                PassCheckUsing = true;
                UseObj = useobj;
                UsedByRay = true;
                IsVRUI = false;

    }

    public static void CheckChild(GameObject obj, int i = 1)
    {


        // Mode 1 touches the whole subtree: EditObj nodes go to the Grab layer, FatherObj nodes to
        // Default, and all other nodes keep their layer, though the walk still descends into them.
        if (i == 1)
        {
            if (obj.tag == "EditObj")
            {
                obj.layer = LayerMask.NameToLayer("Grab");
            }
            if (obj.tag == "FatherObj")
            {
                obj.layer = LayerMask.NameToLayer("Default");
            }
            foreach (Transform o in obj.transform)
            {
                if (o.gameObject.tag == "EditObj")
                {
                    o.gameObject.layer = LayerMask.NameToLayer("Grab");
                    CheckChild(o.gameObject);
                }
                else if (o.gameObject.tag == "FatherObj")
                {
                    o.gameObject.layer = LayerMask.NameToLayer("Default");
                    CheckChild(o.gameObject);
                }
                else
                {
                    CheckChild(o.gameObject);
                }

            }

        }
        else
        {
            // Any i other than 1 sets EditObj nodes to NoGrab. The walk only descends through
            // children tagged EditObj, so an EditObj under an untagged or FatherObj child is left
            // unchanged.
            if (obj.tag == "EditObj")
            {
                obj.layer = LayerMask.NameToLayer("NoGrab");
            }
            foreach (Transform p in obj.transform)
            {
                if (p.gameObject.tag == "EditObj")
                {
                    p.gameObject.layer = LayerMask.NameToLayer("NoGrab");
                    CheckChild(p.gameObject, 2);
                }

            }
        }

    }

    #region 透传的方法!!!不要动！！！

        public static float Angle(Vector2 a, Vector2 b)
        {
            // The 2D vectors widen to z = 0, so the cross product's z is a.x*b.y - a.y*b.x. It is
            // positive when b lies counterclockwise of a, which turns the unsigned 0–180 angle
            // into a 0–360 angle.
            Vector3 one = Vector3.Cross(a, b);
            float two = Vector2.Angle(a, b);
            if (one.z > 0)
            {
                return two;
            }
            else
            {
                                                                               // Example: a=(1,0), b=(0,1) gives 90, and b=(0,-1)
                                                                               // gives 360-90=270. Parallel vectors pointing the
                                                                               // same way have z=0 and angle 0, so they return 360.
                                                                               if (360f - two != 0)
                    return 360f - two;
                return 0;
            }
        }
            public static void CtrOBJ()
        {

            if (DeBugging)  //是否在调试状态
            {
                return;
            }


            // Only one branch runs per call, and TouchInt 1–4 takes precedence over the axis touch
            // and Move_State.
            if (TouchInt == 1)
            {                                                                                //上前
                // Moves along the line from the hit marker toward the controller at 2 units per
                // second; at deltaTime 0.02 that is 0.04 units per call.
                UseObj.transform.position = UseObj.transform.position + (((VRcontroller_pos - HitPos.transform.position).normalized) * Time.deltaTime * 2f);

            }                                                                               
            else if (TouchInt == 2)
            {                                                                               
                UseObj.transform.position = UseObj.transform.position + (((HitPos.transform.position - VRcontroller_pos).normalized) * Time.deltaTime * 2f);
            }                                                                               
            else if (TouchInt == 3)
            {                                                                                
                // The turn is a fixed 2 degrees per call and is not scaled by deltaTime, so its
                // speed follows the call rate.
                UseObj.transform.RotateAround(UseObj.transform.position, Vector3.up, -2);
            }                                                                               
            else if (TouchInt == 4)
            {                                                                                
                UseObj.transform.RotateAround(UseObj.transform.position, Vector3.up, 2);

            }                                                                                
            else if (isAxisTouch)
            {                                                                              
                // While isAxisTouch is set, Move_State values other than 1 or 2 do nothing, and
                // Move_State is not reset.
                if (Move_State == 1)
                {                                                                           
                    UseObj.transform.position = UseObj.transform.position + (((HitPos.transform.position - VRcontroller_pos).normalized) * Time.deltaTime * 5f);
                }                                                                           
                else if (Move_State == 2)
                {                                                                           
                    UseObj.transform.position = UseObj.transform.position + (((VRcontroller_pos - HitPos.transform.position).normalized) * Time.deltaTime * 5f);
                }                                                                           
            }                                                                               
            else if (Move_State == 3)
            {                                                                                
                // Distance is checked before the step, so the object can end up slightly past
                // ObjMaxDis. Once beyond 2.5 units, this branch stops moving it.
                if (Vector3.Distance(UseObj.transform.position, VRcontroller_pos) <= ObjMaxDis)
                {                                                                           
                    UseObj.transform.position = UseObj.transform.position + (((VRcontroller_pos - HitPos.transform.position).normalized) * Time.deltaTime * 5f);
                }                                                                           
                else                                                                        
                {
                    return;
                }                                                                           
            }                                                                               
            else if (Move_State == 4)
            {                                                                                
                if (Vector3.Distance(UseObj.transform.position, VRcontroller_pos) <= ObjMaxDis)
                {                                                                           
                    UseObj.transform.position = UseObj.transform.position + (((HitPos.transform.position - VRcontroller_pos).normalized) * Time.deltaTime * 5f);
                }                                                                           
                else                                                                        
                {
                    return;
                }
            }
            else
            {
                // A Move_State of 1 or 2 left over from an axis touch ends here once isAxisTouch
                // is cleared.
                Move_State = 0;              

            }


        }
            public static Vector3 Plane_Line_Point(Vector3 planeVector, Vector3 planePoint, Vector3 lineVector, Vector3 linePoint)
        {
            float vpx = planeVector.x;
            float vpy = planeVector.y;
            float vpz = planeVector.z;
            float planex = planePoint.x;
            float planey = planePoint.y;
            float planez = planePoint.z;
            float linevx = lineVector.x;
            float linevy = lineVector.y;
            float linevz = lineVector.z;
            float linex = linePoint.x;
            float liney = linePoint.y;
            float linez = linePoint.z;
            float[] inter = new float[3];
            // planeVector is the plane normal and lineVector the line direction; d is their dot
            // product, and d is zero when the line runs parallel to the plane.
            float d = vpx * linevx + vpy * linevy + vpz * linevz;
                                                                               if (d == 0)
            {
                // The parallel case returns the origin, which callers cannot tell apart from a
                // real intersection at (0,0,0).
                return Vector3.zero;
            }
            // lambeta solves dot(linePoint + lineVector*t - planePoint, normal) = 0 for t.
            // Example: normal (0,1,0) through (0,2,0), line from the origin along (0,1,0): d=1,
            // t=2, point (0,2,0).
            float lambeta = ((planex - linex) * vpx + (planey - liney) * vpy + (planez - linez) * vpz) / d;
            inter[0] = linex + linevx * lambeta;
            inter[1] = liney + linevy * lambeta;
            inter[2] = linez + linevz * lambeta;
            return new Vector3(inter[0], inter[1], inter[2]);
        }
    public static void HandEnterObj(Collider other)
        {
            if (other.tag == "EditObj" || other.tag == "FatherObj")
            {

                // The resolved root is also kept in TriggerObjStay.
                ObjInHandforTrigger = CheckParent(other.gameObject.transform);
                TriggerObjStay = ObjInHandforTrigger;
            }
            // The tag check runs before this filter, so a tagged collider on an ignored layer
            // still sets the hand object; the filter only skips the timestamp.
            if (other.transform.gameObject.layer == LayerMask.NameToLayer("RayIgnore") ||
                other.transform.gameObject.layer == LayerMask.NameToLayer("UI") ||
                other.transform.gameObject.layer == LayerMask.NameToLayer("EdgeLayers") ||
                other.transform.gameObject.name == "TempPosObj")
            {
                return;
            }
            fTimeTriggleExit = Time.time;
        }
            public static void HandStayObj(Collider other)
        {
            if (other.tag == "EditObj" || other.tag == "FatherObj")
            {
                // This resolves the collider again on each stay callback, so the hand object
                // follows the collider that is still being touched.
                ObjInHandforTrigger = CheckParent(other.gameObject.transform);
            }
            // Stay refreshes ObjInHandforTrigger but not TriggerObjStay.
            if (other.transform.gameObject.layer == LayerMask.NameToLayer("RayIgnore") ||
                other.transform.gameObject.layer == LayerMask.NameToLayer("UI") ||
                other.transform.gameObject.layer == LayerMask.NameToLayer("EdgeLayers") ||
                other.transform.gameObject.name == "TempPosObj")
            {
                return;
            }
            fTimeTriggleExit = Time.time;
        }

    
       
        public static void HandExitObj(Collider other)
        {

            // Leaving any tagged collider clears the hand object, even while another tagged
            // collider is still overlapped; the next stay callback restores it.
            if (other.tag == "EditObj" || other.tag == "FatherObj")
            {
                ObjInHandforTrigger = null;
            }
            if (other.transform.gameObject.layer == LayerMask.NameToLayer("RayIgnore") ||
                other.transform.gameObject.layer == LayerMask.NameToLayer("UI") ||
                other.transform.gameObject.layer == LayerMask.NameToLayer("EdgeLayers") ||
                other.transform.gameObject.name == "TempPosObj")
            {
                return;
            }
            fTimeTriggleExit = Time.time;

        }
        static ShowLine()
        {
                // Static constructor defaults run once, before any static member is first used.
                VRcontroller_name = "Controller(clone)";
                ViewScale = 1;
                isFirstMove = true;
                IsShowUILine = true;
                ObjMaxDis = 2.5f;
        }

        #endregion

        /// <summary>
        /// Written true by PassChose.
        /// </summary>
        public static bool PassCheckUsing;
    }
