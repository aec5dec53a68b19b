/*
 * Implements an on-screen keyboard with a number panel and a symbol panel that edits whichever
 * InputField ShowLine.InstanceInputField refers to at the moment of each click. Awake wires every
 * key under both panels to append text, and finds the backspace, clear, panel-toggle and confirm
 * buttons under MenuKeyBoard by child name. Each edit then runs IEnd, which refocuses the field,
 * resets InputFieldMagnger.mTime and, one frame later, moves the caret to the end. OnEnable always
 * brings the keyboard back on the number panel, and confirm hides ShowLine.VRKeyBoard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NumberKeyBoard : MonoBehaviour
{

    /// <summary>
    /// Holds the coroutine started by OnClickBG; IEnd clears it only when an input field exists.
    /// </summary>
    Coroutine CorMouse;

    public Transform _NumberKeyBoard;    //获取数字键盘对象

    public Transform FukeyBoard;         //获取符号键盘对象

    public Transform MenuKeyBoard;       //字符键盘菜单 

    private Button cleanBtn;             //清除按钮

    private Button fuHaoBtn;             //符号按钮

    private Button backBtn;              //退格按钮

    private Button confirmBtn;           //确认按钮

    private Button moveBtn;

    private Text fuTxt;                  //展示符号按钮文字

    private void Awake()
    {
        //获取子物体下的所有按钮
        Button[] numerKeyBoardBtns = _NumberKeyBoard.GetComponentsInChildren<Button>();

        Button[] fukeyBoardBtns = FukeyBoard.GetComponentsInChildren<Button>();

        //按钮复制绑定数组操作

        //数字键盘面板
        {
            //通过循环给子物体的按钮添加相对于操作

            for (int i = 0; i < numerKeyBoardBtns.Length; i++)
            {
                //在lambda表达式中如果想改变下标需要定义一个变量来存储i

                int index = i;

                //给按钮通过拼接父物体名称的方式操作

                numerKeyBoardBtns[i].onClick.AddListener(() => NormalBtn(numerKeyBoardBtns[index], ShowLine.InstanceInputField));

            }
        }
        //符号键盘面板
        {
            //通过循环给子物体的按钮添加相对于操作

            for (int i = 0; i < fukeyBoardBtns.Length; i++)
            {
                // The lambda reads ShowLine.InstanceInputField on each click rather than once in
                // Awake, so text goes to whichever field is current.
                int index = i;
                //给按钮通过拼接父物体名称的方式操作

                fukeyBoardBtns[i].onClick.AddListener(() => NormalBtn(fukeyBoardBtns[index], ShowLine.InstanceInputField));

            }
        }

        // If a child with this exact name is missing, Find returns null and the GetComponent call
        // throws.
        backBtn = MenuKeyBoard.Find("退格").GetComponent<Button>();

        //back按钮有信号返回退格InputField

        backBtn.onClick.AddListener(() => BackTxt(ShowLine.InstanceInputField));

        cleanBtn = MenuKeyBoard.Find("清空").GetComponent<Button>();

        //clean按钮有信号返回清空InputField

        cleanBtn.onClick.AddListener(() => CleanBtn(ShowLine.InstanceInputField));

        fuHaoBtn = MenuKeyBoard.Find("符号键盘实体按钮").GetComponent<Button>();

        // This label names the panel that the next press will switch to.
        fuTxt = fuHaoBtn.GetComponentInChildren<Text>();

        //符号按钮有信号返回符号键盘面板

        fuHaoBtn.onClick.AddListener(FuHaoBtn);

        confirmBtn = MenuKeyBoard.Find("确定").GetComponent<Button>();

        //确认按钮有信号隐藏键盘

        confirmBtn.onClick.AddListener(ConfrimBtn);

    }

    /// <summary>
    /// 键盘是否显示判断
    /// </summary>
    private void OnEnable()
    {
        // Unity runs Awake before the first OnEnable, so fuTxt is already assigned here; reopening
        // the keyboard always starts on the number panel.
        KetBoardChongZhi();
    }

    /// <summary>
    /// 数字及符号键盘按钮点击后执行的事件
    /// </summary>
    /// <param name="obj"></param>
    private void NormalBtn(Button obj, InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            //拼接对应按钮上的文字到label中

            TextShowTxt.text += obj.name;
        }
        StartCoroutine(IEnd());
    }

    /// <summary>
    /// 退格键失去一个字体
    /// </summary>
    /// <param name="TextShowTxt"></param>
    private void BackTxt(InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            // Guards against Remove(-1) on empty text; for example, "12." becomes "12".
            if (TextShowTxt.text != "")
            {
                //退格功能方法一
                TextShowTxt.text = TextShowTxt.text.Remove(TextShowTxt.text.Length - 1);
            }
        }
        StartCoroutine(IEnd());
    }

    /// <summary>
    /// 清空InputField
    /// </summary>
    /// <param name="TextShowTxt"></param>
    private void CleanBtn(InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            TextShowTxt.text = "";
        }
        StartCoroutine(IEnd());
    }

    /// <summary>
    /// 数字键盘与符号键盘切换
    /// </summary>
    private void FuHaoBtn()
    {
        // Decides by the number panel's activeSelf: if it is hidden, the symbol panel is showing
        // and this press returns to numbers.
        if (!_NumberKeyBoard.gameObject.activeSelf)
        {
            //1.当显示为符号键盘时 按符号按钮显示数字键盘
            fuTxt.text = "符号";
            FukeyBoard.gameObject.SetActive(false);
            _NumberKeyBoard.gameObject.SetActive(true);
        }
        else
        {
            //2.当显示为数字键盘时 按符号按钮显示符号键盘
            fuTxt.text = "数字";
            FukeyBoard.gameObject.SetActive(true);
            _NumberKeyBoard.gameObject.SetActive(false);
        }
        StartCoroutine(IEnd());
    }

    /// <summary>
    /// 重置键盘第一次是否第一次进入显示数字键盘
    /// </summary>
    private void KetBoardChongZhi()
    {
        fuTxt.text = "符号";
        FukeyBoard.gameObject.SetActive(false);
        _NumberKeyBoard.gameObject.SetActive(true);
    }

    /// <summary>
    /// 确认按钮隐藏键盘面板
    /// </summary>
    private void ConfrimBtn()
    {
        // Only hides the keyboard, and the field's text is kept.
        ShowLine.VRKeyBoard.SetActive(false);
    }

    //协程方法 确认按钮选中状态
    IEnumerator IEnd()
    {
        // A destroyed Unity object tests false here, so no refocus happens and CorMouse is left
        // unchanged.
        if (ShowLine.InstanceInputField)
        {
            ShowLine.InstanceInputField.ActivateInputField();

            InputFieldMagnger.mTime = 0;

            // Waits for the end of the frame so the caret move comes after the activation; true is
            // passed as the shift argument.
            yield return new WaitForEndOfFrame();

            ShowLine.InstanceInputField.MoveTextEnd(true);

            CorMouse = null;
        }
    }

    public void OnClickBG()
    {
        CorMouse = StartCoroutine(IEnd());
    }

}
