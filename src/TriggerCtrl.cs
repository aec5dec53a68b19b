/*
 * Reacts when the tape collides with the object named "Obj_矫正尺". On each such hit it turns off the
 * tape's gravity and parks the hand under the tape. When OnOffIsOpen is set, it also freezes and
 * turns the tape, optionally jitters the points, and shows the first point spacing in millimetres
 * on that object's canvas. It then aims the camera, runs step two the first time, and lays the
 * ruler at the first point.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriggerCtrl : MonoBehaviour
{
    public Text Text01;
    public Transform MainCamera;
    void Start()
    {
        Text01 = GameObject.Find("Obj_矫正尺").transform.Find("Canvas/Text").GetComponent<Text>();
        MainCamera = GameObject.Find("MainCamera").transform;
    }

    public void OnCollisionEnter(Collision collider)
    {
        // Collisions with any other object are ignored.
        if (collider.gameObject.name != "Obj_矫正尺")
        {
            return;
        }

        Instance022.instance._phy_gao_022.PaperTape.GetComponent<Rigidbody>().useGravity = false;
        Instance022.instance._phy_gao_022.HandObj.SetActive(false);
        Instance022.instance._phy_gao_022.HandObj.transform.localPosition = new Vector3(10, 10, 10);
        Instance022.instance._phy_gao_022.HandObj.transform.SetParent( Instance022.instance._phy_gao_022.PaperTape.transform);   

        // With OnOffIsOpen false, the tape is left without gravity and the hand stays hidden, and
        // none of the steps below run.
        if (Instance022.instance._phy_gao_022.OnOffIsOpen == false)
        {
            return;
        }

        Instance022.instance._phy_gao_022.PaperTape.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Instance022.instance._phy_gao_022.PaperTape.transform.localEulerAngles = new Vector3(0, 180, 180);
        Instance022.instance._phy_gao_022.PaperTape_zw.SetActive(false);

        if (Instance022.instance._phy_gao_022.IsWrong)
        {
            for (int i = 0;i< Instance022.instance._phy_gao_022.PointList.Count;i++)
            {                
                // In the IsWrong case, each point at local x of at least −0.19 is pushed right by
                // a random 0 to 0.02. Because this happens before the label is computed, the label
                // shows the shifted spacing.
                if (Instance022.instance._phy_gao_022.PointList[i].transform.localPosition.x>=-0.19f)
                {                     
                    Instance022.instance._phy_gao_022.PointList[i].transform.localPosition+=new Vector3(Random.Range(0f,0.02f),0,0);
                }
            } 
        }

        Text01.gameObject.SetActive(true);

        // There are two label layouts: IsChange true uses scale 0.001 and a flipped rotation,
        // while false uses scale 5e-05 turned 270 degrees about x.
        if (CameraMain_S.IsChange)
        {
            Text01.transform.parent.localScale = new Vector3(0.001f, 0.001f, 0.81f);
            Text01.transform.parent.localEulerAngles = new Vector3(0, 180, 180);
            Text01.transform.parent.localPosition = new Vector3(-0.214989f, -0.04f, -0.001634642f);
        }
        else
        {
            Text01.transform.parent.localScale = new Vector3(5e-05f, 5e-05f, 0.81f);
            Text01.transform.parent.localEulerAngles = new Vector3(270, 0, 0);
            Text01.transform.parent.localPosition = new Vector3(-0.214989f, -0.0001137976f, -0.001634642f);
        }

        // Spacing of points 0 and 1 in local units times 1000; local x values of −0.20 and −0.18
        // give "20.00mm".
        Text01.text = ((Instance022.instance._phy_gao_022.PointList[1].transform.localPosition.x - Instance022.instance._phy_gao_022.PointList[0].transform.localPosition.x)*1000).ToString("f2") + "mm";

        if (!CameraMain_S.IsChange)
        {
            // The camera and look-at target follow point 0 only in the non-IsChange view, using
            // the point's local position as world coordinates.
            MainCamera.position = new Vector3(Instance022.instance._phy_gao_022.PointList[0].transform.localPosition.x, 0.14f, 0f);
            Lab3D.labScene.lookAtPositionNow1 = Instance022.instance._phy_gao_022.PointList[0].transform.localPosition + new Vector3(0, -0.1f, 0.01f);
        }

        // BuZhouTwo makes BuZhouEr run only on the first hit that gets this far.
        if (Instance022.instance.BuZhouTwo == false)
        {
            phy_gao_022.BuZhouEr();
            Instance022.instance.BuZhouTwo = true;
        }

        Instance022.instance._phy_gao_022.PaperTape.transform.position = new Vector3(0, 0, 0);
        // The tape is placed at the origin first; then the point bounds are refreshed and the
        // ruler is set to point 0's world x.
        Instance022.instance._phy_gao_022.RefreshPointMinAndMax(1f);
        Instance022.instance._phy_gao_022.RuleObj.transform.position = new Vector3(Instance022.instance._phy_gao_022.PointList[0].transform.position.x, -0.002f, -0.0085f);
        Instance022.instance._phy_gao_022.TieJiaTai.SetActive(false);
        Instance022.instance._phy_gao_022.CP002.transform.parent.gameObject.SetActive(false);
    }
}
