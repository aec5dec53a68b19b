/*
 * Toggles gmeCylinder between two tweened poses when this object is picked, keeping IsJinGu as the
 * toggle state. Update waits for Lab3D.mouseState 1 with the object on layer 8. It then checks
 * where Object002 and its parent sit against their TCControler max.x before calling BothUV.
 * Afterwards it drops the object back to layer 0, so one pick gives one toggle. BothUV also
 * switches Object002's BoxCollider, and when it sets IsJinGu to true it may latch IsReduce and set
 * readData.IndexCanAdd.
 */
using UnityEngine;
using DG.Tweening;
public class Cylinder001Ctrl : MonoBehaviour
{
    /// <summary>
    /// True after BothUV has moved the cylinder to the 2.05 / 170° pose; BothUV reads it to choose
    /// the direction of the next toggle.
    /// </summary>
    public bool IsJinGu;
    /// <summary>
    /// Latches true when one of the three checks in BothUV passes, which then blocks the others; in
    /// this class only Start sets it back to false.
    /// </summary>
    public bool IsReduce;

    public GameObject gmeCylinder;
    public YbkcSelect ybkcSelect;

    bool IsFirstFrameDown;
    // Start is called before the first frame update
    void Start()
    {
        IsJinGu = false;
        IsReduce = false;


    }

    // Update is called once per frame
    void Update()
    {
        if(Lab3D.mouseState==1)
        {
            IsFirstFrameDown = false;
            // Layer 8 marks this object as picked; resetting it to 0 below keeps the toggle from
            // repeating on every frame that mouseState stays 1.
            if(this.gameObject.layer==8)
            {
                // Near-max case: the parent is within 0.001 of its max.x or past it, Object002 is
                // within 0.02 of its own max.x, and the parent is no higher than 0.15. For
                // example, with max.x 0.5 and a local x of 0.49 this passes but CheckJinGu's 0.001
                // tolerance fails, so a tip is shown and nothing toggles.
                if (Instance046.instance.phygao046.Object002.transform.parent.GetComponent<TCControler>().max.x-0.001f <=
                    Instance046.instance.phygao046.Object002.transform.parent.position.x
                    && Instance046.instance.phygao046.Object002.transform.GetComponent<TCControler>().max.x - 0.02f
                    <= Instance046.instance.phygao046.Object002.transform.localPosition.x
                    && Instance046.instance.phygao046.Object002.transform.parent.position.y<=0.15f)
                {
                    if (CheckJinGu()==false)
                    {
                        phy_gao_046.TiShiWeiJinTieBeiCeWuTi();
                    }
                    else
                    {
                        BothUV();
                    }
                }
                else
                {
                    BothUV();
                }
                this.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
        }
        if(Lab3D.mouseState==0 && IsFirstFrameDown==false)
        {
            IsFirstFrameDown = true;
        }
    }

    void BothUV()
    {
        if (IsJinGu)
        {
            DG.Tweening.ShortcutExtensions.DOLocalMoveZ(gmeCylinder.transform, 2.12f, 1.2f);
            gmeCylinder.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 1.2f).SetEase(Ease.Linear);
            // With IsJinGu true the collider is off, so re-enabling it here makes Object002
            // hittable again.
            Instance046.instance.phygao046.Object002.GetComponent<BoxCollider>().enabled = true;
            phy_gao_046.TiShiYiSongKai();
            IsJinGu = false;
        }
        else
        {
            DG.Tweening.ShortcutExtensions.DOLocalMoveZ(gmeCylinder.transform, 2.05f, 1.2f);
            gmeCylinder.transform.DOLocalRotate(new Vector3(0f, 0f, 170f), 1.2f).SetEase(Ease.Linear);
            Instance046.instance.phygao046.Object002.GetComponent<BoxCollider>().enabled = false;
            phy_gao_046.TiShiYiJinGu();
            IsJinGu = true;

            if (IsReduce == false && Instance046.instance.Data_Table_WaiJing.activeSelf
                && Instance046.instance.phygao046.Object002.transform.localPosition.x >= (Instance046.instance.phygao046.SphereLeft.transform.position.x - Instance046.instance.phygao046.JinShuGuan1.transform.position.x) * 33f - 0.037456695f + 0.16283756f * (6f - Instance046.instance.JSG_Scale)
                && Instance046.instance.phygao046.JinShuGuan1.activeSelf)
            {
                IsReduce = true;
                Instance046.instance.readData.IndexCanAdd = true;
            }

            if (IsReduce == false && Instance046.instance.Data_Table_NeiJing.activeSelf
                && Instance046.instance.phygao046.Object002.transform.localPosition.x <= 0.188f - 0.26864f * (Instance046.instance.JSG_Scale - 3f)
                && Instance046.instance.phygao046.JinShuGuan2.activeSelf)
            {
                IsReduce = true;
                Instance046.instance.readData.IndexCanAdd = true;
            }

            if (IsReduce == false && Instance046.instance.Data_Table_ShenDu.activeSelf
                && Instance046.instance.phygao046.Object002.transform.localPosition.x <=
                Instance046.instance.phygao046.Object002.transform.GetComponent<TCControler>().max.x
                && Instance046.instance.phygao046.LiangTong1.activeSelf)
            {
                IsReduce = true;
                Instance046.instance.readData.IndexCanAdd = true;
            }
        }
    }

    /// <summary>
    /// True only when both Object002's parent world x and Object002's local x are within 0.001 of
    /// their TCControler max.x.
    /// </summary>
    public bool CheckJinGu()
    {
        if (Mathf.Abs(Instance046.instance.phygao046.Object002.transform.parent.GetComponent<TCControler>().max.x - Instance046.instance.phygao046.Object002.transform.parent.position.x) <= 0.001f &&
            Mathf.Abs(Instance046.instance.phygao046.Object002.transform.GetComponent<TCControler>().max.x - Instance046.instance.phygao046.Object002.transform.localPosition.x) <= 0.001f)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
