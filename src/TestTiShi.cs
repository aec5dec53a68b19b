/*
 * Shows four prompt messages in turn on a repeating 20-second cycle of real time since startup,
 * passing each to TiShiCtrl.instance with its text looked up in Lab3D.languagesDic.
 */
using UnityEngine;

public class TestTiShi : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }
    // Update is called once per frame
    void Update () {
        // The remainder picks a window: at 25.0s it is 5, so NoBalanceTiShi runs, and remainders
        // above 14 do nothing. Because Update runs every frame, the chosen method is called on
        // every frame of its window.
        if (Time.realtimeSinceStartup % 20 <= 2)
            TiShiYiTiaoPing();
        else if (Time.realtimeSinceStartup % 20 <= 4)
            return;
        else if (Time.realtimeSinceStartup % 20 <= 6)
            NoBalanceTiShi();
        else if (Time.realtimeSinceStartup % 20 <= 8)
            return;
        else if (Time.realtimeSinceStartup % 20 <= 10)
            TiShiFangShangCiTie();
        else if (Time.realtimeSinceStartup % 20 <= 12)
            return;
        else if (Time.realtimeSinceStartup % 20 <= 14)
            ResetTiShi();
    }
    static void TiShiYiTiaoPing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3355)], 3f);

    }
    public void NoBalanceTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3356)], 3f);
    }
    static void TiShiFangShangCiTie()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3357)], 5);
         
    }
    public void ResetTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3358)], 7);
    }
}
