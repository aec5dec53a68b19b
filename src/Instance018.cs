/*
 * Turns this experiment's projection canvas (TB) and rule board canvas between flat desktop input
 * and world-space VR input every frame. Awake stores the component in the static instances field
 * and looks up the physics component, controllers and both canvases' raycasters by object name.
 * Update reads the shared CameraMain_S.IsVR and IsChange flags, picks which raycaster each canvas
 * uses, and sets the physics step and the layer of the view canvas. In desktop mode it also tells
 * Lab3D when a click lands on a selected UI object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Instance018 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the last component that woke; JinShuSphereTriggerCtrl reaches
    /// _phy_gao_018 through it.
    /// </summary>
    public static Instance018 instances;
    public phy_gao_018 _phy_gao_018;
    public TimeCtrl _TimeCtrl;
    public DataCtrl018 _DataCtrl018;
    //-------------拍照-------------
    public float RecordImageRoundH, RecordImageRoundR, RecordImageRoundTime, RecordImageRoundIndex, RecordImageRoundAngle, RecordImageRoundT;
    public bool BuZhouTwo, BuZhouThree, BuZhouFour, BuZhouFive, BuZhouSix;
    public GameObject ImageFather_TextNote;

    Canvas CanvasTB;
    GraphicRaycaster CanvasTB_GraphicRaycaster;
    WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;
    GraphicRaycaster CanvasRule_GraphicRaycaster;
    WorldCanvasRaycast CanvasRule_WorldCanvasRaycast;
    public List<Image> ListImage;
    Text TextNote;
    public phy_gao_DianXueVRMove _DianXueVRMove;



    public  bool IsStart;

    void Awake()
    {

        instances = this;
        _phy_gao_018 = gameObject.transform.GetComponent<phy_gao_018>();
        // GameObject.Find only returns active objects, so each named object must be active when
        // Awake runs, or the chained GetComponent call throws.
        _TimeCtrl = GameObject.Find(GameObjectNameClass.TimeCtrl).GetComponent<TimeCtrl>();
        _DataCtrl018 = GameObject.Find(GameObjectNameClass.ResSS1).transform.Find(GameObjectNameClass.DataCtrl018).GetComponent<DataCtrl018>();
        _DianXueVRMove = gameObject.GetComponent<phy_gao_DianXueVRMove>();
        CanvasTB = GameObject.Find(GameObjectNameClass.ResSS1).transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
        CanvasRule_GraphicRaycaster = GameObject.Find(GameObjectNameClass.LabAvatarFace).GetComponent<GraphicRaycaster>();
        CanvasRule_WorldCanvasRaycast = GameObject.Find(GameObjectNameClass.LabAvatarFace).GetComponent<WorldCanvasRaycast>();

    }

    void Start()
    {
        // Calls the method named by GameObjectNameClass.LookedFor on this behaviour 0.1 seconds
        // after Start.
        Invoke(GameObjectNameClass.LookedFor, 0.1f);
    }

    void Update()
    {
        if (CameraMain_S.IsVR)//VR时
        {
            if (CameraMain_S.IsChange)/*VR时拖动投射面板*/
            {
                CanvasTB.renderMode = RenderMode.WorldSpace;//改变TB模式为3D
                // Reapplied every frame while IsChange is set; at scale 0.0035 a canvas 1000 units
                // wide spans 3.5 world units.
                CanvasTB.transform.position = new Vector3(0, 0.781f, 0.584f);
                CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
                // Only one of each canvas's two raycasters is enabled at a time:
                // WorldCanvasRaycast for the world-space canvas, GraphicRaycaster otherwise.
                CanvasTB_GraphicRaycaster.enabled = false;//关闭tb投射线
                CanvasTB_WorldCanvasRaycast.enabled = true;//打开tb投射线
            }
            else
            {
                CanvasTB_GraphicRaycaster.enabled = true;//打开tb投射线
                CanvasTB_WorldCanvasRaycast.enabled = false;//关闭tb投射线
            }
        }
        // This branch runs whether or not IsVR is set, and its return skips the desktop click
        // handling below.
        if (CameraMain_S.IsChange)
        {
            CanvasRule_GraphicRaycaster.enabled = false;//关闭规则板投射线
            CanvasRule_WorldCanvasRaycast.enabled = true;//打开规则板投射线
            // The check avoids rewriting the value every frame; 0.01 gives 100 physics steps per
            // second.
            if (Time.fixedDeltaTime != 0.01f)
            {
                Time.fixedDeltaTime = 0.01f;
            }
            // The view canvas only moves off the "UI" layer; a canvas on any other layer keeps it.
            if (_phy_gao_018.CanvasView.layer == LayerMask.NameToLayer("UI"))
            {
                _phy_gao_018.CanvasView.layer = LayerMask.NameToLayer("UI_INSTANCE018");
            }
            return;
        }
        CanvasRule_GraphicRaycaster.enabled = true;//打开规则板投射线
        CanvasRule_WorldCanvasRaycast.enabled = false;//关闭规则板投射线
        if (_phy_gao_018.CanvasView.layer != LayerMask.NameToLayer("UI"))
        {
            _phy_gao_018.CanvasView.layer = LayerMask.NameToLayer("UI");
        }
        if (Input.GetMouseButtonDown(0))
        {
            // 检查是否有选中的对象  桌面时
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                // Lab3D.isMouseCtrlButton is only ever set to true here, never back to false.
                if (EventSystem.current.currentSelectedGameObject.layer == LayerMask.NameToLayer("UI")
                    || EventSystem.current.currentSelectedGameObject.layer == LayerMask.NameToLayer("UI_OFF"))
                {
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }


    }
    void LateLookFor()
    {
    }
}
