/*
 * Keeps a menu bar's position and size plus its list of buttons, and writes them to or reads them
 * from a binary stream. Save and Load follow the same fixed field order: four floats for the bar,
 * a button count, then for each button three strings, an int, two floats, two ints, a bool and the
 * translateControl's own block. Any change to one method must be mirrored in the other, or every
 * later value is read from the wrong bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// 模拟图解
public class LabQJX
{
    // 菜单栏上栏负责最外层的属性同步
    public float left, width;
    public Vector2 AnchoredPosition0, AnchoredPosition;
    public List<QJXButton> buttons = new List<QJXButton>();
    public string currentSubPanelQJX = "SubPanelABC";

    /// <summary>
    /// 保存函数
    /// </summary>
    /// <param name="bw">二进制写入流</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Save(BinaryWriter bw)
    {
        bw.Write(left); bw.Write(width);
        bw.Write(AnchoredPosition0.x); bw.Write(AnchoredPosition0.y);
        // Load uses this count to know how many button records follow. The four header floats take
        // bytes 0 to 15 from where Save starts writing, so the count sits at bytes 16 to 19.
        bw.Write(buttons.Count);
        foreach (QJXButton btn in buttons)
        {
            // BinaryWriter.Write(string) throws on null, so each name must be set before saving.
            bw.Write(btn.prefabBtnName);
            bw.Write(btn.gmeObjBtnName);
            bw.Write(btn.gmeObjPrefabName);
            bw.Write(btn.type);
            bw.Write(btn.anchoredPosition.x);
            bw.Write(btn.anchoredPosition.y);
            bw.Write(btn.Count0);
            bw.Write(btn.Count);
            bw.Write(btn.isCreating);
            btn.translateControl.Save(bw);
        }
    }
    /// <summary>
    /// 读取函数
    /// </summary>
    /// <param name="br">二进制读入流</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Load(BinaryReader br)
    {
        left = br.ReadSingle(); width = br.ReadSingle();
        AnchoredPosition0.x = br.ReadSingle(); AnchoredPosition0.y = br.ReadSingle();
        // Load appends to buttons without clearing it, so an instance that already has buttons
        // keeps them ahead of the loaded ones.
        int Count = br.ReadInt32();
        for (int i = 0; i < Count; i++)
        {
            QJXButton btn = new QJXButton();
            btn.prefabBtnName = br.ReadString();
            btn.gmeObjBtnName = br.ReadString();
            btn.gmeObjPrefabName = br.ReadString();
            btn.type = br.ReadInt32();
            btn.anchoredPosition.x = br.ReadSingle();
            btn.anchoredPosition.y = br.ReadSingle();
            btn.Count0 = br.ReadInt32();
            btn.Count = br.ReadInt32();
            btn.isCreating = br.ReadBoolean();
            btn.translateControl = new Lab3D.TranslateControl();
            btn.translateControl.Load(br);
            buttons.Add(btn);
        }
    }
    public class QJXButton
    {
        public string prefabBtnName;
        public string gmeObjBtnName;
        public string gmeObjPrefabName;
        public string subPanelQJX;          // SubPanelABC，两个字母之间相交关系，A，B代表剖切材料，C代表露出材料 
        public int type;                    // 1,2,3分割
        public Vector2 anchoredPosition;
        public GameObject gmeCenter;
        public int Count0;                  // prefab复制引出Btn，计数
        public int Count;                   // 图解系统创建复制物体的计数
        public bool isCreating;             // 对物体是否可以
        public bool isAlphaing;
        public Lab3D.TranslateControl translateControl;
    }
}
