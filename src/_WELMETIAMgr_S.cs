/*
 * Awake finds CameraMain_S on the object named PreResources and attaches the highlight helpers to
 * it. Start lays a mask prefab over the Canvas and hooks every Button to report presses. Update
 * hides the mask once both isFirstUpdate and isMengTaiQiing on CameraMain_S are false.
 */
using HighlightingSystem;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _WELMETIAMgr_S: MonoBehaviour
{
    private GameObject gmeCanvas;//Canvas

    private GameObject gmeCanvasPanelMask;//maskpanel,UI

    /// <summary>
    /// Set in Awake, so this is null before then.
    /// </summary>
    public static CameraMain_S cameraMain_S;

    // Use this for initialization
    void Awake()
    {
        // Needs an object named PreResources that carries CameraMain_S; every later step uses this
        // reference.
        cameraMain_S = GameObject.Find("PreResources").GetComponent<CameraMain_S>();

        // Each helper is added only if absent, so a second _WELMETIAMgr_S in a scene never stacks
        // duplicate components.
        if (!cameraMain_S.GetComponent<_WELMETIAHighLightUIMgr_S>())
        {
            cameraMain_S.gameObject.AddComponent<_WELMETIAHighLightUIMgr_S>();
        }

        if (!cameraMain_S.GetComponent<_JDHighLightObjMgr_S>())
            cameraMain_S.gameObject.AddComponent<_JDHighLightObjMgr_S>();

        if(!cameraMain_S.GetComponent<HighlightingRenderer>())
            cameraMain_S.gameObject.AddComponent<HighlightingRenderer>();
    }

    // Use this for initialization
    void Start()
    {
        //1.Canvas     
        gmeCanvas = GameObject.Find("Canvas");
        // Without a Canvas no mask is made and no buttons are hooked; Update's null check on the
        // mask covers this case.
        if (gmeCanvas)
        {
            //2.CanvasMask
            gmeCanvasPanelMask = (GameObject)Instantiate(Resources.Load("_WELMETIAMaskMain_Main"), gmeCanvas.transform);
            gmeCanvasPanelMask.transform.parent = gmeCanvas.transform;

            // Giving the mask the Canvas's sizeDelta and a scale of one makes it cover the whole
            // Canvas.
            gmeCanvasPanelMask.GetComponent<RectTransform>().sizeDelta= gmeCanvas.GetComponent<RectTransform>().sizeDelta;
            gmeCanvasPanelMask.transform.localScale = Vector3.one;

            //3.Scene
            UnityEngine.SceneManagement.Scene tmp = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
            GameObject[] tmp_Obj = tmp.GetRootGameObjects();
            for (int i = 0; i < tmp_Obj.Length; i++)
            {
                //WELMETIAButtonDown_S
                Button[] tmpbutton_UI= tmp_Obj[i].GetComponentsInChildren<Button>(true);
                for (int j = 0; j < tmpbutton_UI.Length; j++)
                {
                    tmpbutton_UI[j].gameObject.AddComponent<_WELMETIAButtonDown_S>();
                }
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // The mask stays up until both flags clear; once hidden, it is never shown again here.
        if (!cameraMain_S.isFirstUpdate )
        {
            if (!cameraMain_S.isMengTaiQiing)
            {
                if (gmeCanvasPanelMask)
                    gmeCanvasPanelMask.SetActive(false);
            }
        }
    }
}
