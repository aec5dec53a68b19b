/*
 * Drives a blackboard panel that shows one of five sections of a scene's note text, picked by tab,
 * with a scrollbar it moves by hand and a highlighted tab. Start copies the localized labels and
 * section marker names out of Lab3D.languagesDic into Lab3D's static fields. Btn_blackboard then
 * reads those fields to load the notes resource, cut out the marked section, show it and restyle
 * the tabs. Update recomputes the scrollbar every frame from the text box height against the
 * text's preferred height, and sets the localized experiment title once outside the
 * 4_Scene01_WebGL scene. Other public handlers close the panel, show a menu or quit, and load
 * 4_Scene01_WebGL after clearing Lab3D state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every referenced object must be assigned in the Inspector, and the tab objects gmeSYMD through
/// gmeSYJL each need a Text component because Btn_blackboard restyles them through
/// GetComponent&lt;Text&gt;().
/// </summary>
public class _CanvasBlackboard_S_WebGL : MonoBehaviour
{
	/// <summary>
	/// Start fills this with the raw Lab3D.currentSceneTitleName, and the first Update may replace
	/// it with that name's entry in Lab3D.languagesDic.
	/// </summary>
	public Text gmeNameOfShiYan;

	public GameObject gmeSYMD;

	public GameObject gmeSYYL;

	public GameObject gmeSYQC;

	public GameObject gmeSYBZ;

	public GameObject gmeSYJL;

	public GameObject gmeClose;

	public GameObject gmeBack;

	public GameObject gmeQuit;

	/// <summary>
	/// Each image_ field pairs with the tab object of the same suffix; Btn_blackboard makes all
	/// five transparent, then tints only the selected one.
	/// </summary>
	public Image image_SYMD;

	public Image image_SYYL;

	public Image image_SYQC;

	public Image image_SYBZ;

	public Image image_SYJL;

	public GameObject gmeRawImageMask;

	public GameObject gmeTextNote;

	/// <summary>
	/// Must carry a Scrollbar; a value of 1 leaves the text at its top position and 0 scrolls it by
	/// the full overflow.
	/// </summary>
	public GameObject gmeScrollBar;

	/// <summary>
	/// Receives the localized label of the selected section.
	/// </summary>
	public Text title;

	/// <summary>
	/// Cached Text from gmeTextNote; rectTransformTextNote is the RectTransform of the same object,
	/// so writes through either one move the same element.
	/// </summary>
	private Text noteText;

	private float scrollVValue1;

	private RectTransform rectTransformTextNote;

	/// <summary>
	/// Start gives each listed object PointerDown and PointerUp entries that raise and lower
	/// Lab3D.isMouseCtrlButton while it is pressed.
	/// </summary>
	public List<GameObject> list_AddMouseCtrl;

	private string enterStr;

	/// <summary>
	/// Latched true once the title has been localized; it is never set while the active scene is
	/// 4_Scene01_WebGL, so there the title check runs every frame.
	/// </summary>
	private bool isFirstUpdate;

	/// <summary>
	/// Order matters: the labels and marker names must be copied into Lab3D before Btn_blackboard
	/// runs at the end, because it reads those fields.
	/// </summary>
	private void Start()
	{
		gmeNameOfShiYan.text = Lab3D.currentSceneTitleName;
		noteText = gmeTextNote.GetComponent<Text>();
		scrollVValue1 = gmeScrollBar.GetComponent<Scrollbar>().value;
		rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();
		// Each AddTriggerListener call appends a new entry, so every Start adds one more pair per
		// object.
		if (list_AddMouseCtrl.Count > 0)
		{
			for (int i = 0; i < list_AddMouseCtrl.Count; i++)
			{
				AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerDown, SetTrue_IsMouseCtrlButton);
				AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerUp, SetFalse_IsMouseCtrlButton);
			}
		}
		enterStr = "\n\n";
		// The plain strings serve as tab titles and fallback bodies; the ${...} variants are the
		// names placed between brackets in the notes markers.
		Lab3D.languageSYJJStr = Lab3D.languagesDic["实验简介"];
		Lab3D.languageSYMDStr = Lab3D.languagesDic["实验目的"];
		Lab3D.languageSYQCStr = Lab3D.languagesDic["实验器材"];
		Lab3D.languageSYBZStr = Lab3D.languagesDic["实验步骤"];
		Lab3D.languageSYJLStr = Lab3D.languagesDic["实验记录"];
		Lab3D.languageSYYLStr = Lab3D.languagesDic["实验原理"];
		Lab3D.languageSYJJJudgeStr = Lab3D.languagesDic["${实验简介}"];
		Lab3D.languageSYMDJudgeStr = Lab3D.languagesDic["${实验目的}"];
		Lab3D.languageSYQCJudgeStr = Lab3D.languagesDic["${实验器材}"];
		Lab3D.languageSYBZJudgeStr = Lab3D.languagesDic["${实验步骤}"];
		Lab3D.languageSYJLJudgeStr = Lab3D.languagesDic["${实验记录}"];
		Lab3D.languageSYYLJudgeStr = Lab3D.languagesDic["${实验原理}"];
		// In 4_Scene01_WebGL no section is shown at start; in any other scene the panel opens on
		// 实验目的.
		if (SceneManager.GetActiveScene().name != "4_Scene01_WebGL")
		{
			Btn_blackboard("实验目的");
		}
	}

	private void Update()
	{
		float y = noteText.GetComponent<RectTransform>().sizeDelta.y;
		float preferredHeight = noteText.preferredHeight;
		// Reset every frame; when the text overflows, the branch below overwrites the position on
		// the same RectTransform.
		rectTransformTextNote.anchoredPosition = new Vector3(0f, 0f, 0f);
		// handleSize is the visible fraction of the text. A 300-high box with 600 of preferred
		// text gives 0.5, and the offset is (600 - 300) * (1 - value): value 1 gives 0 and value 0
		// gives 300.
		float handleSize = y / preferredHeight;
		// Equal heights give exactly 1 and still show the bar; only text shorter than the box
		// hides it, after size and value are set to 1.
		if (handleSize <= 1f)
		{
			gmeScrollBar.SetActive(true);
			gmeScrollBar.GetComponent<Scrollbar>().size = handleSize;
			noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, (preferredHeight - y) * (1f - gmeScrollBar.GetComponent<Scrollbar>().value));
		}
		else
		{
			gmeScrollBar.GetComponent<Scrollbar>().size = 1f;
			gmeScrollBar.GetComponent<Scrollbar>().value = 1f;
			gmeScrollBar.SetActive(false);
		}
		if (isFirstUpdate)
		{
			return;
		}
		// Outside 4_Scene01_WebGL this runs once; an empty translation keeps the raw title name.
		if (SceneManager.GetActiveScene().name != "4_Scene01_WebGL")
		{
			isFirstUpdate = true;
			if (Lab3D.languagesDic[Lab3D.currentSceneTitleName] != "")
			{
				gmeNameOfShiYan.text = Lab3D.languagesDic[Lab3D.currentSceneTitleName];
			}
			else
			{
				gmeNameOfShiYan.text = Lab3D.currentSceneTitleName;
			}
		}
	}

	/// <summary>
	/// Each of the five accepted keys runs the same steps with its own marker and label. Any other
	/// string leaves the note text unchanged, but the scroll is still reset and every tab highlight
	/// cleared.
	/// </summary>
	public void Btn_blackboard(string strCurrent)
	{
		if (strCurrent == "实验目的")
		{
			string text;
			// The language-suffixed resource is used first, with the unsuffixed notes name as
			// fallback; if neither loads, ToString is called on null and throws.
			if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
			{
				text = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
			}
			else
			{
				text = Resources.Load(Lab3D.currentSceneNotesName).ToString();
			}
			// Deleting each \r turns CRLF line ends into plain \n.
			int index = text.IndexOf("\r");
			while (index != -1)
			{
				text = text.Substring(0, index) + text.Substring(index + 1, text.Length - index - 1);
				index = text.IndexOf("\r");
			}
			// Each pass deletes one character of a \n\n pair, so any run of newlines collapses to
			// a single one; a\n\n\nb becomes a\nb.
			index = text.IndexOf("\n\n");
			while (index != -1)
			{
				text = text.Substring(0, index) + text.Substring(index + 1, text.Length - index - 1);
				index = text.IndexOf("\n\n");
			}
			// Markers look like [name]_start and [name]_end. The start offset skips the marker's
			// len + 8 characters plus one more, normally the newline after it, and the length also
			// drops the character before the end marker. With a 4-character name, start at 0 and
			// end at 20, the section is indices 13 through 18. The end marker must follow the
			// start marker, or the length goes negative and Substring throws.
			int sectionStart = text.IndexOf("[" + Lab3D.languageSYMDJudgeStr + "]_start");
			int sectionEnd = text.IndexOf("[" + Lab3D.languageSYMDJudgeStr + "]_end");
			string section;
			if (sectionStart != -1)
			{
				section = text.Substring(sectionStart + 9 + Lab3D.languageSYMDJudgeStr.Length, sectionEnd - sectionStart - 10 - Lab3D.languageSYMDJudgeStr.Length);
			}
			else
			{
				// Without a start marker, the section's own label is shown as its body.
				section = Lab3D.languageSYMDStr + "\n\n";
			}
			noteText.text = section;
			title.text = Lab3D.languageSYMDStr;
		}
		else if (strCurrent == "实验原理")
		{
			string text;
			if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
			{
				text = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
			}
			else
			{
				text = Resources.Load(Lab3D.currentSceneNotesName).ToString();
			}
			int index = text.IndexOf("\r");
			while (index != -1)
			{
				text = text.Substring(0, index) + text.Substring(index + 1, text.Length - index - 1);
				index = text.IndexOf("\r");
			}
			index = text.IndexOf("\n\n");
			while (index != -1)
			{
				text = text.Substring(0, index) + text.Substring(index + 1, text.Length - index - 1);
				index = text.IndexOf("\n\n");
			}
			int sectionStart = text.IndexOf("[" + Lab3D.languageSYYLJudgeStr + "]_start");
			int sectionEnd = text.IndexOf("[" + Lab3D.languageSYYLJudgeStr + "]_end");
			string section;
			if (sectionStart != -1)
			{
				section = text.Substring(sectionStart + 9 + Lab3D.languageSYYLJudgeStr.Length, sectionEnd - sectionStart - 10 - Lab3D.languageSYYLJudgeStr.Length);
			}
			else
			{
				section = Lab3D.languageSYYLStr + "\n\n";
			}
			noteText.text = section;
			title.text = Lab3D.languageSYYLStr;
		}
		else if (strCurrent == "实验器材")
		{
			string text;
			if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
			{
				text = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
			}
			else
			{
				text = Resources.Load(Lab3D.currentSceneNotesName).ToString();
			}
			int index = text.IndexOf("\r");
			while (index != -1)
			{
				text = text.Substring(0, index) + text.Substring(index + 1, text.Length - index - 1);
				index = text.IndexOf("\r");
			}
			index = text.IndexOf("\n\n");
			while (index != -1)
			{
				text = text.Substring(0, index) + text.Substring(index + 1, text.Length - index - 1);
				index = text.IndexOf("\n\n");
			}
			int sectionStart = text.IndexOf("[" + Lab3D.languageSYQCJudgeStr + "]_start");
			int sectionEnd = text.IndexOf("[" + Lab3D.languageSYQCJudgeStr + "]_end");
			string section;
			if (sectionStart != -1)
			{
				section = text.Substring(sectionStart + 9 + Lab3D.languageSYQCJudgeStr.Length, sectionEnd - sectionStart - 10 - Lab3D.languageSYQCJudgeStr.Length);
			}
			else
			{
				section = Lab3D.languageSYQCStr + "\n\n";
			}
			noteText.text = section;
			title.text = Lab3D.languageSYQCStr;
		}
		else if (strCurrent == "实验步骤")
		{
			string text;
			if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
			{
				text = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
			}
			else
			{
				text = Resources.Load(Lab3D.currentSceneNotesName).ToString();
			}
			int index = text.IndexOf("\r");
			while (index != -1)
			{
				text = text.Substring(0, index) + text.Substring(index + 1, text.Length - index - 1);
				index = text.IndexOf("\r");
			}
			index = text.IndexOf("\n\n");
			while (index != -1)
			{
				text = text.Substring(0, index) + text.Substring(index + 1, text.Length - index - 1);
				index = text.IndexOf("\n\n");
			}
			int sectionStart = text.IndexOf("[" + Lab3D.languageSYBZJudgeStr + "]_start");
			int sectionEnd = text.IndexOf("[" + Lab3D.languageSYBZJudgeStr + "]_end");
			string section;
			if (sectionStart != -1)
			{
				section = text.Substring(sectionStart + 9 + Lab3D.languageSYBZJudgeStr.Length, sectionEnd - sectionStart - 10 - Lab3D.languageSYBZJudgeStr.Length);
			}
			else
			{
				section = Lab3D.languageSYBZStr + "\n\n";
			}
			noteText.text = section;
			title.text = Lab3D.languageSYBZStr;
		}
		else if (strCurrent == "实验记录")
		{
			string text;
			if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
			{
				text = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
			}
			else
			{
				text = Resources.Load(Lab3D.currentSceneNotesName).ToString();
			}
			int index = text.IndexOf("\r");
			while (index != -1)
			{
				text = text.Substring(0, index) + text.Substring(index + 1, text.Length - index - 1);
				index = text.IndexOf("\r");
			}
			index = text.IndexOf("\n\n");
			while (index != -1)
			{
				text = text.Substring(0, index) + text.Substring(index + 1, text.Length - index - 1);
				index = text.IndexOf("\n\n");
			}
			int sectionStart = text.IndexOf("[" + Lab3D.languageSYJLJudgeStr + "]_start");
			int sectionEnd = text.IndexOf("[" + Lab3D.languageSYJLJudgeStr + "]_end");
			string section;
			if (sectionStart != -1)
			{
				section = text.Substring(sectionStart + 9 + Lab3D.languageSYJLJudgeStr.Length, sectionEnd - sectionStart - 10 - Lab3D.languageSYJLJudgeStr.Length);
			}
			else
			{
				section = Lab3D.languageSYJLStr + "\n\n";
			}
			noteText.text = section;
			title.text = Lab3D.languageSYJLStr;
		}
		float y = noteText.GetComponent<RectTransform>().sizeDelta.y;
		float preferredHeight = noteText.preferredHeight;
		// Uses a fixed -25 local y and a tenfold scroll offset; Update rewrites the position with
		// its own formula on the next frame.
		rectTransformTextNote.localPosition = new Vector3(0f, -25f, 0f);
		float handleSize = y / preferredHeight;
		if (handleSize <= 1f)
		{
			gmeScrollBar.SetActive(true);
			gmeScrollBar.GetComponent<Scrollbar>().size = handleSize;
			noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, (preferredHeight - y) * (1f - gmeScrollBar.GetComponent<Scrollbar>().value) * 10f);
		}
		else
		{
			gmeScrollBar.GetComponent<Scrollbar>().size = 1f;
			gmeScrollBar.GetComponent<Scrollbar>().value = 1f;
			gmeScrollBar.SetActive(false);
		}
		// Forcing 1 makes each newly chosen section open at the top of its text.
		gmeScrollBar.GetComponent<Scrollbar>().value = 1f;
		// All five tabs go back to white, normal weight and transparent images first, so only the
		// branch below leaves one highlighted.
		gmeSYMD.GetComponent<Text>().color = new Color(1f, 1f, 1f);
		gmeSYMD.GetComponent<Text>().fontStyle = FontStyle.Normal;
		gmeSYYL.GetComponent<Text>().color = new Color(1f, 1f, 1f);
		gmeSYYL.GetComponent<Text>().fontStyle = FontStyle.Normal;
		gmeSYQC.GetComponent<Text>().color = new Color(1f, 1f, 1f);
		gmeSYQC.GetComponent<Text>().fontStyle = FontStyle.Normal;
		gmeSYBZ.GetComponent<Text>().color = new Color(1f, 1f, 1f);
		gmeSYBZ.GetComponent<Text>().fontStyle = FontStyle.Normal;
		gmeSYJL.GetComponent<Text>().color = new Color(1f, 1f, 1f);
		gmeSYJL.GetComponent<Text>().fontStyle = FontStyle.Normal;
		image_SYMD.color = (image_SYYL.color = (image_SYQC.color = (image_SYBZ.color = (image_SYJL.color = new Color(1f, 1f, 1f, 0f)))));
		// The selected tab's label and image get the same RGB tint, and the label turns bold.
		if (strCurrent == "实验目的")
		{
			gmeSYMD.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f);
			gmeSYMD.GetComponent<Text>().fontStyle = FontStyle.Bold;
			image_SYMD.color = new Color(1f, 0.6901961f, 0.44705883f);
		}
		else if (strCurrent == "实验原理")
		{
			gmeSYYL.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f);
			gmeSYYL.GetComponent<Text>().fontStyle = FontStyle.Bold;
			image_SYYL.color = new Color(1f, 0.6901961f, 0.44705883f);
		}
		else if (strCurrent == "实验器材")
		{
			gmeSYQC.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f);
			gmeSYQC.GetComponent<Text>().fontStyle = FontStyle.Bold;
			image_SYQC.color = new Color(1f, 0.6901961f, 0.44705883f);
		}
		else if (strCurrent == "实验步骤")
		{
			gmeSYBZ.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f);
			gmeSYBZ.GetComponent<Text>().fontStyle = FontStyle.Bold;
			image_SYBZ.color = new Color(1f, 0.6901961f, 0.44705883f);
		}
		else if (strCurrent == "实验记录")
		{
			gmeSYJL.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f);
			gmeSYJL.GetComponent<Text>().fontStyle = FontStyle.Bold;
			image_SYJL.color = new Color(1f, 0.6901961f, 0.44705883f);
		}
	}

	/// <summary>
	/// Logs a message and sets Lab3D.mouseState to 0.
	/// </summary>
	public void unfree()
	{
		print("解除传送按钮的鼠标归中功能。");
		Lab3D.mouseState = 0;
	}

	public void OnClick_CloseButton()
	{
		// Only deactivates this panel's GameObject; its fields and trigger entries remain for when
		// it is activated again.
		base.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Gets or adds an EventTrigger and appends one entry for eventID, keeping existing entries
	/// without checking for duplicates. An empty triggers list is replaced with a fresh one before
	/// the add.
	/// </summary>
	private void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityAction<BaseEventData> action)
	{
		EventTrigger eventTrigger = obj.GetComponent<EventTrigger>();
		if (eventTrigger == null)
		{
			eventTrigger = obj.AddComponent<EventTrigger>();
		}
		if (eventTrigger.triggers.Count == 0)
		{
			eventTrigger.triggers = new List<EventTrigger.Entry>();
		}
		// The entry's callback is a new delegate that forwards to action.
		UnityAction<BaseEventData> unityAction = action.Invoke;
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = eventID;
		entry.callback.AddListener(unityAction);
		eventTrigger.triggers.Add(entry);
	}

	private void SetTrue_IsMouseCtrlButton(BaseEventData arg0)
	{
		Lab3D.isMouseCtrlButton = true;
	}

	private void SetFalse_IsMouseCtrlButton(BaseEventData arg0)
	{
		Lab3D.isMouseCtrlButton = false;
	}

	/// <summary>
	/// The first click spawns the menu prefab and names it Menu; a later click while that object
	/// exists quits the application. An object named Head must exist, because the menu is parented
	/// to it.
	/// </summary>
	public void OnClickQuit()
	{
		if (GameObject.Find("Menu") != null)
		{
			Application.Quit();
			return;
		}
		GameObject menu = Object.Instantiate(Resources.Load("UI/UISceneMenu_S")) as GameObject;
		menu.name = "Menu";
		GameObject head = GameObject.Find("Head");
		menu.transform.SetParent(head.transform);
		menu.transform.localScale = new Vector3(1f, 1f, 1f);
		// Keeps the prefab's x and y and sets z to -0.5; the anchored x is minus half of Head's
		// width, so an 800-wide Head gives -400.
		menu.transform.localPosition = new Vector3(menu.transform.localPosition.x, menu.transform.localPosition.y, -0.5f);
		RectTransform menuRect = menu.GetComponent<RectTransform>();
		Rect rect = head.GetComponent<RectTransform>().rect;
		menuRect.anchoredPosition = new Vector3(0f - rect.width / 2f, 0f);
	}

	/// <summary>
	/// Clears Lab3D's links and object list and refreshes its player before loading 4_Scene01_WebGL
	/// in Single mode, which replaces the current scene. AudioListener.pause is global and is not
	/// unpaused here.
	/// </summary>
	public void OnClickHome()
	{
		AudioListener.pause = true;
		iTween.Stop();
		Lab3D.RemoveAllLinkeds();
		Lab3D.labObjs.Clear();
		Lab3D.UpdatePlayerAndPlayerControl();
		// Plain string comparisons decide whether the cursor is shown and whether showModel is
		// switched from 是 to 否.
		if (Lab3D.typeOf3D == "视频文件")
		{
			Cursor.visible = true;
		}
		if (Lab3D.showModel == "是")
		{
			Lab3D.showModel = "否";
		}
		CameraMain_S.IsChange = false;
		SceneManager.LoadScene("4_Scene01_WebGL", LoadSceneMode.Single);
	}
}
