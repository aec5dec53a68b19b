/*
 * Manages one hangable piece that can hang from the hook phy_gou_003 (counted in leftGouMaNum),
 * the hook phy_gou_004 (counted in rightGouMaNum), or another piece named phy_gou_005 that carries
 * this same component, so pieces can form a chain under a hook. The trigger callbacks attach the
 * piece and raise the side counters on phy_gao_011.instance. Update keeps the piece snapped under
 * whatever it hangs from, and detaches it once its parent is pulled more than 0.02 away. While
 * Lab3D.mouseState is 0, Update also works out the piece's place in the chain and turns it by that
 * place's parity. A static count of the pieces pulled off together links a detach to the next
 * attach, so the side counter can absorb the whole stack again.
 */
using UnityEngine.UI;
using UnityEngine;

public partial class phy_gao_011_GouMa : MonoBehaviour
{
    /// <summary>
    /// What this piece hangs from directly: one of the two hooks or another piece; null when loose.
    /// </summary>
    public Transform hangTra;
    /// <summary>
    /// Hook at the top of this piece's chain; a piece hanging on another piece copies it from that
    /// piece.
    /// </summary>
    public Transform topHangTra;
    /// <summary>
    /// Hook this piece was last pulled off, kept until mouseState returns to 0 so the next attach
    /// can add back the pulled stack.
    /// </summary>
    public Transform oldTopHangTra;
    /// <summary>
    /// Lets the hanging branch of Update set the orientation once per attach; a detach sets it back
    /// to true.
    /// </summary>
    public bool canRotation;
    public bool isHang;
    /// <summary>
    /// Set on a piece while another piece hangs from it, so each piece carries at most one piece
    /// below it.
    /// </summary>
    public bool isHanged;
    /// <summary>
    /// Place in the chain counted from the hook, where 1 means hanging on the hook itself.
    /// </summary>
    public int curGoumaNum;
    public Vector3 offset, resetPosition, nowEuler;

	/// <summary>
	/// Static, so all pieces share it: the size of the stack removed by the last detach. For
	/// example, pulling piece 3 off a side holding 5 gives 5 - 3 + 1 = 3.
	/// </summary>
	public static int handOldGouMaNum;
	// Start is called before the first frame update
	void Start()
    {
        resetPosition = transform.position;
        isHanged = false;
        isHang = false;
        canRotation = true;
        curGoumaNum = 0;
        handOldGouMaNum = 0;

    }

