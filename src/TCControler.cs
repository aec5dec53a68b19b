/*
 * Mirrors this object's inspector settings into a Lab3D.TranslateControl entry in the shared
 * Lab3D.tranCtrls list, added in Awake, updated by Refresh and removed by RemoveTC. While the
 * object is tagged "TC", Update holds its local position at a cached value, except while it is on
 * the ContactUI layer, when the cache follows the transform instead. Refresh works only after
 * Awake has registered an entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TCControler : MonoBehaviour
{
    public int tcType;
    public bool isLocal;
    public bool isCheckMinMax;
    public Vector3 min, max, lineBegin, lineEnd, tcPosition, tcRotate, localPosition;
    private void Awake()
    {
        // Each Awake adds a new entry, so the list gains one per enabled component instance.
        Lab3D.TranslateControl tranControl = new Lab3D.TranslateControl();
        tranControl.gameObject = gameObject;
        tranControl.type = tcType;
        tranControl.isLocal = isLocal;
        tranControl.isCheckMinMax = isCheckMinMax;
        tranControl.min = min;
        tranControl.max = max;
        tranControl.lineBegin = lineBegin;
        tranControl.lineEnd = lineEnd;
        tranControl.position = tcPosition;
        tranControl.rotate = tcRotate;

        tranControl.max.z = max.z;
        tranControl.max.y = max.y;

        Lab3D.tranCtrls.Add(tranControl);
    }
    private void Start()
    {
        // Seeds the cache that Update restores each frame.
        localPosition = gameObject.transform.localPosition;
    }

    private void Update()
    {
        if (gameObject.tag != "TC")
        {
            return;
        }

        // On the ContactUI layer the object may move and its new position is recorded; on any
        // other layer, moves are undone each frame.
        if (gameObject.layer == LayerMask.NameToLayer("ContactUI"))
        {
            localPosition = gameObject.transform.localPosition;
            return;
        }
        gameObject.transform.localPosition = localPosition;
    }

    public void Refresh()
    {
        // No entry is found once RemoveTC has run, so later calls change nothing.
        Lab3D.TranslateControl tc = Lab3D.FindTCByGameObject(gameObject);
        if (tc == null)
        {
            return;
        }
        tc.type = tcType;
        tc.isLocal = isLocal;
        tc.isCheckMinMax = isCheckMinMax;
        tc.min = min;
        tc.max = max;
        tc.lineBegin = lineBegin;
        tc.lineEnd = lineEnd;
        tc.position = tcPosition;
        tc.rotate = tcRotate;

        tc.max.z = max.z;
        tc.max.y = max.y;
    }

    public void RemoveTC()
    {
        for (int i = 0; i < Lab3D.tranCtrls.Count; ++i)
        {
            if (Lab3D.tranCtrls[i].gameObject == null)
            {
                continue;
            }
            // Entries are matched by object reference, so only this object's entry is
            // removed.
            if (Lab3D.tranCtrls[i].gameObject == gameObject)
            {
                // Returning right after the removal keeps the loop off the shifted list, and only
                // the first matching entry is removed.
                Lab3D.tranCtrls.Remove(Lab3D.tranCtrls[i]);
                return;
            }
        }
    }
}
