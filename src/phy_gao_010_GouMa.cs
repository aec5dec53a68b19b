/*
 * Lets a draggable piece be dropped onto the object named chuan_guan and then carried along with
 * it. Each frame, Update moves the piece with the carrier while it is attached. While mouseState
 * is 1 and the piece is on layer 8, Update detaches it and holds it still. On release, the piece
 * either snaps to a name-specific offset beside the carrier or goes back to its starting position.
 * Update also moves the lower bound of the attached TCControler depending on where the piece sits.
 * Attaching and detaching both report to phy_gao_010.instance.UpdateGouMaNum.
 */
using UnityEngine;

public partial class phy_gao_010_GouMa : MonoBehaviour
{
    public bool onTheCar = false;
    public static int gouMaNum = 0;
    Transform xiaoche;
    public float offsetXToXiaoChe;
    public float offsetYToXiaoChe;
    Transform car;
    Vector3 offset, resetPos;
    BoxCollider boxCollider;
    Rigidbody rigid;
    TCControler tcControler;
    private void Start()
    {
        gouMaNum = 0;
        xiaoche = GameObject.Find("chuan_guan").transform;
        onTheCar = false;
        // The spawn position is where a piece returns when it is released away from the carrier.
        resetPos = transform.position;
        offsetXToXiaoChe = 0.03f;
        offsetYToXiaoChe = 0.03f;
        boxCollider = GetComponent<BoxCollider>();
        rigid = GetComponent<Rigidbody>();
        tcControler = GetComponent<TCControler>();
    }
    private void Update()
    {
        if (Lab3D.mouseState == 0)
        {
            gameObject.layer = 0;
        }
        // Following happens before the early return below, so an attached piece keeps riding along
        // even while isSelectLookMove is set.
        if (onTheCar)
        {
            transform.position = xiaoche.position + offset;
        }
        if (phy_gao_010.instance.isSelectLookMove)
        {
            return;
        }
        if (gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Picking up an attached piece detaches it and updates the count, so the count changes
            // on both attach and detach.
            if (onTheCar)
            {
                onTheCar = false;
                phy_gao_010.instance.UpdateGouMaNum();
            }
            //抓取物不动
            rigid.velocity = new Vector3(0, 0, 0);
            rigid.angularVelocity = new Vector3(0, 0, 0);
            //抓取物右平放正
            transform.rotation = Quaternion.Euler(-90, 0, 0);
        }
        if (Lab3D.mouseState == 0 && !onTheCar)
        {
            // The attach window is within ±0.03 of the carrier in x and below the carrier's y plus
            // 0.03, with no lower y limit. For example, with the carrier at x 0.10, a piece
            // released at x 0.12 attaches, while one at x 0.14 goes back to resetPos.
            if (transform.position.x < xiaoche.position.x + offsetXToXiaoChe && transform.position.x > xiaoche.position.x - offsetXToXiaoChe
                 && transform.position.y < xiaoche.position.y + offsetYToXiaoChe)
            {
                // Names that are not listed leave offset at its previous value.
                if (name == "djz1")
                {
                    offset = new Vector3(-0.019f, 0.0007f, 0.0132f);
                }
                else if (name == "djz2")
                {
                    offset = new Vector3(-0.019f, 0.0007f, -0.0138f);
                }
                else if (name == "jq_djz1")
                {
                    offset = new Vector3(0.02f, 0.0007f, 0.0132f);
                }
                else if (name == "jq_djz2")
                {
                    offset = new Vector3(0.02f, 0.0007f, -0.0138f);
                }
                transform.position = xiaoche.position + offset;
                onTheCar = true;
                phy_gao_010.instance.UpdateGouMaNum();
            }
            else
            {
                transform.position = resetPos;
            }
        }
        Vector3 tempMin = tcControler.min;
        // The lower bound's y is 0.012 outside x ±0.5 and 0.032 inside it. It rises to 0.055 when
        // the piece is 0.05 to 0.2 to the right of the carrier; for example, carrier at 0.1 and
        // piece at 0.2 gives 0.055.
        if (transform.position.x > -0.5f && transform.position.x < 0.5f)
        {
            tcControler.min = new Vector3(-1, 0.032f, 0);
            if (transform.position.x < xiaoche.position.x + 0.2f && transform.position.x > xiaoche.position.x + 0.05f)
            {
                tcControler.min = new Vector3(-1, 0.055f, 0);
            }
        }
        else
        {
            tcControler.min = new Vector3(-1, 0.012f, 0);
        }
        //重置HingeJoint
        if (tcControler.min != tempMin)
        {
            tcControler.Refresh();
        }
    }
    /// <summary>
    /// While the piece rests unattached against chuan_guan with mouseState 0, this only records the
    /// carrier and the per-name offset; the attaching itself happens in Update.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name != "chuan_guan")
        {
            return;
        }
        if (onTheCar)
        {
            return;
        }
        if (Lab3D.mouseState != 0)
            return;
        car = other.transform;
        if (name == "djz1")
        {
            offset = new Vector3(-0.019f, 0.0007f, 0.0132f);
        }
        else if (name == "djz2")
        {
            offset = new Vector3(-0.019f, 0.0007f, -0.0138f);
        }
        else if (name == "jq_djz1")
        {
            offset = new Vector3(0.02f, 0.0007f, 0.0132f);
        }
        else if (name == "jq_djz2")
        {
            offset = new Vector3(0.02f, 0.0007f, -0.0138f);
        }
    }
}
