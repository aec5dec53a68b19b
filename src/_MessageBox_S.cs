/*
 * Holds references for a message box. Closing destroys the object, and OnDestroy then reactivates
 * inputField, if one is assigned, so input focus returns to it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 消息类
/// ///提示类型：0 。提示；1 问怎提示；2 警告提示；3 警告提示
/// </summary>
public class _MessageBox_S : MonoBehaviour {
    public GameObject gmeTitle;
    public GameObject gmeMessage;

    public GameObject gmeImageTiShi;
    public GameObject gmeImageJingGao;
    public InputField inputField;

    public int iType = 0;

	void Start () {
		
    }
	
	void Update () {

    }
    void OnDestroy(){
        if (inputField != null) {
            inputField.ActivateInputField();
        }
    }
    public void ExitTiShi(){

        Destroy(gameObject);
    }
}
