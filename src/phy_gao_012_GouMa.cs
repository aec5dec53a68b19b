/*
 * Handles one draggable GouMa piece in the phy_gao_012 experiment: each frame it checks whether
 * the piece has been dropped onto the car, pins it there, lets it be dragged off, and returns it
 * to its start when it is free and not being dragged. The piece is identified only by its clone
 * name, and each of the six accepted names maps to its own car offset and reset position held on
 * the phy_gao_012 singleton. Every attach or detach changes phy_gao_012.instance.carGoumaNum by
 * one and then calls AandFChangeMassTiShi. Lab3D.mouseState drives all decisions, and the static
 * flags are shared by every instance.
 */
using UnityEngine;
using System.Collections;
using HighlightingSystem;
using DG.Tweening;

/// <summary>
/// phy_gao_012_GouMa 钩码控制
/// </summary>
public partial class phy_gao_012_GouMa : MonoBehaviour
{
    // 是否在木车钩钩上
    public bool isOnTheCar;
    /// <summary>
    /// Captured from the spawn position in Start and read only by Reset; Update instead returns the
    /// piece to the per-name reset positions stored on phy_gao_012.
    /// </summary>
    public Vector3 resetPos;

    // 是否在刺十钩钩上
    public bool isOnTheCiShi;

    // 刺十八是否生效
    public static bool canXiFu;

    // 记录钩上刺十的个数
    public int curCiShiGoumaNum;

    /// <summary>
    /// Cleared in Start and Reset; nothing else in this class assigns either transform.
    /// </summary>
    public Transform topXiFu;
    public Transform bottomXiFu;

    // 被拖拽查看
    public bool isMove;
    /// <summary>
    /// Static, so it is one value for all pieces, and any instance's Start sets it back to false.
    /// </summary>
    public static bool isMoveStatic;

    // 是否可查看刺十
    public bool canXiFuLook;

    /// <summary>
    /// canXiFu and isMoveStatic are static, so each spawned piece's Start resets them for every
    /// other piece as well.
    /// </summary>
    void Start()
    {
        isOnTheCar = false;
        isOnTheCiShi = false;
        curCiShiGoumaNum = 0;
        canXiFu = true;
        topXiFu = null;
        bottomXiFu = null;
        resetPos = transform.position;
        isMove = false;
        isMoveStatic = false;
    }

