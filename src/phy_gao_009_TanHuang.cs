/*
 * Controls the hangable object each frame. While it is not hung, it is held still without gravity
 * and its animation stays on the first frame. Once hung, it gets gravity and a one-time upright
 * reset. It is released either by holding mouse state 1 for over half a second in one camera mode,
 * or by dragging more than 10 pixels otherwise. On release, the shared hinge is reconnected to the
 * empty's rigidbody, canXiFu is blocked briefly and phy_gao_009.BuZhouYi runs. The parent's
 * TCControler min tracks isBeHanged every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public partial class phy_gao_009_TanHuang : MonoBehaviour {
    public float posX;
    public float posY;
    public bool isHang = false;
    public bool isBeHanged = false;
    public bool firstReset = false;
    public Transform empty;
    public Transform dir;
    private Animator anim;
    TCControler tc;
    private Quaternion resetRotation;
    private Vector3 resetPosition, downPos, upPos;
    private Rigidbody rigid;
    private Rigidbody emptyRigid;
    public Transform originalParent;
	// Use this for initialization
	void Start () {

        rigid = GetComponent<Rigidbody>();
        isBeHanged = false;
        emptyRigid = empty.GetComponent<Rigidbody>();
        // The starting world pose is captured once here, and ResetPos restores it later.
        resetPosition = transform.position;
        isHang = false;
        // Needs a parent at Start, and Update reads transform.parent every frame as well.
        tc = transform.parent.GetComponent<TCControler>();
        firstReset = false;
        resetRotation = transform.rotation;
        anim = GetComponent<Animator>();
        anim.speed = 1.0f;
        originalParent = transform.parent;
    }
	
	// Update is called once per frame
    void Update()
    {
        if (!phy_gao_009_HangUp.instance.isHange)
        {
            // When nothing is hung, this keeps the object at its parent's origin under either of
            // these two named parents.
            if (transform.parent.name == "调试相连" || transform.parent.name == "调试分离")
            {
                transform.localPosition = Vector3.zero;
            }
        }
        if (transform.parent.gameObject.layer == 8)
        {
            if (isHang == false)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                rigid.useGravity = false;
            }
        }
        if (isHang)
        {
            if (Lab3D.mouseState == 0)
            {
                rigid.useGravity = true;
                // firstReset makes the upright and zero-velocity reset happen only once per hang,
                // until Reset clears it.
                if (!firstReset)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    rigid.velocity = Vector3.zero;
                    rigid.angularVelocity = Vector3.zero;
                    firstReset = true;
                }
            }
            if (CameraMain_S.IsChange)
            {
                if (transform.parent.gameObject.layer == 8 && Lab3D.mouseState == 1)
                {
                    // Any frame in this camera mode that fails the condition sets time to 0, so
                    // the half second must be continuous.
                    time += Time.deltaTime;
                    if (time > 0.5f)
                    {
                        isHang = false;
                        phy_gao_009_HangUp.instance.canXiFu = false;
                        StartCoroutine("TanHuangCanXiFuTrue");
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        phy_gao_009_HangUp.instance.hinge.connectedBody = emptyRigid;
                        phy_gao_009_HangUp.instance.isHange = false;
                        phy_gao_009.BuZhouYi();
                    }
                }
                else
                {
                    time = 0;
                }
            }
            else if (Input.GetMouseButtonDown(0) == true && gameObject.layer == 8 && Lab3D.isMouseCtrlButton == false)
            {
                // Vector3.zero also means that no press has been recorded, which is why the drag
                // check requires a non-zero downPos.
                downPos = Input.mousePosition;
            }
            else if (Input.GetMouseButton(0) == true && gameObject.layer == 8 && Lab3D.isMouseCtrlButton == false)
            {
                upPos = Input.mousePosition;
                Vector3 dis = upPos - downPos;
                // For example, a press at (100,100) moved to (106,108) gives exactly 10 and does
                // not release, while (107,108) gives about 10.6 and does.
                if (dis.magnitude > 10 && downPos != Vector3.zero)
                {
                    isHang = false;
                    phy_gao_009_HangUp.instance.canXiFu = false;
                    StartCoroutine("TanHuangCanXiFuTrue");
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    phy_gao_009_HangUp.instance.hinge.connectedBody = emptyRigid;
                    // Clearing this makes the next drag need a fresh press.
                    downPos = Vector3.zero;
                    phy_gao_009_HangUp.instance.isHange = false;
                    phy_gao_009.BuZhouYi();
                }
            }
        }
        else
        {
            time = 0;
            rigid.useGravity = false;
            rigid.velocity = Vector3.zero;
            rigid.angularVelocity = Vector3.zero;
            // While not hung, the object is frozen every frame. Unless it is being hanged, its
            // animation is replayed from frame 0.
            GetComponent<Animator>().SetFloat("speed", 0.0f);
            if (!isBeHanged)
            {
                anim.Play("tan_huang_cixifu", 0, 0);
            }
        }
        if (isBeHanged)
        {
            // The current value is compared first, so Refresh runs only when isBeHanged changes:
            // min y is 0.22 when hanged and 0.02 otherwise.
            if (tc.min != new Vector3(-1, 0.22f, 0))
            {
                tc.min = new Vector3(-1, 0.22f, 0);
                tc.Refresh();
            }
        }
        else
        {
            if (tc.min != new Vector3(-1, 0.02f, 0))
            {
                tc.min = new Vector3(-1, 0.02f, 0);
                tc.Refresh();
            }
        }
	}
    //被操作完成回归
    public void Reset()
    {
        isBeHanged = false;
        isHang = false;
        firstReset = false;
        downPos = Vector3.zero;
        // The hinge is reconnected to the empty, the same as on a release.
        phy_gao_009_HangUp.instance.hinge.connectedBody = emptyRigid;
        ResetPos();
        anim.Play("tan_huang_cixifu", 0, 0);
    }
    public float time;
    public void ResetPos()
    {
        // The parent is moved back and unrotated, then the child is zeroed locally and its
        // starting world rotation is restored.
        transform.parent.position = resetPosition;
        transform.parent.rotation = Quaternion.identity;
        transform.localPosition = Vector3.zero;
        transform.rotation = resetRotation;
    }
    IEnumerator TanHuangCanXiFuTrue()
    {
        // canXiFu stays false for at least 0.1 seconds after a release.
        yield return new WaitForSeconds(0.1f);
        phy_gao_009_HangUp.instance.canXiFu = true;
    }
}
