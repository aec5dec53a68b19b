/*
 * Holds the drawing board's saved shape record and undo record, along with helpers that switch the
 * tool cursor images, build ellipse outlines and finish a typed text box. Shapes are kept in
 * drawObjs, and a text box being finished is always the last entry there. The text box's outline
 * and bounds are measured in world space and then converted through gmeForTrans into local
 * coordinates before they are stored. Finished text is snapshotted into operateRecorders by
 * copying its point lists into a separate DrawObject; gmeParent is still shared by reference.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    [Serializable]
    public class DrawObject
    {
        public string strType;      //图形类型          
        public string strLineType;  //线的类型Solid或虚线Dotted
        public int iNumber;   //序号
        public string strText;     //文本
        public List<Vector2> penDots = new List<Vector2>();     //点数据
        public List<float> penLengths = new List<float>();    //间距列表数据
        public float fLengthAll;         //线的所有距离 
        public Vector2 vct2Start;       //如果是直线表示起始点的Vector2
        public Vector2 vct2End;          //如果是直线表示终点的Vector2
        public Rect rect;              //范围
        public Color col;              //颜色    
        public float fWidth;           //画笔宽度
        public GameObject gmeParent;   //馈赠画布的Paint父亲

        /// <summary>
        /// 复制
        /// </summary>
        public void Copy(DrawObject from)
        {
            this.strType = from.strType;
            this.strLineType = from.strLineType;
            this.iNumber = from.iNumber;
            this.strText = from.strText;
            this.penDots.Clear();
            for (int i = 0; i < from.penDots.Count; i++)
            {
                this.penDots.Add(new Vector2(from.penDots[i].x, from.penDots[i].y));
                this.penLengths.Add(from.penLengths[i]);
            }
            this.vct2Start = from.vct2Start;
            this.vct2End = from.vct2End;
            this.rect = from.rect;
            this.col = from.col;
            this.fWidth = from.fWidth;
            this.gmeParent = from.gmeParent;
        }
    }

    public class OperateRecorder    //撤销与返回操作的数据记录
    {
        public string strType;       //操作类型  
        public bool isClear;     //判定点是否被橡皮擦等工具清除
        public DrawObject drawObj = new DrawObject(); //操作时DrawObject的副本
    }

    //弹出弹入的UI界面
    public void OnPanelForDrawingBoard_Paint_Enter()//UI界面弹出
    {
        if (strCreatType == "Pen")
        {
            gmeImagePen.SetActive(true);
            Cursor.visible = false;
        }
        else if (strCreatType == "Rictangle")
        {
            gmeImageRubber.SetActive(true);
            Cursor.visible = false;
        }
        else if(strCreatType == "Text")
        {
            gmeImageText.SetActive(true);
            Cursor.visible = false;
        }
    }

    public void OnPanelForDrawingBoard_Paint_Exit()//UI界面缩回
    {
        Cursor.visible = true;
        if(gmeImagePen.activeSelf)
            gmeImagePen.SetActive(false);
        if (gmeImageRubber.activeSelf)
            gmeImageRubber.SetActive(false);
        if (gmeImageText.activeSelf)
            gmeImageText.SetActive(false);
    }

    //创造椭圆的点，用三角函数求解，故不用方法，因为用一些现有的方法大多可能无法保保证连续性
    private void CreatEllipsePoints(DrawObject drawObj, int iSegments, Vector3 vctCenter, float fradiusX, float fradiusY)
    {
        float _fAngle, _fX, _fY;
        int i;
        drawObj.penDots.Clear();
        drawObj.penLengths.Clear();
        _fAngle = 0;
        // Makes iSegments + 1 points, so the last one lands back on the first and closes the loop.
        // With iSegments = 4 the angles are 0, 90, 180, 270 and 360, giving (cx, cy+ry), (cx+rx,
        // cy), (cx, cy-ry), (cx-rx, cy) and then the top point again.
        for (i = 0; i < iSegments + 1; i++)
        {
            _fX = Mathf.Sin(Mathf.Deg2Rad * _fAngle) * fradiusX + vctCenter.x; ;
            _fY = Mathf.Cos(Mathf.Deg2Rad * _fAngle) * fradiusY + vctCenter.y; ;
            // The Vector3 is narrowed to Vector2 when it is added, so z is dropped. penLengths is
            // cleared above but gets no entries here.
            drawObj.penDots.Add(new Vector3(_fX, _fY, 0));
            _fAngle += (360.0f / iSegments);
        }
    }

    //对画笔笔迹取消的响应
    public void OnImageRubberDown()
    {
        // Sets a flag shared through Lab3D when the rubber image is pressed.
        Lab3D.isMouseCtrlButton = true;
    }

    public void FinishTextInput(bool isNew = true)   //关闭文字的输入
    {
        if (drawObjs.Count <= 0)
            return;
        if (drawObjs[drawObjs.Count - 1].strType != "Text")
            return;
        GameObject tmpInputField = Lab3D.GetChildGameObjectByName(drawObjs[drawObjs.Count - 1].gmeParent, "PointTransfer");
        if (!tmpInputField.GetComponent<InputField>().interactable)
            return;
        tmpInputField.GetComponent<InputField>().interactable = false;
        // Empty text is destroyed and removed from drawObjs, and it leaves no undo record.
        if (tmpInputField.GetComponent<InputField>().text == "")    //如果什么都没有输入的话
        {
            UnityEngine.Object.DestroyImmediate(drawObjs[drawObjs.Count - 1].gmeParent);    //删除空文字段
            drawObjs.RemoveAt(drawObjs.Count - 1);
            return;
        }
        Text tmpText = Lab3D.GetChildGameObjectByName(tmpInputField, "Text").GetComponent<Text>();
        tmpText.text = tmpInputField.GetComponent<InputField>().text;   //对文本inpufield赋值
        float tmpWidth = tmpText.preferredWidth;
        float tmpHeight = tmpText.preferredHeight;
        // Fits the field to the text's preferred size, which is measured in the panel's local UI
        // units.
        tmpInputField.GetComponent<RectTransform>().sizeDelta = new Vector2(tmpWidth, tmpHeight);
        drawObjs[drawObjs.Count - 1].strText = tmpInputField.GetComponent<InputField>().text;
        drawObjs[drawObjs.Count - 1].vct2Start = tmpInputField.transform.position;

        drawObjs[drawObjs.Count - 1].penDots.Clear();
        // Outline is a closed rectangle of five points, starting top-left and going clockwise.
        // Widths and heights are multiplied by the panel's lossyScale so they are in world units.
        // For example, a width of 100 with lossyScale.x 0.01 gives a box 1 unit wide.
        drawObjs[drawObjs.Count - 1].penDots.Add(tmpInputField.transform.position);
        drawObjs[drawObjs.Count - 1].penDots.Add(tmpInputField.transform.position + new Vector3(tmpWidth * gmePanelForDrawingBoard_Paint.transform.lossyScale.x, 0, 0));
        drawObjs[drawObjs.Count - 1].penDots.Add(tmpInputField.transform.position + new Vector3(tmpWidth * gmePanelForDrawingBoard_Paint.transform.lossyScale.x, -tmpHeight * gmePanelForDrawingBoard_Paint.transform.lossyScale.y, 0));
        drawObjs[drawObjs.Count - 1].penDots.Add(tmpInputField.transform.position + new Vector3(0, -tmpHeight * gmePanelForDrawingBoard_Paint.transform.lossyScale.y, 0));
        drawObjs[drawObjs.Count - 1].penDots.Add(tmpInputField.transform.position);
        drawObjs[drawObjs.Count - 1].penLengths.Clear();
        // One zero per outline point keeps penLengths the same length as penDots, which Copy
        // depends on.
        drawObjs[drawObjs.Count - 1].penLengths.Add(0);
        drawObjs[drawObjs.Count - 1].penLengths.Add(0);
        drawObjs[drawObjs.Count - 1].penLengths.Add(0);
        drawObjs[drawObjs.Count - 1].penLengths.Add(0);
        drawObjs[drawObjs.Count - 1].penLengths.Add(0);
        drawObjs[drawObjs.Count - 1].rect.xMin = tmpInputField.transform.position.x;
        drawObjs[drawObjs.Count - 1].rect.xMax = tmpInputField.transform.position.x + tmpWidth * gmePanelForDrawingBoard_Paint.transform.lossyScale.x;
        drawObjs[drawObjs.Count - 1].rect.yMin = tmpInputField.transform.position.y - tmpHeight * gmePanelForDrawingBoard_Paint.transform.lossyScale.y;
        drawObjs[drawObjs.Count - 1].rect.yMax = tmpInputField.transform.position.y;

        // Setting the world position of gmeForTrans and reading back its localPosition turns each
        // world point into the space of gmeForTrans's parent. This runs after the world-space box
        // is built.
        for (int i = 0; i < drawObjs[drawObjs.Count - 1].penDots.Count; i++)
        {
            gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].penDots[i];
            drawObjs[drawObjs.Count - 1].penDots[i] = gmeForTrans.transform.localPosition;
        }
        gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].vct2Start;
        drawObjs[drawObjs.Count - 1].vct2Start = gmeForTrans.transform.localPosition;
        // vct2End is not set in this method, so whatever value it already held is converted.
        gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].vct2End;
        drawObjs[drawObjs.Count - 1].vct2End = gmeForTrans.transform.localPosition;
        // The rect corners go through the same conversion. Their z becomes 0 because they are
        // Vector2.
        gmeForTrans.transform.position = new Vector2(drawObjs[drawObjs.Count - 1].rect.xMin, drawObjs[drawObjs.Count - 1].rect.yMin);
        drawObjs[drawObjs.Count - 1].rect.xMin = gmeForTrans.transform.localPosition.x;
        drawObjs[drawObjs.Count - 1].rect.yMin = gmeForTrans.transform.localPosition.y;
        gmeForTrans.transform.position = new Vector2(drawObjs[drawObjs.Count - 1].rect.xMax, drawObjs[drawObjs.Count - 1].rect.yMax);
        drawObjs[drawObjs.Count - 1].rect.xMax = gmeForTrans.transform.localPosition.x;
        drawObjs[drawObjs.Count - 1].rect.yMax = gmeForTrans.transform.localPosition.y;

        if (isNew == true)
        {    //这是用于保存的，在操作过程中不需要保存记录
            OperateRecorder operateRecorder = new OperateRecorder();
            operateRecorder.strType = "TEXT";
            operateRecorder.drawObj.Copy(drawObjs[drawObjs.Count - 1]);
            operateRecorders.Add(operateRecorder);
        }
        // Marks the current shape as done, so the next input starts a new one.
        isCreated = false;  //进入下一个图形的绘制
    }
}
