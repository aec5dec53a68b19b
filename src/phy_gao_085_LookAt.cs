using UnityEngine;

public class phy_gao_085_LookAt : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Copies the camera's rotation rather than aiming at it, so labels stay parallel to the
        // view.
        transform.rotation = Camera.main.transform.rotation;
    }
}