    void Update()
    {
        // Copies the shared static flag into this instance's field every frame.
        canXiFuLook = canXiFu;

        // 放到小车上
        if (transform.position.y < phy_gao_012.instance.car.position.y + 0.06f
            && transform.position.x < phy_gao_012.instance.car.position.x + 0.03f
            && transform.position.x > phy_gao_012.instance.car.position.x - 0.03f
            && phy_gao_012.instance.isBalance)
        {
            // The enclosing test needs the piece below car.y + 0.06, within 0.03 of car.x either
            // side, and the balance flag set. With the car at x 1.00, y 0.50, a piece at x 1.02, y
            // 0.55 qualifies, but one at x 1.04 does not. Pieces with any other name never attach.
            if (transform.name == "GouMa501(Clone)"
                || transform.name == "GouMa502(Clone)"
                || transform.name == "GouMa503(Clone)"
                || transform.name == "GouMa504(Clone)"
                || transform.name == "GouMa505(Clone)"
                || transform.name == "GouMa5X(Clone)")
            {
                // Attaching happens only when the mouse is in state 0, and the isOnTheCar guard
                // stops the same piece from adding to carGoumaNum on every later frame.
                if (Lab3D.mouseState == 0 && !isOnTheCar)
                {
                    isOnTheCar = true;
                    phy_gao_012.instance.carGoumaNum++;
                    gameObject.layer = 0;
                    // The piece is moved to layer 0 and cleared as ShowLine's current object, then
                    // the hint is refreshed after the count has changed.
                    ShowLine.UseObj = null;
                    phy_gao_012.instance.AandFChangeMassTiShi();
                }
            }
        }

        // Each of the six named blocks repeats the same pin-or-detach steps and differs only in
        // which offset it adds to the car position.
        if (isOnTheCar)
        {
            // 刺十
            #region ci——shi
            if (transform.name == "GouMa501(Clone)")
            {
                // While the mouse is in state 0 or the piece is on any layer other than 8, the
                // piece is snapped to the car plus its offset on every frame and the rest of
                // Update is skipped, so it moves along with the car.
                if (Lab3D.mouseState == 0 || gameObject.layer != 8)
                {
                    transform.position = phy_gao_012.instance.car.position + phy_gao_012.instance.offset501;
                    return;
                }
                // Detaching needs mouse state 1 and a drag more than 0.03 above or to either side
                // of the car. This zone is narrower than the 0.06 height used for attaching, so a
                // piece released between 0.03 and 0.06 above the car, still within the side
                // limits, attaches again.
                if (Lab3D.mouseState == 1
                    && (transform.position.y > phy_gao_012.instance.car.position.y + 0.03f
                        || transform.position.x > phy_gao_012.instance.car.position.x + 0.03f
                        || transform.position.x < phy_gao_012.instance.car.position.x - 0.03f))
                {
                    isOnTheCar = false;
                    phy_gao_012.instance.carGoumaNum--;
                    // Puts the first child back at the piece's origin before the counter and the
                    // hint are updated.
                    transform.GetChild(0).localPosition = Vector3.zero;
                    phy_gao_012.instance.AandFChangeMassTiShi();
                    return;
                }
            }
            #endregion

            // 秤
            #region peng
            else if (transform.name == "GouMa502(Clone)")
            {
                if (Lab3D.mouseState == 0 || gameObject.layer != 8)
                {
                    transform.position = phy_gao_012.instance.car.position + phy_gao_012.instance.offset502;
                    return;
                }
                if (Lab3D.mouseState == 1
                    && (transform.position.y > phy_gao_012.instance.car.position.y + 0.03f
                        || transform.position.x > phy_gao_012.instance.car.position.x + 0.03f
                        || transform.position.x < phy_gao_012.instance.car.position.x - 0.03f))
                {
                    isOnTheCar = false;
                    phy_gao_012.instance.carGoumaNum--;
                    transform.GetChild(0).localPosition = Vector3.zero;
                    phy_gao_012.instance.AandFChangeMassTiShi();
                    return;
                }
            }
            #endregion

            // 2个铁片
            #region tiPian
            else if (transform.name == "GouMa503(Clone)")
            {
                if (Lab3D.mouseState == 0 || gameObject.layer != 8)
                {
                    transform.position = phy_gao_012.instance.car.position + phy_gao_012.instance.offset503;
                    return;
                }
                if (Lab3D.mouseState == 1
                    && (transform.position.y > phy_gao_012.instance.car.position.y + 0.03f
                        || transform.position.x > phy_gao_012.instance.car.position.x + 0.03f
                        || transform.position.x < phy_gao_012.instance.car.position.x - 0.03f))
                {
                    isOnTheCar = false;
                    phy_gao_012.instance.carGoumaNum--;
                    transform.GetChild(0).localPosition = Vector3.zero;
                    phy_gao_012.instance.AandFChangeMassTiShi();
                    return;
                }
            }
            #endregion

            // 5个次十钩码
            #region ciShi
            else if (transform.name == "GouMa504(Clone)")
            {
                if (Lab3D.mouseState == 0 || gameObject.layer != 8)
                {
                    transform.position = phy_gao_012.instance.car.position + phy_gao_012.instance.offset504;
                    return;
                }
                if (Lab3D.mouseState == 1
                    && (transform.position.y > phy_gao_012.instance.car.position.y + 0.03f
                        || transform.position.x > phy_gao_012.instance.car.position.x + 0.03f
                        || transform.position.x < phy_gao_012.instance.car.position.x - 0.03f))
                {
                    isOnTheCar = false;
                    phy_gao_012.instance.carGoumaNum--;
                    transform.GetChild(0).localPosition = Vector3.zero;
                    phy_gao_012.instance.AandFChangeMassTiShi();
                    return;
                }
            }
            #endregion

            // 5一个铁片
            #region tiPian5
            else if (transform.name == "GouMa505(Clone)")
            {
                if (Lab3D.mouseState == 0 || gameObject.layer != 8)
                {
                    transform.position = phy_gao_012.instance.car.position + phy_gao_012.instance.offset505;
                    return;
                }
                if (Lab3D.mouseState == 1
                    && (transform.position.y > phy_gao_012.instance.car.position.y + 0.03f
                        || transform.position.x > phy_gao_012.instance.car.position.x + 0.03f
                        || transform.position.x < phy_gao_012.instance.car.position.x - 0.03f))
                {
                    isOnTheCar = false;
                    phy_gao_012.instance.carGoumaNum--;
                    transform.GetChild(0).localPosition = Vector3.zero;
                    phy_gao_012.instance.AandFChangeMassTiShi();
                    return;
                }
            }
            #endregion

            // 接口5个铁片
            #region tiPian5X
            else if (transform.name == "GouMa5X(Clone)")
            {
                if (Lab3D.mouseState == 0 || gameObject.layer != 8)
                {
                    // The GouMa5X name uses offset506 here and gouma506ResetPos in the return step
                    // below.
                    transform.position = phy_gao_012.instance.car.position + phy_gao_012.instance.offset506;
                    return;
                }
                if (Lab3D.mouseState == 1
                    && (transform.position.y > phy_gao_012.instance.car.position.y + 0.03f
                        || transform.position.x > phy_gao_012.instance.car.position.x + 0.03f
                        || transform.position.x < phy_gao_012.instance.car.position.x - 0.03f))
                {
                    isOnTheCar = false;
                    phy_gao_012.instance.carGoumaNum--;
                    transform.GetChild(0).localPosition = Vector3.zero;
                    phy_gao_012.instance.AandFChangeMassTiShi();
                    return;
                }
            }
            #endregion
        }
        else if (Lab3D.mouseState != 1)
        {
            // 回到初始位置
            if (transform.name == "GouMa501(Clone)" && transform.position != phy_gao_012.instance.gouma501ResetPos)
            {
                // Runs only while the piece is off the car and the mouse is not in state 1, so a
                // dragged piece is never pulled back in the middle of a drag.
                transform.position = phy_gao_012.instance.gouma501ResetPos;
            }
            else if (transform.name == "GouMa502(Clone)" && transform.position != phy_gao_012.instance.gouma502ResetPos)
            {
                transform.position = phy_gao_012.instance.gouma502ResetPos;
            }
            else if (transform.name == "GouMa503(Clone)" && transform.position != phy_gao_012.instance.gouma503ResetPos)
            {
                transform.position = phy_gao_012.instance.gouma503ResetPos;
            }
            else if (transform.name == "GouMa504(Clone)" && transform.position != phy_gao_012.instance.gouma504ResetPos)
            {
                transform.position = phy_gao_012.instance.gouma504ResetPos;
            }
            else if (transform.name == "GouMa505(Clone)" && transform.position != phy_gao_012.instance.gouma505ResetPos)
            {
                transform.position = phy_gao_012.instance.gouma505ResetPos;
            }
            else if (transform.name == "GouMa5X(Clone)" && transform.position != phy_gao_012.instance.gouma506ResetPos)
            {
                transform.position = phy_gao_012.instance.gouma506ResetPos;
            }
            // Reached on every such frame, even when the piece is already at its reset position.
            gameObject.layer = 0;
        }
    }

