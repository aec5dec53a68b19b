/*
 * Resizes this object's RectTransform to fit the input field's text, measured through a child Text
 * named "text_temp". OnInputFieldTextChange copies the field's text into that child and reads its
 * preferred size. It then raises each dimension to a minimum chosen by font size and adds the
 * minimum height once more as padding.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inputfield绘制板的组件，用于设置其max height等属性
/// </summary>
public class InputFieldForDrawingBoard_S : MonoBehaviour
{
    private InputField inputField;

    // Use this for initialization
    void Start()
    {
        inputField = this.gameObject.GetComponent<InputField>();
    }
    
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 设置inputfield的text属性时调用
    /// </summary>
    public void OnInputFieldTextChange()
    {
        float preferredWidth;
        float preferredHeight;
        int fontSize;

        // Each call looks up the child and its Text again.
        Text textTemp = Lab3D.GetChildGameObjectByName(this.gameObject, "text_temp").GetComponent<Text>();
        textTemp.text = this.gameObject.GetComponent<InputField>().text;
        preferredWidth = textTemp.preferredWidth;
        preferredHeight = textTemp.preferredHeight;
        fontSize = textTemp.fontSize;

        // Only font sizes 20, 13 and 32 are handled; for any other size the field keeps its
        // current size.
        if (fontSize == 20)
        {
            if (preferredWidth < 60f)
                preferredWidth = 60f;
            if (preferredHeight < 23f)
                preferredHeight = 23f;
            // For example, text measuring 40×10 at size 20 clamps to 60×23, giving a sizeDelta of
            // 60×46.
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(preferredWidth, preferredHeight + 23f);
        }
        else if (fontSize == 13)
        {
            if (preferredWidth < 40f)
                preferredWidth = 40f;
            if (preferredHeight < 15f)
                preferredHeight = 15f;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(preferredWidth, preferredHeight + 15f);
        }
        else if (fontSize == 32)
        {
            if (preferredWidth < 80f)
                preferredWidth = 80f;
            if (preferredHeight < 37f)
                preferredHeight = 37f;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(preferredWidth, preferredHeight + 37f);
        }
    }
}
