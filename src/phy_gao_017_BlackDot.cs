/*
 * Toggles the highlight of one landing dot and shows its measurements. A click while the dot is on
 * layer 8 flips isgaoliang, adjusts the shared count phy_gao_017_VirtualBall.gaoliangNum, resets
 * the layer and ShowLine.UseObj, and blocks further toggles for 0.5 seconds through a coroutine.
 * While highlighted, the dot switches to the gaoliang material and shows its offset from zeroZero
 * as text and as two scaled bars. It also writes a speed computed from that offset into both info
 * panels, and when the count is zero the panels show a placeholder instead.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_017_BlackDot : MonoBehaviour
{
    public Material gaoliang, black;
    public Transform zeroZero;
    public Transform InfoPanel,vrInfoPanel;
    public bool isgaoliang;
    public bool canChangeGaoLiang;
    TextMesh text;
    Transform VirtualX, VirtualY;
    private void Start()
    {
        // black is replaced by the child's current material, so removing the highlight restores
        // whatever the dot started with.
        black = transform.GetChild(0).GetComponent<MeshRenderer>().material;
        text = transform.GetChild(1).GetChild(0).GetComponent<TextMesh>();
        VirtualX = transform.GetChild(2);
        VirtualY = transform.GetChild(3);
        canChangeGaoLiang = true;
        isgaoliang = false;
    }

    private void Update()
    {
        // Once the shared count reaches 2, a highlighted dot that is not on layer 8 drops its own
        // highlight and decrements the count, which keeps the number of highlighted dots down.
        if (isgaoliang && phy_gao_017_VirtualBall.gaoliangNum == 2 && gameObject.layer != 8)
        {
            isgaoliang = false;
            phy_gao_017_VirtualBall.gaoliangNum--;
        }

        if (canChangeGaoLiang)
        {
            if (gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                if (!isgaoliang)
                {
                    phy_gao_017_VirtualBall.gaoliangNum++;
                    isgaoliang = true;
                }
                else
                {
                    isgaoliang = false;
                    phy_gao_017_VirtualBall.gaoliangNum--;
                }
                gameObject.layer = 0;
                ShowLine.UseObj = null;
                canChangeGaoLiang = false;
                StartCoroutine(SetCanChangeGaoLiangTrue());
            }
        }
        else
        {
            // During the 0.5 second lockout, a layer 8 hover is undone without toggling.
            if (gameObject.layer == 8)
            {
                gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        if (isgaoliang)
        {
            transform.GetChild(0).GetComponent<MeshRenderer>().material = gaoliang;
            text.transform.gameObject.SetActive(true);
            VirtualX.gameObject.SetActive(true);
            VirtualY.gameObject.SetActive(true);
            InfoPanel.gameObject.SetActive(true);
            // Offsets are measured to the right of and below zeroZero and multiplied by 100, so a
            // dot 0.15 right and 0.2 below shows (15,20).
            text.text = string.Format("({0},{1})", (transform.position.x - zeroZero.position.x) * 100, (zeroZero.position.y - transform.position.y) * 100);
            // The bars use the same offsets multiplied by 10.
            VirtualX.localScale = new Vector3(VirtualX.localScale.x, (transform.position.x - zeroZero.position.x) * 10, VirtualX.localScale.z);
            VirtualY.localScale = new Vector3(VirtualY.localScale.x, (zeroZero.position.y - transform.position.y) * 10, VirtualY.localScale.z);
            // Speed is x / sqrt(2y / 9.81). For x 0.15 and y 0.2, t is about 0.202 and the value
            // is about 0.743.
            InfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(phy_gao_017_VirtualBall.ChuiZhiWuChaZhi, (transform.position.x - zeroZero.position.x) / Mathf.Sqrt(2f * (zeroZero.position.y - transform.position.y) / 9.81f));
            vrInfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(phy_gao_017_VirtualBall.ChuiZhiWuChaZhi, (transform.position.x - zeroZero.position.x) / Mathf.Sqrt(2f *(zeroZero.position.y - transform.position.y) / 9.81f));
        }
        else
        {
            text.transform.gameObject.SetActive(false);
            VirtualX.gameObject.SetActive(false);
            VirtualY.gameObject.SetActive(false);
            transform.GetChild(0).GetComponent<MeshRenderer>().material = black;
        }

        // This check runs after the highlight branch, so with nothing highlighted it overwrites
        // any panel text.
        if (phy_gao_017_VirtualBall.gaoliangNum == 0)
        {
            InfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(phy_gao_017_VirtualBall.ChuiZhiWuChaZhi, "无");
            vrInfoPanel.GetChild(0).GetComponent<Text>().text = string.Format(phy_gao_017_VirtualBall.ChuiZhiWuChaZhi, "无");
        }
    }

    /// <summary>
    /// Started after every toggle, it re-enables toggling 0.5 seconds later.
    /// </summary>
    IEnumerator SetCanChangeGaoLiangTrue()
    {
        yield return new WaitForSeconds(0.5f);

        canChangeGaoLiang = true;
    }
}
