/*
 * Keeps a 3D follow object lined up with the "PanelTitle" child of this panel, so that moving the
 * follow object drags the whole panel with it. Start creates the follow object from a resource if
 * none is assigned. Each frame while CameraMain_S.IsChange is set, the vertical offset between the
 * title and this root is recorded. The root tracks the follow object only while Lab3D.mouseState
 * is 1 and the object is on layer 8. Otherwise the follow object is snapped back onto the title.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GALRATIXMoveCtrl : MonoBehaviour 
{
    public GameObject CubeFollow;
    public Transform _PanelTitle;
    public bool TBFollow = false;
    private float DeleY = 0;
    #region//----------------------------------------------------------

    void Start()
    {
        _PanelTitle = transform.Find("PanelTitle");
        if (CubeFollow == null)
        {
            // A newly created cube returns here unpositioned; placement is left to Update and
            // RefreshPos once the camera mode is active.
            CubeFollow = CreateFollowCube();
            return;
        }
        CubeFollow.transform.position = _PanelTitle.position;
    }
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            // Example: title at y=5 and root at y=3 gives DeleY 2, so the root is kept 2 units
            // below the follow object and the title stays on it.
            DeleY = _PanelTitle.transform.position.y - transform.position.y;
            if (CubeFollow.activeSelf == false)
            {
                CubeFollow.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                StartCoroutine(RefreshPos());
            }
            if (Lab3D.mouseState == 1)
            {
                if (CubeFollow.layer == 8)
                {
                    TBFollow = true;
                }
            }
            else
            {
                TBFollow = false;
                CubeFollow.transform.position = _PanelTitle.position;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Outside the camera mode, a left-button release stores the root position in the
            // follow object's TCControler.
            CubeFollow.transform.GetComponent<TCControler>().localPosition = transform.position;
        }
        if (TBFollow == true)
        {
            transform.position = CubeFollow.transform.position - new Vector3(0, DeleY, 0);
        }
        if (Lab3D.mouseState == 0)
        {
            CubeFollow.gameObject.layer = 0;
        }
    }
    GameObject CreateFollowCube()
    {
        GameObject bb = Instantiate(Resources.Load < GameObject>("Models/TBFollowObj"));
        // The rect size is scaled by 0.0035, so a 400 by 60 title gives 1.4 by 0.21, with almost
        // no depth.
        bb.transform.localScale = new Vector3(_PanelTitle.GetComponent<RectTransform>().rect.width * 0.0035f, _PanelTitle.GetComponent<RectTransform>().rect.height * 0.0035f, 0.0000001f);
        return bb;
    }
    IEnumerator RefreshPos()
    {
        // The offset and position are measured again 0.1 s after activation.
        yield return new WaitForSeconds(0.1f);
        DeleY = _PanelTitle.transform.position.y - transform.position.y;
        CubeFollow.transform.position = _PanelTitle.position;
    }
    #endregion
}
