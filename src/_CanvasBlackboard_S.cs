/*
 * Shows an experiment's instruction board: Start sets the title, caches the note Text and
 * scrollbar parts, and fills the text with a default section. Btn_blackboard loads the notes asset
 * named by Lab3D.currentSceneNotesName and cuts out a section between fixed marker strings. Update
 * runs every frame, showing a scrollbar and shifting the text when it is taller than 180 units.
 * Pressing any object in list_AddMouseCtrl sets the static flag Lab3D.isMouseCtrlButton, and
 * releasing it clears the flag. Update relies on references that Start caches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Valve.VR;
using System.IO.Ports;
using System;
using API;
using HighlightingSystem;
/// <summary>
/// 实验说明界面小脚本
/// </summary>
public class _CanvasBlackboard_S : MonoBehaviour
{
    public Text gmeNameOfShiYan;

    public GameObject gmeSYMD;
    public GameObject gmeSYYL;
    public GameObject gmeSYQC;
    public GameObject gmeSYBZ;
    public GameObject gmeSYJL;

    public GameObject gmeRawImageMask;

    /// <summary>
    /// Btn_blackboard replaces this object's text, and Update moves its RectTransform to scroll it.
    /// </summary>
    public GameObject gmeTextNote;
    public GameObject gmeScrollBar;

    private Text noteText;
    float scrollVValue1 = 0.0f;

    private RectTransform rectTransformTextNote;
    public List<GameObject> list_AddMouseCtrl;

    // Use this for initialization
    private void Start()
    {
        gmeNameOfShiYan.text = Lab3D.currentSceneTitleName;

        noteText = gmeTextNote.GetComponent<Text>();
        scrollVValue1 = gmeScrollBar.GetComponent<Scrollbar>().value;
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();

        if (list_AddMouseCtrl.Count > 0)
        {
            for (int i = 0; i < list_AddMouseCtrl.Count; i++)
            {
                AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerDown, SetTrue_IsMouseCtrlButton);
                AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerUp, SetFalse_IsMouseCtrlButton);
            }
        }

        // This call comes after the caching because Btn_blackboard writes to noteText.
        Btn_blackboard("总述");
    }

    // Update is called once per frame
    private void Update()
    {

        // The text's preferred height is compared with a fixed visible height of 180.
        float textHeight = noteText.GetComponent<RectTransform>().sizeDelta.y;
        float preferHeight = noteText.preferredHeight;
        if (preferHeight <= 180)
        {
            rectTransformTextNote.anchoredPosition = new Vector3(0, 0, 0);
            gmeScrollBar.SetActive(false);
        }
        else
        {
            gmeScrollBar.GetComponent<Scrollbar>().size = 1;
            gmeScrollBar.SetActive(true);
            // The handle size is the share that is visible, e.g. preferHeight 360 gives 180 / 360
            // = 0.5.
            float tempValue2 = 180 / preferHeight;
            gmeScrollBar.GetComponent<Scrollbar>().size = tempValue2;
            // The text is shifted by the overflow times (1 - value): with preferHeight 360, a rect
            // height of 180 and value 1 it stays at 0, and with value 0 it moves up 180.
            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, (preferHeight - textHeight) * (1.0f - gmeScrollBar.GetComponent<Scrollbar>().value));
        }
    }
    /// <summary>
    /// 用于对说明三个不同选项的切换
    /// </summary>
    public void Btn_blackboard(string strCurrent)
    {
        // The asset is loaded again on every call, and a missing asset makes ToString throw
        // NullReferenceException.
        string note1 = ((TextAsset)Resources.Load(Lab3D.currentSceneNotesName)).ToString();
        //实验目的
        if (strCurrent == "总述")
        {
            // A missing marker makes IndexOf return -1, so the Substring below throws
            // ArgumentOutOfRangeException; the same holds in every branch.
            int startIndex = note1.IndexOf("touming");
            int endIndex = note1.IndexOf("☆");
            // This skips the 7-character marker plus one character and stops one character before
            // the first ☆, e.g. marker at 0 and ☆ at 20 gives Substring(8, 11).
            string stringMDname   = note1.Substring(startIndex + 8, (endIndex - startIndex-9));
            noteText.text = stringMDname;

            int indexOf12 = note1.IndexOf("yunxingguocheng");
            int indexOf22 = note1.IndexOf("☆");
            string stringYLname = note1.Substring(indexOf12 + 15, (indexOf22 - indexOf12 - 16));
            //仿真软件才有注意事项一块
            if (OtherVrState.currentOtherVrInterface==OtherVrInterface.ForSoft)
            {
                int indexOf1 = note1.IndexOf("【注意事项】");
                int indexOf2 = note1.IndexOf("【仿真报告】");
                // Bracket markers are 6 characters long, so +6 starts just after the marker and -7
                // stops one character before the closing marker; the marker is then put back as a
                // heading.
                string stringNameZYSX = "【注意事项】" + note1.Substring(indexOf1 + 6, (indexOf2 - indexOf1 - 7));
                noteText.text = stringYLname + "\n" + stringNameZYSX;
            }
            else
            {
                noteText.text = stringYLname;
            }
        }
        

        //实验用器材
        else if (strCurrent == "省略")
        {
            gmeSYQC.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
            int indexOf22 = note1.IndexOf("☆");
            // The first ☆ is removed by joining the text before and after it.
            note1 = note1.Substring(0, indexOf22) + note1.Substring(indexOf22 + 1, (note1.Length - indexOf22 - 1));
            int indexOf32 = note1.IndexOf("☆器材");
            int indexOf42 = note1.IndexOf("☆主要性能");
            // +3 skips the 3-character marker, and the slice runs up to the next marker.
            noteText.text = note1.Substring(indexOf32 + 3, (indexOf42 - indexOf32 - 3));
        }
        //实验步骤
        else if (strCurrent == "注意")
        {
            gmeSYBZ.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
            int startIndex = note1.IndexOf("【注意事项】");
            int endIndex = note1.IndexOf("【实验步骤】");
            noteText.text = note1.Substring(startIndex + 6, (endIndex - startIndex - 7));
        }
        
        //实验注意事项
        else if (strCurrent == "实验器材")
        {
            gmeSYJL.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
            int startIndex = note1.IndexOf("【注意事项】");
            int endIndex = note1.IndexOf("【实验仪器规格】");
            noteText.text = note1.Substring(startIndex + 6, (endIndex - startIndex - 7));
        }
        else if (strCurrent == "步骤")
        {
            gmeSYJL.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
            int startIndex = note1.IndexOf("【仿真报告】");
            // The slice runs to the end of the text, dropping the last character.
            noteText.text = note1.Substring(startIndex + 6, (note1.Length - startIndex - 7));
        }
       
    }

    public void unfree()
    {
        Lab3D.mouseState = 0;
    }
    /// <summary>
    /// 这个即点击关闭按钮的时候调用的函数
    /// </summary>
    public void OnClick_CloseButton()
    {
        // This only deactivates the board; Start does not run again on reactivation, so the
        // listeners are not added twice.
        gameObject.SetActive(false);
    }





    /// <summary>
    /// 添加触发事件侦听
    /// </summary>
    private void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityAction<BaseEventData> action)
    {
        //1.看看有没有，如果没有就增加
        EventTrigger trigger = obj.GetComponent<EventTrigger>();
        // An existing EventTrigger is reused, so entries already on it are kept.
        if (trigger == null)
        {
            trigger = obj.AddComponent<EventTrigger>();
        }
        if (trigger.triggers.Count == 0)
        {
            trigger.triggers = new List<EventTrigger.Entry>();
        }
        // Each call appends a new entry, so repeated calls register the handler more than once.
        UnityAction<BaseEventData> callback = new UnityAction<BaseEventData>(action);
        //2.设置响应的类型
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        entry.callback.AddListener(callback);
        //3.经典增加响应事件
        trigger.triggers.Add(entry);
    }
    private void SetTrue_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = true;
    }
    private void SetFalse_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = false;
    }
}
