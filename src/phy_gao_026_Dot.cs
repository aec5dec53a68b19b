/*
 * Jostles a physics dot with random sideways pushes once it is locked by a clamp trigger, reading
 * shared state from the singleton phy_gao_026.instance each frame. Which clamps (jiaZiZheng,
 * jiaZiFu) must report isLock before a push depends on the name of the shown setup object. The
 * trigger callbacks set the dot's own lock: touching "jiazi2" locks it at once, while touching
 * "jiazi1" first counts physics steps. While the speed slider is at zero or below, the dot is
 * stopped every frame.
 */
using UnityEngine;
using System.Collections;

public class phy_gao_026_Dot : MonoBehaviour {

    /// <summary>
    /// Cached in Start; Update and Move use it, so Start must run before them.
    /// </summary>
    private Rigidbody rigid;

    public bool isLock;
    public bool isCountDown;

    public float speed;
    /// <summary>
    /// Counts OnTriggerStay calls inside "jiazi1"; only Start resets it, so a later count resumes
    /// from its old value.
    /// </summary>
    public int countDown;


    // Use this for initialization
    void Start () {
        countDown = 0;
        rigid = GetComponent<Rigidbody>();
        isCountDown = false;
        isLock = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (phy_gao_026.instance.speedSlider.value > 0)
        {
            // With both clamps locked, only the "dxy1" setup moves the dot here; "ptdj", which
            // needs both clamps, goes on to its own check below, and every other setup returns.
            if (phy_gao_026.instance.jiaZiZheng.GetComponent<phy_gao_026_JiaZi>().isLock
                    && phy_gao_026.instance.jiaZiFu.GetComponent<phy_gao_026_JiaZi>().isLock
                    && phy_gao_026.instance.showObj.name != "ptdj")
            {
                if (phy_gao_026.instance.showObj.name == "dxy1")
                { }
                else
                {
                    return;
                }
                if (phy_gao_026.instance.jiaZiFu.GetComponent<phy_gao_026_JiaZi>().isLock)
                {
                    Move();
                }
                return;
            }
            // A locked dot at rest is not pushed, because the velocity test fails while it stays
            // still.
            if (isLock && rigid.velocity != Vector3.zero)
            {
                switch (phy_gao_026.instance.showObj.name)
                {
                    case "sdy3":
                        if (!phy_gao_026.instance.jiaZiZheng.GetComponent<phy_gao_026_JiaZi>().isLock)
                        {
                            return;
                        }
                        Move();
                        break;
                    case "dxy1":
                        Move();
                        break;
                    case "dxy2":
                        if (!phy_gao_026.instance.jiaZiFu.GetComponent<phy_gao_026_JiaZi>().isLock)
                        {
                            return;
                        }
                        Move();
                        break;
                    case "ptdj":
                        if (phy_gao_026.instance.jiaZiZheng.GetComponent<phy_gao_026_JiaZi>().isLock
                            && phy_gao_026.instance.jiaZiFu.GetComponent<phy_gao_026_JiaZi>().isLock)
                        {

                        }
                        else
                        {
                            return;
                        }
                        if (phy_gao_026.instance.jiaZiZheng.GetComponent<phy_gao_026_JiaZi>().isLock)
                        {
                            Move();
                        }
                        break;
                    // This case checks the clamp before pushing the dot in this setup.
                    case "sdy2":
                        if (!phy_gao_026.instance.jiaZiZheng.GetComponent<phy_gao_026_JiaZi>().isLock)
                        { return; }
                        Move();
                        break;
                    case "dxy3":
                        if (!phy_gao_026.instance.jiaZiFu.GetComponent<phy_gao_026_JiaZi>().isLock)
                        { return; }
                        Move();
                        break;
                }
            }
        }
        else
        {
            // Zeroing every frame keeps the dot still for as long as the slider stays at or below
            // zero, locked or not.
            rigid.velocity = Vector3.zero;
        }

    }

    private void Move()
    {
        // Each component is drawn from [-dotMoveSpeed, dotMoveSpeed] and y stays 0, so pushes stay
        // horizontal; with dotMoveSpeed 2, one frame can change x and z by up to 2 units per
        // second each. VelocityChange ignores mass.
        rigid.AddForce(new Vector3(Random.RandomRange(-phy_gao_026.instance.dotMoveSpeed, phy_gao_026.instance.dotMoveSpeed),
            0, Random.RandomRange(-phy_gao_026.instance.dotMoveSpeed, phy_gao_026.instance.dotMoveSpeed)),ForceMode.VelocityChange);
    }

    public void OnTriggerEnter(Collider other)
    {
        // Entering "jiazi1" only starts the count, while entering "jiazi2" locks immediately.
        if(other.gameObject.name == "jiazi1")
        {
            isCountDown = true;
        }
        else if(other.gameObject.name == "jiazi2")
        {
            isLock = true;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        // Once locked, the dot stays locked; nothing in these callbacks clears isLock.
        if (isLock) return;
        if (other.gameObject.name == "jiazi1")
        {
            if (isCountDown)
            {
                countDown++;
                // Stay callbacks run per physics step, so 50 of them take about one second at a
                // 0.02 s fixed step.
                if(countDown >= 50)
                {
                    isLock = true;
                    isCountDown = false;
                }
            }
            else
            {
                // Inside "jiazi1" with no count running, the dot locks on this step.
                isLock = true;
            }
        }
    }

    private IEnumerable CountDown()
    {
        yield return new WaitForSeconds(0.5f);
        isCountDown = false;
        isLock = true;
    }

    private IEnumerable SetIsLockTrue()
    {
        yield return new WaitForSeconds(0.04f);
        isLock = true;
    }

}
