/*
 * Drives a dropper test scene: Start configures the camera and scene labels on Lab3D, then Update
 * turns each release of E into one JiYaDiGuan call and each release of Q into one DiGuanXiYe call,
 * with LastFun passed as a callback.
 */
using UnityEngine;

public class phy_gao_Test : MonoBehaviour
{
    public Bly_JiaoTouDiGuan diGuan;
    public float yeMianSpeed;
    public float shuiDiSpeed;
    public int dotNum=3;
    public bool isMove;
    public bool isXi;
    public float[] time;
	// Use this for initialization
	void Start () {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.71f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.47f, 0);
        Lab3D.currentSceneName = "phy_gao_106";
        Lab3D.currentSceneTitleName = "习题3";
        Lab3D.currentSceneNotesName = "食谱";
        Lab3D.titleNamePY = "习题3";
        Lab3D.labScene.iniTCamrea(Camera.main, 1);

        // Overrides the serialized default of 3, so each call asks for one drop.
        dotNum = 1;
    }
	
	// Update is called once per frame
	void Update () {
         if (Input.GetKeyUp(KeyCode.E))
        {
            isMove = !isMove;
        }

        if (Input.GetKeyUp(KeyCode.Q))
        {
            isXi = !isXi;
        }

		if(isMove)
        {
            diGuan.JiYaDiGuan(dotNum, Vector3.zero, Fun, LastFun);
            // Cleared here, so one E release triggers one call instead of one per frame.
            isMove = false;
        }

        if(isXi == true)
        {
            isXi = false;
            diGuan.DiGuanXiYe(LastFun);
        }
    }

    public void Fun()
    {

    }

    public void LastFun()
    {
        print(1);
    }
}
