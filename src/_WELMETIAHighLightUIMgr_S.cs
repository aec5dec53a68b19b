/*
 * Blinks one UI element, or an array of them, between its normal colour and a highlight colour a
 * set number of times. A caller passes the target to the static SetUIHighLight, and this
 * component's Update then drives HighLight, which toggles the colours every 1/frequency seconds of
 * unscaled time and stops after 2 × highLightCount toggles. The state lives in static fields, so
 * every instance and every static caller share one target, one toggle counter and one set of saved
 * colours. ChangeNormalColor reads back the colours saved when the highlight was applied, and
 * ReSetUIHighLight clears them when the blink ends or is closed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _WELMETIAHighLightUIMgr_S:MonoBehaviour
{
    /// <summary>
    /// Picks the highlight colour for Selectable targets: relative uses each button's own
    /// highlightedColor, irrelative uses highLightColor.
    /// </summary>
    public enum ChangeType
    {
        relative,

        irrelative
    }

    public Color highLightColor;

    /// <summary>
    /// Number of full flashes; the blink ends after twice this many toggles.
    /// </summary>
    public int highLightCount = 3;

    public static bool isUIHighLighting = false;

    /// <summary>
    /// Either a Selectable, a MaskableGraphic, or an object[] of them, which is handled element by
    /// element.
    /// </summary>
    public static System.Object highLightObj;

    /// <summary>
    /// Seconds since Start, advanced in Update; SetUIHighLight ignores requests until this reaches
    /// 3.
    /// </summary>
    static float time;

    static int totalCount = 0;

    float tmpTime;

    /// <summary>
    /// Toggles per second: 5 gives one toggle every 0.2 s, so three flashes last about 1.2 s.
    /// </summary>
    float frequency = 5;
    
    static bool isHighLightColor = false;

    /// <summary>
    /// ColorBlock is a struct, so edits to this copy take effect only once it is assigned back to
    /// colors.
    /// </summary>
    static ColorBlock tmpCb;

    static List<Color> tmpHighLightColorList;

    /// <summary>
    /// Original colours are added in element order on every highlight step, but restoring reads
    /// index i for element i (0 for a single target), so only the entries from the first flash are
    /// used.
    /// </summary>
    static List<Color> tmpNormalColorList;

    static ChangeType tmpCt;

    void Start()
    {
        time = 0;
        // Overwrites any Inspector value with a mid grey.
        highLightColor =new Color(102 / 255f,102/ 255f, 102 / 255f);
    }

    static _WELMETIAHighLightUIMgr_S()
    {
    
        tmpHighLightColorList = new List<Color>();
        tmpNormalColorList= new List<Color>();
    }

    private void Update()
    {
        time += Time.deltaTime;

        UpdateHighLighting();
    }

    void UpdateHighLighting()
    {
        if (isUIHighLighting)
        {
            // highLightObj is public and can be nulled from outside; in that case the flag is
            // dropped rather than blinking nothing.
            if(highLightObj!=null)
                HighLight(highLightObj, frequency, highLightCount, tmpCt);
            else
            {
                Debug.Log("");
                isUIHighLighting=false;
            }
        }
     
    }
    
    //UI
    public static void SetUIHighLight(System.Object obj, ChangeType ct= ChangeType.relative)
    {
        //3s
        if (time < 3f)
        {
            return;
        }

        if (highLightObj != null)
        {
            // A different target is restored and reset first. The same target keeps its count and
            // saved colours, so repeating the request does not restart the blink.
            if (!isSameHighLightObj(obj))
            {
                CloseUIHighLight();
            }
        }

        isUIHighLighting = true;
        highLightObj = obj;
        tmpCt = ct;

        return;
    }

    /// <summary>
    /// Matches by object name, not by reference. Arrays match only when their lengths agree and
    /// each pair is both Selectable or both MaskableGraphic with equal names; any other element
    /// gives false.
    /// </summary>
    static bool isSameHighLightObj(System.Object obj)
    {
        if (obj is object[])
        {
            if (!(highLightObj is object[])) return false;
            object[] tmpObject = (object[])obj;
            object[] tmpHighLightObject = (object[])highLightObj;
            if (tmpObject.Length != tmpHighLightObject.Length) return false;
            for (int i = 0; i < tmpObject.Length; i++)
            {
                if (tmpObject[i] is Selectable && tmpHighLightObject[i] is Selectable)
                {
                    if (((Selectable)tmpObject[i]).name == ((Selectable)tmpHighLightObject[i]).name) continue;
                    return false;
                }

                if (tmpObject[i] is MaskableGraphic && tmpHighLightObject[i] is MaskableGraphic)
                {
                    if (((MaskableGraphic)tmpObject[i]).name == ((MaskableGraphic)tmpHighLightObject[i]).name)
                        continue;
                    return false;
                }
                return false;
            }
            return true;
        }

        if (obj is Selectable)
        {
            if (highLightObj is Selectable)

                if (((Selectable)obj).name == ((Selectable)highLightObj).name)
                {
                    return true;
                }

            return false;
        }

        if (obj is MaskableGraphic)
        {
            if (highLightObj is MaskableGraphic)
                if (((MaskableGraphic)obj).name == ((MaskableGraphic)highLightObj).name)
                {
                    return true;
                }
            return false;
        }
        return false;
    }

    void HighLight(System.Object obj,float frequency,int count, ChangeType ct = ChangeType.relative)
    {
        // Unscaled time keeps the blink running while Time.timeScale is zero.
        tmpTime += Time.unscaledDeltaTime;

        if (tmpTime > 1 / frequency)
        {
            if (!isHighLightColor)
                ChangeHighLightColor(obj, ct);
            else
                ChangeNormalColor(obj, ct);

            tmpTime = 0;

            totalCount += 1;
        }

        // With highLightCount 3, this closes after the sixth toggle, which has just restored the
        // normal colours.
        if (totalCount >= 2 * count)
        {
            CloseUIHighLight();

            return;
        }
    }

    public static void CloseUIHighLight()
    {
        // Restoring has to come before ReSetUIHighLight, which clears the saved colour lists.
        if (isHighLightColor)
            ChangeNormalColor(highLightObj, tmpCt);

        ReSetUIHighLight();
    }

    static void ReSetUIHighLight()
    {
        isUIHighLighting = false;

        totalCount = 0;

        tmpNormalColorList.Clear();

        tmpHighLightColorList.Clear();

        highLightObj = null;
    }

    void ChangeHighLightColor(System.Object obj, ChangeType ct = ChangeType.relative)
    {
       if(!(obj is object[]))
        {
            ChangeHighLightColorSingle(obj, ct);
        }
       else
        {
            object[] tmpObjects = (object[])obj;
            for(int i = 0; i < tmpObjects.Length; i++)
            {
                ChangeHighLightColorSingle(tmpObjects[i], ct,i);
                // An unsupported element closes the highlight inside the single call, so the loop
                // stops there.
                if (!isUIHighLighting) break;
            }
        }

        // Stays false if an unsupported element closed the highlight, so closing later skips
        // restoring.
        isHighLightColor = isUIHighLighting;
    }


    void ChangeHighLightColorSingle(System.Object obj, ChangeType ct = ChangeType.relative,int i = -1)
    {
        //1.Selectable
        if (obj is Selectable)
        {
            Selectable tmpSelectable = ((Selectable)obj);

            tmpCb = ((Selectable)obj).colors;

            tmpNormalColorList.Add(tmpCb.normalColor);

            if (ct == ChangeType.relative)
            {
                tmpHighLightColorList.Add(tmpCb.highlightedColor);

                // Element i reads entry i and a single target reads entry 0, the colours saved on
                // the first flash.
                if (i == -1)
                    tmpCb.normalColor = tmpHighLightColorList[0];
                else
                    tmpCb.normalColor = tmpHighLightColorList[i];
            }
            else if (ct == ChangeType.irrelative)
            {
                tmpCb.normalColor = highLightColor;
            }

            // Unity's bool conversion is false for a destroyed component, so no colours are
            // written to it.
            if (tmpSelectable)
            {
                tmpSelectable.colors = tmpCb;
            }

            return;
        }

        //2.MaskableGraphic
        if (obj is MaskableGraphic)
        {
            MaskableGraphic tmpObj = (MaskableGraphic)obj;

            tmpNormalColorList.Add(tmpObj.color);

            // This entry only keeps the list in step; a MaskableGraphic always gets
            // highLightColor, whatever the ChangeType.
            tmpHighLightColorList.Add(highLightColor);

            if ((bool)tmpObj)
            {
                tmpObj.color = highLightColor;
            }
            return;
        }

        // Any other type cannot be coloured, so the whole highlight is closed.
        Debug.Log("");

        CloseUIHighLight();
    }

    static void ChangeNormalColor(System.Object obj, ChangeType ct = ChangeType.relative)
    {
        if (!(obj is object[]))
        {
            ChangeNormalColorSingle(obj, ct);
        }
        else
        {
            object[] tmpObjects = (object[])obj;

            for (int i = 0; i < tmpObjects.Length; i++)
            {
                ChangeNormalColorSingle(tmpObjects[i], ct,i);
            }
        }

        isHighLightColor = false;
    }


    static void ChangeNormalColorSingle(System.Object obj, ChangeType ct = ChangeType.relative,int i = -1)
    {
        //1.Selectable
        if (obj is Selectable)
        {
            Selectable tmpSelectable = ((Selectable)obj);

            tmpCb = ((Selectable)obj).colors;
            // Element i gets back the colour saved before its first highlight; a single target
            // uses entry 0.
            if (i == -1)
                tmpCb.normalColor = tmpNormalColorList[0];
            else
                tmpCb.normalColor = tmpNormalColorList[i];

            if (tmpSelectable)
            {
                tmpSelectable.colors = tmpCb;
            }

            return;
        }

        //2.MaskableGraphic
        if (obj is MaskableGraphic)
        {
            MaskableGraphic tmpObj = (MaskableGraphic)obj;
            if (i == -1)
                tmpObj.color = tmpNormalColorList[0];
            else
                tmpObj.color = tmpNormalColorList[i];
            return;
        }
    }

}
