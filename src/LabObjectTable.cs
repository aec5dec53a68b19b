/*
 * Holds the settings and cell data of a table-style lab object and moves them between instances
 * and binary streams. SubCopy fills this instance from another table, SubSave writes the fields to
 * a BinaryWriter in a fixed order, and SubLoad reads them back in exactly that order, so those two
 * must always be changed together. Each column carries its own colours and list of records, while
 * six typed lists hold further values that are copied and stored with a count prefix each.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class LabObjectTable : LabObject
{
    public bool isChanged;

    public string strClassName;
    public string strType;

    public bool isAutoRecord;
    public float fTimeStep;

    /// <summary>
    /// Saved and loaded like the other settings, but SubCopy sets it to false instead of copying
    /// it.
    /// </summary>
    public bool isRecording;

    /// <summary>
    /// Stored on its own; nothing here ties it to the number of records in any column.
    /// </summary>
    public int iRowCount;

    //真正参数
    public class Column
    {
        public string strShowName;
        public string strShowDW;
        public string strBLName;

        public Color ColBG;
        public Color ColFont;

        public class RecordData
        {
            public float fData;
            public string strFormat;
            public bool isOn;
        }
        /// <summary>
        /// Each column's record count is saved separately, so columns can hold different numbers of
        /// records.
        /// </summary>
        public List<RecordData> recordDatas = new List<RecordData>();
    }

    public float fWidth;
    public float fHeight;

    public Color ColTitleBG;
    public Color ColTitleFont;

    public Color ColXuHaoBG;
    public Color ColXuHaoFont;

    public bool isDrawLine;

    public Vector2 anchoredPosition;
    public List<Column> columns = new List<Column>();

    /// <summary>
    /// Each of these six lists is saved as an Int32 count followed by its elements: a Vector3 as
    /// three floats, a Color as four.
    /// </summary>
    public List<int> intDates = new List<int>();
    public List<float> floatDates = new List<float>();
    public List<string> strDates = new List<string>();
    public List<bool> boolDates = new List<bool>();
    public List<Vector3> vector3Dates = new List<Vector3>();
    public List<Color> colorDates = new List<Color>();

    public override void SubCopy(LabObject from)
    {
        // `as` gives null when the source is not a LabObjectTable, and the next access to
        // objectTable.columns then throws NullReferenceException.
        LabObjectTable objectTable = from as LabObjectTable;
        //列
        columns.Clear();
        // The list was emptied just above, so copying into an existing table replaces its columns
        // instead of appending to them.
        int iColumnCount = objectTable.columns.Count;
        for (int i = 0; i < iColumnCount; i++)
        {
            //临时一列
            Column column = new Column();
            //显示名称
            column.strShowName = objectTable.columns[i].strShowName;
            column.strShowDW = objectTable.columns[i].strShowDW;
            column.strBLName = objectTable.columns[i].strBLName;
            //背景颜色
            column.ColBG = new Color(objectTable.columns[i].ColBG.r,
                                  objectTable.columns[i].ColBG.g,
                                  objectTable.columns[i].ColBG.b,
                                  objectTable.columns[i].ColBG.a);
            //字体颜色
            column.ColFont = new Color(objectTable.columns[i].ColFont.r,
                                  objectTable.columns[i].ColFont.g,
                                  objectTable.columns[i].ColFont.b,
                                  objectTable.columns[i].ColFont.a);

            //单元格
            int recordDataCount = objectTable.columns[i].recordDatas.Count;
            for (int j = 0; j < recordDataCount; j++)
            {
                // A new RecordData is built for every cell, so later edits to this table's cells
                // leave the source's records untouched.
                Column.RecordData recordData = new Column.RecordData();
                recordData.isOn = objectTable.columns[i].recordDatas[j].isOn;
                recordData.fData = objectTable.columns[i].recordDatas[j].fData;
                recordData.strFormat = objectTable.columns[i].recordDatas[j].strFormat;
                column.recordDatas.Add(recordData);
            }
            columns.Add(column);
        }

        //整数
        intDates.Clear();
        // Each list is cleared before refilling, so calling SubCopy twice does not duplicate
        // values.
        foreach (int i in from.intDates)
        {
            intDates.Add(i);
        }
        //小数
        floatDates.Clear();
        foreach (float f in from.floatDates)
        {
            floatDates.Add(f);
        }
        //文本
        strDates.Clear();
        foreach (string s in from.strDates)
        {
            strDates.Add(s);
        }
        //布尔值
        boolDates.Clear();
        foreach (bool b in from.boolDates)
        {
            boolDates.Add(b);
        }
        //坐标
        vector3Dates.Clear();
        foreach (Vector3 v in from.vector3Dates)
        {
            vector3Dates.Add(new Vector3(v.x, v.y, v.z));
        }
        //颜色
        colorDates.Clear();
        foreach (Color c in from.colorDates)
        {
            colorDates.Add(new Color(c.r, c.g, c.b, c.a));
        }

        // The copied settings are strType, fTimeStep, isAutoRecord, iRowCount, size, colours and
        // position; isChanged, strClassName and isDrawLine are not among them.
        strType = objectTable.strType;

        fTimeStep = objectTable.fTimeStep;

        isAutoRecord = objectTable.isAutoRecord;
        // A copy always starts out not recording, even though SubSave keeps this flag.
        isRecording = false;

        iRowCount = objectTable.iRowCount;

        fWidth = objectTable.fWidth;
        fHeight = objectTable.fHeight;

        ColTitleBG = new Color(objectTable.ColTitleBG.r,
                              objectTable.ColTitleBG.g,
                              objectTable.ColTitleBG.b,
                              objectTable.ColTitleBG.a);
        ColTitleFont = new Color(objectTable.ColTitleFont.r,
                              objectTable.ColTitleFont.g,
                              objectTable.ColTitleFont.b,
                              objectTable.ColTitleFont.a);

        ColXuHaoBG = new Color(objectTable.ColXuHaoBG.r,
                              objectTable.ColXuHaoBG.g,
                              objectTable.ColXuHaoBG.b,
                              objectTable.ColXuHaoBG.a);
        ColXuHaoFont = new Color(objectTable.ColXuHaoFont.r,
                              objectTable.ColXuHaoFont.g,
                              objectTable.ColXuHaoFont.b,
                              objectTable.ColXuHaoFont.a);

        anchoredPosition = new Vector2(objectTable.anchoredPosition.x,
                              objectTable.anchoredPosition.y);
    }

    public override void SubSave(BinaryWriter bw)
    {
        // BinaryWriter length-prefixes each string and throws ArgumentNullException on null, so
        // strType, every column name, every strFormat and every strDates entry must be non-null
        // here.
        bw.Write(strType);

        bw.Write(isAutoRecord);

        // After strType the fixed header takes 90 bytes: bool 1, float 4, bool 1, int 4, width and
        // height 8, sixteen colour floats 64 and the position 8.
        bw.Write(fTimeStep);

        bw.Write(isRecording);
        bw.Write(iRowCount);

        //表格宽高
        bw.Write(fWidth);
        bw.Write(fHeight);
        //表格标题颜色
        bw.Write(ColTitleBG.r);
        bw.Write(ColTitleBG.g);
        bw.Write(ColTitleBG.b);
        bw.Write(ColTitleBG.a);
        bw.Write(ColTitleFont.r);
        bw.Write(ColTitleFont.g);
        bw.Write(ColTitleFont.b);
        bw.Write(ColTitleFont.a);
        //序号颜色
        bw.Write(ColXuHaoBG.r);
        bw.Write(ColXuHaoBG.g);
        bw.Write(ColXuHaoBG.b);
        bw.Write(ColXuHaoBG.a);
        bw.Write(ColXuHaoFont.r);
        bw.Write(ColXuHaoFont.g);
        bw.Write(ColXuHaoFont.b);
        bw.Write(ColXuHaoFont.a);
        //坐标
        bw.Write(anchoredPosition.x);
        bw.Write(anchoredPosition.y);
        //列
        int iColumnCount = columns.Count;
        // The count comes first so SubLoad knows how many columns follow. Example: three
        // one-letter names (2 bytes each), eight colour floats (32), a record count (4) and two
        // records with strFormat "F2" (4 + 3 + 1 each) make 6 + 32 + 4 + 16 = 58 bytes for that
        // column.
        bw.Write(iColumnCount);
        for (int i = 0; i < iColumnCount; i++)
        {
            //显示名称
            bw.Write(columns[i].strShowName);
            bw.Write(columns[i].strShowDW);
            bw.Write(columns[i].strBLName);
            //背景颜色
            bw.Write(columns[i].ColBG.r);
            bw.Write(columns[i].ColBG.g);
            bw.Write(columns[i].ColBG.b);
            bw.Write(columns[i].ColBG.a);
            //字体颜色
            bw.Write(columns[i].ColFont.r);
            bw.Write(columns[i].ColFont.g);
            bw.Write(columns[i].ColFont.b);
            bw.Write(columns[i].ColFont.a);
            //单元格
            int recordDataCount = columns[i].recordDatas.Count;
            bw.Write(recordDataCount);
            for (int j = 0; j < recordDataCount; j++)
            {
                // Per record the order is fData, strFormat, isOn: a 4-byte float, a
                // length-prefixed string, then a single byte.
                bw.Write(columns[i].recordDatas[j].fData);
                bw.Write(columns[i].recordDatas[j].strFormat);
                bw.Write(columns[i].recordDatas[j].isOn);
            }
        }
        //整数
        bw.Write(intDates.Count);
        foreach (int i in intDates)
        {
            bw.Write(i);
        }
        //小数
        bw.Write(floatDates.Count);
        foreach (float f in floatDates)
        {
            bw.Write(f);
        }
        //文本
        bw.Write(strDates.Count);
        foreach (string s in strDates)
        {
            bw.Write(s);
        }
        //布尔值
        bw.Write(boolDates.Count);
        foreach (bool b in boolDates)
        {
            bw.Write(b);
        }
        //坐标
        bw.Write(vector3Dates.Count);
        foreach (Vector3 v in vector3Dates)
        {
            bw.Write(v.x);
            bw.Write(v.y);
            bw.Write(v.z);
        }
        //颜色
        bw.Write(colorDates.Count);
        foreach (Color c in colorDates)
        {
            bw.Write(c.r);
            bw.Write(c.g);
            bw.Write(c.b);
            bw.Write(c.a);
        }
    }

    public override void SubLoad(BinaryReader br)
    {
        // a to d are scratch values reused for every colour, and x and y for the position and for
        // each vector.
        float a, b, c, d, x, y;
        int count;
        int iColumnCount, iRecordDataCount;

        // Reads must follow SubSave field by field; if the stream ends early BinaryReader throws
        // EndOfStreamException, and fields read before that point keep their new values.
        strType = br.ReadString();

        isAutoRecord = br.ReadBoolean();

        fTimeStep = br.ReadSingle();

        isRecording = br.ReadBoolean();
        iRowCount = br.ReadInt32();

        //表格宽高
        fWidth = br.ReadSingle();
        fHeight = br.ReadSingle();
        //表格标题颜色
        a = br.ReadSingle();
        b = br.ReadSingle();
        c = br.ReadSingle();
        d = br.ReadSingle();
        ColTitleBG = new Color(a, b, c, d);
        a = br.ReadSingle();
        b = br.ReadSingle();
        c = br.ReadSingle();
        d = br.ReadSingle();
        ColTitleFont = new Color(a, b, c, d);
        //序号颜色
        a = br.ReadSingle();
        b = br.ReadSingle();
        c = br.ReadSingle();
        d = br.ReadSingle();
        ColXuHaoBG = new Color(a, b, c, d);
        a = br.ReadSingle();
        b = br.ReadSingle();
        c = br.ReadSingle();
        d = br.ReadSingle();
        ColXuHaoFont = new Color(a, b, c, d);

        //坐标
        x = br.ReadSingle();
        y = br.ReadSingle();
        anchoredPosition = new Vector2(x, y);
        //列
        columns.Clear();
        // The count comes from the stream; zero or a negative value leaves the table with no
        // columns.
        iColumnCount = br.ReadInt32();
        for (int i = 0; i < iColumnCount; i++)
        {
            //临时一列
            Column column = new Column();
            //显示名称
            column.strShowName = br.ReadString();
            column.strShowDW = br.ReadString();
            column.strBLName = br.ReadString();
            //背景颜色
            a = br.ReadSingle();
            b = br.ReadSingle();
            c = br.ReadSingle();
            d = br.ReadSingle();
            column.ColBG = new Color(a, b, c, d);
            //字体颜色
            a = br.ReadSingle();
            b = br.ReadSingle();
            c = br.ReadSingle();
            d = br.ReadSingle();
            column.ColFont = new Color(a, b, c, d);

            //单元格
            iRecordDataCount = br.ReadInt32();
            for (int j = 0; j < iRecordDataCount; j++)
            {
                // A fresh Column starts with an empty recordDatas list, so a loaded column holds
                // only the records read from the stream.
                Column.RecordData recordData = new Column.RecordData();
                recordData.fData = br.ReadSingle();
                recordData.strFormat = br.ReadString();
                recordData.isOn = br.ReadBoolean();
                column.recordDatas.Add(recordData);
            }
            columns.Add(column);
        }
        // All six lists are emptied so that loading replaces the existing values instead of
        // appending to them.
        intDates.Clear();
        floatDates.Clear();
        strDates.Clear();
        boolDates.Clear();
        vector3Dates.Clear();
        colorDates.Clear();
        //整数
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            int a1 = br.ReadInt32();
            intDates.Add(a1);
        }
        //小数
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            float a1 = br.ReadSingle();
            floatDates.Add(a1);
        }
        //文本
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            string str = br.ReadString();
            strDates.Add(str);
        }
        //布尔值
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            bool bo = br.ReadBoolean();
            boolDates.Add(bo);
        }
        //坐标
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            x = br.ReadSingle();
            y = br.ReadSingle();
            // z has no shared scratch variable, so it is read into a local of its own.
            float z = br.ReadSingle();

            vector3Dates.Add(new Vector3(x, y, z));
        }
        //颜色
        count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            // Colour components arrive as r, g, b, a, matching the order SubSave writes them.
            a = br.ReadSingle();
            b = br.ReadSingle();
            c = br.ReadSingle();
            d = br.ReadSingle();

            colorDates.Add(new Color(a, b, c, d));
        }
    }
}
