/*
 * Drives a step panel and a pop-up message panel in a lab scene. Each text and size is written to
 * a desktop copy under canvasTB and Canvas and to a VR copy under CanvasVR, so both stay in step.
 * Awake finds every panel by hierarchy path and caches its Text and Image parts; Start then sets
 * raycasters, the VR canvas position and its background from the CameraMain_S flags. Each frame,
 * Update adapts the canvases to the view mode and turns the VR panels toward the VR head. Other
 * scripts reach the single instance through instance: they set the step text with BuZhouMess or
 * BuZhou first, then show a message with a TiShi or JingGao variant, because message placement
 * reads the step panel's current height; ForTextCtrl and singleWord supply the sizes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TiShiCtrl : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; later instances leave it pointing at the first one,
    /// though they still run the rest of their own Awake.
    /// </summary>
    public static TiShiCtrl instance;
    #region 实验文本组件定义
    /// <summary>
    /// Desktop step panel and its two texts; Awake overwrites whatever the Inspector holds here by
    /// looking each one up by path.
    /// </summary>
    public GameObject _MessageBuZhou;
    public Text Text_buzhou;
    public Text Text_message;
    /// <summary>
    /// VR copies of the desktop panels; every setter below writes the same text and size to both
    /// copies.
    /// </summary>
    public GameObject VR_MessageBuZhou;
    public Text VR_Text_buzhou;
    public Text VR_Text_message;
    public Transform VR_Message;
    public Image VR_ImageTiShi;
    public Image VR_ImageJiGao;
    public Text VR_TipMess;

    public Transform _Message;
    public Image ImageTiShi;
    public Image ImageJiGao;
    public Text TipMess;

    /// <summary>
    /// Head transform of the VR rig, filled in by Update from ShowLine.VR_Head once that exists;
    /// the VR panels are turned relative to it.
    /// </summary>
    public Transform vrCamera;
    /// <summary>
    /// Taken from the active scene in Awake; Update compares it with scene lists and ResetScene
    /// reloads it.
    /// </summary>
    public string ThisSceneName;
    /// <summary>
    /// Cached in Update from the object named Canvas; outside 3D mode its render mode is forced to
    /// screen-space overlay.
    /// </summary>
    public Transform canvasMain;
    public Transform scrollView;
    public Transform content;
    public Transform vrScrollView;
    public Transform vrContent;
    public Text contentText;
    public Text vrContentText;
    /// <summary>
    /// Found under 第一层/block in the listed scenes; once cached it is not looked up again.
    /// </summary>
    public Transform block;
    public Transform panelCommonButtons;
    public Transform panelControl;
    #endregion

    /// <summary>
    /// Raycaster on CanvasVR, switched on or off in Start to follow CameraMain_S.IsChange.
    /// </summary>
    private WorldCanvasRaycast _WorldCanvasRaycastVR;
    /// <summary>
    /// Raycaster on the main Canvas, cached lazily in Update and kept disabled while IsChange
    /// holds.
    /// </summary>
    private WorldCanvasRaycast _WorldCanvasRaycast;
    /// <summary>
    /// Filled while dianji is active and emptied once those objects have been reactivated.
    /// </summary>
    private List<GameObject> vrHiddenObjects = new List<GameObject>();
    /// <summary>
    /// Set from Text_message's font size and multiplied by a character count to get a panel width;
    /// a 20-point font and 12 characters give 240.
    /// </summary>
    private float singleWord;//单个字的长宽

    /// <summary>
    /// Found in Awake; Update may deactivate it in VR mode, or when both Lab3D unlock flags are
    /// false.
    /// </summary>
    public GameObject CanvasVR;
    public GameObject CanvasTB;
    public GameObject PlaneBlackboard;

    public GameObject canvas;

    /// <summary>
    /// Material that SetTBVRUI gives to every graphic under CanvasTB.
    /// </summary>
    public Material VRUIMat;
    public bool isVRChange;

    public GameObject labRoomWuDing;
    public GameObject labRoomDeng;

    /// <summary>
    /// GameObject.Find sees only active objects, so each panel and canvas named here must be active
    /// at load, or the chained Find and GetComponent calls throw.
    /// </summary>
    void Awake()
    {
        if(instance == null)//初始化
        {
            instance = this;
        }
        _MessageBuZhou = GameObject.Find("canvasTB/第一层/MessageBuZhou");
        Text_buzhou = _MessageBuZhou.transform.Find("err1").GetComponent<Text>();
        Text_message = _MessageBuZhou.transform.Find("Text").GetComponent<Text>();
        singleWord = Text_message.fontSize;
        scrollView = _MessageBuZhou.transform.Find("Scroll View").transform;
        content = scrollView.Find("Viewport/Content");
        contentText = content.GetChild(0).GetComponent<Text>();
        // Scroll views start hidden; BuZhouMess hides them again each time it sets plain step
        // text.
        scrollView.gameObject.SetActive(false);
        _Message = GameObject.Find("Canvas").transform.Find("Message");
        ImageTiShi = _Message.transform.Find("ImageTiShi").GetComponent<Image>();
        ImageJiGao = _Message.transform.Find("ImageJiGao").GetComponent<Image>();
        TipMess = _Message.transform.Find("TipMess").GetComponent<Text>();
        ThisSceneName = SceneManager.GetActiveScene().name;

        VR_MessageBuZhou = GameObject.Find("CanvasVR/第一层/MessageBuZhou");
        VR_Text_buzhou = VR_MessageBuZhou.transform.Find("err1").GetComponent<Text>();
        VR_Text_message = VR_MessageBuZhou.transform.Find("Text").GetComponent<Text>();
        vrScrollView = VR_MessageBuZhou.transform.Find("Scroll View").transform;
        vrContent = vrScrollView.Find("Viewport/Content");
        vrContentText = vrContent.GetChild(0).GetComponent<Text>();
        vrScrollView.gameObject.SetActive(false);
        VR_Message = GameObject.Find("CanvasVR").transform.Find("Message");
        VR_ImageTiShi = VR_Message.transform.Find("ImageTiShi").GetComponent<Image>();
        VR_ImageJiGao = VR_Message.transform.Find("ImageJiGao").GetComponent<Image>();
        VR_TipMess = VR_Message.transform.Find("TipMess").GetComponent<Text>();
        _WorldCanvasRaycastVR = GameObject.Find("CanvasVR").GetComponent<WorldCanvasRaycast>();

        CanvasVR = GameObject.Find("CanvasVR");
        CanvasVR.GetComponent<RectTransform>().sizeDelta = new Vector2(800, 450);
        if (CanvasVR.transform.Find("Scroll View"))
        {
            CanvasVR.transform.Find("Scroll View").gameObject.SetActive(false);
        }
        // The TB canvas is searched under both capitalisations; the step panel itself was found
        // under the lowercase path above.
        CanvasTB = GameObject.Find("CanvasTB");
        if (CanvasTB == null)
        {
            CanvasTB = GameObject.Find("canvasTB");
        }
        canvas = GameObject.Find("Canvas");
        // Moving the VR step and message panels to the end of their sibling lists makes them draw
        // over the other children of their parent.
        VR_MessageBuZhou.transform.SetAsLastSibling();
        VR_Message.transform.SetAsLastSibling();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Camera.main returns only a camera tagged MainCamera, so the Lab3D camera setup is
        // skipped when there is none.
        if (Camera.main)
        {
            Lab3D.labScene.iniTCamrea(Camera.main, 1);
        }

        // Pins the room clone under Canvas to a fixed height while keeping its x and z; the check
        // avoids a write when it is already there.
        if (GameObject.Find("Canvas/DelRoom4_v2 Variant(Clone)") != null)
        {
            Transform room = GameObject.Find("Canvas/DelRoom4_v2 Variant(Clone)").transform;
            if (room.position.y != -1.247f)
            {
                room.position = new Vector3(room.position.x, -1.247f, room.position.z);
            }
        }

        // Both world-space raycasters follow CameraMain_S.IsChange, on when it holds and off
        // otherwise; CanvasTB is skipped when neither of its names was found.
        if (CameraMain_S.IsChange)
        {
            if (!_WorldCanvasRaycastVR.enabled)
            {
                _WorldCanvasRaycastVR.enabled = true;
            }
            if (CanvasTB)
            {
                CanvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
        }
        else
        {
            if (_WorldCanvasRaycastVR.enabled)
            {
                _WorldCanvasRaycastVR.enabled = false;
            }
            if (CanvasTB)
            {
                CanvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        if (CanvasVR != null)
        {
            string sceneName = SceneManager.GetActiveScene().name;
            // The two listed scenes keep their own CanvasVR position; every other scene moves it
            // to the fixed point.
            if (sceneName != "phy_gao_004" && sceneName != "phy_gao_014")
            {
                CanvasVR.transform.position = new Vector3(0, 0.781f, 0);//看不见UIBG了所以把它设为ok的位置
            }

            // DelRectPlane4 and UIBG are each moved to the first sibling slot; UIBG is moved
            // second, so it ends up first and is drawn behind DelRectPlane4 and everything else.
            Transform delRoom = CanvasVR.transform.Find("DelRectPlane4");
            if (delRoom != null)
            {
                delRoom.gameObject.SetActive(true);
                delRoom.SetAsFirstSibling();
            }

            Transform uiBg = CanvasVR.transform.Find("UIBG");
            if (uiBg != null)
            {
                uiBg.gameObject.SetActive(true);
                uiBg.SetAsFirstSibling();
                // Sizes UIBG to its sprite texture's pixel size, so a 1920 by 1080 texture gives a
                // 1920 by 1080 rect; this needs an Image with a sprite on UIBG.
                uiBg.GetComponent<RectTransform>().sizeDelta = new Vector2(uiBg.GetComponent<Image>().sprite.texture.width, uiBg.GetComponent<Image>().sprite.texture.height);
            }
        }
    }

    /// <summary>
    /// Waits half a second, then gives VRUIMat to every Text, Image and RawImage under CanvasTB,
    /// inactive ones included because of the true argument.
    /// </summary>
    IEnumerator SetTBVRUI()
    {
        yield return new WaitForSeconds(0.5f);
        if (CanvasTB != null)
        {
            foreach (var text in CanvasTB.GetComponentsInChildren<Text>(true))
            {
                text.material = VRUIMat;
            }
            foreach (var image in CanvasTB.GetComponentsInChildren<Image>(true))
            {
                image.material = VRUIMat;
            }
            foreach (var rawImage in CanvasTB.GetComponentsInChildren<RawImage>(true))
            {
                rawImage.material = VRUIMat;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // canvasMain is taken from the active object named Canvas on the first frame where it is
        // null.
        if (canvasMain == null)
        {
            canvasMain = GameObject.Find("Canvas").transform;
        }

        // In VR or IsChange mode, a block object is hooked up for two scene lists: the first list
        // looks under CanvasVR, the second under CanvasTB.
        if (CameraMain_S.IsVR || CameraMain_S.IsChange)
        {
            if (ThisSceneName == "phy_gao_014" || ThisSceneName == "phy_gao_030" || ThisSceneName == "phy_gao_041" || ThisSceneName == "phy_gao_065")
            {
                // The frame that first finds block only adds WorldCanvasRaycast. From the next
                // frame on, the else branch keeps that component and switches block's
                // GraphicRaycaster off, leaving WorldCanvasRaycast as the enabled one of the two.
                if (block == null)
                {
                    if (CanvasVR.transform.Find("第一层/block"))
                    {
                        block = CanvasVR.transform.Find("第一层/block");
                        if (block.GetComponent<WorldCanvasRaycast>() == null)
                        {
                            block.gameObject.AddComponent<WorldCanvasRaycast>();
                        }
                    }
                }
                else
                {
                    if (block.GetComponent<WorldCanvasRaycast>() == null)
                    {
                        block.gameObject.AddComponent<WorldCanvasRaycast>();
                    }
                    block.GetComponent<GraphicRaycaster>().enabled = false;
                }
            }
            else if (ThisSceneName == "phy_gao_025" || ThisSceneName == "phy_gao_029" || ThisSceneName == "phy_gao_048" || ThisSceneName == "phy_gao_049")
            {
                // Same steps as above, with block looked up under CanvasTB.
                if (block == null)
                {
                    if (CanvasTB.transform.Find("第一层/block"))
                    {
                        block = CanvasTB.transform.Find("第一层/block");
                        if (block.GetComponent<WorldCanvasRaycast>() == null)
                        {
                            block.gameObject.AddComponent<WorldCanvasRaycast>();
                        }
                    }
                }
                else
                {
                    if (block.GetComponent<WorldCanvasRaycast>() == null)
                    {
                        block.gameObject.AddComponent<WorldCanvasRaycast>();
                    }
                    block.GetComponent<GraphicRaycaster>().enabled = false;
                }
            }
        }

        // Outside 3D mode, the step panel's parent canvas and the main canvas are forced to
        // screen-space overlay; the checks write only when the mode differs.
        if (!CameraMain_S.Is3D)
        {
            if (_MessageBuZhou.transform.parent.GetComponent<Canvas>().renderMode != RenderMode.ScreenSpaceOverlay)
            {
                _MessageBuZhou.transform.parent.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
            }
            if (canvasMain.GetComponent<Canvas>().renderMode != RenderMode.ScreenSpaceOverlay)
            {
                canvasMain.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
            }
        }

        if (CameraMain_S.IsVR)
        {
            // While the dianji object exists under CanvasVR, both TB canvases, the VR canvas and
            // the room clone are hidden. Once it is gone, they are shown again. GameObject.Find
            // skips inactive objects, so dianji is looked up through the CanvasVR field and the
            // hidden objects are remembered so they can be brought back.
            if (CanvasVR != null && CanvasVR.transform.Find("labRoomUI/dianji") != null && CanvasVR.transform.Find("labRoomUI/dianji").gameObject.activeSelf)
            {
                // This branch runs on every frame while dianji stays active. After the first pass
                // the canvases are inactive, so Find returns null and nothing is added to
                // vrHiddenObjects twice.
                if (GameObject.Find("CanvasTB") != null)
                {
                    vrHiddenObjects.Add(GameObject.Find("CanvasTB"));
                    GameObject.Find("CanvasTB").SetActive(false);
                }
                if (GameObject.Find("canvasTB") != null)
                {
                    vrHiddenObjects.Add(GameObject.Find("canvasTB"));
                    GameObject.Find("canvasTB").SetActive(false);
                }
                // CanvasVR is reached through its field rather than the list, so the else branch
                // can reactivate it directly.
                if (CanvasVR != null)
                {
                    CanvasVR.SetActive(false);
                }
                if (GameObject.Find("DelRoom4_v2 Variant(Clone)") != null)
                {
                    vrHiddenObjects.Add(GameObject.Find("DelRoom4_v2 Variant(Clone)"));
                    GameObject.Find("DelRoom4_v2 Variant(Clone)").SetActive(false);
                }
            }
            else
            {
                // dianji is tested with activeSelf, which ignores CanvasVR being inactive, so this
                // branch is reached only once dianji itself is deactivated or removed.
                foreach (GameObject hidden in vrHiddenObjects)
                {
                    if (hidden != null)
                    {
                        hidden.SetActive(true);
                    }
                }
                vrHiddenObjects.Clear();
                if (GameObject.Find("CanvasTB") != null)
                {
                    GameObject.Find("CanvasTB").gameObject.SetActive(true);
                }
                if (GameObject.Find("canvasTB") != null)
                {
                    GameObject.Find("canvasTB").SetActive(true);
                }
                if (CanvasVR != null)
                {
                    CanvasVR.SetActive(true);
                }
                if (GameObject.Find("DelRoom4_v2 Variant(Clone)") != null)
                {
                    GameObject.Find("DelRoom4_v2 Variant(Clone)").SetActive(true);
                }
            }
        }

        // Runs after the VR block, so when neither Lab3D.isUnlocked nor Lab3D.isNetPassed holds,
        // CanvasVR ends the frame inactive even if the VR branch has just shown it.
        if (!Lab3D.isUnlocked && !Lab3D.isNetPassed && CanvasVR != null)
        {
            CanvasVR.SetActive(false);
        }

        // A left press while a UI-layer object is selected sets Lab3D.isMouseCtrlButton; nothing
        // in this class clears it.
        if (Input.GetMouseButtonDown(0))
        {
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                if (EventSystem.current.currentSelectedGameObject.layer == LayerMask.NameToLayer("UI"))
                    Lab3D.isMouseCtrlButton = true;
            }
        }

        if (CameraMain_S.IsChange)
        {
            // Caches the main canvas raycaster and the VR head once each is available, and keeps
            // that raycaster off on every frame in this mode.
            if (_WorldCanvasRaycast == null)
            {
                _WorldCanvasRaycast = canvas.GetComponent<WorldCanvasRaycast>();
            }
            if (vrCamera == null && ShowLine.VR_Head != null)
            {
                vrCamera = ShowLine.VR_Head.transform;
            }
            if (_WorldCanvasRaycast.enabled)
            {
                _WorldCanvasRaycast.enabled = false;
            }
            if (vrCamera != null)
            {
                // Each VR panel looks at its own position plus the unit vector from a point with
                // the panel's x and the camera's y and z, so its forward points away from the
                // camera in the y-z plane. For a panel at (2,1,5) and a camera at (0,1,0), the
                // direction is (0,0,1). Zeroing the x of the up vector keeps any sideways tilt
                // out.
                Vector3 cameraUp = new Vector3(0, vrCamera.up.y, vrCamera.up.z);
                VR_MessageBuZhou.transform.LookAt((VR_MessageBuZhou.transform.position - new Vector3(VR_MessageBuZhou.transform.position.x, vrCamera.position.y, vrCamera.position.z)).normalized + VR_MessageBuZhou.transform.position, cameraUp);
                VR_Message.transform.LookAt((VR_Message.transform.position - new Vector3(VR_Message.transform.position.x, vrCamera.position.y, vrCamera.position.z)).normalized + VR_Message.transform.position, cameraUp);
            }
        }
    }

    public void LateUpdate()
    {
    }

    #region 播放控制脚本调用接口(不含提示信息提示接口)
    /// <summary>
    /// 引导文字添加文字（覆盖）
    /// </summary>
    /// <param name="BuZhou_text">步骤</param>
    /// <param name="Mess_text">文言</param>
    public void BuZhouMess(string BuZhou_text, string Mess_text)
    {
        // Replace swaps every newline in one pass, so the loop stops by its second check, and the
        // message reaches ForTextCtrl and the Text with spaces where the line breaks were.
        for (int i = 0; i < 10; i++)
        {
            if (Mess_text.Contains("\n"))
            {
                Mess_text = Mess_text.Replace("\n", " ");//提示中会直接加"\n\n\n\n\n"，而也会在teacher的markdown中分段，因此需要替换掉
            }
            else
            {
                break;
            }
        }

        int messageHeim = 0;
        // Row count picks the panel height: 1 gives 38, 2 gives 56, 3 gives 74 and more gives 92.
        // These are the same four heights that TiShiMess and JingGaoMess test for when placing the
        // message panel.
        if (ForTextCtrl(Mess_text).x == 1)
        {
            messageHeim = 38;
        }
        else if (ForTextCtrl(Mess_text).x == 2)
        {
            messageHeim = 56;
        }
        else if (ForTextCtrl(Mess_text).x == 3)
        {
            messageHeim = 74;
        }
        else
        {
            messageHeim = 92;
        }

        // Plain step text takes the place of any scroll view content, so both scroll views are
        // hidden first.
        scrollView.gameObject.SetActive(false);
        vrScrollView.gameObject.SetActive(false);

        Text_buzhou.text = BuZhou_text;
        Text_message.gameObject.SetActive(true);
        Text_message.text = Mess_text;
        // Width is 100 plus one singleWord per character of the longest row; 15 characters at a
        // 20-point font give 400 by 38, and the panel is raised by half its height, 19.
        _MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(100 + singleWord * ForTextCtrl(Mess_text).y, messageHeim);
        _MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, messageHeim / 2);

        VR_Text_buzhou.text = BuZhou_text;
        VR_Text_message.gameObject.SetActive(true);
        VR_Text_message.text = Mess_text;
        VR_MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(100 + singleWord * ForTextCtrl(Mess_text).y, messageHeim);
        VR_MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, messageHeim / 2);
    }

    /// <summary>
    /// 统计行数
    /// </summary>
    /// <param name="contentHeight"></param>
    /// <param name="totalHeight"></param>
    IEnumerator LineCount(float contentHeight, float totalHeight)
    {
        // Waiting for the end of the frame lets the text generator lay out the new text, so
        // lineCount is current. For 3 lines the panel height is 20 + 18*3 = 74 and the content
        // height is -4.5 + 60 = 55.5; for 5 lines the panel stays at 92 while the content grows to
        // 95.5.
        yield return new WaitForEndOfFrame();
        if (contentText.cachedTextGenerator.lineCount <= 4)//为了等于4和<4的分别达到最佳显示效果
        {
            totalHeight = 20 + 18 * contentText.cachedTextGenerator.lineCount;
        }
        else
        {
            totalHeight = 92;
        }
        contentHeight = -4.5f + contentText.cachedTextGenerator.lineCount * 20;
        content.GetComponent<RectTransform>().sizeDelta = new Vector2(content.GetComponent<RectTransform>().sizeDelta.x, contentHeight);
        vrContent.GetComponent<RectTransform>().sizeDelta = new Vector2(vrContent.GetComponent<RectTransform>().sizeDelta.x, contentHeight);
        // Both step panels get a fixed width of 380, and their y is set to half their height, as
        // BuZhouMess and BuZhou also do.
        _MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(380, totalHeight);
        VR_MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(380, totalHeight);
        _MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, totalHeight / 2);
        VR_MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, totalHeight / 2);
    }
    #endregion

    #region （错误密度样式）显示提示信息和 引导图片
    /// <summary>
    /// 提示文字赋值
    /// </summary>
    /// <param name="text">文字</param> /// <param name="Pertime">播放频率</param>
    public void TiShiMess(string text, float Pertime)
    {
        for (int i = 0; i < 10; i++)
        {
            if (text.Contains("\n"))
            {
                text = text.Replace("\n", " ");//Mess_text包含多余空格还有\n，需要去掉，不然行数的统计不准。超过10个空格或换行则替换成空格
            }
            else
            {
                break;
            }
        }
        // A 12-character line at font size 20 gives a width of 12*20 + 48 = 288, a height of 24 +
        // 15 = 39 and a rowOffset of 0; each further row adds 15 to the height and 10 to the
        // offset.
        float TextClickMessageWidth = ForTextCtrl(text).y * singleWord + 48;//culculate text width
        float TextClickMessageHeigh = 24 + 15 * ForTextCtrl(text).x;
        float rowOffset = 10 * (ForTextCtrl(text).x - 1);

        _Message.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(TextClickMessageWidth, TextClickMessageHeigh);
        TipMess.text = text;
        _Message.gameObject.SetActive(true);
        // ImageTiShi is shown and ImageJiGao hidden; JingGaoMess swaps these two, and that is its
        // only difference from this method.
        ImageTiShi.gameObject.SetActive(true);
        ImageJiGao.gameObject.SetActive(false);
        _Message.GetComponent<WarnMessage>().Pertime = Pertime;//设置计数的持续时长

        // tipRect is TipMess's grandparent. Its y depends on the step panel's current height, so
        // BuZhouMess or BuZhou should run first. Exact float equality is tested against 38, 56, 74
        // and 92, and any other height keeps the previous y.
        RectTransform tipRect = TipMess.transform.parent.parent.GetComponent<RectTransform>();
        if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 38)
        {
            tipRect.anchoredPosition = new Vector2(0, 65 + rowOffset);
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 56)
        {
            tipRect.anchoredPosition = new Vector2(0, 81.5f + rowOffset);
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 74)
        {
            tipRect.anchoredPosition = new Vector2(0, 101 + rowOffset);
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 92)
        {
            tipRect.anchoredPosition = new Vector2(0, 120 + rowOffset);
        }
        // x is reset to 0 in every case, including when no height matched.
        if (tipRect.anchoredPosition.x != 0)
        {
            tipRect.anchoredPosition = new Vector2(0, tipRect.anchoredPosition.y);
        }

        // The VR panel gets the same size and text, and its position is chosen from the VR step
        // panel's own height.
        VR_Message.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(TextClickMessageWidth, TextClickMessageHeigh);
        VR_TipMess.text = text;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(true);
        VR_ImageJiGao.gameObject.SetActive(false);
        VR_Message.GetComponent<WarnMessage>().Pertime = Pertime;

        RectTransform vrTipRect = VR_TipMess.transform.parent.parent.GetComponent<RectTransform>();
        if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 38)
        {
            vrTipRect.anchoredPosition = new Vector2(0, 65 + rowOffset);
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 56)
        {
            vrTipRect.anchoredPosition = new Vector2(0, 81.5f + rowOffset);
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 74)
        {
            vrTipRect.anchoredPosition = new Vector2(0, 101 + rowOffset);
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 92)
        {
            vrTipRect.anchoredPosition = new Vector2(0, 120 + rowOffset);
        }
        if (vrTipRect.anchoredPosition.x != 0)
        {
            vrTipRect.anchoredPosition = new Vector2(0, vrTipRect.anchoredPosition.y);
        }
    }

    /// <summary>
    /// 警告文字赋值
    /// </summary>
    /// <param name="text">引导提示文字</param>  /// <param name="Pertime">计时时长</param>
    public void JingGaoMess(string text, float Pertime)
    {
        for (int i = 0; i < 10; i++)
        {
            if (text.Contains("\n"))
            {
                text = text.Replace("\n", " ");//Mess_text包含多余空格还有\n，需要去掉，不然行数的统计不准。超过10个空格或换行则替换成空格
            }
            else
            {
                break;
            }
        }
        float TextClickMessageWidth = ForTextCtrl(text).y * singleWord + 48;//culculate text width
        float TextClickMessageHeigh = 24 + 15 * ForTextCtrl(text).x;
        float rowOffset = 10 * (ForTextCtrl(text).x - 1);

        _Message.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(TextClickMessageWidth, TextClickMessageHeigh);
        TipMess.text = text;
        _Message.gameObject.SetActive(true);
        // Here ImageJiGao is shown in place of ImageTiShi; the sizing and placement steps match
        // TiShiMess.
        ImageTiShi.gameObject.SetActive(false);
        ImageJiGao.gameObject.SetActive(true);
        _Message.GetComponent<WarnMessage>().Pertime = Pertime;//设置计数的持续时长

        RectTransform tipRect = TipMess.transform.parent.parent.GetComponent<RectTransform>();
        if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 38)
        {
            tipRect.anchoredPosition = new Vector2(0, 65 + rowOffset);
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 56)
        {
            tipRect.anchoredPosition = new Vector2(0, 81.5f + rowOffset);
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 74)
        {
            tipRect.anchoredPosition = new Vector2(0, 101 + rowOffset);
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 92)
        {
            tipRect.anchoredPosition = new Vector2(0, 120 + rowOffset);
        }
        if (tipRect.anchoredPosition.x != 0)
        {
            tipRect.anchoredPosition = new Vector2(0, tipRect.anchoredPosition.y);
        }

        VR_Message.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(TextClickMessageWidth, TextClickMessageHeigh);
        VR_TipMess.text = text;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(false);
        VR_ImageJiGao.gameObject.SetActive(true);
        VR_Message.GetComponent<WarnMessage>().Pertime = Pertime;

        RectTransform vrTipRect = VR_TipMess.transform.parent.parent.GetComponent<RectTransform>();
        if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 38)
        {
            vrTipRect.anchoredPosition = new Vector2(0, 65 + rowOffset);
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 56)
        {
            vrTipRect.anchoredPosition = new Vector2(0, 81.5f + rowOffset);
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 74)
        {
            vrTipRect.anchoredPosition = new Vector2(0, 101 + rowOffset);
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 92)
        {
            vrTipRect.anchoredPosition = new Vector2(0, 120 + rowOffset);
        }
        if (vrTipRect.anchoredPosition.x != 0)
        {
            vrTipRect.anchoredPosition = new Vector2(0, vrTipRect.anchoredPosition.y);
        }
    }
    #endregion

    #region 其他方法
    /// <summary>
    /// Sets the same flag that Update sets for a press on a selected UI-layer object; binding it to
    /// a UI event has the same effect.
    /// </summary>
    public void UiClickCtrl()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 重置场景
    /// </summary>
    public void ResetScene()
    {
        // Reloads the scene by the name captured in Awake; a single-mode load replaces the scene,
        // so this component and its panels are built again.
        SceneManager.LoadScene(ThisSceneName);
    }

    /// <summary>
    /// 引导文字赋值
    /// </summary>
    /// <param name="row">行数</param>    /// <param name="maxRowZiShu">度高最大的那一行的字数</param>     /// <param name="buzhoutext">文字</param>    /// <param name="message">消息</param>
    public void BuZhou(int row, int maxRowZiShu, string buzhoutext, string message)
    {
        // Rows 1 to 4 map to heights 38, 55, 74 and 92; any other row leaves the height at 0,
        // which gives the panel no height.
        int mess_residue_height = 0;
        float MessageWidth = 0;
        if (row == 1)
        {
            mess_residue_height = 38;
        }
        else if (row == 2)
        {
            mess_residue_height = 55;
        }
        else if (row == 3)
        {
            mess_residue_height = 74;
        }
        else if (row == 4)
        {
            mess_residue_height = 92;
        }
        // Same width formula as BuZhouMess, but the longest-row character count comes from the
        // caller rather than from ForTextCtrl.
        MessageWidth = 100f + this.singleWord * maxRowZiShu;//culculate text width

        _MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(MessageWidth, mess_residue_height);
        // This is integer division, so a height of 55 gives a y of 27.
        _MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, mess_residue_height / 2);
        Text_buzhou.text = buzhoutext;
        Text_message.text = message;
        VR_MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(MessageWidth, mess_residue_height);
        VR_MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, mess_residue_height / 2);
        VR_Text_buzhou.text = buzhoutext;
        VR_Text_message.text = message;
    }

    /// <summary>
    /// （错误密度样式）
    /// 显示提示信息和 引导图片
    /// </summary>
    /// <param name="maxRowZiShu">度高最大的那一行的字数</param>     /// <param name="message">消息</param>    /// <param name="t">计时时长</param>
    public void TiShi(int maxRowZiShu, string message, float t)
    {
        // Width is 60 plus singleWord per character, and the height is fixed at 38. The panel sits
        // 29 above the desktop step panel's height, so 74 + 19 + 10 = 103. The VR copy takes the
        // same offset, which matches because BuZhou and BuZhouMess give both step panels the same
        // size.
        float MessageWidth = 60 + singleWord * maxRowZiShu;

        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(MessageWidth, 38);
        _Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10);
        _Message.GetComponent<WarnMessage>().Pertime = t;
        TipMess.text = message;
        _Message.gameObject.SetActive(true);
        ImageTiShi.gameObject.SetActive(true);
        ImageJiGao.gameObject.SetActive(false);

        VR_Message.GetComponent<RectTransform>().sizeDelta = new Vector2(MessageWidth, 38);
        VR_Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10);
        VR_Message.GetComponent<WarnMessage>().Pertime = t;
        VR_TipMess.text = message;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(true);
        VR_ImageJiGao.gameObject.SetActive(false);
    }

    /// <summary>
    /// (指定行数)（错误密度样式） 
    /// 显示提示信息和 引导图片
    /// 回旋加速器暂时用到
    /// </summary>
    /// <param name="maxRowZiShu">度高最大的那一行的字数</param>     /// <param name="maxRow">行数</param>     /// <param name="message">消息</param>    /// <param name="t">计时时长</param>
    public void TiShi(int maxRowZiShu, int maxRow, string message, float t)
    {
        // Height grows by 13 and the offset by 10 for each row: with maxRow 2 over a 56-high step
        // panel, the size is 64 high at y = 56 + 19 + 20 = 95, and maxRow 0 gives a height of 38
        // at 19 above the step panel.
        float MessageWidth = 60 + singleWord * maxRowZiShu;

        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(MessageWidth, 38 + 13 * maxRow);
        _Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10 * maxRow);
        _Message.GetComponent<WarnMessage>().Pertime = t;
        TipMess.text = message;
        _Message.gameObject.SetActive(true);
        ImageTiShi.gameObject.SetActive(true);
        ImageJiGao.gameObject.SetActive(false);

        VR_Message.GetComponent<RectTransform>().sizeDelta = new Vector2(MessageWidth, 38 + 13 * maxRow);
        VR_Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10 * maxRow);
        VR_Message.GetComponent<WarnMessage>().Pertime = t;
        VR_TipMess.text = message;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(true);
        VR_ImageJiGao.gameObject.SetActive(false);
    }

    /// <summary>
    /// 警告文字赋值+警告图
    /// </summary>
    /// <param name="message">消息</param>    /// <param name="t">计时时长</param>
    public void JingGao(int maxRowZiShu, string message, float t)
    {
        // Same sizing and placement as the three-argument TiShi; only the ImageTiShi and
        // ImageJiGao toggles are swapped.
        float MessageWidth = 60 + this.singleWord * maxRowZiShu;

        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(MessageWidth, 38);
        _Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10);
        _Message.GetComponent<WarnMessage>().Pertime = t;
        TipMess.text = message;
        _Message.gameObject.SetActive(true);
        ImageTiShi.gameObject.SetActive(false);
        ImageJiGao.gameObject.SetActive(true);

        VR_Message.GetComponent<RectTransform>().sizeDelta = new Vector2(MessageWidth, 38);
        VR_Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10);
        VR_Message.GetComponent<WarnMessage>().Pertime = t;
        VR_TipMess.text = message;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(false);
        VR_ImageJiGao.gameObject.SetActive(true);
    }

    /// <summary>
    /// （指定行数）警告文字赋值+警告图
    /// </summary>
    /// <param name="message">消息</param>    /// <param name="t">计时时长</param>
    public void JingGao(int maxRowZiShu, int maxRow, string message, float t)
    {
        // Same as the four-argument TiShi, with ImageJiGao shown instead of ImageTiShi.
        float MessageWidth = 60 + this.singleWord * maxRowZiShu;

        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(MessageWidth, 38 + 13 * maxRow);
        _Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10 * maxRow);
        _Message.GetComponent<WarnMessage>().Pertime = t;
        TipMess.text = message;
        _Message.gameObject.SetActive(true);
        ImageTiShi.gameObject.SetActive(false);
        ImageJiGao.gameObject.SetActive(true);

        VR_Message.GetComponent<RectTransform>().sizeDelta = new Vector2(MessageWidth, 38 + 13 * maxRow);
        VR_Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10 * maxRow);
        VR_Message.GetComponent<WarnMessage>().Pertime = t;
        VR_TipMess.text = message;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(false);
        VR_ImageJiGao.gameObject.SetActive(true);
    }

    /// <summary>
    /// 提示信息的行列计算
    /// </summary>
    /// <param name="text">带换行的字符串</param>
    /// <returns>x行y列</returns>
    public Vector2 ForTextCtrl(string text)
    {
        // Splits on newline; x is the number of pieces and y the length of the longest one.
        // "ab\ncde" gives (2, 3), "ab\n" gives (2, 2) because the trailing empty piece counts as a
        // row, an empty string gives (1, 0), and a null string throws on Split.
        float messageRow = 0, messageColum = 0; //Message框中剩余行与列
        messageColum = 0; //每行的字数

        string[] text_for = text.Split('\n');//按\n分割文本 （匹配TipMess赋值的地方）

        for (int i = 0; i < text_for.Length; i++)
        {
            if (text_for[i].Length >= messageColum)
            {
                messageColum = text_for[i].Length;
            }
        }

        messageRow = text_for.Length;

        return new Vector2(messageRow, messageColum);
    }

    /// <summary>
    /// 引导文字的隐藏
    /// </summary>
    public void BuZhouSetFalse()
    {
        // Hides only the desktop step panel, and VR_MessageBuZhou keeps its state; TiShiSetFalse,
        // by contrast, hides both message panels.
        _MessageBuZhou.gameObject.SetActive(false);

    }

    /// <summary>
    /// 警告和错误信息隐藏
    /// </summary>
    public void TiShiSetFalse()
    {
        // Both message panels are hidden, while their texts and sizes stay until the next TiShi or
        // JingGao call.
        _Message.gameObject.SetActive(false);
        VR_Message.gameObject.SetActive(false);

    }
    #endregion
}
