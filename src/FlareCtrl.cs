/*
 * Chooses a trigger response by this object's name prefix: checkpoints play the phy_gao_069 flare
 * when MovingPS enters, hands at CPQD call its static method, and EnterCollider enables a capsule
 * collider.
 */
using UnityEngine;

public class FlareCtrl : MonoBehaviour
{
    public phy_gao_069 _phy_gao_069;
    ParticleSystem FlarePS;
    void Start()
    {
        _phy_gao_069 = GameObject.Find("phy_gao_069").GetComponent<phy_gao_069>();
        FlarePS = GetComponent<ParticleSystem>();
    }

    public void OnTriggerEnter(Collider other)
    {
        // Unlike the other checkpoints, CP000 plays the shared flare only while its own particle
        // system is playing.
        if (this.name.StartsWith("CP000_069")) { if (other.name == "MovingPS") { if (FlarePS.isPlaying) { _phy_gao_069.FlarePS.Play();} } }
        if (this.name.StartsWith("CP001_069")) { if (other.name == "MovingPS") { _phy_gao_069.FlarePS.Play(); } }
        if (this.name.StartsWith("CP002_069")) { if (other.name == "MovingPS") { _phy_gao_069.FlarePS.Play(); } }
        if (this.name.StartsWith("CP003_069")) { if (other.name == "MovingPS") { _phy_gao_069.FlarePS.Play(); } }
        if (this.name.StartsWith("CPRG_069")) { if (other.name == "MovingPS") { _phy_gao_069.FlarePS.Play(); } }
        if (this.name.StartsWith("CPQD_069")) { if (other.name == "left_hand" || other.name == "right_hand") { phy_gao_069.TiShiQuXiaDengMao(); } }
        // The entering object is not checked here, so any collider enables it.
        if (this.name.StartsWith("EnterCollider_069")) { _phy_gao_069.Shape002.transform.GetComponent<CapsuleCollider>().enabled = true; }
    }
}
