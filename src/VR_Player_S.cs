using UnityEngine;

/// <summary>
/// Holds an unused path field. Start and Update are empty, so attaching it changes nothing.
/// </summary>
public class VR_Player_S : MonoBehaviour {

    private string path;

    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Start () {
		
	}
	
	// Update is called once per frame
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Update () {

    }
}
