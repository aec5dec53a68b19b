/*
 * Reacts to picking scene objects by name, either through a mouse-click raycast or through
 * ShowLine's current target, and moves the lab through stages tracked by
 * Instance046.instance.Index. Choosing one of three objects records a length of 10, 20 or 50,
 * shows the matching pair of objects and calls BothUV1, which raises Index. BothUV4, BothUV5 and
 * BothUV6 read Index and phygao046.Right_Index before placing objects and setting TCControler
 * limits. After BothUV5 sets IsVertical, Update holds Object002's parent above a floor height
 * derived from the sphere gap and resets limits on release.
 */
using UnityEngine;
using DG.Tweening;
using vJiGl01UUJfXfNWas3;

public partial class YbkcSelect : MonoBehaviour
{
    public GameObject Ybkc;
    public GameObject Ybkc010;
    public GameObject Ybkc020;
    public GameObject Ybkc050;

    public GameObject Object_YBC_010;
    public GameObject Object_YBC_020;
    public GameObject Object_YBC_050;

    public GameObject Object_JD_010;
    public GameObject Object_JD_020;
    public GameObject Object_JD_050;

    public phy_gao_046 phygao046;

    public ReadData readData;
    
    /// <summary>
    /// Set only by BothUV5. Once it is true, BothUV5 does nothing further, BothUV6 uses the 0.046
    /// offset, and Update applies the height floor and release limits.
    /// </summary>
    public bool IsVertical = false;
    /// <summary>
    /// Written by BothUV4 when the first-stage placement succeeds.
    /// </summary>
    public Vector3 Obj002Pos, Obj002partPos;

