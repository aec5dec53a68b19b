using UnityEngine;

public class phy_gao_014_CoordinateSystemZero : MonoBehaviour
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
        // Only fires while the parent is still on layer 8 and the mouse state is 1, so a placed
        // object is not moved again.
        if (other.name == "方块正")
        {
            if (transform.parent.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    // The parent's origin goes straight onto the target with no height correction,
                    // unlike the block snap.
                    transform.parent.position = other.transform.position;
                    transform.parent.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
            }
        }
    }
}
