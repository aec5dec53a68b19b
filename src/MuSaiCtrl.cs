/*
 * Starts a drag when the left button is pressed on the collider named "WaterHole", and while
 * dragging calls phygao090.MuSaiCtrl on each leftward mouse step. Separately, while MuSai is on
 * layer 8, its x position picks between calling MuSaiCtrl and hiding it to show WaterHole.
 */
using UnityEngine;

public partial class MuSaiCtrl : MonoBehaviour
{
    private bool IsMove;
    public phy_gao_090 phygao090;
    private bool IsFirstFrameUp; // 标记是否是 MouseUp 后的第一帧
    private Vector3 DownPosition;

    // Start is called before the first frame update
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            // The ray reaches only 100 units.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100) && hit.collider.name == "WaterHole")
            {
                IsMove = true;
                DownPosition = Input.mousePosition;
                Lab3D.isMouseCtrlButton = true;
            }
        }
        if (phygao090.MuSai.layer == 8) // 在拿笔 结束画图
        {
            // -0.0145 is the cutoff: at or right of it MuSaiCtrl keeps running, left of it MuSai
            // is swapped for WaterHole.
            if (phygao090.MuSai.transform.position.x >= -0.0145f)
            {
                phygao090.MuSaiCtrl(); // 塞毛笔
            }
            else
            {
                phygao090.MuSai.SetActive(false);
                phygao090.WaterHole.SetActive(true); // 打开墨池
                if (!phygao090.DrawOffWater)
                {
                    phygao090.drawwater(); // 恢复墨池
                }
            }
            if (Lab3D.mouseState == 0)
            {
                // Leaving layer 8 stops this block running on later frames.
                phygao090.MuSai.layer = 0;
            }
        }
        if (Lab3D.mouseState == 0)
        {
            // IsMove is cleared only after mouseState was 1 on some frame and is now 0.
            if (IsFirstFrameUp) // 鼠标抬起时
            {
                IsFirstFrameUp = false;
                IsMove = false;
            }
        }
        if (Lab3D.mouseState == 1)
        {
            if (!IsFirstFrameUp)
            {
                IsFirstFrameUp = true;
            }
        }
        if (IsMove)
        {
            Move();
        }
    }

    void Move()
    {
        // From DownPosition.x 300, a mouse at 290 gives -10, so MuSaiCtrl runs and 290 becomes the
        // new reference.
        if ((Input.mousePosition - DownPosition).x < 0)
        {
            /*向左拽*/
            phygao090.MuSaiCtrl(); // 蘸墨
            DownPosition = Input.mousePosition;
        }
    }
}
