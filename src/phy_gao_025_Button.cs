/*
 * Button handlers that each look up a scene object by a name from DyyVDbaRvM1YfIq9il.KX0HrYNeb and
 * call reset or placement methods on its components. Nothing is cached, so each click runs
 * GameObject.Find again for every call, and a missing object makes the chained GetComponent call
 * throw.
 */
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class phy_gao_025_Button : MonoBehaviour
{
    public void OnDaqiuClick()
    {
        GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(55632)).GetComponent<phy_gao_025_Qiuti>().Qingchudianhe();
        GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(55632)).GetComponent<phy_gao_025_Qiuti>().ShouMove();
    }
    public void OnQudianqiClick()
    {
        GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(55062)).GetComponent<phy_gao_025_Qudianqi>().Qingchudianhe();
        GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(55062)).GetComponent<phy_gao_025_Qudianqi>().ShouMove();
    }
    public void OnSmallBallClick()
    {
        GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(55658)).GetComponent<phy_gao_025_Xiaoqiu>().Qingchudianhe();
        GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(55658)).GetComponent<phy_gao_025_Xiaoqiu>().ShouMove();
        // After Qingchudianhe and ShouMove, both state fields go back to None and the SupportLine
        // component on the same object clears its lines.
        GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(55658)).GetComponent<phy_gao_025_Xiaoqiu>().gandianState = GanDianState.None;
        GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(55658)).GetComponent<phy_gao_025_Xiaoqiu>().qudianbangState = QuDianBangState.None;
        GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(55658)).GetComponent<phy_gao_025_SupportLine>().ClearLines();
    }
    public void OnSmallBallClicks()
    {
        // Unlike OnSmallBallClick, only SetPosition is called and no state is reset.
        GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(55658)).GetComponent<phy_gao_025_Xiaoqiu>().SetPosition();
    }
}
