/*
 * Each frame while a flag is set, shows or hides pairs of lights that share an index in a left
 * list and a right list, based on how far left the GuangPing object's local x sits. Start finds
 * GuangPing and a wall image rect by hierarchy path. Update turns the flag on when GuangPing's
 * layer is 8 and off when Lab3D.mouseState is 0. It then picks one of two threshold tables by the
 * shared d value. Light objects that neither table covers are never touched here.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightSpotCtrl : MonoBehaviour
{
    private Ray ray;
    private RaycastHit hit;
    /// <summary>
    /// Stays true across frames once set, until a frame where Lab3D.mouseState is 0; Update does
    /// nothing else while it is false.
    /// </summary>
    public bool GuangPingIsMoving;
    private GameObject GuangPing;
    private bool IsFirstFrameDown;
    public RectTransform WallImageLeftRect;
    // Start is called before the first frame update
    void Start()
    {
        // Update reads GuangPing every frame, so this lookup has to succeed. If the root or the
        // child path is not found, the chained calls throw instead of leaving GuangPing null.
        GuangPing = GameObject.Find("Heartbeat_Electrocaediogram").transform.Find("Canvas/SpotTogglePanel/GuangPing").gameObject;
        // Replaces any rect assigned in the Inspector with the one found at this path.
        WallImageLeftRect= GameObject.Find("Heartbeat_Electrocaediogram").transform.Find("Canvas/WallImage/WallImageLeft").GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only ever sets the flag; being on layer 8 in later frames does not clear it.
        if (GuangPing.layer == 8)
        {
            if (GuangPingIsMoving == false)
            {
                GuangPingIsMoving = true;
            }
        }
        // Runs after the layer check, so a mouseState of 0 wins within the same frame. For
        // example, with layer 8 and mouseState 0, the flag ends false and Update returns.
        if (Lab3D.mouseState == 0)
        {
            GuangPingIsMoving = false;
        }
        if (GuangPingIsMoving == false)
        {
            return;
        }
        // This is exact float equality, so d must equal the literal 0.2f or 0.1f. Any other value,
        // such as 0.15, runs neither table, and the lights keep their last state.
        if (Instance091.instance._phy_gao_091.d == 0.2f)
        {
            freshD_Two();
        }
        if (Instance091.instance._phy_gao_091.d == 0.1f)
        {
            freshD_One();
        }
    }

    /// <summary>
    /// Covers indices 8 down to 2, so both lists need at least nine entries. Index i is off when x
    /// is at or below its threshold and on otherwise. Thresholds fall as the index falls, so moving
    /// left switches the higher indices off first. For example, at x = -0.6, indices 8, 7, 6 and 5
    /// are off (-0.6 &lt;= -0.554), while 4, 3 and 2 are on (-0.6 &gt; -0.621).
    /// </summary>
    public void freshD_One()
    {
        if (GuangPing.transform.localPosition.x <= -0.438f)
        {
            // Only the left light's activeSelf is read; the right light at the same index is
            // switched with it, on the assumption that both share the same state. The check also
            // avoids calling SetActive every frame when nothing changes.
            if (Instance091.instance._phy_gao_091.ListLeftLight[8].gameObject.activeSelf)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[8].gameObject.SetActive(false);
                Instance091.instance._phy_gao_091.ListRightLight[8].gameObject.SetActive(false);
            }
        }
        else
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[8].gameObject.activeSelf == false)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[8].gameObject.SetActive(true);
                Instance091.instance._phy_gao_091.ListRightLight[8].gameObject.SetActive(true);
            }
        }
        if (GuangPing.transform.localPosition.x <= -0.466f)
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[7].gameObject.activeSelf)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[7].gameObject.SetActive(false);
                Instance091.instance._phy_gao_091.ListRightLight[7].gameObject.SetActive(false);
            }
        }
        else
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[7].gameObject.activeSelf == false)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[7].gameObject.SetActive(true);
                Instance091.instance._phy_gao_091.ListRightLight[7].gameObject.SetActive(true);
            }
        }
        if (GuangPing.transform.localPosition.x <= -0.503f)
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[6].gameObject.activeSelf)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[6].gameObject.SetActive(false);
                Instance091.instance._phy_gao_091.ListRightLight[6].gameObject.SetActive(false);
            }
        }
        else
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[6].gameObject.activeSelf == false)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[6].gameObject.SetActive(true);
                Instance091.instance._phy_gao_091.ListRightLight[6].gameObject.SetActive(true);
            }
        }
        if (GuangPing.transform.localPosition.x <= -0.554f)
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[5].gameObject.activeSelf)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[5].gameObject.SetActive(false);
                Instance091.instance._phy_gao_091.ListRightLight[5].gameObject.SetActive(false);
            }
        }
        else
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[5].gameObject.activeSelf == false)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[5].gameObject.SetActive(true);
                Instance091.instance._phy_gao_091.ListRightLight[5].gameObject.SetActive(true);
            }
        }
        // From here the thresholds are double literals, so x is widened to double for the
        // comparison.
        if (GuangPing.transform.localPosition.x <= -0.621)
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[4].gameObject.activeSelf)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[4].gameObject.SetActive(false);
                Instance091.instance._phy_gao_091.ListRightLight[4].gameObject.SetActive(false);
            }
        }
        else
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[4].gameObject.activeSelf == false)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[4].gameObject.SetActive(true);
                Instance091.instance._phy_gao_091.ListRightLight[4].gameObject.SetActive(true);
            }
        }
        if (GuangPing.transform.localPosition.x <= -0.718)
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[3].gameObject.activeSelf)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[3].gameObject.SetActive(false);
                Instance091.instance._phy_gao_091.ListRightLight[3].gameObject.SetActive(false);
            }
        }
        else
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[3].gameObject.activeSelf == false)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[3].gameObject.SetActive(true);
                Instance091.instance._phy_gao_091.ListRightLight[3].gameObject.SetActive(true);
            }
        }
        if (GuangPing.transform.localPosition.x <= -0.867)
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[2].gameObject.activeSelf)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[2].gameObject.SetActive(false);
                Instance091.instance._phy_gao_091.ListRightLight[2].gameObject.SetActive(false);
            }
        }
        else
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[2].gameObject.activeSelf == false)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[2].gameObject.SetActive(true);
                Instance091.instance._phy_gao_091.ListRightLight[2].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Covers only indices 7, 6 and 5, and index 8 is left as it was. For example, at x = -0.85,
    /// indices 7 and 6 are off (-0.85 &lt;= -0.826) and 5 is on (-0.85 &gt; -0.92). Switching d
    /// from 0.1 to 0.2 leaves indices 8 and 2 to 4 in whatever state freshD_One last set.
    /// </summary>
    public void freshD_Two()
    {
        if (GuangPing.transform.localPosition.x <= -0.747)
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[7].gameObject.activeSelf)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[7].gameObject.SetActive(false);
                Instance091.instance._phy_gao_091.ListRightLight[7].gameObject.SetActive(false);
            }
        }
        else
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[7].gameObject.activeSelf == false)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[7].gameObject.SetActive(true);
                Instance091.instance._phy_gao_091.ListRightLight[7].gameObject.SetActive(true);
            }
        }
        if (GuangPing.transform.localPosition.x <= -0.826)
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[6].gameObject.activeSelf)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[6].gameObject.SetActive(false);
                Instance091.instance._phy_gao_091.ListRightLight[6].gameObject.SetActive(false);
            }
        }
        else
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[6].gameObject.activeSelf == false)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[6].gameObject.SetActive(true);
                Instance091.instance._phy_gao_091.ListRightLight[6].gameObject.SetActive(true);
            }
        }
        // The leftmost threshold in this table. Once x passes it, all three lights this method
        // controls are off.
        if (GuangPing.transform.localPosition.x <= -0.92)
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[5].gameObject.activeSelf)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[5].gameObject.SetActive(false);
                Instance091.instance._phy_gao_091.ListRightLight[5].gameObject.SetActive(false);
            }
        }
        else
        {
            if (Instance091.instance._phy_gao_091.ListLeftLight[5].gameObject.activeSelf == false)
            {
                Instance091.instance._phy_gao_091.ListLeftLight[5].gameObject.SetActive(true);
                Instance091.instance._phy_gao_091.ListRightLight[5].gameObject.SetActive(true);
            }
        }
    }
}
