using UnityEngine;
using UnityEngine.UI;

public class _PanelTableObjectSettingLine_S : MonoBehaviour
{
    public GameObject gmePanelTableObjectSetting;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hands this line's own GameObject to the table, so each line needs gmePanelTableObjectSetting
    /// set to an object carrying _PanelTableObjectSetting_S.
    /// </summary>
    public void OnPointDown()
    {
        gmePanelTableObjectSetting.GetComponent<_PanelTableObjectSetting_S>().SelectGme(gameObject);
    }
}
