using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Security.Cryptography;
using Valve.VR;
using UnityEngine.Rendering;

public static partial class Lab3D
{
    /// <summary>
    /// Every field here is static, so values persist across scene loads unless Init or another
    /// method resets them.
    /// </summary>
    public static string defineOS = "windows";

    public static string showModel = "0";

    public static bool is3DEnabled = false;
    public static bool isVREnabled = false;

    public static string LabModel = "";
    public static bool isVRVersion = true;
    public static string typeOf3D = "AnaJingTai";
    public static float EyeDis = 0.024f;
    public static int ChangeLR = 1;
    public static float widthOf3D = 1280;
    public static float heightOf3D = 800;
    public static float initResolutionWidth;
    public static float initResolutionHeight;
    public static int initWindowsPosX;
    public static int initWindowsPoxY;
    public static bool isReSized = false;

    public static float PanelFormScale = 1.5f;
    public static float PanelFormScaleBase = 1.75f;
    public static Color colorOrange = new Color(0.9529412f, 0.56078434f, 0.21960784f, 1);
    public static Color colorOrangeButton = new Color(1, 0.64705884f, 0.29411766f, 1);
    public static Color colorOrangeHighLight = new Color(0.9764706f, 0.78039217f, 0.6098039f, 1);

    public static AssetBundle astCommon;
    public static AssetBundle astPhy_Chu_Notes;
    public static AssetBundle astPhy_Gao_Notes;
    public static AssetBundle astChm_Chu_Notes;
    public static AssetBundle astChm_Gao_Notes;

    public static string ResPath_Objects = "ModelFiles/Objects/";
    public static string ResPath_Components = "ModelFiles/Components/";
    public static string ResPath_ChemLabButtons = "ModelFiles/ChemLabButtons/";
    public static string ResPath_ChemLabObjects = "ModelFiles/ChemLabObjects/";

    public static string currentSceneName;
    public static string currentSceneTitleName = "实验室";
    public static string currentSceneNotesName = "";
    public static string currentSceneType = "Phy_Chu";
    public static string strTitleNameDatas = "";
    public static string titleNamePY = "";
    public static bool isCanvasHomeTongBu = false;
    public static bool isLoading = false;

    public static string str_Application_persistentDataPath = "";

    public static float fTimeUpdate = 0;

    public static int ObjNameNO = 0;
    public static List<LabObject> labObjs = new List<LabObject>();
    public static List<TranslateControl> tranCtrls = new List<TranslateControl>();
    public partial class TranslateControl
    {
        public GameObject gameObject;
        public int type;
        public bool isLocal;
        public bool isCheckMinMax;
        public Vector3 position, rotate, min, max, lineBegin, lineEnd;
        /// <summary>
        /// Copies every value field but leaves gameObject alone, so the target keeps its own object
        /// binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(TranslateControl from)
        {
            position = from.position;
            min = from.min;
            max = from.max;
            rotate = from.rotate;
            lineBegin = from.lineBegin;
            lineEnd = from.lineEnd;
            type = from.type;
            isLocal = from.isLocal;
            isCheckMinMax = from.isCheckMinMax;
        }
        /// <summary>
        /// Field order is the file format: an Int32, two booleans, then eighteen singles (six
        /// vectors of x, y, z), 4 + 1 + 1 + 72 = 78 bytes. Load must read the same sequence, so any
        /// change here must be mirrored there. gameObject is not written and has to be re-bound
        /// after loading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(BinaryWriter bw)
        {
            bw.Write(type);
            bw.Write(isLocal);
            bw.Write(isCheckMinMax);
            bw.Write(position.x);
            bw.Write(position.y);
            bw.Write(position.z);
            bw.Write(rotate.x);
            bw.Write(rotate.y);
            bw.Write(rotate.z);
            bw.Write(min.x);
            bw.Write(min.y);
            bw.Write(min.z);
            bw.Write(max.x);
            bw.Write(max.y);
            bw.Write(max.z);
            bw.Write(lineBegin.x);
            bw.Write(lineBegin.y);
            bw.Write(lineBegin.z);
            bw.Write(lineEnd.x);
            bw.Write(lineEnd.y);
            bw.Write(lineEnd.z);
        }
        /// <summary>
        /// Reads exactly what Save writes. A short stream throws EndOfStreamException partway,
        /// leaving the fields read so far already overwritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(BinaryReader br)
        {
            type = br.ReadInt32();
            isLocal = br.ReadBoolean();
            isCheckMinMax = br.ReadBoolean();
            position.x = br.ReadSingle();
            position.y = br.ReadSingle();
            position.z = br.ReadSingle();
            rotate.x = br.ReadSingle();
            rotate.y = br.ReadSingle();
            rotate.z = br.ReadSingle();
            min.x = br.ReadSingle();
            min.y = br.ReadSingle();
            min.z = br.ReadSingle();
            max.x = br.ReadSingle();
            max.y = br.ReadSingle();
            max.z = br.ReadSingle();
            lineBegin.x = br.ReadSingle();
            lineBegin.y = br.ReadSingle();
            lineBegin.z = br.ReadSingle();
            lineEnd.x = br.ReadSingle();
            lineEnd.y = br.ReadSingle();
            lineEnd.z = br.ReadSingle();
        }
    }

    public class RotateControl
    {
        public int type;
    }

    public static float mouseX;
    public static float mouseY;
    public static int mouseState;
    public static bool isMouseSelected = false;
    public static bool isCameraInit = false;
    public static bool isMouseCtrlButton = false;

    public static int iValidCount = 0;
    public static int iPlayStation = 0;
    public static int iEditStation = 1;
    public static float fTimeWhenStart = 0;
    public static bool isFreeze = false;
    public static string lastSelectedGmeObjName;
    public static bool isPanelControlDown = false;
    public static GameObject gmePanelControlDown = null;
    public static bool isShowingDialog = false;
    public static int iShowModalLevel = 0;

    public static int frameCount = 0;
    public static float[] randomValue = new float[3000];

    public static bool isUnlocked = false;
    public static bool isNetPassed = false;
    public static bool isCameraLocked = false;

    public static float f_Touch2_SuoFang = 0.03f;
    public static float f_Touch2_SuoFang_O = 0.5f;
    public static float cameraZ = 0.2f;

    public static LabObject menuLabObject = null;

    public static bool isHasPanelShowSelected = false;

    public static bool isMenuEnable = true;

    public static float timeOld; // 上一时间戳

    public static float timeNew; // 新时间戳
    public static float timeStep;

    public static string strDebug = "";
    public static string str3DText = "3DText";

    public static bool isAlwaysShowShadow = true;

    public static LabScene labScene = new LabScene();

    public static LabQJX labQJX = new LabQJX();

    public static List<GameObject> Players = new List<GameObject>();
    public static List<GameObject> PlayerControllers = new List<GameObject>();

    public static string strDeviceOS = "";
    public static string strDeviceID = "";
    public static string strUserSn = "";
    public static string strUserEmail = "";
    public static string strUserName = "";
    public static string strUserUnitName = "";
    public static string strUserType = "免费用户";
    public static string strLoadingMessage = "";
    public static string strEncryptType = "";
    public static string strUserInfo = "";
    public static string strVersionDate = "20250803";
    public static string strOEM = "";

    public static int[] pInt = new int[10];

    public static int[] keyHandles = new int[8];
    public static int[] keyNumber = new int[8];

    public static bool isDogFound = false;
    public static bool isDogOpened = false;
    public static bool isDogCommon = false;
    public static bool isDogSpecial = false;

