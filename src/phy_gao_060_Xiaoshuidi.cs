/*
 * Grows a drop from zero scale, then enables gravity so it falls; on touching any trigger it
 * destroys itself and updates the shared phy_gao_060 state, counting the drop while measuring or
 * moving zhusheqi and starting isDonghua.
 */
using UnityEngine;

public class phy_gao_060_Xiaoshuidi : MonoBehaviour
{
    float scale;
    // Start is called before the first frame update
    void Start()
    {
        scale = 0;
    }

    // Update is called once per frame
    void Update()
    {
        float Speed = 0.2f;
        // At 0.2 per second from zero, scale passes 0.002 after about 0.01 seconds.
        if (transform.localScale.x < 0.002f)
        {
            scale += Speed * Time.deltaTime;
        }
        else { GetComponent<Rigidbody>().useGravity = true; }
        transform.localScale = new Vector3(scale, scale, scale);
    }


    public void OnTriggerEnter(Collider other)
    {
        // Destroy happens at frame end, so the updates below still run.
        Destroy(gameObject);

        if (phy_gao_060.instance.isCeliang == true)
        {


            phy_gao_060.instance.shuidiNum++;
            phy_gao_060.instance.isCreat = true;
            phy_gao_060.instance.scaleL += 0.01069f;
        }
        if (phy_gao_060.instance.isDiye == true)
        {
            phy_gao_060.instance.isDonghua = true;
            phy_gao_060.instance.zhusheqi.transform.position = new Vector3(.6f, .016f, -.2f);
            phy_gao_060.instance.zhusheqi.transform.eulerAngles = new Vector3(-90, 90, 0);
            // Clearing isDiye keeps later drops from moving zhusheqi again.
            phy_gao_060.instance.isDiye = false;
        }


    }
}
