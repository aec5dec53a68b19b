/*
 * Reacts to this object touching named objects by changing shared state on the phy_gao_074
 * component, such as CP001's tag, velocity and position. It then hands control back through Lab3D
 * and clears ShowLine.UseObj.
 */
using UnityEngine;

public class PingSaiColliderCtrl : MonoBehaviour
{
	private Rigidbody SelfRigid;
	private phy_gao_074 _phy_gao_074;
	void Start()
	{
		if (this.name == "CPR1")
		{
			SelfRigid = this.transform.GetComponent<Rigidbody>();
		}

		// This is looked up by object name once, and both handlers below go through this
		// reference, so that object must exist when Start runs.
		_phy_gao_074 = GameObject.Find("_phy_gao_074").GetComponent<phy_gao_074>();
	}

	public void OnTriggerEnter(Collider other)
    {
		if (other.name == "PingSai")
        {
			_phy_gao_074.CP001.tag = "CP018";
			_phy_gao_074.PingSaiMove = true;
			_phy_gao_074.CP001Rigid.velocity = Vector3.zero;
			// Control is handed back only if the first entry of ListPS is playing at the moment of
			// contact.
			if (_phy_gao_074.ListPS[0].isPlaying)
            {
				Lab3D.UpdatePlayerAndPlayerControl();
				ShowLine.UseObj = null;
			}
        }
		else if(_phy_gao_074.CP001.CompareTag("CP018"))
        {
			Lab3D.UpdatePlayerAndPlayerControl();
			ShowLine.UseObj = null;
		}
	}

	public void OnCollisionEnter(Collision collision)
    {
		if (collision.collider.name == "HuiITM")
        {
			// The position is saved before CP001 is lifted to local y 6.
			_phy_gao_074.CP001.GetComponent<TCControler>().localPosition = _phy_gao_074.CP001.transform.localPosition;
			_phy_gao_074.CP001.tag = "CP018";

			SelfRigid.useGravity = false;
			if (SelfRigid.useGravity == false)
			{
				Lab3D.UpdatePlayerAndPlayerControl();
			}
			_phy_gao_074.CP001.transform.localPosition = new Vector3(_phy_gao_074.CP001.transform.localPosition.x, 6, _phy_gao_074.CP001.transform.localPosition.z);
			ShowLine.UseObj = null;

		}
	}
}
