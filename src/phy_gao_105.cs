/*
 * Runs an interactive scene in which two sliders, one on the screen canvas and one on the VR world
 * canvas, are kept equal and switch a powered state on or off. Update polls everything each frame.
 * The slider values set isDianyuan, which drives the emission colour, lightH, qudianbang, both
 * sportLight objects and the step hint. Clicks on citie and its x position set iscishiMove. While
 * it is set, the sportLight angles are computed from citie's position, with the sign chosen by
 * isRotate. yanShiQi's tag and pose are reset or eased back to the pose that Start caches,
 * depending on CameraMain_S.IsChange.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_gao_105 : MonoBehaviour
{
    public static phy_gao_105 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;

    private Transform cameraMain;
    public Slider dianyuanKaiguan01;
    public GameObject dianyuanKaiguan02;
    public Slider vrdianyuankaiguan;
    public bool isDianyuan = false;
    public GameObject qudianbang;

    public Material lightMat;
    public GameObject lightH;
    public GameObject citie;
    public Transform citiePosition;
    public float cichangB;
    public bool iscishiMove = false;
    public bool isRotate = false;

    public GameObject sportLight;
    public GameObject sportLight01;
    public GameObject hand;
    public GameObject gmeObject;
    public GameObject daoxian01;
    public GameObject daoxian02;
    public Transform yanShiQi;

    public bool isSelectLookMove;
    public float moveSpeed = 0.05f;

    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public Text rotateBtnTx;
    public Text vrrotateBtnTx;
    public Text switchTx;
    public Text vrswitchTx;

    /// <summary>
    /// Each pair of screen and VR labels reads the same Lab3D.languagesDic key, so both canvases
    /// show the same text.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["35642"];
        vrrestartText.text = Lab3D.languagesDic["35642"];
        rotateBtnTx.text = Lab3D.languagesDic["93120"];
        vrrotateBtnTx.text = Lab3D.languagesDic["93120"];
        switchTx.text = Lab3D.languagesDic["65100"];
        vrswitchTx.text = Lab3D.languagesDic["65100"];
    }
    // Start is called before the first frame update
    void Start()
    {
        ChangeLanguage();
        // Caches yanShiQi's starting pose. Update later snaps or eases yanShiQi back to it, so
        // this must run before any moves.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("WorldCanvas").transform;
        againButton = canvas.Find("againButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("againButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.83f, -1.17f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.55f, 0);
        Lab3D.currentSceneName = "phy_gao_105";
        Lab3D.currentSceneTitleName = "¨ŻC?0Ľŕ¨˜";
        Lab3D.currentSceneNotesName = "[physics_CL_1050001] 1¤pá’®Ş2AHV1u0lÇ”Í";
        Lab3D.titleNamePY = "phy_gao";

        // Sets a black emission and hides lightH, zeroes both sliders and clears the flags. The
        // first Update then takes the powered-off branch and the scene starts in a known off
        // state.
        lightMat.EnableKeyword("_EMISSION");
        lightMat.SetColor("_EmissionColor", new Color(0,0,0));
        lightH.SetActive(false);

        dianyuanKaiguan01.value = 0;
        vrdianyuankaiguan.value = 0;

        isDianyuan = false;
        sportLight.SetActive(false);
        sportLight01.SetActive(false);
        iscishiMove = false;
        isRotate = false;
        hand.SetActive(false);
        BuZhouYi();
    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_105");
    }
    // Update is called once per frame
    void Update()
    {
        // The WorldCanvasRaycast component on the VR canvas is enabled only while
        // CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            ((WorldCanvasRaycast)vrcanvas.GetComponent("WorldCanvasRaycast")).enabled = true;
        }
        else
        {
            ((WorldCanvasRaycast)vrcanvas.GetComponent("WorldCanvasRaycast")).enabled = false;
        }

        // The state changes only when both sliders agree. A mismatch leaves the previous state in
        // place. OnChangeValue normally keeps them equal.
        if (dianyuanKaiguan01.value == 1 && vrdianyuankaiguan.value == 1)
        {
            dianyuanKaiguan02.transform.localEulerAngles = new Vector3(0, -700, 0);
            dianyuanKaiguan02.transform.localPosition = new Vector3(-0.0018f, 0, -0.0038f);
            lightMat.EnableKeyword("_EMISSION");
            lightMat.SetColor("_EmissionColor", new Color(1, 0, 0));
            lightH.SetActive(true);
            isDianyuan = true;
            qudianbang.SetActive(false);
        }
        else if (dianyuanKaiguan01.value == 0 && vrdianyuankaiguan.value == 0)
        {
            dianyuanKaiguan02.transform.localEulerAngles = new Vector3(0, -740, 0);
            dianyuanKaiguan02.transform.localPosition = new Vector3(0.0018f, 0, -0.0038f);
            lightMat.EnableKeyword("_EMISSION");
            lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
            lightH.SetActive(false);
            isDianyuan = false;
            qudianbang.SetActive(true);
        }

        // A click on dianyuanKaiguan02, seen as layer 8 with mouseState 1, flips both sliders.
        // Resetting the layer and mouseState makes this fire once per click, and the block above
        // applies the new values on the next frame.
        if (dianyuanKaiguan02.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isDianyuan)
            {
                dianyuanKaiguan01.value = 0;
                vrdianyuankaiguan.value = 0;
            }
            else
            {
                dianyuanKaiguan01.value = 1;
                vrdianyuankaiguan.value = 1;
            }
            dianyuanKaiguan02.layer = 0;
            ShowLine.IsResUse = true;
            Lab3D.mouseState = 0;
        }

        // Handles a click on citie, taken as layer 8 with mouseState 1.
        if (citie.layer == 8 && Lab3D.mouseState == 1)
        {
            if (citie.transform.position.x == 0.75f && citie.transform.position.y == 0.07f)
            {
                citie.transform.eulerAngles = new Vector3(0.0f, 90, 90);
                citie.transform.position = new Vector3(citie.transform.position.x, 0.086f, citie.transform.position.z);
            }

            // At x 0.41 or more citie counts as not moving. The TCControler min is set to x 0.41
            // below y 0.23, or x 0.16 otherwise, and then Refresh is called.
            if (citie.transform.position.x >= 0.41f)
            {
                iscishiMove = false;
                hand.SetActive(false);
                if (citie.transform.position.y < 0.23f)
                {
                    citie.GetComponent<TCControler>().min = new Vector3(0.41f, 0.086f, 0);
                }
                else
                {
                    citie.GetComponent<TCControler>().min = new Vector3(0.16f, 0.086f, 0);
                }
                citie.GetComponent<TCControler>().Refresh();
            }

            // Below x 0.41 the min becomes (0.16, 0.23) and citie counts as moving.
            if (citie.transform.position.x < 0.41f)
            {
                citie.GetComponent<TCControler>().min = new Vector3(0.16f, 0.23f, 0);
                citie.GetComponent<TCControler>().Refresh();
                iscishiMove = true;
            }
        }

        if (Lab3D.mouseState == 0)
        {
            if (citie.transform.position.x >= 0.41f)
            {
                citie.transform.eulerAngles = new Vector3(0, 0, 0);
                citie.transform.position = new Vector3(0.75f, 0.07f, 0);
                iscishiMove = false;
                isRotate = false;
            }
            else
            {
                iscishiMove = true;
            }
            citie.layer = 0;
        }

        if (isDianyuan)
        {
            sportLight.SetActive(true);
            sportLight01.SetActive(true);
        }
        else
        {
            sportLight.SetActive(false);
            sportLight01.SetActive(false);
        }

        // Both formulas reach zero at x = 0.41 and at y = 0.33, so the angle fades to zero at the
        // region's edges. For example, x = 0.3 and y = 0.2 give (-12 + 16.4) × (-2 + 3.3) = 4.4 ×
        // 1.3 = 5.72. In the else branch the same position gives -5.72.
        if (iscishiMove)
        {
            if (isRotate)
            {
                // Above y 0.33 the lights are reset to a zero x angle and hand is hidden.
                if (citie.transform.position.y <= 0.33f)
                {
                    float angle = (-40 * citie.transform.position.x + 16.4f) * (-10 * citie.transform.position.y + 3.3f);
                    sportLight.transform.eulerAngles = new Vector3(angle, 90, 0);
                    sportLight01.transform.eulerAngles = new Vector3(angle, -90.0f, 0);
                    hand.SetActive(true);
                    hand.transform.eulerAngles = new Vector3(0, -90.0f, 90);
                }
                else
                {
                    sportLight.transform.eulerAngles = new Vector3(0, 90, 0);
                    sportLight01.transform.eulerAngles = new Vector3(0, -90, 0);
                    hand.SetActive(false);
                }
            }
            else
            {
                if (citie.transform.position.y <= 0.33f)
                {
                    float angle = (40 * citie.transform.position.x - 16.4f) * (-10 * citie.transform.position.y + 3.3f);
                    sportLight.transform.eulerAngles = new Vector3(angle, 90, 0);
                    sportLight01.transform.eulerAngles = new Vector3(angle, -90.0f, 0);
                    hand.SetActive(true);
                    hand.transform.eulerAngles = new Vector3(0, -90.0f, -90);
                }
                else
                {
                    sportLight.transform.eulerAngles = new Vector3(0, 90, 0);
                    sportLight01.transform.eulerAngles = new Vector3(0, -90, 0);
                    hand.SetActive(false);
                }
            }
        }

        // BuZhouEr is called again on every frame while powered, not only once when the power
        // comes on.
        if (isDianyuan)
        {
            BuZhouEr();
        }

        // With IsChange set, yanShiQi carries the Destination tag only while powered. Every tag
        // change is followed by Lab3D.UpdatePlayerAndPlayerControl.
        if (CameraMain_S.IsChange)
        {
            if (isDianyuan)
            {
                if (yanShiQi.tag == "Untagged")
                {
                    yanShiQi.tag = "Destination";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    OnShowLine();
                }
            }
            else
            {
                if (yanShiQi.tag == "Destination")
                {
                    yanShiQi.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            // The blend factor is moveSpeed × deltaTime. With 0.05 at 60 fps that is about
            // 0.00083, so each frame closes a small fraction of the remaining gap. The pose snaps
            // to the target once the gap is under 0.001, and the line is shown again.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                    OnShowLine();
                }
            }

            // Clicking yanShiQi starts the ease back and hides the line. The move waits until
            // mouseState is no longer 1.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
                OnHideLine();
            }
        }
        else
        {
            // Without IsChange, yanShiQi is kept tagged Destination. Whenever it was untagged it
            // is also reset to the cached pose.
            if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "Destination";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                OnShowLine();
            }
        }
    }

    public void OnHideLine()
    {
        if (gmeObject.activeSelf)
        {
            gmeObject.SetActive(false);
        }
    }

    /// <summary>
    /// The mesh refresh is started only when gmeObject goes from inactive to active. Repeated calls
    /// while it is already shown do nothing.
    /// </summary>
    public void OnShowLine()
    {
        if (!gmeObject.activeSelf)
        {
            gmeObject.SetActive(true);
            StartCoroutine(DelayShowLine());
        }
    }

    IEnumerator DelayShowLine()
    {
        // The 0.05 second wait lets the newly activated objects run a frame before their
        // SplinePathMeshBuilder components are refreshed.
        yield return new WaitForSeconds(0.05f);
        daoxian01.GetComponent<SplinePathMeshBuilder>().Refresh();
        daoxian02.GetComponent<SplinePathMeshBuilder>().Refresh();
    }
    public void OnRotateButtonClick()
    {
        // Rotation is allowed only while citie is in the moving region. Otherwise a hint is shown,
        // with 3f passed to TiShiMess.
        if (!iscishiMove) 
        {
            TiShiTianJiaCiChang();
        }
        else
        {
            // Flipping isRotate turns citie to y 270 or back to 90. It also chooses which sign of
            // the angle formula Update uses.
            if (isRotate)
            {
                isRotate = false;
                citie.transform.eulerAngles = new Vector3(0, 90, 90);
            }
            else
            {
                isRotate = true;
                citie.transform.eulerAngles = new Vector3(0, 270, 90);
            }
        }
    }
    /// <summary>
    /// Copies the changed slider's value onto the other slider. A slider that is neither of the two
    /// is ignored.
    /// </summary>
    public void OnChangeValue(Slider slider)
    {
        if (slider == dianyuanKaiguan01)
        {
            vrdianyuankaiguan.value = dianyuanKaiguan01.value;
        }
        else
        {
            if (slider==vrdianyuankaiguan)
            {
                dianyuanKaiguan01.value = vrdianyuankaiguan.value;
            }
        }
    }

    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["key_physics_LY_51024"], Lab3D.languagesDic["key_physics_LY_51025"]);
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["key_physics_LY_51026"], Lab3D.languagesDic["key_physics_LY_51027"]);
    }

    private static void TiShiTianJiaCiChang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["key_phy_gao_051"], 3f);
    }
    public void OnApplicationQuit()
    {
        
    }
}
