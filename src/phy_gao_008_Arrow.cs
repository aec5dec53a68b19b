/*
 * Animates a press arrow centred between two mirrors. While the arrow is on layer 8 and mouseState
 * is 1, addForceTime grows toward maxAddTime. That ratio lowers and shortens the arrow, shifts its
 * colour from yellow to red and tilts the mirrors in opposite directions. When mouseState is 0, it
 * eases back, moves to layer 0 and levels the mirrors unless either one reports isSelectLookMove.
 * Both branches copy the position into tc and refresh it.
 */
using UnityEngine;

public class phy_gao_008_Arrow : MonoBehaviour
{
    public static phy_gao_008_Arrow instance;

    public float addForceTime;//加力的时间
    public float speed;
    float maxAddTime;//加力的最大时间
    float maxAngel;
    private float offset;
    private float minoffset;
    private float maxoffset;
    public Transform mirrorLeft;
    public Transform mirrorRight;
    public Material material;
    public Quaternion resetRotation;
    public TCControler tc;//平滑效果
    // Use this for initialization
    void Start()
    {
        maxAddTime = 3f;
        maxAngel = 0.5f;
        minoffset = 0.4f;
        maxoffset = 1f;
        offset = mirrorRight.position.x - mirrorLeft.position.x;
        speed = 20f;
        resetRotation = transform.rotation;
        instance = this;
        tc = GetComponent<TCControler>();
    }
    
    // Update is called once per frame
    void Update()
    {
        // Detaching keeps positions in world space, and the rotation is reset to the one captured
        // in Start.
        transform.parent = null;
        transform.rotation = resetRotation;
        offset = mirrorRight.position.x - mirrorLeft.position.x;
        if (gameObject.layer == 8 && Lab3D.mouseState == 1)//只有当转动模式时箭头才旋转
        {
            // The check runs before adding, so addForceTime can pass 3 by one frame's deltaTime
            // and the ratio can go slightly above 1.
            if (addForceTime <= maxAddTime)
            {
                addForceTime += Time.deltaTime;
            }
            //箭矢y位置随着时间而下移
            transform.position = new Vector3((mirrorLeft.position.x + mirrorRight.position.x) / 2, 0.125f - 0.07f * (addForceTime / maxAddTime), 0.02f);
            //箭矢长度随着时间而缩短
            transform.localScale = new Vector3(1, 1, 2 - 1 * (addForceTime / maxAddTime));
            //材质颜色随着时间而变化
            material.color = new Color(1f, 1f - 1f * (addForceTime / maxAddTime), 0f);
            // Above 1, the mirrors keep whatever rotation they already had.
            if (offset <= 1)
            {
                //左右镜子的角度随着时间而增大
                mirrorLeft.transform.rotation = Quaternion.Euler(maxAngel * (1 - (offset - minoffset) / (maxoffset - minoffset)) * (addForceTime / maxAddTime), 90, 0);
                mirrorRight.transform.rotation = Quaternion.Euler(-maxAngel * (1 - (offset - minoffset) / (maxoffset - minoffset)) * (addForceTime / maxAddTime), 90, 0);
            }
            tc.min = transform.position;
            tc.max = transform.position;
            tc.Refresh();
        }
        else if(Lab3D.mouseState == 0)
        {
            addForceTime = 0f;
            // The factor is 20 * deltaTime, which is about 0.33 per frame at 60 fps; Lerp clamps
            // it at 1 when a frame is longer than 0.05 s.
            transform.position = new Vector3((mirrorLeft.position.x + mirrorRight.position.x) / 2, Mathf.Lerp(transform.position.y, 0.125f, speed * Time.deltaTime), 0.02f);
            transform.localScale = new Vector3(1, 1, Mathf.Lerp(transform.localScale.z, 2, speed * Time.deltaTime));
            material.color = new Color(1, Mathf.Lerp(material.color.g, 1, speed * Time.deltaTime), 0);
            if (!mirrorLeft.GetComponent<phy_gao_008_Mirror>().isSelectLookMove
                && !mirrorRight.GetComponent<phy_gao_008_Mirror>().isSelectLookMove)
            {
                mirrorLeft.transform.rotation = Quaternion.Euler(0, 90, 0);
                mirrorRight.transform.rotation = Quaternion.Euler(0, 90, 0);
            }
            // Layer 0 keeps the press branch from running until the layer is 8 again.
            gameObject.layer = 0;
            tc.min = transform.position;
            tc.max = transform.position;
            tc.Refresh();
        }
    }
}
