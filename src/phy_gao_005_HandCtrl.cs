/*
 * Moves a hand model beside the GangChi body and drives the drop. Start records the finger
 * rotations and the hand's offset from GangChi. This relies on GangChi.instance, which GangChi
 * sets in Awake. While GangChi is on layer 8 and Lab3D.mouseState is 1, Update snaps the hand back
 * to the body, clears StartButton's catch state, sets both button texts to the reset label and
 * opens the fingers. While the hand itself is on layer 8, the run has not started and the body
 * rests at originalPosition, the hand slides only vertically next to the body. Otherwise, a
 * mouseState of 1 calls StartButton.StartDrop.
 */
using Valve.VR;
using UnityEngine;
using DG.Tweening;

public partial class phy_gao_005_HandCtrl : MonoBehaviour
{
    public static phy_gao_005_HandCtrl instance;

    public Transform finger0;
    public Transform finger1;
    public Transform finger11;

    public Quaternion finger0OriginalRotation;
    public Quaternion finger1OriginalRotation;
    public Quaternion finger11OriginalRotation;

    public Quaternion finger0ClickRotation;
    public Quaternion finger1ClickRotation;
    public Quaternion finger11ClickRotation;

    public Quaternion shouOriginalRotation;
    public Quaternion shouClickRotation;
    public Vector3 offset, resetOffset;

    private float y;

    void Start()
    {
        instance = this;

        finger0OriginalRotation = finger0.localRotation;
        finger1OriginalRotation = finger1.localRotation;
        finger11OriginalRotation = finger11.localRotation;

        finger0ClickRotation = Quaternion.Euler(-12.8f, 184.4f, -124.6f);
        finger1ClickRotation = Quaternion.Euler(-5.6f, 34.5f, -50.3f);
        finger11ClickRotation = Quaternion.Euler(12.1f, 4.4f, -37);

        shouOriginalRotation = Quaternion.Euler(0, 20, 90);
        shouClickRotation = Quaternion.Euler(0, 57, 90);

        // Both offsets start from the same difference. Only offset changes later, when the hand
        // slides.
        offset = transform.position- GangChi.instance.transform.position;
        resetOffset= transform.position - GangChi.instance.transform.position;
    }

    void Update()
    {
        // While CameraMain_S.IsChange is set and this hand is ShowLine.UseObj, the hand's rotation
        // is held at the open pose.
        if (CameraMain_S.IsChange)
        {
            if (ShowLine.UseObj == gameObject)
            {
                transform.rotation = Quaternion.Euler(0, 20, 90);
            }
        }

        if (GangChi.instance.gameObject.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                transform.position = GangChi.instance.transform.position + offset;
                GangChi.instance.transform.GetComponent<Rigidbody>().useGravity = false;

                StartButton.instance.catched = false;
                StartButton.catchTime = 0;
                StartButton.instance.startText.text = Lab3D.languagesDic["复位"];
                StartButton.instance.vrstartText.text = Lab3D.languagesDic["复位"];

                transform.rotation = shouOriginalRotation;
                finger0.localRotation = finger0OriginalRotation;
                finger1.localRotation = finger1OriginalRotation;
                finger11.localRotation = finger11OriginalRotation;

                // After the offset snap, x is realigned to StartButton.gangchi plus 0.135 and z to
                // the body, so only y keeps the offset. The return skips all later handling this
                // frame.
                transform.position = new Vector3(StartButton.instance.gangchi.position.x + 0.135f, transform.position.y, GangChi.instance.transform.position.z);
                return;
            }
        }

        if (gameObject.layer == 8)
        {
            if (!StartButton.instance.isStart)
            {
                // Unity's Vector3 equality allows a tiny tolerance, so a body that has moved away
                // from originalPosition goes past this block to the drop check.
                if (GangChi.instance.transform.position == GangChi.instance.originalPosition)
                {
                    if (!StartButton.instance.catched)
                    {
                        // For example, with the body at y 0.6, the hand's y is kept between 0.53
                        // and 0.83, and x stays 0.135 to the side. The new offset is stored so
                        // that a later snap keeps this height.
                        y = Mathf.Clamp(this.transform.position.y, GangChi.instance.transform.position.y - 0.07f, GangChi.instance.transform.position.y + 0.23f);
                        transform.position = new Vector3(GangChi.instance.transform.position.x + 0.135f, y, GangChi.instance.transform.position.z);
                        offset = transform.position - GangChi.instance.transform.position;
                    }
                    else if (Lab3D.mouseState == 1)
                    {
                        StartButton.instance.catched = false;

                        transform.rotation = shouOriginalRotation;
                        finger0.localRotation = finger0OriginalRotation;
                        finger1.localRotation = finger1OriginalRotation;
                        finger11.localRotation = finger11OriginalRotation;

                        transform.position = new Vector3(StartButton.instance.gangchi.position.x + 0.135f, transform.position.y, GangChi.instance.transform.position.z);
                    }
                    return;
                }
            }

            // This is reached once the run has started or the body has left originalPosition.
            if (Lab3D.mouseState == 1)
            {
                StartButton.instance.StartDrop();
            }
        }
    }
}
