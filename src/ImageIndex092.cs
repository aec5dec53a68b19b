using UnityEngine;

// The index of a ring image in lab 092, read from the ring nearest the
// cylinder (DataCtrl092.WorkOutCurrIndex). Set per ring in the scene; 0 unless set.
public class ImageIndex092 : MonoBehaviour
{
    public int ImageIndex;
}
