/*
 * Runs a SteamVR hand controller inside a lab scene. Each frame it turns button and trackpad
 * actions into shared ShowLine flags, then uses the hand's ray or trigger collider to pick an
 * object, drag or place it, or move the player rig by a dashed parabola teleport or by trackpad
 * sliding. Update is the hub. PlayerInputTest runs first and refreshes the pose and the one-frame
 * press and release flags that every later step reads. Several early-return branches come next:
 * message display, debug mode, locomotion and VR UI. Then CtrUse drives a held object, or
 * ChooseUse picks one. ReleasedUse is the shared exit that drops a held object and clears the grab
 * state. Awake, Start, CreateArc and VRStart must run in that order, because each builds on what
 * the previous one set up.
 */
using System.Collections.Generic;
using UnityEngine;
using Valve.VR;
using System.Text;

public partial class JD_VR_Ctr : MonoBehaviour
{
    /// <summary>
    /// 控制盘
    /// </summary>
    public GameObject TCControlPlane;
   
    /// <summary>
    /// 是否有控制盘
    /// </summary>
    public bool isHasTCBoxA = false;

    /// <summary>
    /// Anchor for the VR canvas. Start stores its transform as ShowLine.KeyBoardTra, and a menu
    /// press moves every canvas child onto its position.
    /// </summary>
    public GameObject VRCanvasPos;
    public GameObject VRCanvas;
    /// <summary>
    /// Source of controller pose, pointing direction and arc origin. Awake copes with it being
    /// null, but VRStart, PlayerInputTest, DrawArc and GetTimePosition dereference it directly.
    /// </summary>
    public GameObject HandModel;



    /// <summary>
    /// Ray material tints. RayCastObj applies colorStay while something is targeted and colorExit
    /// otherwise; Update also applies colorStay while VR UI is active.
    /// </summary>
    Color colorExit;
    Color colorStay;
    public GameObject RayOrigin;

    /// <summary>
    /// Landing marker for the teleport arc. GetHitTime moves it to the landing point and shows it
    /// only while a segment hits HitLayer; it dereferences the marker without a null check.
    /// </summary>
    public GameObject BiaoDian;

    /// <summary>
    /// Result of the last pick ray in RayCastObj. ChooseUse reads hit.point to anchor HitPos and to
    /// compute the grab offset, so its value may date from an earlier frame.
    /// </summary>
    RaycastHit hit;
    /// <summary>
    /// Two-point line drawn from RayOrigin. Setting point 1 equal to point 0 collapses it, and that
    /// is how every branch hides the ray.
    /// </summary>
    LineRenderer _stylusLine;
    /// <summary>
    /// Instanced material shared by the stylus line and every arc dash, so a colour change tints
    /// both.
    /// </summary>
    Material handMater;

    public GameObject MessageText;

    /// <summary>
    /// Filled from MessageText's parent on the first Update when it has not been assigned.
    /// </summary>
    public Transform maskVR;

    /// <summary>
    /// Slide speed in units per frame. PlayerMove ramps it up, capped at 0.5, and resets it when
    /// the axis is released.
    /// </summary>
    float fTranslateSpeed = 0;
    /// <summary>
    /// Together with iTouChIntOld, holds the last slide speed and direction so that Update can keep
    /// gliding, with decay, after the pad is released.
    /// </summary>
    float fTranslateSpeedOld = 0;

    int iTouChIntOld = 0;

    /// <summary>
    /// Parent of the arc dash renderers. CreateArc does nothing without it, and PlayerMove and
    /// DrawArc toggle its active state to show or hide the whole arc.
    /// </summary>
    public GameObject Line_Parent;
    /// <summary>
    /// Layers that the arc segments linecast against to find a teleport landing point.
    /// </summary>
    public LayerMask HitLayer;
    /// <summary>
    /// Gap between consecutive dashes, in arc time units rather than seconds of real time.
    /// </summary>
    [Range(0, 1)]
    float segmentBreak = 0.1f;

    

    /// <summary>
    /// Launch speed; DrawArc multiplies HandModel's forward vector by it to get the arc's initial
    /// velocity.
    /// </summary>
    [Range(0, 10)]
    float startVelocity = 10;
    /// <summary>
    /// Initial velocity of the arc, recomputed on every DrawArc call before GetHitTime and
    /// GetTimePosition read it.
    /// </summary>
    Vector3 arcSpeed;
    /// <summary>
    /// Local offset of a held object, captured when it is parented to the controller.
    /// </summary>
    Vector3 localPosition;
    /// <summary>
    /// Rig root position captured in VRStart; Alt+L puts the root back here.
    /// </summary>
    Vector3 pos0;

    float currentTime;
    /// <summary>
    /// Scrolling phase of the dashes. DrawArc advances it at 0.2 times real time and wraps it so
    /// the dashes appear to flow along the arc.
    /// </summary>
    float currentTimeOffset;

    //射线碰撞物体的时间
    float hitTime;
    //抛物线持续时间
    float arcDuration;
    //抛物线偏移时间
    float arcTimeOffset;
    //是否需要受到重力影响
    bool IsUseGravity;
    //点的数量
    int segmentCount;
    /// <summary>
    /// One renderer per dash, created once by CreateArc and switched on or off each frame.
    /// </summary>
    private List<LineRenderer> LineRendererList;
    RaycastHit hitInfo;

    /// <summary>
    /// Set by GetHitTime: true only when the current arc lands on HitLayer. PlayerMove teleports
    /// only when it is true.
    /// </summary>
    bool _canMove = false;


    public float LMD;
    /// <summary>
    /// Its down and up edges drive ShowLine.isAxisPressed and the AxisPressedThisFrame and
    /// AxisReleasedThisFrame flags; no haptics are triggered here.
    /// </summary>
    public SteamVR_Action_Boolean hapticAction;//按钮静电震动
    /// <summary>
    /// Its down and up edges drive ShowLine.isTriggerPressed, the trigger's one-frame flags and
    /// Lab3D.mouseState.
    /// </summary>
    public SteamVR_Action_Boolean uiInteractAction;//按键

    /// <summary>
    /// Trackpad position. It is read only while touch reports contact.
    /// </summary>
    public SteamVR_Action_Vector2 touchPos;
    public SteamVR_Action_Boolean touch;
    public SteamVR_Action_Boolean menu;

    /// <summary>
    /// Input source passed to every action query, so only this hand's buttons are read.
    /// </summary>
    public SteamVR_Input_Sources handType;

    /// <summary>
    /// Touch angle from the previous frame, used to detect circular sliding. It is reset to 0 when
    /// the finger lifts.
    /// </summary>
    float LastFrameAngle;
    float _moveAngle = 0;

    /// <summary>
    /// OpenVR system interface assigned in VRStart. GetStringProperty and hmd_TrackingSystemName
    /// need it to be non-null.
    /// </summary>
    public CVRSystem hmd;
    /// <summary>
    /// Floor height used by debug mode to measure and set eye height.
    /// </summary>
    public float Ground_Height;
    /// <summary>
    /// Eye height above Ground_Height, adjusted by ChangeViewH while debugging.
    /// </summary>
    float view_h;

    public GameObject HeadCamer;

