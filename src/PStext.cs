/*
 * Moves LightSpot and WaterPS to the point where this object's particles last struck a collider.
 * OnParticleCollision stores that point and Update copies it onto both transforms each frame.
 * Vector3.zero stands for "no hit yet", so nothing moves before the first collision.
 */
using UnityEngine;

public partial class PStext : MonoBehaviour
{
	public ParticleSystem part = default;

    private ParticleCollisionEvent[] collisionEvent = default;

	private int safelengh = default;

    public Transform LightSpot = default;

    public Transform WaterPS = default;

    private Vector3 LightSoptPos;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
	{
		part = GetComponent<ParticleSystem>();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Update()
    {
        if (LightSoptPos != Vector3.zero)
        {
            LightSpot.position = LightSoptPos;
            WaterPS.position = LightSoptPos;
        }
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnParticleCollision(GameObject other)
    {
        // The array is sized from the event count for this collision, and only its first entry is
        // read.
        safelengh = part.GetSafeCollisionEventSize();
        collisionEvent = new ParticleCollisionEvent[safelengh];
        part.GetCollisionEvents(other, collisionEvent);
        LightSoptPos = collisionEvent[0].intersection;
    }

}
