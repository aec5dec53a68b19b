/*
 * Runs a three-stage cube interaction demo. Start sets the Lab3D camera and scene fields,
 * registers cube and cubeFade for highlighting and enters stage 1 through BuZhouYi. Each frame,
 * Update acts on buZhouNum: stage 1 highlights the cube's nested button, stage 2 highlights the
 * two release buttons, and stage 3 snaps the cube onto cubeFade. Rotation moves 1 to 2 and OnClick
 * moves 2 to 3, so stages only advance, and Restart reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUETest : MonoBehaviour
{
    public Transform cube;
    public Transform cubeFade;
    public Button rotationButton;
    public Button releaseButton;
    public Button vrreleaseButton;
    public bool isRotation = false;
    private HighlightingSystem.Highlighter cubeHighLighter;
    private int buZhouNum = 0;
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.1f, 0.7f, -1.3f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.1f, 0.5f, 0f);
        Lab3D.currentSceneName = "phy_gao_015";
        Lab3D.currentSceneTitleName = "UIUETest";
        Lab3D.currentSceneNotesName = "UIUETest";
        Lab3D.titleNamePY = "UIUE";
        // Must come before BuZhouYi, which writes to the highlighter's tween flag.
        cubeHighLighter = cube.GetComponent<HighlightingSystem.Highlighter>();
        BuZhouYi();
        GameObject.Find("bt-fz").SetActive(false);
        if (Camera.main)
        {
            Lab3D.labScene.iniTCamrea(Camera.main, 1);
        }
        _JDHighLightObjMgr_S.AddHighLightBlueObj(cube.gameObject);
        _JDHighLightObjMgr_S.AddHighLightYellowObj(cubeFade.gameObject);
        // The yellow highlight on cubeFade starts off and is reopened in stage 3 while the cube is
        // away from it.
        _JDHighLightObjMgr_S.CloseHighLightYellowObjs();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            Lab3D.isCameraInit = true;
        }

        if (isRotation)
        {
            // Turns 3 degrees per frame about the local up axis, so the speed follows the frame
            // rate.
            cube.Rotate(Vector3.up, 3 * 1f, Space.Self);
        }

        if (buZhouNum == 1)
        {
            // Each branch returns, so the stage 3 checks below never run in stages 1 and 2.
            _WELMETIAHighLightUIMgr_S.SetUIHighLight(cube.GetChild(0).GetChild(0).GetComponent<Button>(), _WELMETIAHighLightUIMgr_S.ChangeType.relative);
            return;
        }
        if (buZhouNum == 2)
        {
            _WELMETIAHighLightUIMgr_S.SetUIHighLight(new object[] { releaseButton, vrreleaseButton }, _WELMETIAHighLightUIMgr_S.ChangeType.relative);
            return;
        }
        if (buZhouNum == 3)
        {
            Vector3 offset = cube.position - cubeFade.position;
            // Snaps only within 0.1 units while Lab3D.mouseState is 0; for example, an offset of
            // 0.05 snaps, but 0.2 does not.
            if (offset.magnitude < 0.1f && Lab3D.mouseState == 0)
            {
                cube.position = cubeFade.position;
                _JDHighLightObjMgr_S.CloseHighLightYellowObjs();
                _JDHighLightObjMgr_S.CloseHighLightBlueObjs();
            }

            // After a snap the positions are equal and the highlights stay off, and any later move
            // reopens both groups.
            if (cube.position != cubeFade.position)
            {
                _JDHighLightObjMgr_S.OpenHighLightYellowObjs();
                _JDHighLightObjMgr_S.OpenHighLightBlueObjs();
            }
        }
    }
    public void OnClick()
    {
        Debug.Log("按钮已点击");
        // In any other stage a click only logs.
        if (buZhouNum == 2)
        {
            BuZhouSan();
            _WELMETIAHighLightUIMgr_S.CloseUIHighLight();
        }
    }
    public void Rotation()
    {
        isRotation = !isRotation;
        // Only the first toggle in stage 1 advances, and later toggles still start or stop the
        // spin.
        if (buZhouNum == 1)
            BuZhouEr();
    }
    public void Restart()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("UIUETest");
    }
    void BuZhouYi()
    {
        _WELMETIAStepMgr.instance.StepsCtrl(1, "拖拽场景中的cube使cube周围产生流动效果，提示玩家此物体可交互。");
        buZhouNum = 1;
        cubeHighLighter.tween = true;
    }
    void BuZhouEr()
    {
        _WELMETIAStepMgr.instance.StepsCtrl(2, "通过虚线边框表示cube为可调节物体。");
        _WELMETIAStepMgr.instance.HintCtrl("screw_A_009需换位置至screw_A_07", 10);
        buZhouNum = 2;
        cubeHighLighter.tween = false;
        cubeHighLighter.constant = false;
    }

    void BuZhouSan()
    {
        _WELMETIAStepMgr.instance.StepsCtrl(3, "拖拽cube使硬件位置与虚影部分重合。");
        buZhouNum = 3;
        cubeFade.gameObject.SetActive(true);
        cubeHighLighter.tween = true;
        cube.gameObject.layer = 0;
    }

}
