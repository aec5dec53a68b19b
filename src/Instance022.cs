/*
 * Sets up one scene and resets its movable objects. Awake publishes this component through the
 * static instance field and collects its helpers, either from its own GameObject or by scene
 * lookups. Start then fetches the back canvas and its two raycasters. Each frame, Update enables
 * the raycaster that matches the camera mode, and in VR mode with a change pending it moves the
 * canvas into world space. CheckIsStart turns off the VR move component and, if the first moved
 * object is tagged Finish, returns every moved object to its stored pose before refreshing the
 * player.
 */
using UnityEngine;
using UnityEngine.UI;

public class Instance022 : MonoBehaviour
{
    public static Instance022 instance;
    public              phy_gao_022            _phy_gao_022;
    public              TriggerCtrl            _TriggerCtrl;
    public              HandCtrl               _HangCtrl;
    public              DateCtrl022            _DataCtrl022;
    public              GameObject             ImageFather_TextNote;
    public              bool                   BuZhouTwo;
    public              bool                   BuZhouThree;
    public              bool                   BuZhouFour;
    public              bool                   BuZhouFive;
    private             GameObject             Lab_lajitong_ban001;
    public              int                    RecordDeletIndex;
    public              float                  RecordLastIndex;
    public              Canvas                 CanvasTB;
    private             GraphicRaycaster       CanvasTB_GraphicRaycaster;
    private             WorldCanvasRaycast     CanvasTB_WorldCanvasRaycast;
    private             Text                   TextNote;
    public              phy_gao_DianXueVRMove  _DianXueVRMove;
    public              bool                   IsStart;

    void Awake()
    {
        // Assigned in Awake so that other scripts can reach this component from their own Start.
        instance = this;
        _DataCtrl022 = GetComponent<DateCtrl022>();
        _DianXueVRMove = GetComponent<phy_gao_DianXueVRMove>();
        // GameObject.Find returns null for missing or inactive objects, and the chained calls then
        // throw.
        _HangCtrl = GameObject.Find("VR" + @"_HAND_RENDER_RIGHT").transform.Find("RightHandControler").GetComponent<HandCtrl>();
        _phy_gao_022 = GetComponent<phy_gao_022>();
        _TriggerCtrl = GameObject.Find("orbit").GetComponent<TriggerCtrl>();
    }

    void Start()
    {
        CanvasTB = GameObject.Find("CanvasBack").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
    }

    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                // Places and scales the canvas for world space and switches input to
                // WorldCanvasRaycast; the return skips the lines below, which would turn the
                // GraphicRaycaster back on.
                CanvasTB.renderMode = RenderMode.WorldSpace;
                CanvasTB.transform.position = new Vector3(0 , 0.781f , 0.584f);
                CanvasTB.transform.localScale = new Vector3(0.0035f , 0.0035f , 0.0035f);
                CanvasTB_GraphicRaycaster.enabled = false;
                CanvasTB_WorldCanvasRaycast.enabled = true;
                return ;
            }
            CanvasTB_GraphicRaycaster.enabled = true;
            CanvasTB_WorldCanvasRaycast.enabled = false;
            return;
        }
        else
        {
            CanvasTB_GraphicRaycaster.enabled = true;
            CanvasTB_WorldCanvasRaycast.enabled = false;
        }
    }

    public void CheckIsStart()
    {
        IsStart = true;
        _DianXueVRMove.enabled = false;
        // Only the first object's tag decides whether the reset runs, and moveObjs must not be
        // empty.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "Finish")
        {
            for (int a = 0; a < _DianXueVRMove.moveObjs.Length; a++)
            {
                _DianXueVRMove.moveObjs[a].moveTra.tag = "ResetTag";
                // resetPosList and resetRotList are read with the same index as moveObjs, so each
                // needs at least as many entries.
                _DianXueVRMove.moveObjs[a].moveTra.transform.position = _DianXueVRMove.resetPosList[a];
                _DianXueVRMove.moveObjs[a].moveTra.transform.rotation = _DianXueVRMove.resetRotList[a];
                for (int b = 0; b < _DianXueVRMove.moveObjs[a].moveCp.Length; b++)
                {
                    // Each moveCp entry is moved to the moveFollow entry with the same index.
                    _DianXueVRMove.moveObjs[a].moveCp[b].transform.position = _DianXueVRMove.moveObjs[a].moveFollow[b].transform.position;
                }
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
}
