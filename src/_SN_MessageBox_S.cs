using UnityEngine;
using UnityEngine.UI;

public class _SN_MessageBox_S : MonoBehaviour
{
    public GameObject gmeTitle;
    public GameObject gmeMessage;

    public GameObject gmeImageTiShi;
    public GameObject gmeImageJingGao;

    public InputField inputField;

    public int iType;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	/// <summary>
	/// Runs when the box is destroyed; focus returns to inputField only if one was assigned, then
	/// the lab unlocks and _CanvasMain must exist by name.
	/// </summary>
	private void OnDestroy()
    {
        if (inputField != null)
        {
            inputField.ActivateInputField();
        }

		Lab3D.isUnlocked = true;

		GameObject.Find("_CanvasMain").GetComponent<_CanvasMain_S>().isModuleOpened = true;
	}
}
