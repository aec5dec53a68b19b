/*
 * Switches three finger bones of a hand between two stored rotation sets. Start records each
 * finger's local rotation as set in the scene, builds a fixed click pose from Euler angles and
 * applies it at once, so the hand begins in the click pose. ClickHandRotation and
 * ReleaseHandRotation then move all three fingers between the click pose and the recorded pose,
 * and both rely on Start having filled the fields first.
 */
using UnityEngine;

public partial class HandCtrl : MonoBehaviour
{
    public Transform finger0;
    public Transform finger1;
    public Transform finger11;

    /// <summary>
    /// Filled in Start before the click pose overwrites the transforms, so they keep the rotations
    /// set in the scene.
    /// </summary>
    private Quaternion finger0OriginalRotation;
    private Quaternion finger1OriginalRotation;
    private Quaternion finger11OriginalRotation;
    private Quaternion shouOriginalRotation;

    private Quaternion finger0ClickRotation;
    private Quaternion finger1ClickRotation;
    private Quaternion finger11ClickRotation;
    private Quaternion shouClickRotation;

    private Ray ray;
    private RaycastHit hit;
    private Vector3 HandlocalPosition;

    // Start is called before the first frame update
    void Start()
    {
        finger0OriginalRotation = finger0.localRotation;
        finger1OriginalRotation = finger1.localRotation;
        finger11OriginalRotation = finger11.localRotation;

        // The angles are in degrees relative to each finger's parent, because they are assigned to
        // localRotation.
        finger0ClickRotation = Quaternion.Euler(-12.8f, 184.4f, -124.6f);
        finger1ClickRotation = Quaternion.Euler(-5.6f, 34.5f, -50.3f);
        finger11ClickRotation = Quaternion.Euler(12.1f, 4.4f, -37f);

        finger0.localRotation  = finger0ClickRotation;
        finger1.localRotation  = finger1ClickRotation;
        finger11.localRotation = finger11ClickRotation;

        HandlocalPosition = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ReleaseHandRotation()
    {
        finger0.localRotation  = finger0OriginalRotation;
        finger1.localRotation  = finger1OriginalRotation;
        finger11.localRotation = finger11OriginalRotation;
    }

    public void ClickHandRotation()
    {
        finger0.localRotation  = finger0ClickRotation;
        finger1.localRotation  = finger1ClickRotation;
        finger11.localRotation = finger11ClickRotation;
    }
}
