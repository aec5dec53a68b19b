/*
 * Runs one lab scene. At startup it registers the scene's names and initial camera points with
 * Lab3D, wires both restart buttons to reload the scene, and shows the first step hint. Each
 * frame, Update switches the canvas raycasters from the CameraMain_S flags. When Lab3D.mouseState
 * is 1, it swaps each xiguanIn/xiguanOut pair that is on layer 8 and shows or hides image and
 * vrimage. In free view it eases yanShiQi back to its start pose, and on leaving free view it
 * snaps it back.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public partial class phy_gao_071 : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so code that reads it earlier gets null, or the previous scene's object after
    /// a reload.
    /// </summary>
    public static phy_gao_071 instance;
    Button againButton;
    Button vragainButton;

    Transform canvas;
    Transform vrcanvas;

    Transform cameraMain;
    Transform canvasTB;

    public Transform xiguanIn1;
    public Transform xiguanOut1;
    public Transform xiguanIn2;
    public Transform xiguanOut2;
    public Transform xiguanIn3;
    public Transform xiguanOut3;

    public Transform image;
    public Transform vrimage;
    public Transform yanShiQi;

    //镜头自动移动
    public bool isSelectLookMove;
    /// <summary>
    /// Used as a Lerp factor per second, not as a distance per second.
    /// </summary>
    public float moveSpeed = 2f;
    /// <summary>
    /// Home pose of yanShiQi, captured in Start and used both for the eased return and for the snap
    /// back to fixed view.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public TextMesh boliTx;

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["Restart"];
        vrrestartText.text = Lab3D.languagesDic["Restart"];
    }

    private void Start()
    {
        // Runs before the other setup, so restartText and vrrestartText must already be assigned
        // on the component.
        ChangeLanguage();

        instance = this;
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.4f, 0f);
        canvas = GameObject.Find("Canvas").transform;
        //VR
        vrcanvas = GameObject.Find("VRCanvas").transform;
        canvasTB = GameObject.Find("CanvasTB").transform;
        againButton = canvas.Find("Restart").GetComponent<Button>();
        vragainButton = vrcanvas.Find("Restart").GetComponent<Button>();


        // Both the screen and VR buttons reload the scene, which resets every field and flag here.
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.49f, -1f);

        Lab3D.currentSceneName = "phy_gao_071";
        Lab3D.titleNamePY = "phy_gao_071";
        Lab3D.currentSceneTitleName = "HighVoltageTryRay";
        Lab3D.currentSceneNotesName = "HighVoltageTryRayNotes";

        BuZhouYi();
    }

    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }


    private void Update()
    {   
        #region

        // The world-canvas raycaster on VRCanvas is enabled only while CameraMain_S.IsChange
        // holds.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            // Reapplied every frame while IsVR. CanvasTB is placed in world space at a fixed point
            // and scale, and its raycaster follows IsChange the same way as VRCanvas.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;

            if (GameObject.Find("PersonControl") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("PersonControl").GetComponent<Camera>();
            }

            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);

            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        #endregion

        // Layer 8 acts as a one-shot mark. Each handled object is set back to layer 0, so its swap
        // runs once per mark.
        if (Lab3D.mouseState == 1)
        {
            //线1
            if (xiguanIn1.gameObject.layer == 8)
            {
                xiguanIn1.gameObject.SetActive(false);
                xiguanOut1.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanIn1.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }

            //线2
            if (xiguanIn2.gameObject.layer == 8)
            {
                xiguanIn2.gameObject.SetActive(false);
                xiguanOut2.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanIn2.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }

            if (xiguanIn3.gameObject.layer == 8)
            {
                xiguanIn3.gameObject.SetActive(false);
                xiguanOut3.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanIn3.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }

            // The Out checks run after the In checks. If In1 and Out1 are both on layer 8 in one
            // frame, In1 hides and Out1 shows, then Out1 hides and In1 shows again. The net result
            // is In1 active with the images shown.
            if (xiguanOut1.gameObject.layer == 8)
            {
                xiguanOut1.gameObject.SetActive(false);
                xiguanIn1.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanOut1.gameObject.layer = 0;
                ShowLine.UseObj = null;

                image.gameObject.SetActive(true);
                vrimage.gameObject.SetActive(true);
            }

            if (xiguanOut2.gameObject.layer == 8)
            {
                xiguanOut2.gameObject.SetActive(false);
                xiguanIn2.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanOut2.gameObject.layer = 0;
                ShowLine.UseObj = null;

                image.gameObject.SetActive(true);
                vrimage.gameObject.SetActive(true);
            }

            if (xiguanOut3.gameObject.layer == 8)
            {
                xiguanOut3.gameObject.SetActive(false);
                xiguanIn3.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                xiguanOut3.gameObject.layer = 0;
                ShowLine.UseObj = null;

                image.gameObject.SetActive(true);
                vrimage.gameObject.SetActive(true);
            }

            // Checked last, so it overrides the shows above. The images stay hidden only while all
            // three In objects are inactive.
            if (!xiguanIn3.gameObject.activeSelf && !xiguanIn2.gameObject.activeSelf && !xiguanIn1.gameObject.activeSelf)
            {
                image.gameObject.SetActive(false);
                vrimage.gameObject.SetActive(false);
            }
        }

        if (CameraMain_S.IsChange)
        {
            // The tag flips once per entry into free view, and the player control is refreshed to
            // match.
            if (yanShiQi.tag == "FixedView")
            {
                yanShiQi.tag = "FreeView";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            //镜头移动
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                // With moveSpeed 2 at 60 fps, the factor is about 0.033, so each frame covers
                // about 3.3% of the remaining gap. This never quite arrives, hence the snap below
                // 0.001.
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

                Vector3 _pos = (yanShiQi.position - targetPos);
                if (_pos.magnitude < 0.001f)//接近移动目标时
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    // Clearing the flag ends the move until yanShiQi is marked and clicked again.
                    isSelectLookMove = false;
                }
            }

            // Only arms the move. Motion starts on a later frame, once mouseState is no longer 1.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "FreeView")
        {
            // Leaving free view puts yanShiQi back at its home pose at once, with no easing.
            yanShiQi.tag = "FixedView";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }

    public void BuZhouYi()
    {
       // Both hint strings come from Lab3D.languagesDic by key.
       TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["prefab_taitou"], Lab3D.languagesDic["prefab_32"]);
    }

    private void RestartScene()
    {
        // Reloads by name, so the value must match the scene name registered in Start.
        SceneManager.LoadScene("phy_gao_071");
    }

    public void OnApplicationQuit()
    {
    }
}
