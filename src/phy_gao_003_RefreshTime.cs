/*
 * Responds to text submitted in an InputField: a nonzero number enables phy_gao_003_Refresh on the
 * first child of ten rows and refreshes the curve panel; otherwise it shows a prompt and disables
 * those ten scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_003_RefreshTime : MonoBehaviour
{    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnRefreshTime(string s)
    {
        float time = 0;
        // TryParse leaves time at 0 on failure, so "0" and unreadable text both take the else
        // branch.
        float.TryParse(transform.GetComponent<InputField>().text, out time);
        if (time != 0)
        {
            for (int j = 0; j < 10; j++)
            {
                transform.parent.parent.parent.GetChild(1).GetChild(j).GetChild(0).GetComponent<phy_gao_003_Refresh>().enabled = true;
            }
            phy_gao_003_PanelCurveObject_S.instance.OnButtonRefreshClick();
        }
        else
        {
            phy_gao_003.TiShiZhengQueShiJian();
            for (int i = 0; i < 10; i++)
            {
                transform.parent.parent.parent.GetChild(1).GetChild(i).GetChild(0).GetComponent<phy_gao_003_Refresh>().enabled = false;
            }
        }
    }
}
