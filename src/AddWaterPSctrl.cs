/*
 * Each physics step, sets this object's height from WaterY's vertical scale (scale y 1 gives 0.4),
 * keeping x and zeroing z.
 */
using UnityEngine;

public class AddWaterPSctrl : MonoBehaviour {
    public Transform WaterY;
	// Use this for initialization
	void Start () {
	
	}


    void FixedUpdate()
    {
        transform.position = new Vector3(transform.position.x, 0.2f * WaterY.localScale.y + 0.2f, 0);
    }
}
