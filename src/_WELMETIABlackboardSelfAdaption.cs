/*
 * Wraps the text of a UI Text by hand, and keeps a sibling copy whose text holds only line breaks
 * and some punctuation. Start creates or reuses that sibling. Update keeps the sibling level with
 * the original and calls ChangeText when the text differs from the last result or the Y key is
 * released. ChangeText measures each line in half-width units, wraps lines over the limit, indents
 * the lines that follow numbered items such as "1." or "12.", and moves some Chinese punctuation
 * that would begin a line into the sibling. The result is written back and stored, so the next
 * Update sees no change.
 */
using UnityEngine;
using UnityEngine.UI;

public class _WELMETIABlackboardSelfAdaption : MonoBehaviour
{
    /// <summary>
    /// Last text that ChangeText produced; Update compares the live text against it to detect
    /// edits.
    /// </summary>
    string textNote;
    Text tx;
    /// <summary>
    /// Line limit in wide characters; it is doubled everywhere because a wide character counts 2
    /// units and a narrow one counts 1.
    /// </summary>
    int lineMaxCount;
    GameObject textNoteClone;
    RectTransform cloneRectTra, rectTra;
    Text cloneTx;
    /// <summary>
    /// Indent state carried from line to line within one ChangeText run: whether the last marker
    /// line was numbered, and the indent width (2 or 3 spaces) to apply after it.
    /// </summary>
    bool isSuoJin;
    int suoJinNum;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        tx = GetComponent<Text>();
        // Width is set to 456 while the current height is kept.
        tx.GetComponent<RectTransform>().sizeDelta = new Vector2(456, tx.GetComponent<RectTransform>().sizeDelta.y);
        rectTra = GetComponent<RectTransform>();
        // An existing sibling with this name is reused, so several instances under one parent
        // share a single copy.
        Transform existingClone = transform.parent.Find("textNote(Clone)");
        if (existingClone)
        {
            textNoteClone = existingClone.gameObject;
            cloneRectTra = textNoteClone.GetComponent<RectTransform>();
            cloneTx = textNoteClone.GetComponent<Text>();
            return;
        }

