/*
 * Key callbacks and facing for an on-screen keyboard. Enter, exit and down recolour a key's child
 * labels and background, and Update turns the keyboard to the head's rotation while the static
 * isLookAt is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using DG.Tweening;


public class VRKeyBoard : MonoBehaviour
{
    public static InputField InstanceIputField;

    public static bool isLookAt;

   
    public void KeyBoardBtnDown(Button b)
    {
        // Every child of the key needs a Text component, or GetComponent returns null and the
        // assignment throws.
        for (int i = 0; i < b.transform.childCount; i++)
        {
            b.transform.GetChild(i).GetComponent<Text>().color = Color.white;
        }
        ShowLine.PassChose(this.gameObject,ShowLine.UIPoint);
    }

    public void KeyBoardBtnExit(Image image)
    {
        for (int i = 0; i < image.transform.childCount; i++)
        {
            image.transform.GetChild(i).GetComponent<Text>().color = new Color(0,255,255,255);
        }
        image.GetComponent<Image>().color = Color.black;

    }

    public void KeyBoardBtnEnter(Image image)
    {
        for (int i = 0; i < image.transform.childCount; i++)
        {
            image.transform.GetChild(i).GetComponent<Text>().color = Color.white;
        }
        // Hover turns both the labels and the background white.
        image.GetComponent<Image>().color = Color.white;

    }

    // Use this for initialization
    void Start()
    {
        // isLookAt is static, so any keyboard that starts resets the flag for all of them.
        isLookAt = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Copies only the rotation, every frame, and only when ShowLine.VR_Head is assigned.
        if (isLookAt)
            if (ShowLine.VR_Head)
                this.transform.rotation = ShowLine.VR_Head.transform.rotation;
      
    }
}
