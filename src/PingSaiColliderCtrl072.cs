/*
 * Reacts to one named collider entering its trigger: it moves this object to another layer, clears
 * ShowLine.UseObj, repositions the CP001 TCControler and stops WaterNotHotPS on the scene's
 * phy_gao_072 component.
 */
using System.Runtime.CompilerServices;
using cH8IXcwQY4Peh2qpAn;
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class PingSaiColliderCtrl072 : MonoBehaviour
{
	private phy_gao_072 _phy_gao_072 = null;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public PingSaiColliderCtrl072()
	{
		xrUtBVoaXtCT6B0w6a.jJ3ZUugzlbB5O();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// OnTriggerEnter depends on this lookup; if the named object is missing, the GetComponent
		// call throws here.
		_phy_gao_072 = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(58288)).GetComponent<phy_gao_072>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnTriggerEnter(Collider other)
	{
		if (other.name != DyyVDbaRvM1YfIq9il.KX0HrYNeb(76156))
		{
			return;
		}
		base.gameObject.layer = LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1234));
		ShowLine.UseObj = null;
		_phy_gao_072.CP001.GetComponent<TCControler>().localPosition = new Vector3(-63.4f, 80.1f, 0f);
		_phy_gao_072.WaterNotHotPS.Stop();
	}
}
