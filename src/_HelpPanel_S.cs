/*
 * Shows one help entry at a time, pairing helpTexts[i] with videos[i] in the title and
 * videoPlayer, whitening the matching dot under dotPanel and greying the previous one. Dot clicks,
 * next/previous and Start all route through ChangeHelpVideo, which keeps curNum and curDotButton
 * in step. The PC and VR buttons swap the two tab text colours and set a target that Update eases
 * lineTra toward horizontally.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.EventSystems;


/// <summary>
/// 实训帮助面板脚本
/// </summary>
public partial class _HelpPanel_S : MonoBehaviour {
    public string[] helpTexts;
    public VideoClip[] videos;
    public Text title;
    public VideoPlayer videoPlayer;
    public int curNum;
    public Text pcText;
    public Text vrText;
    public Text previousText;
    public Text nextText;
    public Transform lineTra;
    public Transform dotPanel;
    
    void Start()
    {
        ChangeHelpVideo(0);
        lerpSpeed = 0.1f;
        offsetDis = 0.0001f;
        curDotButton = 0;
    }

    public bool isLineMove = false;
    public float lerpSpeed = 0.1f;
    public float offsetDis = 0.0001f;
    public int curDotButton = 0;
    Vector3 targetLinePos;

    void Update()
    {
        if (isLineMove )
        {
                // With lerpSpeed 0.1 the remaining gap keeps 90% each frame, so a 100-unit gap is
                // about 34.9 after ten frames; the speed depends on frame rate.
                lineTra.localPosition = new Vector3(Mathf.Lerp(lineTra.localPosition.x, targetLinePos.x, lerpSpeed), lineTra.localPosition.y, lineTra.localPosition.z);
            // Lerp alone never lands exactly on the target, so once within offsetDis the x is
            // snapped and movement stops.
            if (Mathf.Abs(lineTra.localPosition.x- targetLinePos.x)<offsetDis)
            {
                lineTra.localPosition = new Vector3(targetLinePos.x, lineTra.localPosition.y, lineTra.localPosition.z);
                isLineMove = false;
            }
        }
    }
    /// <summary>
    /// 使用自己本身的编号改变实训帮助视频
    /// </summary>
    public void SelectSelfHelpVideo()
    {
        // Uses the clicked object's sibling index as the clip index, so the dot children must be
        // ordered like videos and helpTexts.
        ChangeHelpVideo(EventSystem.current.currentSelectedGameObject.transform.GetSiblingIndex());
        OnDotClickChangeDotButton();
    } 
    /// <summary>
    /// 改变实训视频
    /// </summary>
    /// <param name="i"></param>
    public void ChangeHelpVideo(int i)
    {
        // Out-of-range indices are ignored, so Next on the last entry and Previous on the first do
        // nothing; the usable count is the shorter of the two arrays.
        if (i < 0) return;
        if (i > videos.Length -1) return;
        if (i > helpTexts.Length - 1) return;
        title.text = helpTexts[i];
        videoPlayer.clip = videos[i];
        curNum = i;
        ChangeDotButton(i);
    }
    /// <summary>
    /// 改变视频下方所有点
    /// </summary>
    /// <param name="curNum"></param>
    private void ChangeDotButton(int curNum)
    {
        dotPanel.GetChild(curDotButton).GetComponent<Image>().color = new Color(0.466666666666667f, 0.466666666666667f, 0.466666666666667f);
        curDotButton = curNum;
        dotPanel.GetChild(curNum).GetComponent<Image>().color = Color.white;
    }
    /// <summary>
    /// 点击视频下方的点进行切换
    /// </summary>
    private void OnDotClickChangeDotButton()
    {
        GameObject curButton = EventSystem.current.currentSelectedGameObject;
        curButton.transform.parent.GetChild(curDotButton).GetComponent<Image>().color = new Color(0.466666666666667f, 0.466666666666667f, 0.466666666666667f);
        curDotButton = curButton.transform.GetSiblingIndex();
        curButton.GetComponent<Image>().color = Color.white;
    }
    /// <summary>
    /// 点击下一个视频
    /// </summary>
    public void NextHelpVideo()
    {
        ChangeHelpVideo(curNum + 1);
    }
    /// <summary>
    /// 点击上一个视频
    /// </summary>
    public void PreviousHelpVideo()
    {
        ChangeHelpVideo(curNum - 1);
    }

    public void OnClickPCButton()
    {
        pcText.color = new Color(0.933333333333333f, 0.933333333333333f, 0.933333333333333f);
        isLineMove = true;
        // Targets the tab's parent local position, so lineTra and the tab parents must share a
        // coordinate space.
        targetLinePos = pcText.transform.parent.localPosition;
        vrText.color = new Color(0.666666666666667f, 0.666666666666667f, 0.666666666666667f);
    }
    public void OnClickVRButton()
    {
        pcText.color = new Color(0.666666666666667f, 0.666666666666667f, 0.666666666666667f);
        vrText.color = new Color(0.933333333333333f, 0.933333333333333f, 0.933333333333333f);
        targetLinePos = vrText.transform.parent.localPosition;
        isLineMove = true;
    }

    public void OnCloseButtonClick()
    {
        gameObject.SetActive(false);
    }
}
