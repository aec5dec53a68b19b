/*
 * Runs a Unity lab scene in which water is first poured into a cylinder, and the rope-hung weight
 * CP001 is then moved with the mouse held down to release water spheres. Start finds the scene
 * objects, sets up the lab camera and shows step one. Update then does three things each frame: it
 * shows a reminder when the weight is clicked while the beaker still holds water, it runs the
 * timed pour that starts once IsAddWater is set from outside, and it turns upward travel of the
 * rope sleeve into stepped particle bursts. The pour ends by changing the weight's tag and
 * TCControler limits and showing step two.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class phy_gao_072 : MonoBehaviour
{
    
    /// <summary>
    /// Set from outside this class. Update reads it as the trigger for the pour and clears it when
    /// the pour finishes.
    /// </summary>
    public bool IsAddWater;
    bool IsAddWaterCylinder;
    bool PingSaiMoveMid;
    float LatePerTime = 0;
    /// <summary>
    /// Seconds since the pour began. It is only added to and never reset here, and the pour ends
    /// once it passes 4.2.
    /// </summary>
    float RecordTime;
    /// <summary>
    /// Holds the reference height of the rope sleeve. It follows the sleeve down, and while Index
    /// is at most 5 it moves up to each new position, so each frame's rise is measured from the
    /// last one.
    /// </summary>
    float MaxLocalY;
    float AddLocalY;
    /// <summary>
    /// Remaining rise for the drag phase. Each upward step of the sleeve is subtracted from it, and
    /// the band it falls in, from 1 down to 0, picks which particle burst fires.
    /// </summary>
    public float TotalAddY;
    public float Index = 0;                   //当前增加液面进度索引
    bool IndexFiveCtrl;
    public GameObject WaterCylinder;
    public GameObject CP001;                  //吊起的砝码
    GameObject ChouQiObj;                     //吊绳套桶
    Transform PingSaiMoveMidPos;
    public Transform PingSaiMoveEndPos;

    TCControler TC_CP001;
    public ParticleSystem AddWaterPS;
    public ParticleSystem ShuiLiuPS;
    public ParticleSystem WaterNotHotPS;
    public ParticleSystem WaterSpherePS;
    /// <summary>
    /// Taken once in Start. Setting its rate writes through to WaterSpherePS, because Unity's
    /// emission module is a handle onto the particle system.
    /// </summary>
    public ParticleSystem.EmissionModule WaterSpherePE;

    public ShaoBeiCtrl072 _ShaoBeiCtrl072;
    #region 鼠标点击主参数
    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Edge flag that lets the mouseState path react only on the first frame of a press. It is
    /// re-armed when mouseState returns to 0.
    /// </summary>
    bool IsFirstFrameDown;
    #endregion

    #region 修改语言
    public Text restartText;            //在界面中显示的text
    public Text vrrestartText;
    /// <summary>
    /// Fills both restart labels from Lab3D.languagesDic. Start calls it first.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["Restart"];
        vrrestartText.text = Lab3D.languagesDic["Restart"];
    }
    #endregion

    // Start is called before the first frame update
    void Start()
    {
        ChangeLanguage();
        CP001 = GameObject.Find("PGSimulation/CP001").transform.Find("CP001_Colider").gameObject;    //吊起的砝码，绳子平移的
        TC_CP001 = CP001.GetComponent<TCControler>();
        PingSaiMoveMidPos = GameObject.Find("PGSimulation/Others/PingSaiMove/PingSaiMoveMidPos").transform;
        PingSaiMoveEndPos = GameObject.Find("PGSimulation/Others/PingSaiMove/PingSaiMoveEndPos").transform;
        AddWaterPS = GameObject.Find("PGSimulation/Water_Mesh/Particle").transform.Find("ParticleSystem").GetComponent<ParticleSystem>();
        WaterNotHotPS = GameObject.Find("PGSimulation/Water_Mesh/Particle").transform.Find("WaterNotHot").GetComponent<ParticleSystem>();
        WaterSpherePS = GameObject.Find("PGSimulation/Water_Mesh/Particle/Water_Sphere").GetComponent<ParticleSystem>();
        WaterSpherePE = WaterSpherePS.emission;
        ChouQiObj = GameObject.Find("PGSimulation/Others/Chouqi_Rope_Mesh_002").transform.Find("Cyliner").gameObject;   //吊绳套桶，控制液面
        // The reference height starts at the sleeve's placed height in the scene.
        MaxLocalY = ChouQiObj.transform.localPosition.y;    //桶的最大局部坐标
        WaterCylinder = GameObject.Find("PGSimulation/Water_Mesh").transform.Find("Water").gameObject;      //液体
        _ShaoBeiCtrl072 = GameObject.Find("PGSimulation/ShaoBei072").GetComponent<ShaoBeiCtrl072>();

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.1f, 0.75f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.1f, 0.5f, 0f);
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 255 / 255f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Controller/Display").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_gao_072";
        Lab3D.currentSceneNotesName = "Notes74to93";
        Lab3D.currentSceneTitleName = "PGHeatLiquid2Title";
        Lab3D.titleNamePY = "GHeatLiquidSetup2";

        BuZhouYi();
    }

    #region 砝码平移相关
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    #endregion
        
    // Update is called once per frame
    void Update()
    {
        // Clicking the weight while the beaker's water mesh is still visible only shows a
        // reminder. CloseWaterLater hides that mesh once the pour is done.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit) && hit.collider.name == "CP001_Colider")
            {
                if (_ShaoBeiCtrl072.WaterMesh.activeSelf)
                {
                    TiShiReShui();
                }
            }
        }
        // Second input path through Lab3D.mouseState and ShowLine.UseObj. It gives the same
        // reminder once per press.
        if (Lab3D.mouseState == 1 && IsFirstFrameDown)
        {
            IsFirstFrameDown = false;
            if (ShowLine.UseObj != null && ShowLine.UseObj.name == "CP001_Colider")
            {
                if (_ShaoBeiCtrl072.WaterMesh.activeSelf)
                {
                    TiShiReShui();
                }
            }
        }
        if (Lab3D.mouseState == 0)
        {
            IsFirstFrameDown = true;
        }

        // The flag pair makes the coroutine start only once per pour request.
        if (IsAddWater && !IsAddWaterCylinder)
        {
            IsAddWaterCylinder = true;
            StartCoroutine("AddWaterLater");
        }

        if (IsAddWaterCylinder)
        {
            RecordTime += Time.deltaTime;
            if (RecordTime <= 4.2)
            {
                // Over the 4.2 s window the y scale grows by deltaTime/7 each frame. AddWaterLater
                // resets it to 0 at 0.6 s, so it ends near 3.6/7 ≈ 0.51.
                WaterCylinder.transform.localScale += new Vector3(0, Time.deltaTime / 7f, 0);
                // Keeps both emitters at the water surface. For example, at scale 0.5 they sit at
                // y = 0.01 + 0.05 = 0.06.
                AddWaterPS.transform.position = new Vector3(AddWaterPS.transform.position.x, 0.01f + WaterCylinder.transform.localScale.y / 10f, AddWaterPS.transform.position.z);
                WaterNotHotPS.transform.position = new Vector3(WaterNotHotPS.transform.position.x, 0.01f + WaterCylinder.transform.localScale.y / 10f, WaterNotHotPS.transform.position.z);
            }
            else
            {
                // Finishes the pour: stops the stream, clears both flags, hides the beaker water
                // through CloseWaterLater, untags the weight, widens its TCControler range and
                // shows step two.
                ShuiLiuPS.Stop();
                IsAddWater = false;
                IsAddWaterCylinder = false;
                StartCoroutine("CloseWaterLater");
                CP001.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                TC_CP001.min = new Vector3(-200, 6, 0);
                TC_CP001.max = new Vector3(25, 200, 0);
                TC_CP001.Refresh();
                BuZhouEr();
            }
        }

        // The drag phase runs only while the sleeve is on the Limit layer, the mouse state is 1
        // and the weight's local y is above 50.
        if (ChouQiObj.layer != LayerMask.NameToLayer("Limit"))
        {
            return;
        }
        if (Lab3D.mouseState != 1)
        {
            return;
        }
        if (!(CP001.transform.localPosition.y > 50f))
        {
            return;
        }
        // A downward move only lowers the reference height and returns, so only upward travel is
        // taken off TotalAddY.
        if (ChouQiObj.transform.localPosition.y < MaxLocalY)
        {
            MaxLocalY = ChouQiObj.transform.localPosition.y;
            return;
        }
        AddLocalY = ChouQiObj.transform.localPosition.y - MaxLocalY;
        // Example: with TotalAddY at 1 and a rise of 0.15, it drops to 0.85. Once it is no longer
        // above 0, it is held at 0.
        if (TotalAddY > 0)
        {
            TotalAddY -= AddLocalY;
        }
        else
        {
            TotalAddY = 0;
        }
        if (Index <= 5)
        {
            MaxLocalY = ChouQiObj.transform.localPosition.y;
        }

        #region 不同时间增加的
        // Each band fires only while Index equals its number, then advances Index and returns. The
        // bands therefore open one per frame and in order, with 10, 20, 30 and 40 particles.
        if (TotalAddY <= 1f && TotalAddY >= 0.8 && Index == 1)
        {
            WaterSpherePS.Play();
            WaterSpherePE.rate = new ParticleSystem.MinMaxCurve(10f);
            WaterSpherePS.maxParticles = 10;
            Index += 1;
            return;
        }
        if (TotalAddY < 0.8 && TotalAddY >= 0.6 && Index == 2)
        {
            WaterSpherePS.Play();
            WaterSpherePE.rate = new ParticleSystem.MinMaxCurve(20f);
            WaterSpherePS.maxParticles = 20;
            Index += 1;
            return;
        }
        if (TotalAddY < 0.6 && TotalAddY >= 0.4 && Index == 3)
        {
            WaterSpherePS.Play();
            WaterSpherePE.rate = new ParticleSystem.MinMaxCurve(30f);
            WaterSpherePS.maxParticles = 30;
            Index += 1;
            return;
        }
        if (TotalAddY < 0.4 && TotalAddY >= 0.2 && Index == 4)
        {
            WaterSpherePS.Play();
            WaterSpherePE.rate = new ParticleSystem.MinMaxCurve(40f);
            WaterSpherePS.maxParticles = 40;
            Index += 1;
            return;
        }
        // In the last band, Index grows on every frame that reaches it. The 50-particle burst also
        // replays whenever the sleeve rises at least 0.02 in one frame, even after Index passes 5.
        // MaxLocalY is set here because the earlier update only applies while Index is at most 5.
        if (TotalAddY < 0.2 && TotalAddY >= 0)
        {
            if (Index == 5 || AddLocalY >= 0.02f)
            {
                WaterSpherePS.Play();
                IndexFiveCtrl = false;
                WaterSpherePE.rate = new ParticleSystem.MinMaxCurve(50f);
                WaterSpherePS.maxParticles = 50;
                MaxLocalY = ChouQiObj.transform.localPosition.y;
            }
            Index += 1;
        }
        #endregion

    }
    
    #region 液面交点上升的

    /// <summary>
    /// Delayed start of the pour. After 0.6 s it resets the cylinder to zero height and turns on
    /// the pour and WaterNotHot effects, while Update is already counting RecordTime.
    /// </summary>
    IEnumerator AddWaterLater()
    {
        yield return new WaitForSeconds(0.6f);
        WaterCylinder.transform.localScale = new Vector3(1.5f, 0, 1.5f);
        AddWaterPS.gameObject.SetActive(true);
        WaterNotHotPS.Play();
    }
    #endregion



    #region 玻璃管水面上升相关

    /// <summary>
    /// Runs 0.3 s after the pour ends. It stops the pour particles, hides the pouring animation and
    /// the beaker's gas and water, and shows the beaker object itself.
    /// </summary>
    IEnumerator CloseWaterLater()
    {
        yield return new WaitForSeconds(0.3f);
        AddWaterPS.Stop();
        _ShaoBeiCtrl072.ShaoBeiDaoShuiAni.gameObject.SetActive(false);
        _ShaoBeiCtrl072.gameObject.SetActive(true);
        _ShaoBeiCtrl072.HotWaterGasObj.SetActive(false);
        _ShaoBeiCtrl072.WaterMesh.SetActive(false);
        yield break;
    }
    #endregion

    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["PGHeatLiquid2Method1"], Lab3D.languagesDic["PGHeatLiquid2Method1Detail"]);
    }
    static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["PGHeatLiquid2Method2"], Lab3D.languagesDic["PGHeatLiquid2Method2Detail"]);
    }

    /// <summary>
    /// Called from both input paths in Update to show the reminder text, passing 3f to TiShiMess.
    /// </summary>
    static void TiShiReShui()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["PGHeatLiquid2Step3Remind"], 3f);
    }
}
