/*
 * Holds one float N, which other code sets through ChangeZheSheLv.
 */
using UnityEngine;

public class ZheSheLv_S : MonoBehaviour
{ 
	public float N;
	public void ChangeZheSheLv(float n)
	{
		N=n;
	}
}
