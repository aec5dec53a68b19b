/*
 * Pressing T flips Enabled and copies it into the static MegaModifiers.ThreadingOn switch.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MegaToggleMultiCore : MonoBehaviour
{
	private bool Enabled;

	[MethodImpl (MethodImplOptions.NoInlining)]
	private void Start()
     {
         // Enabled starts false, so Start turns threading off.
         MegaModifiers.ThreadingOn = Enabled;
     }
    	
	[MethodImpl (MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.T))
		{
			Enabled = !Enabled;
			MegaModifiers.ThreadingOn = Enabled;
		}
	}
}
