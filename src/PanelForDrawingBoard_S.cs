/*
 * A drawing-board panel that publishes itself through a static Instance, holds scene references
 * for its paint surface, line-style, tool, input and arrow objects, and keeps the current drawing
 * state. Start records the parent canvas size, scale and aspect ratio, makes the paint surface
 * ignore raycasts, refreshes the color, size and line-type buttons, hides the sub-buttons and
 * arrow, and then hides the whole panel.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PanelForDrawingBoard_S : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so Instance holds whichever panel ran Awake last.
    /// </summary>
    private static PanelForDrawingBoard_S sv;
    public static PanelForDrawingBoard_S Instance {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return sv; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set { sv = value; }
    }

    public GameObject gmePanelForDrawingBoard_Paint;

    public GameObject gmeImageBaseFull;
    public GameObject gmeImageBaseHalf;
    public GameObject gmeImageBaseDot;
    public GameObject gmeImageBaseArrow;

    public GameObject gmeImagePen;
    public GameObject gmeImageRubber;
    public GameObject gmeImageText;

    public GameObject gmeForTrans;

    public GameObject gmeInputField;

    public GameObject gmePanellSubButtons;


    public GameObject gmeImageArrow;


    public GameObject gmeBottom;


    private int iNumber = 0;

    private float fCanvasWidthOld = 0;
    private float fCanvasHeightOld = 0;
    private float fLossyScaleOld = 0;

    private float fBiLiXYOld = 0;

    private bool isFirstUpdate = false;
    public List<DrawObject> drawObjs = new List<DrawObject>();

    List<OperateRecorder> operateRecorders = new List<OperateRecorder>();


    string strCreatType = "";
    bool isCreated = false;

    Color colNow;
    int iColButtonIndex = 8;

    string strMainButton = "";

    float fWidthNow = 0.0002f;

    float fWidthXiShu = 0;

    string strLineType = "Full";

    float fBroken = 0;
    float fBrokenWithWidth = 0;


    bool isPanelForDrawingBoardMouseDown = false;

	// Use this for initialization
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake () {
        Instance = this;
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start() {
        // These values come from the parent's RectTransform, so the panel must have a parent that
        // has one.
        fCanvasWidthOld = base.transform.parent.gameObject.GetComponent<RectTransform>().rect.width;
        fCanvasHeightOld = base.transform.parent.gameObject.GetComponent<RectTransform>().rect.height;

        fLossyScaleOld = base.gameObject.transform.parent.lossyScale.x;

        // This is float division, so a height of 0 gives Infinity or NaN instead of throwing.
        fBiLiXYOld = fCanvasWidthOld / fCanvasHeightOld;

        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = false;

        SetColorButtonColor();
        SetSizeButtonColor();
        SetLineTypeButtonColor();

        gmePanellSubButtons.SetActive(false);

        gmeImageArrow.SetActive(false);

        // Deactivating here hides the panel after Awake and Start have run, so Instance stays set
        // while the panel is hidden.
        gameObject.SetActive(false);
    }
}
