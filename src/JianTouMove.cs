/*
 * Every second the object tweens along local Z to MoveZ over one second, then snaps back to the
 * local position recorded in Start.
 */
using UnityEngine;
using DG.Tweening;
public partial class JianTouMove : MonoBehaviour
{
    Tweener T_tween;
    public float MoveZ;
    Vector3 RecordPos;
    void Start()
    {
        InvokeRepeating("Move", 0f, 1);
        RecordPos = transform.localPosition; 
    }
    void Move()
    {
        T_tween = transform.DOLocalMoveZ(MoveZ, 1);
        T_tween.Play();

        T_tween.OnComplete(ResetPos);
    }
    void ResetPos()
    {
        transform.localPosition = RecordPos;
    }
}
