/*
 * Holds shared scene state in a static instance and finds its sibling components and the TiBiao
 * canvas in Awake. Each frame in VR, it switches that canvas between graphic and world-space
 * raycasting. On each new mouse press, it starts a delayed pass that clears all image highlights
 * unless an ImageCtrl click in that delay sets isClearImage false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;
public class Instance088:MonoBehaviour{
    /// <summary>
    /// Assigned in Awake, so reading it before this object's Awake has run gives null.
    /// </summary>
    public static Instance088 instance;
    public bool BuZhou2;
    public bool BuZhou3;
    public bool BuZhou4;
    public float Angle;
    /// <summary>
    /// Index into _DataCtrl088.ListImage of the highlighted image; ImageCtrl treats -1 as none.
    /// </summary>
    public int RecordDeletIndex;
    public float record1,record2;
    /// <summary>
    /// Reset to true after each check pass; ImageCtrl.ImageDown sets it false so that pass skips
    /// clearing.
    /// </summary>
    public bool isClearImage;
    public phy_gao_088 phygao088;
    public GuangXianCtrl088 GuangxXian;
    public DataCtrl088 _DataCtrl088;
    Canvas CanvasTB;
    GraphicRaycaster CanvasTB_GraphicRaycaster;
    WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;
    bool IsFirstFrameDown;
    void Awake(){
        instance=this;
        phygao088=transform.GetComponent<phy_gao_088>();
        GuangxXian=GameObject.Find("ABASS_LaserPreset_08").transform.GetChild(2).GetComponent<GuangXianCtrl088>();
        _DataCtrl088=transform.GetComponent<DataCtrl088>();
        _DianXueVRMove=GetComponent<phy_gao_DianXueVRMove>();
        CanvasTB=GameObject.Find("Canvas_TiBiao").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster=CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast=CanvasTB.GetComponent<WorldCanvasRaycast>();
    }
    void Update(){
        if(CameraMain_S.IsVR){
            // On a change frame, the canvas moves into world space at a fixed spot and scale, and
            // world raycasting replaces the graphic raycaster.
            if(CameraMain_S.IsChange){
                CanvasTB.renderMode=RenderMode.WorldSpace;
                CanvasTB.transform.position=new Vector3(0.0f, 0.781f, 0.584f);
                CanvasTB.transform.localScale=new Vector3(0.0035f, 0.0035f, 0.0035f);
                CanvasTB_GraphicRaycaster.enabled=false;
                CanvasTB_WorldCanvasRaycast.enabled=true;
            }
            else{
                CanvasTB_GraphicRaycaster.enabled=true;
                CanvasTB_WorldCanvasRaycast.enabled=false;
            }
        }
        // IsFirstFrameDown makes the check start once per press. It is cleared here and set again
        // only when mouseState returns to 0.
        if(Lab3D.mouseState==1&&IsFirstFrameDown==true){
            IsFirstFrameDown=false;
            StartCoroutine(check());
        }
        if(Lab3D.mouseState==0){
            IsFirstFrameDown=true;
            _DataCtrl088.IsHaveChangeColor=false;
        }
    }
    public bool IsStart;
    public phy_gao_DianXueVRMove _DianXueVRMove;
    public void CheckIsStart(){
        IsStart=true;
        _DianXueVRMove.enabled=false;
        // Only when the first movable object has the Enter tag are all objects untagged and put
        // back at their stored positions and rotations, with each moveCp snapped to its
        // moveFollow. resetPosList and resetRotList must be at least as long as moveObjs.
        if(_DianXueVRMove.moveObjs[0].moveTra.tag=="Enter"){
            for(int i=0;i<_DianXueVRMove.moveObjs.Length;i++){
                _DianXueVRMove.moveObjs[i].moveTra.tag="Untagged";
                _DianXueVRMove.moveObjs[i].moveTra.position=_DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation=_DianXueVRMove.resetRotList[i];
                for(int j=0;j<_DianXueVRMove.moveObjs[i].moveCp.Length;j++){
                    _DianXueVRMove.moveObjs[i].moveCp[j].position=_DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
    IEnumerator check(){
        // The 0.2 s wait lets an ImageCtrl click from the same press set isClearImage false first.
        yield return new WaitForSeconds(0.2f);
        if(isClearImage){
            for(int i=0;i<_DataCtrl088.ListImage.Count;i++){
                _DataCtrl088.ListImage[i].ImageClose();
            }
        }
        isClearImage=true;
    }
}
