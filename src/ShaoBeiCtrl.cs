/*
 * Puts this object back at its start position when the mouse is released after a press while
 * phygao090.ShaoBei was on layer 8. It also removes the object and calls AddWater when it enters a
 * trigger with one particular name. Update reads Lab3D.mouseState each frame, and CurrPos is
 * captured once in Start.
 */
using UnityEngine;
using DG.Tweening;
using EncryptedStrings = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public partial class ShaoBeiCtrl : MonoBehaviour
{
    public phy_gao_090 phygao090 = default;

    private bool ClickMove = default;

    private bool IsFirstFrameUp = default;
    private Vector3 CurrPos;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
    {
        CurrPos = transform.position;
        ClickMove = false;
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Update()
    {
        if (Lab3D.mouseState == 1 && phygao090.ShaoBei.layer == 8)
        {
            ClickMove = true;
        }

        // IsFirstFrameUp is set on every frame with mouseState 1 and cleared here, so the reset
        // runs only once per release. The TCControler's localPosition is reset as well, so it
        // agrees with the transform.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;
            if (ClickMove)
            {
                transform.position = CurrPos;
                transform.GetComponent<TCControler>().localPosition = CurrPos;
                ClickMove = false;
            }
        }

        if (Lab3D.mouseState == 1)
        {
            IsFirstFrameUp = true;
        }
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnTriggerEnter(Collider other)
    {
        if (other.name == EncryptedStrings.Get(84670))
        {
            // The collider is switched off and the object hidden before AddWater runs, so this
            // trigger cannot fire a second time.
            transform.GetComponent<BoxCollider>().enabled = false;
            gameObject.SetActive(value: false);
            phygao090.AddWater();
        }
    }
}
