/*
 * When Lab3D.typeOf3D is "NVIDIA", spawns a marker from the "NVIDIAMouse" resource at Start and
 * then moves it under the mouse every frame. The marker sits at the depth of the first physics hit
 * on the camera ray and is scaled with distance; with no hit, it sits at depth 0.82 at base scale.
 */
using UnityEngine;

/// <summary>
/// NVIDAI展示鼠标3D显示效果
/// </summary>
public class NVIDIAMouse : MonoBehaviour
{
    GameObject biaojil;
    float d0;
    float s0;
    float d1;
    float s1;
    // Start is called before the first frame update
    void Start()
    {
        if (Lab3D.typeOf3D == "NVIDIA")
        {
            biaojil = Instantiate(Resources.Load("NVIDIAMouse"), Vector3.zero, Quaternion.identity) as GameObject;
            d0 = 0.8316615f;
            s0 = 0.05f;
        }
        else
            return;
    }

    // Update is called once per frame
    void Update()
    {
        if (Lab3D.typeOf3D != "NVIDIA")
        {
            return;
        }
        if (Physics.Raycast(gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
        {
            Vector3 hitScreenPos = gameObject.GetComponent<Camera>().WorldToScreenPoint(hit.point);
            // Keeps the cursor's screen x and y but takes the z from the hit's screen position, so
            // the marker lands at the hit's depth right under the cursor.
            biaojil.transform.position = gameObject.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, hitScreenPos.z));
            d1 = Vector3.Distance(gameObject.transform.position, hit.point);
            if (d0 == 0f)
            {
                return;
            }
            // Scale grows linearly with distance, e.g. at d1 = 2 × d0 this gives s1 = 2 × 0.05 =
            // 0.1.
            s1 = Mathf.Abs(d1 * s0 / d0);
            biaojil.transform.localScale = new Vector3(s1, s1, s1);
            return;
        }
        biaojil.transform.position = gameObject.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.82f));
        biaojil.transform.localScale = new Vector3(s0, s0, s0);
    }
}
