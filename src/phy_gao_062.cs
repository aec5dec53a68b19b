/*
 * Runs a staged pouring and diffusion demo as a per-frame state machine in Update. Clicks on
 * layer-8 objects set flags that slide a beaker into place, swap in a pouring model and grow
 * liquid columns. buzhouNum advances from 0 to 4 as each stage ends and picks the step hint shown
 * every frame. Stages are ordered: shaobeiShui must pour first, then loudou is placed, then
 * shaobeiCu pours. After that isKuosan starts a timeline slider whose value drives the mixed
 * column's tiling, colours and a time label. OnRembererButtonClick stores up to ten sorted copies
 * of liangtong, and OnChangeValue keeps the screen and VR sliders equal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_062 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start; a reload through RestartScene reassigns it to the new scene's instance.
    /// </summary>
    public static phy_gao_062 instance;

    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    /// <summary>
    /// Screen and VR copies of the timeline: OnChangeValue mirrors drags between them, and Update
    /// advances both during auto-play.
    /// </summary>
    public Slider slider;
    public Slider vrSlider;
    #region 进度条

    /// <summary>
    /// Copy of slider.value taken each diffusion frame; every time label and colour formula reads
    /// it, so the VR slider only counts through the mirroring.
    /// </summary>
    private float sliderValue;
    /// <summary>
    /// Auto-play rate in slider units per second: 0.2 fills the 0 to 1 range in about 5 seconds.
    /// </summary>
    private float sliderSpeed;
    /// <summary>
    /// True until the slider first reaches 1; after that only the user moves the sliders.
    /// </summary>
    private bool sliderMove;
    #endregion

    public GameObject shaobeiShui;
    public GameObject shaobeiCu;
    public GameObject shaobeiDaoShui;
    public GameObject shaobeiDaoCu;
    public GameObject yezhuShuiX;
    public GameObject yezhuShui;
    public GameObject yezhuCu;
    public GameObject yezhuShuiCu;
    public GameObject yezhuCuShangbiaomian;
    public GameObject yezhuShuiShangbiaomian;
    public GameObject loudou;
    public GameObject liangtong;

    public Transform shaobeiShuiPosition;
    public Transform shaobeiCuPosition;
    public Transform loudouPosition;

    /// <summary>
    /// Set by clicking shaobeiShui; placing loudou and pouring shaobeiCu both require it, and
    /// auto-play clears it every frame.
    /// </summary>
    private bool isDaoShui;
    private bool isDaoCu;
    private bool isLoudou;
    /// <summary>
    /// True while a beaker slides toward its pour position, cleared when it arrives within 0.1
    /// units.
    /// </summary>
    private bool isShaoBei01Move;
    private bool isShaoBei02Move;
    /// <summary>
    /// Set once the shaobeiCu pour ends; it enables the slider, the time label and the colour
    /// updates, and it allows snapshots.
    /// </summary>
    private bool isKuosan;

    /// <summary>
    /// Y texture tiling of the mixed column: 60 at slider 0, 10 at 0.1, 1 at 0.3 and 0 at 1.
    /// </summary>
    private float num;
    /// <summary>
    /// Green channel of the mixed column; it starts at 1 and is recomputed only above 0.1, where it
    /// falls to 0.5 at 0.3 and to 0 at 1.
    /// </summary>
    private float colorG;
    private float colorT;
    private float colorS;

    /// <summary>
    /// Raised 0.8 seconds after a beaker reaches its pour position; while true, the matching column
    /// grows every frame.
    /// </summary>
    private bool isShaobei01Daoshui;
    private bool isShaobei02Daoshui;

    /// <summary>
    /// Column growth in y scale per second; for example, 2 seconds of pouring adds about 0.071 to
    /// deepShui.
    /// </summary>
    private float speed;
    /// <summary>
    /// Y scales of the two columns, which only grow; deepShui above 0.1 blocks a second shaobeiShui
    /// pour, and deepShui at 0.3 or more blocks the shaobeiCu pour.
    /// </summary>
    private float deepShui;
    private float deepCu;

    /// <summary>
    /// Stage index: 0 at start, 1 after the shaobeiShui pour, 2 after loudou is placed, 3 after the
    /// shaobeiCu pour, and 4 once auto-play ends.
    /// </summary>
    private int buzhouNum;

    /// <summary>
    /// Copies made by OnRembererButtonClick, at most ten; liangtongNums holds indexes into this
    /// list, reordered to set left-to-right placement.
    /// </summary>
    public List<GameObject> liangtongs;
    public List<int> liangtongNums;
    /// <summary>
    /// Gates the sliders' visibility; it drops to false once, when the tenth copy exists.
    /// </summary>
    private bool isFinsh;

    /// <summary>
    /// The object the VR user may move; targetPos and targetRot, captured in Start, are the home
    /// pose it returns to.
    /// </summary>
    public Transform yanShiQi;
    /// <summary>
    /// Set by clicking yanShiQi in VR; while it is set and the mouse state is not 1, Update eases
    /// the object home.
    /// </summary>
    public bool isSelectLookMove;
    public float moveSpeed;
    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restart;
    public Text vrrestart;
    public Text jiLuDangQianShiKe;
    public Text vrjiLuDangQianShiKe;
    public Text shiJianZhou;
    public Text vrshiJianZhou;
    public Text danWeiTx;
    public Text vrdanWeiTx;

    public TextMesh shuiTx;
    public TextMesh cusoTx;

    /// <summary>
    /// Fills each screen label and its VR twin from the same language key, so both UIs show the
    /// same text; Start calls it once.
    /// </summary>
    public void ChangeLanguage()
    {
        restart.text = Lab3D.languagesDic["4230"];
        vrrestart.text = Lab3D.languagesDic["4230"];
        jiLuDangQianShiKe.text = Lab3D.languagesDic["4203"];
        vrjiLuDangQianShiKe.text = Lab3D.languagesDic["4203"];
        shiJianZhou.text = Lab3D.languagesDic["4202"];
        vrshiJianZhou.text = Lab3D.languagesDic["4202"];
        danWeiTx.text = Lab3D.languagesDic["4719"];
        vrdanWeiTx.text = Lab3D.languagesDic["4719"];
    }

    /// <summary>
    /// Registers camera defaults and scene names, wires both Again buttons to RestartScene, and
    /// resets every stage flag and value.
    /// </summary>
    private void Start()
    {
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.4f, -1);
        Lab3D.currentSceneName = "phy_gao_062";

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("vrCanvas").transform;
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        ChangeLanguage();
        // The sliders stay hidden and locked until the diffusion stage, and stay locked until
        // auto-play ends.
        slider.interactable = false;
        vrSlider.interactable = false;

        // These seed values feed the first diffusion frame, because Update writes the materials
        // before recomputing them from the slider.
        num = 10;
        sliderValue = 0;
        sliderSpeed = 0.2f;
        colorT = 0.157f;
        colorS = 0;
        buzhouNum = 0;
        speed = 0.03551f;
        isDaoShui = false;
        isDaoCu = false;
        sliderMove = true;
        isLoudou = false;
        isShaoBei01Move = false;
        isShaoBei02Move = false;
        isKuosan = false;
        isShaobei01Daoshui = false;
        isShaobei02Daoshui = false;
        slider.gameObject.SetActive(false);
        vrSlider.gameObject.SetActive(false);
        deepShui = 0;
        deepCu = 0;
        colorG = 1;
        instance = this;
        Lab3D.currentSceneNotesName = "实验/02物质的量浓度的理解和计算/03配制一定物质的量浓度溶液/032 有关配制一定物质的量浓度溶液的计算";
        Lab3D.currentSceneTitleName = "物质的量的浓度基本";
        Lab3D.titleNamePY = "08_phy_gao_wu_13";
        // Home pose for yanShiQi, restored on each retag to TongMove and used as the target of the
        // VR ease-back.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        isFinsh = true;
    }

    /// <summary>
    /// Waits 0.1 seconds and ends without changing any state.
    /// </summary>
    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Reloading runs Start again, so every flag, depth and copy starts over.
    /// </summary>
    private void RestartScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_gao_062");
    }

    /// <summary>
    /// Blocks run in this order so a click handled early starts its movement block in the same
    /// frame, and the step hint is sent after all state changes.
    /// </summary>
    private void Update()
    {
        // The VR canvas takes world-space raycasts only while CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // Layer 8 with mouse state 1 marks a click; each click block resets the layer to 0 and
        // clears ShowLine.UseObj, so a click is handled once.
        if (shaobeiShui.layer == 8 && Lab3D.mouseState == 1)
        {
            isDaoShui = true;
            // isDaoShui is set even when this click only shows the TiShiYiMeiShui hint.
            if (deepShui > 0.1f)
            {
                TiShiYiMeiShui();
            }
            else
            {
                isShaoBei01Move = true;
                // loudou can't be clicked during this move and pour; its collider returns when the
                // pour ends.
                loudou.GetComponent<BoxCollider>().enabled = false;
            }
            shaobeiShui.layer = 0;
            ShowLine.UseObj = null;
        }

        if (isShaoBei01Move)
        {
            liangtong.transform.eulerAngles = new Vector3(0, 0, 20f);
            // Steps 0.004 units per frame, not scaled by time, and arrival counts within 0.1
            // units: a beaker 0.5 away needs 100 frames.
            shaobeiShui.transform.position = Vector3.MoveTowards(shaobeiShui.transform.position, shaobeiShuiPosition.position, 0.004f);
            if (Vector3.Distance(shaobeiShui.transform.position, shaobeiShuiPosition.position) < 0.1f)
            {
                shaobeiShui.SetActive(false);
                shaobeiDaoShui.SetActive(true);
                isShaoBei01Move = false;
                // The pouring model takes over, and DelayWater raises isShaobei01Daoshui 0.8
                // seconds later.
                StartCoroutine(DelayWater());
            }
        }

        if (isShaobei01Daoshui)
        {
            // The pour ends when the pouring model's fourth child renderer is disabled; the column
            // still grows in that frame, because the growth lines follow.
            if (!shaobeiDaoShui.transform.GetChild(3).GetComponent<MeshRenderer>().enabled)
            {
                yezhuShuiX.SetActive(false);
                yezhuShui.transform.GetChild(0).gameObject.SetActive(true);
                yezhuShui.transform.GetChild(1).gameObject.SetActive(false);
                shaobeiDaoShui.SetActive(false);
                shaobeiShui.SetActive(true);
                liangtong.transform.eulerAngles = new Vector3(0, 0, 0);
                shaobeiShui.transform.position = new Vector3(-0.25f, 0.07f, 0);
                shaobeiShui.transform.GetChild(0).gameObject.SetActive(false);
                isShaobei01Daoshui = false;
                loudou.GetComponent<BoxCollider>().enabled = true;
                buzhouNum = 1;
            }
            deepShui += speed * Time.deltaTime;
            yezhuShui.transform.localScale = new Vector3(0.1f, deepShui, 0.1f);
            yezhuShuiX.GetComponentInChildren<Animator>().enabled = true;
            // The animator runs at speed 2 while yezhuShuiX's first child is scaled below 1 on x,
            // then at 0.7.
            if (yezhuShuiX.transform.GetChild(0).localScale.x < 1f)
            {
                yezhuShuiX.GetComponentInChildren<Animator>().speed = 2f;
            }
            else
            {
                yezhuShuiX.GetComponentInChildren<Animator>().speed = 0.7f;
            }
        }

        if (loudou.layer == 8 && Lab3D.mouseState == 1)
        {
            // With isDaoShui set, loudou turns 90 degrees about x onto loudouPosition and stage 2
            // begins; otherwise TiShiXianDaoShui shows its hint.
            if (isDaoShui)
            {
                isLoudou = true;
                loudou.transform.eulerAngles = new Vector3(90f, 0, 0);
                loudou.transform.position = loudouPosition.position;
                buzhouNum = 2;
            }
            else
            {
                TiShiXianDaoShui();
            }
            loudou.layer = 0;
            ShowLine.UseObj = null;
        }

        if (shaobeiCu.layer == 8 && Lab3D.mouseState == 1)
        {
            // Checks run in order: a deepShui of 0.3 or more blocks first, then isDaoShui and
            // isLoudou must both be true.
            if (deepShui >= 0.3f)
            {
                TiShiMeiYouLiuSuanTong();
            }
            else if (isDaoShui)
            {
                if (isLoudou)
                {
                    isDaoCu = true;
                    isShaoBei02Move = true;
                }
                else
                {
                    TiShiChangJingLouDou();
                }
            }
            else
            {
                TiShiXianDaoShui();
            }
            shaobeiCu.layer = 0;
            ShowLine.UseObj = null;
        }

        if (isShaoBei02Move)
        {
            // Same unscaled per-frame slide as shaobeiShui; arrival starts DelayCuSo.
            shaobeiCu.transform.position = Vector3.MoveTowards(shaobeiCu.transform.position, shaobeiCuPosition.position, 0.004f);
            if (Vector3.Distance(shaobeiCu.transform.position, shaobeiCuPosition.position) < 0.1f)
            {
                shaobeiCu.SetActive(false);
                shaobeiDaoCu.SetActive(true);
                isShaoBei02Move = false;
                StartCoroutine(DelayCuSo());
            }
        }

        if (isShaobei02Daoshui)
        {
            // At the end of this pour, loudou goes back with its collider off, yezhuShuiCu appears
            // and the diffusion stage starts.
            if (!shaobeiDaoCu.transform.GetChild(3).GetComponent<MeshRenderer>().enabled)
            {
                shaobeiDaoCu.SetActive(false);
                shaobeiCu.SetActive(true);
                shaobeiCu.transform.GetChild(0).gameObject.SetActive(false);
                shaobeiCu.transform.position = new Vector3(-0.5f, 0.07f, 0);
                loudou.transform.eulerAngles = new Vector3(0, 0, 0);
                loudou.transform.position = new Vector3(0.3f, 0.042f, 0);
                loudou.GetComponent<BoxCollider>().enabled = false;
                yezhuShuiCu.SetActive(true);
                isKuosan = true;
                isShaobei02Daoshui = false;
                buzhouNum = 3;
            }
            yezhuCu.SetActive(true);
            // Both columns grow at the same rate during this pour, so yezhuShui rises with
            // yezhuCu.
            deepCu += speed * Time.deltaTime;
            deepShui += speed * Time.deltaTime;
            yezhuCu.transform.localScale = new Vector3(0.1f, deepCu, 0.1f);
            yezhuShui.transform.localScale = new Vector3(0.1f, deepShui, 0.1f);
        }

        if (isKuosan)
        {
            // Shown every frame until the tenth copy exists, then hidden for good.
            if (isFinsh)
            {
                slider.gameObject.SetActive(true);
                vrSlider.gameObject.SetActive(true);
            }
            // Reads only the screen slider; the VR slider reaches the scene through OnChangeValue.
            sliderValue = slider.value;
            yezhuCu.SetActive(false);

            // Uses num and the colours from the previous frame, since the formulas below run later
            // in Update.
            Material shuiCuMaterial = yezhuShuiCu.transform.GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material;
            shuiCuMaterial.mainTextureScale = new Vector2(1, num);
            shuiCuMaterial.color = new Color(0, colorG, 1, 0.47058824f);
            yezhuCuShangbiaomian.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 1, colorT);
            yezhuShuiShangbiaomian.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 1, colorS);

            TextMesh timeText = liangtong.transform.GetChild(5).GetComponent<TextMesh>();
            // Up to 0.1, the slider maps to 240 hours per unit: 0.0625 gives 15 with no minutes
            // part, and 0.078125 gives 18.75, written as 18 hours and 45 minutes.
            if (sliderValue <= 0.1f)
            {
                float hours = sliderValue * 240f;
                float fraction = hours % 1f;
                float minutes = fraction * 60f;
                if (fraction == 0)
                {
                    timeText.text = hours.ToString() + "小时";
                }
                else
                {
                    timeText.text = (hours - fraction).ToString() + "小时" + minutes.ToString() + "分";
                }
            }
            else
            {
                // Linear scale with 24 hours at 0.1 and 8760 at 1: for example, 0.2 gives about
                // 994.67 hours, split into 41 whole days and about 10.67 hours.
                float totalHours = sliderValue * 87360f / 9f - 946.6667f;
                // When the value isn't above 24, the label keeps its previous text.
                if (totalHours > 24f)
                {
                    float hours = totalHours % 24f;
                    float days = (totalHours - hours) / 24f;
                    if (hours == 0)
                    {
                        timeText.text = days.ToString() + "";
                    }
                    else
                    {
                        timeText.text = days.ToString() + "" + hours.ToString() + "小时";
                    }
                }
            }

            // Both sliders advance together, and isDaoShui is cleared each frame, so the VR block
            // below untags yanShiQi.
            if (sliderMove)
            {
                slider.value += sliderSpeed * Time.deltaTime;
                vrSlider.value += sliderSpeed * Time.deltaTime;
                isDaoShui = false;
                // Reaching 1 ends auto-play once: the sliders unlock, loudou and both beakers are
                // hidden and stage 4 begins.
                if (slider.value >= 1f)
                {
                    sliderMove = false;
                    slider.interactable = true;
                    slider.gameObject.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
                    vrSlider.interactable = true;
                    vrSlider.gameObject.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
                    loudou.SetActive(false);
                    shaobeiCu.SetActive(false);
                    shaobeiShui.SetActive(false);
                    buzhouNum = 4;
                }
            }

            // The ranges join at their edges: num is 10 at 0.1 from the first two formulas, and 1
            // at 0.3 from the last two, where colorG is 0.5 from both.
            if (sliderValue >= 0f && sliderValue <= 0.1f)
            {
                num = -500f * sliderValue + 60f;
            }
            if (sliderValue > 0.1f && sliderValue <= 0.3f)
            {
                num = -45f * sliderValue + 14.5f;
                colorG = -2.5f * sliderValue + 1.25f;
            }
            if (sliderValue > 0.3f)
            {
                num = -1.4285715f * sliderValue + 1.4285715f;
                colorG = -0.71428573f * sliderValue + 0.71428573f;
            }

            // colorT falls from 0.15 at 0.05 to 0 at 0.2, matching its fixed values outside the
            // range; colorS is 0 below 0.05, 0.0375 at 0.05 and 0.15 from 0.2 on.
            if (sliderValue >= 0.05f && sliderValue <= 0.2f)
            {
                colorT = -sliderValue + 0.2f;
                colorS = 0.75f * sliderValue;
            }
            else if (sliderValue < 0.05f)
            {
                colorT = 0.15f;
                colorS = 0f;
            }
            else
            {
                colorT = 0f;
                colorS = 0.15f;
            }

            // Runs once, when the tenth copy exists, because isFinsh is cleared here.
            if (liangtongs.Count == 10 && isFinsh)
            {
                TiShiJiLuWanCheng();
                liangtong.SetActive(false);
                slider.gameObject.SetActive(false);
                vrSlider.gameObject.SetActive(false);
                isFinsh = false;
            }
        }

        // The hint for the current stage is sent again every frame.
        if (buzhouNum == 0)
        {
            BuZhouYi();
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
        }
        if (buzhouNum == 2)
        {
            BuZhouSan();
        }
        if (buzhouNum == 3)
        {
            BuZhouSi();
        }
        if (buzhouNum == 4)
        {
            BuZhouWu();
        }

        // In VR, yanShiQi carries the TongMove tag only while isDaoShui is true; each retag calls
        // UpdatePlayerAndPlayerControl, and adding the tag also snaps the object home.
        if (CameraMain_S.IsChange)
        {
            if (isDaoShui)
            {
                if (yanShiQi.tag == "Untagged")
                {
                    yanShiQi.tag = "TongMove";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == "TongMove")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // Eases by moveSpeed times deltaTime per frame with layer 0, and snaps home once
            // within 0.001 units.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 dis = yanShiQi.position - targetPos;
                if (dis.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "Untagged")
        {
            yanShiQi.tag = "TongMove";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }

    /// <summary>
    /// Before isKuosan, only a hint appears; with ten copies already made, another hint appears
    /// instead.
    /// </summary>
    public void OnRembererButtonClick()
    {
        if (!isKuosan)
        {
            TiShiBuNengJiLu();
            return;
        }
        if (liangtongs.Count < 10)
        {
            GameObject go = Instantiate(liangtong, new Vector3(0, liangtong.transform.position.y, 0.3f), Quaternion.identity);

            // Each copy gets new Material copies of three renderers' current materials, so copies
            // don't share those material objects with the source or with each other.
            Material Temp1 = Instantiate(liangtong.transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material);
            go.transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material = Temp1;

            Material Temp2 = Instantiate(liangtong.transform.GetChild(4).GetChild(0).GetChild(2).GetComponent<MeshRenderer>().material);
            go.transform.GetChild(4).GetChild(0).GetChild(2).GetComponent<MeshRenderer>().material = Temp2;

            Material Temp3 = Instantiate(liangtong.transform.GetChild(4).GetChild(0).GetChild(3).GetComponent<MeshRenderer>().material);
            go.transform.GetChild(4).GetChild(0).GetChild(3).GetComponent<MeshRenderer>().material = Temp3;

            // Child 5 holds the TextMesh that Update writes the time into on the source;
            // activating it shows the copied text.
            go.transform.GetChild(5).gameObject.SetActive(true);
            go.tag = "TongMove";
            liangtongs.Add(go);
            // The new copy's own index is appended, then all indexes are reordered below.
            liangtongNums.Add(liangtongs.Count - 1);

            // Exchange sort on indexes, descending by mainTextureScale.y of each copy's first
            // cloned material: tilings 60, 10 and 30 end up ordered 60, 30, 10.
            for (int i = 0; i < liangtongs.Count; i++)
            {
                for (int j = i; j < liangtongs.Count; j++)
                {
                    if (liangtongs[liangtongNums[i]].transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material.mainTextureScale.y < liangtongs[liangtongNums[j]].transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material.mainTextureScale.y)
                    {
                        int temp = liangtongNums[i];
                        liangtongNums[i] = liangtongNums[j];
                        liangtongNums[j] = temp;
                    }
                }
            }

            // Copies sit 0.2 apart in x at z 0.3; odd counts are centred (three copies at -0.2, 0
            // and 0.2), while even counts start at 0.15 minus 0.1 times the count (two copies at
            // -0.05 and 0.15).
            for (int i = 0; i < liangtongNums.Count; i++)
            {
                if (liangtongNums.Count % 2 == 0)
                {
                    liangtongs[liangtongNums[i]].transform.position = new Vector3(0.15f - 0.2f * (liangtongNums.Count / 2f) + (0.2f * i), liangtong.transform.position.y, 0.3f);
                }
                else
                {
                    liangtongs[liangtongNums[i]].transform.position = new Vector3(-0.2f * (liangtongNums.Count / 2) + (0.2f * i), liangtong.transform.position.y, 0.3f);
                }
            }
        }
        else
        {
            TiShiYiJiLuWanCheng();
        }
    }

    /// <summary>
    /// Both delays wait 0.8 seconds before their column starts growing.
    /// </summary>
    private IEnumerator DelayWater()
    {
        yield return new WaitForSeconds(0.8f);
        isShaobei01Daoshui = true;
    }
    private IEnumerator DelayCuSo()
    {
        yield return new WaitForSeconds(0.8f);
        isShaobei02Daoshui = true;
    }
    /// <summary>
    /// Copies a change from either slider onto the other; an argument matching neither slider does
    /// nothing.
    /// </summary>
    public void OnChangeValue(Slider sliders)
    {
        if (sliders == slider)
        {
            vrSlider.value = slider.value;
        }
        else if (sliders == vrSlider)
        {
            slider.value = vrSlider.value;
        }
    }


    /// <summary>
    /// Each step method sends two language entries to TiShiCtrl.BuZhouMess; Update calls the one
    /// matching buzhouNum.
    /// </summary>
    private void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["4646"], Lab3D.languagesDic["4678"]);
    }
    private void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["4508"], Lab3D.languagesDic["4538"]);
    }
    private void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["4578"], Lab3D.languagesDic["4608"]);
    }
    private void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["4550"], Lab3D.languagesDic["4580"]);
    }

    private void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["4610"], Lab3D.languagesDic["4638"]);
    }

    #region 提示语
    /// <summary>
    /// Each helper shows one language entry through TiShiCtrl.TiShiMess with the argument 1; none
    /// uses instance state.
    /// </summary>
    private static void TiShiJiLuWanCheng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["4290"], 1f);
    }

    private static void TiShiChangJingLouDou()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["4697"], 1f);
    }

    private static void TiShiMeiYouLiuSuanTong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["4699"], 1f);
    }

    private static void TiShiXianDaoShui()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["4434"], 1f);
    }

    private static void TiShiYiMeiShui()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["4702"], 1f);
    }

    private static void TiShiYiJiLuWanCheng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["4704"], 1f);
    }

    private static void TiShiBuNengJiLu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["4715"], 1f);
    }

    #endregion

    /// <summary>
    /// 程序退出时调用
    /// </summary>
    public void OnApplicationQuit()
    {
    }
}
