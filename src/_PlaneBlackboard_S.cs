/*
 * Runs a blackboard panel in a 3D lab scene. Five 3D objects act as section buttons: when one is
 * found with its layer set to "Outline", the matching tagged section is cut out of the scene's
 * notes text and shown in a UI Text. Two more objects either return to the home scene or open and
 * then confirm a quit panel. Start caches components, copies localized headings and tag keys from
 * Lab3D.languagesDic into Lab3D statics, and marks the md button so the first Update shows that
 * section. Each Update handles at most one button, then sizes the scrollbar and text offset and
 * tints the selected button.
 */
using System.Collections.Generic;
using UnityEngine;

public class _PlaneBlackboard_S : MonoBehaviour
{

    public GameObject gme3DTextNameOfShiYan;

    /// <summary>
    /// Section buttons; Update reads and resets their layer each frame, and the md, yl, qc, bz and
    /// jl ones are tinted grey or bright according to strCurrent.
    /// </summary>
    public GameObject gmeSYMD;
    public GameObject gmeSYYL;
    public GameObject gmeSYQC;
    public GameObject gmeSYBZ;
    public GameObject gmeSYJL;
    public GameObject gmeSYCJ;

    /// <summary>
    /// Only the height (sizeDelta.y) of this mask is used; it is the visible window the note text
    /// is compared against for scrolling.
    /// </summary>
    public GameObject gmeRawImageMask;
    public GameObject gmeTextNote;
    public GameObject gmeScrollBar;
    public GameObject gmeBack;
    public GameObject gmeQuit;

    float scrollVValue1;



    RectTransform rectTransformTextNote;


    /// <summary>
    /// Short code of the section on display ("md", "yl", "qc", "bz" or "jl"), null until one is
    /// chosen; it stops a repeat click from reloading and decides which button is tinted bright.
    /// </summary>
    string strCurrent;
    UnityEngine.UI.Text noteText;
    bool isFirstUpdate;

    string strCurrentShowModel;
    string enterStr;
    
    void Start()
    {
        noteText = gmeTextNote.GetComponent<UnityEngine.UI.Text>();
        scrollVValue1 = gmeScrollBar.GetComponent<UnityEngine.UI.Scrollbar>().value;
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();

        enterStr = "\n";

        // Headings shown above each section, looked up by fixed keys in the shared language
        // dictionary; every key must exist before this runs.
        Lab3D.languageSYJJStr = Lab3D.languagesDic["实验简介"];
        Lab3D.languageSYMDStr = Lab3D.languagesDic["实验名称"];
        Lab3D.languageSYQCStr = Lab3D.languagesDic["仪器与材料"];
        Lab3D.languageSYBZStr = Lab3D.languagesDic["注意事项"];
        Lab3D.languageSYJLStr = Lab3D.languagesDic["实验写作格式"];
        Lab3D.languageSYYLStr = Lab3D.languagesDic["实验原理与内容"];

        // Tag keys: a section in the notes text sits between "<#key#>" and "<#key/#>" for the
        // matching key.
        Lab3D.languageSYJJJudgeStr = Lab3D.languagesDic["NoteJj"];
        Lab3D.languageSYMDJudgeStr = Lab3D.languagesDic["NoteMd"];
        Lab3D.languageSYQCJudgeStr = Lab3D.languagesDic["NoteQc"];
        Lab3D.languageSYBZJudgeStr = Lab3D.languagesDic["NoteBz"];
        Lab3D.languageSYJLJudgeStr = Lab3D.languagesDic["NoteJl"];
        Lab3D.languageSYYLJudgeStr = Lab3D.languagesDic["NoteYl"];

        // Marking md as clicked here makes the first Update take the md branch, so the panel opens
        // showing that section.
        gmeSYMD.layer = LayerMask.NameToLayer("Outline");
        strCurrentShowModel = Lab3D.showModel;
    }



