/*
 * These are the UI event handlers of CameraMain_S. They lay out the scrollable strip of QJX
 * buttons, write the lab to a binary file, spawn fixed prefab sets, show or hide the bottom panel
 * images, and start a drag when a QJX button is pressed. State is shared through static Lab3D
 * members (labQJX, labObjs, Players, isMouseCtrlButton) and through fields of this class such as
 * tmpMouseX/tmpMouseY, relativeX/relativeY and the creation flags. OnPanelQJXButtonsMouseDown
 * looks buttons up by the gmeObjBtnName that OnButtonCreatQJXClick assigns, so the strip must be
 * built first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour
{
    /// <summary>
    /// Buttons are laid out left to right, starting at -panelWidth/2, with a 20-unit gap before
    /// each one. For example, a 400-wide panel with two 100-wide buttons gives centres at -130 and
    /// -10 and a final left of 40, so width = 40+200+20 = 260. That is under 400, so the scrollbar
    /// is hidden and the panel shifts by (400-260)/2 = 70.
    /// </summary>
    public void OnButtonCreatQJXClick()
    {
        float panelWidth = 0;
        RectTransform rectTransform = null;

        gmePanelQJXButtons = GameObject.Find(Global.strGmePanelQJXButtons);
        RectTransform rectPanel = gmePanelQJXButtons.GetComponent<RectTransform>();
        panelWidth = rectPanel.rect.width;

        Lab3D.labQJX.left = -panelWidth / 2;
        foreach (LabQJX.QJXButton button in Lab3D.labQJX.buttons)
        {
            // Count is reset from Count0 on every rebuild. Buttons at zero get no GameObject and
            // are skipped again by the mouse-down hit test.
            button.Count = button.Count0;
            if (button.Count == 0) continue;

            Lab3D.labQJX.left = Lab3D.labQJX.left + 20;
            GameObject gao = (GameObject)Instantiate(Resources.Load(button.prefabBtnName), Vector3.zero, Quaternion.identity);

            //The next line is a little ugly, but works.
            button.gmeObjBtnName= (button.prefabBtnName.Substring(button.prefabBtnName.LastIndexOf("/") + 1)) + Lab3D.ObjNameNO++;
            // The index from Lab3D.ObjNameNO keeps each instance name unique, which matters
            // because GameObject.Find later locates the button by this name.
            gao.name = button.gmeObjBtnName;

            gao.transform.SetParent(gmePanelQJXButtons.transform);
            // SetParent keeps the world transform by default, which rescales the local scale, so
            // it is forced back to 1.
            gao.transform.localScale = new Vector3(1, 1, 1);
            rectTransform = gao.GetComponent<RectTransform>();
            // The button's centre sits half its width to the right of the running left edge, at a
            // fixed height of 53.
            rectTransform.anchoredPosition = new Vector2(Lab3D.labQJX.left + rectTransform.rect.width / 2, 53);
            button.anchoredPosition = rectTransform.anchoredPosition;
            Lab3D.labQJX.left = Lab3D.labQJX.left + rectTransform.rect.width;
        }

        // This is the content width: the distance from the start edge -panelWidth/2 to the final
        // left, plus a trailing 20-unit gap.
        Lab3D.labQJX.width = Lab3D.labQJX.left + panelWidth / 2 + 20;

        if (Lab3D.labQJX.width < panelWidth)
        {
            // When the content fits, no scrolling is needed, and the panel is offset so the
            // buttons are centred.
            gmeScrollbarQJX.SetActive(false);
            rectPanel.anchoredPosition = new Vector2((panelWidth - Lab3D.labQJX.width) / 2, 0);
        }
        else
        {
            gmeScrollbarQJX = GameObject.Find(Global.strGmeScrollbarQJX);
            Scrollbar scrollbar = gmeScrollbarQJX.GetComponent<Scrollbar>();
            scrollbar.size = panelWidth / Lab3D.labQJX.width;
            scrollbar.size = 0.07f;
            // The scrollbar and scrollCurrentValueQJX both return to 0, and the panel returns to
            // the origin, so the view starts at the left end.
            scrollbar.value = 0;
            scrollCurrentValueQJX = 0;
            gmeScrollbarQJX.SetActive(true);
            rectPanel.anchoredPosition = new Vector2(0, 0);
        }
    }

    /// <summary>
    /// FileMode.Create truncates any existing file. The write order is scene, then QJX, then an
    /// object count, then each object, so a reader must consume the data in that same order.
    /// </summary>
    public void OnButtonSaveClick()
    {
        FileStream fileStream = new FileStream(Global.strSavedFilePath, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);

       Lab3D.labScene.Save(binaryWriter);

        Lab3D.labQJX.Save(binaryWriter);

        // The count prefix tells a reader how many object records follow.
        binaryWriter.Write(Lab3D.labObjs.Count);
        for(int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            Lab3D.labObjs[i].Save(binaryWriter);
        }

        binaryWriter.Flush();//flush to disk
        binaryWriter.Close();//release all resources
        fileStream.Close();

        Debug.Log("Lab has been saved.");
    }

    /// <summary>
    /// Twelve PYGllB prefabs are placed in two rows at z -0.08 and z -0.12, with x at ±0.15, ±0.20
    /// and ±0.25 and y at 0.01. The centre prefab goes at the origin.
    /// </summary>
    public void OnButtonCreatGOClick()
    {
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(-0.15f, 0.01f, -0.08f), Quaternion.identity);
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(-0.20f, 0.01f, -0.08f), Quaternion.identity);
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(-0.25f, 0.01f, -0.08f), Quaternion.identity);
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(0.15f, 0.01f, -0.08f), Quaternion.identity);
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(0.20f, 0.01f, -0.08f), Quaternion.identity);
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(0.25f, 0.01f, -0.08f), Quaternion.identity);

        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(Global.strPYGCenterPrefab), new Vector3(0f, 0f, 0f), Quaternion.identity);

        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(-0.15f, 0.01f, -0.12f), Quaternion.identity);
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(-0.20f, 0.01f, -0.12f), Quaternion.identity);
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(-0.25f, 0.01f, -0.12f), Quaternion.identity);
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(0.15f, 0.01f, -0.12f), Quaternion.identity);
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(0.20f, 0.01f, -0.12f), Quaternion.identity);
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/PYGllB"), new Vector3(0.25f, 0.01f, -0.12f), Quaternion.identity);

        // Player and control lists are refreshed so the new instances are included.
        Lab3D.UpdatePlayerAndPlayerControl();
        Debug.Log("Lab's the last one.");
    }

    public void sOnButtonClearClick()
    {
        // All clearing work is delegated to ClearAll.
        ClearAll();
        Debug.Log("GarteRex is clear");
    }

    /// <summary>
    /// Each press flips isPanelBottomLocked and swaps the PanelBottom RawImage texture between the
    /// two icons loaded from Resources.
    /// </summary>
    public void OnPanelBottomLock()
    {
        GameObject gme = GameObject.Find("PanelBottom");
        if (isPanelBottomLocked)
        {
            isPanelBottomLocked = false;
            gme.GetComponent<RawImage>().texture = Resources.Load("mobileUI_Icons/lock") as Texture;
        }
        else
        {
            isPanelBottomLocked = true;
            gme.GetComponent<RawImage>().texture = Resources.Load("mobileUI_Icons/unlock") as Texture;
        }
        Debug.Log("Lock PanelBottom");
    }

    public void OnPanelBottomMouseDown()
    {
        // This sets the shared flag that every press handler in this class raises to mark the
        // press as taken by a UI control.
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// The mouse position is hit-tested against each visible QJX button's world rectangle.
    /// </summary>
    public void OnPanelQJXButtonsMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Vector3[] corners=null;
        corners = new Vector3[4]; ;

        foreach (LabQJX.QJXButton button in Lab3D.labQJX.buttons)
        {
            if (button.Count == 0) continue;
            GameObject gao = GameObject.Find(button.gmeObjBtnName);
            RectTransform poly = gao.GetComponent<RectTransform>();
            // GetWorldCorners fills the array clockwise from bottom-left, so corners[0] is the
            // minimum corner and corners[2] the maximum.
            poly.GetWorldCorners(corners);

            float xLeft = corners[0].x;
            float xRight = corners[2].x;
            float yupper = corners[2].y;
            float ylower = corners[0].y;

            if (tmpMouseX >= xLeft && tmpMouseX <= xRight
               && tmpMouseY >= ylower && tmpMouseY <= yupper)
            {
                Debug.Log("Clicked QJXButton: " + gao.name);

                foreach (GameObject gao1 in Lab3D.Players)
                {
                    // Players and their controllers are moved to the layer named by
                    // Global.strIgnoreRaycast2 while creation is under way.
                    gao1.layer = LayerMask.NameToLayer(Global.strIgnoreRaycast2);
                }

                foreach (GameObject gao1 in Lab3D.PlayerControllers)
                {
                    gao1.layer = LayerMask.NameToLayer(Global.strIgnoreRaycast2);
                }

                button.isCreating = true;
                isGloabCreating = true;
                // Reparenting to the canvas takes the button out of the scrolling panel. The
                // stored offset between the button and the mouse keeps it at the same grab point
                // while it is dragged.
                gao.transform.SetParent(gmeCanvas.transform);
                relativeX = gao.transform.position.x - tmpMouseX;
                relativeY = gao.transform.position.y - tmpMouseY;
            }
        }
    }

    public void OnImagePBManualControlShowDown()
    {
        isPanelBottomShowed = true;

        GameObject gmeHide = GameObject.Find(Global.strImagePBManualControlHide);
        GameObject gme = GameObject.Find(Global.strImagePBManualControlShow);
        // The hide image moves off-screen to y -100, and the show image moves to y 37. The hide
        // handler below swaps these positions back.
        gmeHide.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, -100);
        gme.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, 37);
        Lab3D.isMouseCtrlButton = true;

        Debug.Log("down LabPB");
    }

    public void OnImagePBManualControlHideDown()
    {
        GameObject gme = null;
        // This handler mirrors OnImagePBManualControlShowDown, with the flag and positions
        // reversed.
        isPanelBottomShowed = false;
        GameObject gmeHide = GameObject.Find(Global.strImagePBManualControlHide);
        gme = GameObject.Find(Global.strImagePBManualControlShow);
        gmeHide.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, 37);
        gme.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, -100);
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// The chicken object is toggled. If it exists, it is unlinked and removed; otherwise it is
    /// spawned. Either way, the player lists and every object's links are rebuilt afterwards.
    /// </summary>
    public void OnButtonTestClick()
    {
        LabObject labObject;
        labObject=Lab3D.FindLabObjectByNameSW(Global.strChicken);
        if (labObject != null)
        {
            Lab3D.RemoveAllLinkeds();
            labObject.gmeObj.tag = Global.tagRigged;
            // Destroy only takes effect at the end of the frame, so the object stays in the scene
            // during the refresh calls below. Its tag is changed beforehand.
            UnityEngine.Object.Destroy(labObject.gmeObj);
            Lab3D.labObjs.Remove(labObject);
            Lab3D.UpdatePlayerAndPlayerControl();

            foreach (LabObject labObject1 in Lab3D.labObjs)
            {
                Lab3D.UpdateLinkTos(labObject1);
            }
        }
        else
        {
            UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(Global.strPYGChicken), 
                new Vector3(0f, -0.0004f, 0f), Quaternion.identity);
            Lab3D.UpdatePlayerAndPlayerControl();

            foreach (LabObject labObject1 in Lab3D.labObjs)
            {
                Lab3D.UpdateLinkTos(labObject1);
            }
        }
    }

    public void OnPanelControlDown()
    {
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
        // The pressed control panel is the first canvas child whose name starts with
        // "PanelControl_".
        Lab3D.gmePanelControlDown = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "PanelControl_");

        NoMove();
    }

    public void OnPanelControlUp()
    {
        // Releasing clears both values set by OnPanelControlDown.
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }
}
