/*
 * Keeps a static reference to the last awakened instance and, every frame, switches the "CanvasTB"
 * canvas so that exactly one of its GraphicRaycaster and WorldCanvasRaycast is enabled, depending
 * on CameraMain_S.IsChange. CheckIsStart sets IsStart, disables the sibling phy_gao_DianXueVRMove
 * and, only when its first move object is tagged "水杯", restores every move object to its stored
 * reset pose.
 */
using UnityEngine;
using UnityEngine.UI;

public class Instance030 : MonoBehaviour
{

    public static Instance030 instance;
    void Awake()
    {
        instance = this;
    }

    Canvas CanvasTB;
    GraphicRaycaster CanvasTB_GraphicRaycaster;
    WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;

    public phy_gao_DianXueVRMove _DianXueVRMove;
    void Start()
    {
        // GameObject.Find returns null when no active object has this name, so the .transform
        // access then throws.
        CanvasTB = GameObject.Find("CanvasTB").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();

        _DianXueVRMove = GetComponent<phy_gao_DianXueVRMove>();
    }
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            CanvasTB_GraphicRaycaster.enabled = false;
        }
        else
        {
            CanvasTB_GraphicRaycaster.enabled = true;
        }

        if (CameraMain_S.IsChange)
        {
            CanvasTB_WorldCanvasRaycast.enabled = true;
        }
        else
        {
            CanvasTB_WorldCanvasRaycast.enabled = false;
        }

    }

    public bool IsStart;
    public void CheckIsStart()
    {
        IsStart = true;

        _DianXueVRMove.enabled = false;

        // Only the first object's tag gates the reset; every tag is cleared below, so a later call
        // skips the reset unless something retags it.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "水杯")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "Untagged";

                // resetPosList and resetRotList are indexed by move-object index and must be at
                // least as long as moveObjs.
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];

                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    // moveFollow is indexed in step with moveCp and must be at least as long.
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }

            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
}
