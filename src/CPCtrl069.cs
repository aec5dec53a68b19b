/*
 * Every frame, turns CP000 and CP002 to face CP001's position.
 */
using UnityEngine;

public class CPCtrl069 : MonoBehaviour
{
    public GameObject CP000, CP001, CP002;

    void Start()
    {
    }

    void Update()
    {
        CP000.transform.LookAt(CP001.transform);
        CP002.transform.LookAt(CP001.transform);
    }
}
