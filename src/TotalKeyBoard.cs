/*
 * Builds an on-screen keyboard that types into the shared input field ShowLine.InstanceInputField.
 * Awake wires each Button found under the four key panels to append its own GameObject name to
 * that field. It also finds the bottom menu buttons by child name and wires them to space,
 * backspace, clear, letter-case switching, number/symbol switching and closing. Each key handler
 * edits the text and then starts IEnd, which refocuses the field and moves the caret to the end.
 * OnEnable resets the panels to numbers and upper-case letters each time the keyboard is shown,
 * and it uses fuTxt, which Awake caches first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 按键的使用现在把方法暂时分开Fua→
/// 输入框之中
/// </summary>
public class TotalKeyBoard : MonoBehaviour
{
    /// <summary>
    /// Holds the latest IEnd coroutine; each handler overwrites it and IEnd sets it back to null
    /// when it finishes.
    /// </summary>
    Coroutine CorMouse;
    [Header("数字键")]
    public Transform NumberKeyBoard;
    [Header("符键")]
    public Transform FukeyBoard;
    [Header("字母大写")]
    public Transform CenterKeyUpperBoard;
    [Header("字母小写")]
    public Transform CenterKeyTowwerBoard;

    [Header("下边键盘")]
    public Transform MenuKeyBoard;
    Button fomatChangeBtn;
    Button spaceBtn;
    Button backBtn;
    Button cleanBtn;
    Button itemBtn;
    Button confirmBtn;//完成按钮
    Text fuTxt;
    private void Awake()
    {
        //数字键
        Button[] numerKeyBoardBtns = NumberKeyBoard.GetComponentsInChildren<Button>();
        for (int i = 0; i < numerKeyBoardBtns.Length; i++)
        {
            // Copy the loop counter into index so each listener captures its own value; a closure
            // over i would see its final value, one past the end of the array.
            int index = i;
            // The button's GameObject name is the text it types, so each key must be named with
            // its exact character.
            numerKeyBoardBtns[index].onClick.AddListener(() => NormalBtn(numerKeyBoardBtns[index], ShowLine.InstanceInputField));
        }
        //符号

        Button[] fukeyBoardBtns = FukeyBoard.GetComponentsInChildren<Button>();
        for (int i = 0; i < fukeyBoardBtns.Length; i++)
        {
            int index = i;
            fukeyBoardBtns[index].onClick.AddListener(() => NormalBtn(fukeyBoardBtns[index], ShowLine.InstanceInputField));
        }
        //字母区分大写小写
        Button[] centerKeyUpperBoards = CenterKeyUpperBoard.GetComponentsInChildren<Button>();
        for (int i = 0; i < centerKeyUpperBoards.Length; i++)
        {
            int index = i;
            centerKeyUpperBoards[index].onClick.AddListener(() => NormalBtn(centerKeyUpperBoards[index], ShowLine.InstanceInputField));
        }
        //字母区分大写小写
        Button[] centerKeyTowwerBoards = CenterKeyTowwerBoard.GetComponentsInChildren<Button>();
        for (int i = 0; i < centerKeyTowwerBoards.Length; i++)
        {
            int index = i;
            centerKeyTowwerBoards[index].onClick.AddListener(() => NormalBtn(centerKeyTowwerBoards[index], ShowLine.InstanceInputField));
        }
        //下边按键
        #region MyRegion
        //大小写转换
        fomatChangeBtn = MenuKeyBoard.Find("格式变化").GetComponent<Button>();
        fomatChangeBtn.onClick.AddListener(TowweOrUpperBtn);
        //空格键
        spaceBtn = MenuKeyBoard.Find("空格").GetComponent<Button>();
        spaceBtn.onClick.AddListener(() => SpaceBtn(ShowLine.InstanceInputField));
        //退格键
        backBtn = MenuKeyBoard.Find("退格").GetComponent<Button>();
        backBtn.onClick.AddListener(() => BackTxt(ShowLine.InstanceInputField));
        //清空
        cleanBtn = MenuKeyBoard.Find("清空").GetComponent<Button>();
        cleanBtn.onClick.AddListener(() => CleanBtn(ShowLine.InstanceInputField));
        //中间符号切换
        itemBtn = MenuKeyBoard.Find("FuHao").GetComponent<Button>();
        // The lambda reads the fuTxt field at click time, so assigning it on the next line still
        // works.
        itemBtn.onClick.AddListener(() => FuHaoBtn(fuTxt));
        fuTxt = itemBtn.GetComponentInChildren<Text>();
        //确定按键
        confirmBtn = MenuKeyBoard.Find("确定").GetComponent<Button>();
        confirmBtn.onClick.AddListener(ConfrimBtn);
        #endregion
    }
    private void OnEnable()
    {
        KetBoardChongZhi();
    }

    //转译其他按键的调用
    //TextShowTxt需要显示的Text
    private void NormalBtn(Button obj, InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            // For example, text "ab" and a key named "C" give "abC".
            TextShowTxt.text += obj.name;
        }
        CorMouse = StartCoroutine(IEnd());
    }
    #region 方法快捷键
    
    //字母大小写转换
    private void TowweOrUpperBtn()
    {
        // The two letter panels are kept mutually exclusive: whichever one is active is hidden and
        // the other is shown.
        if (CenterKeyUpperBoard.gameObject.activeSelf)
        {
            CenterKeyUpperBoard.gameObject.SetActive(false);
            CenterKeyTowwerBoard.gameObject.SetActive(true);
        }
        else
        {
            CenterKeyUpperBoard.gameObject.SetActive(true);
            CenterKeyTowwerBoard.gameObject.SetActive(false);
        }
        CorMouse = StartCoroutine(IEnd());
    }
    //空格按键
    private void SpaceBtn(InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            TextShowTxt.text += " ";
        }
        CorMouse = StartCoroutine(IEnd());
    }
    //退格按键
    private void BackTxt(InputField TextShowTxt)
    {

        if (TextShowTxt != null)
        {
            // Empty text is skipped because Remove(-1) would throw; otherwise "abc" becomes "ab".
            if (TextShowTxt.text != "")
            {
                TextShowTxt.text = TextShowTxt.text.Remove(TextShowTxt.text.Length - 1);
            }

        }
        CorMouse = StartCoroutine(IEnd());
    }
    //清空
    private void CleanBtn(InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            TextShowTxt.text = "";
        }
        CorMouse = StartCoroutine(IEnd());
    }
    //符号键切换
    private void FuHaoBtn(Text FuKey)
    {
        // The label names the panel this button would switch to: "123" while symbols are shown,
        // "符" while numbers are shown.
        if (NumberKeyBoard.gameObject.activeSelf)
        {
            FuKey.text = "123";
            FukeyBoard.gameObject.SetActive(true);
            NumberKeyBoard.gameObject.SetActive(false);
        }
        else
        {
            FuKey.text = "符";
            FukeyBoard.gameObject.SetActive(false);
            NumberKeyBoard.gameObject.SetActive(true);
        }

        CorMouse = StartCoroutine(IEnd());
    }
    //完成按钮
    private void ConfrimBtn()
    {
        // Hiding the root also disables this keyboard, so OnEnable resets the layout when it is
        // shown again.
        transform.root.gameObject.SetActive(false);
    }
    #endregion
    
    IEnumerator IEnd()
    {
        // Clicking a key takes focus away from the input field, so the field is reactivated before
        // the next key press.
        ShowLine.InstanceInputField.ActivateInputField();
        InputFieldMagnger.mTime = 0;
        // The caret is moved only after the end of the frame, once the activation above has been
        // processed.
        yield return new WaitForEndOfFrame();
        ShowLine.InstanceInputField.MoveTextEnd(true);
        CorMouse = null;
    }
    /// <summary>
    /// 鼠标点击这个区域不算
    /// </summary>
    public void OnClickBG()
    {
        // Background clicks reuse IEnd so focus returns to the input field instead of being lost.
        CorMouse = StartCoroutine(IEnd());
    }
    //键盘重置
    private void KetBoardChongZhi()
    {
        //数字键  符号键
        NumberKeyBoard.gameObject.SetActive(true);
        FukeyBoard.gameObject.SetActive(false);
        //字母显示大写
        CenterKeyTowwerBoard.gameObject.SetActive(false);
        CenterKeyUpperBoard.gameObject.SetActive(true);
        //中间显示本来内容
        fuTxt.text = "符";

    }
}