    void Update()
    {
        // The title is written once, on the first frame, from Lab3D.currentSceneTitleName.
        if (!isFirstUpdate)
        {
            isFirstUpdate = true;
            gme3DTextNameOfShiYan.GetComponent<TextMesh>().text = Lab3D.currentSceneTitleName;
        }

        // The else-if order is a priority: if several buttons carry "Outline" in the same frame
        // only the first is handled, and the others keep their layer until a later frame. Setting
        // the layer back to 0 consumes the click so it acts once.
        if (gmeSYMD.layer == LayerMask.NameToLayer("Outline"))
        {
            gmeSYMD.layer = 0;
            Lab3D.mouseState = 0;
            // Clicking the section already on display only consumes the click; the text is not
            // rebuilt.
            if (strCurrent != "md")
            {
                strCurrent = "md";
                string strNote;
                // The language-suffixed notes asset is preferred, with the unsuffixed one as
                // fallback; if neither exists the ToString call on null throws.
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                {
                    strNote = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                }
                else
                {
                    strNote = Resources.Load(Lab3D.currentSceneNotesName).ToString();
                }

                // Every space and every "\n" is stripped before searching, so the tags are matched
                // in compacted text and the shown section has no spaces or line breaks; "\r"
                // characters are left in place.
                int pp = strNote.IndexOf(" ");
                while (pp != -1)
                {
                    strNote = strNote.Remove(pp, 1);
                    pp = strNote.IndexOf(" ");
                }
                pp = strNote.IndexOf("\n");
                while (pp != -1)
                {
                    strNote = strNote.Remove(pp, 1);
                    pp = strNote.IndexOf("\n");
                }

                // index is the opening tag and index3 the closing tag; IndexOf finds the first
                // match of each.
                int index = strNote.IndexOf(@"<#" + Lab3D.languageSYMDJudgeStr + @"#>");
                int index3 = strNote.IndexOf(@"<#" + Lab3D.languageSYMDJudgeStr + @"/#>");
                string tempPL;
                if (index != -1)
                {
                    // With key length L, the content starts 5 characters after the end of the 4+L
                    // character opening tag and stops 1 character before the closing tag. Example:
                    // L = 6, index = 0, index3 = 30 gives start 15 and length 14. The closing tag
                    // must come after the opening one, or the negative length makes Substring
                    // throw.
                    tempPL = Lab3D.languageSYMDStr + enterStr +
                    strNote.Substring(index + 9 + Lab3D.languageSYMDJudgeStr.Length, index3 - index - 10 - Lab3D.languageSYMDJudgeStr.Length);
                }
                else
                {
                    // With no opening tag, only the heading and a line break are shown.
                    tempPL = Lab3D.languageSYMDStr + "\n";
                }
                noteText.text = tempPL;
            }
        }
        else if (gmeSYYL.layer == LayerMask.NameToLayer("Outline"))
        {
            // Same steps as the md branch, using the yl key and heading.
            gmeSYYL.layer = 0;
            Lab3D.mouseState = 0;
            if (strCurrent != "yl")
            {
                strCurrent = "yl";
                string strNote;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                {
                    strNote = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                }
                else
                {
                    strNote = Resources.Load(Lab3D.currentSceneNotesName).ToString();
                }

                int pp = strNote.IndexOf(" ");
                while (pp != -1)
                {
                    strNote = strNote.Remove(pp, 1);
                    pp = strNote.IndexOf(" ");
                }
                pp = strNote.IndexOf("\n");
                while (pp != -1)
                {
                    strNote = strNote.Remove(pp, 1);
                    pp = strNote.IndexOf("\n");
                }

                int index = strNote.IndexOf(@"<#" + Lab3D.languageSYYLJudgeStr + @"#>");
                int index3 = strNote.IndexOf(@"<#" + Lab3D.languageSYYLJudgeStr + @"/#>");
                string tempPL1;
                if (index != -1)
                {
                    tempPL1 = Lab3D.languageSYYLStr + enterStr +
                       strNote.Substring(index + 9 + Lab3D.languageSYYLJudgeStr.Length, index3 - index - 10 - Lab3D.languageSYYLJudgeStr.Length);
                }
                else
                {
                    tempPL1 = Lab3D.languageSYYLStr + "\n";
                }
                noteText.text = tempPL1;
            }
        }
        else if (gmeSYQC.layer == LayerMask.NameToLayer("Outline"))
        {
            // Same steps as the md branch, using the qc key and heading.
            gmeSYQC.layer = 0;
            Lab3D.mouseState = 0;
            if (strCurrent != "qc")
            {
                strCurrent = "qc";
                string strNote;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                {
                    strNote = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                }
                else
                {
                    strNote = Resources.Load(Lab3D.currentSceneNotesName).ToString();
                }

                int pp = strNote.IndexOf(" ");
                while (pp != -1)
                {
                    strNote = strNote.Remove(pp, 1);
                    pp = strNote.IndexOf(" ");
                }
                pp = strNote.IndexOf("\n");
                while (pp != -1)
                {
                    strNote = strNote.Remove(pp, 1);
                    pp = strNote.IndexOf("\n");
                }

                int index = strNote.IndexOf(@"<#" + Lab3D.languageSYQCJudgeStr + @"#>");
                int index3 = strNote.IndexOf(@"<#" + Lab3D.languageSYQCJudgeStr + @"/#>");
                string tempPL2;
                if (index != -1)
                {
                    tempPL2 = Lab3D.languageSYQCStr + enterStr +
                       strNote.Substring(index + 9 + Lab3D.languageSYQCJudgeStr.Length, index3 - index - 10 - Lab3D.languageSYQCJudgeStr.Length);
                }
                else
                {
                    tempPL2 = Lab3D.languageSYQCStr + "\n";
                }
                noteText.text = tempPL2;
            }
        }
        else if (gmeSYBZ.layer == LayerMask.NameToLayer("Outline"))
        {
            // Same steps as the md branch, using the bz key and heading.
            gmeSYBZ.layer = 0;
            Lab3D.mouseState = 0;
            if (strCurrent != "bz")
            {
                strCurrent = "bz";
                string strNote;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                {
                    strNote = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                }
                else
                {
                    strNote = Resources.Load(Lab3D.currentSceneNotesName).ToString();
                }

                int pp = strNote.IndexOf(" ");
                while (pp != -1)
                {
                    strNote = strNote.Remove(pp, 1);
                    pp = strNote.IndexOf(" ");
                }
                pp = strNote.IndexOf("\n");
                while (pp != -1)
                {
                    strNote = strNote.Remove(pp, 1);
                    pp = strNote.IndexOf("\n");
                }

                int index = strNote.IndexOf(@"<#" + Lab3D.languageSYBZJudgeStr + @"#>");
                int index3 = strNote.IndexOf(@"<#" + Lab3D.languageSYBZJudgeStr + @"/#>");
                string tempPL3;
                if (index != -1)
                {
                    tempPL3 = Lab3D.languageSYBZStr + enterStr +
                       strNote.Substring(index + 9 + Lab3D.languageSYBZJudgeStr.Length, index3 - index - 10 - Lab3D.languageSYBZJudgeStr.Length);
                }
                else
                {
                    tempPL3 = Lab3D.languageSYBZStr + "\n";
                }
                noteText.text = tempPL3;
            }
        }
        else if (gmeSYJL.layer == LayerMask.NameToLayer("Outline"))
        {
            // Same steps as the md branch, using the jl key and heading.
            gmeSYJL.layer = 0;
            Lab3D.mouseState = 0;
            if (strCurrent != "jl")
            {
                strCurrent = "jl";
                string strNote;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                {
                    strNote = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                }
                else
                {
                    strNote = Resources.Load(Lab3D.currentSceneNotesName).ToString();
                }

                int pp = strNote.IndexOf(" ");
                while (pp != -1)
                {
                    strNote = strNote.Remove(pp, 1);
                    pp = strNote.IndexOf(" ");
                }
                pp = strNote.IndexOf("\n");
                while (pp != -1)
                {
                    strNote = strNote.Remove(pp, 1);
                    pp = strNote.IndexOf("\n");
                }

                int index = strNote.IndexOf(@"<#" + Lab3D.languageSYJLJudgeStr + @"#>");
                int index3 = strNote.IndexOf(@"<#" + Lab3D.languageSYJLJudgeStr + @"/#>");
                string tempPL4;
                if (index != -1)
                {
                    tempPL4 = Lab3D.languageSYJLStr + enterStr +
                        strNote.Substring(index + 9 + Lab3D.languageSYJLJudgeStr.Length, index3 - index - 10 - Lab3D.languageSYJLJudgeStr.Length);
                }
                else
                {
                    tempPL4 = Lab3D.languageSYJLStr + "\n";
                }
                noteText.text = tempPL4;
            }
        }
        else if (gmeBack.layer == LayerMask.NameToLayer("Outline") && Lab3D.mouseState == 1)
        {
            gmeBack.layer = 0;
            Lab3D.mouseState = 0;
            // Before leaving, audio is paused, all iTween tweens are stopped, and Lab3D's linked
            // objects, lab object list and player state are cleared or reset.
            AudioListener.pause = true;
            iTween.Stop();
            Lab3D.RemoveAllLinkeds();
            Lab3D.labObjs.Clear();
            Lab3D.UpdatePlayerAndPlayerControl();
            if (Lab3D.typeOf3D == "平行板电容器")
            {
                Cursor.visible = true;
            }
            // A scene left in ShowModelA is switched to ShowModelB, and the ShowLineManager's
            // CameraMain_S is told, before the home scene loads.
            if (Lab3D.showModel == "ShowModelA")
            {
                Lab3D.showModel = "ShowModelB";
                GameObject.Find("ShowLineManager").GetComponent<CameraMain_S>().ChangeLEDShow(Lab3D.showModel);
            }
            CameraMain_S.IsChange = false;
            // Single mode unloads the current scene, including this panel.
            UnityEngine.SceneManagement.SceneManager.LoadScene("0.1_HomeScene", UnityEngine.SceneManagement.LoadSceneMode.Single);
        }
        else if (gmeQuit.layer == LayerMask.NameToLayer("Outline") && Lab3D.mouseState == 1)
        {
            gmeQuit.layer = 0;
            Lab3D.mouseState = 0;
            ShowLine.IsResUse = true;
            // The first Quit click creates the panel; a click while a "QuitPanel" object exists
            // quits the application.
            if (GameObject.Find("QuitPanel") != null)
            {
                Application.Quit();
            }
            else
            {
                GameObject gmeQuitPanel = Instantiate(Resources.Load("UI/QuitPanel")) as GameObject;
                // The name must be exactly "QuitPanel" so the Find above sees it on the next
                // click.
                gmeQuitPanel.name = "QuitPanel";
                GameObject gmeCanvas = GameObject.Find("Canvas");
                gmeQuitPanel.transform.SetParent(gmeCanvas.transform);
                gmeQuitPanel.transform.localScale = new Vector3(1, 1, 1);
                // Only z is changed here, setting it to -20; x and y keep the prefab's local
                // values.
                gmeQuitPanel.transform.localPosition = new Vector3(gmeQuitPanel.transform.localPosition.x, gmeQuitPanel.transform.localPosition.y, -20f);
                RectTransform rectTransformQuitPanel = gmeQuitPanel.GetComponent<RectTransform>();
                Rect rectCanvas = gmeCanvas.GetComponent<RectTransform>().rect;
                // The panel is anchored half the canvas width to the left, e.g. a 1920-wide canvas
                // gives x = -960.
                rectTransformQuitPanel.anchoredPosition = new Vector3(-rectCanvas.width / 2, 0);
            }
        }

        // Quit's layer is cleared whenever mouseState is 0, so an "Outline" set on it cannot wait
        // for a later mouseState of 1.
        if (Lab3D.mouseState == 0)
        {
            gmeQuit.layer = 0;
        }

        float heightMask = gmeRawImageMask.GetComponent<RectTransform>().sizeDelta.y;
        // The preferred height of the text is scaled by 0.0028 so it can be compared with the mask
        // height.
        float heightText = noteText.preferredHeight * 0.0028f;
        // The offset is reset every frame and then recomputed below from the scrollbar value.
        rectTransformTextNote.anchoredPosition = new Vector3(0, 0, 0);

        // A ratio at or below 1 means the text is at least as tall as the mask. Empty text gives a
        // height of 0, and the float division gives Infinity, which takes the else branch.
        float ScrollSize = heightMask / heightText;
        if (ScrollSize <= 1)
        {
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<UnityEngine.UI.Scrollbar>().size = ScrollSize;

            // The text moves up by the overflow times (1 - value): value 1 keeps it at the top.
            // Example: mask 1, text 2, value 0.25 gives an offset of 0.75.
            noteText.GetComponent<RectTransform>().anchoredPosition =
           new Vector3(0, (heightText - heightMask) * (1 - gmeScrollBar.GetComponent<UnityEngine.UI.Scrollbar>().value));
        }
        else
        {
            // A hidden scrollbar is reset to full size and value 1, so text that overflows later
            // starts at its top.
            gmeScrollBar.GetComponent<UnityEngine.UI.Scrollbar>().size = 1;
            gmeScrollBar.GetComponent<UnityEngine.UI.Scrollbar>().value = 1;

            gmeScrollBar.SetActive(false);
        }

        // All five buttons are dimmed each frame, then only the current section's button is
        // brightened below.
        gmeSYMD.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYYL.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYQC.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYBZ.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYJL.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);