    // Update is called once per frame
    void Update()
    {
        // With the mouse state at 0 the carried-stack record is dropped, and the parent goes back
        // to layer 0.
        if (Lab3D.mouseState == 0)
        {
            handOldGouMaNum = 0;
            transform.parent.gameObject.layer = 0;
            oldTopHangTra = null;
        }

        // A parent on layer 8 under mouse state 1 is kept upright at a fixed height and depth,
        // with only its x free.
        if (transform.parent.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (transform.localEulerAngles.x < 90f)
            {
                transform.rotation = Quaternion.Euler(-90, 0, 0);
                transform.parent.position = new Vector3(transform.parent.position.x, 0.02f, -0.026f);
            }
        }

        if (isHang)
        {
            // A piece hanging on another piece sits lower (0.0265) than one hanging directly on a
            // hook (0.0124).
            if (hangTra.name != "phy_gou_005")
            {
                offset = Vector3.down * 0.0124f;
            }
            else
            {
                offset = Vector3.down * 0.0265f;
            }

            if (topHangTra.name == "phy_gou_003")
            {
                // Odd counts on a side get a 90-degree turn about z and even counts none;
                // canRotation limits this to one turn until the next detach.
                if (phy_gao_011.instance.leftGouMaNum % 2 == 1 && canRotation)
                {
                    transform.rotation = Quaternion.Euler(-90, 0, 90);
                    canRotation = false;
                }
                else if (phy_gao_011.instance.leftGouMaNum % 2 == 0 && canRotation)
                {
                    transform.rotation = Quaternion.Euler(-90, 0, 0);
                    canRotation = false;
                }
            }
            else if (topHangTra.name == "phy_gou_004")
            {
                if (phy_gao_011.instance.rightGouMaNum % 2 == 1 && canRotation)
                {
                    transform.rotation = Quaternion.Euler(-90, 0, 90);
                    canRotation = false;
                }
                else if (phy_gao_011.instance.rightGouMaNum % 2 == 0 && canRotation)
                {
                    transform.rotation = Quaternion.Euler(-90, 0, 0);
                    canRotation = false;
                }
            }

            // The child is placed exactly at the hang point first, so the localPosition read below
            // measures how far the parent has moved away from that point.
            transform.position = hangTra.position + offset;

            if (transform.parent.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                Vector3 localPos = transform.localPosition;
                // Pulling the parent more than 0.02 from the hang point detaches this piece. The
                // side counter drops to curGoumaNum - 1, which takes this piece and every piece
                // below it off the count; with 5 on the right and curGoumaNum 3, handOldGouMaNum
                // becomes 3 and rightGouMaNum becomes 2.
                if (localPos.magnitude > 0.02f)
                {
                    isHang = false;
                    canRotation = true;
                    if (topHangTra.name == "phy_gou_004")
                    {
                        oldTopHangTra = topHangTra;
                        handOldGouMaNum = phy_gao_011.instance.rightGouMaNum - curGoumaNum + 1;
                        phy_gao_011.instance.rightGouMaNum = phy_gao_011.instance.rightGouMaNum - (phy_gao_011.instance.rightGouMaNum - curGoumaNum + 1);
                    }
                    else if (topHangTra.name == "phy_gou_003")
                    {
                        oldTopHangTra = topHangTra;
                        handOldGouMaNum = phy_gao_011.instance.leftGouMaNum - curGoumaNum + 1;
                        phy_gao_011.instance.leftGouMaNum = phy_gao_011.instance.leftGouMaNum - (phy_gao_011.instance.leftGouMaNum - curGoumaNum + 1);
                    }

                    if (hangTra.name == "phy_gou_005")
                    {
                        // Frees the piece above so another piece can hang from it again.
                        hangTra.GetComponent<phy_gao_011_GouMa>().isHanged = false;
                    }
                    hangTra = null;
                    topHangTra = null;
                }
            }
            else
            {
                // When no drag is under way, the parent is moved to the hang point and the child
                // is zeroed against it, so the whole object follows the hang point.
                transform.parent.position = hangTra.position + offset;
                transform.localPosition = Vector3.zero;
            }
        }
        else
        {
            transform.localPosition = Vector3.zero;
        }

        // The chain checks below run only while the mouse state is 0.
        if (Lab3D.mouseState != 0)
        {
            return;
        }

        if (hangTra != null)
        {
            // If the piece above has come loose, this piece drops too, so a detach spreads down
            // the chain over the following frames.
            if (hangTra.name == "phy_gou_005")
            {
                if (!hangTra.GetComponent<phy_gao_011_GouMa>().isHang)
                {
                    isHang = false;
                    canRotation = true;
                    hangTra.GetComponent<phy_gao_011_GouMa>().isHanged = false;
                    hangTra = null;
                    topHangTra = null;
                }
            }
        }

        if (!isHang)
        {
            return;
        }

        // Takes the top hook from the piece above, so a chain that moves to a new hook updates one
        // link per frame.
        if (topHangTra != hangTra)
        {
            if (topHangTra != hangTra.GetComponent<phy_gao_011_GouMa>().topHangTra)
            {
                topHangTra = hangTra.GetComponent<phy_gao_011_GouMa>().topHangTra;
            }
        }

        // Walks up the chain one link per branch to find this piece's place: 1 when it hangs on
        // the hook itself, otherwise n when the link n - 1 steps above ends the chain and hangs on
        // the top hook. Chains deeper than 10 leave curGoumaNum unchanged.
        if (topHangTra == hangTra)
        {
            curGoumaNum = 1;
        }
        else if (EndsHangChain(hangTra.GetComponent<phy_gao_011_GouMa>()))
        {
            if (topHangTra == hangTra.GetComponent<phy_gao_011_GouMa>().hangTra)
            {
                curGoumaNum = 2;
            }
        }
        else if (EndsHangChain(hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>()))
        {
            if (topHangTra == hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra)
            {
                curGoumaNum = 3;
            }
        }
        else if (EndsHangChain(hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>()))
        {
            if (topHangTra == hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra)
            {
                curGoumaNum = 4;
            }
        }
        else if (EndsHangChain(hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>()))
        {
            if (topHangTra == hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra)
            {
                curGoumaNum = 5;
            }
        }
        else if (EndsHangChain(hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>()))
        {
            if (topHangTra == hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra)
            {
                curGoumaNum = 6;
            }
        }
        else if (EndsHangChain(hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>()))
        {
            if (topHangTra == hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra)
            {
                curGoumaNum = 7;
            }
        }
        else if (EndsHangChain(hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>()))
        {
            if (topHangTra == hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra)
            {
                curGoumaNum = 8;
            }
        }
        else if (EndsHangChain(hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>()))
        {
            if (topHangTra == hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra)
            {
                curGoumaNum = 9;
            }
        }
        else if (EndsHangChain(hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>().hangTra.
            GetComponent<phy_gao_011_GouMa>()))
        {
            if (topHangTra == hangTra.GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra.
                GetComponent<phy_gao_011_GouMa>().hangTra)
            {
                curGoumaNum = 10;
            }
        }

        // Pieces alternate their turn down the chain by the parity of their place, the same rule
        // used when a piece first attaches.
        if (curGoumaNum % 2 == 1)
        {
            transform.rotation = Quaternion.Euler(-90, 0, 90);
        }
        else if (curGoumaNum % 2 == 0)
        {
            transform.rotation = Quaternion.Euler(-90, 0, 0);
        }
    }

