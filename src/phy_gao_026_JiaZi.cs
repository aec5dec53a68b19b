/*
 * Clamps this clip object onto a contact point it touches, then moves the control points of that
 * clip's wire path, held on the shared phy_gao_026 instance. OnTriggerStay does the attaching. It
 * ignores contacts while the clip is already locked, then disables the point's BoxCollider, sets
 * isLock and keeps the point in lockTra. Update later turns that collider back on and forgets the
 * point once isLock reads false again. Which control points move, and to which fixed local
 * positions, depends on showObj's name, this object's name and the sign of its world x.
 */
using UnityEngine;

public class phy_gao_026_JiaZi : MonoBehaviour
{
    /// <summary>
    /// Set only by a successful attach; while true, every further trigger contact is ignored.
    /// </summary>
    public bool isLock = false;
    /// <summary>
    /// The contact point whose collider the last attach switched off; Update restores it and clears
    /// this.
    /// </summary>
    public Transform lockTra;

    // Start is called before the first frame update
    void Start()
    {
        isLock = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(lockTra != null)
        {
            if (isLock == false)
            {
                // enabled here is this component's own flag, which is true whenever Update runs,
                // so this switches the point's collider back on.
                lockTra.GetComponent<BoxCollider>().enabled = enabled;
                lockTra = null;
            }
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (isLock)
        {
            return;
        }

        // Only a point named jiazi_dian can take the clip, and only while Lab3D.mouseState is 0.
        if (other.name != "jiazi_dian" || Lab3D.mouseState != 0)
        {
            return;
        }

        lockTra = other.transform;
        // The point's collider stays off until Update sees isLock false.
        lockTra.GetComponent<BoxCollider>().enabled = false;

        isLock = true;
        if (phy_gao_026.instance.showObj.name == "phy_qitijiraba_2" ||
            phy_gao_026.instance.showObj.name == "phy_qitijiraba_8" ||
            phy_gao_026.instance.showObj.name == "phy_qitijiraba_9")
        {
            // This clip was just locked, so the test is true only when the other clip is still
            // free; then both sliders go to 0 for these three setups, and otherwise they keep
            // their values.
            if (phy_gao_026.instance.jiaZiZheng.GetComponent<phy_gao_026_JiaZi>().isLock !=
                phy_gao_026.instance.jiaZiFu.GetComponent<phy_gao_026_JiaZi>().isLock)
            {
                phy_gao_026.instance.speedSlider.value = 0;
                phy_gao_026.instance.vrspeedSlider.value = 0;
            }
        }
        // Runs after isLock is set, so it sees this clip as attached.
        phy_gao_026.instance.ResetDotLock();

        if (phy_gao_026.instance.showObj.name != "phy_qitijiraba_4")
        {
            // Except in phy_qitijiraba_4, the two children turn 10 degrees each way about y, and
            // the clip sits 0.03 above the point with a fixed orientation.
            base.transform.GetChild(0).localRotation = Quaternion.Euler(0, 10, 0);
            base.transform.GetChild(1).localRotation = Quaternion.Euler(0, -10, 0);

            var xx = new Vector3(other.transform.position.x, other.transform.position.y + 0.03f, other.transform.position.z);
            transform.position = xx;
            transform.rotation = Quaternion.Euler(90, -90, 0);

            if (transform.name == "jiazi_zhengGan")
            {
                phy_gao_026.instance.zhengCp008.position = transform.position;

                if (phy_gao_026.instance.showObj.name != "phy_qitijiraba_3")
                {
                    // World x picks the layout: at x = 0.5 only zhengCp007 moves, to zhengCp008's
                    // local position plus (50, 30, 0); at x = -0.5, points 003 to 006 take fixed
                    // local positions and 007 is offset by (-20, 20, 0).
                    if (transform.position.x >= 0)
                    {
                        phy_gao_026.instance.zhengCp007.localPosition = phy_gao_026.instance.zhengCp008.localPosition + new Vector3(50f, 30f, 0f);
                    }
                    else
                    {
                        phy_gao_026.instance.zhengCp003.localPosition = new Vector3(-160f, -20f, -30f);
                        phy_gao_026.instance.zhengCp004.localPosition = new Vector3(-215f, -15f, 230f);
                        phy_gao_026.instance.zhengCp005.localPosition = new Vector3(-680f, -20f, 245f);
                        phy_gao_026.instance.zhengCp006.localPosition = new Vector3(-700f, -20f, -20f);
                        phy_gao_026.instance.zhengCp007.localPosition = phy_gao_026.instance.zhengCp008.localPosition + new Vector3(-20f, 20f, 0f);
                    }
                }
                else
                {
                    phy_gao_026.instance.zhengCp007.localPosition = phy_gao_026.instance.zhengCp008.localPosition + new Vector3(10f, 40f, 5f);
                    phy_gao_026.instance.zhengCp006.localPosition = new Vector3(-270f, 170f, 25f);
                    phy_gao_026.instance.zhengCp005.localPosition = new Vector3(-145f, -5f, -30f);
                }
            }
            else if (transform.name == "jiazi_fuGan")
            {
                phy_gao_026.instance.fuCp008.position = transform.position;

                if (phy_gao_026.instance.showObj.name != "phy_qitijiraba_3")
                {
                    if (transform.position.x >= 0)
                    {
                        phy_gao_026.instance.fuCp007.localPosition = phy_gao_026.instance.fuCp008.localPosition + new Vector3(50f, 30f, 0f);
                    }
                    else
                    {
                        phy_gao_026.instance.fuCp003.localPosition = new Vector3(-250f, -15f, -45f);
                        phy_gao_026.instance.fuCp004.localPosition = new Vector3(-260f, -20f, 230f);
                        phy_gao_026.instance.fuCp005.localPosition = new Vector3(-730f, -20f, 230f);
                        phy_gao_026.instance.fuCp006.localPosition = new Vector3(-770f, -20f, -20f);
                        phy_gao_026.instance.fuCp007.localPosition = phy_gao_026.instance.fuCp008.localPosition + new Vector3(-20f, 20f, 0f);
                    }
                }
                else
                {
                    phy_gao_026.instance.fuCp007.localPosition = phy_gao_026.instance.fuCp008.localPosition + new Vector3(10f, 40f, 5f);
                    phy_gao_026.instance.fuCp006.localPosition = new Vector3(-320f, 140f, 35f);
                    phy_gao_026.instance.fuCp005.localPosition = new Vector3(-165f, 10f, -70f);
                }
            }

            gameObject.layer = 0;
            ShowLine.UseObj = null;
        }

        // Independent of the block above, so in phy_qitijiraba_5 a jiazi_diGan clip is first
        // placed above the point, then diCp005 takes its position and diCp004 follows at offset
        // (-25, 20, 10).
        if (phy_gao_026.instance.showObj.name == "phy_qitijiraba_5" && transform.name == "jiazi_diGan")
        {
            phy_gao_026.instance.diCp005.position = transform.position;
            phy_gao_026.instance.diCp004.localPosition = phy_gao_026.instance.diCp005.localPosition + new Vector3(-25f, 20f, 10f);
        }
    }
}
