/*
 * Handles presses and releases on the drawing board's paint area, and the toolbar buttons that
 * choose what a press creates. Each tool button sets strCreatType, turns on raycasts for the paint
 * image, lays out the sub-button strip and its arrow, and highlights the main button. The select
 * button clears the type and turns raycasts off. A press with a type set appends a new DrawObject
 * to drawObjs; for Text it also spawns an input field at the mouse. A release converts the last
 * non-Text object's points from world space into gmeForTrans's local space and appends an
 * "AddNewDraw" record to operateRecorders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    //====================================================================================
    //返回值：无
    //函数作用：
    //1、设置画板点击属性
    //参数：void
    public void OnPanelForDrawingBoardMouseDown()
    {
        // Cleared on every press and set to true here only for Text, which the release handler
        // excludes; release records an object only if isCreated is true by then.
        isCreated = false;
        // Runs before the new object is made, so any text entry still in progress is ended first.
        FinishTextInput(true);

        // An empty type means the select tool is active, so a press creates nothing.
        if (strCreatType != "")
        {
            Lab3D.isMouseCtrlButton = true;

            DrawObject drawObj = new DrawObject();
            drawObj.strType = strCreatType;
            drawObj.strLineType = strLineType;
            // Post-increment: if iNumber is 3, this object gets 3 and the counter moves to 4, so
            // each press gets its own number.
            drawObj.iNumber = (iNumber++);
            // Colour and width are copied from the current settings at press time, so changing
            // them later leaves this object unchanged.
            drawObj.col = colNow;        //存储颜色
            drawObj.fWidth = fWidthNow;
            drawObjs.Add(drawObj);

            isPanelForDrawingBoardMouseDown = true;

            // Text is finished on press, with no drag step, which is why release skips it.
            if (strCreatType == "Text")
            {
                //如果是文字，则直接出现输入框

                //生成文本绘制元素
                GameObject gmeText = new GameObject("text" + drawObjs[drawObjs.Count - 1].iNumber);
                //设置父物体
                gmeText.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                // SetParent keeps the world position by default, so the local position is reset to
                // put the holder at the paint panel's origin.
                gmeText.transform.localPosition = Vector3.zero;      //防止偏移
                gmeText.transform.localScale = new Vector3(1, 1, 1);
                // The holder is named "text" plus the object's number, e.g. "text3", and the
                // DrawObject keeps a reference to it.
                drawObjs[drawObjs.Count - 1].gmeParent = gmeText;

                //生成输入框，设定位置
                GameObject gmeTmpInputField = Instantiate(gmeInputField, Vector3.zero, Quaternion.identity);
                gmeTmpInputField.name = "tmpInputField";
                gmeTmpInputField.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                // The input field is placed in world coordinates at the mouse, with z set to 0.
                gmeTmpInputField.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0);
                gmeTmpInputField.transform.localScale = new Vector3(1, 1, 1);
                gmeTmpInputField.SetActive(true);
                // The typed text takes the current colour, like other drawn objects.
                Lab3D.GetChildGameObjectByName(gmeTmpInputField, "Text").GetComponent<Text>().color = colNow;

                //根据线宽设置字号
                if (Mathf.Abs(fWidthNow - 1f * fWidthXiShu) < 0.1f)
                {
                    // Font size follows the selected width: a width within 0.1 of 1, 2.5 or 4.5
                    // times fWidthXiShu gives 13, 20 or 32. For example, with fWidthXiShu 2, width
                    // 5 gives 20. Any other width leaves the prefab's size.
                    Lab3D.GetChildGameObjectByName(gmeTmpInputField, "Text").GetComponent<Text>().fontSize = 13;
                }
                else if (Mathf.Abs(fWidthNow - 2.5f * fWidthXiShu) < 0.1f)
                {
                    Lab3D.GetChildGameObjectByName(gmeTmpInputField, "Text").GetComponent<Text>().fontSize = 20;
                }
                else if (Mathf.Abs(fWidthNow - 4.5f * fWidthXiShu) < 0.1f)
                {
                    Lab3D.GetChildGameObjectByName(gmeTmpInputField, "Text").GetComponent<Text>().fontSize = 32;
                }

                gmeTmpInputField.GetComponent<InputField>().text = "";
                // Focus is given now and again one frame later through TestInputField.
                gmeTmpInputField.GetComponent<InputField>().ActivateInputField();

                //开始输入
                StartCoroutine(TestInputField(gmeTmpInputField.GetComponent<InputField>().ActivateInputField));
                // Set only after the field is built and focused.
                isCreated = true;
            }
        }

        // A press on the board hides the sub-button strip and its arrow for every tool.
        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
    }

    //====================================================================================
    //返回值：
    //函数作用：
    //1、等待一帧后执行
    //参数：
    IEnumerator TestInputField(Action action)
    {
        // yield return null resumes on the next frame, so the action runs one frame after the
        // coroutine starts.
        yield return null;
        // A null action is skipped rather than throwing.
        action?.Invoke();
    }

    //====================================================================================
    //返回值：无
    //函数作用：
    //1、设置画板抬起属性
    //参数：void
    public void OnPanelForDrawingBoardMouseUp()
    {
        // Cleared on every release, even when nothing was created.
        isPanelForDrawingBoardMouseDown = false;

        //判断是否创建
        if (strCreatType != "" && strCreatType != "Text" && isCreated)
        {
            // The object being finished is always the last one in drawObjs, the one the press
            // appended.
            DrawObject drawObj = drawObjs[drawObjs.Count - 1];

            //使用额外gameObject转移移动轴
            {
                //转移笔迹点
                for (int i = 0; i < drawObj.penDots.Count; i++)
                {
                    gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].penDots[i];
                    // Each pen dot is converted from world space to gmeForTrans's local space by
                    // placing gmeForTrans at the dot and reading its localPosition.
                    drawObj.penDots[i] = gmeForTrans.transform.localPosition;
                }

                //转移移动轴
                gmeForTrans.transform.position = drawObj.vct2Start;
                //存储数据
                drawObj.vct2Start = gmeForTrans.transform.localPosition;

                // The end point is converted the same way as the start point.
                gmeForTrans.transform.position = drawObj.vct2End;
                drawObj.vct2End = gmeForTrans.transform.localPosition;

                //转移移动轴
                gmeForTrans.transform.position = new Vector2(drawObj.rect.xMin, drawObj.rect.yMin);
                //存储数据
                drawObj.rect.xMin = gmeForTrans.transform.localPosition.x;
                drawObj.rect.yMin = gmeForTrans.transform.localPosition.y;

                // Setting xMin and yMin on a Unity Rect keeps xMax and yMax fixed, so the max
                // corner read here is still the world value and is converted correctly after the
                // min corner.
                gmeForTrans.transform.position = new Vector2(drawObj.rect.xMax, drawObj.rect.yMax);
                drawObj.rect.xMax = gmeForTrans.transform.localPosition.x;
                drawObj.rect.yMax = gmeForTrans.transform.localPosition.y;
            }

            //存储操作
            OperateRecorder operateRecorder = new OperateRecorder();
            // Recorded only after conversion, so the record holds local coordinates.
            operateRecorder.strType = "AddNewDraw";
            operateRecorder.drawObj.Copy(drawObjs[drawObjs.Count - 1]);
            // Only new drawings of non-Text types are recorded here.
            operateRecorders.Add(operateRecorder);
        }

        // Reset so a later release with no new creation adds no record.
        isCreated = false;
    }

    //====================================================================================
    //返回值：void
    //函数作用：
    //1、处理按钮按下效果
    //参数：void
    public void OnButtonDown()
    {
        // Sets the same flag a board press sets when it creates an object.
        Lab3D.isMouseCtrlButton = true;
        // Every button press ends pending text input before the click handler changes the tool.
        FinishTextInput(true);
    }

    //====================================================================================
    //返回值：void
    //函数作用：
    //1、处理按钮松起效果
    //参数：void
    public void OnButtonMouseClick()
    {
        // With an empty type, later presses create nothing and releases record nothing.
        strCreatType = "";

        // With raycasts off, the paint image no longer receives pointer events.
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = false;

        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);

        // The main-button highlight follows strMainButton, so it is set before SetMainButtonColor
        // runs.
        strMainButton = "Select";
        SetMainButtonColor();

        // Cleared by every tool except Text, which sets it to true.
        Lab3D.isHasPanelShowSelected = false;

    }

    //====================================================================================
    //返回值：void
    //函数作用：
    //1、处理笔按钮松起效果
    //参数：void
    public void OnButtonPenClick()
    {
        strCreatType = "Pen";
        // With raycasts on, the paint image receives presses, so the board handlers run.
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;

        // Resets the strip's children before this tool's layout; the Text tool turns two of them
        // off.
        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);

        //style
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);
        //底框样式
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        // The arrow's x position marks the active button, in steps of 24: Pen -96, Line -72, Arrow
        // -48, Rect -24, Ellipse 0, Text 24.
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-96, 15.46f);

        strMainButton = "Pen";
        SetMainButtonColor();

        Lab3D.isHasPanelShowSelected = false;

    }

    //====================================================================================
    //返回值：void
    //函数作用：
    //1、处理线条按钮松起效果
    //参数：void
    public void OnButtonLineClick()
    {
        strCreatType = "Line";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;

        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);

        //style
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);
        //底框样式
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        // Line tool: the arrow sits at x -72, the second slot.
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-72, 15.46f);

        strMainButton = "Line";
        SetMainButtonColor();

        Lab3D.isHasPanelShowSelected = false;

    }

    //====================================================================================
    //返回值：void
    //函数作用：
    //1、处理箭头按钮松起效果
    //参数：void
    public void OnButtonArrowClick()
    {
        strCreatType = "Arrow";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;

        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);

        //style
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);
        //底框样式
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        // Arrow tool: the arrow sits at x -48.
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-48, 15.46f);

        strMainButton = "Arrow";
        SetMainButtonColor();

        Lab3D.isHasPanelShowSelected = false;

    }

    //====================================================================================
    //返回值：void
    //函数作用：
    //1、处理矩形按钮松起效果
    //参数：void
    public void OnButtonRectClick()
    {
        strCreatType = "Rect";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;

        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);

        //style
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);
        //底框样式
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        // Rect tool: the arrow sits at x -24.
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-24, 15.46f);

        strMainButton = "Rect";
        SetMainButtonColor();

        Lab3D.isHasPanelShowSelected = false;

    }

    //====================================================================================
    //返回值：void
    //函数作用：
    //1、处理椭圆按钮松起效果
    //参数：void
    public void OnButtonEllipseClick()
    {
        strCreatType = "Ellipse";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;

        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);

        //style
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);
        //底框样式
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        // Ellipse tool: the arrow sits at x 0.
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 15.46f);

        strMainButton = "Ellipse";
        SetMainButtonColor();

        Lab3D.isHasPanelShowSelected = false;

    }

    //====================================================================================
    //返回值：void
    //函数作用：
    //1、处理文字按钮松起效果
    //参数：void
    public void OnButtonTextClick()
    {
        strCreatType = "Text";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;

        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);

        //style
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(220, 20);
        //底框样式
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        // The Text strip is 220 wide instead of 264, because its line-type panel and check image
        // are hidden.
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(24, 15.46f);
        // Hidden for Text; the next non-Text tool turns them back on through
        // SetPanelSubButtonsAllActiveTrue.
        Lab3D.GetChildGameObjectByName(this.gmePanellSubButtons, "PanelLineType").SetActive(false);
        Lab3D.GetChildGameObjectByName(this.gmePanellSubButtons, "ImageCheck").SetActive(false);

        strMainButton = "Text";
        SetMainButtonColor();

        // Text is the only tool that sets this flag to true.
        Lab3D.isHasPanelShowSelected = true;
    }
}
