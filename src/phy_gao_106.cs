/*
 * Runs one lab scene. On start it labels both restart buttons and wires them to reload the scene,
 * sets the VR camera start pose, records the scene's name keys in Lab3D and shows the first step
 * hint. Each frame it follows CameraMain_S.IsChange. A child tag on shuiHu makes
 * Lab3D.UpdatePlayerAndPlayerControl run once per mode switch. In the changed mode, a press on
 * shuiHu hides the arrows and images, and after release shuiHu glides to a fixed pose before they
 * reappear.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_106 : MonoBehaviour
{
    public static phy_gao_106 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    public Transform xiguanImage;
    public Button bigButton;
    public bool isBigButtonOn;
    public Transform shuiHu;
    public bool isSelectLookMove;
    public float moveSpeed;
    /// <summary>
    /// The point shuiHu is drawn toward during the return move, while its rotation goes to
    /// identity.
    /// </summary>
    Vector3 targetPos;
    public Transform arrowLeft;
    public Transform arrowRight;
    public Transform arrowForward;
    public Transform arrowBack;
    public Transform image;
    public Transform imageVR;
    public Text restartText;
    public Text vrrestartText;

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[StaticDic.key_350];
        vrrestartText.text = Lab3D.languagesDic[StaticDic.key_350];
    }

    private void Start()
    {
        ChangeLanguage();
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRAgainButton").transform;
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        // Both the screen and the VR restart buttons reload the scene by name, so all runtime
        // state starts over.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        bigButton.onClick.AddListener(BigButtonOnClick);
        // The VR view puts the camera 0.71 up and 1.1 back, looking at a point 0.47 up.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.71f, -1.1f); //VR视角
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.47f, 0);

        Lab3D.currentSceneName = "phy_gao_106";
        Lab3D.currentSceneTitleName = StaticDic.key_295;
        Lab3D.titleNamePY = StaticDic.key_311;
        Lab3D.currentSceneNotesName = StaticDic.key_375;

        isBigButtonOn = true;
        BuZhouYi();
    }

    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    public void BigButtonOnClick()
    {
    }

    private void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_106");
    }

    private void Update()
    {
        if (CameraMain_S.IsChange)
        {
            // The child tag works as a one-shot flag that flips only on the first frame after a
            // mode switch, so player control is rebuilt once and not every frame.
            if (shuiHu.GetChild(1).tag == "ShuiHuVR")
            {
                shuiHu.GetChild(1).tag = "ShuiHu";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // The move waits until the press ends (mouseState not 1). Each frame the lerp closes a
            // fixed share of the gap, e.g. moveSpeed 5 at 0.02 s frames closes 10%, so the
            // distance shrinks geometrically until it is under 0.0001.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                gameObject.layer = 0;
                shuiHu.position = Vector3.Lerp(shuiHu.position, targetPos, moveSpeed * Time.deltaTime);
                shuiHu.rotation = Quaternion.Lerp(shuiHu.rotation, Quaternion.identity, moveSpeed * Time.deltaTime);
                Vector3 dis = shuiHu.position - targetPos;
                if (dis.magnitude < 0.0001f)
                {
                    isSelectLookMove = false;
                    arrowLeft.gameObject.SetActive(true);//左
                    arrowRight.gameObject.SetActive(true);//右
                    arrowForward.gameObject.SetActive(true);//前
                    arrowBack.gameObject.SetActive(true);//后
                    image.gameObject.SetActive(true);
                    imageVR.gameObject.SetActive(true);
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            // A press while shuiHu is on layer 8 arms the move and hides the arrows and images
            // until it finishes.
            if (shuiHu.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
                arrowLeft.gameObject.SetActive(false);
                arrowRight.gameObject.SetActive(false);
                arrowForward.gameObject.SetActive(false);
                arrowBack.gameObject.SetActive(false);
                image.gameObject.SetActive(false);
                imageVR.gameObject.SetActive(false);
            }
        }
        else
        {
            // Returns early unless the tag still reads ShuiHu, so the arrows are re-shown and
            // control refreshed only once per switch back.
            if (shuiHu.GetChild(1).tag != "ShuiHu") return;
            shuiHu.GetChild(1).tag = "ShuiHuVR";
            arrowLeft.gameObject.SetActive(true);
            arrowRight.gameObject.SetActive(true);
            arrowForward.gameObject.SetActive(true);
            arrowBack.gameObject.SetActive(true);
            image.gameObject.SetActive(true);
            imageVR.gameObject.SetActive(true);
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[StaticDic.key_349],Lab3D.languagesDic[StaticDic.key_350]);
    }

    public void OnApplicationQuit()
    {
    }
}
