/*
 * Runs an interactive scene in which two sliders set signed values that show and hide groups of
 * marker objects. The marker objects are recorded in Start and parked out of view. The same two
 * sliders can be driven automatically each physics step as a sine wave or a linear ramp, chosen by
 * dropdowns. CloseButton switches the scene on: it sets the flags that let FixedUpdate animate the
 * sliders, emit pooled spheres every few steps and heat a material's red emission. Slider changes
 * reach the charge handlers through onValueChanged listeners, and both sphere and light-spot
 * copies are pooled by reusing inactive objects before cloning new ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public partial class phy_gao_030 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start from the scene object named ShiYongAnNiu-23. Start looks that object up
    /// again by name for each child it needs rather than reading this field.
    /// </summary>
    public GameObject Obj_ShiBoQi;
    /// <summary>
    /// Child of Main Camera. Every sphere from CreateSphere, whether new or reused, is placed at
    /// this object's world position.
    /// </summary>
    GameObject PsSphereAwakePos;
    /// <summary>
    /// Scene object that CreateSphere clones when no pooled sphere is inactive.
    /// </summary>
    GameObject Obj_SpherePerfab;
    GameObject Obj_LuoXuanXian;
    /// <summary>
    /// Taken from Renderer.material, which gives this renderer its own material instance, so
    /// emission changes affect only the LuoXuanXian object.
    /// </summary>
    Material Mat_LuoXuanXian;
    /// <summary>
    /// Parent for every cloned sphere and light-spot copy.
    /// </summary>
    public GameObject Obj_LightSpotParent;
    /// <summary>
    /// Template for CopyObj_LightSpot: copies take its local x position and its local rotation.
    /// </summary>
    public GameObject Obj_LightSpot;

    /// <summary>
    /// While true, FixedUpdate raises the red emission by 5 every 0.1 s and clears this flag once
    /// it reaches 255.
    /// </summary>
    public bool Bool_AddHotLXX;
    /// <summary>
    /// When true, FixedUpdate calls CreateSphere on a 0.05 s timer and the emission cannot cool
    /// down; CloseButton sets it.
    /// </summary>
    public bool Bool_IsOpen;//打开点和线
    /// <summary>
    /// Gates both the Y-axis slider animation in FixedUpdate and SliderValueChangeDianHeUpOrDown;
    /// CloseButton sets it.
    /// </summary>
    public bool Bool_IsUpOrDown;
    /// <summary>
    /// Gates the X-axis slider animation and SliderValueChangeDianHeLeftOrRight; CloseButton sets
    /// it.
    /// </summary>
    public bool Bool_IsLeftOrRight;
    /// <summary>
    /// Countdown timers in seconds, decremented by Time.deltaTime in FixedUpdate. PerTime starts at
    /// 0, so the first sphere is emitted on the first step after opening.
    /// </summary>
    float PerTime;
    float PerTime_LXX;

    /// <summary>
    /// 线X轴电荷
    /// </summary>
    public Slider SliderUpOrDown;
    /// <summary>
    /// 线Y轴电荷
    /// </summary>
    public Slider SliderLeftOrRight;

    /// <summary>
    /// Group roots found by name in Start; their children fill the matching lists below.
    /// </summary>
    GameObject Obj_DianHeUp;
    GameObject Obj_DianHeDown;
    GameObject Obj_DianHeLeft;
    GameObject Obj_DianHeRight;

    GameObject Obj_DianHeUpX;
    GameObject Obj_DianHeDownX;
    GameObject Obj_DianHeLeftX;
    GameObject Obj_DianHeRightX;
    /// <summary>
    /// Filled in Start in child order and kept index-aligned with the vecDianHe lists. The handlers
    /// index up to 14, so each group needs at least 15 children.
    /// </summary>
    public List<GameObject> ListDianHeUp;
    public List<GameObject> ListDianHeDown;
    public List<GameObject> ListDianHeLeft;
    public List<GameObject> ListDianHeRight;

    public List<GameObject> ListDianHeUpX;
    public List<GameObject> ListDianHeDownX;
    public List<GameObject> ListDianHeLeftX;
    public List<GameObject> ListDianHeRightX;
    /// <summary>
    /// Each child's authored local position, recorded before Start parks it. A handler shows a
    /// charge by restoring this position and hides it by moving it to (100,100,100).
    /// </summary>
    List<Vector3> vecDianHeUp = new List<Vector3>(), vecDianHeDown = new List<Vector3>(), vecDianHeLeft = new List<Vector3>(), vecDianHeRight = new List<Vector3>();
    List<Vector3> vecDianHeUpX = new List<Vector3>(), vecDianHeDownX = new List<Vector3>(), vecDianHeLeftX = new List<Vector3>(), vecDianHeRightX = new List<Vector3>();

    float t_X, t_XX, t_Y, t_YY;

    /// <summary>
    /// Phase for sine mode. It wraps to 0 once LineSinX * 180 reaches 360, that is at LineSinX = 2.
    /// </summary>
    float LineSinX;
    /// <summary>
    /// Ramp value for linear mode, kept in roughly [-1, 1). It resets to -1 on reaching 1, so the
    /// slider (LineXX * 3) saw-tooths from -3 up to 3.
    /// </summary>
    float LineXX;
    float LineSinY;
    float LineYY;
    /// <summary>
    /// Emission level on a 0 to 255 scale; it is divided by 255 to give the red channel.
    /// </summary>
    float CurrEmission_LXX;
    bool IsAddOrDeletXX;
    bool IsAddOrDeletYY;

    /// <summary>
    /// Resolved in ChangeLanguage, not in Start. Value 0 leaves the slider manual, 1 drives it as a
    /// sine and 2 as a ramp.
    /// </summary>
    Dropdown DropdownXX;
    Dropdown DropdownYY;
    Dropdown DropdownXXVR;
    Dropdown DropdownYYVR;

    /// <summary>
    /// Rate sliders: gmeSliderX and gmeSliderY scale the sine phase speed, and gmeSliderXX and
    /// gmeSliderYY the ramp speed. FixedUpdate shows only the one matching the current mode.
    /// </summary>
    Slider gmeSliderY;
    Slider gmeSliderX;
    Slider gmeSliderYY;
    Slider gmeSliderXX;

    /// <summary>
    /// Re-entry guards for syncing the Y dropdowns between the screen and VR canvases. FixedUpdate
    /// clears both while Lab3D.mouseState is 0.
    /// </summary>
    private bool IsDropdownXXonValueChange;
    private bool IsDropdownXXVRonValueChange;
    private bool IsDropdownYYonValueChange;
    private bool IsDropdownYYVRonValueChange;

    /// <summary>
    /// Step flags. When BuZhouTwo is set and the other axis slider is nonzero, a charge handler
    /// shows the BuZhouSan prompt once and sets BuZhouThree so it does not repeat.
    /// </summary>
    public bool BuZhouTwo;
    public bool BuZhouThree;

    /// <summary>
    /// Pools; an entry with activeSelf false is free for reuse.
    /// </summary>
    public List<GameObject> ListSpherePerfabs;
    public List<GameObject> ListCopyLight;

    /// <summary>
    /// Label text for the reset buttons, set from the language dictionary in ChangeLanguage;
    /// vrrestart's parent is also shown or hidden by Update.
    /// </summary>
    public Text restart;
    public Text vrrestart;
    public Text sliderXBig;
    public Text slderXSmall;
    public Text sliderXTx;
    public Text sliderXXBig;
    public Text slderXXSmall;
    public Text sliderXXTx;
    public Text sliderYBig;
    public Text slderYSmall;
    public Text sliderYTx;
    public Text sliderYYBig;
    public Text slderYYSmall;
    public Text sliderYYTx;

    public TextMesh dianYuanVText;
    public TextMesh jiaSuVText;
    public TextMesh pianZhuanVYText;
    public TextMesh pianZhuanVXText;

    private Transform vrcanvas;

    /// <summary>
    /// Common multiplier for the sine and ramp speeds of both axes.
    /// </summary>
    public float speed;
    /// <summary>
    /// CloseButton sets all three to a local z rotation of 90 degrees.
    /// </summary>
    public Transform laGan1;
    public Transform laGan2;
    public Transform laGan3;
    /// <summary>
    /// 修改语言
    /// </summary>
    public void ChangeLanguage()
    {
        // Every lookup here goes through Lab3D.languagesDic, so a missing key throws
        // KeyNotFoundException.
        restart.text = Lab3D.languagesDic["ChongZhi"];
        vrrestart.text = Lab3D.languagesDic["ChongZhi"];
        // These dropdown fields are assigned here, so ChangeLanguage must run before FixedUpdate,
        // Update or the sync methods read them; Start calls it first.
        DropdownXX = GameObject.Find("Canvas").transform.Find("DropdownX").GetComponent<Dropdown>();
        DropdownYY = GameObject.Find("Canvas").transform.Find("DropdownY").GetComponent<Dropdown>();
        DropdownXXVR = GameObject.Find("CanvasVR").transform.Find("DropdownX").GetComponent<Dropdown>();
        DropdownYYVR = GameObject.Find("CanvasVR").transform.Find("DropdownY").GetComponent<Dropdown>();
        // Indices 0 to 2 are overwritten in place, so each dropdown must already hold at least
        // three options; the option count does not change.
        DropdownXX.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["Off"]);
        DropdownXX.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["Both"]);
        DropdownXX.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["Both"]);
        DropdownXXVR.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["Off"]);
        DropdownXXVR.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["Both"]);
        DropdownXXVR.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["Both"]);
        DropdownYY.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["Off"]);
        DropdownYY.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["Both"]);
        DropdownYY.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["Both"]);
        DropdownYYVR.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["Off"]);
        DropdownYYVR.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["Both"]);
        DropdownYYVR.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["Both"]);
    }
    void Start()
    {
        // Runs first so the dropdown fields exist before anything else uses them.
        ChangeLanguage();
        // Camera preset values in scene units; the call below applies them with index 1, matching
        // the "1" suffix of these fields.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.07f, 0.527f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.07f, 0.35f, 0f);
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_gao_030";
        Lab3D.currentSceneTitleName = "ShiYongAnNiu-23";
        Lab3D.currentSceneNotesName = "phy_gao_018-cujiaoD";
        Lab3D.titleNamePY = "3D_10_000-3";
        vrcanvas = GameObject.Find("CanvasVR").transform;
        Obj_ShiBoQi = GameObject.Find("ShiYongAnNiu-23");
        PsSphereAwakePos = GameObject.Find("Main Camera").transform.Find("PsSphereAwakePos").gameObject;
        Obj_SpherePerfab = GameObject.Find("ChengPin_Sphere");

        // The path is relative to ShiYongAnNiu-23, so that object must have an LXX child
        // containing LuoXuanXian.
        Obj_LuoXuanXian = GameObject.Find("ShiYongAnNiu-23").transform.Find("LXX/LuoXuanXian").gameObject;
        Mat_LuoXuanXian = Obj_LuoXuanXian.GetComponent<Renderer>().material;
        Mat_LuoXuanXian.EnableKeyword("_EmissionColor");
        Obj_LightSpot = GameObject.Find("ShiYongAnNiu-23").transform.Find("LightSpot").gameObject;
        Obj_LightSpotParent = GameObject.Find("ShiYongAnNiu-23").transform.Find("LightSpotParent").gameObject;

        SliderUpOrDown = GameObject.Find("ShiYongAnNiu-23").transform.Find("SliderUpOrDown").GetComponent<Slider>();
        SliderLeftOrRight = GameObject.Find("ShiYongAnNiu-23").transform.Find("SliderLeftOrRight").GetComponent<Slider>();
        gmeSliderY = GameObject.Find("ShiYongAnNiu-23").transform.Find("SliderY").GetComponent<Slider>();
        gmeSliderX = GameObject.Find("ShiYongAnNiu-23").transform.Find("SliderX").GetComponent<Slider>();
        gmeSliderYY = GameObject.Find("ShiYongAnNiu-23").transform.Find("SliderYY").GetComponent<Slider>();
        gmeSliderXX = GameObject.Find("ShiYongAnNiu-23").transform.Find("SliderXX").GetComponent<Slider>();

        // GameObject.Find only returns active objects, so each group root must be active when the
        // scene starts.
        Obj_DianHeUp = GameObject.Find("DianHeUp");
        Obj_DianHeDown = GameObject.Find("DianHeDown");
        Obj_DianHeLeft = GameObject.Find("DianHeLeft");
        Obj_DianHeRight = GameObject.Find("DianHeRight");
        Obj_DianHeUpX = GameObject.Find("DianHeUpX");
        Obj_DianHeDownX = GameObject.Find("DianHeDownX");
        Obj_DianHeLeftX = GameObject.Find("DianHeLeftX");
        Obj_DianHeRightX = GameObject.Find("DianHeRightX");
        // Each loop records a child and its authored position before moving it, then activates it
        // and parks it at (100,100,100). Every charge therefore starts hidden off to the side
        // while staying active. Swapping the record and park steps would store the parked position
        // instead.
        foreach (Transform gme in Obj_DianHeUp.transform)
        {
            ListDianHeUp.Add(gme.gameObject);
            vecDianHeUp.Add(gme.localPosition);
            gme.gameObject.SetActive(true);
            gme.transform.localPosition = Vector3.one * 100;
        }
        foreach (Transform gme in Obj_DianHeDown.transform)
        {
            ListDianHeDown.Add(gme.gameObject);
            vecDianHeDown.Add(gme.localPosition);
            gme.gameObject.SetActive(true);
            gme.transform.localPosition = Vector3.one * 100;
        }
        foreach (Transform gme in Obj_DianHeLeft.transform)
        {
            ListDianHeLeft.Add(gme.gameObject);
            vecDianHeLeft.Add(gme.localPosition);
            gme.gameObject.SetActive(true);
            gme.transform.localPosition = Vector3.one * 100;
        }
        foreach (Transform gme in Obj_DianHeRight.transform)
        {
            ListDianHeRight.Add(gme.gameObject);
            vecDianHeRight.Add(gme.localPosition);
            gme.gameObject.SetActive(true);
            gme.transform.localPosition = Vector3.one * 100;
        }
        foreach (Transform gme in Obj_DianHeUpX.transform)
        {
            ListDianHeUpX.Add(gme.gameObject);
            vecDianHeUpX.Add(gme.localPosition);
            gme.gameObject.SetActive(true);
            gme.transform.localPosition = Vector3.one * 100;
        }
        foreach (Transform gme in Obj_DianHeDownX.transform)
        {
            ListDianHeDownX.Add(gme.gameObject);
            vecDianHeDownX.Add(gme.localPosition);
            gme.gameObject.SetActive(true);
            gme.transform.localPosition = Vector3.one * 100;
        }
        foreach (Transform gme in Obj_DianHeLeftX.transform)
        {
            ListDianHeLeftX.Add(gme.gameObject);
            vecDianHeLeftX.Add(gme.localPosition);
            gme.gameObject.SetActive(true);
            gme.transform.localPosition = Vector3.one * 100;
        }
        foreach (Transform gme in Obj_DianHeRightX.transform)
        {
            ListDianHeRightX.Add(gme.gameObject);
            vecDianHeRightX.Add(gme.localPosition);
            gme.gameObject.SetActive(true);
            gme.transform.localPosition = Vector3.one * 100;
        }
        // Registered only after the lists are filled, because both handlers index those lists.
        SliderUpOrDown.onValueChanged.AddListener(SliderValueChangeDianHeUpOrDown);
        SliderLeftOrRight.onValueChanged.AddListener(SliderValueChangeDianHeLeftOrRight);
        // Shows the first step prompt.
        BuZhouYi();
    }
    /// <summary>
    /// 改变视角位置
    /// 特殊场景独立写
    /// </summary>
    /// <returns></returns>
    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    void Update()
    {
        // All the canvas adjustments below apply only in VR or when CameraMain_S.IsChange is set.
        if (!CameraMain_S.IsVR && !CameraMain_S.IsChange)
        {
            return;
        }
        // Unity's Dropdown adds its list as a child while expanded, so a child count above five is
        // taken to mean the VR X list is open; the reset button's parent is hidden while it is.
        if (DropdownXXVR.transform.childCount > 5)
        {
            vrrestart.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            vrrestart.transform.parent.gameObject.SetActive(true);
        }
        // In the same way, the VR X dropdown is hidden while the VR Y list is open.
        if (DropdownYYVR.transform.childCount > 5)
        {
            DropdownXXVR.gameObject.SetActive(false);
        }
        else
        {
            DropdownXXVR.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so every timer and phase here
    /// advances by a constant amount per call.
    /// </summary>
    private void FixedUpdate()
    {
        if (Bool_IsLeftOrRight)
        {
            // Manual mode hands the slider back to the user and hides both rate sliders.
            if (DropdownXX.value == 0)
            {
                SliderLeftOrRight.interactable = true;
                if (gmeSliderX.gameObject.activeSelf || gmeSliderXX.gameObject.activeSelf)
                {
                    gmeSliderX.gameObject.SetActive(false);
                    gmeSliderXX.gameObject.SetActive(false);
                }
            }
            if (DropdownXX.value == 1)
            {
                // The wrap test runs before the increment. For example, with rate 1, speed 1 and a
                // 0.02 s step, the phase gains 0.02 per step and reaches 2 after 100 steps, giving
                // a 2 s period.
                if (LineSinX * 180 >= 360)
                {
                    LineSinX = 0;
                }
                LineSinX += Time.deltaTime * gmeSliderX.value * speed;
                // LineSinX is scaled by 180 and divided by Mathf.Rad2Deg (degrees per radian), so
                // LineSinX = 2 is one full sine period; e.g. LineSinX = 0.5 gives 90 degrees, so
                // sin = 1 and the slider reads 3.
                SliderLeftOrRight.value = Mathf.Sin(LineSinX * 180 / Mathf.Rad2Deg) * 3;
                SliderLeftOrRight.interactable = false;
                if (!gmeSliderX.gameObject.activeSelf)
                {
                    gmeSliderX.gameObject.SetActive(true);
                    gmeSliderXX.gameObject.SetActive(false);
                }
            }
            if (DropdownXX.value == 2)
            {
                // The ramp climbs at rate × speed per second. With both at 1 it takes 2 s to go
                // from -1 to 1, so the slider sweeps -3 to 3 and jumps back.
                if ((LineXX >= 1))
                {
                    LineXX = -1;
                }
                LineXX += Time.deltaTime * gmeSliderXX.value * speed;
                // Writing the slider value fires onValueChanged, so the charge handler runs on
                // every physics step while a mode is animating.
                SliderLeftOrRight.value = LineXX * 3;
                SliderLeftOrRight.interactable = false;
                if (!gmeSliderXX.gameObject.activeSelf)
                {
                    gmeSliderXX.gameObject.SetActive(true);
                    gmeSliderX.gameObject.SetActive(false);
                }
            }
        }
        // The same three modes for the Y axis, using its own phase, ramp and rate sliders.
        if (Bool_IsUpOrDown)
        {
            if (DropdownYY.value == 0)
            {
                SliderUpOrDown.interactable = true;
                if (gmeSliderY.gameObject.activeSelf || gmeSliderYY.gameObject.activeSelf)
                {
                    gmeSliderY.gameObject.SetActive(false);
                    gmeSliderYY.gameObject.SetActive(false);
                }
            }
            if (DropdownYY.value == 1)
            {
                if (LineSinY * 180 >= 360)
                {
                    LineSinY = 0;
                }
                LineSinY += Time.deltaTime * gmeSliderY.value * speed;
                SliderUpOrDown.value = Mathf.Sin(LineSinY * 180 / Mathf.Rad2Deg) * 3;
                SliderUpOrDown.interactable = false;
                if (!gmeSliderY.gameObject.activeSelf)
                {
                    gmeSliderY.gameObject.SetActive(true);
                    gmeSliderYY.gameObject.SetActive(false);
                }
            }
            if (DropdownYY.value == 2)
            {
                if ((LineYY >= 1))
                {
                    LineYY = -1;
                }
                LineYY += Time.deltaTime * gmeSliderYY.value * speed;
                SliderUpOrDown.value = LineYY * 3;
                SliderUpOrDown.interactable = false;
                if (!gmeSliderYY.gameObject.activeSelf)
                {
                    gmeSliderYY.gameObject.SetActive(true);
                    gmeSliderY.gameObject.SetActive(false);
                }
            }
        }
        // With a 0.02 s step, PerTime goes 0.05, 0.03, 0.01 and then -0.01, so a sphere is emitted
        // every third step (0.06 s), not exactly every 0.05 s.
        if (Bool_IsOpen)
        {
            PerTime -= Time.deltaTime;
            if (PerTime <= 0)
            {
                CreateSphere();
                PerTime = 0.05f;
            }
        }
        // Heating adds 5 per 0.1 s tick. Since 51 × 5 = 255, the level reaches 255 exactly after
        // 51 ticks, about 5.1 s, and the flag is then cleared.
        if (Bool_AddHotLXX)
        {
            PerTime_LXX -= Time.deltaTime;
            if (PerTime_LXX <= 0)
            {
                CurrEmission_LXX += 5;
                Mat_LuoXuanXian.SetColor("_EmissionColor", new Color(CurrEmission_LXX / 255, 0, 0));
                PerTime_LXX = 0.1f;
                if (CurrEmission_LXX >= 255)
                {
                    CurrEmission_LXX = 255;
                    Bool_AddHotLXX = false;
                }
            }
        }
        else
        {
            // Cooling runs only while spheres are not being emitted. It uses the same 5-per-tick
            // steps, so from 255 it lands exactly on 0, and the clamp keeps it from going lower.
            if (CurrEmission_LXX > 0)
            {
                if (!Bool_IsOpen)
                {
                    PerTime_LXX -= Time.deltaTime;
                    if (PerTime_LXX <= 0)
                    {
                        CurrEmission_LXX -= 5;
                        Mat_LuoXuanXian.SetColor("_EmissionColor", new Color(CurrEmission_LXX / 255, 0, 0));
                        PerTime_LXX = 0.1f;
                        if (CurrEmission_LXX <= 0)
                        {
                            CurrEmission_LXX = 0;
                        }
                    }
                }
            }
        }
        // Releasing the mouse re-arms the Y dropdown sync guards.
        if (Lab3D.mouseState == 0)
        {
            IsDropdownYYonValueChange = false;
            IsDropdownYYVRonValueChange = false;
        }
    }
    /// <summary>
    /// 发送球
    /// </summary>
    public void CreateSphere()
    {
        // Reuses the first inactive pooled sphere. It is activated before being moved to the spawn
        // point, and the method returns without cloning.
        GameObject gmePsSphere;
        for (int i = 0; i < ListSpherePerfabs.Count; i++)
        {
            if (ListSpherePerfabs[i].activeSelf == false)
            {
                ListSpherePerfabs[i].SetActive(true);
                ListSpherePerfabs[i].transform.position = PsSphereAwakePos.transform.position;
                ListSpherePerfabs[i].SetActive(true);
                return;
            }
        }
        // A new clone gets PsSphereCtrl030 only here; reused spheres keep the component they were
        // created with.
        gmePsSphere = Instantiate(Obj_SpherePerfab);
        gmePsSphere.transform.position = PsSphereAwakePos.transform.position;
        gmePsSphere.AddComponent<PsSphereCtrl030>();
        gmePsSphere.SetActive(true);
        // SetParent keeps the world position by default, so parenting after placing leaves the
        // sphere at the spawn point.
        gmePsSphere.transform.SetParent(Obj_LightSpotParent.transform);
        ListSpherePerfabs.Add(gmePsSphere);
    }
    /// <summary>
    /// Replaces the object at gmeTrans with a light-spot copy placed on the template's plane. The
    /// world position is taken from gmeTrans, then the local x is overwritten with the template's
    /// local x while local y and z are kept. The source object is deactivated in both the pooled
    /// and the new-clone paths.
    /// </summary>
    public void CopyObj_LightSpot(Transform gmeTrans)
    {
        GameObject gme;
        for (int i = 0; i < ListCopyLight.Count; i++)
        {
            if (ListCopyLight[i].activeSelf == false)
            {
                ListCopyLight[i].transform.position = gmeTrans.position;
                ListCopyLight[i].transform.localPosition = new Vector3(Obj_LightSpot.transform.localPosition.x, ListCopyLight[i].transform.localPosition.y, ListCopyLight[i].transform.localPosition.z);
                ListCopyLight[i].transform.localEulerAngles = Obj_LightSpot.transform.localEulerAngles;
                ListCopyLight[i].SetActive(true);
                gmeTrans.gameObject.SetActive(false);
                return;
            }
        }
        // A new copy is parented before positioning so its local coordinates are relative to
        // Obj_LightSpotParent, like the template's. SpotLightDelet is added only to new copies.
        gme = Instantiate(Obj_LightSpot);
        gme.transform.SetParent(Obj_LightSpotParent.transform);
        gme.transform.position = gmeTrans.position;
        gme.transform.localPosition = new Vector3(Obj_LightSpot.transform.localPosition.x, gme.transform.localPosition.y, gme.transform.localPosition.z);
        gme.transform.localEulerAngles = Obj_LightSpot.transform.localEulerAngles;
        gme.AddComponent<SpotLightDelet>();
        gme.SetActive(true);
        ListCopyLight.Add(gme);
        gmeTrans.gameObject.SetActive(false);

    }
    //电荷跳跃 移动
    public void SliderValueChangeDianHeUpOrDown(float f)
    {
        // Also runs when FixedUpdate writes the slider, so before CloseButton sets the flag,
        // slider moves change nothing.
        if (!Bool_IsUpOrDown)
        {
            return;
        }
        // Reaching the third step requires both axis sliders to be nonzero.
        if (BuZhouTwo && !BuZhouThree && SliderLeftOrRight.value != 0)
        {
            BuZhouSan();
            BuZhouThree = true;
        }
        // f exactly 0 changes nothing, so the charges shown for the previous value stay visible.
        // Positive values show Down and UpX; negative values show DownX and Up.
        if (f > 0)
        {
            // Clears all four lists up to ListDianHeDown.Count, so each of them must be at least
            // that long.
            for (int i = 0; i < ListDianHeDown.Count; i++)
            {
                ListDianHeDown[i].transform.localPosition = Vector3.one * 100;
                ListDianHeUpX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeDownX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeUp[i].transform.localPosition = Vector3.one * 100;
            }
            // Magnitude bands pick how many charges to show: (0,1] shows 5, (1,2] shows 9 and
            // (2,3] shows 15. For example, f = 1.5 restores indices 0 to 8. A value above 3 leaves
            // every charge parked.
            if (f <= 1)
            {
                for (int i = 0; i < 5; i++)
                {
                    ListDianHeDown[i].transform.localPosition = vecDianHeDown[i];
                    ListDianHeUpX[i].transform.localPosition = vecDianHeUpX[i];
                }
            }
            else if (f <= 2)
            {
                for (int i = 0; i < 9; i++)
                {
                    ListDianHeDown[i].transform.localPosition = vecDianHeDown[i];
                    ListDianHeUpX[i].transform.localPosition = vecDianHeUpX[i];
                }
            }
            else if (f <= 3)
            {
                for (int i = 0; i < 15; i++)
                {
                    ListDianHeDown[i].transform.localPosition = vecDianHeDown[i];
                    ListDianHeUpX[i].transform.localPosition = vecDianHeUpX[i];
                }
            }
        }
        else if (f < 0)
        {
            for (int i = 0; i < ListDianHeDown.Count; i++)
            {
                ListDianHeDown[i].transform.localPosition = Vector3.one * 100;
                ListDianHeUpX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeDownX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeUp[i].transform.localPosition = Vector3.one * 100;
            }
            if (f >= -1)
            {
                for (int i = 0; i < 5; i++)
                {
                    ListDianHeDownX[i].transform.localPosition = vecDianHeDownX[i];
                    ListDianHeUp[i].transform.localPosition = vecDianHeUp[i];
                }
            }
            else if (f >= -2)
            {
                for (int i = 0; i < 9; i++)
                {
                    ListDianHeDownX[i].transform.localPosition = vecDianHeDownX[i];
                    ListDianHeUp[i].transform.localPosition = vecDianHeUp[i];
                }
            }
            else if (SliderUpOrDown.value >= -3)
            {
                for (int i = 0; i < 15; i++)
                {
                    ListDianHeDownX[i].transform.localPosition = vecDianHeDownX[i];
                    ListDianHeUp[i].transform.localPosition = vecDianHeUp[i];
                }
            }
        }
    }
    //电荷跳跃 移动
    public void SliderValueChangeDianHeLeftOrRight(float f)
    {
        // The same scheme on the horizontal axis, gated by Bool_IsLeftOrRight.
        if (!Bool_IsLeftOrRight)
        {
            return;
        }
        if (BuZhouTwo && !BuZhouThree && SliderUpOrDown.value != 0)
        {
            BuZhouSan();
            BuZhouThree = true;
        }
        // Positive values show LeftX and Right; negative values show Left and RightX. The clearing
        // loops are bounded by ListDianHeDown.Count here as well.
        if (f > 0)
        {
            for (int i = 0; i < ListDianHeDown.Count; i++)
            {
                ListDianHeLeft[i].transform.localPosition = Vector3.one * 100;
                ListDianHeLeftX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeRight[i].transform.localPosition = Vector3.one * 100;
                ListDianHeRightX[i].transform.localPosition = Vector3.one * 100;
            }
            if (f <= 1)
            {
                for (int i = 0; i < 5; i++)
                {
                    ListDianHeLeftX[i].transform.localPosition = vecDianHeLeftX[i];
                    ListDianHeRight[i].transform.localPosition = vecDianHeRight[i];
                }
            }
            else if (f <= 2)
            {
                for (int i = 0; i < 9; i++)
                {
                    ListDianHeLeftX[i].transform.localPosition = vecDianHeLeftX[i];
                    ListDianHeRight[i].transform.localPosition = vecDianHeRight[i];
                }
            }
            else if (f <= 3)
            {
                for (int i = 0; i < 15; i++)
                {
                    ListDianHeLeftX[i].transform.localPosition = vecDianHeLeftX[i];
                    ListDianHeRight[i].transform.localPosition = vecDianHeRight[i];
                }
            }
        }
        else if (f < 0)
        {
            for (int i = 0; i < ListDianHeDown.Count; i++)
            {
                ListDianHeLeft[i].transform.localPosition = Vector3.one * 100;
                ListDianHeLeftX[i].transform.localPosition = Vector3.one * 100;
                ListDianHeRight[i].transform.localPosition = Vector3.one * 100;
                ListDianHeRightX[i].transform.localPosition = Vector3.one * 100;
            }
            if (f >= -1)
            {
                for (int i = 0; i < 5; i++)
                {
                    ListDianHeLeft[i].transform.localPosition = vecDianHeLeft[i];
                    ListDianHeRightX[i].transform.localPosition = vecDianHeRightX[i];
                }
            }
            else if (f >= -2)
            {
                for (int i = 0; i < 9; i++)
                {
                    ListDianHeLeft[i].transform.localPosition = vecDianHeLeft[i];
                    ListDianHeRightX[i].transform.localPosition = vecDianHeRightX[i];
                }
            }
            else if (f >= -3)
            {
                for (int i = 0; i < 15; i++)
                {
                    ListDianHeLeft[i].transform.localPosition = vecDianHeLeft[i];
                    ListDianHeRightX[i].transform.localPosition = vecDianHeRightX[i];
                }
            }
        }
    }
    /// <summary>
    /// X
    /// </summary>
    public void DropDownOnValueChangeX()
    {
        // Dropdown.value only fires onValueChanged when the value actually changes. The echo from
        // the VR dropdown therefore sets the same value and stops, without needing a guard.
        DropdownXXVR.value = DropdownXX.value;
    }
    public void DropDownOnValueChangeX_VR()
    {
        DropdownXX.value = DropdownXXVR.value;
    }
    public void DropDownOnValueChangeY()
    {
        // The guard flag marks which side started the change, so the echo from the other dropdown
        // returns early. Both flags stay set until FixedUpdate sees the mouse released.
        if (IsDropdownYYVRonValueChange)
        {
            return;
        }
        IsDropdownYYonValueChange = true;
        DropdownYYVR.value = DropdownYY.value;
    }
    public void DropDownOnValueChangeY_VR()
    {
        if (IsDropdownYYonValueChange)
        {
            return;
        }
        IsDropdownYYVRonValueChange = true;
        DropdownYY.value = DropdownYYVR.value;
    }
    /// <summary>
    /// XX开关
    /// </summary>
    public void OpenOffXXClose()
    {
    }

    /// <summary>
    /// YY开关
    /// </summary>
    public void OpenOffYYClose()
    {
    }

    /// <summary>
    /// Y轴 
    /// </summary>
    public void SliderY_ValueChange()
    {
    }

    /// <summary>
    /// X轴 
    /// </summary>
    public void SliderX_ValueChange()
    {
    }

    /// <summary>
    /// YY轴 
    /// </summary>
    public void SliderYY_ValueChange()
    {
    }

    /// <summary>
    /// XX轴 
    /// </summary>
    public void SliderXX_ValueChange()
    {
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void CloseButton()
    {
        // Sine mode restarts at phase 1.5, which is 270 degrees, where the sine is -1, so the
        // slider starts at -3. Ramp mode restarts at -1, which also gives -3. Either mode
        // therefore begins at its minimum.
        if (DropdownXX.value == 1)
        {
            LineSinX = 1.5f;
        }
        else if (DropdownXX.value == 2)
        {
            LineXX = -1;
        }
        if (DropdownYY.value == 1)
        {
            LineSinY = 1.5f;
        }
        else if (DropdownYY.value == 2)
        {
            LineYY = -1;
        }
        // Setting these three flags starts sphere emission, the slider animation and the charge
        // handlers.
        Bool_IsOpen = true;
        Bool_IsLeftOrRight = true;
        Bool_IsUpOrDown = true;
        laGan1.localEulerAngles = new Vector3(0f, 0f, 90f);
        laGan2.localEulerAngles = new Vector3(0f, 0f, 90f);
        laGan3.localEulerAngles = new Vector3(0f, 0f, 90f);
    }
    /// <summary>
    /// Each step method shows a prompt through the TiShiCtrl singleton using two language
    /// dictionary keys; Start calls BuZhouYi.
    /// </summary>
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["XuanZeSanDingGuan"], Lab3D.languagesDic["GuanCha"]);
    }
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["XuanZeTiaoDianHe"], Lab3D.languagesDic["TiaoDianHe"]);
    }
    /// <summary>
    /// Called from the charge handlers at most once, guarded by BuZhouThree.
    /// </summary>
    static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["GuanCha"], Lab3D.languagesDic["GuanCha"]);
    }
}
