/*
 * Sets up a lab scene: Start turns on the sun light and gmeOutSide, gives gmeChuangZi the
 * matBoLi_ChuangZi1 material, and switches shaders and emission colors on the shared materials.
 * The first LateUpdate then hides Logo_JALTAZO and, depending on this object's name, shows
 * gmeLab_OutSide.
 */
using UnityEngine;

public class LabroomSet_old : MonoBehaviour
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

    /// <summary>
    /// Cleared on the first LateUpdate, so the visibility changes run only once and later frames do
    /// nothing.
    /// </summary>
    private bool isFirstLateUpdate = true;
    private void Awake()
    {
    }
    private void Start()
    {
        light_Sun.gameObject.SetActive(true);
        gmeOutSide.SetActive(true);
        // Renderer.material gives this renderer its own material instance, so the swap does not
        // touch other objects using the old material.
        gmeChuangZi.GetComponent<MeshRenderer>().material = matBoLi_ChuangZi1;

        // These are material assets set in the inspector, so the new shaders and colors reach
        // every renderer that shares them.
        matZhuoMian.shader = Shader.Find("Mobile/Diffuse");
        matZhuoMian.SetColor("_EmissionColor", new Color(0f, 0.3137255f, 0.30588236f));
        matZhuoKuang.shader = Shader.Find("Mobile/Diffuse");

        matChouTiMian.shader = Shader.Find("Mobile/Diffuse");
        matChouTiMian_Side.shader = Shader.Find("Mobile/Diffuse");
        matChouTiKuang.shader = Shader.Find("Mobile/Diffuse");
        matChouTiKuang_Side.shader = Shader.Find("Mobile/Diffuse");

        matQiang.shader = Shader.Find("Shader Graphs/ganqiang");
        matQiang.SetColor("_EmissionColor", new Color(1, 1, 1));

        matHeiBan.shader = Shader.Find("Mobile/Diffuse");
        matHeiBan.SetColor("_EmissionColor", new Color(0, 0, 0));

        matFloor.shader = Shader.Find("Shader Graphs/ganqiang");
    }

    public void LateUpdate()//运行中显示与隐藏
    {
        if (isFirstLateUpdate)
        {
            isFirstLateUpdate = false;

            Logo_JALTAZO.SetActive(false);

            // IndexOf returns -1 when the marker is absent, so the outside object is shown only
            // for objects whose name lacks it.
            if (this.gameObject.name.IndexOf("00_Awake_Popup_Xiaoguo_Jieguang_Ruchang") == -1)
            {
                gmeLab_OutSide.SetActive(true);
            }

            return;
        }
    }
}
