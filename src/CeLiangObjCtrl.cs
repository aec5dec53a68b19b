/*
 * Handles clicks on two scene objects and on two other named colliders, either by a mouse raycast
 * or, while CameraMain_S.IsChange is set, through the ShowLine.NormalTr pointer. A clicked object
 * is swapped only when the data controller's CanShuRightIndex is 2 and the slider value exceeds a
 * scale-based threshold. On a swap the object is hidden and its counterpart is shown, placed and
 * bounded through its TCControler, both slider minimums are raised, and the MoveObj and ObjCanvas
 * poses are snapshotted before phy_gao_047.BuZhouSi runs. Otherwise a prompt is shown. Every
 * matched target sets Lab3D.isMouseCtrlButton.
 */
using UnityEngine;
using DG.Tweening;

public partial class CeLiangObjCtrl : MonoBehaviour
{
    /// <summary>
    /// Replaced in Awake by a lookup by name, so any value set in the Inspector is overwritten. It
    /// is hidden once a swap succeeds.
    /// </summary>
    public GameObject MetalObj;
    /// <summary>
    /// Shown in MetalObj's place and must carry a TCControler, whose min and max bounds are derived
    /// from this object's x scale.
    /// </summary>
    public GameObject MetalObjCL;
    /// <summary>
    /// Also found by name in Awake. It swaps with CardObjCL the same way MetalObj swaps with
    /// MetalObjCL.
    /// </summary>
    public GameObject CardObj;
    public GameObject CardObjCL;
    /// <summary>
    /// Set on each swap to 102100 × counterpart x scale × 1500. For a scale of 0.001 that is
    /// 153150.
    /// </summary>
    public float MoveValue;

