/*
 * Demo button handler: sets Phy_Gao_Labs.isPassNetFailed to true, then loads the scene
 * 3DScene_Pic.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 进入演示版的代码。
/// </summary>
public class _IP_Port_XiWoYanShi : MonoBehaviour {

    public void OnClickYanShiBanButton() {
        
        Phy_Gao_Labs.isPassNetFailed = true;
        SceneManager.LoadScene("3DScene_Pic");
    }
}
