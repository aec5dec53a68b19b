/*
 * Runs a mouse-driven probe in a Unity scene. Each frame it reads Lab3D.mouseState to toggle a
 * marker (Cone and Cylinder) once per press on BTN. While CP000Follow is on layer 8, it drags
 * CP000_Left inside a fixed box. While the marker is open, it casts a ray from CP000_Left and
 * places Cone on the hit surface. Start must run first, because Update uses every object it finds.
 * The press and release flags, BTNisOpen and LimiteCP000LeftY carry state between frames. The
 * first toggle also triggers a step in phy_gao_089 through Instance089.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class CPCtrl : MonoBehaviour
{

    public GameObject GuangLan;
    public GameObject CP000_Left;
    public GameObject Cone;
    public GameObject Cylinder;
    GameObject BTN;
    public GameObject CP000Follow;
    Ray ray;
    Ray NewRay;
    RaycastHit hit;
    RaycastHit NewHit;
    bool CP000RightIsFollow;
    /// <summary>
    /// Holds whether the marker is open; Update uses it to choose between raycasting and parking
    /// Cone away.
    /// </summary>
    bool BTNisOpen;
    Text RotBtnText;
    /// <summary>
    /// Lower y bound used when clamping CP000_Left; it stays 0 until the xuanZhuan branch in Update
    /// first sets it.
    /// </summary>
    float LimiteCP000LeftY;
    /// <summary>
    /// Edge flags that let press and release handling run once each, rather than every frame the
    /// button is held.
    /// </summary>
    bool IsFirstFrameDown, IsFirstFrameUp;
    /// <summary>
    /// The scene must contain every name and child path looked up here, since a missing one yields
    /// null and the chained access throws.
    /// </summary>
    void Start()
    {
        GuangLan = GameObject.Find("GuangLan").gameObject;
        CP000_Left = GameObject.Find("GameObject").transform.Find("skeleton_grp").gameObject;
        Cone = GameObject.Find("Cone").gameObject;
        Cylinder = GameObject.Find("LineRenderer").transform.Find("Cylinder").gameObject;
        BTN = GameObject.Find("UI_Menu_dir");
        RotBtnText = GameObject.Find("782JinanSS_HL_UI").transform.Find("RotBtn/Text").GetComponent<Text>();

        CP000Follow = GameObject.Find("CP000Follow").gameObject;
    }
    void Update()
    {
        if (Lab3D.mouseState == 1)
        {
            if (BTN.layer == 8)
            {
                // IsFirstFrameDown is cleared here and set again only at the end of a frame where
                // mouseState is 0, so holding the button toggles just once.
                if (IsFirstFrameDown == true)
                {
                    IsFirstFrameDown = false;

                    // Opening flattens BTN to y scale 0.02 and makes it full red; closing restores
                    // y scale 0.05 and a darker red (123/255).
                    if (BTNisOpen == false)
                    {
                        BTN.transform.localScale = new Vector3(0.1f, 0.02f, 0.1f);
                        BTN.GetComponent<MeshRenderer>().material.color = new Color(1, 0, 0);
                        BTNisOpen = true;

                        Cone.SetActive(true);
                        Cylinder.SetActive(true);
                        CP000RightIsFollow = true;
                    }
                    else
                    {
                        BTN.transform.localScale = new Vector3(0.1f, 0.05f, 0.1f);
                        BTN.GetComponent<MeshRenderer>().material.color = new Color(123 / 255f, 0, 0);
                        BTNisOpen = false;

                        Cone.SetActive(false);
                        Cylinder.SetActive(false);
                        CP000RightIsFollow = false;
                    }

                    // Putting BTN back on layer 0 blocks further toggles until its layer is 8
                    // again.
                    BTN.layer = 0;
                    ShowLine.UseObj = null;

                    // BuZhou_Two guards the call, so BuZhouEr is skipped once the flag is true.
                    if (Instance089.instance.BuZhou_Two == false)
                    {
                        phy_gao_089.BuZhouEr();
                        Instance089.instance.BuZhou_Two = true;
                    }
                }
            }
        }

        // Runs once per release: it detaches CP000Follow and snaps it to CP000_Left's clamped
        // pose, so the next drag starts from where CP000_Left stopped.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp == true)
        {
            IsFirstFrameUp = false;
            CP000Follow.layer = 0;
            ShowLine.UseObj = null;

            CP000Follow.transform.SetParent(null);
            CP000Follow.transform.position = CP000_Left.transform.position;
            CP000Follow.transform.localEulerAngles = CP000_Left.transform.localEulerAngles;
        }

        if (BTNisOpen == true)
        {
            // The ray starts at CP000_Left, points along its local -X axis and reaches 100 units,
            // hitting only the layer named Collider.
            NewRay = new Ray(CP000_Left.transform.position, -CP000_Left.transform.right);
            if (Physics.Raycast(NewRay, out NewHit, 100, 1 << LayerMask.NameToLayer("Collider")))
            {
                // Cone faces into the surface. The name checks below shift the hit point by a
                // fixed amount along one world axis; for example, a hit at y 0.3 on 0906_03001
                // puts Cone at y 0.325. A collider not listed leaves Cone where it was on an
                // earlier frame.
                Cone.transform.forward = -NewHit.normal;

                if (NewHit.collider.name == "0906_03001")
                {
                    Cone.transform.position = new Vector3(NewHit.point.x, NewHit.point.y + 0.025f, NewHit.point.z);
                }

                if (NewHit.collider.name == "0906_02001" || NewHit.collider.name == "0201_40001")
                {
                    Cone.transform.position = new Vector3(NewHit.point.x, NewHit.point.y + 0.05f, NewHit.point.z);
                }

                if (NewHit.collider.name == "0908_08001" || NewHit.collider.name == "Cube (30)001" || NewHit.collider.name == "0801_40001")
                {
                    Cone.transform.position = new Vector3(NewHit.point.x, NewHit.point.y - 0.05f, NewHit.point.z);
                }

                if (NewHit.collider.name == "Cube (46)001" || NewHit.collider.name == "0909_10001" || NewHit.collider.name == "Cube (47)001" || NewHit.collider.name == "08_09_08001"
                    || NewHit.collider.name == "Box001" || NewHit.collider.name == "Cube (152)002" || NewHit.collider.name == "Cube (158)002" || NewHit.collider.name == "0801_09001")
                {
                    Cone.transform.position = new Vector3(NewHit.point.x + 0.05f, NewHit.point.y, NewHit.point.z);
                }

                if (NewHit.collider.name == "Cube (345)001")
                {
                    Cone.transform.position = new Vector3(NewHit.point.x + 0.025f, NewHit.point.y, NewHit.point.z);
                }

                if (NewHit.collider.name == "0909_09001" || NewHit.collider.name == "Cube (419)002" || NewHit.collider.name == "0809_07001")
                {
                    Cone.transform.position = new Vector3(NewHit.point.x - 0.025f, NewHit.point.y, NewHit.point.z);
                }

                if (NewHit.collider.name == "Cube (31)001" || NewHit.collider.name == "0801_14001" || NewHit.collider.name == "Box002")
                {
                    Cone.transform.position = new Vector3(NewHit.point.x - 0.05f, NewHit.point.y, NewHit.point.z);
                }

                if (NewHit.collider.name == "0906_04001" || NewHit.collider.name == "Cube (384)001" || NewHit.collider.name == "Cube (386)001")
                {
                    Cone.transform.position = new Vector3(NewHit.point.x, NewHit.point.y, NewHit.point.z - 0.05f);
                }

                if (NewHit.collider.name == "0906_09001")
                {
                    Cone.transform.position = new Vector3(NewHit.point.x, NewHit.point.y, NewHit.point.z - 0.021f);
                }

                if (NewHit.collider.name == "Cube (337)001")
                {
                    Cone.transform.position = new Vector3(NewHit.point.x, NewHit.point.y, NewHit.point.z - 0.05f);
                }
            }
        }
        else
        {
            // With the marker closed, Cone is parked at (10, 0, 0).
            Cone.transform.position = new Vector3(10, 0, 0);
        }

        // CP000_Left copies the follower's position, then is clamped to x in [-1.35, -0.3], y in
        // [LimiteCP000LeftY, 2] and z in [-0.54, 0.56].
        if (CP000Follow.layer == 8)
        {
            CP000_Left.transform.position = CP000Follow.transform.position;

            // Rotation is copied only while CameraMain_S.IsChange is true and the follower still
            // has a parent.
            if (CameraMain_S.IsChange == true)
            {
                if (CP000Follow.transform.parent != null)
                {
                    CP000_Left.transform.eulerAngles = CP000Follow.transform.eulerAngles;
                }
            }

            // The lower y bound is applied before the upper one, so a limit above 2 would end at
            // 2.
            if (CP000_Left.transform.position.y <= LimiteCP000LeftY)
            {
                CP000_Left.transform.position = new Vector3(CP000_Left.transform.position.x, LimiteCP000LeftY, CP000_Left.transform.position.z);
            }

            if (CP000_Left.transform.position.z >= 0.56)
            {
                CP000_Left.transform.position = new Vector3(CP000_Left.transform.position.x, CP000_Left.transform.position.y, 0.56f);
            }

            if (CP000_Left.transform.position.z <= -0.54f)
            {
                CP000_Left.transform.position = new Vector3(CP000_Left.transform.position.x, CP000_Left.transform.position.y, -0.54f);
            }

            if (CP000_Left.transform.position.x <= -1.35f)
            {
                CP000_Left.transform.position = new Vector3(-1.35f, CP000_Left.transform.position.y, CP000_Left.transform.position.z);
            }

            if (CP000_Left.transform.position.x >= -0.3f)
            {
                CP000_Left.transform.position = new Vector3(-0.3f, CP000_Left.transform.position.y, CP000_Left.transform.position.z);
            }

            if (CP000_Left.transform.position.y >= 2)
            {
                CP000_Left.transform.position = new Vector3(CP000_Left.transform.position.x, 2, CP000_Left.transform.position.z);
            }
        }

        // The limit is 0.0055 + 0.045·|sin z|: z 0 gives 0.0055, z 30 gives 0.028, z 90 gives
        // 0.0505. A follower at or below 0.0505, the formula's maximum, is lifted to the limit,
        // and CP000_Left moves with it.
        if (Instance089.instance._YiDong.xuanZhuan.activeSelf)
        {
            if (CP000Follow.transform.position.y <= 0.0505)
            {
                CP000Follow.transform.position = new Vector3(CP000Follow.transform.position.x, 0.0055f + 0.045f * Mathf.Abs(Mathf.Sin(CP000_Left.transform.localEulerAngles.z * Mathf.Deg2Rad)), CP000Follow.transform.position.z);
                CP000_Left.transform.position = CP000Follow.transform.position;
            }

            LimiteCP000LeftY = 0.0055f + 0.045f * Mathf.Abs(Mathf.Sin(CP000_Left.transform.localEulerAngles.z * Mathf.Deg2Rad));
        }

        // The flags are re-armed after the handlers above, so a press or release is consumed by
        // its own branch in a later frame.
        if (Lab3D.mouseState == 0 && IsFirstFrameDown == false)
            IsFirstFrameDown = true;
        if (Lab3D.mouseState == 1 && IsFirstFrameUp == false)
            IsFirstFrameUp = true;
    }
    /// <summary>
    /// Ignored while CameraMain_S.IsChange is true. Toggles xuanZhuan and labels the button with
    /// the 一键隐 text when it ends active, otherwise with the 一键现 text.
    /// </summary>
    public void RotBtn()
    {
        if (CameraMain_S.IsChange == true)
            return;

        RotBtnText.text = Lab3D.languagesDic["一键现"];

        Instance089.instance._YiDong.xuanZhuan.SetActive(!Instance089.instance._YiDong.xuanZhuan.activeSelf);

        if (Instance089.instance._YiDong.xuanZhuan.activeSelf)
        {
            RotBtnText.text = Lab3D.languagesDic["一键隐"];
        }
    }
}
