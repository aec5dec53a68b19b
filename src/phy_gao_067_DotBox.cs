/*
 * Tracks one box for the shared phy_gao_067 instance. It holds the box upright and adds it to
 * onTaiChengCount while it rests in the y band 0.35 to 0.4. Once the box leaves the area it moves
 * under dropDotTra and lowers dotCurNum, and its hits on ChongjiQi are counted.
 */
using UnityEngine;

public partial class phy_gao_067_DotBox : MonoBehaviour
{
    Rigidbody rigid;
    Vector3 resetPos;
    SphereCollider collider;
    bool onTaiCheng;
    void Start()
    {
        resetPos = transform.position;
        rigid = GetComponent<Rigidbody>();
        collider = GetComponent<SphereCollider>();
        onTaiCheng = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.localRotation != Quaternion.identity)
        {
            transform.localRotation = Quaternion.identity;
        }
        // The onTaiCheng flag makes a resting box count once; it counts only when yuanTong is on
        // layer 0 and away from its reset position.
        if (Mathf.Abs(rigid.velocity.y) < 0.001f && transform.position.y > 0.35f && transform.position.y < 0.4f && !onTaiCheng
            && phy_gao_067.instance.yuanTong.gameObject.layer == 0
            && phy_gao_067.instance.yuanTong.position != phy_gao_067.instance.yuanTongResetPos)
        {
            phy_gao_067.instance.onTaiChengCount++;
            onTaiCheng = true;
        }
        else if (onTaiCheng && transform.position.y < 0.35f)
        {
            // Falling below 0.35 undoes the earlier increment, so the count stays balanced.
            phy_gao_067.instance.onTaiChengCount--;
            onTaiCheng = false;
        }
        if (transform.position.x > phy_gao_067.instance.dotTra.position.x + phy_gao_067.instance.offsetX
            || transform.position.y < phy_gao_067.instance.dotTra.position.y - phy_gao_067.instance.offsetX)
        {
            if (rigid.useGravity)
            {
                // The parent check keeps dotCurNum from dropping again on later frames.
                if (transform.parent != phy_gao_067.instance.dropDotTra)
                {
                    transform.parent = phy_gao_067.instance.dropDotTra;
                    phy_gao_067.instance.dotCurNum -= 1;
                }
            }
        }
    }
    public void Reset()
    {
        transform.position = resetPos;
        rigid.useGravity = false;
        rigid.velocity = Vector3.zero;
        onTaiCheng = false;
        collider.enabled = false;
    }
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "ChongjiQi")
        {
            phy_gao_067.instance.onChongJiCount++;
        }
    }
}
