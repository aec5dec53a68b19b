/*
 * A virtual keyboard that appends, deletes and clears characters in a target InputField while
 * keeping a copy of the same string in a Text. Key buttons call ClickKey, Backspace and ClearAll,
 * and PointDown hides the keyboard's parent object. Each frame Update turns that parent toward
 * ShowLine.VR_Head and deactivates it when no input field is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRKeyBoard_S : MonoBehaviour
{
    // 要输入内容的输入框
    public InputField input;
    //这里面的内容是为解决手柄切换页面时会跟着跳动的问题
    //并不是真的用来输入的地方,用来存储输入的内容的
    public Text TEXT;

    // 按键的字符
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void ClickKey(string character)
    {
        //点击按钮时，输入框的文字内容等于虚拟键盘按键上的字符内容
        input.text += character;
        //这里将输入框的内容赋予Text 使得在点击按钮关闭物体时 实现的功能类似于手机，当再次打开时仍存有内容
        TEXT.text = input.text;
        // The field's text is written back from TEXT after activation, so the field ends up
        // holding the mirrored string.
        input.ActivateInputField();
        input.text = TEXT.text;
    }

    //退格
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Backspace()
    {
        //退格功能的实现
        if (input.text.Length > 0)
        {
            input.text = input.text.Substring(0, input.text.Length - 1);
            // TEXT is trimmed in step with the field, for example "abc" in both becomes "ab"; this
            // relies on ClickKey and ClearAll having kept the two strings equal.
            TEXT.text = TEXT.text.Substring(0, TEXT.text.Length - 1);
        }
    }

    //清除
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void ClearAll()
    {
        input.text = "";
        TEXT.text = "";
    }
    //让VRKeyBoard始终朝向VR_Head
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Update()
    {
        // With no input target there is nothing to edit, so the parent is hidden; the LookAt below
        // still runs this frame.
        if (input == null)
        {
            this.transform.parent.gameObject.SetActive(false);
        }
        // The parent is rotated rather than this transform, so the whole keyboard turns its
        // forward axis toward the head.
        this.transform.parent.LookAt(ShowLine.VR_Head.transform);
    }
    //让VRKeyBoard消失
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void PointDown()
    {
        this.transform.parent.gameObject.SetActive(false);
    }
}
