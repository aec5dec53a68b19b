/*
 * Shows four arrow objects while CameraMain_S.IsChange is set, and turns releases on the left and
 * right arrows into steps of 200 on phy_gao_091's Slider_Z. The first such step also starts the
 * scene through Instance091. When the flag clears, the arrows are hidden and the moved object is
 * retagged and refreshed for desktop use. Update relies on Instance091.instance having been
 * assigned. CloseLight toggles the main and lab-room lights together and relabels both the desktop
 * and the VR button.
 */
using UnityEngine;
using UnityEngine.UI;

public class JianTouMoveCtrl : MonoBehaviour
{
    private GameObject JianTou_Right;
    private GameObject JianTou_Left;
    private GameObject JianTou_RightBack;
    private GameObject JianTou_LeftBack;
    private GameObject LightMain;
    public GameObject LightForLabRoom;
    private Text CloseBtnText;
    private Text CloseVrBtnText;

    /// <summary>
    /// Set on every frame the mouse is held (state 0) and cleared when a release is handled, so one
    /// press gives at most one step per arrow.
    /// </summary>
    private bool IsFirstFrameDownLeft = false;
    private bool IsFirstFrameDownRight = false;




    // Start is called before the first frame update
    void Start()
    {



        JianTou_Right = UnityEngine.GameObject.Find("guangxian002Group").transform.Find("JianTou/balls_right").gameObject;
        JianTou_Left = UnityEngine.GameObject.Find("guangxian002Group").transform.Find("JianTou/balls_left").gameObject;
        JianTou_RightBack = UnityEngine.GameObject.Find("guangxian002Group").transform.Find("JianTou/balls_rightBack").gameObject;
        JianTou_LeftBack = UnityEngine.GameObject.Find("guangxian002Group").transform.Find("JianTou/balls_leftback").gameObject;
        
        CloseBtnText = UnityEngine.GameObject.Find("Canvas1").transform.Find("CloseBtnText").GetComponent<Text>();
        CloseVrBtnText = UnityEngine.GameObject.Find("VR").transform.Find("CloseBtnText").GetComponent<Text>();
        LightMain = GameObject.Find("PointLight");

    }

    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            // Only JianTou_Right is tested, as the marker for all four arrows, so this
            // show-and-untag block runs once per switch into this mode.
            if (!JianTou_Right.activeSelf)
            {
                JianTou_Right.SetActive(true);
                JianTou_Left.SetActive(true);
                JianTou_LeftBack.SetActive(true);
                JianTou_RightBack.SetActive(true);
                // Removes the DesktopMove tag that the other branch sets, then refreshes the
                // controller and Lab3D's player state.
                Instance091.instance._phy_gao_091.MoveObj.tag = "Untagged";
                Instance091.instance._phy_gao_091.MoveObj.GetComponent<TCControler>().Refresh();
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            if (Lab3D.mouseState == 1)//抬起
            {
                // An arrow counts as clicked when it is on layer 8 at release; resetting it to
                // layer 0 and clearing ShowLine.UseObj stops the same click from counting again.
                if (JianTou_Left.layer == 8 && IsFirstFrameDownLeft)
                {
                    IsFirstFrameDownLeft = false;
                    // CheckIsStart runs before the slider changes, so the first arrow click also
                    // starts the scene.
                    if (!Instance091.instance.IsStart)
                    {
                        Instance091.instance.CheckIsStart();
                    }
                    // Left adds 200 and right subtracts 200; a value of 400 becomes 600 or 200
                    // respectively.
                    Instance091.instance._phy_gao_091.Slider_Z.value += 200;
                    JianTou_Left.layer = 0;
                    ShowLine.UseObj = null;
                }

                if (JianTou_Right.layer == 8 && IsFirstFrameDownRight)
                {
                    IsFirstFrameDownRight = false;
                    if (!Instance091.instance.IsStart)
                    {
                        Instance091.instance.CheckIsStart();
                    }
                    Instance091.instance._phy_gao_091.Slider_Z.value -= 200;
                    JianTou_Right.layer = 0;
                    ShowLine.UseObj = null;
                }
            }
        }
        else
        {
            if (JianTou_Right.activeSelf)
            {
                JianTou_Right.SetActive(false);
                JianTou_Left.SetActive(false);
                JianTou_LeftBack.SetActive(false);
                JianTou_RightBack.SetActive(false);
                Instance091.instance._phy_gao_091.MoveObj.tag = "DesktopMove";
                // The object's current local position is copied into TCControler before Refresh,
                // so the refresh works from where the object now stands.
                Instance091.instance._phy_gao_091.MoveObj.GetComponent<TCControler>().localPosition = Instance091.instance._phy_gao_091.MoveObj.transform.localPosition;
                Instance091.instance._phy_gao_091.MoveObj.GetComponent<TCControler>().Refresh();
            }
        }

        if (Lab3D.mouseState == 0)//按住
        {
            IsFirstFrameDownLeft = true;
            IsFirstFrameDownRight = true;
        }
    }



    public void CloseLight()
    {
        // Both labels are chosen from the light's state before the toggle: a lit light gives the
        // CloseLight text, an unlit one gives OpenLight.
        if (LightMain.activeSelf)
        {
            CloseBtnText.text = Lab3D.languagesDic["CloseLight"];
        }
        else
        {
            CloseBtnText.text = Lab3D.languagesDic["OpenLight"];
        }

        if (LightMain.activeSelf)
        {
            CloseVrBtnText.text = Lab3D.languagesDic["CloseLight"];
        }
        else
        {
            CloseVrBtnText.text = Lab3D.languagesDic["OpenLight"];

        }

        LightMain.SetActive(!LightMain.activeSelf);

        // The lab-room light is looked up on the first call and kept; afterwards it mirrors the
        // main light's new state.
        if (LightForLabRoom == null)
        {
            LightForLabRoom = GameObject.Find("PointLightGroup").transform.Find("PointLightForLabRoom").gameObject;
        }


        if (LightForLabRoom != null)
        {
            LightForLabRoom.SetActive(LightMain.activeSelf);
        }



    }


}
