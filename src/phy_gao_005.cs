/*
 * Sets up the parabolic-motion scene and the global physics settings it needs. Start connects the
 * Again buttons on both canvases to a scene reload, slows time to 0.7, writes the scene titles
 * into Lab3D and sets the camera start points. Update applies gravity scaled by gScale every
 * frame. OnDestroy resets gravity and time scale, because both settings are global and would
 * otherwise carry over into the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using Valve.VR;
using UnityEngine.EventSystems;
using UnityEngine.Events;
public class phy_gao_005 : MonoBehaviour
{
    public static phy_gao_005 instance;

    private Button againButton;
    private Button vragainButton;

    private Transform canvas;
    private Transform vrcanvas;
    
    public Transform vrPanelControl;

    public float gScale;
    void Start()
    {
        instance = this;
        canvas = GameObject.Find("Canvas").transform;   
        againButton = canvas.Find("Again").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vrcanvas = GameObject.Find("CanvasVR").transform;

        vragainButton =  vrcanvas.Find("Again").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        
        // This scales all scaled time, including physics and WaitForSeconds: GangChi's 2-second
        // wait takes about 2.86 real seconds.
        Time.timeScale = 0.7f;
        

        Lab3D.currentSceneTitleName = "抛物线运动";
        Lab3D.currentSceneNotesName = "实验做一做";
        Lab3D.currentSceneName = "phy_gao_005";
        Lab3D.titleNamePY = "phy_gao_005";
        

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.88f, -1.65f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, -0.4f);

        gScale = 1f;
        Physics.gravity = new Vector3(0, -9.81f * gScale, 0);
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    
    void Update()
    {
        // Because gravity is reassigned every frame, a change to gScale takes effect on the next
        // frame. For example, gScale 0.5 gives a gravity of -4.905.
        Physics.gravity = new Vector3(0, -9.81f*gScale, 0);
    }


    void RestartScene()
    {
        // Reloading destroys this object first, so OnDestroy resets gravity and time before Start
        // sets them again.
        SceneManager.LoadScene("phy_gao_005");
    }
    public void OnDestroy()
    {
        Physics.gravity= new Vector3(0, -9.81f, 0);
        Time.timeScale = 1f;
    }

    public void OnApplicationQuit()
    {
       
    }
}
