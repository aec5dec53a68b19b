/*
 * Quits when the name derived from the data folder path differs from exeName, and limits how many
 * processes named exeName run: with two, the first one listed is killed; with more, this one
 * quits.
 */
using UnityEngine;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using vJiGl01UUJfXfNWas3;

public class LimitMultiWindow : MonoBehaviour
{
    public string exeName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        Virfy();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Virfy()
    {
        string dataPath = Application.dataPath;
        int num = dataPath.LastIndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(7240));
        string text = dataPath.Substring(num + 1, dataPath.Length - num - 1);
        string text2 = text.Substring(0, text.LastIndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118)));
        if (exeName != text2)
        {
            Application.Quit();
        }

        Process[] processesByName = Process.GetProcessesByName(exeName);
        // The count includes this process whenever its own name equals exeName.
        if (processesByName.Length == 2)
        {
            processesByName[0].Kill();
        }
        else if (processesByName.Length > 2)
        {
            Application.Quit();
        }
    }
}