    private Ray ray;
    private RaycastHit hit;
    /// <summary>
    /// Slider value read after the new minimum is set, taken from Slider_LXCWQ on the mouse path
    /// and from Slider_LXCWQVR on the pointer path.
    /// </summary>
    public float RecordSliderValue;
    /// <summary>
    /// The first three are snapshots taken at swap time. DownMousePos is written only when one of
    /// the two other named colliders is hit while the slider sits at its minimum.
    /// </summary>
    public Vector3 RecordMoveObjPos, RecordMoveObjRot, RecordObjCanvasPos, DownMousePos;
    /// <summary>
    /// Recomputed every frame in Update as 2000 divided by Obj_LXCWQ's x scale.
    /// </summary>
    private float num;
    private void Awake()
    {
        // Uses the same looked-up names that Update compares collider names against, so the scene
        // names must match both lookups.
        MetalObj = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67424));
        CardObj = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67444));
    }
    // Update is called once per frame
    void Update ()
    {
        // Example: an Obj_LXCWQ x scale of 1 gives num = 2000. A scale of 0 makes the float result
        // infinite.
        num = 2000f / Instance047.instance._phygao047.Obj_LXCWQ.transform.localScale.x;
        // Mouse path: runs only on the frame the left button goes down, and only hits within 100
        // units count.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100f))
            {
                // Matches the name that Awake used to find MetalObj.
                if (hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67424))
                {
                    // Swapping is allowed only when CanShuRightIndex equals 2. Otherwise the
                    // cannot-move prompt is shown.
                    if (Instance047.instance._dataCtrl.CanShuRightIndex == 2f)
                    {
                        // Threshold = 102100 × MetalObj x scale × num. With scale 0.001 and num
                        // 2000 it is 204200, so a slider value at or below that only shows the
                        // open prompt.
                        if (Instance047.instance._phygao047.Slider_LXCWQ.value <= 102100f * (MetalObj.transform.localScale.x * num))
                        {
                            phy_gao_047.TiShiOpenLuoXuanCeWeiQi();
                        }
                        else
                        {
                            MetalObj.SetActive(value: false);
                            MetalObjCL.SetActive(value: true);
                            // X is 0.04625 minus the counterpart's own x scale, for example
                            // 0.04525 at scale 0.001. Y and z are fixed.
                            MetalObjCL.transform.localPosition = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, 0f);
                            Lab3D.UpdatePlayerAndPlayerControl();
                            // Min and max share x and y and differ only in z (±0.0469), so the
                            // allowed range is a line along z. Refresh is called after both bounds
                            // are set.
                            MetalObjCL.transform.GetComponent<TCControler>().min = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, -0.0469f);
                            MetalObjCL.transform.GetComponent<TCControler>().max = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, 0.0469f);
                            MetalObjCL.transform.GetComponent<TCControler>().Refresh();
                            // The pose snapshot is taken before the slider minimum changes.
                            RecordMoveObjPos = Instance047.instance._phygao047.MoveObj.transform.localPosition;
                            RecordMoveObjRot = Instance047.instance._phygao047.MoveObj.transform.localEulerAngles;
                            RecordObjCanvasPos = Instance047.instance._phygao047.ObjCanvas.transform.localPosition;
                            // The new minimum grows by 102100 for every 0.001 of scale above
                            // 0.001: scale 0.001 gives 102100 and scale 0.002 gives 204200. The VR
                            // slider is kept equal to it.
                            Instance047.instance._phygao047.Slider_LXCWQ.minValue = 102100f * (1f + (MetalObjCL.transform.localScale.x - 0.001f) * 1000f);
                            Instance047.instance._phygao047.Slider_LXCWQVR.minValue = Instance047.instance._phygao047.Slider_LXCWQ.minValue;
                            RecordSliderValue = Instance047.instance._phygao047.Slider_LXCWQ.value;
                            MoveValue = 102100f * MetalObjCL.transform.localScale.x * 1500f;
                            phy_gao_047.BuZhouSi();
                        }
                    }
                    else
                    {
                        phy_gao_047.TiShiCannotMoveJinShuSi();
                    }
                    // Set whenever this collider matched, whether the swap happened or a prompt
                    // was shown.
                    Lab3D.isMouseCtrlButton = true;
                }
                // This collider only records the press position, and only when the slider value
                // exactly equals its minimum.
                if (hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67462)
                    && Instance047.instance._phygao047.Slider_LXCWQ.value == Instance047.instance._phygao047.Slider_LXCWQ.minValue)
                {
                    Lab3D.isMouseCtrlButton = true;
                    DownMousePos = Input.mousePosition;
                }
                if (hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67444))
                {
                    if (Instance047.instance._dataCtrl.CanShuRightIndex == 2f)
                    {
                        // Same threshold formula as the metal object, using CardObj's x scale.
                        if (Instance047.instance._phygao047.Slider_LXCWQ.value <= 102100f * (CardObj.transform.localScale.x * num))
                        {
                            phy_gao_047.TiShiOpenLuoXuanCeWeiQi();
                        }
                        else
                        {
                            CardObj.SetActive(value: false);
                            CardObjCL.SetActive(value: true);
                            CardObjCL.transform.localPosition = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.01805f, 0f);
                            // Unlike the metal range, the card's bounds span y from 0.01 to 0.0294
                            // and z from -0.0168 to 0.017, so it can move on two axes.
                            CardObjCL.transform.GetComponent<TCControler>().min = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.01f, -0.0168f);
                            CardObjCL.transform.GetComponent<TCControler>().max = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.0294f, 0.017f);
                            CardObjCL.transform.GetComponent<TCControler>().Refresh();
                            RecordMoveObjPos = Instance047.instance._phygao047.MoveObj.transform.localPosition;
                            RecordMoveObjRot = Instance047.instance._phygao047.MoveObj.transform.localEulerAngles;
                            RecordObjCanvasPos = Instance047.instance._phygao047.ObjCanvas.transform.localPosition;
                            Lab3D.UpdatePlayerAndPlayerControl();
                            // Same minimum formula, driven by CardObjCL's x scale, then copied to
                            // the VR slider.
                            Instance047.instance._phygao047.Slider_LXCWQ.minValue = 102100f * (1f + (CardObjCL.transform.localScale.x - 0.001f) * 1000f);
                            Instance047.instance._phygao047.Slider_LXCWQVR.minValue = Instance047.instance._phygao047.Slider_LXCWQ.minValue;
                            RecordSliderValue = Instance047.instance._phygao047.Slider_LXCWQ.value;
                            MoveValue = 102100f * CardObjCL.transform.localScale.x * 1500f;
                            phy_gao_047.BuZhouSi();
                        }
                    }
                    else
                    {
                        phy_gao_047.TiShiCannotMoveMuKuai();
                    }
                    Lab3D.isMouseCtrlButton = true;
                }
                // Like the other press-only collider, it records DownMousePos only when the slider
                // sits exactly at its minimum.
                if (hit.collider.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67486)
                    && Instance047.instance._phygao047.Slider_LXCWQ.value == Instance047.instance._phygao047.Slider_LXCWQ.minValue)
                {
                    Lab3D.isMouseCtrlButton = true;
                    DownMousePos = Input.mousePosition;
                }
            }
        }
        // Pointer path: needs CameraMain_S.IsChange and a current NormalTr. There is no
        // button-press check here, so a matching target is handled on every frame both conditions
        // hold.
        if (!CameraMain_S.IsChange || ShowLine.NormalTr == null)
        {
            return;
        }
        // Mirrors the mouse branch for MetalObj, but tests Slider_LXCWQVR and copies its new
        // minimum to Slider_LXCWQ.
        if (ShowLine.NormalTr.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67424))
        {
            if (Instance047.instance._dataCtrl.CanShuRightIndex == 2f)
            {
                if (Instance047.instance._phygao047.Slider_LXCWQVR.value <= 102100f * (MetalObj.transform.localScale.x * num))
                {
                    phy_gao_047.TiShiOpenLuoXuanCeWeiQi();
                }
                else
                {
                    MetalObj.SetActive(value: false);
                    MetalObjCL.SetActive(value: true);
                    MetalObjCL.transform.localPosition = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, 0f);
                    Lab3D.UpdatePlayerAndPlayerControl();
                    MetalObjCL.transform.GetComponent<TCControler>().min = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, -0.0469f);
                    MetalObjCL.transform.GetComponent<TCControler>().max = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, 0.0469f);
                    MetalObjCL.transform.GetComponent<TCControler>().Refresh();
                    RecordMoveObjPos = Instance047.instance._phygao047.MoveObj.transform.localPosition;
                    RecordMoveObjRot = Instance047.instance._phygao047.MoveObj.transform.localEulerAngles;
                    RecordObjCanvasPos = Instance047.instance._phygao047.ObjCanvas.transform.localPosition;
                    // The VR slider gets the minimum first here, the reverse of the mouse path, so
                    // both sliders end up with the same value.
                    Instance047.instance._phygao047.Slider_LXCWQVR.minValue = 102100f * (1f + (MetalObjCL.transform.localScale.x - 0.001f) * 1000f);
                    Instance047.instance._phygao047.Slider_LXCWQ.minValue = Instance047.instance._phygao047.Slider_LXCWQVR.minValue;
                    MoveValue = 102100f * MetalObjCL.transform.localScale.x * 1500f;
                    // Read from the VR slider after its minimum is raised.
                    RecordSliderValue = Instance047.instance._phygao047.Slider_LXCWQVR.value;
                    phy_gao_047.BuZhouSi();
                }
            }
            else
            {
                phy_gao_047.TiShiCannotMoveJinShuSi();
            }
            Lab3D.isMouseCtrlButton = true;
        }
        // Uses the VR slider's value and minimum instead of the mouse slider's.
        if (ShowLine.NormalTr.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67462)
            && Instance047.instance._phygao047.Slider_LXCWQVR.value == Instance047.instance._phygao047.Slider_LXCWQVR.minValue)
        {
            Lab3D.isMouseCtrlButton = true;
            DownMousePos = Input.mousePosition;
        }
        // Card branch of the pointer path, with the same gate and threshold as the mouse branch
        // but read from Slider_LXCWQVR.
        if (ShowLine.NormalTr.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67444))
        {
            if (Instance047.instance._dataCtrl.CanShuRightIndex == 2f)
            {
                if (Instance047.instance._phygao047.Slider_LXCWQVR.value <= 102100f * (CardObj.transform.localScale.x * num))
                {
                    phy_gao_047.TiShiOpenLuoXuanCeWeiQi();
                }
                else
                {
                    CardObj.SetActive(value: false);
                    CardObjCL.SetActive(value: true);
                    CardObjCL.transform.localPosition = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.01805f, 0f);
                    // Same two-axis y and z bounds as the mouse path for the card, followed by
                    // Refresh.
                    CardObjCL.transform.GetComponent<TCControler>().min = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.01f, -0.0168f);
                    CardObjCL.transform.GetComponent<TCControler>().max = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.0294f, 0.017f);
                    CardObjCL.transform.GetComponent<TCControler>().Refresh();
                    RecordMoveObjPos = Instance047.instance._phygao047.MoveObj.transform.localPosition;
                    RecordMoveObjRot = Instance047.instance._phygao047.MoveObj.transform.localEulerAngles;
                    RecordObjCanvasPos = Instance047.instance._phygao047.ObjCanvas.transform.localPosition;
                    Lab3D.UpdatePlayerAndPlayerControl();
                    // VR minimum first, then copied to Slider_LXCWQ. Scale 0.002 would give
                    // 204200.
                    Instance047.instance._phygao047.Slider_LXCWQVR.minValue = 102100f * (1f + (CardObjCL.transform.localScale.x - 0.001f) * 1000f);
                    Instance047.instance._phygao047.Slider_LXCWQ.minValue = Instance047.instance._phygao047.Slider_LXCWQVR.minValue;
                    MoveValue = 102100f * CardObjCL.transform.localScale.x * 1500f;
                    RecordSliderValue = Instance047.instance._phygao047.Slider_LXCWQVR.value;
                    phy_gao_047.BuZhouSi();
                }
            }
            else
            {
                phy_gao_047.TiShiCannotMoveMuKuai();
            }
            Lab3D.isMouseCtrlButton = true;
        }
        // Records DownMousePos only when the VR slider value equals its minimum.
        if (ShowLine.NormalTr.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67486)
            && Instance047.instance._phygao047.Slider_LXCWQVR.value == Instance047.instance._phygao047.Slider_LXCWQVR.minValue)
        {
            Lab3D.isMouseCtrlButton = true;
            DownMousePos = Input.mousePosition;
        }
    }
}
