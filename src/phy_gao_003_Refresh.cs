using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Reads the distance field on the same object; any nonzero parse redraws the curve, zero or
/// unparsable text shows a prompt instead.
/// </summary>
public class phy_gao_003_Refresh : MonoBehaviour
{    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnRefresh(string s)
    {
        float tmp = 0;
        // A failed parse leaves tmp at 0, so bad text is treated like a zero distance.
        float.TryParse(transform.GetComponent<InputField>().text, out tmp);
        if (tmp != 0)
        {
            phy_gao_003_PanelCurveObject_S.instance.OnButtonRefreshClick();
        }
        else
        {
            phy_gao_003.TiShiZhengQueJuLi();
        }
    }   
 }
