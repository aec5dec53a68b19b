/*
 * Three Unity components handle cell editing and row selection in a table panel backed by a
 * LabObjectTable. Clicking a text cell resets the panel's selection, flags its row as selected and
 * spawns an input-field prefab over the cell, copying the row, column, table and current text into
 * it. When editing ends, the input field parses its text as a float, writes it to the table record
 * and the cell, flags the table as changed, and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelTableLine_InputField_S : MonoBehaviour {
    public GameObject gmeTableLine;
    public int iRow;
    public int iCol;
    public LabObjectTable labObjTable;
    public GameObject gmeTextData;
    /// <summary>
    /// Text the cell showed when editing began; an unchanged value skips parsing and writing.
    /// </summary>
    public string strOld;

    // Use this for initialization
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
    }

    public void OnPointDown() {
        Lab3D.isMouseCtrlButton = true;
    }


    public void OnEndEdit() {
        
        float f;


        // Escape pressed on the frame editing ends leaves the data untouched.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            print("EndEdit: escape");
            
        } else if (gameObject.GetComponent<InputField>().text != strOld) {
            if (float.TryParse(gameObject.GetComponent<InputField>().text, out f) == false) {
                // On a parse failure the message box is given this input field, which is still
                // destroyed below.
                Lab3D.ShowMessageBox("エラー", "実数値で入力してください。", 0, gameObject.GetComponent<InputField>());
            } else {
                // Indexes the column first, then the record: iCol 2 and iRow 5 write
                // columns[2].recordDatas[5].fData.
                labObjTable.columns[iCol].recordDatas[iRow].fData = f;
                gmeTextData.GetComponent<Text>().text = gameObject.GetComponent<InputField>().text;
                strOld = gmeTextData.GetComponent<Text>().text;
                labObjTable.isChanged = true;
            }
        }
        // Runs on every path, so each edit session ends by removing its field.
        Destroy(gameObject);

    }
}
public class PanelTableLine_TextData_S : MonoBehaviour {
    public GameObject gmeTableLine;
    public int iRow;
    public int iCol ;
    public LabObjectTable labObjTable;

    // Use this for initialization
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
    }

    public void OnPointDown() {

        Lab3D.isMouseCtrlButton = true;

        gmeTableLine.GetComponent<PanelTableObjectLine_S>().gmeContent.GetComponent<_PanelTableObject_S>().SelectNull();

        gmeTableLine.GetComponent<PanelTableObjectLine_S>().isSelected = true;

        GameObject ge = Instantiate(Resources.Load("Prefabs/PanelTable/InputField_Data_S"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        ge.name = "GameObject_AOI";
        ge.transform.SetParent(gmeTableLine.transform);
        ge.transform.localScale = new Vector3(1, 1, 1);

        ge.GetComponent<PanelTableLine_InputField_S>().gmeTableLine = gmeTableLine;
        ge.GetComponent<PanelTableLine_InputField_S>().labObjTable = labObjTable;
        ge.GetComponent<PanelTableLine_InputField_S>().gmeTextData = gameObject;
        // Seeds strOld with the cell's current text for the unchanged-value check in OnEndEdit.
        ge.GetComponent<PanelTableLine_InputField_S>().strOld = gameObject.GetComponent<Text>().text;
        ge.GetComponent<PanelTableLine_InputField_S>().iRow = iRow;
        ge.GetComponent<PanelTableLine_InputField_S>().iCol = iCol;

        // Places the field 2 units right of the cell, at the same height.
        ge.GetComponent<RectTransform>().anchoredPosition = new Vector2(gameObject.GetComponent<RectTransform>().anchoredPosition.x + 2, gameObject.GetComponent<RectTransform>().anchoredPosition.y);

        ge.GetComponent<InputField>().text = gameObject.GetComponent<Text>().text;
        ge.GetComponent<InputField>().ActivateInputField();

    }
}

public class PanelTableObjectLine_S : MonoBehaviour {

    public GameObject gmeContent;
    public Toggle toggle;
    public bool isSelected ;
    public int index;
    public LabObjectTable labObjTable;

    // Use this for initialization
    private void Awake() {
    }

    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
    }

    public void OnPointDown() {

        Lab3D.isMouseCtrlButton = true;

        gmeContent.GetComponent<_PanelTableObject_S>().SelectNull();
        // A half-transparent grey tint marks this row as selected.
        GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        isSelected = true;

    }
    public void OnToggleChanged() {
        // Forwards this row's index and new toggle state to the panel.
        gmeContent.GetComponent<_PanelTableObject_S>().ChangeToggle(index, toggle.isOn);
    }
    public void OnTextDataDown() {
    }

    public void NoMove() {
    }
}
