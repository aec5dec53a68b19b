using UnityEngine;

/// <summary>
/// Empty marker component. VR_Hight tests for it to decide whether a used object is highlighted.
/// </summary>
public class VRGameObject : MonoBehaviour {

    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Start () {
		
	}
	
	// Update is called once per frame
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Update () {
		
	}
}
