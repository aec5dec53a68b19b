/*
 * Snaps its parent onto the trigger with the matching name when the parent is on layer 8 and
 * Lab3D.mouseState is 1, then puts the parent on layer 0 and sets ShowLine.IsResUse.
 */
using UnityEngine;

public class phy_gao_014_BlockMove : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.name == "方块反")
        {
            if (transform.parent.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    transform.parent.position = other.transform.position;
                    // Raising the parent by diffh brings this child's height level with the
                    // trigger.
                    float diffh = transform.parent.position.y - transform.position.y;
                    transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y + diffh, transform.parent.position.z);
                    transform.parent.gameObject.layer = 0;
                    ShowLine.IsResUse = true;
                }
            }
        }
    }
}