    /// <summary>
    /// Looked up once in Start. Every choice in Update hides all three together.
    /// </summary>
    private GameObject JingDuTip10, JingDuTip20, JingDuTip50;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Start()
    {
        // Each lookup finds a top-level object by the same name Update later compares targets
        // against, then takes a child with a name shared by all three. GameObject.Find only
        // returns active objects, so the three must be active when Start runs.
        JingDuTip10 = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65904)).transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65944)).gameObject;
        JingDuTip20 = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65966)).transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65944)).gameObject;
        JingDuTip50 = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(66006)).transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65944)).gameObject;
    }

    public float Object002MinX = -7.15f;
    bool IsFirstFrameUp = false;
    /// <summary>
    /// Latch for the ShowLine path. Update sets it while Lab3D.mouseState is 0 and clears it on the
    /// first frame the state reads 1, so the block runs once per press rather than on every frame
    /// it is held.
    /// </summary>
    bool IsFirstFrameDown = false;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Update()
    {
        RaycastHit hit;
        // Lab3D.isMouseCtrlButton blocks this path. The ray reaches 100 units, and only the name
        // of the nearest hit collider is used.
        if (Input.GetMouseButtonDown(0) && !Lab3D.isMouseCtrlButton)
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100))
            {
                string hitName = hit.collider.name;
                // The outer check groups the three choice names so that BothUV1 runs once for any
                // of them. Exactly one inner branch matches.
                if (hitName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65904) || hitName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65966) || hitName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(66006))
                {
                    if (hitName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65904))
                    {
                        // Example: picking the first object records 10 and shows Object_JD_010 and
                        // Object_YBC_010. All three tips are hidden, not just the picked one.
                        Instance046.instance.YBKC_YBC_Length = 10;
                        Object_JD_010.SetActive(true);
                        Object_YBC_010.SetActive(true);

                        JingDuTip10.SetActive(false);
                        JingDuTip20.SetActive(false);
                        JingDuTip50.SetActive(false);
                    }
                    if (hitName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65966))
                    {
                        Instance046.instance.YBKC_YBC_Length = 20;
                        Object_JD_020.SetActive(true);
                        Object_YBC_020.SetActive(true);

                        JingDuTip10.SetActive(false);
                        JingDuTip20.SetActive(false);
                        JingDuTip50.SetActive(false);
                    }
                    if (hitName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(66006))
                    {
                        Instance046.instance.YBKC_YBC_Length = 50;
                        Object_JD_050.SetActive(true);
                        Object_YBC_050.SetActive(true);

                        JingDuTip10.SetActive(false);
                        JingDuTip20.SetActive(false);
                        JingDuTip50.SetActive(false);
                    }

                    BothUV1();
                }

                // These names do not go through BothUV1, so they never advance Index. Each handler
                // checks Index itself.
                if (hitName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67348))
                {
                    BothUV4();
                }
                if (hitName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67372))
                {
                    BothUV5();
                }
                if (hitName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67400))
                {
                    BothUV6();
                }
            }
        }

        // Repeats the click handling for the object ShowLine.NormalTr points at. BothUV5 is not
        // called here; it is reached through ShowLine.UseObj below.
        if (Lab3D.mouseState == 1 && IsFirstFrameDown)
        {
            IsFirstFrameDown = false;

            if (ShowLine.NormalTr == null)
            {
                // Returning ends this frame's Update early and skips the height clamp below.
                // IsFirstFrameDown stays false until mouseState goes back to 0.
                return;
            }

            string trName = ShowLine.NormalTr.name;
            if (trName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65904) || trName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65966) || trName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(66006))
            {
                if (trName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65904))
                {
                    Instance046.instance.YBKC_YBC_Length = 10;
                    Object_JD_010.SetActive(true);
                    Object_YBC_010.SetActive(true);

                    JingDuTip10.SetActive(false);
                    JingDuTip20.SetActive(false);
                    JingDuTip50.SetActive(false);
                }
                if (trName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(65966))
                {
                    Instance046.instance.YBKC_YBC_Length = 20;
                    Object_JD_020.SetActive(true);
                    Object_YBC_020.SetActive(true);

                    JingDuTip10.SetActive(false);
                    JingDuTip20.SetActive(false);
                    JingDuTip50.SetActive(false);
                }
                if (trName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(66006))
                {
                    Instance046.instance.YBKC_YBC_Length = 50;
                    Object_JD_050.SetActive(true);
                    Object_YBC_050.SetActive(true);

                    JingDuTip10.SetActive(false);
                    JingDuTip20.SetActive(false);
                    JingDuTip50.SetActive(false);
                }

                BothUV1();
            }

            if (trName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67400))
            {
                BothUV6();
            }
            if (trName == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67348))
            {
                BothUV4();
            }
        }

        // Checked on every frame while that object is in use. BothUV5's IsVertical guard keeps it
        // from acting again after its first success.
        if (ShowLine.UseObj != null)
        {
            if (ShowLine.UseObj.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(67372))
            {
                BothUV5();
            }
        }

        // The floor is 0.338 plus the sphere gap: with the spheres 0.05 apart, the parent cannot
        // sit below y 0.388. It applies only while Object002 is on the named layer.
        if (IsVertical && Instance046.instance.phygao046.Object002.layer == LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)))
        {
            if (Instance046.instance.phygao046.Object002ParentTC.transform.position.y <= 0.338f + Vector3.Distance(Instance046.instance.phygao046.SphereLeft.position, Instance046.instance.phygao046.SphereRight.position))
            {
                Instance046.instance.phygao046.Object002ParentTC.transform.position = new Vector3(Instance046.instance.phygao046.Object002ParentTC.transform.position.x, 0.338f + Vector3.Distance(Instance046.instance.phygao046.SphereLeft.position, Instance046.instance.phygao046.SphereRight.position), 0);
            }

            // On release, the new limits depend on where Object002 ended up relative to LiangTong1
            // and to an x limit that depends on LiangTongIndex.
            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                if (Instance046.instance.phygao046.Object002.transform.parent.position.x < Instance046.instance.phygao046.LiangTong1.transform.position.x - 0.004f
                    || Instance046.instance.phygao046.Object002.transform.parent.position.x > Instance046.instance.phygao046.LiangTong1.transform.position.x + 0.01f)
                {
                    // Outside the window from 0.004 left to 0.01 right of LiangTong1's x, the
                    // parent's lower limit goes back to the floor height.
                    Instance046.instance.phygao046.Object002ParentTC.min = new Vector3(Instance046.instance.phygao046.Object002ParentTC.min.x, 0.338f + Vector3.Distance(Instance046.instance.phygao046.SphereLeft.position, Instance046.instance.phygao046.SphereRight.position), 0);
                    Instance046.instance.phygao046.Object002ParentTC.Refresh();
                }
                else if (Instance046.instance.phygao046.Object002.transform.localPosition.x <= -6.242f - (0.57f * (Instance046.instance.LiangTongIndex - 3)))
                {
                    // Inside the window but at or left of the x limit, the floor is also restored.
                    // For example, LiangTongIndex 5 gives -6.242 - 0.57 * 2 = -7.382, so a local x
                    // of -7.4 lands here.
                    Instance046.instance.phygao046.Object002ParentTC.min = new Vector3(Instance046.instance.phygao046.Object002ParentTC.min.x, 0.338f + Vector3.Distance(Instance046.instance.phygao046.SphereLeft.position, Instance046.instance.phygao046.SphereRight.position), 0);
                    Instance046.instance.phygao046.Object002ParentTC.Refresh();
                }
                else
                {
                    // Otherwise Object002 is held at the x limit, and its parent's lower y becomes
                    // 0.554 plus 0.0171 per index above 3. LiangTongIndex 5 gives a min x of
                    // -7.382 and a min y of 0.5882; index 3 gives -6.242 and 0.554.
                    Instance046.instance.phygao046.Object002TC.min = new Vector3(-6.242f - (0.57f * (Instance046.instance.LiangTongIndex - 3)), -0.37f, 0);
                    Instance046.instance.phygao046.Object002TC.Refresh();

                    Instance046.instance.phygao046.Object002ParentTC.min = new Vector3(Instance046.instance.phygao046.Object002ParentTC.min.x, 0.554f + (Instance046.instance.LiangTongIndex - 3) * 0.0171f, 0);
                    Instance046.instance.phygao046.Object002ParentTC.Refresh();
                }
            }
        }

        // Re-arms the latch once the pointer state is back at 0, after all of this frame's
        // handling.
        if (Lab3D.mouseState == 0 && !IsFirstFrameDown)
        {
            IsFirstFrameDown = true;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void BothUV1()
    {
        // Runs for every choice from either path. It shows both raw images, shows Ybkc and hides
        // Ybkc010, Ybkc020 and Ybkc050 before Index is raised.
        phygao046.Rawimage.gameObject.SetActive(true);
        phygao046.RawimageVR.gameObject.SetActive(true);

        Ybkc.SetActive(true);
        Ybkc010.SetActive(false);
        Ybkc020.SetActive(false);
        Ybkc050.SetActive(false);

        phy_gao_046.BuZhouEr();

        // Index counts choices. The values 1, 4 and 7 each map to one prompt below, and BothUV4,
        // BothUV5 and BothUV6 read the same counter to tell the stage.
        Instance046.instance.Index++;

        phygao046.Btn.transform.parent.gameObject.SetActive(true);

        phygao046.Object002.transform.GetComponent<TCControler>().Refresh();

        Lab3D.UpdatePlayerAndPlayerControl();

        if (Instance046.instance.Index == 1)
        {
            phy_gao_046.TiShiCeLiangWaiJing();
        }
        if (Instance046.instance.Index == 4)
        {
            phy_gao_046.TiShiCeLiangNeiJing();
        }
        if (Instance046.instance.Index == 7)
        {
            phy_gao_046.TiShiCeLiangShenDu();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void BothUV4()
    {
        // Index up to 3 is the first stage. Both stages also require Right_Index to be 6;
        // otherwise nothing happens.
        if (Instance046.instance.Index <= 3)
        {
            if (phygao046.Right_Index == 6)
            {
                // Needs the right sphere at least 0.0087845 × (JSG_Scale + 2) to the right of the
                // left sphere; JSG_Scale 3 needs a gap of 0.0439225. The tube is then placed
                // 0.0087845 × (JSG_Scale - 1) = 0.017569 right of the left sphere.
                if (phygao046.SphereRight.transform.position.x >= (phygao046.SphereLeft.transform.position.x + 0.0087845f * (Instance046.instance.JSG_Scale + 2)))
                {
                    phygao046.JinShuGuan.SetActive(false);
                    phygao046.JinShuGuan1.SetActive(true);

                    phygao046.JinShuGuan1.transform.localScale = new Vector3(Instance046.instance.JSG_Scale, Instance046.instance.JSG_Scale, 1);
                    phygao046.JinShuGuan1.transform.position = new Vector3(phygao046.SphereLeft.transform.position.x + 0.0087845f * (Instance046.instance.JSG_Scale - 1), Instance046.instance.JSG_PosY, -0.077f);

                    TCControler TC = phygao046.JinShuGuan1.transform.GetComponent<TCControler>();
                    // Min and max differ only in z, which pins JinShuGuan1's x and y and leaves z
                    // between -0.145936 and -0.00414.
                    TC.min = new Vector3(phygao046.JinShuGuan1.transform.localPosition.x, Instance046.instance.JSG_PosY, -0.145936f);
                    TC.max = new Vector3(phygao046.JinShuGuan1.transform.localPosition.x, Instance046.instance.JSG_PosY, -0.00414f);
                    TC.Refresh();

                    Lab3D.UpdatePlayerAndPlayerControl();
                    phy_gao_046.BuZhouWu_1();

                    // Snapshots Object002's local position and its parent's world position once
                    // the tube is placed. The return skips the prompt below.
                    Obj002Pos = phygao046.Object002.transform.localPosition;
                    Obj002partPos = phygao046.Object002.transform.parent.position;
                    return;
                }

                // Reached when the sphere gap is still too small.
                phy_gao_046.TiShiDaKaiHeShiKuanDu();
            }
        }
        else if (Instance046.instance.Index <= 6)
        {
            // The second stage (Index 4 to 6) also requires IsAllowJSG2.
            if (phygao046.IsAllowJSG2 && phygao046.Right_Index == 6)
            {
                phygao046.JinShuGuan.SetActive(false);

                phygao046.JinShuGuan2.SetActive(true);

                // JSG_Scale 3 gives 100 on x and y, and 4 gives 133.3. The z scale stays at 33.3.
                phygao046.JinShuGuan2.transform.localScale = new Vector3(100f + (Instance046.instance.JSG_Scale - 3) * 33.3f, 100f + (Instance046.instance.JSG_Scale - 3) * 33.3f, 33.3f);

                // In this branch Index is above 3 and at most 6, so of the three values only 4 can
                // match.
                if (Instance046.instance.Index == 1 || Instance046.instance.Index == 4 || Instance046.instance.Index == 7)
                {
                    phy_gao_046.BuZhouWu_2();
                }
            }
            else if (phygao046.Right_Index == 6)
            {
                // Shown when IsAllowJSG2 is false.
                phy_gao_046.TiShiYouBiaoChiBiHe();
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void BothUV5()
    {
        // Acts only after the second stage and only once, because IsVertical is set at the end.
        if (Instance046.instance.Index > 6 && phygao046.Right_Index == 6 && !IsVertical)
        {
            Ybkc.transform.localEulerAngles = new Vector3(0, 180, 90);
            // The y position uses the same 0.338-plus-sphere-distance floor that Update clamps
            // Object002's parent to.
            Ybkc.transform.position = new Vector3(-0.032f, 0.338f + Vector3.Distance(phygao046.SphereLeft.position, phygao046.SphereRight.position), 0);

            // Only min is changed here: x -1 and the floor y. Max is left as it was.
            Ybkc.transform.GetComponent<TCControler>().min = new Vector3(-1, 0.338f + Vector3.Distance(phygao046.SphereLeft.position, phygao046.SphereRight.position), 0);
            Ybkc.transform.GetComponent<TCControler>().Refresh();

            IsVertical = true;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void BothUV6()
    {
        phygao046.LiangTong01.SetActive(false);
        phygao046.LiangTong1.SetActive(true);
        // The offset from Object002's parent x is 0.34 before the vertical switch and 0.046 after
        // it.
        if (!IsVertical)
        {
            phygao046.LiangTong1.transform.position = new Vector3(phygao046.Object002.transform.parent.position.x + 0.34f, phygao046.LiangTong01.transform.position.y, 0);
        }
        else
        {
            phygao046.LiangTong1.transform.position = new Vector3(phygao046.Object002.transform.parent.position.x + 0.046f, phygao046.LiangTong01.transform.position.y, 0);
        }

        phygao046.LiangTong1.transform.localScale = phygao046.LiangTong01.transform.localScale;

        TCControler TC = phygao046.LiangTong1.transform.GetComponent<TCControler>();
        // Min sits at the current position and max at x 1 on the same y, so LiangTong1 moves only
        // along x, from where it was placed up to 1.
        TC.min = new Vector3(phygao046.LiangTong1.transform.position.x, phygao046.LiangTong1.transform.position.y, 0);
        TC.max = new Vector3(1, phygao046.LiangTong1.transform.position.y, 0);
        TC.Refresh();

        Lab3D.UpdatePlayerAndPlayerControl();

        // The step call happens only when Index is 1, 4 or 7, the values at which BothUV1 shows
        // its prompts.
        if (Instance046.instance.Index == 1 || Instance046.instance.Index == 4 || Instance046.instance.Index == 7)
        {
            phy_gao_046.BuZhouWu_3();
        }
    }
}
