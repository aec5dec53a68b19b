/*
 * Drives a draggable rod in a physics lab scene that holds a charge value and shows markers under
 * go_DianHe. Update tracks dragging while the object is on layer 8 and mouseState is 1; on release
 * it resets the layer and clears ShowLine.UseObj. Touching CoverB charges the rod, disables its
 * colliders and plays its animation. Touching CoverA or OtherCover afterwards shows marker 2 and
 * calls BangJieChu on the phy_gao_104 singleton.
 */
using System.Collections;
using UnityEngine;

public class phy_gao_104_Bang : MonoBehaviour
{
    private const string OtherCoverName = "OtherCover";

    public Transform go_DianHe;

    public float value_FuDian;

    public float maxValue;

    bool isMoving;

    Animation am;

    Rigidbody rb;

    Collider[] cd;

    // Use this for initialization
    void Start()
    {
        am = GetComponent<Animation>();
        rb = GetComponent<Rigidbody>();
        cd = GetComponents<Collider>();
        for (int i = 0; i < go_DianHe.childCount; i++)
        {
            go_DianHe.GetChild(i).gameObject.SetActive(false);
        }
        value_FuDian = 0f;
        isMoving = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Layer 8 marks the object as picked up; a frame without it (or without mouseState 1) ends
        // the drag once.
        if (this.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isMoving = true;
        }
        else if (isMoving)
        {
            isMoving = false;
            this.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    private void FixedUpdate()
    {
        // Zeroing velocity each physics step keeps the rigidbody from carrying momentum between
        // frames.
        rb.velocity = Vector3.zero;
    }

    public void QingChuDianHe()
    {
        for (int i = 0; i < go_DianHe.childCount; i++)
        {
            go_DianHe.GetChild(i).gameObject.SetActive(false);
        }
        value_FuDian = 0f;
    }

    public void ResetState()
    {
        // Restores the fixed starting pose before clearing markers and charge.
        this.transform.position = new Vector3(-0.4f, 0.0382f, 0);
        this.transform.eulerAngles = Vector3.zero;
        transform.Find("YouHeDeng2_Red").gameObject.SetActive(false);
        for (int i = 0; i < go_DianHe.childCount; i++)
        {
            go_DianHe.GetChild(i).gameObject.SetActive(false);
        }
        if (cd.Length != 0)
        {
            for (int i = 0; i < cd.Length; i++)
            {
                cd[i].enabled = true;
            }
        }
        value_FuDian = 0;

        am.Stop();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "CoverA" || other.gameObject.name == OtherCoverName)
        {
            // Requires a nonzero charge, so this only fires after CoverB has set one, and not
            // while the lab value is -50.
            if (phy_gao_104.instance.value != -50f && value_FuDian != 0)
            {
                // Assumes go_DianHe has at least three children; GetChild throws otherwise.
                go_DianHe.GetChild(0).gameObject.SetActive(false);
                go_DianHe.GetChild(1).gameObject.SetActive(false);
                go_DianHe.GetChild(2).gameObject.SetActive(true);
                phy_gao_104.instance.BangJieChu();
            }
        }
        else if (other.gameObject.name == "CoverB")
        {
            // With maxValue 5 the charge becomes -5.
            value_FuDian = -maxValue;
            this.gameObject.layer = 0;
            ShowLine.UseObj = null;
            ShowLine.ObjInHandforRay = null;
            if (cd.Length != 0)
            {
                for (int i = 0; i < cd.Length; i++)
                {
                    cd[i].enabled = false;
                }
            }
            transform.Find("YouHeDeng2_Red").gameObject.SetActive(false);
            am.Play();
            // Colliders stay off until AnimationStop re-enables them four seconds later, so no
            // trigger fires in that time.
            StartCoroutine(AnimationStop());
        }
    }

    public void ShowDianHe1()
    {
        go_DianHe.GetChild(2).gameObject.SetActive(true);
    }
    public void ShowDianHe2()
    {
        go_DianHe.GetChild(1).gameObject.SetActive(true);
    }
    public void ShowDianHe3()
    {
        go_DianHe.GetChild(0).gameObject.SetActive(true);
    }

    IEnumerator AnimationStop()
    {
        yield return new WaitForSeconds(4f);
        for (int i = 0; i < cd.Length; i++)
        {
            cd[i].enabled = true;
        }
    }
}
