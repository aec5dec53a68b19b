/*
 * Deforms this mesh through a 2x2x2 free-form lattice each frame while it carries a given tag,
 * then hides the mesh and restores the lattice. The phases depend on the x of lattice point
 * (0,0,0). Below 0.75, the x=0 face slides along x and also squeezes in y once past 0.55. Below
 * 0.95, more corners move in x, y and z. Past that, the renderer is disabled, the lattice is reset
 * and the tag is changed.
 */
using UnityEngine;
using DG.Tweening;
using EncryptedStrings = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public class shaobeileidandaoshui : MonoBehaviour
{
    private MegaFFD2x2x2 ffd2X2X2 = default;

	/// <summary>
	/// Rates in lattice units per second for the x, y and z moves. speedy is divided by 2.5 during
	/// the first phase.
	/// </summary>
	public float speedx = default;

	public float speedy = default;

	public float speedz = default;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
    {
        ffd2X2X2 = transform.GetComponent<MegaFFD2x2x2>();
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Update()
    {
        if (!transform.CompareTag(EncryptedStrings.Get(84876)))
        {
            return;
        }

        // Worked example from the reset value 0 with speedx 0.5. The point passes 0.55 after 1.1
        // s, 0.75 after 1.5 s and 0.95 after 1.9 s. So the slower squeeze lasts 0.4 s and the
        // second phase another 0.4 s.
        if (ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].x < 0.75f)
        {
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].x += speedx * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 1)].x += speedx * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)].x += speedx * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 1)].x += speedx * UnityEngine.Time.deltaTime;

            if (ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].x > 0.55f)
            {
                // With a positive speedy, the four corners with middle index 0 rise and the four
                // with middle index 1 drop by the same amount, which flattens the lattice
                // vertically.
                ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].y += speedy / 2.5f * UnityEngine.Time.deltaTime;
                ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 1)].y += speedy / 2.5f * UnityEngine.Time.deltaTime;
                ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 1)].y += speedy / 2.5f * UnityEngine.Time.deltaTime;
                ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 0)].y += speedy / 2.5f * UnityEngine.Time.deltaTime;
                ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)].y -= speedy / 2.5f * UnityEngine.Time.deltaTime;
                ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 1)].y -= speedy / 2.5f * UnityEngine.Time.deltaTime;
                ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 1)].y -= speedy / 2.5f * UnityEngine.Time.deltaTime;
                ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 0)].y -= speedy / 2.5f * UnityEngine.Time.deltaTime;
            }
        }
        else if (ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].x < 0.95f)
        {
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].x += speedx * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 1)].x += speedx * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)].x += speedx * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 1)].x += speedx * UnityEngine.Time.deltaTime;

            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].y += speedy * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 1)].y += speedy * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 1)].y += speedy * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 0)].y += speedy * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)].y -= speedy * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 1)].y -= speedy * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 1)].y -= speedy * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 0)].y -= speedy * UnityEngine.Time.deltaTime;

            // Only the far corners with last index 0 move back in x, while the whole last-index-0
            // face moves along z, which skews the shape.
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 0)].x -= speedx * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 0)].x -= speedx * UnityEngine.Time.deltaTime;

            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].z += speedz * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)].z += speedz * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 0)].z += speedz * UnityEngine.Time.deltaTime;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 0)].z += speedz * UnityEngine.Time.deltaTime;
        }
        else
        {
            // Puts the eight corners back on a cube spanning 0 to 2 on each axis and changes the
            // tag. The tag test at the start of Update then stops further deformation, unless the
            // new tag equals the one it checks.
            transform.GetComponent<MeshRenderer>().enabled = false;
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)] = new Vector3(0f, 0f, 0f);
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 1)] = new Vector3(0f, 0f, 2f);
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)] = new Vector3(0f, 2f, 0f);
            ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 1)] = new Vector3(0f, 2f, 2f);
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 0)] = new Vector3(2f, 0f, 0f);
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 1)] = new Vector3(2f, 0f, 2f);
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 0)] = new Vector3(2f, 2f, 0f);
            ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 1)] = new Vector3(2f, 2f, 2f);
            transform.tag = EncryptedStrings.Get(84890);
        }
	}
}
