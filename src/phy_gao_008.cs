/*
 * Sets up the light-reflection scene and toggles its light. Start applies the localized restart
 * labels and wires both restart buttons to reload the scene. It then stores the camera start pose
 * and the scene titles in Lab3D and shows the first step hint. Each frame, clicking the object
 * named "grayNu" flips islightOn, shows or hides lightFather and changes the button's height. The
 * click is found by a mouse raycast when CameraMain_S.IsChange is false, and otherwise through
 * ShowLine.NormalTr with Lab3D.mouseState == 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_gao_008 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so reading it before that gives null or an earlier scene's object.
    /// </summary>
    public static phy_gao_008 instance;
    private Button againButton;//重新来过按钮
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    public Text showAngel;
    public Transform mirrorLeft;//第一个镜子
    public Transform lightFather;
    public Transform lightButton;
    public bool islightOn;

    private Ray ray;
    private RaycastHit hit;
    public Camera cameraMain;
	public Text restartText;
    public Text vrrestartText;
    #region 多语言
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["101"];
        vrrestartText.text = Lab3D.languagesDic["101"];
        Lab3D.ChangePanelControlButton(vrrestartText);
    }
    #endregion
    private void Start()
    {
        ChangeLanguage();
        ShowLine.UseObj = null;
        instance = this;
        // Both paths must exist in the scene; GameObject.Find returns null otherwise and the
        // .transform access throws.
        canvas = GameObject.Find("Canvas/GuideButton").transform;
        vrcanvas = GameObject.Find("Canvas/PanelControl").transform;
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.64f, -1.2f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.4f, 0f);
        Lab3D.currentSceneName = "phy_gao_008";
        Lab3D.currentSceneTitleName = "初中物理实验";
        Lab3D.currentSceneNotesName = "光学—光的反射";
        Lab3D.titleNamePY = "探究光的反射定律";
        // Starts true, so the first toggle switches the light off.
        islightOn = true;
        BuZhouYi();
    }

    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void RestartScene()
    {
        // Reloading by name rebuilds the scene, so islightOn and instance are set again by the new
        // Start.
        SceneManager.LoadScene("phy_gao_008");
    }
    void Update()
    {
        if (!CameraMain_S.IsChange)
        {
            // This path runs only when IsChange is false; the unlimited-length raycast takes the
            // first collider under the cursor.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
            {
                // GetMouseButtonDown fires only on the press frame, so holding the button toggles
                // once.
                if (hit.collider.name == "grayNu" && Input.GetMouseButtonDown(0))
                {
                    islightOn = !islightOn;
                    lightFather.gameObject.SetActive(islightOn);
                    if (islightOn)
                        lightButton.transform.localScale = new Vector3(0.04f, 0.02f, 0.04f);
                    else
                        lightButton.transform.localScale = new Vector3(0.04f, 0.03f, 0.04f);
                }
            }
        }
        else if (ShowLine.NormalTr != null && ShowLine.NormalTr.name == "grayNu" && Lab3D.mouseState == 1)
        {
            islightOn = !islightOn;
            lightFather.gameObject.SetActive(islightOn);
            if (islightOn)
                lightButton.transform.localScale = new Vector3(0.04f, 0.02f, 0.04f);
            else
                lightButton.transform.localScale = new Vector3(0.04f, 0.03f, 0.04f);
            // Clearing mouseState stops this branch from toggling again on the next frame while
            // the state would still read 1.
            Lab3D.mouseState = 0;
        }
    }
 
    /// <summary>
    /// Needs TiShiCtrl.instance to exist when Start runs, and needs keys "181" and "182" in
    /// languagesDic.
    /// </summary>
    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["181"], Lab3D.languagesDic["182"]);
    }
    public void OnApplicationQuit()
    {
        
    }
}
