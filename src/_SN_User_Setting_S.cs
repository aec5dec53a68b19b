/*
 * Collects a serial number, email, user name and unit name from four input fields, checks the
 * serial length and email format, then copies the values into static Lab3D fields and starts the
 * TCP client object's socket. Tab moves focus through the four fields in a fixed, wrapping order.
 * The quit button's current label decides whether it quits the application or unlocks Lab3D, opens
 * the main canvas module and destroys this object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

public class _SN_User_Setting_S : MonoBehaviour
{
    public GameObject title, info, key, email, userName, unitName,message,btnOKText,btnQuitText;
    string quitText;
    /// <summary>
    /// Public static so these texts can be read without an instance; they hold values only after
    /// Awake has run.
    /// </summary>
    public static string confirmText;
    string tiShiTextSN;
    string tiShiTextEmail;
    string tiShiText;
    public static string textSC, textUC, textCS, textCN, textJC, textCC, textAJ;

    public GameObject keyText, emailText, userText, unitText;
    public Font arialFort;
    public InputField inputField_SN, inputField_Email, inputField_UserName, inputField_UnitName;
    public Button buttonJH;
    public Text textNotes;
    public Text textButtonQuit;

    public GameObject gmeSNUserTCPClient;
    EventSystem system;
    /// <summary>
    /// Maps tab position to input field; Update needs the keys to run 0 to Count-1 without gaps so
    /// wrapping works.
    /// </summary>
    Dictionary<int, GameObject> dicobj = new Dictionary<int, GameObject>();
    /// <summary>
    /// Kept between frames, so if the selected object is not one of the fields, Tab reselects the
    /// last computed index (0 at first).
    /// </summary>
    int index;
    bool isButtonOKClick = false;
	float fTime;
	#region  Awake()
    void Awake()
    {
        tiShiText = "提示信息";
        quitText = "退 出";
        confirmText = "确 定";
        tiShiTextSN = "请输入16位SN号码！";
        tiShiTextEmail = "请输入正确的邮箱地址！";
        textSC = "输入有误，请重新输入";
        textUC = "已允许退出，请点击下方按钮退出";
        textCS = "您已超时，请联系工作人员";
        textCN = "请与工作人员联系";
        textJC = "未检测到网络，登入失败，请稍后再试！";
        textCC = "正在认证，请稍后...";
        textAJ = "已接受的授权许可！";
    }
    #endregion

    #region 优化在输出文本中的回车问题

    void OptimizedText(string Mess_text)
    {
        for (int i = 0; i < Mess_text.Length; i++)
        {
            Mess_text = Mess_text.Replace("\\n", "\n");
        }
        if (Mess_text.Contains("\\n"))
        {
            OptimizedText(Mess_text);
        }
    }

    #endregion

    #region Start()
    void Start ()
    {
        // Insertion order sets the Tab order: serial, email, user name, unit name.
        dicobj.Add(0, inputField_SN.transform.gameObject);
        dicobj.Add(1, inputField_Email.transform.gameObject);
        dicobj.Add(2, inputField_UserName.transform.gameObject);
        dicobj.Add(3, inputField_UnitName.transform.gameObject);
        system = EventSystem.current;
    }
	#endregion

	#region OnButtonOKClick()
	public void OnButtonOKClick()
    {

        // The serial must be exactly 16 characters; the failing field is passed to the message box
        // along with the text.
        if (inputField_SN.text.Length != 16)
        {
            Lab3D.ShowMessageBox(tiShiText, tiShiTextSN, 0, inputField_SN);
            ChangFont();
            return;
        }
        IsNumber(inputField_SN.text);
        if (!IsEmail(inputField_Email.text))
        {
            Lab3D.ShowMessageBox(tiShiText, tiShiTextEmail, 0, inputField_Email);
            ChangFont();
            return;
        }
        // Reached only after both checks pass, so Lab3D never receives a serial of the wrong
        // length.
        Lab3D.strUserSn = inputField_SN.text;
        Lab3D.strUserEmail = inputField_Email.text;
        Lab3D.strUserName = inputField_UserName.text;
        Lab3D.strUserUnitName = inputField_UnitName.text;
        gmeSNUserTCPClient.SetActive(true);
        // The socket is started first, then its connection timer is reset and the status text is
        // shown.
        gmeSNUserTCPClient.GetComponent<_SN_TCPClient_S>().InitSocket();
		gmeSNUserTCPClient.GetComponent<_SN_TCPClient_S>().fTimeSocketConneted=0;
        gmeSNUserTCPClient.GetComponent<_SN_TCPClient_S>().textNotes.text = textCC;
    }
	#endregion

	#region Update()
	void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab) && system.currentSelectedGameObject != null)
        {
            foreach (KeyValuePair<int, GameObject> item in dicobj)
            {
                if (item.Value == system.currentSelectedGameObject)
                {
                    // Example: unit name has key 3, so 3+1 = 4 equals Count and wraps to 0, the
                    // serial field.
                    index = item.Key + 1;
                    if (index == dicobj.Count)
                    {
                        index = 0;
                    }
                    break;
                }
            }
            dicobj.TryGetValue(index, out GameObject obj);
            system.SetSelectedGameObject(obj, new BaseEventData(system));
        }
    }
	#endregion

	#region ChangFont()
	void ChangFont()
    {
    }
	#endregion

	#region 退出按钮点击事件OnButtonQuitClick()
	public void OnButtonQuitClick()
    {
        // Compared against the labels set in Awake; a label matching neither does nothing.
        if (textButtonQuit.text == quitText)
        {
            Application.Quit();
            return;
        }
        if (textButtonQuit.text == confirmText)
        {
            Lab3D.isUnlocked = true;
            Lab3D.isNetPassed = true;
            // Looked up by name; if absent, the module flag is skipped but unlocking and
            // destruction still happen.
            GameObject _CanvasMain_S = GameObject.Find("_SecondSceneFirstPerson_Head_CanvasMain");
            if (_CanvasMain_S != null)
            {
                _CanvasMain_S.GetComponent<global::_CanvasMain_S>().isModuleOpened = true;
            }
            // Destroys the whole GameObject carrying this component, not just the script.
            Destroy(this.gameObject);
        }
    }
	#endregion

	#region 判断是否是数字类型
	public bool IsNumber(string strInput)
    {
        // \d* also matches the empty string, so "" returns true.
        string pattern = @"^\d*$";
        if (Regex.IsMatch(strInput, pattern))
            return true;
        else
        {
            return false;
        }
    }
	#endregion

	#region 判断邮箱格式对不对
	public bool IsEmail(string strInput)
    {
        string pattern = @"^([a-zA-z_0-9]{3,10})+@([a-zA-z_0-9]{1,5})+((.[com]{2,3})|(.[cn]{2}))?\.[a-zA-Z_0-9]{2,4}$";
        if (Regex.IsMatch(strInput, pattern))
            return true;
        else
        {
            return false;
        }
    }
    #endregion
}