        if (strCurrent == "md")
        {
            gmeSYMD.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "yl")
        {
            gmeSYYL.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "qc")
        {
            gmeSYQC.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "bz")
        {
            gmeSYBZ.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "jl")
        {
            gmeSYJL.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
    }

    /// <summary>
    /// Clears the shared mouse state; nothing else in this class is changed.
    /// </summary>
    public void unfree()
    {
        Lab3D.mouseState = 0;
    }

    /// <summary>
    /// Splits a title wider than eachLength (default 395, in glyph advance units at the mesh's font
    /// size) into two lines at a space near its middle, and shrinks the font if the second line is
    /// still too wide. It also moves the title object and this object as side effects.
    /// </summary>
    string FitTextLength(string strName, TextMesh textMesh, int eachLength = 395)
    {
        int nameLength = 0;
        Font ft = textMesh.font;
        CharacterInfo ch;
        string tempStr;
        int i;
        int first = 0, second = 0;
        string firstStr;
        int j, fontSize;
        int index;

        // Glyphs are requested first so GetCharacterInfo has advance data at this size.
        ft.RequestCharactersInTexture(strName, textMesh.fontSize, FontStyle.Normal);
        tempStr = strName;
        for (index = 0; index < tempStr.Length; index++)
        {
            ft.GetCharacterInfo(tempStr[index], out ch, textMesh.fontSize);
            nameLength += ch.advance;
        }
        if (nameLength <= eachLength)
        {
            return strName;
        }

        // Walks forward until the running width first passes half the total; only that one
        // position is tried.
        for (i = 0; i < strName.Length; i++)
        {
            ft.GetCharacterInfo(strName[i], out ch, textMesh.fontSize);
            first += ch.advance;
            if (first <= nameLength / 2)
            {
                continue;
            }

            second = 0;
            // Scans back from that character for a space, summing widths into second as it goes.
            for (j = i; j >= 0; j--)
            {
                ft.GetCharacterInfo(strName[j], out ch, textMesh.fontSize);
                second += ch.advance;
                if (strName[j] != ' ')
                {
                    continue;
                }

                // The newline is inserted before the space, which shifts the space to j + 1, where
                // it is removed.
                strName = strName.Insert(j, "\n");
                strName = strName.Remove(j + 1, 1);
                if (nameLength - (first - second) > eachLength)
                {
                    // The scale is halved while the font starts at about twice the size, then the
                    // size drops by one until the second line fits within twice eachLength; if
                    // none fits above 0, the font size is left unchanged.
                    gme3DTextNameOfShiYan.transform.localScale /= 2f;
                    firstStr = strName.Substring(j + 1, strName.Length - (j + 1));
                    fontSize = (textMesh.fontSize - 1) * 2;
                    while (fontSize > 0)
                    {
                        int width = 0;
                        ft.RequestCharactersInTexture(firstStr, fontSize, FontStyle.Normal);
                        tempStr = firstStr;
                        for (index = 0; index < tempStr.Length; index++)
                        {
                            ft.GetCharacterInfo(tempStr[index], out ch, fontSize);
                            width += ch.advance;
                        }
                        if (width <= eachLength * 2)
                        {
                            textMesh.fontSize = fontSize;
                            break;
                        }
                        fontSize--;
                    }
                }

                gme3DTextNameOfShiYan.transform.localPosition = new Vector3(gme3DTextNameOfShiYan.transform.localPosition.x, gme3DTextNameOfShiYan.transform.localPosition.y, 4f);
                transform.position += Vector3.down * 0.05f;
                return strName;
            }
            // With no space at or before the halfway character, the title is returned unchanged.
            return strName;
        }

        return strName;
    }
}
