/*
 * Builds and sizes two panels under the "Screen Canvas": a numbered step panel and a hint/warning
 * panel. Awake loads both prefabs from Resources, caches their child texts and layout transforms,
 * and hides the hint panel, so it must run before any public call. The static instance field
 * points at the most recently awoken manager. StepsCtrl, HintCtrl and WarnCtrl set text after
 * turning "^" into line breaks. They then start a coroutine that waits for end of frame, so line
 * counts and preferred sizes are current before the panels are resized.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class _WELMETIAStepMgr : MonoBehaviour
{
    public static _WELMETIAStepMgr instance;

    RectTransform uiSteps;
    RectTransform uiHints;
    Transform uiHintTra;
    Transform uiWarnTra;

    RectTransform stepContent;
    UnityEngine.UI.Text stepTextMess;
    UnityEngine.UI.Text stepTextNum;
    UnityEngine.UI.Scrollbar stepScrollbarVertical;

    public int curStepNum = 0;

    UnityEngine.UI.Text hintTextMess;

    void Awake()
    {
        instance = this;

        uiSteps = Instantiate(Resources.Load<GameObject>("UI_Steps").GetComponent<RectTransform>());
        uiSteps.name = "UI_Steps";
        uiSteps.transform.SetParent(GameObject.Find("Screen Canvas").transform, false);

        stepContent = uiSteps.Find("ScrollView/Viewport/Content").GetComponent<RectTransform>();
        stepTextMess = stepContent.Find("Text_Step").GetComponent<UnityEngine.UI.Text>();
        stepTextNum = uiSteps.Find("Text_Num").GetComponent<UnityEngine.UI.Text>();
        stepScrollbarVertical = uiSteps.Find("Scrollbar Vertical").GetComponent<UnityEngine.UI.Scrollbar>();
        stepScrollbarVertical.gameObject.AddComponent<_WELMETIAButtonDown_S>();

        uiHints = Instantiate(Resources.Load<GameObject>("UI_Hints").GetComponent<RectTransform>());
        uiHints.name = "UI_Hints";
        uiHints.SetParent(GameObject.Find("Screen Canvas").transform, false);

        uiHintTra = uiHints.Find("Hint");
        uiWarnTra = uiHints.Find("Warn");
        hintTextMess = uiHints.Find("Text_Hint/Text").GetComponent<UnityEngine.UI.Text>();
        // The panel stays hidden until HintCtrl or WarnCtrl activates it.
        uiHints.gameObject.SetActive(false);
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void StepsCtrl(int stepNum, string messText)
    {
        messText = ChangeLine(messText);

        stepTextNum.text = "Step " + stepNum + ".";
        stepTextMess.text = messText;

        // LineCountStep overwrites both values before it uses them.
        float contentHeight = 16f;
        float totalHeight = 0f;

        StartCoroutine(LineCountStep(contentHeight, totalHeight));
    }

    string ChangeLine(string messText)
    {
        int i = 0;
        // Replace swaps every "^" at once, so the loop ends after one pass, and the counter caps
        // it at 10.
        while (messText.Contains("^") && i < 10)
        {
            messText = messText.Replace("^", "\n");
            i++;
        }
        return messText;
    }

    IEnumerator LineCountStep(float contentHeight, float totalHeight)
    {
        yield return new WaitForEndOfFrame();

        // Panel height grows by 18 per line, so 3 lines gives 20 + 18 * 3 = 74. Five or more lines
        // are fixed at 92.
        if (stepTextMess.cachedTextGenerator.lineCount > 4)
            totalHeight = 92f;
        else
            totalHeight = 20 + 18 * stepTextMess.cachedTextGenerator.lineCount;

        // The content grows by 20 per line (3 lines gives 55.5), so text taller than the capped
        // panel overflows into the scroll view.
        contentHeight = -4.5f + stepTextMess.cachedTextGenerator.lineCount * 20;

        stepContent.sizeDelta = new Vector2(stepContent.sizeDelta.x, contentHeight);

        // The panel is half the text width plus 100, so 400 gives 300. Text wider than 720 gets a
        // fixed width of 380.
        if (stepTextMess.preferredWidth > 720)
        {
            uiSteps.sizeDelta = new Vector2(380, totalHeight);
        }
        else
        {
            uiSteps.sizeDelta = new Vector2(100 + 0.5f * stepTextMess.preferredWidth, totalHeight);
        }

        // Shifts the panel up by half its height, for example 37 for a 74-high panel.
        uiSteps.anchoredPosition = new Vector3(0, totalHeight / 2);
    }

    public void HintCtrl(string messText, float showTime)
    {
        hintTextMess.text = ChangeLine(messText);

        uiHints.GetComponent<WarnMessage>().Pertime = showTime;

        uiHints.gameObject.SetActive(true);
        // The Hint and Warn children are shown one at a time, and WarnCtrl reverses this choice.
        uiHintTra.gameObject.SetActive(true);
        uiWarnTra.gameObject.SetActive(false);

        StartCoroutine(LineCountHint());
    }

    public void WarnCtrl(string messText, float showTime)
    {
        hintTextMess.text = ChangeLine(messText);

        uiHints.GetComponent<WarnMessage>().Pertime = showTime;

        uiHints.gameObject.SetActive(true);
        uiHintTra.gameObject.SetActive(false);
        uiWarnTra.gameObject.SetActive(true);

        StartCoroutine(LineCountHint());
    }

    IEnumerator LineCountHint()
    {
        yield return new WaitForEndOfFrame();

        // Text wider than 900 is clamped to 900, and the panel is fixed at 500 wide. Otherwise
        // 600-wide text gives 350. Height is half the text height plus 30, so 80 gives 70.
        if (hintTextMess.preferredWidth > 900f)
        {
            hintTextMess.GetComponent<RectTransform>().sizeDelta = new Vector2(900, hintTextMess.preferredHeight);
            uiHints.sizeDelta = new Vector2(500, hintTextMess.preferredHeight * 0.5f + 30f);
        }
        else
        {
            hintTextMess.GetComponent<RectTransform>().sizeDelta = new Vector2(hintTextMess.preferredWidth, hintTextMess.preferredHeight);
            uiHints.sizeDelta = new Vector2(50 + 0.5f * hintTextMess.preferredWidth, hintTextMess.preferredHeight * 0.5f + 30f);
        }

        uiHints.anchoredPosition = new Vector3(0, 0);
    }
}
