using UnityEngine;
public class QuitTiShi_S : MonoBehaviour
{
    float startTime;
    // Use this for initialization
    void Start()
    {
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Destroys its own GameObject two seconds after Start, in scaled game time.
        if (Time.time - startTime >= 2)
        {
            Destroy(base.gameObject);
        }
    }
}
