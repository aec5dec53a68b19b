using UnityEngine;

public class MouseLook : MonoBehaviour
{
    GameObject Cam;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Cam)
        {
            this.gameObject.transform.rotation = Cam.transform.rotation;
        }
        else
        {
            // The name lookup repeats every frame until a "MainCamera" object exists.
            Cam = GameObject.Find("MainCamera");
        }
    }
}
