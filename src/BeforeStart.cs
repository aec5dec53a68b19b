/*
 * Starts the app from a single scene object: it sets up the debug text and a full-screen colour
 * mask, then, about half a second after Start, checks a trial cut-off date. If the date has
 * passed, it shows a closing message box, wires its button to quit and fades the mask out.
 * Otherwise it loads a scene, either one named by the first command-line argument or the home
 * scene. Scene loading also sets per-scene physics values, and static flags changed in Awake are
 * restored in OnDestroy.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine.Networking;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

//全局管理脚本
public class BeforeStart : MonoBehaviour
{
    #region 一、操作方式
    [Header("操作方式")]
    public GameObject eventSystem;
    public GameObject pico;
    public GameObject actionOne;
    public GameObject wave;
    public GameObject nvr;
    public GameObject rhinoX;
    public Font arial;
    public Transform VRCanvasPos;
    int moveState = -1;
    bool isFirstUpdate = false;
    /// <summary>
    /// Fixed cut-off compared against the local clock in FirstUpdate_Encryption; on or after it, no
    /// scene is entered.
    /// </summary>
    DateTime LimitTime
    {
        get { return new DateTime(2021, 7, 1); }
    }
    
    /// <summary> 返回主城场景的字符串 </summary>
    string Partial_GetHomeScene()
    {
        return "jm_zhucheng";
    }

    void Awake()
    {
        // Runs first so scene_Load is filled before the delayed check in Update calls EnterScene.
        Awake_SceneMgr ();//场景加载管理
        if( ShowLine.RayOrigin == null)
        {
            ShowLine.RayOrigin = new GameObject();
            ShowLine.RayOrigin.transform.position = Vector3.zero;
        }
        // GameObject.Find returns null when no object has that name, so reading transform would
        // then throw.
        if (VRCanvasPos == null)
            VRCanvasPos = GameObject.Find("VR_UI_Pos").transform;
        // Stays false while this object lives; OnDestroy sets it back to true.
        InputFieldMagnger.isFollow = false;
    }
    void Start()
    {
        Start_UI();
        Start_OperationMode();
        Start_Mask();
        // Start_Mask has already read the static flag, so the mask opens only on the first Start
        // in the process and not on later reloads of this scene.
        isFirstLoad = false;
        time = Time.realtimeSinceStartup;
    }

    void Update()
    {
        // The check runs once, on the first frame at least 0.5 seconds of real time after Start,
        // because the flag is cleared before the call.
        if (isFirstEncryptionUpdate && Time.realtimeSinceStartup - time > 0.5f)
        {
            isFirstEncryptionUpdate = false;
            FirstUpdate_Encryption();
        }
        // Copies the shared debug string every frame, so anything written to Lab3D.strDebug shows
        // on screen.
        text_StrDebug.text = Lab3D.strDebug;
        Update_Encryption();
    }
    #region 初始化内容 ———— 操作方式
    void Start_OperationMode()
    {
    }
    /// <summary>
    /// Camera转VR摄像机
    /// </summary>
    void Switch2VRMode()
    {
        canvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        canvasMain.transform.position = new Vector3(0f, 0.781f, 0.672f);
        canvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
        canvasMain.GetComponent<GraphicRaycaster>().enabled = false;
        canvasMain.AddComponent<WorldCanvasRaycast>();
        eventSystem.GetComponent<StandaloneInputModule>().enabled = false;
        eventSystem.AddComponent<VRInputModule>();
        eventSystem.AddComponent<VRPointer>();
        Camera camera = GetComponent<Camera>(); 
        // The loop body runs at most once because of the break. A cullingMask of 0 renders no
        // layers, so the camera shows only the flat background colour.
        while (camera != null) {
            camera.cullingMask = 0;
            camera.clearFlags = CameraClearFlags.Color;
            camera.backgroundColor = color_Background_PC;
            break;
        }
    }
    void FirstUpdate_Encryption()
    {
        // If reading the path throws, the error is logged and the date check still runs, with the
        // Lab3D path left unchanged.
        try
        {
            Lab3D.str_Application_persistentDataPath = Application.persistentDataPath;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("Android路径无权限捕获到异常，已经处理！");
        }
        if (DateTime.Now >= LimitTime)
        {
            Lab3D.ShowMessageBoxForClose("试用时间到期，感谢您的使用。如需了解，请拨打电话: 010-55550100", "提示");
            GameObject Canvas = GameObject.Find("Canvas");
            if (Canvas != null)
            {
                // The message box is expected to put a canvas named "Canvas" in the scene; its
                // confirm button then quits the app.
                Canvas.transform.Find("确定").GetComponent<Button>().onClick.AddListener(() =>
                {
                    Application.Quit();
                    Debug.Log("退出");
                });
            }

            // Fades the opening mask so the message box behind it becomes visible.
            CloseMask();
        }
        else
        {
            EnterScene();
        }
    }
    void Update_Encryption()
    {
    }
    #endregion

    #region 场景管理
    int i = 0;
    private float time;
    List<string> yanShiName = new List<string>();
    static string scene_Load = string.Empty;
    static bool isFirstLoad = true;
    Coroutine ct_LoadScene = null;
    bool isFirstEncryptionUpdate = true;
    void Awake_SceneMgr()
    {
        // Element 0 is the executable path, so a scene name can only come from the second element.
        string[] str = System.Environment.GetCommandLineArgs();
        if (str.Length > 1)
            scene_Load = str[1];
    }
    void EnterScene()
    {
        // A scene named on the command line takes priority over the home scene.
        if (scene_Load != string.Empty)
        {
            Partial_LoadLabScene(scene_Load);
        }
        else if (ct_LoadScene == null)
        {
            ct_LoadScene = StartCoroutine(Ct_LoadScene());
        }
    }
    IEnumerator Ct_LoadScene()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(Partial_GetHomeScene());
        async.allowSceneActivation = true;
        yield return async;
    }
    #endregion
    #region 初始化内容 ———— 遮罩
    [Header("UI显示")]
    public GameObject canvasMain;
    public UnityEngine.UI.Text text_StrDebug;
    public GameObject panel_Background;
    bool isMask = false;
    GameObject mask_VR;
    readonly Color color_Background_PC = new Color(0.2398706f, 0.3529412f, 0.4784314f, 1f);//PC摄像机的遮罩颜色
    readonly Color color_Background_VR = new Color(0.2398706f, 0.3529412f, 0.4784314f, 1f);//VR摄像机的遮罩颜色
    float time_Fade = 1.5f;
    Coroutine ct_Fade_PC = null;
    Coroutine ct_Fade_Pico = null;
    void Start_Mask()
    {
        // The mask colour matches the background colour used in Switch2VRMode.
        if (isFirstLoad)
        {
            isMask = true;
            OpenMask_PC();
        }
    }

    void CloseMask()
    {
        // The guard makes repeated calls harmless; only the first call after OpenMask_PC starts a
        // fade.
        if (isMask == false)
            return;
        isMask = false;
        CloseMask_PC(true);

    }
    void OpenMask_PC()
    {
        panel_Background.SetActive(true);
        panel_Background.GetComponent<Image>().color = color_Background_PC;
        // Turning off raycastTarget lets clicks reach UI behind the opaque mask.
        panel_Background.GetComponent<Image>().raycastTarget = false;
    }
    void CloseMask_PC(bool isFade)
    {
        if (isFade == false)
        {
            panel_Background.SetActive(false);
            return;
        }
        ct_Fade_PC = StartCoroutine(Ct_FadeEnter_PC(time_Fade));
    }

    /// <summary>
    /// Alpha falls linearly from 1 to 0. For example, with time_Fade 1.5, at timer 0.75 the alpha
    /// is 1 - 0.75 / 1.5 = 0.5. After the loop, alpha is forced to 0 and the panel is hidden, so no
    /// partly faded last frame is left.
    /// </summary>
    IEnumerator Ct_FadeEnter_PC(float time_Fade)
    {
        Color color = color_Background_PC;
        Image panel = panel_Background.GetComponent<Image>();
        panel.color = color_Background_PC;
        for (float timer = Time.deltaTime; timer < time_Fade; timer += Time.deltaTime)
        {
            color.a = 1 - timer / time_Fade;
            panel.color = color;
            yield return new WaitForEndOfFrame();
        }
        color.a = 0;
        panel.color = color;
        panel_Background.SetActive(false);
    }
    void Start_UI()
    {
        // Centres the debug text at half scale. With overflow on both axes, long messages are not
        // wrapped or clipped.
        RectTransform rect = text_StrDebug.GetComponent<RectTransform>();
        Vector2 vector2 = new Vector2(0.5f, 0.5f);
        rect.anchorMax = vector2;
        rect.anchorMin = vector2;
        rect.pivot = new Vector2(0.5f, 0.5f);
        rect.anchoredPosition = Vector2.zero;
        rect.localScale = new Vector3(0.5f, 0.5f, 1f);
        UnityEngine.UI.Text _text = text_StrDebug.GetComponent<UnityEngine.UI.Text>();
        _text.color = Color.yellow;
        _text.fontSize = 28;
        _text.horizontalOverflow = HorizontalWrapMode.Overflow;
        _text.verticalOverflow = VerticalWrapMode.Overflow;
    }
    #endregion
    /// <summary>
    /// Runs the callback after a delay in scaled game time; a null callback is skipped.
    /// </summary>
    IEnumerator Ct_WaitForSeconds(float time, Fun fun)
    {
        yield return new WaitForSeconds(time);
        if(fun!=null)
            fun();
    }


    IEnumerator Ct_EndFrame(Fun fun)
    {
        yield return new WaitForEndOfFrame();
        if (fun != null)
            fun();
    }
    #region 非初始化内容
    delegate void Fun();
    #endregion
    #endregion
    #region 四、系统事件
    /// <summary> 在物体被摧毁时 </summary>
    void OnDestroy()
    {
        // Undoes the global flag change made in Awake and hides the VR mask if one was created.
        InputFieldMagnger.isFollow = true;
        VRKeyBoard.isLookAt = true;
        if (mask_VR != null)
        {
            mask_VR.SetActive(false);
        }
    }
    /// <summary> 当退出应用程序时 </summary>
    void OnApplicationQuit()
    {
        // Clears every stored PlayerPrefs key, then returns the window to 1600x900 windowed mode.
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(1600, 900, false);
    }
    #endregion

    #region 第二次修改
    public void AndroidGetMessage(string strEnCodeMessage)
    {
    }
    /// <summary> 加载实验场景 </summary>
    public void Partial_LoadLabScene(string mes)
    {
        Scene scene = SceneManager.GetActiveScene();
        // Reloading the active scene is skipped, which also skips Lab3D.Init and the physics
        // changes.
        if (scene.name == mes)
        {
            return;
        }
        Lab3D.Init();
        bool isFind = false;

        // Only the last branch sets all four physics values. The other branches change one to four
        // values and keep the rest from earlier calls, because these settings are global. For
        // example, "phy_gao_078" sets only sleepThreshold to 0.
        if (mes == "phy_gao_098" || mes == "phy_gao_100" || mes == "phy_gao_101")
        {
            UnityEngine.Physics.bounceThreshold = 0;
            UnityEngine.Physics.sleepThreshold = 0;
            UnityEngine.Physics.defaultContactOffset = 1e-11f;
            UnityEngine.Physics.defaultSolverIterations = 7;
        }
        else if (mes == "phy_gao_078" || mes == "phy_gao_079")
        {
            UnityEngine.Physics.sleepThreshold = 0;
        }
        else if (mes == "phy_gao_017" || mes == "phy_gao_107")
        {
            UnityEngine.Physics.defaultContactOffset = 0.001f;
        }
        else
        {
            UnityEngine.Physics.bounceThreshold = 0.0001f;
            UnityEngine.Physics.sleepThreshold = 0.005F;
            UnityEngine.Physics.defaultContactOffset = 0.01f;
            UnityEngine.Physics.defaultSolverIterations = 3;
        }

        // Names in this list are loaded directly; any other name falls back to the home scene. For
        // example, "phy_gao_100" gets the first physics branch and is then loaded, while
        // "phy_gao_078" gets its physics change but the home scene is loaded.
        yanShiName.Add("phy_gao_002");
        yanShiName.Add("phy_gao_004");
        yanShiName.Add("phy_gao_006");
        yanShiName.Add("phy_gao_011");
        yanShiName.Add("phy_gao_014");
        yanShiName.Add("phy_gao_017");
        yanShiName.Add("phy_gao_027");
        yanShiName.Add("phy_gao_030");
        yanShiName.Add("phy_gao_039");
        yanShiName.Add("phy_gao_042");
        yanShiName.Add("phy_gao_045");
        yanShiName.Add("phy_gao_047");
        yanShiName.Add("phy_gao_056");
        yanShiName.Add("phy_gao_061");
        yanShiName.Add("phy_gao_080");
        yanShiName.Add("phy_gao_084");
        yanShiName.Add("phy_gao_088");
        yanShiName.Add("phy_gao_092");
        yanShiName.Add("phy_gao_094");
        yanShiName.Add("phy_gao_100");
        for (int i = 0; i < yanShiName.Count; i++)
        {
            if (mes == yanShiName[i])
            {
                SceneManager.LoadScene(mes);
                isFind = true;
            }
        }

        // isFind stays false when no list entry matched, so the home scene is loaded instead.
        if (isFind == false)
        {
            SceneManager.LoadScene(Partial_GetHomeScene());
        }
    }

    /// <summary>
    /// Decrypts Base64 AES-CBC text with PKCS7 padding. The UTF-8 key must be 16, 24 or 32 bytes
    /// and the IV 16 bytes. Bad Base64 throws FormatException, and a wrong key or bad padding
    /// throws CryptographicException.
    /// </summary>
    public static string AESDecrypt(string text, string key, string iv = "1234523589356780")
    {
        Byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(key);
        Byte[] ivArray = System.Text.Encoding.UTF8.GetBytes(iv);
        Byte[] toEncryptArray = System.Convert.FromBase64String(text);

        System.Security.Cryptography.RijndaelManaged rDel = new System.Security.Cryptography.RijndaelManaged();
        rDel.Key = keyArray;
        rDel.IV = ivArray;
        rDel.Mode = System.Security.Cryptography.CipherMode.CBC;
        rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;         //  填充模式
        System.Security.Cryptography.ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return System.Text.Encoding.UTF8.GetString(resultArray);
    }

    /// <summary>
    /// Returns the MD5 hash of the UTF-8 text as 32 lowercase hex characters, two per byte from
    /// "x2".
    /// </summary>
    public static string MD5(string code)
    {
        MD5 md5 = System.Security.Cryptography.MD5.Create();
        byte[] md5bytes = System.Text.Encoding.UTF8.GetBytes(code);
        byte[] resultbytes = md5.ComputeHash(md5bytes);
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < resultbytes.Length; i++)
        {
            byte b1 = resultbytes[i];
            builder.Append(b1.ToString("x2"));
        }
        return builder.ToString();
    }
    #endregion
}
