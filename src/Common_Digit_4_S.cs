/*
 * Formats the float Value into a four-character numeric readout shown by child objects: four digit
 * components and three decimal-point objects. Start caches these children by name. Every frame,
 * Update turns Value into a string of four characters plus at most one dot. Each character goes to
 * a digit, and the point matching the dot's position is switched on. Number4 shows the leftmost
 * character and Number1 the rightmost; Point3 follows the leftmost digit, Point2 the second and
 * Point1 the third.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;


public class Common_Digit_4_S : MonoBehaviour
{
    #region Values

    /// <summary>
    /// The Range attribute limits only the Inspector slider; values assigned from code are clamped
    /// by the formatting methods instead.
    /// </summary>
    [SerializeField, Range(-999f, 9999f)] public float Value = 0;
    private Common_Digit_Number_S Number1 = null;
    private Common_Digit_Number_S Number2 = null;
    private Common_Digit_Number_S Number3 = null;
    private Common_Digit_Number_S Number4 = null;
    private GameObject Point1 = null;
    private GameObject Point2 = null;
    private GameObject Point3 = null;

    #endregion

    #region Loops

    /// <summary>
    /// Children must be named "1" to "4" and ".1" to ".3". The lookup runs once, so children
    /// renamed or added later are not picked up.
    /// </summary>
    private void Start()
    {
        Number1 = GetChild("1").GetComponent<Common_Digit_Number_S>();
        Number2 = GetChild("2").GetComponent<Common_Digit_Number_S>();
        Number3 = GetChild("3").GetComponent<Common_Digit_Number_S>();
        Number4 = GetChild("4").GetComponent<Common_Digit_Number_S>();
        Point1 = GetChild(".1");
        Point2 = GetChild(".2");
        Point3 = GetChild(".3");
    }

    private void Update()
    {
        UpdateShowSigned4();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Searches only direct children and returns the first whose name matches exactly, or null if
    /// none does.
    /// </summary>
    private GameObject GetChild(string childName)
    {
        foreach (Transform child in gameObject.transform)
        {
            if (child.gameObject.name == childName)
            {
                return child.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Unsigned and right-aligned with leading zeros: 3.5 formats as "3.500", drops trailing zeros
    /// to "3.5" and is padded to "003.5". Point1 then lights and the digits read 0,0,3,5.
    /// </summary>
    private void UpdateShowUnsigned4()
    {
        string valueString;
        int points;
        float valueFloat = Value;

        if (valueFloat >= 10000) { valueFloat = 9999; }
        else if (valueFloat <= 0.0001) { valueFloat = 0; }

        valueString = valueFloat.ToString("0.000", CultureInfo.InvariantCulture);

        // Remove the last 0
        while (valueString[valueString.Length - 1] == '0') { valueString = valueString.Substring(0, valueString.Length - 1); }
        // Add the missing leading 0
        while (valueString.Length < 5) { valueString = "0" + valueString; }
        // For whole numbers the dot ends at index 4, so no point is switched on; zero becomes
        // "0000." this way.
        points = valueString.IndexOf('.');
        // Remove the points from the string
        valueString = valueString.Substring(0, points) + valueString.Substring(points + 1, valueString.Length - points - 1);

        Number1.Value = valueString[3];
        Number2.Value = valueString[2];
        Number3.Value = valueString[1];
        Number4.Value = valueString[0];
        Point3.SetActive(points == 1);
        Point2.SetActive(points == 2);
        Point1.SetActive(points == 3);
    }

    /// <summary>
    /// Like the unsigned variant, but with three digits and a leading sign slot: -2.5 becomes
    /// "2.5", then "02.5", then "-02.5", giving '-',0,2,5 with Point1 lit. The "000." check keeps a
    /// negative value clamped to zero from showing a minus.
    /// </summary>
    private void UpdateShowSigned3()
    {
        bool isNegative;
        float valueFloat;
        string valueString;
        int points;

        isNegative = Value < 0;
        valueFloat = Mathf.Abs(Value);
        if (valueFloat >= 1000) { valueFloat = 999; }
        else if (valueFloat <= 0.001) { valueFloat = 0; }

        valueString = valueFloat.ToString("0.00", CultureInfo.InvariantCulture);

        // Remove the last 0
        while (valueString[valueString.Length - 1] == '0') { valueString = valueString.Substring(0, valueString.Length - 1); }
        // Add the missing leading 0
        while (valueString.Length < 4) { valueString = "0" + valueString; }
        // Add the missing sign
        if (isNegative && valueString != "000.") { valueString = "-" + valueString; }
        else { valueString = "0" + valueString; }

        points = valueString.IndexOf('.');
        // Remove the dot from the string
        valueString = valueString.Substring(0, points) + valueString.Substring(points + 1, valueString.Length - points - 1);

        Number1.Value = valueString[3];
        Number2.Value = valueString[2];
        Number3.Value = valueString[1];
        Number4.Value = valueString[0];
        Point3.SetActive(points == 1);
        Point2.SetActive(points == 2);
        Point1.SetActive(points == 3);
    }

    /// <summary>
    /// Chooses the number of decimals by magnitude so the text fills four characters, with a
    /// leading minus counting as one.
    /// </summary>
    private void UpdateShowSigned4()
    {
        string valueString;
        int points;
        float valueFloat = Value;

        // Example: 3.14159 takes the "0.000" branch and gives "3.142", lighting Point3. -5.5 takes
        // the "0.00" negative branch and gives "-5.50", with its dot at index 2 lighting Point2.
        if (valueFloat <= -999) { valueString = "-999"; }
        else if (valueFloat <= -100) { valueString = valueFloat.ToString("0"); }
        else if (valueFloat <= -10) { valueString = valueFloat.ToString("0.0", CultureInfo.InvariantCulture); }
        else if (valueFloat <= -0.01) { valueString = valueFloat.ToString("0.00", CultureInfo.InvariantCulture); }
        else if (valueFloat < 0.001) { valueString = "0.000"; }
        else if (valueFloat < 10) { valueString = valueFloat.ToString("0.000", CultureInfo.InvariantCulture); }
        else if (valueFloat < 100) { valueString = valueFloat.ToString("0.00", CultureInfo.InvariantCulture); }
        else if (valueFloat < 1000) { valueString = valueFloat.ToString("0.0", CultureInfo.InvariantCulture); }
        else if (valueFloat < 9999) { valueString = valueFloat.ToString("0"); }
        else { valueString = "9999"; }

        // IndexOf returns -1 for the branches without decimals (-999, the integer formats and
        // 9999), which switches every point off.
        points = valueString.IndexOf('.');

        if (points >= 0)
        {
            Point1.SetActive(points == 3);
            Point2.SetActive(points == 2);
            Point3.SetActive(points == 1);
            // Remove the dot from the string
            valueString = valueString.Substring(0, points) + valueString.Substring(points + 1, valueString.Length - points - 1);
        }
        else
        {
            Point1.SetActive(false);
            Point2.SetActive(false);
            Point3.SetActive(false);
        }

        // Only the first four characters are read; in range, each branch leaves exactly four once
        // the dot is removed.
        Number4.Value = valueString[0];
        Number3.Value = valueString[1];
        Number2.Value = valueString[2];
        Number1.Value = valueString[3];
    }

    #endregion
}
