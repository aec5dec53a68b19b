/*
 * Returns the experiment to its pre-start state when OnClick runs: it hides the countdown and
 * warnings, restores the StartButton text and flags, puts GangChi back at its reset pose with
 * motion stopped, and moves the hand and fingers back beside it. It depends on the StartButton,
 * GangChi and phy_gao_005_HandCtrl instances already existing.
 */
using UnityEngine;
using UnityEngine.UI;


public class ResetPositionButton : MonoBehaviour
{
    public Transform countDown;
    public Transform resetPosition;

    /// <summary>
    /// Set in Start, so it is null until this component has started.
    /// </summary>
    public static ResetPositionButton instance;
    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClick()
    {
        countDown.gameObject.SetActive(false);
        StartButton.instance.vrstartText.text = Lab3D.languagesDic["Start experiment"];
        StartButton.instance.isStart = false;
        StartButton.instance.startText.text = Lab3D.languagesDic["Start experiment"];
        StartButton.instance.jinggao.gameObject.SetActive(false);
        StartButton.instance.noResetPosition.gameObject.SetActive(false);

        StartButton.catchTime = 0;
        // From here on, originalPosition holds the reset point.
        GangChi.instance.originalPosition = GangChi.instance.resetPosition;
        // Turning gravity off keeps the body from falling once it is placed.
        GangChi.instance.transform.GetComponent<Rigidbody>().useGravity = false;
        GangChi.instance.transform.rotation = GangChi.instance.originalRotation;
        GangChi.instance.transform.position = GangChi.instance.resetPosition;
        
        // Any motion left over would carry the body off its reset pose.
        GangChi.instance.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        GangChi.instance.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        StartButton.instance.catched = false;

        phy_gao_005_HandCtrl.instance.finger1.localRotation = phy_gao_005_HandCtrl.instance.finger1OriginalRotation;
        phy_gao_005_HandCtrl.instance.finger11.localRotation = phy_gao_005_HandCtrl.instance.finger11OriginalRotation;
        phy_gao_005_HandCtrl.instance.finger0.localRotation = phy_gao_005_HandCtrl.instance.finger0OriginalRotation;
        
        phy_gao_005_HandCtrl.instance.transform.rotation = phy_gao_005_HandCtrl.instance.shouOriginalRotation;
        phy_gao_005_HandCtrl.instance.transform.position = phy_gao_005_HandCtrl.instance.transform.position = GangChi.instance.resetPosition + phy_gao_005_HandCtrl.instance.resetOffset;
        // Only z changes here, to 0.02 beyond GangChi's new z. For example, a reset z of 1.0 gives
        // the hand a z of 1.02.
        phy_gao_005_HandCtrl.instance.transform.position = new Vector3(phy_gao_005_HandCtrl.instance.transform.position.x, phy_gao_005_HandCtrl.instance.transform.position.y, GangChi.instance.transform.position.z + 0.02f);

    }
}
