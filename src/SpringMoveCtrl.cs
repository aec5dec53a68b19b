/*
 * Drives a spring's two spline control points, child 1 and child 3, along local x. While the car
 * moves and is balanced, they copy the x of a follower transform. Once out of range, they switch
 * to a decaying back-and-forth swing that settles at zero. FixedUpdate reads state on
 * Instance021.instance, and Start must run first to set up the points and follower.
 */
using System.Collections;
using UnityEngine;

public class SpringMoveCtrl : MonoBehaviour
{
    public bool LineMove;

    public Transform CP001;

    public Transform CP003;

    public Transform CP001Follow;

    public float MoveDis;

    public bool IsSpringInTheCar;

    private void Start()
    {
        CP001 = base.transform.GetChild(1);
        CP003 = base.transform.GetChild(3);
        // With no follower assigned, a clone of CP001 is parented under Cylineder004, and its
        // CurvySplineSegment component is removed.
        if (CP001Follow == null)
        {
            CP001Follow = Object.Instantiate(CP001);
            CP001Follow.transform.parent = Instance021.instance.Cylineder004.transform;
            Object.Destroy(CP001Follow.GetComponent<CurvySplineSegment>());
            CP001Follow.transform.position = CP001.transform.position;
        }
        else
        {
            CP001Follow.transform.position = new Vector3(CP001Follow.transform.position.x, CP001.transform.position.y, CP001Follow.transform.position.z);
        }
    }

    private void FixedUpdate()
    {
        // This sets the global physics step for the whole game, not just this object.
        Time.fixedDeltaTime = 0.02f;
        if (LineMove)
        {
            // Moves each point at most 10 units per step toward x = -MoveDis. MoveTowards lands
            // exactly on the target, so the equality test below can succeed.
            CP001.localPosition = Vector3.MoveTowards(CP001.localPosition, new Vector3(0f - MoveDis, 0f, 0f), 10f);
            CP003.localPosition = Vector3.MoveTowards(CP003.localPosition, new Vector3(0f - MoveDis, 0f, 0f), 10f);
            if (CP001.transform.localPosition.x == 0f - MoveDis)
            {
                // Flips the target side and shrinks it by 10. From -62 the targets run 62, -52, 42
                // … -12, 2, then 0. At 0, child 5 is activated on every later step.
                MoveDis = CP001.transform.localPosition.x;
                if (MoveDis == 0f)
                {
                    base.transform.GetChild(5).gameObject.SetActive(value: true);
                }
                if (Mathf.Abs(MoveDis) <= 5f)
                {
                    MoveDis = 0f;
                }
                if (MoveDis > 0f)
                {
                    MoveDis -= 10f;
                }
                if (MoveDis < 0f)
                {
                    MoveDis += 10f;
                }
            }
            return;
        }
        if (!Instance021.instance._phy_gao_021.isBalance || !Instance021.instance._phy_gao_021.TheCarMove)
        {
            return;
        }
        // Follows CP001Follow only while local x is at most 62 and not 0.
        if (CP001.transform.localPosition.x <= 62f && CP001.transform.localPosition.x != 0f)
        {
            CP001.position = new Vector3(CP001Follow.transform.position.x, CP001.transform.position.y, CP001.transform.position.z);
            CP003.position = new Vector3(CP001Follow.transform.position.x, CP003.transform.position.y, CP003.transform.position.z);
            return;
        }
        if (Instance021.instance._phy_gao_021.Car.activeSelf)
        {
            LineMove = true;
            // A MoveDis of -62 makes the first swing target x = 62.
            MoveDis = -62f;
        }
    }

    public void RefershSpring()
    {
        // Puts both points back at local x = -62 and keeps their y and z.
        CP001.localPosition = new Vector3(-62f, CP001.localPosition.y, CP001.localPosition.z);
        CP003.localPosition = new Vector3(-62f, CP003.localPosition.y, CP003.localPosition.z);
        StartCoroutine(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(53702));
    }

    private IEnumerator RefershSpringIE()
    {
        // Waits 0.02 s, one default physics step, before it rebuilds the mesh.
        yield return new WaitForSeconds(0.02f);
        transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51336)).GetComponent<SplinePathMeshBuilder>().Refresh();
    }
}
