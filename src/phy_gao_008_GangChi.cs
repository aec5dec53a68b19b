/*
 * Each frame pins the ruler by forcing a fixed rotation and zeroing its rigidbody velocity, then
 * hides both ruler images while it is on layer 8 and mouseState is 1.
 */
using UnityEngine;

public class phy_gao_008_GangChi : MonoBehaviour
{
    private Rigidbody gangchiRigid;
    public Transform gangchiImage;
	public Transform vrgangchiImage;
    public TCControler gangchiTc;
    public Transform rightMirror;
    // Use this for initialization
    void Start()
    {
        gangchiRigid = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Euler(180, 0, 90);
        gangchiRigid.velocity = Vector3.zero;
        if (gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            gangchiImage.gameObject.SetActive(false);
            vrgangchiImage.gameObject.SetActive(false);
        }
    }
}
