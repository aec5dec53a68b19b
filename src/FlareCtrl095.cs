/*
 * Starts one of two particle effects on the shared phy_gao_095 component when a collider named
 * "Shape002" enters this object's trigger. Start must run first to cache that component and this
 * object's ParticleSystem.
 */
using UnityEngine;

public class FlareCtrl095 : MonoBehaviour
{
    public phy_gao_095 _phy_gao_095;
    ParticleSystem FlarePS;
    void Start()
    {
        _phy_gao_095 = GameObject.Find("phy_gao_095").GetComponent<phy_gao_095>();
        FlarePS = GetComponent<ParticleSystem>();
    }


    public void OnTriggerEnter(Collider other)
    {

        // This check does not depend on the checks below; it runs even when the entering collider
        // is not "Shape002".
        if (other.name == "TieSiHuan_053" && name.StartsWith("Flare_acetylene_JiFa"))
        {
            phy_gao_095.TiShiXianKaiDengGai();
        }

        if (other.name != "Shape002")
        {
            return;
        }
        // Written as a negation, so a NaN height also returns.
        if (!(_phy_gao_095.Shape.transform.localPosition.y <= 0.05f))
        {
            return;
        }
        // Proceeds only while this flare plays and neither shared effect does, so one entry starts
        // at most one effect.
        if (!FlarePS.isPlaying || _phy_gao_095.FlarePS.isPlaying || _phy_gao_095.AddSaltFirePS.isPlaying)
        {
            return;
        }

        // An AddSaltTime of exactly zero selects the second branch; any other value plays FlarePS.
        if (_phy_gao_095.AddSaltTime != 0f)
        {
            _phy_gao_095.FlarePS.Play();
        }
        else
        {
            _phy_gao_095.AddSaltFirePS.Play();
            _phy_gao_095.TieSiHuan.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            // The flag limits BuZhouEr to the first pass through this branch.
            if (!_phy_gao_095.BuZhouTwo)
            {
                phy_gao_095.BuZhouEr();
                _phy_gao_095.BuZhouTwo = true;
            }
            if (_phy_gao_095.CanvasCamera.activeSelf)
            {
                for (int i = 0; i < _phy_gao_095.ListCubeMoveCtrl.Count; i++)
                {
                    _phy_gao_095.ListCubeMoveCtrl[i].ChildRenderer.enabled = true;
                }
            }
        }

        // Reached from both branches.
        _phy_gao_095.Shape002.transform.GetComponent<CapsuleCollider>().enabled = true;
    }
}
