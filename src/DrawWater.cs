/*
 * Lays a chain of copies of the water object along a quadratic Bézier curve that runs from V0 to
 * V1 and bends toward A0, then reshapes that chain every frame. drawwater must run first: it
 * creates the segments into waterlist, sets MoveSpeed and turns on isdrawwater. Update then
 * repositions the same segments by index while sliding V1 and A0, so the curve keeps moving.
 * DelWater destroys the segments and turns the update off again.
 */
using System.Collections.Generic;
using UnityEngine;
using EncryptedStrings = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public class DrawWater : MonoBehaviour
{
    /// <summary>
    /// Start point of the curve; V1 is its end point and A0 the control point that bends it.
    /// </summary>
    public GameObject V0 = default;

    public GameObject V1 = default;

    public GameObject A0 = default;

    public GameObject water = default;

    public GameObject waterParent = default;

    private List<GameObject> waterlist = default;

    public bool isdrawwater = default;

    private float perTime = default;

    private float MoveSpeed = default;

    /// <summary>
    /// Step in the curve parameter between neighbouring segments. Stepping t from 0 while it stays
    /// below 1 gives about 50 segments. Update and drawwater use the same loop, so they visit the
    /// same list indices.
    /// </summary>
    private float jianxi = 0.02f;

    private int List_int = default;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
    {
        perTime = 0.01f;
        isdrawwater = false;
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Update()
    {
        if (!isdrawwater)
        {
            return;
        }

        // The index restarts at 0 every frame, so the segments that drawwater made are moved in
        // the same order rather than added again.
        List_int = 0;
        float t = 0f;
        while (t < 1f)
        {
            Debug.DrawLine(po(t, V0, V1, A0), po(t + jianxi, V0, V1, A0), Color.black);
            Debug.DrawLine(V0.transform.position, A0.transform.position, Color.green);
            Debug.DrawLine(A0.transform.position, V1.transform.position, Color.green);
            waterlist[List_int].transform.position = po(t, V0, V1, A0);
            waterlist[List_int].transform.forward = po(t + jianxi, V0, V1, A0) - po(t, V0, V1, A0);
            // Each segment points at the next sample and is stretched along its local z by the gap
            // to it. The factor is 150 here, against 110 when the segment is first created.
            waterlist[List_int].transform.localScale = new Vector3(0.6f, 0.6f, Vector3.Distance(po(t + jianxi, V0, V1, A0), po(t, V0, V1, A0)) * 150f);
            List_int++;
            t += jianxi;
        }

        // With MoveSpeed 0.1 (speedtime 3), V1 slides 1.5 units per second and A0 1.1 units per
        // second along their local right axes. A0 also sinks slowly, so the arc changes shape
        // every frame.
        V1.transform.Translate(Vector3.right * Time.deltaTime * MoveSpeed * 15f);
        A0.transform.Translate(Vector3.right * Time.deltaTime * MoveSpeed * 11f);
        A0.transform.Translate(Vector3.down * Time.deltaTime * 0.002f);
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private Vector3 po(float t, GameObject v0, GameObject v1, GameObject a0)
    {
        Vector3 point = default;
        point.x = t * t * (v1.transform.position.x - 2f * a0.transform.position.x + v0.transform.position.x) + v0.transform.position.x + 2f * t * (a0.transform.position.x - v0.transform.position.x);
        point.y = t * t * (v1.transform.position.y - 2f * a0.transform.position.y + v0.transform.position.y) + v0.transform.position.y + 2f * t * (a0.transform.position.y - v0.transform.position.y);
        point.z = t * t * (v1.transform.position.z - 2f * a0.transform.position.z + v0.transform.position.z) + v0.transform.position.z + 2f * t * (a0.transform.position.z - v0.transform.position.z);
        return point;
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void drawwater(float speedtime)
    {
        waterParent.SetActive(value: true);
        float t = 0f;
        while (t < 1f)
        {
            // The template is activated first so that every copy starts out active.
            water.SetActive(value: true);
            GameObject waterItem = Object.Instantiate(water);
            waterItem.transform.localScale = new Vector3(0.6f, 0.6f, Vector3.Distance(po(t + jianxi, V0, V1, A0), po(t, V0, V1, A0)) * 110f);
            waterItem.transform.position = po(t, V0, V1, A0);
            waterItem.transform.forward = po(t + jianxi, V0, V1, A0) - po(t, V0, V1, A0);
            waterItem.transform.SetParent(waterParent.transform);
            waterItem.transform.name = EncryptedStrings.Get(84900);
            waterlist.Add(waterItem);
            List_int++;
            t += jianxi;
        }

        isdrawwater = true;
        MoveSpeed = 0.3f / speedtime;
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DelWater()
    {
        waterParent.SetActive(value: false);
        for (int i = 0; i < waterlist.Count; i++)
        {
            Object.Destroy(waterlist[i]);
        }

        waterlist.Clear();
        isdrawwater = false;
    }
}
