/*
 * Builds a vertical stack of 31 cubes from a prefab when the scene starts, colouring them so that
 * one RGB channel changes at a time across six segments. When IsCanMove is set, the stack slides
 * toward MoveEndPos in FixedUpdate. Once it passes the end x, it hides the main controller's
 * canvas camera and calls AwakeState on every generator listed by that controller. AwakeState
 * stops the object, deactivates it and returns it to the position captured in Start. OnDestroy
 * releases the per-cube materials.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 生成立方体控制器
/// </summary>
public partial class CreateCubeCtrl : MonoBehaviour
{

    /// <summary>
    /// Running colour channels in 0–255 units; each segment of CreateCube changes only one of them,
    /// so the other two carry over from the previous segment.
    /// </summary>
    private float r;
    private float g;
    private float b;

    /// <summary>
    /// 透明度
    /// </summary>
    private float a;
    /// <summary>
    /// 每次减少的间距
    /// </summary>
    private float DelePerTime;
    /// <summary>
    /// 立方体预设体
    /// </summary>
    private GameObject CubePerfab;
    /// <summary>
    /// 立方体Y轴
    /// </summary>
    private float CubePosY;
    /// <summary>
    /// 是否物体可移动
    /// </summary>
    public bool IsCanMove;
    /// <summary>
    /// CubeLocalScale is applied to every spawned cube, MoveStartPos is captured in Start and
    /// restored by AwakeState, and only the x of MoveEndPos decides when the move ends.
    /// </summary>
    public Vector3 CubeLocalScale, MoveStartPos, MoveEndPos;

    //主控制器
    private phy_gao_095 _phy_gao_095;


    void Start()
    {
        // Both objects are looked up by name, so they must exist and be active when Start runs.
        CubePerfab = GameObject.Find(Base64.Decode(Base64.k1QHxg));
        _phy_gao_095 = GameObject.Find(Base64.Decode(Base64.KCcWaww)).GetComponent<phy_gao_095>();
        // Recorded before any movement so that AwakeState can put the stack back here.
        MoveStartPos = transform.localPosition;
        CreateCube();
    }

    /// <summary>
    /// 移动物体
    /// </summary>
    private void FixedUpdate()
    {
        if (IsCanMove)
        {
            // Moves at most 0.00005 units per fixed step, so travel time depends on the distance
            // and the fixed timestep.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, MoveEndPos, 0.00005f);
            // Only x is compared, so the move ends as soon as x reaches MoveEndPos.x, whatever y
            // and z are.
            if (transform.localPosition.x >= MoveEndPos.x)
            {//到达终点后关闭相机，并重置所有生成器
                _phy_gao_095.CanvasCamera.SetActive(false);
                // Every generator in the list is deactivated, including this one if it is listed,
                // which stops its FixedUpdate until it is re-enabled.
                for (int i = 0; i < _phy_gao_095.ListCreateCubeCtrl.Count; i++)
                {
                    _phy_gao_095.ListCreateCubeCtrl[i].AwakeState();
                }
            }
        }
    }

    /// <summary>
    /// 创建方块
    /// </summary>
    private void CreateCube()
    {
        //第一段(1-6)：绿色递增
        for (int i = 0; i < 6; i++)
        {
            // g runs 0, 51, 102, 153, 204, 255 over the six cubes; the colour below divides by 255
            // to reach Unity's 0–1 range.
            g = i * 51;
            GameObject cube = Instantiate(CubePerfab);
            cube.transform.parent = this.transform;
            cube.transform.localPosition = new Vector3(0, CubePosY, 0);
            cube.transform.localScale = CubeLocalScale;
            // Reading material gives each cube its own material instance, which OnDestroy frees
            // later.
            cube.GetComponent<Renderer>().material.color = new Color(r / 255, g / 255, b / 255, a / 255);
            // Each cube is placed DelePerTime lower than the previous one, so the stack grows
            // downward.
            CubePosY = CubePosY - DelePerTime;
        }
        //第二段(7-11)：红色递减
        for (int i = 0; i < 5; i++)
        {
            // For i = 0..4 this gives r = 204, 153, 102, 51, 0.
            r = 255 - (i + 1) * 51;
            GameObject cube = Instantiate(CubePerfab);
            cube.transform.parent = this.transform;
            cube.transform.localPosition = new Vector3(0, CubePosY, 0);
            cube.transform.localScale = CubeLocalScale;
            cube.GetComponent<Renderer>().material.color = new Color(r / 255, g / 255, b / 255, a / 255);
            CubePosY = CubePosY - DelePerTime;
        }
        //第三段(12-16)：蓝色递增
        for (int i = 0; i < 5; i++)
        {
            // For i = 0..4 this gives b = 51, 102, 153, 204, 255.
            b = (i + 1) * 51;
            GameObject cube = Instantiate(CubePerfab);
            cube.transform.parent = this.transform;
            cube.transform.localPosition = new Vector3(0, CubePosY, 0);
            cube.transform.localScale = CubeLocalScale;
            cube.GetComponent<Renderer>().material.color = new Color(r / 255, g / 255, b / 255, a / 255);
            CubePosY = CubePosY - DelePerTime;
        }
        //第四段(17-21)：绿色递减
        for (int i = 0; i < 5; i++)
        {
            // For i = 0..4 this gives g = 204, 153, 102, 51, 0.
            g = 255 - (i + 1) * 51;
            GameObject cube = Instantiate(CubePerfab);
            cube.transform.parent = this.transform;
            cube.transform.localPosition = new Vector3(0, CubePosY, 0);
            cube.transform.localScale = CubeLocalScale;
            cube.GetComponent<Renderer>().material.color = new Color(r / 255, g / 255, b / 255, a / 255);
            CubePosY = CubePosY - DelePerTime;
        }
        //第五段(22-26)：红色递增
        for (int i = 0; i < 5; i++)
        {
            // For i = 0..4 this gives r = 51, 102, 153, 204, 255.
            r = (i + 1) * 51;
            GameObject cube = Instantiate(CubePerfab);
            cube.transform.parent = this.transform;
            cube.transform.localPosition = new Vector3(0, CubePosY, 0);
            cube.transform.localScale = CubeLocalScale;
            cube.GetComponent<Renderer>().material.color = new Color(r / 255, g / 255, b / 255, a / 255);
            CubePosY = CubePosY - DelePerTime;
        }
        //第六段(27-31)：蓝色递减
        for (int i = 0; i < 5; i++)
        {
            // For i = 0..4 this gives b = 204, 153, 102, 51, 0.
            b = 255 - (i + 1) * 51;
            GameObject cube = Instantiate(CubePerfab);
            cube.transform.parent = this.transform;
            cube.transform.localPosition = new Vector3(0, CubePosY, 0);
            cube.transform.localScale = CubeLocalScale;
            cube.GetComponent<Renderer>().material.color = new Color(r / 255, g / 255, b / 255, a / 255);
            CubePosY = CubePosY - DelePerTime;
        }
    }

    /// <summary>
    /// 重置状态
    /// </summary>
    public void AwakeState() {
        // The flag is cleared first, so the object stays still when re-enabled until something
        // sets IsCanMove again.
        IsCanMove = false;
        gameObject.SetActive(false);
        transform.localPosition = MoveStartPos;
    }

    /// <summary>
    /// 销毁时释放
    /// </summary>
    public void OnDestroy()
    {
        // Destroys the material instances created through Renderer.material, which Unity does not
        // free when their GameObjects are destroyed.
        foreach (Transform trans in transform) {
            GameObject cube = trans.gameObject;
            DestroyImmediate(cube.GetComponent<Renderer>().material);
        }
    }
}