    /// <summary>
    /// Debug overlay. VRStart expects child 0 to be the height bar and child 1 to carry a TextMesh.
    /// </summary>
    public GameObject Tips;

    TextMesh _tip_text;
    Transform _tip_view;

    /// <summary>
    /// Real time of the last menu press; two presses less than 0.4 s apart toggle debug mode.
    /// </summary>
    double _decisionInDebugTime;
   
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Awake()
    {
        // Resets the shared flags before any Update reads them, so values left from an earlier
        // controller instance or scene cannot trigger a grab or UI mode.
        ShowLine.TriggerPressedThisFrame = false;
        ShowLine.IsVRUI = false;
        // With a HandModel, that object becomes the shared controller object and is renamed to
        // ShowLine.VRcontroller_name; without one, an empty object with that name stands in for
        // it.
        if (HandModel != null)
        {
            ShowLine.VRcontroller_obj = HandModel;
            HandModel.name = ShowLine.VRcontroller_name;
        }
        else
        {
            ShowLine.VRcontroller_obj = new GameObject(ShowLine.VRcontroller_name);
        }
        // With no explicit ray origin, rays start from the controller object itself.
        if (RayOrigin == null)
        {
            RayOrigin = ShowLine.VRcontroller_obj;
        }
        ShowLine.RayOrigin = RayOrigin;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        // Replaces any inspector value with a lookup by name, so a missing object leaves VRCanvas
        // null; later uses check for that.
        VRCanvas = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1024));
        if (BiaoDian != null)
        {
            BiaoDian.SetActive(false);
        }
        // The stylus line is built at runtime as a thin taper, 3 mm at the controller down to 1 mm
        // at the far end.
        _stylusLine = base.gameObject.AddComponent<LineRenderer>();
        _stylusLine.startWidth = 0.003f;
        _stylusLine.endWidth = 0.001f;
        // Instantiating the loaded material gives this controller its own copy, so recolouring it
        // does not alter the asset. CreateArc assigns this same material to the dashes, so this
        // step must come before it.
        Material material = (handMater = (Material)Object.Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1056))));
        _stylusLine.material = material;
        if (VRCanvasPos)
        {
            ShowLine.KeyBoardTra = VRCanvasPos.transform;
        }
        // CreateArc needs handMater and VRStart needs the stylus line, which is why these calls
        // come last.
        CreateArc();
        VRStart();
    }

    //场景改变，重置标记
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnEnable()
    {
        // Subscribed only while enabled; the matching removal in OnDisable keeps a disabled or
        // destroyed controller from receiving scene loads.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += CallBack;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnDisable()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= CallBack;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CallBack(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode loadSceneMode)
    {
        // A held object is dropped whenever a scene loads, so no grab state carries over into the
        // new scene.
        if (ShowLine.UseObj != null)
        {
            ReleasedUse();
        }
    }

    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        // The constraint plane is looked up by one of two names and the lookup repeats every frame
        // while it stays null.
        if (TCControlPlane == null)
        {
            if (GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1100)))
            {
                TCControlPlane = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1100));
            }
            else
            {
                TCControlPlane = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1132));
            }
        }
        // The hit marker object is created on demand. ChooseUse and ReleasedUse reparent it, and
        // RayCastObj moves it.
        if (ShowLine.HitPos == null)
        {
            ShowLine.HitPos = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1160));
        }
        if (MessageText != null)
        {
            if (!maskVR)
            {
                maskVR = MessageText.transform.parent;
            }
            // While SoftState is 1 or 2, the message is shown and the rest of Update is skipped,
            // including PlayerInputTest, so no input is read and the ray is collapsed.
            if (ShowLine.SoftState == 1 || ShowLine.SoftState == 2)
            {
                if (!MessageText.activeSelf)
                {
                    MessageText.SetActive(true);
                }
                _stylusLine.SetPosition(0, ShowLine.RayOrigin.transform.position);
                _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
                return;
            }
            if (ShowLine.SoftState == 0 && MessageText.activeSelf)
            {
                MessageText.SetActive(false);
            }
        }

        // Must come first: it refreshes controller pose and clears and sets the one-frame press
        // and release flags that every step below reads.
        PlayerInputTest();
        _stylusLine.SetPosition(0, ShowLine.RayOrigin.transform.position);
        // Debug mode suspends all picking, grabbing and locomotion; PlayerInputTest has already
        // handled the height adjustment.
        if (ShowLine.DeBugging)
        {
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
            return;
        }
        // Placement of a newly created object; VRCreatOBJ may end creation and call ReleasedUse
        // within this same frame.
        if (ShowLine.IsCreating)
        {
            VRCreatOBJ(ShowLine.QJXState);
        }
        // A trigger release or an external IsResUse request drops whatever is held before
        // locomotion or picking runs.
        if (ShowLine.TriggerReleasedThisFrame || ShowLine.IsResUse)
        {
            ReleasedUse();
        }
        // While locomotion is active, the ray is hidden and PlayerMove alone runs; picking waits
        // until PlayerMove clears Droping.
        if (ShowLine.Droping)
        {
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
            PlayerMove(ShowLine.MoveState);
            return;
        }
        // Pointing at VR UI: the line ends at UIPoint when it is shown, and world selection plus
        // the hit marker are cleared so that no scene object can be picked.
        if (ShowLine.IsVRUI)
        {
            if (ShowLine.IsShowUILine)
            {
                _stylusLine.SetPosition(1, ShowLine.UIPoint);
            }
            else
            {
                _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
            }
            handMater.color = colorStay;
            ShowLine.ShotObj = null;
            ShowLine.ObjInSelecting = null;
            if (ShowLine.HitPos.activeSelf)
            {
                ShowLine.HitPos.SetActive(false);
            }
            return;
        }
        // Restores the previous selection from Lab3D's stored root name when the reference has
        // been lost.
        if (ShowLine.lastUseObj == null && Lab3D.lastSelectedGmeObjName != "")
        {
            ShowLine.lastUseObj = GameObject.Find(Lab3D.lastSelectedGmeObjName);
        }
        if (ShowLine.UseObj != null)
        {
            CtrUse();
        }
        else
        {
            ChooseUse();
            // On rocker hardware any trackpad direction starts locomotion. Otherwise the pad must
            // also be pressed. In both cases MoveState -1 disables locomotion.
            if (ShowLine.IsRocker)
            {
                if (ShowLine.MoveState != -1 && ShowLine.TouchInt != 0)
                {
                    ShowLine.Droping = true;
                }
            }
            else if (ShowLine.MoveState != -1 && ShowLine.isAxisPressed)
            {
                ShowLine.Droping = true;
            }
        }
        if (!ShowLine.HitPos.activeSelf)
        {
            ShowLine.HitPos.SetActive(true);
        }
        // Saved after CtrUse has used it, so the next frame's drag delta spans exactly one frame.
        // Branches that return earlier skip this line, so the next delta then covers every frame
        // since the last save.
        ShowLine.VRcontroller_Lastpos = ShowLine.VRcontroller_pos;

        // The glide after sliding runs only while the pad is up and a nonzero speed and direction
        // are stored.
        if (ShowLine.isAxisPressed || fTranslateSpeedOld == 0f || iTouChIntOld == 0)
        {
            return;
        }
        // The speed decays by 10% per frame: 0.5 becomes 0.45, then 0.405. It falls below 0.0003
        // and is zeroed after about 71 frames.
        fTranslateSpeedOld *= 0.9f;
        // Direction codes match PlayerMove: 1 forward along pointing, 2 backward, 3 left, 4 right.
        // Translate defaults to Space.Self, so these world-space vectors are applied along the
        // root's own axes.
        if (iTouChIntOld == 1)
        {
            base.transform.root.Translate(ShowLine.VRcontroller_dir * fTranslateSpeedOld);
        }
        else if (iTouChIntOld == 2)
        {
            base.transform.root.Translate(-ShowLine.VRcontroller_dir * fTranslateSpeedOld);
        }
        else if (iTouChIntOld == 3)
        {
            base.transform.root.Translate(-ShowLine.VRcontroller_obj.transform.right * fTranslateSpeedOld);
        }
        else if (iTouChIntOld == 4)
        {
            base.transform.root.Translate(ShowLine.VRcontroller_obj.transform.right * fTranslateSpeedOld);
        }
        if (fTranslateSpeedOld < 0.0003f)
        {
            fTranslateSpeedOld = 0f;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void LateUpdate()
    {
        if (ShowLine.UseObj != null)
        {
            // Runs after all Update calls, so the held object ends each frame on this named layer
            // whatever other scripts set.
            ShowLine.UseObj.layer = LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176));
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void VRCreatOBJ(int i)
    {
        if (ShowLine.isCreatingObj != null)
        {
            // A newly created object is kept unrotated on every frame of placement.
            ShowLine.isCreatingObj.transform.rotation = Quaternion.identity;
        }
        if (i == 2)
        {
            // Mode 2 places the object where the controller ray meets a plane given by normal
            // (0,0,1) through the world origin.
            Vector3 point = ShowLine.Plane_Line_Point(new Vector3(0f, 0f, 1f), Vector3.zero, ShowLine.VRcontroller_dir, ShowLine.VRcontroller_pos);
            ShowLine.isCreatingObj.transform.position = point;
            // Either a trigger or an axis release finishes placement: the VRGameObject component
            // is removed, creation stops, the marker is unparented and the object is released
            // where it is.
            if (ShowLine.TriggerReleasedThisFrame || ShowLine.AxisReleasedThisFrame)
            {
                Object.Destroy(ShowLine.isCreatingObj.GetComponent<VRGameObject>());
                ShowLine.IsCreating = false;
                ShowLine.HitPos.transform.SetParent(null);
                ReleasedUse();
            }
        }
        else if (i == 1)
        {
            // Mode 1 follows a 10 m raycast against a single named layer; when the ray misses, the
            // object stays at its last hit point.
            Ray ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
            int layerMask = 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1196));
            RaycastHit createHit;
            if (Physics.Raycast(ray, out createHit, 10f, layerMask))
            {
                ShowLine.isCreatingObj.transform.position = createHit.point;
            }
            if (!ShowLine.TriggerReleasedThisFrame && !ShowLine.AxisReleasedThisFrame)
            {
                return;
            }
            ShowLine.IsCreating = false;
            ShowLine.HitPos.transform.SetParent(null);
            // On release the ray is cast again. A hit fixes the object at that point; a miss
            // deletes the object named by Lab3D.lastSelectedGmeObjName, or prints a message when
            // no such object exists.
            if (Physics.Raycast(ray, out createHit, 10f, layerMask))
            {
                Object.Destroy(ShowLine.isCreatingObj.GetComponent<VRGameObject>());
                ShowLine.isCreatingObj.transform.position = createHit.point;
            }
            else
            {
                LabObject labObject = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
                if (labObject != null)
                {
                    Lab3D.DeleteLabObject(labObject.gmeObj.name);
                }
                else
                {
                    print(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1214));
                }
            }
            ReleasedUse();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReleasedUse()
    {
        // Cleared before the null check, so an IsResUse request is consumed even when nothing is
        // held.
        ShowLine.IsResUse = false;
        if (ShowLine.UseObj == null)
        {
            return;
        }
        // An object is detached when it carries VRGameObject, or when it has a parent and no
        // TCControler; TCControler objects without VRGameObject keep their hierarchy.
        bool detach = ShowLine.UseObj.GetComponent<VRGameObject>() != null
            || (ShowLine.UseObj.GetComponent<TCControler>() == null && ShowLine.UseObj.transform.parent != null);
        if (detach)
        {
            // MoveGameObjectToScene accepts only root objects, so the object is unparented first.
            // The world position is captured here and restored after reparenting.
            ShowLine.UseObj.transform.parent = null;
            UnityEngine.SceneManagement.SceneManager.MoveGameObjectToScene(ShowLine.UseObj, UnityEngine.SceneManagement.SceneManager.GetActiveScene());
            Vector3 position = ShowLine.UseObj.transform.position;
            if (ShowLine.HitParnet != null)
            {
                // Restores the original parent and the sibling index recorded when the grab began.
                ShowLine.UseObj.transform.parent = ShowLine.HitParnet.transform;
                ShowLine.UseObj.transform.SetSiblingIndex(ShowLine.ChildIndex);
                ShowLine.HitParnet.layer = LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1234));
            }
            else
            {
                ShowLine.UseObj.transform.parent = null;
            }
            ShowLine.UseObj.transform.position = position;
        }
        // The root name is kept for later restoration, then every grab field is cleared so that
        // ChooseUse runs on the next frame.
        ShowLine.lastUseObj = ShowLine.UseObj;
        Lab3D.lastSelectedGmeObjName = ShowLine.lastUseObj.transform.root.name;
        Lab3D.isMouseSelected = false;
        ShowLine.UseObj = null;
        ShowLine.HitParnet = null;
        ShowLine.ObjInHandforTrigger = null;
        ShowLine.HitPos.transform.SetParent(null);
        ShowLine.UsedByTrigger = false;
        ShowLine.UsedByRay = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void PlayerMove(int i)
    {
        // Releasing the axis restarts the slide ramp from zero.
        if (ShowLine.AxisReleasedThisFrame)
        {
            fTranslateSpeed = 0f;
        }
        // Mode 0 is teleport: the arc is redrawn every frame until the axis is released or the
        // finger leaves every pad sector.
        if (i == 0)
        {
            DrawArc();
            if (ShowLine.AxisReleasedThisFrame || ShowLine.TouchInt == 0)
            {
                if (_canMove)
                {
                    // This places the head straight above the drop point while keeping the root at
                    // the drop height. For example, drop (2,0.1,3) and head local (0.3,1.6,-0.2)
                    // give root (1.7,0.1,3.2) and head (2,1.7,3), provided the root is unrotated
                    // and unscaled.
                    base.gameObject.transform.root.position = ShowLine.Drop_point - ShowLine.VR_Head.transform.localPosition + new Vector3(0f, ShowLine.VR_Head.transform.localPosition.y, 0f);
                }
                Line_Parent.SetActive(false);
                ShowLine.Droping = false;
            }
        }
        else if (i == 1)
        {
            // Mode 1 is sliding. When timeScale is 0, deltaTime is 0, so a fixed step equal to
            // 0.01/60 keeps the ramp moving.
            float step;
            if (Time.timeScale != 0f)
            {
                step = Time.deltaTime * 0.01f;
            }
            else
            {
                step = 0.00016666666f;
            }
            fTranslateSpeed += step;
            // At 60 fps each frame adds about 0.000167, so the 0.5 cap takes roughly 3000 frames
            // to reach. The speed is a per-frame distance, so travel rate also scales with frame
            // rate.
            if (fTranslateSpeed > 0.5f)
            {
                fTranslateSpeed = 0.5f;
            }

            if (ShowLine.TouchInt == 1)
            {
                base.transform.root.Translate(ShowLine.VRcontroller_dir * fTranslateSpeed);
            }
            else if (ShowLine.TouchInt == 2)
            {
                base.transform.root.Translate(-ShowLine.VRcontroller_dir * fTranslateSpeed);
            }
            else if (ShowLine.TouchInt == 3)
            {
                base.transform.root.Translate(-ShowLine.VRcontroller_obj.transform.right * fTranslateSpeed);
            }
            else if (ShowLine.TouchInt == 4)
            {
                base.transform.root.Translate(ShowLine.VRcontroller_obj.transform.right * fTranslateSpeed);
            }
            else
            {
                // A touch outside every sector, TouchInt 0, ends sliding at once and skips the
                // glide.
                ShowLine.Droping = false;
            }

            // While the pad is held, direction and speed are saved each frame so that Update can
            // glide after release; the release frame keeps the values saved on the previous frame.
            if (!ShowLine.AxisReleasedThisFrame)
            {
                iTouChIntOld = ShowLine.TouchInt;
                fTranslateSpeedOld = fTranslateSpeed;
            }
            else
            {
                ShowLine.Droping = false;
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CtrUse()
    {
        // Linear search of Lab3D.tranCtrls to see whether the held object has a registered
        // translation rule.
        bool isTranslateControl = false;
        for (int i = 0; i < Lab3D.tranCtrls.Count; i++)
        {
            if (Lab3D.tranCtrls[i].gameObject == ShowLine.UseObj)
            {
                isTranslateControl = true;
                break;
            }
        }

        if (ShowLine.UsedByRay)
        {
            // HitPos was parented to the object at the grab point, so the line stays attached to
            // that point while the object moves.
            _stylusLine.SetPosition(1, ShowLine.HitPos.transform.position);
            // Constrained objects are moved by MoveGameObjectByVROperator instead of being
            // parented: those without VRGameObject that have TCControler, a translation rule, or
            // the isHasTCBoxA flag set by ChooseUse.
            if (ShowLine.UseObj.GetComponent<VRGameObject>() == null
                && (ShowLine.UseObj.GetComponent<TCControler>() != null || isTranslateControl || isHasTCBoxA))
            {
                MoveGameObjectByVROperator(ShowLine.UseObj, ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos);
                return;
            }
            // Other objects are parented to the controller once and then follow it rigidly. A
            // recorded HitParnet is refreshed from the object's current parent first, and the
            // local offset is kept.
            if (ShowLine.UseObj.transform.parent != ShowLine.VRcontroller_obj.transform)
            {
                if (ShowLine.HitParnet != null && ShowLine.UseObj.transform.parent != null)
                {
                    ShowLine.HitParnet = ShowLine.UseObj.transform.parent.gameObject;
                }
                ShowLine.UseObj.transform.parent = ShowLine.VRcontroller_obj.transform;
                localPosition = ShowLine.UseObj.transform.localPosition;
            }
            // ShowLine.CtrOBJ is skipped while VRCreatOBJ is placing the object.
            if (!ShowLine.IsCreating)
            {
                ShowLine.CtrOBJ();
            }
        }
        else if (ShowLine.UsedByTrigger)
        {
            // A trigger grab follows the same choice between constrained moves and parenting, but
            // the ray stays collapsed.
            if (ShowLine.UseObj.GetComponent<VRGameObject>() == null
                && (ShowLine.UseObj.GetComponent<TCControler>() != null || isTranslateControl || isHasTCBoxA))
            {
                MoveGameObjectByVROperator(ShowLine.UseObj, ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos);
            }
            else if (ShowLine.UseObj.transform.parent != ShowLine.VRcontroller_obj.transform)
            {
                ShowLine.UseObj.transform.parent = ShowLine.VRcontroller_obj.transform;
                localPosition = ShowLine.UseObj.transform.localPosition;
            }
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ChooseUse()
    {
        // An object touched by the hand collider takes priority. The ray is cast only when nothing
        // is touched, and it is hidden otherwise.
        if (ShowLine.ObjInHandforTrigger == null)
        {
            RayCastObj();
            ShowLine.ObjInSelecting = ShowLine.ObjInHandforRay == null ? null : ShowLine.ObjInHandforRay;
        }
        else
        {
            ShowLine.ObjInHandforRay = null;
            ShowLine.ObjInSelecting = ShowLine.ObjInHandforTrigger;
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
        }
        // Nothing is committed until the trigger's down edge; on other frames only the candidate
        // is updated.
        if (!ShowLine.TriggerPressedThisFrame)
        {
            return;
        }

        // UseObj is assigned even when it is null; the check below then handles an empty press.
        ShowLine.UseObj = ShowLine.ObjInSelecting;
        // The parent and sibling index are recorded here so that ReleasedUse can put the object
        // back. Nothing happens while TriggerByVR is nonzero.
        if (ShowLine.ObjInHandforTrigger != null && ShowLine.TriggerByVR == 0)
        {
            if (ShowLine.ObjInHandforTrigger.transform.parent != null)
            {
                ShowLine.HitParnet = ShowLine.ObjInHandforTrigger.transform.parent.gameObject;
                ShowLine.ChildIndex = ShowLine.UseObj.transform.GetSiblingIndex();
            }
            ShowLine.UsedByTrigger = true;
        }
        else if (ShowLine.ObjInHandforRay != null && ShowLine.TriggerByVR == 0)
        {
            // The hit marker is parented to the object at the ray hit, so it marks the grab point
            // as the object moves.
            ShowLine.HitPos.transform.parent = ShowLine.UseObj.transform;
            ShowLine.HitPos.transform.position = hit.point;
            if (ShowLine.ObjInHandforRay.transform.parent != null)
            {
                ShowLine.HitParnet = ShowLine.ObjInHandforRay.transform.parent.gameObject;
                ShowLine.ChildIndex = ShowLine.UseObj.transform.GetSiblingIndex();
            }
            ShowLine.UsedByRay = true;
        }

        // An empty trigger press outside VR UI calls CheckChild with 1 on the previous object;
        // mouseState is 1 here because PlayerInputTest set it this frame.
        if (ShowLine.UseObj == null)
        {
            if (!ShowLine.IsVRUI && ShowLine.lastUseObj != null && Lab3D.mouseState == 1)
            {
                ShowLine.CheckChild(ShowLine.lastUseObj, 1);
            }
            return;
        }

        // Before the new selection is handled, the previous object gets CheckChild with 1. The new
        // object's tag then decides whether its root gets CheckChild with 2 or it moves to the
        // held-object layer.
        Lab3D.lastSelectedGmeObjName = ShowLine.UseObj.transform.root.name;
        if (ShowLine.lastUseObj)
        {
            ShowLine.CheckChild(ShowLine.lastUseObj, 1);
        }
        if (ShowLine.UseObj.tag == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(150))
        {
            ShowLine.CheckChild(ShowLine.UseObj.transform.root.gameObject, 2);
        }
        else if (ShowLine.UseObj.tag == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(166))
        {
            ShowLine.UseObj.layer = LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176));
        }

        // The grab offset runs from the object's position to the grab point. For an object at
        // (0,1,0) and a hit at (0.2,1.1,0), the offset is (0.2,0.1,0); a later plane hit at
        // (1,1.1,0) puts the object at (0.8,1,0).
        if (ShowLine.UsedByRay)
        {
            ShowLine.relativeVector3 = hit.point - ShowLine.UseObj.transform.position;
        }
        else if (ShowLine.UsedByTrigger)
        {
            ShowLine.relativeVector3 = ShowLine.VRcontroller_pos - ShowLine.UseObj.transform.position;
        }

        // A link of the matching type marks the object for constrained dragging in CtrUse.
        LabObject labObject = Lab3D.FindLabObjectByGameObject(ShowLine.UseObj);
        if (labObject != null)
        {
            foreach (Lab3D.LinkedTo linkedTo in labObject.linkedTos)
            {
                if (linkedTo.linkType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1252))
                {
                    isHasTCBoxA = true;
                    break;
                }
            }
        }
        // hit.point comes from the last ray cast, which for a trigger grab may date from an
        // earlier frame.
        ShowLine.RayCastPoint = hit.point;
        Lab3D.FindLabObjectByName(ShowLine.UseObj.name);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void RayCastObj()
    {
        // The tint reflects the previous frame's target, because the target fields are reset
        // below.
        if (ShowLine.ObjInHandforRay != null || ShowLine.ShotObj != null)
        {
            handMater.color = colorStay;
        }
        else
        {
            handMater.color = colorExit;
        }
        // For 0.2 s after the hand collider leaves an object, ray picking is suspended and the
        // previous ray results are kept.
        if (Time.time - ShowLine.fTimeTriggleExit < 0.2f && ShowLine.fTimeTriggleExit != 0f)
        {
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
            return;
        }
        // ShotObj is kept while TriggerByVR is nonzero. TriggerByVR 2 drops back to 0 once the
        // trigger is up.
        if (ShowLine.TriggerByVR == 0)
        {
            ShowLine.ShotObj = null;
        }
        ShowLine.ObjInHandforRay = null;
        if (!ShowLine.isTriggerPressed && ShowLine.TriggerByVR == 2)
        {
            ShowLine.TriggerByVR = 0;
        }

        Ray ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
        int excludedMaskA = 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1268));
        int excludedMaskB = 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1300));
        int excludedMaskC = 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1332));
        int priorityMask = 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1356));
        int secondaryMask = 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1374));
        int layerMask;
        // The first two casts only choose a mask: the priority layer wins, then the secondary
        // layer, otherwise everything except three excluded layers. The cast below repeats with
        // the chosen mask and supplies the result.
        if (Physics.Raycast(ray, out hit, 100f, priorityMask))
        {
            layerMask = priorityMask;
        }
        else if (Physics.Raycast(ray, out hit, 100f, secondaryMask))
        {
            layerMask = secondaryMask;
        }
        else
        {
            layerMask = ~(excludedMaskA | excludedMaskB | excludedMaskC);
        }
        ShowLine.NormalTr = null;

        // All casts here reach 100 m. Colliders with the tag below become NormalTr and are not
        // selectable; other colliders are resolved by CheckParent to the object that would be
        // grabbed.
        if (Physics.Raycast(ray, out hit, 100f, layerMask))
        {
            if (ShowLine.TriggerByVR != 2)
            {
                ShowLine.ShotObj = hit.collider.gameObject;
            }
            ShowLine.HitPos.transform.position = hit.point;
            if (hit.collider.transform.tag == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1412))
            {
                ShowLine.NormalTr = hit.collider.gameObject;
            }
            else
            {
                ShowLine.ObjInHandforRay = ShowLine.CheckParent(hit.collider.transform);
            }
            _stylusLine.SetPosition(1, hit.point);
        }
        else
        {
            if (ShowLine.ObjInHandforRay != null && ShowLine.ObjInHandforTrigger == null)
            {
                HandVibrate(1000, colorExit);
            }
            ShowLine.ObjInHandforRay = null;
            ShowLine.ShotObj = null;
            // On a miss, the line is drawn 6 m along the pointing direction.
            _stylusLine.SetPosition(1, ShowLine.VRcontroller_dir * 6f + ShowLine.RayOrigin.transform.position);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void HandVibrate(ushort i, Color co)
    {
        // Tints the shared ray and arc material with the given colour.
        handMater.color = co;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void MoveGameObjectByVROperator(GameObject tmpGmeObj, Vector3 oldPosition, Vector3 newPosotion)
    {
        // Only the first rule registered for this object in Lab3D.tranCtrls is applied. Type 0 is
        // free translation by the controller's world delta; other types use the constraint plane.
        bool moved = false;
        LabObject labObject = Lab3D.FindLabObjectByName(tmpGmeObj.name);
        foreach (Lab3D.TranslateControl translateControl in Lab3D.tranCtrls)
        {
            if (translateControl.gameObject != tmpGmeObj)
            {
                continue;
            }
            if (translateControl.type == 0)
            {
                tmpGmeObj.transform.Translate(newPosotion - oldPosition, Space.World);
                print(string.Concat(newPosotion, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(240), oldPosition));
            }
            else
            {
                // The constraint plane takes the object's parent and the rule's local position and
                // rotation, so the rule is expressed in the parent's space.
                TCControlPlane.transform.SetParent(tmpGmeObj.transform.parent);
                TCControlPlane.transform.localRotation = Quaternion.identity;
                TCControlPlane.transform.localPosition = translateControl.position;
                TCControlPlane.transform.Rotate(translateControl.rotate);
                if (ShowLine.UsedByRay)
                {
                    // For a ray grab, the plane is moved to the grab point and the ray is cast
                    // against the plane's layer alone. That is the first layer RayCastObj
                    // excludes, so normal picking never selects the plane.
                    TCControlPlane.transform.position = ShowLine.RayCastPoint;
                    Ray ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
                    int layerMask = 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1268));
                    RaycastHit planeHit;
                    if (Physics.Raycast(ray, out planeHit, 100f, layerMask))
                    {
                        tmpGmeObj.transform.position = planeHit.point - ShowLine.relativeVector3;
                    }
                }
                else if (ShowLine.UsedByTrigger)
                {
                    // For a trigger grab, the controller position is projected onto the plane
                    // along its local up axis, and the grab offset is then removed.
                    Vector3 foot = Math3D.GetFootOfPlane3D(ShowLine.VRcontroller_pos, TCControlPlane.transform.TransformDirection(0f, 1f, 0f), TCControlPlane.transform.TransformPoint(translateControl.position));
                    tmpGmeObj.transform.position = foot - ShowLine.relativeVector3;
                }

                // Type 1 can clamp each local axis separately. With min (-1,0,-1) and max
                // (1,0.5,1), local (1.4,0.7,-0.2) becomes (1,0.5,-0.2).
                if (translateControl.type == 1 && translateControl.isCheckMinMax)
                {
                    float x = tmpGmeObj.transform.localPosition.x;
                    float y = tmpGmeObj.transform.localPosition.y;
                    float z = tmpGmeObj.transform.localPosition.z;
                    if (x < translateControl.min.x)
                    {
                        x = translateControl.min.x;
                    }
                    if (x > translateControl.max.x)
                    {
                        x = translateControl.max.x;
                    }
                    if (y < translateControl.min.y)
                    {
                        y = translateControl.min.y;
                    }
                    if (y > translateControl.max.y)
                    {
                        y = translateControl.max.y;
                    }
                    if (z < translateControl.min.z)
                    {
                        z = translateControl.min.z;
                    }
                    if (z > translateControl.max.z)
                    {
                        z = translateControl.max.z;
                    }
                    tmpGmeObj.transform.localPosition = new Vector3(x, y, z);
                }

                // Types 2 and 3 project the local position onto the rule's line; they differ only
                // in the final GetFootOfLine3D argument.
                if (translateControl.type == 2 || translateControl.type == 3)
                {
                    Vector3 lineBegin = translateControl.lineBegin;
                    Vector3 lineEnd = translateControl.lineEnd;
                    if (translateControl.type == 2)
                    {
                        tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, lineBegin, lineEnd, false);
                    }
                    else
                    {
                        tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, lineBegin, lineEnd, true);
                    }
                }
            }
            moved = true;
            break;
        }

        // Without a translation rule, the first link of the matching type drives the drag on a
        // plane whose up axis is turned 90 degrees about x, which lands it along world z.
        if (labObject != null && !moved)
        {
            foreach (Lab3D.LinkedTo linkedTo in labObject.linkedTos)
            {
                if (linkedTo.linkType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1252))
                {
                    continue;
                }
                LabObject linkedObject = Lab3D.FindLabObjectByGuid(linkedTo.guid);
                TCControlPlane.transform.position = linkedObject.gmeObj.transform.position;
                TCControlPlane.transform.rotation = Quaternion.identity;
                TCControlPlane.transform.Rotate(90f, 0f, 0f);
                TCControlPlane.transform.position = ShowLine.RayCastPoint;
                Ray ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
                int layerMask = 1 << LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1268));
                RaycastHit planeHit;
                if (Physics.Raycast(ray, out planeHit, 100f, layerMask))
                {
                    if (ShowLine.UsedByRay)
                    {
                        tmpGmeObj.transform.position = planeHit.point - ShowLine.relativeVector3;
                    }
                    else if (ShowLine.UsedByTrigger)
                    {
                        // A trigger grab moves the object with the controller, minus the grab
                        // offset.
                        tmpGmeObj.transform.position = ShowLine.VRcontroller_pos - ShowLine.relativeVector3;
                    }
                }
                moved = true;
                // The z coordinate is pinned to the linked object's z, so dragging stays in that
                // object's depth plane. For example, a linked z of 2 turns (1,1,5) into (1,1,2).
                tmpGmeObj.transform.position = new Vector3(tmpGmeObj.transform.position.x, tmpGmeObj.transform.position.y, Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj.transform.position.z);
                break;
            }
        }

        // With no rule and no link, the object moves by the controller's world delta since the
        // last saved position.
        if (!moved)
        {
            tmpGmeObj.transform.Translate(newPosotion - oldPosition, Space.World);
        }
        // Called on every path, including with a null labObject when no LabObject matches the
        // name.
        Lab3D.FixPosition(labObject);
        ShowLine.oldPositionUsedByMove = tmpGmeObj.transform.position;
        ShowLine.isFirstMove = false;

        string objName = tmpGmeObj.name;
        // Some object names notify their parent through SendMessage. The default options require a
        // receiver, and the parent must exist.
        if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1432))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1464));
        }
        else if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1506))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1538));
        }
        else if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1580))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1612));
        }
        else if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1654))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1686));
        }
        else if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1728))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1760));
        }
        else if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1802))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1834));
        }
        else if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1876))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1928));
        }
        else if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1990))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2042));
        }
        else if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2104))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2156));
        }
        else if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2218))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2270));
        }
        else if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2332))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2384));
        }
        else if (objName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2446))
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2498));
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CreateArc()
    {
        // Builds segmentCount disabled dash renderers under Line_Parent, all sharing handMater;
        // shadows and probes are turned off for them.
        if (!Line_Parent)
        {
            return;
        }
        LineRendererList = new List<LineRenderer>(segmentCount);
        for (int i = 0; i < segmentCount; i++)
        {
            GameObject lineObj = new GameObject(string.Concat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2560), i));
            lineObj.transform.SetParent(Line_Parent.transform);
            LineRendererList.Add(lineObj.AddComponent<LineRenderer>());
            LineRendererList[i].startWidth = 0.01f;
            LineRendererList[i].endWidth = 0.01f;
            LineRendererList[i].material = handMater;
            LineRendererList[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            LineRendererList[i].receiveShadows = false;
            LineRendererList[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
            LineRendererList[i].reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            LineRendererList[i].enabled = false;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DrawArc()
    {
        if (!Line_Parent.activeSelf)
        {
            Line_Parent.SetActive(true);
        }
        // Dashes last segmentTime and are separated by segmentBreak. For example, arcDuration 2
        // and segmentCount 20 give 0.1; with a 0.1 break, the phase wraps after 1 s of real time.
        float segmentTime = arcDuration / segmentCount;
        arcSpeed = HandModel.transform.forward * startVelocity;
        currentTimeOffset = (Time.time - arcTimeOffset) * 0.2f;
        if (currentTimeOffset > segmentTime + segmentBreak)
        {
            currentTimeOffset = 0f;
            arcTimeOffset = Time.time;
        }
        float startTime = currentTimeOffset;
        // Called before the dash loop, so _canMove, the marker and the tint reflect this frame's
        // arc.
        hitTime = GetHitTime(out hitInfo);
        int index = 0;
        while (index < segmentCount)
        {
            float endTime = startTime + segmentTime;
            Vector3 startPosition = GetTimePosition(startTime);
            Vector3 endPosition = GetTimePosition(endTime);
            SetPostion(index, startPosition, endPosition);
            startTime += segmentTime + segmentBreak;
            index++;
            // Dashes stop at the impact time, the dash just drawn included. HideLine then disables
            // the remaining renderers left over from a longer arc in an earlier frame.
            if (startTime > hitTime)
            {
                break;
            }
        }
        HideLine(index);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetPostion(int index, Vector3 StartPostion, Vector3 endPostion)
    {
        // Enabling happens here, so a dash shows only on frames where DrawArc reaches its index.
        LineRendererList[index].enabled = true;
        LineRendererList[index].SetPosition(0, StartPostion);
        LineRendererList[index].SetPosition(1, endPostion);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public Vector3 GetTimePosition(float time)
    {
        // Standard projectile position p0 + v·t + ½·g·t². For example, with v 10 forward, g
        // (0,-9.81,0) and t 0.5, the point is 5 m ahead and about 1.23 m down. Without
        // IsUseGravity, the path is a straight line.
        Vector3 gravity = IsUseGravity ? Physics.gravity : Vector3.zero;
        return HandModel.transform.position + time * arcSpeed + 0.5f * time * time * gravity;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public float GetHitTime(out RaycastHit hitInfo)
    {
        // Walks the unshifted arc in segmentCount steps from time 0, linecasting each step against
        // HitLayer.
        float segmentTime = arcDuration / segmentCount;
        float startTime = 0f;
        Vector3 startPosition = GetTimePosition(startTime);
        hitInfo = default(RaycastHit);
        for (int i = 0; i < segmentCount; i++)
        {
            float endTime = segmentTime + startTime;
            Vector3 endPosition = GetTimePosition(endTime);
            if (Physics.Linecast(startPosition, endPosition, out hitInfo, HitLayer))
            {
                _canMove = true;
                Vector3 dropPoint = hitInfo.point + Vector3.up * 0.1f;
                BiaoDian.transform.position = dropPoint;
                ShowLine.Drop_point = dropPoint;
                BiaoDian.SetActive(true);
                float segmentLength = Vector3.Distance(startPosition, endPosition);
                float hitDistance = hitInfo.distance;
                handMater.color = Color.green;
                // Interpolates within the hit segment. A segment from 0.3 to 0.4 that is 1.2 long,
                // hit at distance 0.3, gives 0.3 + 0.25 × 0.1 = 0.325.
                return startTime + hitDistance / segmentLength * segmentTime;
            }
            // Each missed segment resets the state to red with no landing, so the landing point is
            // always the first hit along the arc.
            _canMove = false;
            handMater.color = Color.red;
            BiaoDian.SetActive(false);
            startPosition = endPosition;
            startTime = endTime;
        }
        // float.MaxValue tells DrawArc to draw every dash because nothing was hit.
        return float.MaxValue;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void HideLine(int Num)
    {
        // Disables dashes from Num up to segmentCount.
        for (int i = Num; i < segmentCount; i++)
        {
            LineRendererList[i].enabled = false;
        }
    }

    public string hmd_TrackingSystemName
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Device index 0 is the headset in OpenVR. Each read makes two native calls through
            // GetStringProperty.
            return GetStringProperty(ETrackedDeviceProperty.Prop_TrackingSystemName_String, 0u);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void VRStart()
    {
        // MoveState 0 selects teleport as the default locomotion mode.
        ShowLine.MoveState = 0;
        pos0 = base.transform.root.position;
        if (HeadCamer != null)
        {
            ShowLine.VR_Head = HeadCamer;
        }
        // Starts the double-press window, so a single menu press shortly after start can toggle
        // debug mode.
        _decisionInDebugTime = Time.realtimeSinceStartup;
        hmd = OpenVR.System;
        // Headsets whose tracking system does not match the first name shift the rig 0.5 m back
        // along z; a match on the second name enables rocker-style locomotion.
        if (hmd_TrackingSystemName != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2590))
        {
            base.transform.root.position += new Vector3(0f, 0f, -0.5f);
        }
        if (hmd_TrackingSystemName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2614))
        {
            ShowLine.IsRocker = true;
        }
        _tip_view = Tips.transform.GetChild(0);
        _tip_text = Tips.transform.GetChild(1).GetComponent<TextMesh>();
        // Overrides any placeholder created in Awake, then seeds the last position so the first
        // drag delta is measured from here.
        ShowLine.VRcontroller_obj = HandModel;
        ShowLine.VRcontroller_Lastpos = HandModel.transform.position;
        if (VRCanvas != null && VRCanvasPos != null)
        {
            // Lerp with t = 1 returns the target, so the canvas jumps to the anchor.
            VRCanvas.transform.position = Vector3.Lerp(VRCanvas.transform.position, VRCanvasPos.transform.position, 1f);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AddHighLight()
    {
        // Both objects are searched for by name on every frame until found. Each gets a VR_Hight
        // component, with StateObj 2 or 3, only when it lacks one.
        if (!ShowLine.Obj_trigger)
        {
            ShowLine.Obj_trigger = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2636));
            if (ShowLine.Obj_trigger && ShowLine.Obj_trigger.GetComponent<VR_Hight>() == null)
            {
                ShowLine.Obj_trigger.AddComponent<VR_Hight>();
                ShowLine.Obj_trigger.GetComponent<VR_Hight>().StateObj = 2;
            }
        }
        if (!ShowLine.Obj_trackpad)
        {
            ShowLine.Obj_trackpad = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2654));
            if (ShowLine.Obj_trackpad && ShowLine.Obj_trackpad.GetComponent<VR_Hight>() == null)
            {
                ShowLine.Obj_trackpad.AddComponent<VR_Hight>();
                ShowLine.Obj_trackpad.GetComponent<VR_Hight>().StateObj = 3;
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void PlayerInputTest()
    {
        // Alt+L returns the rig root to the position captured in VRStart.
        if ((Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) && Input.GetKeyDown(KeyCode.L))
        {
            base.transform.root.position = pos0;
        }
        AddHighLight();
        ShowLine.VRcontroller_pos = HandModel.transform.position;
        ShowLine.VRcontroller_rot = HandModel.transform.rotation;
        ShowLine.VRcontroller_dir = HandModel.transform.forward;
        // Cleared every frame, so each one-frame flag is true for exactly one Update.
        ShowLine.TriggerPressedThisFrame = false;
        ShowLine.TriggerReleasedThisFrame = false;
        ShowLine.AxisPressedThisFrame = false;
        ShowLine.AxisReleasedThisFrame = false;

        if (uiInteractAction.GetStateDown(handType))
        {
            // Only the transition from not pressed sets the one-frame flag, so a repeated down
            // event cannot register a second press.
            if (!ShowLine.isTriggerPressed)
            {
                ShowLine.TriggerPressedThisFrame = true;
            }
            ShowLine.isTriggerPressed = true;
            Lab3D.mouseState = 1;
            // The first trigger press switches CameraMain_S to UI control, once only, guarded by
            // IsChange.
            if (!CameraMain_S.IsChange)
            {
                CameraMain_S.IsChange = true;
                GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(474)).GetComponent<CameraMain_S>().ChangeUiControl();
            }
        }
        else if (uiInteractAction.GetStateUp(handType))
        {
            if (ShowLine.isTriggerPressed)
            {
                ShowLine.TriggerReleasedThisFrame = true;
            }
            ShowLine.isTriggerPressed = false;
            Lab3D.mouseState = 0;
        }

        if (touch.GetStateDown(handType))
        {
            ShowLine.isAxisTouch = true;
        }
        else if (touch.GetStateUp(handType))
        {
            ShowLine.isAxisTouch = false;
            float angle;
            LastFrameAngle = angle = 0f;
            ShowLine.Touch_angel = angle;
        }

        if (hapticAction.GetStateDown(handType))
        {
            if (!ShowLine.isAxisPressed)
            {
                ShowLine.AxisPressedThisFrame = true;
            }
            ShowLine.isAxisPressed = true;
        }
        else if (hapticAction.GetStateUp(handType))
        {
            if (ShowLine.isAxisPressed)
            {
                ShowLine.AxisReleasedThisFrame = true;
            }
            ShowLine.isAxisPressed = false;
            ShowLine.TouchInt = 0;
        }

        if (menu.GetStateDown(handType))
        {
            if (VRCanvas != null && VRCanvasPos != null)
            {
                for (int i = 0; i < VRCanvas.transform.childCount; i++)
                {
                    VRCanvas.transform.GetChild(i).position = VRCanvasPos.transform.position;
                }
            }
            // The timestamp updates on every press, so three presses in quick succession toggle
            // debug mode twice.
            if (Time.realtimeSinceStartup - _decisionInDebugTime < 0.4f)
            {
                ShowLine.DeBugging = !ShowLine.DeBugging;
                Tips.SetActive(ShowLine.DeBugging);
            }
            _decisionInDebugTime = Time.realtimeSinceStartup;
        }

        if (Input.GetKeyDown(KeyCode.P))
        {
            ShowLine.DeBugging = !ShowLine.DeBugging;
            Tips.SetActive(ShowLine.DeBugging);
        }

        if (ShowLine.isAxisTouch)
        {
            ShowLine.TouchPos = touchPos.GetAxis(handType);
            ShowLine.Touch_angel = ShowLine.Angle(new Vector2(1f, 0f), ShowLine.TouchPos);
            // Only angle changes between 1 and 20 degrees set the sliding direction; larger jumps,
            // such as a wrap from 359 to 1, leave it unchanged.
            ShowLine.Touch_dif_angel = LastFrameAngle - ShowLine.Touch_angel;
            if (ShowLine.Touch_dif_angel > 1f && ShowLine.Touch_dif_angel < 20f)
            {
                ShowLine.Sliding_Dir = 0;
            }
            else if (ShowLine.Touch_dif_angel < -1f && ShowLine.Touch_dif_angel > -20f)
            {
                ShowLine.Sliding_Dir = 1;
            }

            // Sectors on the touch angle: 45–135 gives 1, 225–315 gives 2, 135–225 gives 3, and
            // 315–45 gives 4. The exact boundaries 0, 45, 135, 180, 225 and 315 give 0.
            if (ShowLine.Touch_angel > 45f && ShowLine.Touch_angel < 135f)
            {
                ShowLine.TouchInt = 1;
            }
            else if (ShowLine.Touch_angel > 0f && ShowLine.Touch_angel < 45f)
            {
                ShowLine.TouchInt = 4;
            }
            else if (ShowLine.Touch_angel > 315f && ShowLine.Touch_angel < 360f)
            {
                ShowLine.TouchInt = 4;
            }
            else if (ShowLine.Touch_angel > 225f && ShowLine.Touch_angel < 315f)
            {
                ShowLine.TouchInt = 2;
            }
            else if (ShowLine.Touch_angel > 135f && ShowLine.Touch_angel < 180f)
            {
                ShowLine.TouchInt = 3;
            }
            else if (ShowLine.Touch_angel > 180f && ShowLine.Touch_angel < 225f)
            {
                ShowLine.TouchInt = 3;
            }
            else
            {
                ShowLine.TouchInt = 0;
            }
            LastFrameAngle = ShowLine.Touch_angel;
        }
        else
        {
            ShowLine.TouchInt = 0;
        }

        // While the ray holds an object and the controller has moved more than 5 mm since the last
        // saved position, motion within 45 degrees of pointing sets Move_State 2 and motion within
        // 45 degrees of the reverse sets 1; other angles leave it unchanged.
        if (ShowLine.UsedByRay && ShowLine.UseObj != null && Vector3.Distance(ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos) > 0.005f)
        {
            ShowLine.Move_Dir = ShowLine.VRcontroller_pos - ShowLine.VRcontroller_Lastpos;
            ShowLine.Move_Angle = Vector3.Angle(ShowLine.Move_Dir, ShowLine.VRcontroller_dir);
            if (ShowLine.Move_Angle >= 0f && ShowLine.Move_Angle <= 45f)
            {
                ShowLine.Move_State = 2;
            }
            else if (ShowLine.Move_Angle <= 180f && ShowLine.Move_Angle >= 135f)
            {
                ShowLine.Move_State = 1;
            }
        }

        if (ShowLine.DeBugging)
        {
            ChangeViewH();
            // Sets the root so that the head sits view_h above the ground: the bar's y scale
            // equals view_h, so head y = Ground_Height + view_h.
            base.transform.root.position = new Vector3(base.transform.root.position.x, _tip_view.transform.localScale.y + Ground_Height - HeadCamer.transform.localPosition.y, base.transform.root.position.z);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnTriggerEnter(Collider other)
    {
        // Hand-collider events are forwarded only while nothing is held, so a held object cannot
        // change the touch target.
        if (ShowLine.UseObj == null)
        {
            ShowLine.HandEnterObj(other);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnTriggerStay(Collider other)
    {
        if (ShowLine.UseObj == null)
        {
            ShowLine.HandStayObj(other);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnTriggerExit(Collider other)
    {
        if (ShowLine.UseObj == null)
        {
            ShowLine.HandExitObj(other);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private string GetStringProperty(ETrackedDeviceProperty prop, uint deviceId = 0u)
    {
        ETrackedPropertyError error = ETrackedPropertyError.TrackedProp_Success;
        // The first call, made with a null buffer, returns the required size including the
        // terminator; a size above 1 means a non-empty value.
        uint capacity = hmd.GetStringTrackedDeviceProperty(deviceId, prop, null, 0u, ref error);
        if (capacity > 1u)
        {
            StringBuilder result = new StringBuilder((int)capacity);
            hmd.GetStringTrackedDeviceProperty(deviceId, prop, result, capacity, ref error);
            return result.ToString();
        }
        // With no value, the error's name is returned, or a fixed fallback string when the call
        // succeeded.
        if (error != ETrackedPropertyError.TrackedProp_Success)
        {
            return error.ToString();
        }
        return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2674);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ChangeViewH()
    {
        // The current eye height above the floor. For example, head local y 1.6, root y 0.1 and
        // ground 0 give 1.7; holding up for 1 s at 0.5 per second makes it 2.2.
        view_h = HeadCamer.transform.localPosition.y + base.transform.root.position.y - Ground_Height;
        if (ShowLine.TouchInt == 1 || Input.GetKey(KeyCode.UpArrow))
        {
            view_h += Time.deltaTime * 0.5f;
        }
        else if (ShowLine.TouchInt == 2 || Input.GetKey(KeyCode.DownArrow))
        {
            view_h -= Time.deltaTime * 0.5f;
        }
        // The bar stands on the floor 0.2 m ahead of the root, with its height and its label's
        // offset both set from view_h.
        Tips.transform.position = new Vector3(base.transform.root.position.x, Ground_Height, base.transform.root.position.z + 0.2f);
        _tip_view.transform.localScale = new Vector3(1f, view_h, 1f);
        _tip_text.text = string.Concat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2696), view_h.ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2714)), vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2722));
        _tip_text.transform.localPosition = new Vector3(0f, view_h + 0.06f, 0f);
    }
}
