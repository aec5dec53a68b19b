/*
 * Shows a single character on a seven-segment display by switching seven named child objects on
 * and off. Start looks up the children Slice1 to Slice7 once and caches them. After that, Update
 * re-applies the on/off pattern for the current Value every frame. Any script or the Inspector can
 * change Value, and the display follows on the next frame with no further call needed.
 */
using UnityEngine;

public class Common_Digit_Number_S : MonoBehaviour
{
    /// <summary>
    /// Character to display. The default space selects the pattern that turns every slice off, so a
    /// new display starts blank.
    /// </summary>
    public char Value = ' ';
    GameObject Slice1;
    GameObject Slice2;
    GameObject Slice3;
    GameObject Slice4;
    GameObject Slice5;
    GameObject Slice6;
    GameObject Slice7;
    /// <summary>
    /// Start runs before the first Update, so the cached slices are filled before UpdateShow first
    /// uses them. Every one of Slice1 to Slice7 must exist as a direct child. A missing one stays
    /// null, and UpdateShow then throws on its SetActive call every frame.
    /// </summary>
    void Start()
    {
        Slice1 = GetChild("Slice1");
        Slice2 = GetChild("Slice2");
        Slice3 = GetChild("Slice3");
        Slice4 = GetChild("Slice4");
        Slice5 = GetChild("Slice5");
        Slice6 = GetChild("Slice6");
        Slice7 = GetChild("Slice7");
    }
    /// <summary>
    /// The pattern is rebuilt every frame instead of only when Value changes. A Value set at any
    /// time is picked up without extra bookkeeping, at the cost of seven SetActive calls per frame.
    /// </summary>
    void Update()
    {
        UpdateShow();
    }
    /// <summary>
    /// Searches only the direct children of this object, not deeper descendants, and compares names
    /// exactly. If two children share a name, the first one in child order wins. If none matches,
    /// it returns null.
    /// </summary>
    GameObject GetChild(string childName)
    {
        foreach (Transform t in gameObject.transform)
        {
            if (t.gameObject.name == childName) return t.gameObject;
        }
        return null;
    }
    /// <summary>
    /// Each case writes all seven slices, so no slice keeps a state left over from the previous
    /// character. For example, going from '8' (all on) to '1' leaves only Slice3 and Slice6 active.
    /// </summary>
    void UpdateShow()
    {
        switch (Value)
        {
            case '0':
                {
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(true);
                    Slice4.SetActive(false);
                    Slice5.SetActive(true);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                }
                break;
            case '1':
                {
                    Slice1.SetActive(false);
                    Slice2.SetActive(false);
                    Slice3.SetActive(true);
                    Slice4.SetActive(false);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(false);
                }
                break;
            case '2':
                {
                    Slice1.SetActive(true);
                    Slice2.SetActive(false);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(true);
                    Slice6.SetActive(false);
                    Slice7.SetActive(true);
                }
                break;
            case '3':
                {
                    Slice1.SetActive(true);
                    Slice2.SetActive(false);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                }
                break;
            case '4':
                {
                    Slice1.SetActive(false);
                    Slice2.SetActive(true);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(false);
                }
                break;
            case '5':
                {
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(false);
                    Slice4.SetActive(true);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                }
                break;
            case '6':
                {
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(false);
                    Slice4.SetActive(true);
                    Slice5.SetActive(true);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                }
                break;
            case '7':
                {
                    Slice1.SetActive(true);
                    Slice2.SetActive(false);
                    Slice3.SetActive(true);
                    Slice4.SetActive(false);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(false);
                }
                break;
            case '8':
                {
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(true);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                }
                break;
            case '9':
                {
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                }
                break;
            // The minus sign lights Slice4 alone, the one slice that '0' leaves off while all its
            // others are on.
            case '-':
                {
                    Slice1.SetActive(false);
                    Slice2.SetActive(false);
                    Slice3.SetActive(false);
                    Slice4.SetActive(true);
                    Slice5.SetActive(false);
                    Slice6.SetActive(false);
                    Slice7.SetActive(false);
                }
                break;
            // The period, the slash and every character not listed elsewhere share one pattern:
            // all slices except Slice7. For example, 'A' or '?' looks the same as '.'.
            case '.':
            case '/':
            default:
                {
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(true);
                    Slice6.SetActive(true);
                    Slice7.SetActive(false);
                }
                break;
            // A space is the only case that clears every slice, so assigning ' ' is the way to
            // blank the display.
            case ' ':
                {
                    Slice1.SetActive(false);
                    Slice2.SetActive(false);
                    Slice3.SetActive(false);
                    Slice4.SetActive(false);
                    Slice5.SetActive(false);
                    Slice6.SetActive(false);
                    Slice7.SetActive(false);
                }
                break;
        }
    }
}