    public static byte[] p03DBytes = new byte[16];

    public static int iDllSize = 0;
    public static string strDllPath = "";

    public static int iCheckYearA = 100;
    public static int iCheckYearB = 18;


    public static DateTime labDateTime;
    public static int iYear;
    public static int iMonth;

    /// <summary>
    /// 273.15 is 0 °C in kelvin; the environment default 293.15 is that plus 20, i.e. 20 °C.
    /// </summary>
    public const float standardAP = 101325;
    public const float standardT = 273.15f;
    public static float environmentT = 293.15f;
    public static string environmentQiTi = "He";
    public static string strNumberRule = "0123456789";
    public static string strName;
    public static Dictionary<string, string> languagesDic = new Dictionary<string, string>();
    public static string languageStr = "";
    public static string languageSYJJStr;
    public static string languageSYMDStr;
    public static string languageSYYLStr;
    public static string languageSYQCStr;
    public static string languageSYBZStr;
    public static string languageSYJLStr;
    public static string languageSYJJJudgeStr;
    public static string languageSYMDJudgeStr;
    public static string languageSYYLJudgeStr;
    public static string languageSYQCJudgeStr;
    public static string languageSYBZJudgeStr;
    public static string languageSYJLJudgeStr;

    public static int intUserSnType;

    /// <summary>
    /// Resets only per-scene state; asset bundles, user and device strings, language tables and the
    /// 3D/VR flags keep their values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Init()
    {
        isMouseSelected = false;
        currentSceneName = "";
        currentSceneNotesName = "Phy1";
        currentSceneTitleName = "实验室";
        currentSceneType = "Phy_Chu";
        strTitleNameDatas = "";
        titleNamePY = "";
        isCameraInit = false;
        ObjNameNO = 0;
        labObjs.Clear();
        tranCtrls.Clear();
        mouseState = 0;
        isMouseCtrlButton = false;
        isPanelControlDown = false;
        gmePanelControlDown = null;
        isShowingDialog = false;
        isUnlocked = false;
        iValidCount = 0;
        Players.Clear();
        PlayerControllers.Clear();
        isFreeze = false;
        menuLabObject = null;
        lastSelectedGmeObjName = "";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static TranslateControl FindTCByGameObject(GameObject gme)
    {
        foreach (TranslateControl tc in tranCtrls)
        {
            if (tc.gameObject == gme)
            {
                return tc;
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByGameObject(GameObject tmpGme)
    {
        foreach (LabObject tmpLOBJ in labObjs)
        {
            if (tmpLOBJ.gmeObj == tmpGme)
            {
                return tmpLOBJ;
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByName(string name)
    {
        foreach (LabObject tmpLOBJ in labObjs)
        {
            if (tmpLOBJ.name == name)
            {
                return tmpLOBJ;
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateShiYanType1()
    {
        string strName = "";
        byte[] bValue;

        // Encoding.Default depends on the platform, so the stored data only matches if it was
        // produced with the same encoding.
        bValue = System.Text.Encoding.Default.GetBytes(titleNamePY);

        int count = 0;
        int tmpStr;
        while (true)
        {
            if (count >= bValue.Length)
            {
                break;
            }

            // Each byte becomes byte * 3 + 33 + index % 3, joined by "-". Example: bytes 65, 66
            // give 228 and 232, so "228-232".
            tmpStr = bValue[count] * 3 + 33 + count % 3;
            if (count == 0)
            {
                strName = tmpStr.ToString();
            }
            else
            {
                strName = strName + "-" + tmpStr.ToString();
            }
            count++;
        }

        // A plain substring search, so the token may match inside a longer entry as well as a
        // whole one.
        if (strTitleNameDatas.IndexOf(strName) == -1)
        {
            isUnlocked = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateShiYanTypeA()
    {
        string strName = "";
        byte[] bValue;

        bValue = System.Text.Encoding.Default.GetBytes(titleNamePY);

        int count = 0;
        // Integer division, so i_39 is 3 and the formula below equals byte * 3 + 33 + index % 3,
        // the same encoding as UpdateShiYanType1.
        int i_39 = 39/13;
        int tmpStr;
        while (true)
        {
            if (count >= bValue.Length)
            {
                break;
            }
            tmpStr = bValue[count] * i_39 + i_39 * (i_39 * i_39 + 2) + count % i_39;

            if (count == 0)
            {
                strName = tmpStr.ToString();
            }
            else
            {
                strName = strName + "-" + tmpStr.ToString();
            }
            count++;
        }

        if (strTitleNameDatas.IndexOf(strName) == -1)
        {
            labScene.lookAtPositionNow1 = new Vector3(0, 0, -150);
        }

    }



    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByNameSW(string nameSW)
    {
        foreach (LabObject tmpLOBJ in labObjs)
        {
            if (tmpLOBJ.name.StartsWith(nameSW))
            {
                return tmpLOBJ;
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByGuid(string guid)
    {
        foreach (LabObject tmpLOBJ in labObjs)
        {
            if (tmpLOBJ.guid == guid)
            {
                return tmpLOBJ;
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject GetRootGameObjectFormChild(GameObject child, int type)
    {
        if (type == 2)
        {
            if (child.transform.parent == null)
            {
                return child;
            }
            if (child.tag == "LabObject")
            {
                return child;
            }
            return GetRootGameObjectFormChild(child.transform.parent.gameObject, type);
        }

        if (type == 1)
        {
            if(child.transform.parent == null)
            {
                return child;
            }
            return GetRootGameObjectFormChild(child.transform.parent.gameObject, type);
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject GetChildGameObjectStartsWith(GameObject fatherGmeObj, String startsWith)
    {

        foreach (Transform child in fatherGmeObj.transform)
        {
            if (child.gameObject.name.StartsWith(startsWith))
            {
                return child.gameObject;
            }

             GameObject exist = GetChildGameObjectStartsWith(child.gameObject, startsWith);
            if (exist != null)
            {
                return exist;
            }
        }
        return null;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string MD5Encrypt(string strText)
    {
        //  转换为MD5.

        string strReturn = "";

        byte[] bValue;

        MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();

        // MD5 gives 16 bytes; each is written as two lowercase hex digits, so the result is 32
        // characters.
        bValue = MD5.ComputeHash(System.Text.Encoding.Default.GetBytes(strText));


        int count = 0;
        int tmpStr;
        while (true)
        {
            if (count >= bValue.Length)
            {
                break;
            }

            tmpStr = bValue[count];

            if (tmpStr < 0)
            {
                tmpStr = tmpStr + 256;
            }

            // Pads single-digit values so every byte takes two characters, e.g. 10 becomes "0a",
            // not "a".
            if (tmpStr < 16)
            {
                strReturn += ("0");
            }
         
            strReturn += (Convert.ToString(tmpStr, 16));

            count++;
        }

        return strReturn;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject GetChildGameObjectByName(GameObject fatherGmeObj, String childName)
    {
        foreach (Transform child in fatherGmeObj.transform)
        {
            if (child.gameObject.name == childName)
            {
                return child.gameObject;
            }
            GameObject exist = GetChildGameObjectByName(child.gameObject, childName);
            if (exist != null)
            {
                return exist;
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LinkedBy FindLinkedByByLinkNameSW(LabObject labObj, String linkNameSW)
    {
        foreach (LinkedBy lt in labObj.linkedBys)
        {
            if (lt.linkNameSW == linkNameSW)
            {
                return lt;
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LinkedTo FindLinkedToByType(LabObject labObj, String linkType)
    {
        foreach (LinkedTo lt in labObj.linkedTos)
        {
            if (lt.linkType == linkType)
            {
                return lt;
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LinkByProperty FindLinkByPropertyBylinkNameSW(LabObject labObj, String linkNameSW)
    {
        foreach (LinkByProperty lt in labObj.linkByPropertys)
        {
            if (lt.linkNameSW == linkNameSW)
            {
                return lt;
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LinkedTo FindLinkedToByLinkToPropertyLinkNameSW(LabObject labObj, String linkNameSW)
    {
        foreach (LinkedTo lt in labObj.linkedTos)
        {
            if (lt.linkToProperty.linkNameSW == linkNameSW)
            {
                return lt;
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LinkToProperty FindLinkedToPropertyByType(LabObject labObj, String linkType)
    {
        foreach (LinkToProperty lt in labObj.linkToPropertys)
        {
            if (lt.linkType == linkType)
            {
                return lt;
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateLinkedProperty(LabObject labObj)
    {
        foreach (LinkedTo lt in labObj.linkedTos)
        {
            foreach (LinkToProperty ltp in labObj.linkToPropertys)
            {
                if (lt.linkType == ltp.linkType)
                {
                    lt.linkToProperty = ltp;
                    break;
                }
            }
            foreach (LinkByProperty lbp in FindLabObjectByGuid(lt.guid).linkByPropertys)
            {
                if (lt.linkType == lbp.linkType && lt.linkNameSW == lbp.linkNameSW)
                {
                    lt.linkByProperty = lbp;
                    break;
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int ShowMessageBox(string strTitle, string strMessage, int type, InputField inputFiled)
    {
        if (isShowingDialog)
        {
            return 0;
        }

        FindLabObjectByName(lastSelectedGmeObjName);

        if (!GameObject.Find(("MessageBox_NotWorldPos_S")))
        {
            GameObject messageBoxObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("MessageBox_NotWorldPos"), new Vector3(0, 0, 0), Quaternion.identity);
            GameObject canvasObj = GameObject.Find("MainCanvas");
            messageBoxObject.transform.SetParent(canvasObj.transform);
            messageBoxObject.name = "MessageBox_NotWorldPos_S";
            messageBoxObject.transform.localScale = new Vector3(1, 1, 1);
            RectTransform rectObj = messageBoxObject.GetComponent<RectTransform>();
            Rect rect = canvasObj.GetComponent<RectTransform>().rect;
            // Example: a canvas 1920 wide puts the box at x = -960.
            rectObj.anchoredPosition = new Vector2(-rect.width / 2, 0);
        }

        _MessageBox_S tmpLBA = GameObject.Find(("MessageBox_NotWorldPos_S")).GetComponent<_MessageBox_S>();
        tmpLBA.gmeTitle.GetComponent<Text>().text = strTitle;
        tmpLBA.gmeMessage.GetComponent<Text>().text = strMessage;
        tmpLBA.inputField = inputFiled;

        isMouseCtrlButton = true;
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]//弹出消息为关闭  层级问题
    public static int ShowMessageBoxForClose(string strTitle, string strMessage, int type = 0, InputField inputFiled = null)
    {
        if (isShowingDialog)
        {
            return 0;
        }

        FindLabObjectByName(lastSelectedGmeObjName);

        if (!GameObject.Find(("MessageBox_NotWorldPos_S")))
        {
            GameObject messageBoxObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("MessageBox_NotWorldPos"), new Vector3(0, 0, 0), Quaternion.identity);
            GameObject canvasObj = GameObject.Find("MainCanvas");
            messageBoxObject.transform.SetParent(canvasObj.transform);
            messageBoxObject.name = "MessageBox_NotWorldPos_S";
            messageBoxObject.transform.SetSiblingIndex(messageBoxObject.transform.parent.childCount - 2);
            messageBoxObject.transform.localScale = new Vector3(1, 1, 1);
            RectTransform rectObj = messageBoxObject.GetComponent<RectTransform>();
            Rect rect = canvasObj.GetComponent<RectTransform>().rect;
            rectObj.anchoredPosition = new Vector2(-rect.width / 2, 0);
        }

        _MessageBox_S tmpLBA = GameObject.Find(("MessageBox_NotWorldPos_S")).GetComponent<_MessageBox_S>();
        tmpLBA.gmeTitle.GetComponent<Text>().text = strTitle;
        tmpLBA.gmeMessage.GetComponent<Text>().text = strMessage;
        tmpLBA.inputField = inputFiled;
        tmpLBA.gameObject.name = "MessageBox_NotWorldPos_S";

        isMouseCtrlButton = true;

        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScreenOperater()
    {
        iValidCount++;

        // Integer division: on a screen 1920 wide the body runs only from the 38th call on.
        if (iValidCount < Screen.width / 50)
        {
            return;
        }

        // The "666" object marks that the text was already built; only active objects are found.
        if (GameObject.Find("666") != null)
        {
            return;
        }

        GameObject message3DText = GameObject.Find("CameraMain").GetComponent<CameraMain_S>().Instantiate3DText();
        message3DText.transform.Rotate(90, 0, 0);
        message3DText.name = "666";

        string strSimpleText;
        byte[] b;
        int i;
        int j;
        int k;
        string strSimpleNUMText;

        strSimpleText = message3DText.GetComponent<TextMesh>().text;

        // k counts numbers: one more than the number of "-" separators.
        k = 1;
        i = 0;
        while (true)
        {
            if (i >= strSimpleText.Length)
            {
                break;
            }
            if (strSimpleText.Substring(i, 1) == "-")
            {
                k++;
            }
            i++;
        }

        b = new byte[k];

        i = 0;
        j = 0;
        strSimpleNUMText = "";
        while (true)
        {
            if (i >= strSimpleText.Length)
            {
                break;
            }

            if (strSimpleText.Substring(i, 1) != "-")
            {
                strSimpleNUMText = strSimpleNUMText + strSimpleText.Substring(i, 1);
            }
            else
            {
                // Each number is reduced by its position before the byte cast, e.g. "12-15" gives
                // bytes 12 and 14. The cast wraps out-of-range values (300 becomes 44);
                // non-numeric text makes int.Parse throw. A trailing "-" leaves an empty number
                // for the final parse.
                b[j] = (byte)(int.Parse(strSimpleNUMText) - j);
                j++;
                strSimpleNUMText = "";
            }

            if (i == strSimpleText.Length - 1)
            {
                b[j] = (byte)(int.Parse(strSimpleNUMText) - j);
            }

            i++;
        }

        message3DText.GetComponent<TextMesh>().text = System.Text.Encoding.Default.GetString(b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LateFixedPositionForLink(LabObject labObj)
    {
        foreach (LinkedTo ltTemp in labObj.linkedTos)
        {
            LabObject loTemp = FindLabObjectByGuid(ltTemp.guid);
            if (loTemp != null && !loTemp.isUpdatedLinkTosPosition)
            {
                LateFixedPositionForLink(loTemp);
                loTemp.isUpdatedLinkTosPosition = true;
                loTemp.gmeObj.SendMessage("IsUpdatedLinkTosPosition");
            }
            labObj.gmeObj.SendMessage("FixLinkTosPosition");
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateLinkTos(LabObject labObj)
    {
        // While mouseState is 1, only objects on the PlayerControl layer or marked selected are
        // rebuilt, and only if they already have links; all links, strong ones included, are
        // dropped first. At 0, missing links are added without removing any. Other states do
        // nothing.
        if (mouseState == 1)
        {
            if (labObj.gmeObj.layer == LayerMask.NameToLayer("PlayerControl") || labObj.isPlayerControlSelected)
            {
                if (labObj.linkedTos.Count != 0)
                {
                    RemoveLinkTos(labObj, true);
                    AddLinkTos(labObj);
                    FixLinkTosPosition(labObj);
                }
            }
        }
        else if (mouseState == 0)
        {
            AddLinkTos(labObj);
            FixLinkTosPosition(labObj);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RemoveLinkTosByLinkToProperty(LabObject labObj, LinkToProperty linkToProperty)
    {
        int cLinkTo;
        int linkToNumber;
        LinkedTo lt;
        LabObject loTemp;

        if (labObj.linkedTos.Count <= 0)
        {
            return;
        }

        linkToNumber = labObj.linkedTos.Count;

        cLinkTo = 0;


        while (true)
        {
            if (cLinkTo >= linkToNumber)
            {
                return;
            }
            lt = labObj.linkedTos[cLinkTo];

            if (lt.linkToProperty != linkToProperty)
            {
                cLinkTo++;

                continue;
            }

            loTemp = FindLabObjectByGuid(lt.guid);

            foreach (LinkedBy lb in loTemp.linkedBys)
            {
                if (lb.linkByGuid == labObj.guid && lb.linkByNameSW == lt.linkToProperty.linkNameSW)
                {
                    // Breaking right after Remove is required: continuing the foreach over a
                    // modified list throws.
                    loTemp.linkedBys.Remove(lb);
                    break;
                }
            }
            // The index is not advanced after removal because later items shift down; the count is
            // lowered to match.
            labObj.linkedTos.Remove(lt);
            linkToNumber--;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RemoveLinkTos(LabObject labObj,bool isClearStrong)
    {
        int cLinkTo;
        int linkToNumber;
        LinkedTo lt;
        LabObject loTemp;

        if (labObj.linkedTos.Count <= 0)
        {
            return;
        }

        linkToNumber = labObj.linkedTos.Count;

        cLinkTo = 0;

        while (true)
        {
            if( cLinkTo >= linkToNumber)
            {
                // isKinematic is restored only when the loop finishes, which needs at least one
                // link; an empty list returns early without touching it.
                if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
                }

                return;
            }
            lt = labObj.linkedTos[cLinkTo];

            if (!isClearStrong && lt.linkToProperty.isStrong)
            {
                cLinkTo++;

                continue;
            }

            // 获取关联物体  
            loTemp = FindLabObjectByGuid(lt.guid);

            // 删除loTemp上的关联记录

            if ( loTemp != null)
            {
                foreach (LinkedBy lb in loTemp.linkedBys)
                {
                    if (lb.linkByGuid == labObj.guid && lb.linkByNameSW == lt.linkToProperty.linkNameSW)
                    {
                        loTemp.linkedBys.Remove(lb);
                        break;
                    }
                }
            }
          
            // 删除 自身的linkedto记录  
            labObj.linkedTos.Remove(lt);

            linkToNumber--;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RemoveAllLinkeds()
    {
        foreach (LabObject tmpLobj in Lab3D.labObjs)
        {
            tmpLobj.linkedBys.Clear();
            tmpLobj.linkedTos.Clear();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    // 按照关联情况对指针实现关联
    public static string AddLinkTos(LabObject labObj)
    {
        if (labObj.linkToPropertys.Count <= 0)
        {
            return "";
        }

        foreach (LinkToProperty ltp in labObj.linkToPropertys)
        {
            bool isLinked = false;
            foreach (LinkedTo lt in labObj.linkedTos)
            {
                if (lt.linkToProperty == ltp)
                {
                    isLinked = true;
                    break;
                }
            }
            if (!isLinked)
            {
                if (ltp.isCheckByColliderTrigger)//当前的物体检测应该触发容器物体  to节点
                {
                    for (int i = 0; i < labObj.gmeLinkByColliders.Count; i++)
                    {
                        // Example: linkType "BB" needs a collider whose name contains
                        // "TC_LinkBy_BB_collider".
                        if (labObj.gmeLinkByColliders[i].name.IndexOf("TC_LinkBy_" + ltp.linkType + "_collider") != -1)
                        {
                            // Uses the top-level root, so the container must be a registered scene
                            // root; otherwise the lookup gives null and the next loop throws.
                            LabObject labObjOne = FindLabObjectByGameObject(GetRootGameObjectFormChild(labObj.gmeLinkByColliders[i], 1));
                            
                            foreach (LinkByProperty lbp in labObjOne.linkByPropertys)//当前容器的linkby属性
                            {
                                if (ltp.linkType == lbp.linkType && lbp.isEnable && ltp.isEnable)//判定
                                {
                                    // 计数
                                    int iPp = 0;
                                    foreach (LinkedBy lbx in labObjOne.linkedBys)
                                    {
                                        if (lbp.linkType == lbx.linkType && lbp.linkNameSW == lbx.linkNameSW)
                                        {
                                            iPp++;
                                        }
                                    }

                                    // Links only while the slot is below capacity: with
                                    // maxLinkCount 2 and two records already, it is skipped; 0
                                    // never links.
                                    if (iPp < lbp.maxLinkCount)
                                    {
                                        // 进行关联  
                                        // 现有对象下添加相应的linkTo
                                        LinkedTo lt = new LinkedTo();
                                        lt.linkType = lbp.linkType;
                                        lt.guid = labObjOne.guid;
                                        lt.linkNameSW = lbp.linkNameSW;
                                        lt.linkByProperty = lbp;
                                        lt.linkToProperty = ltp;
                                        lt.isNew = true;
                                        labObj.linkedTos.Add(lt);

                                        // 相应的labObjOne
                                        LinkedBy lb = new LinkedBy();
                                        lb.linkType = lt.linkType;
                                        lb.linkNameSW = lt.linkNameSW;
                                        lb.linkByNameSW = ltp.linkNameSW;
                                        lb.linkByGuid = labObj.guid;
                                        labObjOne.linkedBys.Add(lb);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                else
                {
                    foreach (LabObject lo in labObjs)//当前应用遍历所有属性
                    {
                        // Compared by guid, so an object never links to itself.
                        if (lo.guid == labObj.guid)
                        {
                            continue;
                        }
                        foreach (LinkByProperty lbp in lo.linkByPropertys)
                        {
                            if (ltp.linkType == lbp.linkType && lbp.isEnable  && ltp.isEnable  )
                            {

                                // 计数
                                int iPp = 0;
                                foreach (LinkedBy lb in lo.linkedBys)
                                {
                                    if (lbp.linkNameSW == lb.linkNameSW && lbp.linkType == lb.linkType)
                                    {
                                        // 数量
                                        iPp++;
                                    }
                                }

                                // Strict bounds test in the same coordinate space as the
                                // positions. Example on x: slot at 1, rangeMin -0.1, _rangeMin
                                // -0.05, rangeMax 0.1, _rangeMax 0.05 accepts 0.85 < x < 1.15;
                                // exactly 1.15 fails.
                                if ((iPp < lbp.maxLinkCount) &&
                                    ltp.position.x > (lbp.position.x  + lbp.rangeMin.x +ltp._rangeMin.x)&&
                                     ltp.position.x < (lbp.position.x  + lbp.rangeMax.x +ltp._rangeMax.x)&&
                                     ltp.position.y > (lbp.position.y  + lbp.rangeMin.y +ltp._rangeMin.y)&&
                                     ltp.position.y < (lbp.position.y  + lbp.rangeMax.y +ltp._rangeMax.y)&&
                                     ltp.position.z > (lbp.position.z  + lbp.rangeMin.z +ltp._rangeMin.z)&&
                                     ltp.position.z < (lbp.position.z  + lbp.rangeMax.z +ltp._rangeMax.z))
                                {
                                    // 进行关联  

                                    // 现有对象下添加相应的linkTo
                                    LinkedTo lt = new LinkedTo();
                                    lt.linkType = lbp.linkType;
                                    lt.guid = lo.guid;
                                    lt.linkNameSW = lbp.linkNameSW;
                                    lt.linkByProperty = lbp;
                                    lt.linkToProperty = ltp;
                                    lt.isNew = true;
                                    labObj.linkedTos.Add(lt);

                                    // 相应的loTemp
                                    LinkedBy lb = new LinkedBy();
                                    lb.linkType = lt.linkType;
                                    lb.linkNameSW = lt.linkNameSW;
                                    lb.linkByNameSW = ltp.linkNameSW;
                                    lb.linkByGuid = labObj.guid;
                                    // The LinkedBy records this side's guid and slot name;
                                    // RemoveLinkTos finds it by that pair, so both must stay
                                    // consistent.
                                    lo.linkedBys.Add(lb);

                                    break;
                                }
                            }
                        }
                    }
                }
                
            }

        }

        return "";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FixLinkTosPosition(LabObject labObj)
    {
        LinkToProperty ltp;
        LinkByProperty lbp;
        Vector3 centreFirst;
        Vector3 centreSecond;
        Vector3 posWillFix;
        float centreFirstX;
        float centreFirstZ;
        float centreSecondX;
        float centreSecondZ;
        float centreSecondRoot;
        float rad;

        foreach (LinkedTo lt in labObj.linkedTos)
        {
            if (!lt.isNew)
            {
                continue;
            }

            ltp = lt.linkToProperty;
            lbp = lt.linkByProperty;

            posWillFix = labObj.gmeObj.transform.InverseTransformPoint(ltp.position);
            centreFirst = posWillFix;
            centreSecond = labObj.gmeObj.transform.InverseTransformPoint(lbp.position);

            // RevType 1 snaps the axis to slot centre + rangeMin; 2 clamps the offset into
            // [rangeMin, rangeMax]; other values leave it. Example: slot x 0.2, range ±0.05, point
            // 0.4 gives 0.25.
            if (ltp.xRevType == 1)
            {
                posWillFix = new Vector3(centreSecond.x + ltp.rangeMin.x, posWillFix.y, posWillFix.z);
            }
            else if (ltp.xRevType == 2)
            {
                if (posWillFix.x - centreSecond.x < ltp.rangeMin.x)
                {
                    posWillFix = new Vector3(centreSecond.x + ltp.rangeMin.x, posWillFix.y, posWillFix.z);
                }
                else if (posWillFix.x - centreSecond.x > ltp.rangeMax.x)
                {
                    posWillFix = new Vector3(centreSecond.x + ltp.rangeMax.x, posWillFix.y, posWillFix.z);
                }
            }

            if (ltp.yRevType == 1)
            {
                posWillFix = new Vector3(posWillFix.x, centreSecond.y + ltp.rangeMin.y, posWillFix.z);
            }
            else if (ltp.yRevType == 2)
            {
                if (posWillFix.y - centreSecond.y < ltp.rangeMin.y)
                {
                    posWillFix = new Vector3(posWillFix.x, centreSecond.y + ltp.rangeMin.y, posWillFix.z);
                }
                else if (posWillFix.y - centreSecond.y > ltp.rangeMax.y)
                {
                    posWillFix = new Vector3(posWillFix.x, centreSecond.y + ltp.rangeMax.y, posWillFix.z);
                }
            }

            if (ltp.zRevType == 1)
            {
                posWillFix = new Vector3(posWillFix.x, posWillFix.y, centreSecond.z + ltp.rangeMin.z);
            }
            else if (ltp.zRevType == 2)
            {
                if (posWillFix.z - centreSecond.z < ltp.rangeMin.z)
                {
                    posWillFix = new Vector3(posWillFix.x, posWillFix.y, centreSecond.z + ltp.rangeMin.z);
                }
                else if (posWillFix.z - centreSecond.z > ltp.rangeMax.z)
                {
                    posWillFix = new Vector3(posWillFix.x, posWillFix.y, centreSecond.z + ltp.rangeMax.z);
                }
            }

            // Uses the original unclamped point: when the XZ distance exceeds ry, x and z are
            // rebuilt at radius ry, discarding the earlier x and z clamps while y keeps its clamp.
            // Example: offset (3, 4) is 5 away, so ry 2.5 triggers it.
            if (ltp.ryRevType == 1)
            {
                centreSecondX = centreSecond.x;
                centreSecondZ = centreSecond.z;
                centreFirstX = centreFirst.x;
                centreFirstZ = centreFirst.z;

                centreSecondRoot = Mathf.Sqrt((centreFirstX - centreSecondX) * (centreFirstX - centreSecondX) + (centreFirstZ - centreSecondZ) * (centreFirstZ - centreSecondZ));

                if (centreSecondRoot > ltp.ry)
                {
                    rad = Math3D.XYToRad(centreFirstX - centreSecondX, centreFirstZ - centreSecondZ);
                    centreFirstX = centreSecondX + ltp.ry * Mathf.Cos(rad);
                    centreFirstZ = centreSecondZ + ltp.ry * Mathf.Sin(rad);
                    posWillFix = new Vector3(centreFirstX, posWillFix.y, centreFirstZ);
                }
            }

            // Stored as a world-space offset from the slot position.
            lt.relativePosition = labObj.gmeObj.transform.TransformPoint(posWillFix) - lbp.position;
            lt.isNew = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddTCBoxA(LabObject labObj,string name)
    {

        LinkToProperty linkToProperty = new LinkToProperty();
        linkToProperty.linkType = "BB";
        linkToProperty.linkNameSW = name;
        linkToProperty.position = new Vector3(0, 0, 0);
        linkToProperty.rangeMin.z = 0;
        linkToProperty.xRevType = 0;
        linkToProperty.zRevType = 1;
        linkToProperty.yRevType = 0;
        labObj.linkToPropertys.Add(linkToProperty);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FunLoadScene(string parameter)
    {
        // Cleared before loading, so the new scene starts locked until a check sets it again.
        // Single mode unloads the current scenes.
        isUnlocked = false;
        SceneManager.LoadScene(parameter, LoadSceneMode.Single);
       
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FunAA(string parameter)
    {

        #region 原有认证方式

        string strWithPassword = "";
        string strReturn;
        string dataString;
        DateTime dt;
        int h;
        int j;
        int k;
        byte[] byData;
        int b;
        byte[] bKey;
        int l;
        string isReturn;

        b = 0;
        // The first three characters are the key; numbers are read from index 4. Fewer than 3
        // characters throws.
        isReturn = parameter.Substring(0, 3);

        // One byte per "-" in the whole string, e.g. "abc-10-20-30" has 3 dashes and 3 numbers.
        j = 0;
        while (true)
        {
            if (j >= parameter.Length)
            {
                break;
            }
            if (parameter.Substring(j, 1) != "-")
            {
                j++;
                continue;
            }
            else
            {
                b++;
                j++;
            }
        }

        byData = new byte[b];

        l = 0;
        k = 4;
        dataString = "";
        while (true)
        {
            if (k >= parameter.Length)
            {
                break;
            }
            if (parameter.Substring(k, 1) != "-")
            {
                dataString = dataString + parameter.Substring(k, 1);
            }
            else
            {
                byData[l] = (byte)int.Parse(dataString);
                l++;
                dataString = "";
            }
            if (k == parameter.Length - 1)
            {
                byData[l] = (byte)int.Parse(dataString);
            }

            k++;
        }

        bKey = Encoding.Default.GetBytes(isReturn);
        h = 0;
        for (l = 0; l < byData.Length; l++)
        {
            if (h >= bKey.Length)
            {
                h = 0;
            }
            byData[l] ^= bKey[h];
        }

        strWithPassword = Encoding.Default.GetString(byData);

        dt = DateTime.Now;
        DateTime dt0 = dt.AddDays(0);
        // Compares against the local date in "yyyy-MM-dd-" form, 11 characters, so the result
        // depends on the device clock and changes at local midnight. Decoded text shorter than
        // that throws from Substring.
        strReturn = dt0.ToString("yyyy-MM-dd-");
        if (strWithPassword.Substring(0, strReturn.Length) == strReturn)
        {
            isUnlocked = true;
        }
        else
        {
            isUnlocked = false;
        }
        #endregion

        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FixPosition(LabObject labObj)
    {
        float resX = 0f;
        float resY = 0f;
        float resZ = 0f;
        float resX2 = 0f;
        float resY2 = 0f;
        float resZ2 = 0f;
        float resAngleX = 0f;
        float resAngleY = 0f;
        float resAngleZ = 0f;
        Rigidbody rigidbody = null;


        if (labObj == null)
        {
            return;
        }
        if (labObj.isRigidbody)
        {
            rigidbody = labObj.gmeObj.GetComponent<Rigidbody>();
        }

        resX2 = labObj.gmeObj.transform.position.x;
        resY2 = labObj.gmeObj.transform.position.y;
        resZ2 = labObj.gmeObj.transform.position.z;

        if (labObj.isRigidbody)
        {
            resX = rigidbody.velocity.x;
            resY = rigidbody.velocity.y;
            resZ = rigidbody.velocity.z;
        }

        resAngleX = labObj.gmeObj.transform.eulerAngles.x;
        resAngleY = labObj.gmeObj.transform.eulerAngles.y;
        resAngleZ = labObj.gmeObj.transform.eulerAngles.z;

        if (resAngleX < 0)
        {
            resAngleX = resAngleX + 360;
        }
        if (resAngleY < 0)
        {
            resAngleY = resAngleY + 360;
        }
        if (resAngleZ < 0)
        {
            resAngleZ = resAngleZ + 360;
        }

        // Type 1 pins the axis to the minimum; type 2 clamps it. Velocity on a clamped axis is
        // zeroed so physics does not push the object straight back out.
        if (labObj.limitPXType == 1)
        {
            resX2 = labObj.limitMinPosition.x;
            resX = 0f;
        }
        else if (labObj.limitPXType == 2)
        {
            if (resX2 < labObj.limitMinPosition.x)
            {
                resX2 = labObj.limitMinPosition.x;
                resX = 0f;
            }

            if (resX2 > labObj.limitMaxPosition.x)
            {
                resX2 = labObj.limitMaxPosition.x;
                resX = 0f;
            }
        }

        if (labObj.limitPYType == 1)
        {
            resY2 = labObj.limitMinPosition.y;
            resY = 0f;
        }
        else if (labObj.limitPYType == 2)
        {
            if (resY2 < labObj.limitMinPosition.y)
            {
                resY2 = labObj.limitMinPosition.y;
                resY = 0f;
            }

            if (resY2 > labObj.limitMaxPosition.y)
            {
                resY2 = labObj.limitMaxPosition.y;
                resY = 0f;
            }
        }

        if (labObj.limitPZType == 1)
        {
            resZ2 = labObj.limitMinPosition.z;
            resZ = 0f;
        }
        else if (labObj.limitPZType == 2)
        {
            if (resZ2 < labObj.limitMinPosition.z)
            {
                resZ2 = labObj.limitMinPosition.z;
                resZ = 0f;
            }

            if (resZ2 > labObj.limitMaxPosition.z)
            {
                resZ2 = labObj.limitMaxPosition.z;
                resZ = 0f;
            }
        }

        // eulerAngles are reported in 0 to 360, so angle limits must use that range, e.g. -10
        // written as 350.
        if (labObj.limitEXType == 1)
        {
            resAngleX = labObj.limitMinEulerAngles.x;
        }
        else if (labObj.limitEXType == 2)
        {
            if (resAngleX < labObj.limitMinEulerAngles.x)
            {
                resAngleX = labObj.limitMinEulerAngles.x;
            }

            if (resAngleX > labObj.limitMaxEulerAngles.x)
            {
                resAngleX = labObj.limitMaxEulerAngles.x;
            }
        }

        if (labObj.limitEYType == 1)
        {
            resAngleY = labObj.limitMinEulerAngles.y;
        }
        else if (labObj.limitEYType == 2)
        {
            if (resAngleY < labObj.limitMinEulerAngles.y)
            {
                resAngleY = labObj.limitMinEulerAngles.y;
            }

            if (resAngleY > labObj.limitMaxEulerAngles.y)
            {
                resAngleY = labObj.limitMaxEulerAngles.y;
            }
        }

        if (labObj.limitEZType == 1)
        {
            resAngleZ = labObj.limitMinEulerAngles.z;
        }
        else if (labObj.limitEZType == 2)
        {
            if (resAngleZ < labObj.limitMinEulerAngles.z)
            {
                resAngleZ = labObj.limitMinEulerAngles.z;
            }

            if (resAngleZ > labObj.limitMaxEulerAngles.z)
            {
                resAngleZ = labObj.limitMaxEulerAngles.z;
            }
        }

        labObj.gmeObj.transform.position = new Vector3(resX2, resY2, resZ2);
        // Resetting to identity first makes Rotate set an absolute orientation instead of adding
        // to the current one.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(new Vector3(resAngleX, resAngleY, resAngleZ));

        if (labObj.isRigidbody)
        {
            // The body is synced so the next physics step starts from the clamped pose.
            rigidbody.position = labObj.gmeObj.transform.position;
            rigidbody.velocity = new Vector3(resX, resY, resZ);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FunAW(string parameter, Camera camera)
    {

        string strWithPassword = "";
        string dataString;
        byte[] byData;
        int b;
        byte[] bKey;
        int h;
        int j;
        int k;
        int l;
        string isReturn;

        b = 0;
        isReturn = parameter.Substring(0, 3);

        j = 0;
        while (true)
        {
            if (j >= parameter.Length)
            {
                break;
            }

            if (parameter.Substring(j, 1) != "-")
            {
                j++;
                continue;
            }
            else
            {
                b++;
                j++;
            }
        }

        byData = new byte[b];

        l = 0;
        k = 4;
        dataString = "";
        while (true)
        {
            if (k >= parameter.Length)
            {
                break;
            }

            if (parameter.Substring(k, 1) != "-")
            {
                dataString = dataString + parameter.Substring(k, 1);
            }
            else
            {
                byData[l] = (byte)int.Parse(dataString);
                l++;
                dataString = "";
            }

            if (k == parameter.Length - 1)
            {

                byData[l] = (byte)int.Parse(dataString);
            }

            k++;
        }

        bKey = Encoding.Default.GetBytes(isReturn);
        h = 0;
        for (l = 0; l < byData.Length; l++)
        {
            if (h >= bKey.Length)
            {
                h = 0;
            }
            byData[l] ^= bKey[h];
        }

        strWithPassword = Encoding.Default.GetString(byData);
        DateTime dt;
        string strReturn;

        dt = DateTime.Now;
        DateTime dt0 = dt.AddDays(0);
        strReturn = dt0.ToString("yyyy-MM-dd-");
        if (strWithPassword.Substring(0, strReturn.Length) == strReturn)
        {
            isUnlocked = true;

            camera.transform.LookAt(labScene.initLookAtPosition1);
        }
        else
        {
            isUnlocked = false;
        }

        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FixVelocity(LabObject labObj)
    {
        float resX = 0f;
        float resY=0f;
        float resZ=0f;
        float resAngleX=0f;
        float resAngleY = 0f;
        float resAngleZ = 0f;

        // Skipped unless the object's name equals its GameObject's name; it must also have a
        // Rigidbody.
        if (labObj.name != labObj.gmeObj.name)
        {
            return;
        }

        if (labObj.gmeObj.GetComponent<Rigidbody>() == null)
        {
            return;
        }

        resX = labObj.gmeObj.GetComponent<Rigidbody>().velocity.x;
        resY = labObj.gmeObj.GetComponent<Rigidbody>().velocity.y;
        resZ = labObj.gmeObj.GetComponent<Rigidbody>().velocity.z;

        resAngleX = labObj.gmeObj.GetComponent<Rigidbody>().angularVelocity.x;
        resAngleY = labObj.gmeObj.GetComponent<Rigidbody>().angularVelocity.y;
        resAngleZ = labObj.gmeObj.GetComponent<Rigidbody>().angularVelocity.z;

        // Type 1 forces the component to the minimum value every call; type 2 clamps it. Angular
        // velocity is in radians per second.
        if (labObj.limitVXType == 1)
        {
            resX = labObj.limitMinVelocity.x;
        }
        else if (labObj.limitVXType == 2)
        {
            if (resX < labObj.limitMinVelocity.x)
            {
                resX = labObj.limitMinVelocity.x;
            }

            if (resX > labObj.limitMaxVelocity.x)
            {
                resX = labObj.limitMaxVelocity.x;
            }
        }

        if (labObj.limitVYType == 1)
        {
            resY = labObj.limitMinVelocity.y;
        }
        else if (labObj.limitVYType == 2)
        {
            if (resY < labObj.limitMinVelocity.y)
            {
                resY = labObj.limitMinVelocity.y;
            }
            
            if (resY > labObj.limitMaxVelocity.y)
            {
                resY = labObj.limitMaxVelocity.y;
            }
        }

        if (labObj.limitVZType == 1)
        {
            resZ = labObj.limitMinVelocity.z;
        }
        else if(labObj.limitVZType == 2)
        {
            if (resZ < labObj.limitMinVelocity.z)
            {
                resZ = labObj.limitMinVelocity.z;
            }

            if (resZ > labObj.limitMaxVelocity.z)
            {
                resZ = labObj.limitMaxVelocity.z;
            }
        }

        if (labObj.limitAVXType == 1)
        {
            resAngleX = labObj.limitMinAngleVelocity.x;
        }
        else if (labObj.limitAVXType == 2)
        {
            if (resAngleX < labObj.limitMinAngleVelocity.x)
            {
                resAngleX = labObj.limitMinAngleVelocity.x;
            }

            if (resAngleX > labObj.limitMaxAngleVelocity.x)
            {
                resAngleX = labObj.limitMaxAngleVelocity.x;
            }
        }   

        if (labObj.limitAVYType == 1)
        {
            resAngleY = labObj.limitMinAngleVelocity.y;
        }
        else if (labObj.limitAVYType == 2)
        {
            if (resAngleY < labObj.limitMinAngleVelocity.y)
            {
                resAngleY = labObj.limitMinAngleVelocity.y;
            }

            if (resAngleY > labObj.limitMaxAngleVelocity.y)
            {
                resAngleY = labObj.limitMaxAngleVelocity.y;
            }
        }

        if (labObj.limitAVZType == 1)
        {
            resAngleZ = labObj.limitMinAngleVelocity.z;
        }
        else if(labObj.limitAVZType == 2)
        {
            if (resAngleZ < labObj.limitMinAngleVelocity.z)
            {
                resAngleZ = labObj.limitMinAngleVelocity.z;
            }

            if (resAngleZ > labObj.limitMaxAngleVelocity.z)
            {
                resAngleZ = labObj.limitMaxAngleVelocity.z;
            }
        }

        if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(resX, resY, resZ);
            labObj.gmeObj.GetComponent<Rigidbody>().angularVelocity = new Vector3(resAngleX, resAngleY, resAngleZ);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SeparateGmeObjXZ()
    {
        int i;
        int j;
        int count;
        LabObject loTemp,loTemp2;
        Bounds bounds;

        count = 0;
        for (i = 0; i < labObjs.Count - 1; i++)
        {
            if (!labObjs[i].isSeparateXZ)
            {
                continue;
            }

            loTemp = labObjs[i];

            if (loTemp.gmeObj.GetComponent<Collider>() == null)
            {
                continue;
            }

            for (j = i + 1; j < labObjs.Count; j++)
            {
                if (!labObjs[j].isSeparateXZ)
                {
                    continue;
                }

                loTemp2 = labObjs[j];

                if (loTemp2.gmeObj.GetComponent<Collider>() == null)
                {
                    continue;
                }

                while (true)
                {
                    if (count > 100)
                    {
                        return;
                    }

                    bounds = loTemp.gmeObj.GetComponent<Collider>().bounds;

                    // Axis-aligned bounds are tested, and touching boxes count as intersecting.
                    if (!bounds.Intersects(loTemp2.gmeObj.GetComponent<Collider>().bounds))
                    {
                        break;
                    }

                    bounds = loTemp.gmeObj.GetComponent<Collider>().bounds;
                    float x = bounds.center.x;
                    float z = bounds.center.z;

                    bounds = loTemp2.gmeObj.GetComponent<Collider>().bounds;
                    float x2 = bounds.center.x;
                    float z2 = bounds.center.z;

                    float resJD;
                    float x3;
                    float z3;

                    resJD = Math3D.XYToRad(x2 - x, z2 - z);

                    x3 = x2 - 0.001f * Mathf.Cos(resJD);
                    z3 = z2 - 0.001f * Mathf.Sin(resJD);

                    float x4;
                    float z4;
                    x4 = x2 + 0.001f * Mathf.Cos(resJD);
                    z4 = z2 + 0.001f * Mathf.Sin(resJD);

                    // A PlayerControl object is not moved while mouseState is 1; if neither can
                    // move, the loop spins until the step limit.
                    if (!(loTemp.gmeObj.layer == LayerMask.NameToLayer("PlayerControl") && mouseState == 1))
                    {
                        loTemp.gmeObj.transform.position += new Vector3(x3 - x2, 0, z3 - z2);
                    }

                    if (!(loTemp2.gmeObj.layer == LayerMask.NameToLayer("PlayerControl") && mouseState == 1))
                    {
                        loTemp2.gmeObj.transform.position += new Vector3(x4 - x2, 0, z4 - z2);
                    }

                    count++;
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdatePlayerAndPlayerControl()
    {
        // Only active objects are returned for a tag.
        GameObject[] tempPlayers = GameObject.FindGameObjectsWithTag("Player");

        GameObject[] tempPlayerControllers = GameObject.FindGameObjectsWithTag("LabObject");

        Players.Clear();
        PlayerControllers.Clear();

        

        int countPlayer = 0;
        while (true)
        {
            if (countPlayer >= tempPlayers.Length)
            {
                break;
            }

            Players.Add(tempPlayers[countPlayer]);

            countPlayer++;
        }

        int countPlayerController = 0;
        while (true)
        {
            if (countPlayerController >= tempPlayerControllers.Length)
            {
                break;
            }

            PlayerControllers.Add(tempPlayerControllers[countPlayerController]);

            countPlayerController++;
        }
       // The clock fields are refreshed on every call, not just once.
       labDateTime = DateTime.Now;
        iYear = labDateTime.Year;
        iMonth = labDateTime.Month;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteLabObject(String labObjName)
    {

        // The name must exist; otherwise the next lines throw on null.
        LabObject labObject = FindLabObjectByName(labObjName);

        // Every link is dropped before the object goes, so no record keeps the removed guid; the
        // remaining objects are relinked below.
        RemoveAllLinkeds();

        tranCtrls.Remove(FindTCByGameObject(labObject.gmeObj));

        // Destroyed immediately so the tag scan in UpdatePlayerAndPlayerControl no longer finds
        // it; a deferred Destroy would leave it until the end of the frame.
        UnityEngine.Object.DestroyImmediate(labObject.gmeObj);

        labObjs.Remove(labObject);

        UpdatePlayerAndPlayerControl();

        foreach (LabObject lb in labObjs)
        {
            UpdateLinkTos(lb);
        }

        Debug.Log("labObject is null");
    }

    public static LabObject FindLabObjectByShowName(string showName)
    {
        foreach (LabObject tmpLOBJ in labObjs)
        {
            if (tmpLOBJ.showName == showName)
            {
                return tmpLOBJ;
            }
        }
        return null;
    }

    /// <summary>
    /// Must run as a coroutine: ReadPixels needs the frame fully rendered, hence the wait. An
    /// existing file at fileName is overwritten.
    /// </summary>
    public static IEnumerator getScreenTexture(string fileName)
    {
        yield return new WaitForEndOfFrame();

        Texture2D ScreenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        ScreenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        ScreenShot.Apply();

        byte[] imgByte = ScreenShot.EncodeToPNG();

        File.WriteAllBytes(fileName, imgByte);

        Debug.Log("ScreenShotName : " + fileName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetMacInfo()
    {
        return "";
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetChildCount(GameObject fatherGmeObj)
    {
        int iCount;
        iCount = 0;
        foreach (Transform child in fatherGmeObj.transform)
        {
            if (child.gameObject.activeSelf)
            {
                iCount++;
            }
        }
        return iCount;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadLanguages(string sceneName)
    {
        // Files load in order Common, Extra, then the scene file; duplicate keys keep the first
        // value, so earlier files win. The scene path has no separator, e.g. "Phy1" with "EN"
        // gives "Languages/Phy1EN".
        languagesDic.Clear();

        LoadDictionary_Scene("Languages/Common_" + languageStr);
        LoadDictionary_Scene("Languages/Extra_" + languageStr);
        if (sceneName != "ac1")
        {
            LoadDictionary_Scene("Languages/" + sceneName + languageStr);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void LoadDictionary_Scene(object path)
    {
        //用于把数据存储在字典里
        TextAsset text = Resources.Load<TextAsset>((string)path);

        if (text == null)
        {
            UnityEngine.Debug.Log("字典加载失败路径:" + (string)path);
            return;
        }

        // Lines split only on CRLF, so an LF-only file is read as one line. Each line needs a tab;
        // otherwise keyValue[1] throws. Text after a second tab is ignored.
        string[] strs = text.text.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);

        for (int i = 0; i < strs.Length; i++)
        {
            if (strs[i] == string.Empty)
                continue;
            string[] keyValue = strs[i].Split(new char[] { '\t' });
            if (!languagesDic.ContainsKey(keyValue[0]))
            {
                languagesDic.Add(keyValue[0], keyValue[1]);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ChangeFenBuText(Text text,float width)
    {
        text.resizeTextForBestFit = true;
        text.resizeTextMaxSize = text.fontSize;                  //自动调整文本大小期望的最大值
        text.lineSpacing = 1.2f;
        text.horizontalOverflow = HorizontalWrapMode.Wrap;
        // Example: width 200 sets the grandparent width to 200 and the parent to 190 x 30 at x =
        // 105.
        text.transform.parent.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(width, text.transform.parent.parent.GetComponent<RectTransform>().sizeDelta.y);
        text.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(width-10, 30);
        text.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(width / 2 + 5, text.transform.parent.GetComponent<RectTransform>().anchoredPosition.y);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ChangePanelControlButton(Text text)
    {
        // Example: a 100 x 40 parent gives a 95 x 35 text box.
        text.GetComponent<RectTransform>().sizeDelta = text.transform.parent.GetComponent<RectTransform>().sizeDelta - new Vector2(5, 5);
        text.resizeTextForBestFit = true;
        text.resizeTextMaxSize = 28;                  //自动调整文本大小期望的最大值
        text.lineSpacing = 1.2f;
        text.horizontalOverflow = HorizontalWrapMode.Wrap;
        text.verticalOverflow = VerticalWrapMode.Truncate;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ChangePanelControlTextTop(Text text)
    {
        text.horizontalOverflow = HorizontalWrapMode.Wrap;
        text.verticalOverflow = VerticalWrapMode.Truncate;
        text.resizeTextForBestFit = true;
        text.resizeTextMaxSize = text.fontSize;                  //自动调整文本大小期望的最大值
        // Moves up by a quarter of the height and doubles it, e.g. 40 tall gives +10 and 80. Each
        // call doubles again.
        text.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, text.GetComponent<RectTransform>().sizeDelta.y/4);
        text.GetComponent<RectTransform>().sizeDelta = new Vector2(text.GetComponent<RectTransform>().sizeDelta.x, text.GetComponent<RectTransform>().sizeDelta.y*2);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ChangeSceneText(Text text,float width = -1,float heigh = -1, TextAnchor anchor = TextAnchor.MiddleCenter)
    {
        text.resizeTextForBestFit = true;
        text.resizeTextMaxSize = text.fontSize;                  //自动调整文本大小期望的最大值
        text.horizontalOverflow = HorizontalWrapMode.Wrap;
        text.verticalOverflow = VerticalWrapMode.Truncate;
        // Size changes only when both are positive; the -1 defaults keep it. MiddleCenter means
        // leave the alignment as is.
        if (width > 0 && heigh > 0)
        {
            text.GetComponent<RectTransform>().sizeDelta = new Vector2(width, heigh);
        }
        if (anchor != TextAnchor.MiddleCenter)
        {
            text.alignment = anchor;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ChangeGeShi(string text)
    {
        // Replaces the literal four-character text backslash-r-backslash-n with a newline. Replace
        // handles every occurrence, so the loop ends on its second check.
        for (int i = 0; i < 10; ++i)
        {
            if (text.Contains("\\r\\n"))
            {
                text = text.Replace("\\r\\n", "\n");
            }
            else
            {
                break;
            }
        }
        return text;
    }
}
