/*
 * Builds and drives a Unity scene of a row of colored thin cubes on a screen, whose layout, alpha
 * and related light intensities all follow the world x of SanLengJingObj. Start sets camera and
 * scene fields, works out the first spacing and size from that x, creates 26 cubes through
 * CreateCube, and shows the first step prompt. Update, only while Lab3D.mouseState is 1 and
 * SanLengJingObj is on layer InteractItem2, recomputes the same formulas every frame.
 * AddSanLengJing toggles two display states, chosen by whether AddText currently holds language
 * entry 142, and on its first call ends any grab through CheckIsStart.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Valve.VR;
using DG.Tweening;

public partial class phy_gao_096 : MonoBehaviour
{
    //Cube立方体
    public List<GameObject> ListCube;
    public GameObject CubePerfab;
    public GameObject CubeParent;

    //三棱镜，激光，光屏
    public GameObject SanLengJingObj;
    public GameObject SanLengJingModel;
    public GameObject GuangPingObj;
    public GameObject box2;
    public GameObject box22;
    public GameObject SanLeng;
    public GameObject LightSpotCubeInGuangPing;
    public Light Directionallight;

    //渐变
    float r;
    float g;
    float b;
    float a;

    /// <summary>
    /// Z of the next cube while CreateCube runs; Update and AddSanLengJing reuse it as the z of
    /// cube 0.
    /// </summary>
    float CubePosZ;
    Vector3 CubeLocalScale;
    /// <summary>
    /// Z gap between neighbouring cubes in the row.
    /// </summary>
    float DelePerTime;
    public Text AddText;
    public Text AddTextVR;

    /// <summary>
    /// While false, each AddSanLengJing call shows the second step prompt through BuZhouEr.
    /// </summary>
    bool BuZhouTwo;

    public phy_gao_DianXueVRMove _DianXueVRMove;
    public bool IsStart;

    //碰撞点
    public Light gmeSpotLight;
    public Text restartText;
    public Text vrrestartText;

    /// <summary>
    /// Scratch reference reused inside the cube loops; Renderer.material gives each cube its own
    /// material instance, so alpha changes stay per cube.
    /// </summary>
    Material tmpMaterial;

    public void ChangeLanguage()
    {

        AddTextVR.text = Lab3D.languagesDic["142"];
        restartText.text = Lab3D.languagesDic["229"];
        vrrestartText.text = Lab3D.languagesDic["229"];

        AddText.text= Lab3D.languagesDic["142"];
    }
    void Start()
    {
        //相机相关参数
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.0465f, 0.37f, -1.07f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0465f, 0.26f, 0f);

        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Head").GetComponent<Camera>(), 1);

        Lab3D.currentSceneName = "phy_gao_096";
        Lab3D.currentSceneTitleName = "液体密度计";
        Lab3D.currentSceneNotesName = "zj_jsj_001_notes";
        Lab3D.titleNamePY = "光的折射实验";

        CubePerfab.GetComponent<Renderer>().material.EnableKeyword("_EMISSION");

        //三棱镜，激光，光屏的初始位置设置
        CubePosZ = (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 0.2f - 0.23f;
        DelePerTime = 0.001f + (0.35f - SanLengJingObj.transform.position.x) / 67f;
        CubeLocalScale = new Vector3(0.041f, 0.004f + (0.35f - SanLengJingObj.transform.position.x) / 10f, 0.000001f);
        // Here intensity is t itself, while Update later sets t * 1.5.
        Directionallight.intensity = (SanLengJingObj.transform.position.x + 0.2f) / 0.55f;

        // Start value only: Update's formula gives 1.8 at t = 0 and 38.5 at t = 1.
        box2.transform.localScale = new Vector3(0.15f, 48.3f, 2.7f);

        // SanLeng sits 0.0427 to the right of SanLengJingObj. Its z runs from 0.0067 at t = 0 to
        // -0.0081 at t = 1, its x scale from 2.37 to 0.285, and its y scale from 1.77 to 0.17.
        SanLeng.transform.position = new Vector3(SanLengJingObj.transform.position.x + 0.042700f, 0.195100f, 0.006700f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 0.014800f);
        SanLeng.transform.localScale = new Vector3(2.370000f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 2.085000f, 1.770000f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 1.600000f, SanLeng.transform.localScale.z);

        // Must come after the three fields above are set, because CreateCube reads CubePosZ,
        // DelePerTime and CubeLocalScale.
        CreateCube();//生成立方体

        // Taken from this same GameObject; CheckIsStart dereferences it without a check.
        _DianXueVRMove = GetComponent<phy_gao_DianXueVRMove>();

        BuZhouYi();

        ChangeLanguage();
    }

    /// <summary>
    /// Waits 0.1 seconds and does nothing more.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }


    void Update()
    {
        if (Lab3D.mouseState != 1)
        {
            return;
        }

        if (SanLengJingObj.layer == LayerMask.NameToLayer("InteractItem2"))
        {
            //光屏逐一亮起
            for (int i = 0; i < ListCube.Count; i++)
            {
                // The same value is recomputed on every pass. Cube i goes to CubePosZ -
                // DelePerTime * i, so the row is rebuilt from the current x instead of
                // accumulating as it does in CreateCube.
                CubePosZ = (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 0.2f - 0.23f;
                DelePerTime = 0.001f + (0.35f - SanLengJingObj.transform.position.x) / 67f;

                ListCube[i].transform.position = new Vector3(0.467000f, 0.195000f, CubePosZ - DelePerTime * i);
                ListCube[i].transform.localScale = new Vector3(0.041f, 0.004f + (0.35f - SanLengJingObj.transform.position.x) / 10f, 0.000001f);
                tmpMaterial = ListCube[i].GetComponent<Renderer>().material;
                // Keeps each cube's RGB and sets only alpha. It is 1 at x = 0.35 and (255 - 220) /
                // 255 ≈ 0.14 at x = -0.2.
                tmpMaterial.color = new Color(tmpMaterial.color.r, tmpMaterial.color.g, tmpMaterial.color.b, (255 - (0.35f - SanLengJingObj.transform.position.x) * 400) / 255f);
            }

            // SanLengJingModel is inactive only after the first branch of AddSanLengJing, so box2
            // and the directional light track x only in that state.
            if (!SanLengJingModel.activeSelf)
            {
                box2.transform.localScale = new Vector3(0.15f, (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 36.7f + 1.8f, 2.7f);

                //白光越亮，照亮越明,强度大于1
                Directionallight.intensity = (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 1.5f;
            }

            SanLeng.transform.position = new Vector3(SanLengJingObj.transform.position.x + 0.042700f, 0.195100f, 0.006700f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 0.014800f);

            //光屏
            SanLeng.transform.localScale = new Vector3(2.370000f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 2.085000f, 1.770000f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 1.600000f, SanLeng.transform.localScale.z);

            //光界面
            gmeSpotLight.intensity = (SanLengJingObj.transform.localPosition.x + 0.2f) / 0.55f;
        }
    }

    //宣布第一部分的规则
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["234"], Lab3D.languagesDic["236"]);
    }
    static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["238"], Lab3D.languagesDic["240"]);
    }

    //创建液柱
    void CreateCube()
    {

        // The hue walk starts at pure red with full alpha.
        r = 255; b = 0; a = 255;
        //绿色递增
        for (int i = 0; i < 6; i++)
        {
            // Green rises 0, 51 … 255, so cube 0 is (255,0,0) and cube 5 is (255,255,0). The later
            // loops reach green at cube 10, cyan at cube 15, blue at cube 20 and (255,0,255) at
            // cube 25, for 26 cubes in total.
            g = 51 * i;
            GameObject Go1 = Instantiate(CubePerfab);
            // Setting parent keeps world position, and the next line then places the cube in world
            // space.
            Go1.transform.parent = CubeParent.transform;
            Go1.transform.position = new Vector3(0.467000f, 0.195000f, CubePosZ);
            Go1.transform.localScale = CubeLocalScale;
            Go1.GetComponent<Renderer>().material.color = new Color(r / 255f, g / 255f, b / 255f, a / 255f);
            // After the loops CubePosZ has moved 26 steps along. That is why Update and
            // AddSanLengJing recompute it instead of reading it.
            CubePosZ -= DelePerTime;
            ListCube.Add(Go1);
        }
        //红色递减
        for (int i = 0; i < 5; i++)
        {
            r = 255 - 51 * (i + 1);
            GameObject Go1 = Instantiate(CubePerfab);
            Go1.transform.parent = CubeParent.transform;
            Go1.transform.position = new Vector3(0.467000f, 0.195000f, CubePosZ);
            Go1.transform.localScale = CubeLocalScale;
            Go1.GetComponent<Renderer>().material.color = new Color(r / 255f, g / 255f, b / 255f, a / 255f);
            CubePosZ -= DelePerTime;
            ListCube.Add(Go1);
        }
        //蓝色递增
        for (int i = 0; i < 5; i++)
        {
            b = 51 * (i + 1);
            GameObject Go1 = Instantiate(CubePerfab);
            Go1.transform.parent = CubeParent.transform;
            Go1.transform.position = new Vector3(0.467000f, 0.195000f, CubePosZ);
            Go1.transform.localScale = CubeLocalScale;
            Go1.GetComponent<Renderer>().material.color = new Color(r / 255f, g / 255f, b / 255f, a / 255f);
            CubePosZ -= DelePerTime;
            ListCube.Add(Go1);
        }
        //绿色递减
        for (int i = 0; i < 5; i++)
        {
            g = 255 - 51 * (i + 1);
            GameObject Go1 = Instantiate(CubePerfab);
            Go1.transform.parent = CubeParent.transform;
            Go1.transform.position = new Vector3(0.467000f, 0.195000f, CubePosZ);
            Go1.transform.localScale = CubeLocalScale;
            Go1.GetComponent<Renderer>().material.color = new Color(r / 255f, g / 255f, b / 255f, a / 255f);
            CubePosZ -= DelePerTime;
            ListCube.Add(Go1);
        }
        //红色递增
        for (int i = 0; i < 5; i++)
        {
            r = 51 * (i + 1);
            GameObject Go1 = Instantiate(CubePerfab);
            Go1.transform.parent = CubeParent.transform;
            Go1.transform.position = new Vector3(0.467000f, 0.195000f, CubePosZ);
            Go1.transform.localScale = CubeLocalScale;
            Go1.GetComponent<Renderer>().material.color = new Color(r / 255f, g / 255f, b / 255f, a / 255f);
            CubePosZ -= DelePerTime;
            ListCube.Add(Go1);
        }
    }

    //添加三棱镜
    public void AddSanLengJing()
    {
        if (!IsStart)
        {
            // IsStart is set inside CheckIsStart, so the grab reset runs once.
            CheckIsStart();
        }
        if (!BuZhouTwo)
        {
            BuZhouEr();
        }
        // The label text itself is the toggle state: entry 142 means the cubes are hidden, and
        // each branch writes the other entry.
        if (AddText.text == Lab3D.languagesDic["142"])
        {
            SanLengJingObj.transform.Find("210").gameObject.SetActive(true);
            SanLengJingModel.SetActive(false);
            LightSpotCubeInGuangPing.SetActive(false);
            box2.SetActive(true);
            box22.SetActive(true);
            SanLeng.SetActive(true);

            // Repeats Update's layout so the cubes sit correctly as soon as they appear, even on
            // frames where Update returns early.
            for (int i = 0; i < ListCube.Count; i++)
            {
                ListCube[i].SetActive(true);
                CubePosZ = (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 0.2f - 0.23f;
                DelePerTime = 0.001f + (0.35f - SanLengJingObj.transform.position.x) / 67f;
                ListCube[i].transform.position = new Vector3(0.467000f, 0.195000f, CubePosZ - DelePerTime * i);
                ListCube[i].transform.localScale = new Vector3(0.041f, 0.004f + (0.35f - SanLengJingObj.transform.position.x) / 10f, 0.000001f);
                tmpMaterial = ListCube[i].GetComponent<Renderer>().material;
                tmpMaterial.color = new Color(tmpMaterial.color.r, tmpMaterial.color.g, tmpMaterial.color.b, (255 - (0.35f - SanLengJingObj.transform.position.x) * 400) / 255f);
            }

            box2.transform.localScale = new Vector3(0.15f, (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 36.7f + 1.8f, 2.7f);
            SanLeng.transform.position = new Vector3(SanLengJingObj.transform.position.x + 0.042700f, 0.195100f, 0.006700f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 0.014800f);
            SanLeng.transform.localScale = new Vector3(2.370000f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 2.085000f, 1.770000f - (SanLengJingObj.transform.position.x + 0.2f) / 0.55f * 1.600000f, SanLeng.transform.localScale.z);

            // Switching to entry 216 makes the next call take the hide branch.
            AddText.text = Lab3D.languagesDic["216"];
            AddTextVR.text = Lab3D.languagesDic["216"];
        }
        else
        {
            SanLengJingObj.transform.Find("210").gameObject.SetActive(false);
            SanLengJingModel.SetActive(true);
            LightSpotCubeInGuangPing.SetActive(true);
            box2.SetActive(false);
            box22.SetActive(false);
            SanLeng.SetActive(false);

            for (int i = 0; i < ListCube.Count; i++)
            {
                ListCube[i].SetActive(false);
            }

            AddText.text = Lab3D.languagesDic["142"];
            AddTextVR.text = Lab3D.languagesDic["142"];
        }
    }

    public void CheckIsStart()
    {
        IsStart = true;
        // Disabling the move component stops further grabbing before the objects are reset.
        _DianXueVRMove.enabled = false;

        // Checks only the first object's tag. If it is "grasp", every object is tagged "finish"
        // and returned to its stored pose, and each moveCp is snapped to its moveFollow.
        // resetPosList and resetRotList must be at least as long as moveObjs.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "grasp")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "finish";
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];
                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }

            // Called once, after all objects are reset.
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

}
