/*
 * Sets up the classroom scene when it starts. It turns on the sun light and the outside object,
 * gives the window mesh its first glass material, and moves the desk, drawer, wall, blackboard and
 * floor materials to a no-fog standard shader with fixed emission colours. Start subscribes
 * UpdateQuality to the camera quality event. The first LateUpdate then runs a one-off step that
 * hides a logo and may show the lab exterior.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// 课堂教室场景设置
/// </summary>

public class LabroomSet : MonoBehaviour
{
    public GameObject Logo_Front;
    public GameObject Logo_Text_Front;
    public GameObject Logo_Back;
    public GameObject Logo_Text_Back;
    public GameObject Logo_JALTAZO;

    public GameObject gmeLab_OutSide;
    public GameObject gmeReflectionProbe;
    public Light light_Sun;


    public Material matZhuoMian;
    public Material matZhuoKuang;
    public Material matChouTiMian;
    public Material matChouTiMian_Side;
    public Material matChouTiKuang;
    public Material matChouTiKuang_Side;
    public Material matQiang;
    public Material matFloor;

    public Material matBoLi_ChuangZi1;
    public Material matBoLi_ChuangZi2;

    public Material matHeiBan;

    public GameObject gmeChuangZi;
    public GameObject gmeOutSide;
    public GameObject gmeHeiBan;
    public GameObject gmeZhiDuBiao;
    public GameObject gmeKeChengBiao;
    /// <summary>
    /// Starts true and is cleared on the first LateUpdate, so that block runs only once.
    /// </summary>
    private bool isFirstLateUpdate =true;
    [MethodImpl(MethodImplOptions.NoInlining)] void Awake()
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] void Start()
    {
        light_Sun.gameObject.SetActive(true);
        gmeOutSide.SetActive(true);

        ((MeshRenderer)gmeChuangZi.GetComponent(typeof(MeshRenderer))).material=matBoLi_ChuangZi1;

        // These are shared Material assets, so the shader swap reaches every renderer that uses
        // them.
        matZhuoMian.shader= Shader.Find("ValnoLor/Standard/Standard_No_Fog");
        // The emission colour is about (0, 0.314, 0.306), from 80/255 and 78/255.
        matZhuoMian.SetColor("_EmissionColor", new Color(0f,(float)(80.0/255.0),(float)(78.0/255.0)));

        matZhuoKuang.shader= Shader.Find("ValnoLor/Standard/Standard_No_Fog"); 
        matChouTiMian.shader= Shader.Find("ValnoLor/Standard/Standard_No_Fog"); 
        matChouTiMian_Side.shader= Shader.Find("ValnoLor/Standard/Standard_No_Fog");
        matChouTiKuang.shader= Shader.Find("ValnoLor/Standard/Standard_No_Fog"); 
        matChouTiKuang_Side.shader= Shader.Find("ValnoLor/Standard/Standard_No_Fog"); 

        matQiang.shader= Shader.Find("ValnoLor/Standard/Standard_No_Fog");
        matQiang.SetColor("_EmissionColor", new Color(1f,1f,0.9764706f));

        matHeiBan.shader = Shader.Find("ValnoLor/Standard/Standard_No_Fog"); 
        matHeiBan.SetColor("_EmissionColor", new Color(0f, 0f, 0f));

        matFloor.shader= Shader.Find("ValnoLor/Standard/Standard_No_Fog"); 

        // From now on, UpdateQuality runs each time the camera raises a quality change.
        CameraMain_S.OnQualityChanged += new CameraMain_S.ChangeQuality(UpdateQuality);
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public void LateUpdate()
    {
        if(isFirstLateUpdate)
        {
            isFirstLateUpdate = false;
            Logo_JALTAZO.SetActive(false);
            // IndexOf returns -1 when the name lacks the substring, so only those objects enable
            // the lab exterior.
            if (gameObject.name.IndexOf("New_Version1-blend") == -1)
                gmeLab_OutSide.SetActive(true);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] private void UpdateQuality(int i)
    {
        // Only level 2 changes anything. It swaps in a shader variant and sets the same desk
        // emission colour again.
        if (i == 2)
        {
            matZhuoMian.shader = Shader.Find("ValnoLor/Standard/Standard_No_Fog_No_SSR_HitRefl");
            matZhuoMian.SetColor("_EmissionColor", new Color(0f, 80f / 255f, 78f / 255f));
        }
    }
}