    // True when the given weight exists and the link above it ends the chain: the top hook,
    // nothing, or anything that is not a weight.
    private bool EndsHangChain(phy_gao_011_GouMa link)
    {
        // The null check comes first, and a null hangTra short-circuits before GetComponent is
        // called on it.
        return link != null && (link.hangTra == null || link.hangTra == topHangTra
            || link.hangTra.GetComponent<phy_gao_011_GouMa>() == null);
    }

    private void LateUpdate()
    {
        // Records the local rotation on every frame of mouse state 1.
        if (Lab3D.mouseState == 1)
        {
            nowEuler = transform.localEulerAngles;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        // Only the two hooks are accepted, or a piece that itself hangs and does not already carry
        // another piece.
        if (other.name != "phy_gou_003" && other.name != "phy_gou_004")
        {
            if (other.name != "phy_gou_005")
            {
                return;
            }
            if (!other.gameObject.GetComponent<phy_gao_011_GouMa>().isHang)
            {
                return;
            }
            if (other.gameObject.GetComponent<phy_gao_011_GouMa>().isHanged)
            {
                return;
            }
        }

        if (phy_gao_011.instance.isLockMove)
        {
            return;
        }

        // Attaching happens only in mouse states 0 and 3, and only for a piece that is not already
        // hanging.
        if (Lab3D.mouseState != 0 && Lab3D.mouseState != 3)
        {
            return;
        }

        if (isHang)
        {
            return;
        }

        // A hook takes a piece directly only while its side count is 0, so this piece becomes
        // number 1.
        if (other.name == "phy_gou_004" && phy_gao_011.instance.rightGouMaNum == 0)
        {
            hangTra = other.transform;
            isHang = true;
            topHangTra = other.transform;
            phy_gao_011.instance.rightGouMaNum++;
            curGoumaNum = phy_gao_011.instance.rightGouMaNum;
            if (oldTopHangTra != null)
            {
                // A stack returning to the hook it came from gets its full size back: if piece 1
                // of 3 was pulled off, the count went to 0, then ++ makes 1, and since 3 > 1 the
                // count becomes 3. A stack coming from the other hook adds handOldGouMaNum - 1
                // instead, giving 1 + 2 = 3.
                if (handOldGouMaNum > phy_gao_011.instance.rightGouMaNum && oldTopHangTra.name == "phy_gou_004")
                {
                    phy_gao_011.instance.rightGouMaNum = handOldGouMaNum;
                    handOldGouMaNum = 0;
                }
                else if (oldTopHangTra.name == "phy_gou_003")
                {
                    phy_gao_011.instance.rightGouMaNum += handOldGouMaNum - 1;
                }
            }
            return;
        }

        if (other.name == "phy_gou_003" && phy_gao_011.instance.leftGouMaNum == 0)
        {
            hangTra = other.transform;
            isHang = true;
            topHangTra = other.transform;
            phy_gao_011.instance.leftGouMaNum++;
            curGoumaNum = phy_gao_011.instance.leftGouMaNum;
            if (oldTopHangTra != null)
            {
                if (handOldGouMaNum > phy_gao_011.instance.leftGouMaNum && oldTopHangTra.name == "phy_gou_003")
                {
                    phy_gao_011.instance.leftGouMaNum = handOldGouMaNum;
                    handOldGouMaNum = 0;
                }
                else if (oldTopHangTra.name == "phy_gou_004")
                {
                    phy_gao_011.instance.leftGouMaNum += handOldGouMaNum - 1;
                }
            }
            return;
        }

        if (other.name == "phy_gou_005")
        {
            // A piece that already carries another piece below it does not attach to a second one.
            if (isHanged)
            {
                return;
            }

            hangTra = other.transform;
            isHang = true;
            // The side counter to raise is chosen by the top hook of the piece being hung on.
            if (other.GetComponent<phy_gao_011_GouMa>().topHangTra.name == "phy_gou_004")
            {
                phy_gao_011.instance.rightGouMaNum++;
                curGoumaNum = phy_gao_011.instance.rightGouMaNum;
            }
            else if (other.GetComponent<phy_gao_011_GouMa>().topHangTra.name == "phy_gou_003")
            {
                phy_gao_011.instance.leftGouMaNum++;
                curGoumaNum = phy_gao_011.instance.leftGouMaNum;
            }

            if (oldTopHangTra != null)
            {
                // The stack is added to the side count only when it comes from a different hook
                // than the one this chain hangs on.
                if (oldTopHangTra != other.GetComponent<phy_gao_011_GouMa>().topHangTra)
                {
                    if (other.GetComponent<phy_gao_011_GouMa>().topHangTra.name == "phy_gou_004")
                    {
                        phy_gao_011.instance.rightGouMaNum += handOldGouMaNum - 1;
                    }
                    else if (other.GetComponent<phy_gao_011_GouMa>().topHangTra.name == "phy_gou_003")
                    {
                        phy_gao_011.instance.leftGouMaNum += handOldGouMaNum - 1;
                    }
                    handOldGouMaNum = 0;
                }
            }

            topHangTra = other.GetComponent<phy_gao_011_GouMa>().topHangTra;
            // Marks the target as carrying a piece, which the checks above use to refuse any
            // second piece on it.
            other.gameObject.GetComponent<phy_gao_011_GouMa>().isHanged = true;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.name == "phy_gou_005")
        {
            if (!other.gameObject.GetComponent<phy_gao_011_GouMa>().isHang)
            {
                return;
            }
            if (other.gameObject.GetComponent<phy_gao_011_GouMa>().isHanged)
            {
                return;
            }
        }
        else if (other.name != "phy_gou_003" && other.name != "phy_gou_004")
        {
            return;
        }

        // While movement is locked, touching a hook or a free hanging piece with a loose piece
        // whose parent is on layer 8 calls TiShiIsLock.
        if (phy_gao_011.instance.isLockMove)
        {
            if (transform.parent.gameObject.layer == 8 && !isHang)
            {
                phy_gao_011.instance.TiShiIsLock();
            }
        }
    }

    /// <summary>
    /// Restores the flags set in Start, clears the rotation, and moves the parent to the position
    /// recorded in Start. hangTra, topHangTra and the side counters are left as they are.
    /// </summary>
    public void Reset()
    {
        isHanged = false;
        isHang = false;
        canRotation = true;
        curGoumaNum = 0;
        transform.rotation = Quaternion.identity;
        transform.parent.position = resetPosition;

    }
}
