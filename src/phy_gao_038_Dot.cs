/*
 * A trigger sphere that locks itself the first time a matching collider from the shared
 * controller's current refresh object touches it. Both trigger callbacks run the same test, only
 * while phy_gao_038_old.instance allows collisions; a match sets isLock and disables the sphere
 * collider.
 */
using UnityEngine;

public class phy_gao_038_Dot : MonoBehaviour
{
	public SphereCollider sphereCollider;
	public bool isLock;
	public bool isCountDown;
	public int countDown;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
	{
		isLock = false;
		isCountDown = false;
		countDown = 0;
		sphereCollider = GetComponent<SphereCollider>();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnTriggerEnter(Collider other)
	{
		if (!phy_gao_038_old.instance.canCollision)
		{
			return;
		}
		bool hit = false;
		// The two accepted names are matched against different ancestors: the first against its
		// grandparent, the second against its direct parent, each compared by name with
		// refreshTra.
		if (other.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(56972) && other.gameObject.transform.parent.parent.name == phy_gao_038_old.instance.refreshTra.name)
		{
			hit = true;
		}
		else if (other.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(56984) && other.gameObject.transform.parent.name == phy_gao_038_old.instance.refreshTra.name)
		{
			hit = true;
		}
		if (hit)
		{
			isLock = true;
			// With the collider disabled, no further trigger callbacks arrive, so locking happens
			// once.
			sphereCollider.enabled = false;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnTriggerStay(Collider other)
	{
		if (!phy_gao_038_old.instance.canCollision)
		{
			return;
		}
		bool hit = false;
		// The Stay check repeats the Enter test so that a collider already overlapping when
		// canCollision turns true still locks the dot.
		if (other.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(56972) && other.gameObject.transform.parent.parent.name == phy_gao_038_old.instance.refreshTra.name)
		{
			hit = true;
		}
		else if (other.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(56984) && other.gameObject.transform.parent.name == phy_gao_038_old.instance.refreshTra.name)
		{
			hit = true;
		}
		if (hit)
		{
			isLock = true;
			sphereCollider.enabled = false;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public phy_gao_038_Dot()
	{
	}
}
