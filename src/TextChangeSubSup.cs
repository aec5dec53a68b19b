/*
 * Rewrites the sibling Text's string once at Start through the sibling RichTextTest's AddList.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextChangeSubSup : MonoBehaviour
{
    private Text text;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        text.text = GetComponent<RichTextTest>().AddList(text.text);
    }
}