        textNoteClone = Instantiate(gameObject, transform.parent);
        textNoteClone.name = "textNote(Clone)";
        textNoteClone.transform.position = transform.position;
        // The copied script is removed at once, before its Start can run, so the copy does not
        // make clones of its own or rewrap its text.
        DestroyImmediate(textNoteClone.GetComponent<_WELMETIABlackboardSelfAdaption>());
        cloneRectTra = textNoteClone.GetComponent<RectTransform>();
        // The copy sits at a fixed x and follows the original's y; Update repeats this every
        // frame.
        cloneRectTra.anchoredPosition = new Vector2((float)1.27, rectTra.anchoredPosition.y);
        cloneTx = textNoteClone.GetComponent<Text>();
        cloneTx.text = "";
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        cloneRectTra.anchoredPosition = new Vector2((float)1.27, rectTra.anchoredPosition.y);
        // ChangeText stores its output in textNote before assigning it to the Text, so the
        // comparison fails on the next frame and the wrap runs only once per edit.
        if (tx.text != textNote || Input.GetKeyUp(KeyCode.Y))
        {
            textNote = tx.text;
            ChangeText();
        }
    }

    /// <summary>
    /// 替换文字
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeText()
    {
        // Each source line is handled on its own; the indent state flows from one line into the
        // next.
        string[] tmpStr = textNote.Split('\n');
        char[] tmpChar;
        float space;
        float linespace;
        int markCount;
        int chineseMarkCount;
        int suoJinCount;
        int chineseCount;
        int i;
        int k;

        // The sibling's text is rebuilt from scratch, and the indent state is cleared, on every
        // run.
        cloneTx.text = "";
        isSuoJin = false;
        suoJinNum = 0;

        for (k = 0; k < tmpStr.Length; k++)
        {
            tmpChar = tmpStr[k].ToCharArray();
            space = CalculateNumberSpace(tmpChar);
            // Width is the length times 2 minus the narrow-character count; for "ab中", that is 3*2
            // - 2 = 4 units.
            if (tmpStr[k].Length * 2 - space <= lineMaxCount * 2)
            {
                // A line that fits is indented by the width of the previous numbered marker.
                if (suoJinNum == 2)
                    tmpStr[k] = tmpStr[k].Insert(0, "  ");
                else if (suoJinNum == 3)
                    tmpStr[k] = tmpStr[k].Insert(0, "   ");

                markCount = 0;
                chineseMarkCount = 0;
                for (i = 0; i < tmpChar.Length; i++)
                {
                    // Marker detection: "1. x" gives markCount 2 ('1', '.'), "12." gives 3 ('1',
                    // '2', '.'), and "一、" gives chineseMarkCount 2.
                    if (i == 0 && ((tmpChar[i] >= '1' && tmpChar[i] <= '9') || (tmpChar[i] >= 'a' && tmpChar[i] <= 'z')))
                        markCount++;
                    else if (i == 1 && (tmpChar[i] == '.' || (tmpChar[i] >= '0' && tmpChar[i] <= '9')))
                        markCount++;
                    else if (i == 2 && tmpChar[i] == '.' && markCount == 2)
                        markCount++;

                    if (i == 0 && "一二三四五六七八九十".IndexOf(tmpChar[i]) >= 0)
                        chineseMarkCount++;
                    else if (i == 1 && tmpChar[i] == '、')
                        chineseMarkCount++;

                    if (i == 2)
                    {
                        // After a numbered line, a line starting with a Chinese numeral and '、'
                        // loses its first two characters, which removes a two-space indent
                        // inserted above.
                        if (chineseMarkCount == 2 && isSuoJin)
                            tmpStr[k] = tmpStr[k].Remove(0, chineseMarkCount);

                        if (markCount > 1)
                        {
                            // A new numbered line after a numbered one drops the indent inserted
                            // for it, then sets the indent that following lines get.
                            if (isSuoJin)
                                tmpStr[k] = tmpStr[k].Remove(0, suoJinNum);
                            isSuoJin = true;
                            suoJinNum = markCount;
                        }
                        else
                        {
                            isSuoJin = false;
                            suoJinNum = 0;
                        }
                    }
                }

                // If the inserted indent pushed the line over the limit, k is decremented so the
                // same, now indented, line is handled again by the wrapping branch.
                if (tmpStr[k].Length * 2 - space > lineMaxCount * 2)
                    k--;
                else
                    cloneTx.text += "\n";
            }
            else
            {
                // The wrapping branch rebuilds the line character by character, starting from the
                // indent; linespace tracks the current visual line's width.
                if (suoJinNum == 2)
                {
                    tmpStr[k] = "  ";
                    linespace = 2;
                }
                else if (suoJinNum == 3)
                {
                    tmpStr[k] = "   ";
                    linespace = 3;
                }
                else
                {
                    tmpStr[k] = "";
                    linespace = 0;
                }

                suoJinCount = 0;
                chineseCount = 0;
                for (i = 0; i < tmpChar.Length; i++)
                {
                    char current = tmpChar[i];

                    if (i == 0 && ((current >= '1' && current <= '9') || (current >= 'a' && current <= 'z')))
                        suoJinCount++;
                    else if (i == 1 && (current == '.' || (current >= '0' && current <= '9')))
                        suoJinCount++;
                    else if (i == 2 && current == '.' && suoJinCount == 2)
                        suoJinCount++;

                    if (i == 0 && "一二三四五六七八九十".IndexOf(current) >= 0)
                        chineseCount++;
                    else if (i == 1 && current == '、')
                        chineseCount++;

                    if (i == 2)
                    {
                        if (suoJinCount > 1)
                        {
                            // By i == 2, the rebuilt string holds the indent plus two characters,
                            // so removing suoJinNum characters strips only the indent, and the
                            // width drops to match.
                            if (isSuoJin)
                            {
                                tmpStr[k] = tmpStr[k].Remove(0, suoJinNum);
                                linespace -= suoJinNum;
                            }
                            isSuoJin = true;
                            suoJinNum = suoJinCount;
                        }
                        else
                        {
                            // A plain line after a numbered one keeps the earlier indent width for
                            // its own wrapped lines, then the state is cleared.
                            if (isSuoJin)
                                suoJinCount = suoJinNum;
                            isSuoJin = false;
                            suoJinNum = 0;
                        }

                        if (chineseCount == 2 && suoJinCount > 1)
                            tmpStr[k] = tmpStr[k].Remove(0, chineseCount);
                    }

                    if ((current >= '0' && current <= '9') || (current >= 'a' && current <= 'z') || (current >= 'A' && current <= 'Z')
                        || (current >= 8320 && current <= 8329) || (current >= 8308 && current <= 8315)
                        || current == 178 || current == 179 || current == 185 || current == 186
                        || " .,()%_|!-+*/=~\u2206".IndexOf(current) >= 0)
                    {
                        if (current == '\u2206')
                            linespace += 1.5f;
                        else
                            linespace++;
                    }
                    else if ("，。、；：？".IndexOf(current) >= 0
                        && (linespace == 0 || (suoJinCount == 2 && linespace == 2) || (suoJinCount == 3 && linespace == 3) || linespace == 35))
                    {
                        // Listed Chinese punctuation that falls at the start of a visual line goes
                        // into the sibling instead. The sibling's last newline is replaced with
                        // the mark and a newline, so line counts stay equal. At exactly 35 units,
                        // the mark is appended without a newline.
                        if (linespace == 35)
                        {
                            cloneTx.text += current;
                        }
                        else
                        {
                            cloneTx.text = cloneTx.text.Remove(cloneTx.text.Length - 1);
                            cloneTx.text += current + "\n";
                        }
                        continue;
                    }
                    else
                    {
                        linespace += 2;
                    }

                    if (linespace <= lineMaxCount * 2)
                    {
                        tmpStr[k] += current;
                        // The line is exactly full and more characters follow, so a break is
                        // needed.
                        if (linespace == lineMaxCount * 2 && i != tmpChar.Length - 1)
                        {
                            // If only one closing punctuation mark remains, no break is added to
                            // the text; the width is reset, so that mark goes to the sibling at
                            // line start.
                            if (i + 1 == tmpChar.Length - 1 && ",。、；：.？".IndexOf(tmpChar[tmpChar.Length - 1]) >= 0)
                            {
                                linespace = 0;
                                cloneTx.text += "\n";
                            }
                            else
                            {
                                if (suoJinCount == 2)
                                {
                                    tmpStr[k] += "\n  ";
                                    linespace = 2;
                                }
                                else if (suoJinCount == 3)
                                {
                                    tmpStr[k] += "\n   ";
                                    linespace = 3;
                                }
                                else
                                {
                                    tmpStr[k] += "\n";
                                    linespace = 0;
                                }
                                cloneTx.text += "\n";
                            }
                        }
                    }
                    else
                    {
                        // The character overflows, so it starts the next line after the indent;
                        // the width becomes the indent plus 2 (4, 5 or 2).
                        if (suoJinCount == 2)
                        {
                            tmpStr[k] += "\n  " + current;
                            linespace = 4;
                        }
                        else if (suoJinCount == 3)
                        {
                            tmpStr[k] += "\n   " + current;
                            linespace = 5;
                        }
                        else
                        {
                            tmpStr[k] += "\n" + current;
                            linespace = 2;
                        }
                        cloneTx.text += "\n";
                    }

                    // Each finished source line adds one newline to the sibling.
                    if (i == tmpChar.Length - 1)
                        cloneTx.text += "\n";
                }
            }
        }

        // Lines are joined back with the breaks and indents inserted above; textNote is set before
        // the Text so that Update does not rerun.
        textNote = string.Join("\n", tmpStr);
        tx.text = textNote;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static float CalculateNumberSpace(object tmpChar)
    {
        // The argument must be a char array, or the cast throws.
        char[] chars = (char[])tmpChar;
        float space = 0;

        for (int i = 0; i < chars.Length; i++)
        {
            char current = chars[i];
            if ((current >= '0' && current <= '9') || (current >= 'a' && current <= 'z') || (current >= 'A' && current <= 'Z')
                || (current >= 8320 && current <= 8329) || (current >= 8308 && current <= 8315)
                || current == 178 || current == 179 || current == 185 || current == 186
                || " .,()_|!-+*/=\u2206".IndexOf(current) >= 0)
            {
                if (current == '\u2206')
                    space += 1.5f;
                else
                    space++;
            }
        }
        return space;
    }
}
