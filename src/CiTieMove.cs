/*
 * Moves a piece from where it started along two legs, first to a middle transform and then to an
 * assigned end slot. On release it either fixes the listed pieces in place or sends pieces back to
 * their start. ResetData must run first to set Index, the end slot and the list entry. Update then
 * animates the piece and runs the release check while the drag flag is set. SpringIndex,
 * ListCiTieInGouMa and GoMaMass on Instance021.instance change together: +1 and +0.002 when a
 * piece is added, −1 and −0.002 for each piece removed.
 */
using DG.Tweening;
using UnityEngine;

public partial class CiTieMove : MonoBehaviour
{
    /// <summary>
    /// Set by ResetData; while it is true, Update runs the two-leg move.
    /// </summary>
    public bool IsMove;
    public int Index;
    public Transform MoveMidTrans;
    /// <summary>
    /// False on the first leg, toward MoveMidTrans; true on the second leg, toward MoveEndTrans.
    /// </summary>
    bool IsMoveEnd;
    public Vector3 MoveEndTrans, MoveAwakePos;

    TCControler ThisCiTieTC;

    void Start()
    {
        // The start position is recorded before the object is hidden, so ResetCiTie and the
        // removal branch can send the piece back here.
        MoveAwakePos = transform.position;
        gameObject.SetActive(false);
        ThisCiTieTC = GetComponent<TCControler>();
    }

    void Update()
    {
        #region 磁铁拖拽

        // Any piece on this layer sets the drag flag every frame, which arms the release check
        // further down.
        if (gameObject.layer == LayerMask.NameToLayer("CiTie"))
        {
            if (!Instance021.instance.IsDragCiTie)
            {
                Instance021.instance.IsDragCiTie = true;
            }
        }
        if (IsMove)
        {
            if (IsMoveEnd)
            {
                // Moves at 0.5 units per second. MoveTowards returns the exact target once it is
                // within one step, so the equality test ends the leg.
                transform.position = Vector3.MoveTowards(transform.position, MoveEndTrans, 0.5f * Time.deltaTime);
                if (transform.position == MoveEndTrans)
                {
                    IsMoveEnd = false;
                    IsMove = false;
                    transform.parent = Instance021.instance.CiTieParent.transform;
                    ThisCiTieTC.localPosition = transform.localPosition;
                    // Local limits, for example: with localPosition (1.47, 0, 0), min is (1.47,
                    // -0.2, 0) and max is (1.67, 0, 0), since subtracting -0.2 on x adds 0.2.
                    ThisCiTieTC.min = new Vector3(transform.localPosition.x, transform.localPosition.y - 0.2f, transform.localPosition.z);
                    ThisCiTieTC.max = transform.localPosition - new Vector3(-0.2f, 0, 0);
                    ThisCiTieTC.Refresh();
                    tag = "OBJ";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, MoveMidTrans.position, 0.5f * Time.deltaTime);
                if (transform.position == MoveMidTrans.position)
                {
                    IsMoveEnd = true;
                }
            }
        }
        #endregion
        #region 磁铁返回
        if (Instance021.instance.IsDragCiTie && (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame))
        {
            // A release with local x between 1.45 and 1.5 reparents every listed piece and gives
            // each one its end slot as its local position.
            if (transform.localPosition.x <= 1.5f && transform.localPosition.x >= 1.45f)
            {
                for (int i = 0; i < Instance021.instance.ListCiTieInGouMa.Count; i++)
                {
                    Instance021.instance.ListCiTieInGouMa[i].transform.SetParent(Instance021.instance.CiTieParent.transform);
                    Instance021.instance.ListCiTieInGouMa[i].transform.GetComponent<TCControler>().localPosition = Instance021.instance.ListCiTieInGouMa[i].GetComponent<CiTieMove>().MoveEndTrans;
                    Instance021.instance.ListCiTieInGouMa[i].tag = "OBJ";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            // A release right of 1.5 or below -0.05 detaches this piece and every listed piece
            // with an equal or higher Index, and sends them back.
            if (transform.localPosition.x > 1.5f || transform.localPosition.y <= -0.05f)
            {
                CiTieMove _ct;

                for (int i = 0; Instance021.instance.ListCiTieInGouMa.Count > i;)
                {
                    _ct = Instance021.instance.ListCiTieInGouMa[i].GetComponent<CiTieMove>();
                    if (_ct.Index >= Index)
                    {
                        Instance021.instance.ListCiTieInGouMa[i].transform.SetParent(null);
                        Instance021.instance.ListCiTieInGouMa[i].transform.position = _ct.MoveAwakePos;
                        if (CameraMain_S.IsChange)
                        {
                            Instance021.instance.ListCiTieInGouMa[i].tag = "OBJ";
                        }
                        else
                        {
                            Instance021.instance.ListCiTieInGouMa[i].tag = "OBJ_Ca";
                        }
                        Lab3D.UpdatePlayerAndPlayerControl();
                        Instance021.instance.SpringIndex--;
                        Instance021.instance._phy_gao_021.GoMaMass -= 0.002f;
                        Instance021.instance.ListCiTieInGouMa.RemoveAt(i);
                        // Offsets the i++ after RemoveAt so the element shifted into slot i is
                        // checked. For example, with Indexes 0, 1 and 2 and this Index 1, piece 0
                        // stays, pieces 1 and 2 go, and SpringIndex drops by 2.
                        i--;
                    }
                    i++;
                }
            }
            Instance021.instance.IsDragCiTie = false;
            // The new layer stops the check at the top of Update from setting the drag flag again.
            gameObject.layer = LayerMask.NameToLayer("CiTieNotDrag");
        }
        #endregion
    }
    /// <summary>
    /// With no parent, the piece takes slot SpringIndex, so ListCiTieEndPos must have more entries
    /// than SpringIndex. With a parent, every parented piece with a higher Index is hung under this
    /// one so they move together.
    /// </summary>
    public void ResetData()
    {
        if (transform.parent == null)
        {
            IsMove = true;
            Index = Instance021.instance.SpringIndex;
            MoveEndTrans = Instance021.instance.ListCiTieEndPos[Instance021.instance.SpringIndex].position;
            Instance021.instance.SpringIndex++;
            Instance021.instance._phy_gao_021.GoMaMass += 0.002f;
            Instance021.instance.ListCiTieInGouMa.Add(gameObject);
            return;
        }
        for (int i = 0; i < Instance021.instance.ListCiTieInGouMa.Count; i++)
        {
            if (Instance021.instance.ListCiTieInGouMa[i].transform.parent != null)
            {
                if (Instance021.instance.ListCiTieInGouMa[i].GetComponent<CiTieMove>().Index > Index)
                {
                    Instance021.instance.ListCiTieInGouMa[i].transform.parent = transform;
                    if (CameraMain_S.IsChange)
                    {
                        Instance021.instance.ListCiTieInGouMa[i].tag = "OBJ";
                    }
                    else
                    {
                        Instance021.instance.ListCiTieInGouMa[i].tag = "OBJ_Ca";
                    }
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
        }
    }
    /// <summary>
    /// Restores only the position; Index, the list entry and the shared counters are left as they
    /// are.
    /// </summary>
    public void ResetCiTie()
    {
        transform.position = MoveAwakePos;
    }
}