    // 清除刺十标记
    public void SetCiShiListFalse()
    {
        // Walks ciShiList from the end down to index curCiShiGoumaNum, clears each entry's
        // isOnTheCiShi, parents it to this transform and removes it. With 5 entries and
        // curCiShiGoumaNum 3, indices 4 and 3 are handled this way.
        var i = phy_gao_012.instance.ciShiList.Count - 1;
        for (; i >= curCiShiGoumaNum; i--)
        {
            phy_gao_012.instance.ciShiList[i].GetComponent<phy_gao_012_GouMa>().isOnTheCiShi = false;
            phy_gao_012.instance.ciShiList[i].transform.parent = transform;
            phy_gao_012.instance.ciShiList.RemoveAt(i);
        }
        // Then removes the entry at curCiShiGoumaNum - 1 without resetting it. In the example this
        // is index 2, which leaves 2 entries. It expects curCiShiGoumaNum to be at least 1 and no
        // larger than the list count, or List.RemoveAt throws.
        phy_gao_012.instance.ciShiList.RemoveAt(curCiShiGoumaNum - 1);
        // Keeps the manager's count equal to the list length after the removals.
        phy_gao_012.instance.ciShiGoumaNum = phy_gao_012.instance.ciShiList.Count;
    }

    public void OnTriggerStay(Collider other)
    {
    }

    // 设置刺十生效
    IEnumerator SetCanXiFuTrue()
    {
        // Waits one second of scaled game time, then turns the shared flag back on for every
        // piece.
        yield return new WaitForSeconds(1);
        canXiFu = true;
    }

    /// <summary>
    /// Puts this piece back at its spawn position and clears its flags; it does not change
    /// phy_gao_012's counters or ciShiList.
    /// </summary>
    public void Reset()
    {
        isOnTheCar = false;
        isMove = false;
        // Unparents the piece first, so a transform it was attached under, for example by
        // SetCiShiListFalse, no longer moves it.
        transform.parent = null;
        transform.position = resetPos;

        isOnTheCiShi = false;
        curCiShiGoumaNum = 0;
        canXiFu = true;
        topXiFu = null;
        bottomXiFu = null;
    }
}
