/*
 * Each frame this keeps the "CanvasTB" canvas at a fixed scale and picks which raycaster handles
 * its input, based on the platform and the camera-change flag. CheckIsStart restores the objects
 * held by the attached phy_gao_DianXueVRMove to their stored reset poses and then refreshes the
 * player. Awake publishes the static instance, and Start fetches the components that Update and
 * CheckIsStart rely on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Instance087 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is set before any Start runs.
    /// </summary>
    public static Instance087 instance;
    public phy_gao_087 phygao087;
    public phy_gao_087_PanelCurveObject_S panelSetting;
    public bool BuZhou_two;
    Canvas CanvasTB;
    GraphicRaycaster CanvasTB_GraphicRaycaster;
    WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;
    public phy_gao_DianXueVRMove _DianXueVRMove;
    public bool IsStart;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        phygao087 = GameObject.Find("Pop_Up_GAO_Gp").transform
            .GetComponent<phy_gao_087>();
        panelSetting = transform.GetComponent<phy_gao_087_Data>().panelSetting;
        _DianXueVRMove = this.GetComponent<phy_gao_DianXueVRMove>();
        CanvasTB = GameObject.Find("CanvasTB").transform
       .GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
    }
    private void Update()
    {
        // Reapplied every frame, so any other change to this scale lasts at most one frame.
        CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
        if (Platform.fePlatform == Platform.Vr2Player)
        {
            if (CameraMain_S.IsChange)
            {
                // After a camera change on this platform, the canvas is moved into world space at
                // a fixed spot and GraphicRaycaster takes over from WorldCanvasRaycast.
                CanvasTB.transform.position = new Vector3(0f, 0.781f, 0.584f);
                CanvasTB.renderMode = RenderMode.WorldSpace;
                CanvasTB_WorldCanvasRaycast.enabled = false;
                CanvasTB_GraphicRaycaster.enabled = true;
            }
            else
            {
                CanvasTB_WorldCanvasRaycast.enabled = true;
                CanvasTB_GraphicRaycaster.enabled = false;
            }
        }
        else
        {
            // On other platforms a camera change only disables WorldCanvasRaycast, and nothing
            // here re-enables it.
            if (CameraMain_S.IsChange)
            {
                CanvasTB_WorldCanvasRaycast.enabled = false;
            }
        }
    }
    public void CheckIsStart()
    {
        IsStart = true;
        // The loop indexes resetPosList and resetRotList by q, so both need at least as many
        // entries as moveObjs.
        for (int q = 0; q < _DianXueVRMove.moveObjs.Length; q++)
        {
            bool isJiaZai = _DianXueVRMove.moveObjs[q].moveTra.tag == "JiaZai";
            if (q < _DianXueVRMove.moveObjs.Length)
            {
                _DianXueVRMove.moveObjs[q].moveTra.tag = "Untagged";
            }
            _DianXueVRMove.moveObjs[q].moveTra.position = _DianXueVRMove.resetPosList[q];
            _DianXueVRMove.moveObjs[q].moveTra.rotation = _DianXueVRMove.resetRotList[q];
            // Each control point snaps to the follow transform with the same index.
            for (int o = 0; o < _DianXueVRMove.moveObjs[q].moveCp.Length; o++)
            {
                _DianXueVRMove.moveObjs[q].moveCp[o].position = _DianXueVRMove.moveObjs[q].moveFollow[o].position;
            }
            if (isJiaZai)
            {
                // If any object carried the "JiaZai" tag, the mover component ends up disabled.
                _DianXueVRMove.enabled = false;
            }           
        }
        Lab3D.UpdatePlayerAndPlayerControl();
    }
}
