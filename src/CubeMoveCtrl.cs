/*
 * Drives one cube that travels from MoveStartPos toward MoveEndPos while shrinking in height. Its
 * alpha fades in whenever its direction from the main controller's camera lies between two flare
 * spheres. Its child fades in slowly while the canvas camera is shown. Reaching the bottom sends
 * the cube back to the start and hides the camera, which pauses everything except the fade.
 * AwakeState restores the renderers, alphas, position and scale.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class CubeMoveCtrl : MonoBehaviour
{
    private phy_gao_095 _phy_gao_095;

    /// <summary>
    /// 是否已经触发
    /// </summary>
    private bool IsActive;
    /// <summary>
    /// 当前物体MeshRender
    /// </summary>
    public MeshRenderer CurrRenderer;
    /// <summary>
    /// 子对象MeshRender
    /// </summary>
    public MeshRenderer ChildRenderer;
    /// <summary>
    /// 子对象透明度
    /// </summary>
    private float ChildColorA;
    /// <summary>
    /// 过道时间
    /// </summary>
    private float PerTime;
    /// <summary>
    /// 是否已经显示当前物体
    /// </summary>
    private bool IsShowCurrMeshRender;
    /// <summary>
    /// 当前物体透明度
    /// </summary>
    private float CurrColorA;
    /// <summary>
    /// 点乘时间
    /// </summary>
    private float P_PerTime;
    /// <summary>
    /// 移动速度
    /// </summary>
    public float MoveSpeed;
    /// <summary>
    /// AwakeState restores MoveStartPos and MoveStartScale, and the cube approaches MoveEndPos by
    /// MoveSpeed units per fixed step.
    /// </summary>
    public Vector3 MoveStartPos, MoveStartScale, MoveEndPos;
    /// <summary>
    /// 减去的尺寸
    /// </summary>
    private float DeleScale;


    /// <summary>
    /// 初始赋值
    /// </summary>
    void Start()
    {
        _phy_gao_095 = GameObject.Find(Base64.Decode(Base64.KCcWaww)).GetComponent<phy_gao_095>();
        CurrRenderer = this.GetComponent<MeshRenderer>();
        transform.localPosition = MoveStartPos;
    }


    /// <summary>
    /// 更新方法
    /// </summary>
    private void FixedUpdate()
    {
        if (IsActive)
        {//已触发时逐渐显示当前方块
            // Starting from the reset value 50, steps of 2 give 52, 54 … 256; the last step lands
            // just above 255 and fading then stops.
            if (CurrColorA <= 255)
            {
                CurrColorA += 2;
                CurrRenderer.material.color = new Color(0, 0, 0, CurrColorA / 255);
            }
        }
        else
        {//未触发时逐渐隐藏当前方块，隐藏到底后关闭渲染
            // Fading out stops at 50, the same value AwakeState sets, and only then is the
            // renderer switched off.
            if (CurrColorA > 50)
            {
                CurrColorA -= 2;
                CurrRenderer.material.color = new Color(0, 0, 0, CurrColorA / 255);
            }
            else if (CurrRenderer.enabled)
            {
                CurrRenderer.enabled = false;
            }
        }

        // A hidden canvas camera pauses the child fade, the movement and the flare test, but the
        // fade logic above still runs.
        if (_phy_gao_095.CanvasCamera.activeSelf == false)
            return;

        // Inside FixedUpdate, Time.deltaTime equals the fixed timestep, so the child gains 1.5
        // alpha every 0.1 s; from 0 it takes 84 steps to reach 126 and stop.
        if (ChildColorA <= 125)
        {//按间隔时间逐渐显示子对象
            PerTime -= Time.deltaTime;
            if (PerTime <= 0)
            {
                PerTime = 0.1f;
                ChildColorA += 1.5f;
                ChildRenderer.material.color = new Color(0, 0, 0, ChildColorA / 255);
            }
        }

        transform.localPosition = Vector3.MoveTowards(transform.localPosition, MoveEndPos, MoveSpeed);
        // Only y shrinks, by DeleScale per step, and only AwakeState restores the scale, not the
        // return to the start below.
        transform.localScale -= new Vector3(0, DeleScale, 0);

        if (transform.localPosition.y <= 0.285)
        {//到达底部后回到起点，并关闭相机
            transform.localPosition = MoveStartPos;
            _phy_gao_095.CanvasCamera.SetActive(false);
        }

        if (_phy_gao_095.AddSaltFirePS.isPlaying == false)
            return;

        // Each direction from the camera is measured as an angle from world up. The cube counts as
        // between the flares when its angle is at most the upper flare's angle and at least the
        // lower flare's.
        if (Vector3.Angle(_phy_gao_095.CameraT.transform.position - _phy_gao_095.SphereFlareUp.transform.position, Vector3.up) >= Vector3.Angle(_phy_gao_095.CameraT.transform.position - transform.position, Vector3.up)
            && Vector3.Angle(_phy_gao_095.CameraT.transform.position - _phy_gao_095.SphereFlareDown.transform.position, Vector3.up) <= Vector3.Angle(_phy_gao_095.CameraT.transform.position - transform.position, Vector3.up))
        {//方块处于上下光球之间，显示当前方块
            // Only a hidden cube is switched on, so a visible one keeps its current fade instead
            // of restarting it.
            if (CurrRenderer.enabled == false)
            {
                CurrRenderer.enabled = true;
                IsActive = true;
            }
        }
        else if (CurrRenderer.enabled)
        {//离开区域后标记为未触发
            // Leaving the band only clears IsActive; the renderer stays on until the fade-out at
            // the top of FixedUpdate reaches 50.
            IsActive = false;
        }
    }

    /// <summary>
    /// 重置状态
    /// </summary>
    public void AwakeState()
    {
        // The renderers are fetched here when missing because AwakeState can run before Start; the
        // child renderer must be on the first child.
        if (CurrRenderer == null)
        {
            CurrRenderer = GetComponent<MeshRenderer>();
            CurrRenderer.enabled = false;
        }
        if (ChildRenderer == null)
            ChildRenderer = transform.GetChild(0).GetComponent<MeshRenderer>();
        if (CurrRenderer == null)
            CurrRenderer = transform.GetComponent<MeshRenderer>();

        IsActive = false;
        CurrRenderer.enabled = false;
        PerTime = 0.1f;
        ChildColorA = 0;
        // The child resets to fully transparent and the cube to 50, the fade-out floor, so both
        // fade in from these values.
        ChildRenderer.material.color = new Color(0, 0, 0, ChildColorA / 255);
        CurrColorA = 50;
        CurrRenderer.material.color = new Color(0, 0, 0, CurrColorA / 255);
        transform.localPosition = MoveStartPos;
        transform.localScale = MoveStartScale;
    }
}
