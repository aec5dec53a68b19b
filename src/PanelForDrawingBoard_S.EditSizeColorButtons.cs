/*
 * Handles the drawing board's toolbar actions: eraser mode, undo, clear-all, stroke width and
 * stroke colour. Undo and clear-all share operateRecorders as a stack alongside the live drawObjs
 * list. Clear-all pushes one "Delete" record per non-empty object and then destroys every object.
 * Undo pops the newest record and either destroys the matching object or restores a copy of it.
 * The width and colour handlers set fWidthNow or colNow, then restyle the buttons so the current
 * choice is shown in the current colour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    public void OnButtonRubberClick()
    {
        strCreatType = "Rictangle";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;
        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
        strMainButton = "Rubber";

        SetMainButtonColor();

        // Detaching and re-adding the rubber image puts it back as the last child of the paint
        // panel, so it draws above the other children there.
        gmeImageRubber.transform.SetParent(null);
        gmeImageRubber.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
        Lab3D.isHasPanelShowSelected = false;
    }
    public void OnButtonUndoClick()
    {
        //撤回绘画
        bool isDelete = false;
        //如果撤回为true，则撤回操作是撤回清除操作，回复画笔路径
        string _sType;
        // With no records nothing is undone, but the sub-buttons and arrow are still hidden below.
        if (operateRecorders.Count > 0)
        {
            _sType = operateRecorders[operateRecorders.Count - 1].strType;
            if (_sType == "Line" || _sType == "AddNewDraw" || _sType == "TEXT")
            {
                // Removing from drawObjs inside this foreach is only possible because the loop
                // breaks right after; going on would make the enumerator throw.
                foreach (DrawObject _drawObj in drawObjs)
                    if (_drawObj.iNumber == operateRecorders[operateRecorders.Count - 1].drawObj.iNumber)
                    {
                        DestroyImmediate(_drawObj.gmeParent);
                        drawObjs.Remove(_drawObj);
                        break;
                    }
            }
            else if (_sType == "Delete")
            {
                // A fresh DrawObject is filled from the record's copy, so the restored entry does
                // not share the record's instance before it goes to ReFresh.
                DrawObject _drawObj = new DrawObject();
                _drawObj.Copy(operateRecorders[operateRecorders.Count - 1].drawObj);
                drawObjs.Add(_drawObj);
                ReFresh(_drawObj);

                // A clear pushes one record per non-empty object, all marked isClear. When the
                // record below is also a clear record, undo recurses, so one click restores the
                // whole group. For example, clearing three strokes pushes three records, and one
                // undo pops and restores all three.
                if (operateRecorders.Count - 2 >= 0)
                    if (operateRecorders[operateRecorders.Count - 1].isClear
                        && operateRecorders[operateRecorders.Count - 2].isClear) { isDelete = true; }
            }

            // The record is popped before the recursive call so that call sees the next record
            // down.
            operateRecorders.RemoveAt(operateRecorders.Count - 1);
            if (isDelete) { OnButtonUndoClick(); return; }
        }
        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
        Lab3D.isHasPanelShowSelected = false;
    }
    public void OnButtonDeleteClick()
    {
        //清除所有画笔的路径
        foreach (DrawObject _drawObj in drawObjs)
        {
            // Objects with no pen lengths are destroyed without a record and cannot be brought
            // back by undo.
            if (_drawObj.penLengths.Count > 0)
            {
                OperateRecorder _oR = new OperateRecorder();
                _oR.strType = "Delete";
                _oR.isClear = true;
                _oR.drawObj.Copy(_drawObj);
                operateRecorders.Add(_oR);
            }
            DestroyImmediate(_drawObj.gmeParent);
        }
        // The list is emptied only after the loop, since it cannot change while it is being
        // enumerated.
        drawObjs.Clear();

        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
        Lab3D.isHasPanelShowSelected = false;
    }

    /// <summary>
    /// Only direct children of the sub-buttons panel are activated.
    /// </summary>
    public void SetPanelSubButtonsAllActiveTrue()
    {
        foreach (Transform _t in gmePanellSubButtons.transform)
        {
            _t.gameObject.SetActive(true);
        }
    }

    public void OnButtonSize1Click()
    {
        // Widths are 1, 2.5 and 4.5 times fWidthXiShu, picked to fall clearly inside the bands
        // SetSizeButtonColor checks.
        fWidthNow = 1f * fWidthXiShu;
        SetSizeButtonColor();
    }
    public void OnButtonSize2Click()
    {
        fWidthNow = 2.5f * fWidthXiShu;
        SetSizeButtonColor();
    }
    public void OnButtonSize3Click()
    {
        fWidthNow = 4.5f * fWidthXiShu;
        SetSizeButtonColor();
    }

    private void SetSizeButtonColor()
    {
        // ColorBlock is a struct, so these are copies; the edits only take effect when they are
        // assigned back to each button after the branches.
        ColorBlock blockS1 = (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonSize1")).GetComponent<Button>().colors;
        ColorBlock blockS2 = (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonSize2")).GetComponent<Button>().colors;
        ColorBlock blockS3 = (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonSize3")).GetComponent<Button>().colors;

        blockS1.highlightedColor = colNow;
        blockS2.highlightedColor = colNow;
        blockS3.highlightedColor = colNow;

        // The bands split at 4 and 2 times fWidthXiShu: 4.5 selects size 3, 2.5 selects size 2 and
        // 1 selects size 1. The selected button shows colNow and the others show mid grey.
        if (fWidthNow > 4*fWidthXiShu)
        {
            blockS1.normalColor = new Color(0.5f, 0.5f, 0.5f);
            blockS2.normalColor = new Color(0.5f, 0.5f, 0.5f);
            blockS3.normalColor = colNow;
        }
        else if (fWidthNow > 2*fWidthXiShu)
        {
            blockS1.normalColor = new Color(0.5f, 0.5f, 0.5f);
            blockS2.normalColor = colNow;
            blockS3.normalColor = new Color(0.5f, 0.5f, 0.5f);
        }
        else
        {
            blockS1.normalColor = colNow;
            blockS2.normalColor = new Color(0.5f, 0.5f, 0.5f);
            blockS3.normalColor = new Color(0.5f, 0.5f, 0.5f);
        }

        (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonSize1")).GetComponent<Button>().colors = blockS1;
        (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonSize2")).GetComponent<Button>().colors = blockS2;
        (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonSize3")).GetComponent<Button>().colors = blockS3;
    }

    public void OnButtonColor1Click()
    {
        // The stroke colour is read from the clicked button's own Image, so recolouring that image
        // in the scene changes the pen colour.
        iColButtonIndex = 1;
        colNow = (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonColor1")).GetComponent<Image>().color;
        SetColorButtonColor();
    }
    public void OnButtonColor2Click()
    {
        iColButtonIndex = 2;
        colNow = (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonColor2")).GetComponent<Image>().color;
        SetColorButtonColor();
    }
    public void OnButtonColor3Click()
    {
        iColButtonIndex = 3;
        colNow = (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonColor3")).GetComponent<Image>().color;
        SetColorButtonColor();
    }
    public void OnButtonColor4Click()
    {
        iColButtonIndex = 4;
        colNow = (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonColor4")).GetComponent<Image>().color;
        SetColorButtonColor();
    }
    public void OnButtonColor5Click()
    {
        iColButtonIndex = 5;
        colNow = (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonColor5")).GetComponent<Image>().color;
        SetColorButtonColor();
    }
    public void OnButtonColor6Click()
    {
        iColButtonIndex = 6;
        colNow = (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonColor6")).GetComponent<Image>().color;
        SetColorButtonColor();
    }
    public void OnButtonColor7Click()
    {
        iColButtonIndex = 7;
        colNow = (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonColor7")).GetComponent<Image>().color;
        SetColorButtonColor();
    }
    public void OnButtonColor8Click()
    {
        iColButtonIndex = 8;
        colNow = (Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonColor8")).GetComponent<Image>().color;
        SetColorButtonColor();
    }
}
