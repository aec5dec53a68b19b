/*
 * Drives a press-and-hold gauge on a front or back arrow. While the arrow is on layer 8 and
 * pressed, a timer grows toward maxAddTime and scales the red bar. It also pulls the front and
 * back parts together and shifts the material from yellow to red. When mouseState returns to 0,
 * everything eases back and the timer resets.
 */
using UnityEngine;

public class phy_gao_106_ArrowFrontBack : MonoBehaviour
{
    public Transform front;
    public Transform back;
    public Transform red;
    public Material material;
    public float addForceTime;
    public float maxAddTime;
    public float redScaleY;
    public float speed;
    public float redRadius;
    public TCControler tc;
    private void Start()
    {
        tc = GetComponent<TCControler>();
        addForceTime = 0;
        maxAddTime = 3;
        speed = 3;
        redRadius = 0.003f;
    }
    private void Update()
    {
        // The arrow is detached from any parent and its rotation is reset by object name every
        // frame, so parent motion cannot turn it.
        transform.parent = null;
        if (transform.name== "Color_Arrow_Backward")
        {
            transform.rotation = Quaternion.Euler(-180, 0, 0);
        }
        else if(transform.name== "Color_Arrow_Forward")
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        if (gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // A zero timer marks the first pressed frame, so the red bar's starting height is
            // captured once per press.
            if (addForceTime == 0)
                redScaleY = red.localScale.y;
            // The check runs before the add, so the timer can pass maxAddTime by one frame and the
            // ratio can end slightly above 1.
            if (addForceTime <= maxAddTime)
                addForceTime += Time.deltaTime;
            // With t = addForceTime/maxAddTime, at 1.5 of 3 s t is 0.5. That gives front z -0.175,
            // back z 0.175, z scales 1.5 and green 0.5.
            red.localScale = new Vector3(redRadius, redScaleY + (0.08f - redScaleY) * (addForceTime / maxAddTime), redRadius);
            front.position = new Vector3(0, 0.1f, -0.2f + 0.05f * (addForceTime / maxAddTime));
            back.position = new Vector3(0, 0.1f, 0.2f - 0.05f * (addForceTime / maxAddTime));
            front.localScale = new Vector3(2, 2, 2 - 1 * (addForceTime / maxAddTime));
            back.localScale = new Vector3(2, 2, 2 - 1 * (addForceTime / maxAddTime));
            material.color = new Color(1, 1 - 1 * (addForceTime / maxAddTime), 0);
            // The TCControler bounds are collapsed to the arrow's current position.
            tc.min = transform.position;
            tc.max = transform.position;
            tc.Refresh();
        }
        else if (0 == Lab3D.mouseState)
        {
            // After release, each value eases toward its rest (z ±0.2, scale 2, yellow, red height
            // 0.05) by a speed*deltaTime share per frame. Mouse states other than 0 that are not a
            // layer-8 press leave everything frozen.
            front.position = new Vector3(0, 0.1f, Mathf.Lerp(front.position.z, -0.2f, speed * Time.deltaTime));
            back.position = new Vector3(0, 0.1f, Mathf.Lerp(back.position.z, 0.2f, speed * Time.deltaTime));
            front.localScale = new Vector3(2, 2, Mathf.Lerp(front.localScale.z, 2, speed * Time.deltaTime));
            back.localScale = new Vector3(2, 2, Mathf.Lerp(back.localScale.z, 2, speed * Time.deltaTime));
            material.color = new Color(1, Mathf.Lerp(material.color.g, 1, speed * Time.deltaTime), 0);
            addForceTime = 0;
            red.localScale = new Vector3(redRadius, Mathf.Lerp(red.localScale.y, 0.05f, speed * Time.deltaTime), redRadius);
        }
    }
}
