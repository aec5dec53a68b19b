/*
 * Reveals a staged series of desktop and VR screen images, one per timer interval, while the
 * desktop back image is shown. It also keeps two shadow transforms turned with whichever camera is
 * active. The left list fills first. Once its seventh-from-last entry is visible, the up and down
 * lists fill in step, and when the last up image is visible both left wall images appear. Each
 * desktop list is indexed together with its VR twin, so each VR list needs at least as many
 * entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArcEffectCtrl : MonoBehaviour
{
    /// <summary>
    /// Revealed in order by index z; it needs at least seven entries because the up/down stage
    /// waits on its seventh-from-last entry.
    /// </summary>
    public List<GameObject> ListLeftList;
    public List<GameObject> ListUpImage;
    public List<GameObject> ListDownImage;
    private GameObject BackImage;
    private RectTransform WallImageLeftRect;
    private GameObject WallImageLeft;

    /// <summary>
    /// The interval between stages: both timers start from and reset to it, so each stage appears
    /// about 0.2 s after the one before.
    /// </summary>
    private float Value = 0.2f;
    /// <summary>
    /// Countdown for the up/down stage, whose entries are indexed by i.
    /// </summary>
    private float PerTime;//自己控制时间间隔
    /// <summary>
    /// Countdown for the left-list stage, whose entries are indexed by z.
    /// </summary>
    private float P_PerTime;
    /// <summary>
    /// Next index into all four up/down lists; as a public field it starts from whatever value is
    /// serialized.
    /// </summary>
    public int i;
    public int z;
    private int MaxListImageTrue;

    public List<GameObject> ListLeftListVR;
    public List<GameObject> ListUpImageVR;
    public List<GameObject> ListDownImageVR;
    private GameObject BackImageVR;
    private RectTransform WallImageLeftRectVR;
    private GameObject WallImageLeftVR;

    private Transform GuangXian002Shadow;//对应的电线1
    private Transform GuangXian002Shodow2;//对应的电线2


    private Transform CameraMain;
    private Transform vrCamera;

    void Start()
    {
        WallImageLeftVR = UnityEngine.GameObject.Find("VR").transform.Find("WallImageLeft").gameObject;
        BackImageVR = UnityEngine.GameObject.Find("VR").transform.Find("Image").gameObject;
        P_PerTime = Value;
        GuangXian002Shadow = GameObject.Find("guangxian002Group").transform.Find("guangxian002Shadow");
        PerTime = Value;
        WallImageLeft = UnityEngine.GameObject.Find("Canvas1").transform.Find("WallImageLeft").gameObject;
        CameraMain = GameObject.Find("CameraMain").transform;
        WallImageLeftRect = UnityEngine.GameObject.Find("Canvas1").transform.Find("WallImageLeft").GetComponent<RectTransform>();
        WallImageLeftRectVR = UnityEngine.GameObject.Find("VR").transform.Find("WallImageLeft").GetComponent<RectTransform>();
        GuangXian002Shodow2 = GameObject.Find("guangxian002Group").transform.Find("guangxian002Shodow001");
        BackImage = UnityEngine.GameObject.Find("Canvas1").transform.Find("Image").gameObject;

    }
    // Update is called once per frame
    void Update()
    {
        if (BackImage.activeSelf)//如果打开屏显
        {
            if (!ListLeftList[ListLeftList.Count - 1].activeSelf)
            {
                // At most one entry appears per interval: the timer resets to Value instead of
                // carrying the overshoot, so a long frame never reveals two at once.
                P_PerTime -= Time.deltaTime;
                if (P_PerTime <= 0)
                {
                    ListLeftList[z].SetActive(true);
                    ListLeftListVR[z].SetActive(true);
                    z++;
                    P_PerTime = Value;
                }
            }

            if (!ListUpImage[ListUpImage.Count - 1].activeSelf)
            {
                // The up/down stage starts while the last six left entries are still appearing, so
                // the two stages overlap; with 10 left entries it waits on index 3.
                if (ListLeftList[ListLeftList.Count - 7].activeSelf)
                {
                    PerTime -= Time.deltaTime;
                    if (PerTime <= 0)
                    {
                        ListUpImage[i].SetActive(true);
                        ListDownImage[i].SetActive(true);
                        ListUpImageVR[i].SetActive(true);
                        ListDownImageVR[i].SetActive(true);
                        i++;
                        PerTime = Value;
                    }
                }
            }

            if (ListUpImage[ListUpImage.Count - 1].activeSelf)
            {
                // Checked every frame; the activeSelf guard means both wall images are switched on
                // only once.
                if (!WallImageLeft.activeSelf)
                {
                    WallImageLeft.SetActive(true);
                    WallImageLeftVR.SetActive(true);
                }
            }
        }

        // Yaw and pitch of the active camera are mapped onto each shadow's Z axis; with yaw 30 and
        // pitch 10 the first shadow gets Z 30 and the second Z 100.
        if (CameraMain_S.IsChange)
        {
            // The VR head is looked up on first use in this mode and then cached.
            if (vrCamera == null)
            {
                vrCamera = ShowLine.VR_Head.transform;
            }
            GuangXian002Shadow.localEulerAngles = new Vector3(0, 0, vrCamera.localEulerAngles.y);
            GuangXian002Shodow2.localEulerAngles = new Vector3(0, 0, vrCamera.localEulerAngles.x + 90);
        }
        else
        {
            GuangXian002Shadow.localEulerAngles = new Vector3(0, 0, CameraMain.localEulerAngles.y);
            GuangXian002Shodow2.localEulerAngles = new Vector3(0, 0, CameraMain.localEulerAngles.x + 90);
        }
    }
}
