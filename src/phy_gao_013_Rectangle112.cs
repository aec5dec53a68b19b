using UnityEngine;
public class phy_gao_013_Rectangle112 : MonoBehaviour {
    public Transform LRect;
    public Transform RRect;
    void Start() {

    }
    void Update() {

    }
    /// <summary>
    /// 当收到物体碰撞事件时
    /// </summary>
    public void OnTriggerEnter(Collider other) {
        // A collider whose GameObject has the same name marks the pair joined and blocks
        // separation until canSeparate is set true again.
        if (other.gameObject.name == gameObject.name) {
            phy_gao_013.instance.isTogether = true;
            phy_gao_013_TanHuang.canSeparate = false;
        }
    }
}
