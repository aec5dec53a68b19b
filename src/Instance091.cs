/*
 * Keeps a static reference to the most recently awakened instance, along with sibling components
 * fetched from the same GameObject. It also puts the scene into its started state: it disables the
 * VR movement component and, if its objects are still tagged movable, returns them to stored
 * poses.
 */
using HighlightingSystem;
using UnityEngine;

public class Instance091 : MonoBehaviour
{
    public static Instance091 instance;
    public bool BuZhouTwo;
    public bool BuZhouThree;

    public phy_gao_091 _phy_gao_091;

    public LightSpotCtrl _LightSpotCtrl;
    public ArcEffectCtrl _ArcEffectCtrl;
    public phy_gao_DianXueVRMove _DianXueVRMove;

    public bool IsStart = false;




    private void Awake()
    {
        _phy_gao_091 = gameObject.GetComponent<phy_gao_091>();
        instance = this;
        _LightSpotCtrl = gameObject.GetComponent<LightSpotCtrl>();
        _ArcEffectCtrl = gameObject.GetComponent<ArcEffectCtrl>();
        _DianXueVRMove = GetComponent<phy_gao_DianXueVRMove>();
    }


    public void CheckIsStart()
    {
        IsStart = true;
        _DianXueVRMove.enabled = false;

        // Only the first object's tag decides whether all objects are reset; the reset untags
        // them, so a later call skips this block.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "MoveObj")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; ++i)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "Untagged";
                // resetPosList and resetRotList are read with the same index, so each needs at
                // least moveObjs.Length entries.
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];
                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; ++j)
                {
                    // Each control point is snapped onto its paired follow transform, so
                    // moveFollow needs at least as many entries as moveCp.
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }


            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }

    }

}
