/*
 * Aims a pen-shaped light source, traces its beam through up to two reflections, and uses the
 * traced path to place markers where the beam meets a target. Each frame the rigidbody is stilled,
 * and a direction handle is clamped and used to turn the pen. A ray cast from just ahead of the
 * pen is then traced. Hits on surfaces with one looked-up name are reflected into the lightFirst
 * and lightSecond beams, each stretched to its segment length. While the shared phy_gao_008 light
 * flag is on, shifted copies of the rays are cast again in the order second, first, main. The
 * first of these that meets a surface with a second looked-up name moves the camera and image
 * markers to that hit's height.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using vJiGl01UUJfXfNWas3;

public partial class phy_gao_008_Pen : MonoBehaviour
{
    public Transform dir;
    public Transform mirrorLeft;
    public Transform lightFather;
    public Transform lightFirst;
    public Transform lightSecond;
    public Transform gangchi;
    public Transform gangchiImage;
    public Transform vrgangchiImage;

    public Transform gangchiCamera;
    public Transform vrgangchiCamera;

    public float posX;
    public float posY;
    public float posZ;
    public float dirY;
    public float dirX;
    public float distance;
    public float distanceFisrt;
    public float distanceSecond;
    public float dirOffset;

    /// <summary>
    /// These hits persist between frames, and the second stage builds its rays from whatever hit
    /// and hitFirst hold after the beam stage.
    /// </summary>
    RaycastHit hit;
    RaycastHit hitFirst;
    RaycastHit hitSecond;
    Ray ray;
    Ray rayFirst;
    Ray raySecond;
    Rigidbody penRigid;
    Vector3 dirFirst, dirSecond;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        penRigid = GetComponent<Rigidbody>();

        // Half-width of the handle's x range around the pen and its rest distance ahead of the
        // pen. It is set here, so any inspector value is replaced.
        dirOffset = 0.1f;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Zeroing both velocities each frame stops physics from drifting or spinning the pen, so
        // only this code and dragging move it.
        penRigid.velocity = Vector3.zero;
        penRigid.angularVelocity = Vector3.zero;

        // For example, a pen at x 0.5 confines the handle to 0.4 to 0.6, and the next line pins
        // the handle's z at -0.03.
        dirX = Mathf.Clamp(dir.position.x, base.transform.position.x - dirOffset, base.transform.position.x + dirOffset);

        dir.position = new Vector3(dirX, dir.position.y, -0.03f);

        if (this.dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Passing Vector3.back as the up hint fixes the pen's roll while it turns to face the
            // dragged handle.
            base.transform.LookAt(dir, Vector3.back);
        }

        if (Lab3D.mouseState == 0)
        {
            // With the mouse in state 0, the handle snaps back to 0.1 ahead of the pen along its
            // facing, so the next drag starts from there.
            dir.position = base.transform.position + base.transform.forward * dirOffset;
            dir.transform.LookAt(base.transform.position);
        }

        ray = new Ray(base.transform.position + base.transform.forward * 0.11f, base.transform.forward);

        // The beam is traced only when the main ray hits something and the light flag is on.
        // Otherwise both reflections are hidden and the main beam takes a fixed y scale of 10.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity) && phy_gao_008.instance.islightOn)
        {
            if (hit.collider.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42156))
            {
                // Rotating the normal by the turn that carries the reversed incoming direction
                // onto the normal gives the mirror reflection. For example, incoming (1,-1,0)/√2
                // on a floor with normal (0,1,0) is 45° from the normal when reversed, and turning
                // the normal a further 45° yields (1,1,0)/√2.
                dirFirst = Quaternion.FromToRotation(-base.transform.forward, hit.normal) * hit.normal;
                rayFirst = new Ray(hit.point, dirFirst);

                lightFirst.gameObject.SetActive(true);
                lightFirst.transform.position = hit.point;
                lightFirst.transform.LookAt(hit.point + dirFirst);

                if (Physics.Raycast(rayFirst, out hitFirst, Mathf.Infinity))
                {
                    if (hitFirst.collider.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42156))
                    {
                        // The same reflection rule is applied to the first reflected direction at
                        // the second hit.
                        dirSecond = Quaternion.FromToRotation(-dirFirst, hitFirst.normal) * hitFirst.normal;

                        raySecond = new Ray(hitFirst.point, dirSecond);

                        lightSecond.gameObject.SetActive(true);
                        lightSecond.transform.position = hitFirst.point;
                        lightSecond.transform.LookAt(hitFirst.point + dirSecond);

                        if (Physics.Raycast(raySecond, out hitSecond, Mathf.Infinity))
                        {
                            distanceSecond = (hitSecond.point - hitFirst.point).magnitude;
                            lightSecond.localScale = new Vector3(lightSecond.localScale.x, lightSecond.localScale.y, distanceSecond);
                        }
                        else
                        {
                            // A segment that hits nothing gets a fixed length of 3 instead of a
                            // measured one.
                            lightSecond.localScale = new Vector3(lightSecond.localScale.x, lightSecond.localScale.y, 3);
                        }
                    }
                    else
                    {
                        lightSecond.gameObject.SetActive(false);
                    }

                    distanceFisrt = (hitFirst.point - hit.point).magnitude;
                    lightFirst.localScale = new Vector3(lightFirst.localScale.x, lightFirst.localScale.y, distanceFisrt);
                }
                else
                {
                    lightFirst.localScale = new Vector3(lightFirst.localScale.x, lightFirst.localScale.y, 3);
                    lightSecond.gameObject.SetActive(false);
                }
            }
            else
            {
                lightFirst.gameObject.SetActive(false);
                lightSecond.gameObject.SetActive(false);
            }

            distance = (hit.point - this.transform.position).magnitude;
            // The main beam is scaled in y by distance over 0.3, so a hit 0.6 away gives a scale
            // of 2.
            lightFather.localScale = new Vector3(lightFather.localScale.x, distance / 0.3f, lightFather.localScale.z);
        }
        else
        {
            lightFirst.gameObject.SetActive(false);
            lightSecond.gameObject.SetActive(false);
            lightFather.localScale = new Vector3(lightFather.localScale.x, 10, lightFather.localScale.z);
        }

        // With the light off nothing below runs, so the target markers keep whatever state they
        // had.
        if (!phy_gao_008.instance.islightOn)
        {
            return;
        }

        // The rays are shifted 0.005 along world z and recast to find the target. When the beam
        // stage found no hit this frame, hit and hitFirst still hold values from an earlier frame.
        raySecond = new Ray(hitFirst.point + Vector3.forward * 0.005f, dirSecond);
        rayFirst = new Ray(hit.point + Vector3.forward * 0.005f, dirFirst);
        ray = new Ray(base.transform.position + base.transform.forward * 0.11f + Vector3.forward * 0.005f, base.transform.forward);

        // These draw unit-length debug lines in the Scene view only and change nothing else.
        UnityEngine.Debug.DrawRay(base.transform.position + base.transform.forward * 0.11f + Vector3.forward * 0.005f, base.transform.forward);
        UnityEngine.Debug.DrawRay(hit.point + Vector3.forward * 0.005f, dirFirst);
        UnityEngine.Debug.DrawRay(hitFirst.point + Vector3.forward * 0.005f, dirSecond);

        // Priority goes from the last segment back. The second reflected ray counts only while its
        // beam is shown, then the first, then the main ray.
        if (Physics.Raycast(raySecond, out hitSecond, Mathf.Infinity) && lightSecond.gameObject.activeSelf)
        {
            // If the second ray meets something not named as the target, the markers are left
            // unchanged and no lower-priority ray is tried.
            if (hitSecond.collider.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42164))
            {
                gangchiImage.gameObject.SetActive(true);
                vrgangchiImage.gameObject.SetActive(true);

                // The camera marker moves only while addForceTime on the arrow singleton is 0. The
                // VR camera and image follow on every matching hit.
                if (phy_gao_008_Arrow.instance.addForceTime == 0)
                {
                    // The camera sits 0.017 below the hit height, while the VR image below is
                    // offset 0.05 in x from the target.
                    gangchiCamera.position = new Vector3(gangchi.position.x, hitSecond.point.y - 0.017f, -0.07f);
                }
                vrgangchiCamera.position = new Vector3(gangchi.position.x, hitSecond.point.y, -0.05f);
                vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hitSecond.point.y, gangchi.position.z);
            }
        }
        else if (Physics.Raycast(rayFirst, out hitFirst, Mathf.Infinity) && lightFirst.gameObject.activeSelf)
        {
            if (hitFirst.collider.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42164))
            {
                gangchiImage.gameObject.SetActive(true);
                vrgangchiImage.gameObject.SetActive(true);

                if (phy_gao_008_Arrow.instance.addForceTime == 0)
                {
                    gangchiCamera.position = new Vector3(gangchi.position.x, hitFirst.point.y - 0.017f, -0.07f);
                }
                vrgangchiCamera.position = new Vector3(gangchi.position.x, hitFirst.point.y, -0.05f);
                vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hitFirst.point.y, gangchi.position.z);
            }
            else if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                if (hit.collider.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42164))
                {
                    gangchiImage.gameObject.SetActive(true);
                    vrgangchiImage.gameObject.SetActive(true);

                    if (phy_gao_008_Arrow.instance.addForceTime == 0)
                    {
                        gangchiCamera.position = new Vector3(gangchi.position.x, hit.point.y - 0.017f, -0.07f);
                    }
                    vrgangchiCamera.position = new Vector3(gangchi.position.x, hit.point.y, -0.05f);
                    vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hit.point.y, gangchi.position.z);
                }
                else
                {
                    gangchiImage.gameObject.SetActive(false);
                    vrgangchiImage.gameObject.SetActive(false);
                }
            }
        }
        else if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            if (hit.collider.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42164))
            {
                gangchiImage.gameObject.SetActive(true);
                vrgangchiImage.gameObject.SetActive(true);

                if (phy_gao_008_Arrow.instance.addForceTime == 0)
                {
                    gangchiCamera.position = new Vector3(gangchi.position.x, hit.point.y - 0.017f, -0.07f);
                }
                vrgangchiCamera.position = new Vector3(gangchi.position.x, hit.point.y, -0.05f);
                vrgangchiImage.position = new Vector3(gangchi.position.x + 0.05f, hit.point.y, gangchi.position.z);
            }
            else
            {
                gangchiImage.gameObject.SetActive(false);
                vrgangchiImage.gameObject.SetActive(false);
            }
        }
        else
        {
            gangchiImage.gameObject.SetActive(false);
            vrgangchiImage.gameObject.SetActive(false);
        }
    }

}
