/*
 * Resets a Unity physics-experiment scene to the starting state of the step held in
 * phy_gao_035.instance.fenbu (0 to 3). OnRefushScence shows the objects for that step, sets the
 * shared resistance value dianzu, and places the two clips and their meter wires. It then resets
 * switches, dials and counters on the shared phy_gao_035 singleton. After a 0.01 s wait, two
 * coroutines rebuild the spline wire meshes for the step and refresh each clip's TCControler with
 * the limits set here. The static instance is only assigned in Start, so outside callers must wait
 * until this component has started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class phy_gao_035_RefushScence : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null until then. If several copies of this component exist, the
    /// last one to start wins.
    /// </summary>
    public static phy_gao_035_RefushScence instance;
    /// <summary>
    /// Step roots, one per value of fenbu. Exactly one of the four is left active after a reset for
    /// fenbu 0 to 3.
    /// </summary>
    public GameObject stepOne;
    public GameObject stepTwo;
    public GameObject stepThree;
    public GameObject stepFour;
    /// <summary>
    /// The bulb, battery, switchs and daoxian are shown in steps 0 and 1 and hidden in steps 2 and
    /// 3.
    /// </summary>
    public GameObject bulb;
    public GameObject battery;
    public GameObject switchs;
    public GameObject daoxian;
    public GameObject diedo;
    void Start()
    {
        instance = this;
    }

    void Update()
    {

    }

    /// <summary>
    /// Rebuilds the whole scene for the current fenbu. The step switch sets visibility and
    /// resistance. The shared tail then places the clips and wires, sets the clip drag limits, and
    /// clears every switch, dial and counter on phy_gao_035.
    /// </summary>
    public void OnRefushScence()
    {
        // A fenbu outside 0 to 3 matches no case. No step objects change and DelayRefush is not
        // started, but the code after the switch still runs and takes the non-step-2 branches.
        switch (phy_gao_035.instance.fenbu)
        {
            case 0:
                battery.SetActive(true);
                switchs.SetActive(true);
                phy_gao_035.instance.kaiguan01.SetActive(true);
                phy_gao_035.instance.isClose01 = false;
                phy_gao_035.instance.laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                // Step 0 uses the base resistance dianzuB unchanged.
                phy_gao_035.instance.dianzu = phy_gao_035.instance.dianzuB;
                bulb.SetActive(true);
                // Child 2 of the bulb's first child is hidden on every reset of steps 0 and 1, so
                // its earlier state does not carry over.
                bulb.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
                // The bulb sits at a different x per step: -0.042 here and -0.26 in step 1.
                bulb.transform.position = new Vector3(-0.042f, 0.0104f, 0);
                daoxian.SetActive(true);
                stepOne.SetActive(true);
                stepTwo.SetActive(false);
                stepThree.SetActive(false);
                stepFour.SetActive(false);
                StartCoroutine(DelayRefush());
                break;
            case 1:
                battery.SetActive(true);
                switchs.SetActive(true);
                phy_gao_035.instance.kaiguan01.SetActive(true);
                phy_gao_035.instance.isClose01 = false;
                phy_gao_035.instance.laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                // Step 1 adds 50 to the base resistance. For example, a dianzuB of 10 gives a
                // dianzu of 60.
                phy_gao_035.instance.dianzu = phy_gao_035.instance.dianzuB + 50f;
                bulb.SetActive(true);
                bulb.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
                bulb.transform.position = new Vector3(-0.26f, 0.0104f, 0);
                daoxian.SetActive(true);
                stepOne.SetActive(false);
                stepTwo.SetActive(true);
                stepThree.SetActive(false);
                stepFour.SetActive(false);
                StartCoroutine(DelayRefush());
                break;
            case 2:
                battery.SetActive(false);
                switchs.SetActive(false);
                phy_gao_035.instance.kaiguan01.SetActive(false);
                phy_gao_035.instance.isClose01 = false;
                phy_gao_035.instance.laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                // Step 2 sets the resistance to zero and hides the whole bulb circuit.
                phy_gao_035.instance.dianzu = 0f;
                bulb.SetActive(false);
                daoxian.SetActive(false);
                stepOne.SetActive(false);
                stepTwo.SetActive(false);
                stepThree.SetActive(true);
                stepFour.SetActive(false);
                StartCoroutine(DelayRefush());
                break;
            // Step 3 does not reset isClose01 or laGan01 here. The shared tail below still resets
            // both for every step.
            case 3:
                battery.SetActive(false);
                switchs.SetActive(false);
                phy_gao_035.instance.kaiguan01.SetActive(false);
                // Step 3 takes its resistance from dianzuEZ instead of dianzuB.
                phy_gao_035.instance.dianzu = phy_gao_035.instance.dianzuEZ;
                bulb.SetActive(false);
                daoxian.SetActive(false);
                stepOne.SetActive(false);
                stepTwo.SetActive(false);
                stepThree.SetActive(false);
                stepFour.SetActive(true);
                StartCoroutine(DelayRefush());
                break;
        }
        // Step 2 drives wire children 9 and 11, shows children 8 and 10, and turns both clips 180
        // degrees about Y at z -0.262. Every other step drives children 1 and 3, shows children 0
        // and 2, and places the clips at z 0.11. Children 4, 6, 12 and 14 are hidden in both
        // branches.
        if (phy_gao_035.instance.fenbu == 2)
        {
            phy_gao_035.instance.dianbiao_DaoxianChild01 = phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(9);
            phy_gao_035.instance.dianbiao_DaoxianChild02 = phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(11);
            phy_gao_035.instance.jiazi01.transform.eulerAngles = new Vector3(0, 180, 0);
            phy_gao_035.instance.jiazi02.transform.eulerAngles = new Vector3(0, 180, 0);
            phy_gao_035.instance.jiazi01.transform.position = new Vector3(0.05f, 0.097f, -0.262f);
            phy_gao_035.instance.jiazi02.transform.position = new Vector3(-0.053f, 0.104f, -0.262f);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(0).gameObject.SetActive(false);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(2).gameObject.SetActive(false);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(4).gameObject.SetActive(false);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(6).gameObject.SetActive(false);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(8).gameObject.SetActive(true);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(10).gameObject.SetActive(true);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(12).gameObject.SetActive(false);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(14).gameObject.SetActive(false);
        }
        else
        {
            phy_gao_035.instance.dianbiao_DaoxianChild01 = phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(1);
            phy_gao_035.instance.dianbiao_DaoxianChild02 = phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(3);
            phy_gao_035.instance.jiazi01.transform.eulerAngles = new Vector3(0, 0, 0);
            phy_gao_035.instance.jiazi02.transform.eulerAngles = new Vector3(0, 0, 0);
            phy_gao_035.instance.jiazi01.transform.position = new Vector3(0.0873f, 0.032f, 0.11f);
            phy_gao_035.instance.jiazi02.transform.position = new Vector3(-0.0762f, 0.028f, 0.11f);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(0).gameObject.SetActive(true);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(2).gameObject.SetActive(true);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(4).gameObject.SetActive(false);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(6).gameObject.SetActive(false);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(8).gameObject.SetActive(false);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(10).gameObject.SetActive(false);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(12).gameObject.SetActive(false);
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(14).gameObject.SetActive(false);
        }
        // The first end of each driven wire snaps onto its clip. The second end takes the clip's x
        // and y but keeps its own z, so the wire stays stretched along z.
        phy_gao_035.instance.dianbiao_DaoxianChild01.GetChild(0).transform.position = phy_gao_035.instance.jiazi01.transform.position;
        phy_gao_035.instance.dianbiao_DaoxianChild01.GetChild(1).transform.position = new Vector3(phy_gao_035.instance.jiazi01.transform.position.x, phy_gao_035.instance.jiazi01.transform.position.y, phy_gao_035.instance.dianbiao_DaoxianChild01.GetChild(1).position.z);
        // Children 0 and 2 of each clip get the same local Y rotation of -180 in every step.
        phy_gao_035.instance.jiazi01.transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
        phy_gao_035.instance.jiazi01.transform.GetChild(2).localEulerAngles = new Vector3(0, -180, 0);
        phy_gao_035.instance.dianbiao_DaoxianChild02.GetChild(0).transform.position = phy_gao_035.instance.jiazi02.transform.position;
        phy_gao_035.instance.dianbiao_DaoxianChild02.GetChild(1).transform.position = new Vector3(phy_gao_035.instance.jiazi02.transform.position.x, phy_gao_035.instance.jiazi02.transform.position.y, phy_gao_035.instance.dianbiao_DaoxianChild02.GetChild(1).position.z);
        phy_gao_035.instance.jiazi02.transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);
        phy_gao_035.instance.jiazi02.transform.GetChild(2).localEulerAngles = new Vector3(0, -180, 0);
        // Each clip's min and max share the y and z it was just placed at, so it can only move
        // along x. For example, in step 2 jiazi01 starts at x 0.05 within the range -0.1 to 0.15.
        if (phy_gao_035.instance.fenbu == 2)
        {
            phy_gao_035.instance.jiazi01.GetComponent<TCControler>().min = new Vector3(-0.1f, 0.097f, -0.262f);
            phy_gao_035.instance.jiazi01.GetComponent<TCControler>().max = new Vector3(0.15f, 0.097f, -0.262f);
            phy_gao_035.instance.jiazi02.GetComponent<TCControler>().min = new Vector3(-0.15f, 0.104f, -0.262f);
            phy_gao_035.instance.jiazi02.GetComponent<TCControler>().max = new Vector3(0.15f, 0.104f, -0.262f);
        }
        else
        {
            phy_gao_035.instance.jiazi01.GetComponent<TCControler>().min = new Vector3(-0.1f, 0.032f, 0.11f);
            phy_gao_035.instance.jiazi01.GetComponent<TCControler>().max = new Vector3(0.12f, 0.032f, 0.11f);
            phy_gao_035.instance.jiazi02.GetComponent<TCControler>().min = new Vector3(-0.15f, 0.028f, 0.11f);
            phy_gao_035.instance.jiazi02.GetComponent<TCControler>().max = new Vector3(0.12f, 0.028f, 0.11f);
        }
        // Runs after the clips and wires are repositioned and before the counters are cleared.
        Lab3D.UpdatePlayerAndPlayerControl();
        // Sets fenbuPC's UpOrDown to 1 on every reset, whatever the step.
        phy_gao_035.instance.fenbuPC.UpOrDown = 1;
        phy_gao_035.instance.xuanNiuGear = phy_gao_035.XuanNiuGear.OFF;
        // UpdateData runs after the dial gear is set to OFF but before buzhouNum, the clip
        // counters and the numX values are cleared below. It therefore still sees their previous
        // values.
        phy_gao_035.instance.UpdateData();
        phy_gao_035.instance.buzhouNum = 0;
        phy_gao_035.instance.text.SetActive(false);
        // Repeats the switch reset for every step, which covers step 3, whose case leaves these
        // two untouched.
        phy_gao_035.instance.isClose01 = false;
        phy_gao_035.instance.laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
        // Both clip counters restart from zero on each reset.
        phy_gao_035.instance.jiazi01Num = 0;
        phy_gao_035.instance.jiazi02Num = 0;
        // The five dial knobs turn back to zero. Their numX counters are zeroed next, so the
        // rotations and the stored numbers stay in step.
        phy_gao_035.instance.X0.transform.localEulerAngles = new Vector3(0, 0, 0);
        phy_gao_035.instance.X1.transform.localEulerAngles = new Vector3(0, 0, 0);
        phy_gao_035.instance.X10.transform.localEulerAngles = new Vector3(0, 0, 0);
        phy_gao_035.instance.X100.transform.localEulerAngles = new Vector3(0, 0, 0);
        phy_gao_035.instance.X1000.transform.localEulerAngles = new Vector3(0, 0, 0);
        phy_gao_035.instance.numX0 = 0;
        phy_gao_035.instance.numX1 = 0;
        phy_gao_035.instance.numX10 = 0;
        phy_gao_035.instance.numX100 = 0;
        phy_gao_035.instance.numX1000 = 0;
        // Started last, so the min and max written above are already in place when the clips
        // refresh.
        StartCoroutine(TCCRefush());
    }
    /// <summary>
    /// After 0.01 s, rebuilds the spline meshes of the wires visible for the current step. It reads
    /// fenbu again when it resumes, so a change made during the wait decides which meshes are
    /// rebuilt.
    /// </summary>
    IEnumerator DelayRefush()
    {
        yield return new WaitForSeconds(0.01f);
        if (phy_gao_035.instance.fenbu == 0)
        {
            // Step 0 rebuilds children 0 and 2 of stepOne plus the first daoxian wire. Step 1
            // rebuilds children 0, 2, 4 and 6 of stepTwo plus that same wire.
            stepOne.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
            stepOne.transform.GetChild(2).GetComponent<SplinePathMeshBuilder>().Refresh();
            daoxian.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
        if (phy_gao_035.instance.fenbu == 1)
        {
            stepTwo.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
            stepTwo.transform.GetChild(2).GetComponent<SplinePathMeshBuilder>().Refresh();
            stepTwo.transform.GetChild(4).GetComponent<SplinePathMeshBuilder>().Refresh();
            stepTwo.transform.GetChild(6).GetComponent<SplinePathMeshBuilder>().Refresh();
            daoxian.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
        // Mirrors the wire choice in OnRefushScence: children 8 and 10 are rebuilt in step 2, and
        // children 0 and 2 in every other step. Steps 2 and 3 therefore rebuild only these meter
        // wires.
        if (phy_gao_035.instance.fenbu == 2)
        {
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(8).GetComponent<SplinePathMeshBuilder>().Refresh();
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(10).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
        else
        {
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
            phy_gao_035.instance.dianbiao_Daoxian.transform.GetChild(2).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }
    /// <summary>
    /// After 0.01 s, asks each clip's TCControler to refresh. By then OnRefushScence has set the
    /// clips' new positions and x limits.
    /// </summary>
    IEnumerator TCCRefush()
    {
        yield return new WaitForSeconds(0.01f);
        phy_gao_035.instance.jiazi01.GetComponent<TCControler>().Refresh();
        phy_gao_035.instance.jiazi02.GetComponent<TCControler>().Refresh();
    }
}
