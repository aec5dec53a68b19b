/*
 * Moves one of two mirrors, chosen by comparing the object's name with two looked-up strings, and
 * keeps it at least 0.4 units in x away from the other mirror. While CameraMain_S.IsChange is
 * true, the TCControler drag components are removed, and a selection followed by a release eases
 * the mirror to a target at a fixed height. While IsChange is false, a TCControler is added when
 * one is missing. Its moving bound is refreshed each frame from the other mirror's x, and the
 * matching mirror camera follows at a fixed offset.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using vJiGl01UUJfXfNWas3;

public partial class phy_gao_008_Mirror : MonoBehaviour
{
    public float posX;
    public float posY;
    public float posZ;

    public float leftLimit;
    public float rightLimit;

    public Transform mirrorLeft;
    public Transform mirrorRight;
    public Transform leftMirrorCamera;
    public Transform rightMirrorCamera;
    public TCControler leftTc;
    public TCControler rightTc;
    public bool isSelectLookMove;

    public float moveSpeed;
    /// <summary>
    /// Rotation captured in Start that the glide below eases back toward.
    /// </summary>
    Quaternion resetRotation;
    /// <summary>
    /// Glide destination, set on the frame a layer-8 object with mouse state 1 is seen.
    /// </summary>
    Vector3 targetPos;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        resetRotation = this.transform.rotation;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            // Unity reports a destroyed component as null, so after DestroyImmediate this check
            // fails on later frames. The else branch below can then add a fresh controller once
            // IsChange turns false.
            if (leftTc != null && name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42106))
            {
                leftTc.RemoveTC();
                DestroyImmediate(this.transform.GetComponent<TCControler>());
            }

            if (rightTc != null && name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42130))
            {
                rightTc.RemoveTC();
                DestroyImmediate(this.transform.GetComponent<TCControler>());
            }

            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                // Dropping to layer 0 keeps the layer-8 check below from restarting the glide
                // until the layer is set to 8 again elsewhere.
                this.gameObject.layer = 0;

                // Lerp with t = moveSpeed * deltaTime closes that fraction of the remaining gap
                // each frame. For example, moveSpeed 5 at 0.02 s gives 0.1, so a 1-unit gap
                // shrinks to 0.9, then 0.81.
                transform.position = Vector3.Lerp(transform.position, targetPos, moveSpeed * Time.deltaTime);
                transform.localRotation = Quaternion.Lerp(transform.localRotation, resetRotation, moveSpeed * Time.deltaTime);

                Vector3 dir = this.transform.position - targetPos;
                // The glide ends only once the mirror is within 0.0001 of the target.
                if (dir.magnitude < 0.0001f)
                {
                    isSelectLookMove = false;
                }
            }

            if (this.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;

                if (name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42106))
                {
                    // Keeps 0.4 clear of the other mirror. With mirrorRight at x 0.5 and this
                    // mirror at 0.3, the gap of 0.2 is too small, so the target x becomes 0.1.
                    // Otherwise the mirror keeps its own x and only moves to height 0.345 and z 0.
                    if (mirrorRight.position.x - this.transform.position.x < 0.4f)
                    {
                        targetPos = new Vector3(mirrorRight.position.x - 0.4f, 0.345f, 0);
                    }
                    else
                    {
                        targetPos = new Vector3(this.transform.position.x, 0.345f, 0);
                    }
                }
                else if (name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42130))
                {
                    // Mirror image of the check above: the target is pushed 0.4 to the right of
                    // mirrorLeft, at height 0.16.
                    if (this.transform.position.x - mirrorLeft.position.x < 0.4f)
                    {
                        targetPos = new Vector3(mirrorLeft.position.x + 0.4f, 0.16f, 0);
                    }
                    else
                    {
                        targetPos = new Vector3(this.transform.position.x, 0.16f, 0);
                    }
                }
            }
        }
        else
        {
            if (leftTc == null && name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42106))
            {
                this.gameObject.AddComponent<TCControler>();
                leftTc = this.transform.GetComponent<TCControler>();
                // Only one bound is set here; the other bound is written every frame below from
                // the other mirror's position.
                leftTc.min = new Vector3(-1, 0.345f, 0);
            }

            if (rightTc == null && name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42130))
            {
                this.gameObject.AddComponent<TCControler>();
                rightTc = this.transform.GetComponent<TCControler>();
                rightTc.max = new Vector3(1f, 0.16f, 0);
            }
        }

        // Runs after the adding step, so a controller created this frame gets its moving bound and
        // Refresh in the same frame.
        if (CameraMain_S.IsChange == false)
        {
            if (name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42106))
            {
                leftTc.max = new Vector3(mirrorRight.position.x - 0.4f, 0.345f, 0);
                leftTc.Refresh();
                // The mirror camera tracks this mirror's x at a fixed offset and height.
                leftMirrorCamera.position = new Vector3(this.transform.position.x - 0.175f, 0.42f, 0);
            }
            else if (name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42130))
            {
                rightTc.min = new Vector3(mirrorLeft.position.x + 0.4f, 0.16f, 0);
                rightTc.Refresh();
                rightMirrorCamera.position = new Vector3(this.transform.position.x + 0.176f, 0.225f, 0);
            }
        }
    }
}
