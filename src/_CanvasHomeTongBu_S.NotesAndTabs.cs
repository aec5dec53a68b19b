/*
 * Fills a lab notes panel and drives the tab buttons that choose which note is shown. RefreshNotes
 * loads the current scene's text resource, deletes matched characters from it, cuts six sections
 * out of it between marker pairs into the str fields, and puts the one named by strCurrentNoteType
 * into gmeTextNote. Each Down handler sets strCurrentNoteType before calling RefreshNotes, so the
 * new tab's section is what appears; it then recolors the buttons. Enter handlers turn a tab's
 * label white, and Exit handlers grey it again unless that tab is the selected one.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class _CanvasHomeTongBu_S : MonoBehaviour
{
    /// <summary>
    /// Rebuilds every section string on each call, whichever tab is selected, then shows only one.
    /// Needs the text resource, the lab's entry in Lab3D.languagesDic, and the marker pairs used
    /// below to be present, or a load, lookup or Substring call throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshNotes()
    {
        // Moves the scrollbar to value 1 so each refresh starts at that end of the content.
        scv.value = 1f;
        string text;
        // Looks first for a language-specific asset whose path ends with Lab3D.languageStr, and if
        // it is absent falls back to the same path ending in a bare underscore; the asset is
        // loaded a second time to read its text.
        if (Resources.Load("Text/tongbu/tongbu" + Phy_Gao_Labs.currentScene + "_" + Lab3D.languageStr) != null)
        {
            text = Resources.Load("Text/tongbu/tongbu" + Phy_Gao_Labs.currentScene + "_" + Lab3D.languageStr).ToString();
        }
        else
        {
            text = Resources.Load("Text/tongbu/tongbu" + Phy_Gao_Labs.currentScene + "_").ToString();
        }
        // Maps the scene name to an index into Phy_Gao_Labs.strLabName to get the lab's display
        // name.
        int labIndex = Phy_Gao_Labs.SceneNameToIndex(Phy_Gao_Labs.currentScene);
        string labName = Phy_Gao_Labs.strLabName[labIndex];
        // Drops the first three characters of the stored name and uses the rest as the dictionary
        // key, so a 10-character name is looked up by its last 7; a missing key throws
        // KeyNotFoundException.
        string localizedLabName = Lab3D.languagesDic[labName.Substring(3, labName.Length - 3)];
        gmeBigLabName.GetComponent<Text>().text = localizedLabName;
        // The "as Texture" cast leaves the texture null if nothing is found at this path or the
        // asset is not a Texture.
        gmeRawImageLab.GetComponent<RawImage>().texture = Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6058) + Phy_Gao_Labs.currentScene) as Texture;

        // Each pass cuts the one character at the match index and searches again, so every
        // occurrence is gone before marker searches begin and cannot shift the offsets computed
        // below.
        int charIndex = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3258));
        while (charIndex != -1)
        {
            text = text.Substring(0, charIndex) + text.Substring(charIndex + 1, text.Length - charIndex - 1);
            charIndex = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3258));
        }
        // Same removal for a second search string.
        charIndex = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3264));
        while (charIndex != -1)
        {
            text = text.Substring(0, charIndex) + text.Substring(charIndex + 1, text.Length - charIndex - 1);
            charIndex = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3264));
        }

        // The localized start and end markers are built from the same prefix plus
        // Lab3D.languageSYJJJudgeStr, with different suffixes for start and end.
        int tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYJJJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3904));
        int tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYJJJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3922));
        // When the localized start marker is found, the end marker must also exist after it, or
        // the Substring length below goes negative and throws.
        if (tagStart != -1)
        {
            // The body starts 9 + judge-length characters after tagStart and stops one character
            // before tagEnd: with a 4-character judge string, tagStart 100 and tagEnd 150, it
            // reads 36 characters from index 113, that is indexes 113 to 148. A heading built from
            // Lab3D.languageSYJJStr is put in front of it.
            strJianJie = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6262) + Lab3D.languageSYJJStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6318) + text.Substring(tagStart + 9 + Lab3D.languageSYJJJudgeStr.Length, tagEnd - tagStart - 10 - Lab3D.languageSYJJJudgeStr.Length);
        }
        else
        {
            // Without a localized marker the code uses a fixed marker pair, which must then be
            // present.
            tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6108));
            tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6136));
            // Fixed-marker offsets are 13 and 14: tagStart 20 and tagEnd 60 give 26 characters
            // from index 33, that is indexes 33 to 58, with a fixed prefix instead of the
            // localized heading.
            strJianJie = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6160) + text.Substring(tagStart + 13, tagEnd - tagStart - 14);
        }

        // The next five blocks repeat the same two-way extraction, each with its own judge string,
        // heading string and fixed markers, filling strMuDi, strQiCai, strBuZhou, strJieLun and
        // strYuanLi.
        tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYMDJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3904));
        tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYMDJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3922));
        if (tagStart != -1)
        {
            strMuDi = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6262) + Lab3D.languageSYMDStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6318) + text.Substring(tagStart + 9 + Lab3D.languageSYMDJudgeStr.Length, tagEnd - tagStart - 10 - Lab3D.languageSYMDJudgeStr.Length);
        }
        else
        {
            tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3272));
            tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3300));
            strMuDi = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6356) + text.Substring(tagStart + 13, tagEnd - tagStart - 14);
        }

        tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYQCJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3904));
        tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYQCJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3922));
        if (tagStart != -1)
        {
            strQiCai = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6262) + Lab3D.languageSYQCStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6318) + text.Substring(tagStart + 9 + Lab3D.languageSYQCJudgeStr.Length, tagEnd - tagStart - 10 - Lab3D.languageSYQCJudgeStr.Length);
        }
        else
        {
            tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3440));
            tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3468));
            strQiCai = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6458) + text.Substring(tagStart + 13, tagEnd - tagStart - 14);
        }

        tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYBZJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3904));
        tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYBZJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3922));
        if (tagStart != -1)
        {
            strBuZhou = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6262) + Lab3D.languageSYBZStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6318) + text.Substring(tagStart + 9 + Lab3D.languageSYBZJudgeStr.Length, tagEnd - tagStart - 10 - Lab3D.languageSYBZJudgeStr.Length);
        }
        else
        {
            tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3524));
            tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3552));
            strBuZhou = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6560) + text.Substring(tagStart + 13, tagEnd - tagStart - 14);
        }

        tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYJLJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3904));
        tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYJLJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3922));
        if (tagStart != -1)
        {
            strJieLun = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6262) + Lab3D.languageSYJLStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6318) + text.Substring(tagStart + 9 + Lab3D.languageSYJLJudgeStr.Length, tagEnd - tagStart - 10 - Lab3D.languageSYJLJudgeStr.Length);
        }
        else
        {
            tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3608));
            tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3636));
            strJieLun = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6662) + text.Substring(tagStart + 13, tagEnd - tagStart - 14);
        }

        // This block's fixed markers come from lower table positions than the ones before it, so
        // the order of the blocks does not follow the numeric order of the table indexes.
        tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYYLJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3904));
        tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898) + Lab3D.languageSYYLJudgeStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3922));
        if (tagStart != -1)
        {
            strYuanLi = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6262) + Lab3D.languageSYYLStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6318) + text.Substring(tagStart + 9 + Lab3D.languageSYYLJudgeStr.Length, tagEnd - tagStart - 10 - Lab3D.languageSYYLJudgeStr.Length);
        }
        else
        {
            tagStart = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3356));
            tagEnd = text.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3384));
            strYuanLi = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6764) + text.Substring(tagStart + 13, tagEnd - tagStart - 14);
        }

        // Chooses the displayed section by comparing strCurrentNoteType with six keys; if none
        // match, gmeTextNote keeps its previous text.
        if (strCurrentNoteType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6866))
        {
            gmeTextNote.GetComponent<Text>().text = strJianJie;
        }
        else if (strCurrentNoteType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6874))
        {
            gmeTextNote.GetComponent<Text>().text = strMuDi;
        }
        else if (strCurrentNoteType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6882))
        {
            gmeTextNote.GetComponent<Text>().text = strQiCai;
        }
        else if (strCurrentNoteType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6890))
        {
            gmeTextNote.GetComponent<Text>().text = strBuZhou;
        }
        else if (strCurrentNoteType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6898))
        {
            gmeTextNote.GetComponent<Text>().text = strJieLun;
        }
        else if (strCurrentNoteType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6906))
        {
            gmeTextNote.GetComponent<Text>().text = strYuanLi;
        }
        // Sizes the scroll content to half the text's preferred height plus 5, so a preferred
        // height of 400 gives 205; the x of 0 keeps the width set by the anchors.
        gmeContentNote.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, gmeTextNote.GetComponent<Text>().preferredHeight / 2f + 5f);
    }

    /// <summary>
    /// Selects the JianJie tab: the type must be set before RefreshNotes so the refresh shows this
    /// section, and the button is colored after AllNoteTypeInitColor so the orange set here comes
    /// last in this handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnJianJieDown()
    {
        strCurrentNoteType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6866);
        RefreshNotes();
        AllNoteTypeInitColor();
        // ColorBlock is a struct, so it is copied, edited and assigned back; changing the copy
        // alone would not affect the button.
        ColorBlock colors = gmeButtonJianJie.GetComponent<Button>().colors;
        colors.normalColor = Lab3D.colorOrange;
        colors.highlightedColor = Lab3D.colorOrange;
        gmeButtonJianJie.GetComponent<Button>().colors = colors;
    }

    /// <summary>
    /// Finds the button's child whose name starts with the string from KX0HrYNeb(626) and makes its
    /// text white while the pointer is over it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnJianJieEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonJianJie, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(626)).GetComponent<Text>().color = Color.white;
    }

    /// <summary>
    /// Greys the label to RGB 154/255 on exit, but leaves the selected tab's label as it is, so it
    /// keeps the white it got on enter.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnJianJieExit()
    {
        GameObject childGameObjectStartsWith = Lab3D.GetChildGameObjectStartsWith(gmeButtonJianJie, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(626));
        if (strCurrentNoteType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6866))
        {
            childGameObjectStartsWith.GetComponent<Text>().color = new Color(154f / 255f, 154f / 255f, 154f / 255f);
        }
    }

    /// <summary>
    /// Selects the MuDi tab with the same order of steps as OnJianJieDown: set the type, refresh,
    /// reset colors, then make this button orange.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMuDiDown()
    {
        strCurrentNoteType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6874);
        RefreshNotes();
        AllNoteTypeInitColor();
        ColorBlock colors = gmeButtonMuDi.GetComponent<Button>().colors;
        colors.normalColor = Lab3D.colorOrange;
        colors.highlightedColor = Lab3D.colorOrange;
        gmeButtonMuDi.GetComponent<Button>().colors = colors;
    }

    /// <summary>
    /// Hover highlight for the MuDi label, found by the same name prefix as the other tabs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMuDiEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonMuDi, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(626)).GetComponent<Text>().color = Color.white;
    }

    /// <summary>
    /// Restores the grey label on exit unless MuDi is the tab currently selected.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMuDiExit()
    {
        GameObject childGameObjectStartsWith = Lab3D.GetChildGameObjectStartsWith(gmeButtonMuDi, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(626));
        if (strCurrentNoteType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6874))
        {
            childGameObjectStartsWith.GetComponent<Text>().color = new Color(154f / 255f, 154f / 255f, 154f / 255f);
        }
    }

    /// <summary>
    /// Selects the QiCai tab in the same order of steps; the key must match the one checked in
    /// RefreshNotes, or the note text is not replaced.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnQiCaiDown()
    {
        strCurrentNoteType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6882);
        RefreshNotes();
        AllNoteTypeInitColor();
        ColorBlock colors = gmeButtonQiCai.GetComponent<Button>().colors;
        colors.normalColor = Lab3D.colorOrange;
        colors.highlightedColor = Lab3D.colorOrange;
        gmeButtonQiCai.GetComponent<Button>().colors = colors;
    }

    /// <summary>
    /// Hover highlight for the QiCai label.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnQiCaiEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonQiCai, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(626)).GetComponent<Text>().color = Color.white;
    }
}
