/*
 * Animates a generator model each frame. Wheels spin and belt textures scroll at rates scaled by a
 * UI slider. Draggable brush covers and a crank follow the pointer or snap back to anchor objects.
 * Two tips spark, stay apart or short out, depending on their distance. Charges on two capacitors
 * grow with opposite signs up to a clamp and are zeroed on contact or on a zero slider during a
 * spark. Start must run first, since it finds the wheel, belt and brush-axle children and sets the
 * outer wheel speed.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_025_Qidianji : MonoBehaviour
{
    #region 变量

    public float speed1;                    // 内轮速度
    private float speed2;                    // 外轮速度
    public float speed3;                    // 传送带速度
    public float n;                         // 内外轮转速差    
    public float beilv;                     // 倍率
    public float chandianliang;             // 产电量
    /// <summary>
    /// Grows positive by chandianliang * beilv per second and is capped at left_max_dianliang.
    /// </summary>
    public float left_dianrong_dianliang;   // 左侧电容电量
    /// <summary>
    /// Grows negative at the same rate as the left value and stops at right_max_dianliang.
    /// </summary>
    public float right_dianrong_dianliang;  // 右侧电容电量

    [HideInInspector]
    public const float left_max_dianliang = 300;   // 左侧电容电量最大值
    [HideInInspector]
    public const float right_max_dianliang = -300;  // 右侧电容电量最大值

    public Transform rotateCenter;          // 转动中心

    //齿轮
    [HideInInspector]
    public Transform xiaqianlun = null;
    [HideInInspector]
    public Transform xiahoulun = null;
    [HideInInspector]
    public Transform qianlvdai = null;
    [HideInInspector]
    public Transform houlvdai = null;
    [HideInInspector]
    public Transform shangqianlun = null;
    [HideInInspector]
    public Transform shanghoulun = null;
    [HideInInspector]
    public Transform left_dianshuazhou = null;
    [HideInInspector]
    public Transform right_dianshuazhou = null;

    //滑动
    public Transform right_dir; // 电刷罩1
    public Transform left_dir; // 电刷罩2
    public Transform zuoshoubin; // 地面电刷1
    public Transform youshoubin; // 地面电刷2
    public Transform rotate;
    public Transform yaogan;
    public Transform rotate_dir;

    public GameObject slider;

    public Transform zuochudian;
    public Transform youchudian;

    public GameObject fangdian;

    /// <summary>
    /// Upper tip distance for a spark; Start overwrites any inspector value with 0.025.
    /// </summary>
    public float maxdistance_flash;

    public GameObject diancha;

    #endregion

    /// <summary>
    /// Update indexes entries 0 to 3, so the list needs at least four spark objects.
    /// </summary>
    public List<GameObject> shandianLines;

    /// <summary>
    /// Counts spark frames and picks which spark line is visible.
    /// </summary>
    public int countNum;

    void Start() 
    {
		// Update uses every transform found here each frame, so these child names must resolve
		// before the first Update.
		shanghoulun = transform.Find("3_002_146");
		right_dianshuazhou = transform.Find("4_001_150_145_004");
		qianlvdai = transform.Find("3_002_197");
		xiahoulun = transform.Find("3_002_147");
		houlvdai = transform.Find("3_002_198");
		countNum = 0;
		maxdistance_flash = 0.025f;
		xiaqianlun = transform.Find("3_002_148");
		left_dianshuazhou = transform.Find("4_001_150_145_003");
		shangqianlun = transform.Find("3_002_143");
	// Set only once, so later changes to n or speed1 do not reach it; for example, n = 2 and
	// speed1 = 30 give 60 degrees per second before the multiplier.
	speed2 = n * speed1;
    }

    void Update() {
        float m = default, t = default, s = default;

        // The multiplier comes from the VR slider when the camera flag is set, otherwise from the
        // screen slider.
        if (CameraMain_S.IsChange)
            beilv = phy_gao_025.instance.vr_slider.value;
        else
            beilv = phy_gao_025.instance.m_slider.value;

        // Degrees for this frame; for example, speed1 = 90, beilv = 0.5 and deltaTime = 0.02 give
        // 0.9.
        m = speed1 * Time.deltaTime * beilv;
        rotateCenter.RotateAround(rotateCenter.position, rotateCenter.up, m);
        xiaqianlun.RotateAround(xiaqianlun.position, xiaqianlun.up, m);
        xiahoulun.RotateAround(xiahoulun.position, xiahoulun.up, m);
        t = speed2 * Time.deltaTime * beilv;
        // The two upper wheels turn opposite to each other at the outer speed.
        shangqianlun.RotateAround(shangqianlun.position, shangqianlun.up, -t);
        shanghoulun.RotateAround(shanghoulun.position, shanghoulun.up, t);

        // Belt motion is shown by shifting texture offsets, with the two belts scrolling in
        // opposite directions.
        s = speed3 * Time.deltaTime * beilv;
        ((Renderer)qianlvdai.GetComponent("Renderer")).material.mainTextureOffset = ((Renderer)qianlvdai.GetComponent("Renderer")).material.mainTextureOffset + new Vector2(s, 0);
        ((Renderer)houlvdai.GetComponent("Renderer")).material.mainTextureOffset = ((Renderer)houlvdai.GetComponent("Renderer")).material.mainTextureOffset + new Vector2(-s, 0);

        //陆地电刷一动画
        if (right_dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // While the handle is on layer 8 and the mouse state is 1, its z is pinned to the
            // axle's z and the axle turns to face it.
            right_dir.position = new Vector3(right_dir.position.x, right_dir.position.y, right_dianshuazhou.position.z);
            right_dianshuazhou.LookAt(right_dir, Vector3.back);
        }
        else
        {
            // When it is not dragged, the handle is put back on its anchor every frame.
            right_dir.position = zuoshoubin.position;
            right_dir.rotation = zuoshoubin.rotation;
        }

        //左侧电刷一动画
        if (left_dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            left_dir.position = new Vector3(left_dir.position.x, left_dir.position.y, left_dianshuazhou.position.z);
            left_dianshuazhou.LookAt(left_dir, Vector3.forward);
        }
        else
        {
            left_dir.position = youshoubin.position;
            left_dir.rotation = youshoubin.rotation;
        }

        //左侧转动轮动画        
        if (rotate_dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            rotate_dir.position = new Vector3(rotate_dir.position.x, rotate_dir.position.y, rotate.position.z);
            rotate.LookAt(rotate_dir, Vector3.forward);
            // While the crank is dragged, the slider is shown and reset to 0.5 on every frame.
            slider.SetActive(true);
            phy_gao_025.instance.m_slider.value = 0.5f;
        }
        else
        {
            rotate_dir.position = yaogan.position;
            rotate_dir.rotation = yaogan.rotation;
        }

        // Distance bands: above 0.0125 and up to maxdistance_flash sparks, beyond that is apart,
        // and 0.0125 or less is contact.
        if (Vector3.Distance(zuochudian.position, youchudian.position) <= maxdistance_flash
            && Vector3.Distance(zuochudian.position, youchudian.position) > 0.0125f)
        {
            // A zero slider in the spark band empties both capacitors and skips charging for this
            // frame.
            if (phy_gao_025.instance.m_slider.value == 0)
            {
                fangdian.GetComponent<AudioSource>().enabled = false;
                left_dianrong_dianliang = 0;
                right_dianrong_dianliang = 0;
                fangdian.SetActive(false);
                return;
            }

            fangdian.SetActive(true);
            // The spark starts at the right tip and points at the left one.
            fangdian.transform.position = youchudian.position;
            fangdian.transform.LookAt(zuochudian);
            fangdian.GetComponent<AudioSource>().enabled = true;

            countNum++;
            // Each line shows for 8 frames in a 32-frame cycle; countNum values 1 to 7 give 0, 8
            // to 15 give 1, and 32 gives 0 again.
            int e = countNum / 8 % 4;
            switch (e) {
            case 0:
                shandianLines[0].SetActive(true);
                shandianLines[1].SetActive(false);
                shandianLines[2].SetActive(false);
                shandianLines[3].SetActive(false);
                break;
            case 1:
                shandianLines[0].SetActive(false);
                shandianLines[1].SetActive(true);
                shandianLines[2].SetActive(false);
                shandianLines[3].SetActive(false);
                break;
            case 2:
                shandianLines[0].SetActive(false);
                shandianLines[1].SetActive(false);
                shandianLines[2].SetActive(true);
                shandianLines[3].SetActive(false);
                break;
            case 3:
                shandianLines[0].SetActive(false);
                shandianLines[1].SetActive(false);
                shandianLines[2].SetActive(false);
                shandianLines[3].SetActive(true);
                break;
            }
        }
        else if (Vector3.Distance(zuochudian.position, youchudian.position) > maxdistance_flash)
        {
            // The spark is turned off, yet execution still falls through to charging.
            fangdian.SetActive(false);
            fangdian.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            // Contact empties both capacitors.
            if (Vector3.Distance(zuochudian.position, youchudian.position) <= 0.0125f)
            {
                left_dianrong_dianliang = 0;
                right_dianrong_dianliang = 0;
                fangdian.SetActive(false);
                fangdian.GetComponent<AudioSource>().enabled = false;
            }
            // Returning here skips charging while the tips touch.
            return;
        }

        // Reached after a spark frame or the far-apart case; for example, chandianliang = 10,
        // beilv = 1 and deltaTime = 0.02 add 0.2 on the left and subtract 0.2 on the right.
        left_dianrong_dianliang += chandianliang * beilv * Time.deltaTime;
        right_dianrong_dianliang += -chandianliang * beilv * Time.deltaTime;

        // At 0.2 per frame, the left charge reaches the 300 cap after 1500 frames; the right is
        // clamped at -300 the same way.
        left_dianrong_dianliang = left_dianrong_dianliang > left_max_dianliang ? left_max_dianliang : left_dianrong_dianliang;
        right_dianrong_dianliang = right_dianrong_dianliang < right_max_dianliang ? right_max_dianliang : right_dianrong_dianliang;
    }
}
