/*
 * Button handlers that reset charge values before moving a scene object. Each handler calls
 * GetComponent for phy_gao_023_ExchangeDianliang on this same GameObject and for
 * phy_gao_023_Qudianqi on qudianqi. When the exchange state is 0, the conductor handlers clear
 * both sides' values. Otherwise they clear only the clicked side.
 */
using UnityEngine;
using UnityEngine.UI;


public class phy_gao_023_Button : MonoBehaviour {

	/// <summary>
	/// Each of these must carry the component its handler fetches (Qudianqi, LeftDaoti,
	/// RightDaoti), since the result is used without a null check.
	/// </summary>
	public GameObject qudianqi;
	public GameObject daotiLeft;
	public GameObject daotiRight;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// ShouMove runs first and current_daidian is then zeroed. The left/right values are touched
	/// only when isExchangeRight is set: state 0 clears all four, any other state only the right
	/// pair.
	/// </summary>
	public void OnQudianqiButtonClick()
	{
		qudianqi.GetComponent<phy_gao_023_Qudianqi> ().ShouMove ();
        qudianqi.GetComponent<phy_gao_023_Qudianqi>().current_daidian=0f;
        if (qudianqi.GetComponent<phy_gao_023_Qudianqi>().isExchangeRight)
        {
            if (GetComponent<phy_gao_023_ExchangeDianliang>().state == 0)
            {
                GetComponent<phy_gao_023_ExchangeDianliang>().ganying_left = 0f;
                GetComponent<phy_gao_023_ExchangeDianliang>().ganying_right = 0f;
                GetComponent<phy_gao_023_ExchangeDianliang>().current_left = 0f;
                GetComponent<phy_gao_023_ExchangeDianliang>().current_right = 0f;
            }
            else
            {
                GetComponent<phy_gao_023_ExchangeDianliang>().ganying_right = 0f;
                GetComponent<phy_gao_023_ExchangeDianliang>().current_right = 0f;
            }
        }
    }

    /// <summary>
    /// In state 0 the sign test runs, then all four values and isganying are cleared. In any other
    /// state only the left pair is cleared. ShouMove follows in both cases.
    /// </summary>
    public void OnDaotiLeftButtonClick()
    {
        if (GetComponent<phy_gao_023_ExchangeDianliang>().state != 0)
        {
            GetComponent<phy_gao_023_ExchangeDianliang>().ganying_left = 0f;
            GetComponent<phy_gao_023_ExchangeDianliang>().current_left = 0f;
        }
        else
        {
            // A positive product means both values are nonzero with the same sign: daidian 2 and
            // right 3 give 6, so daidian is cleared; daidian 2 and right -3 give -6, so it is
            // kept.
            if (qudianqi.GetComponent<phy_gao_023_Qudianqi>().isExchangeRight
                && qudianqi.GetComponent<phy_gao_023_Qudianqi>().current_daidian 
                * GetComponent<phy_gao_023_ExchangeDianliang>().current_right>0f)
            {
                qudianqi.GetComponent<phy_gao_023_Qudianqi>().current_daidian = 0f;
            }
            GetComponent<phy_gao_023_ExchangeDianliang>().ganying_left = 0f;
            GetComponent<phy_gao_023_ExchangeDianliang>().ganying_right = 0f;
            GetComponent<phy_gao_023_ExchangeDianliang>().current_left = 0f;
            GetComponent<phy_gao_023_ExchangeDianliang>().current_right = 0f;
            GetComponent<phy_gao_023_ExchangeDianliang>().isganying = false;
        }
		    daotiLeft.GetComponent<phy_gao_023_LeftDaoti> ().ShouMove ();
    }

	public void OnDaotiRightButtonClick()
	{
		// Unlike the left handler, this sign test runs before the state check, so it applies in
		// every state.
		if (qudianqi.GetComponent<phy_gao_023_Qudianqi>().isExchangeRight
            && qudianqi.GetComponent<phy_gao_023_Qudianqi>().current_daidian 
            * GetComponent<phy_gao_023_ExchangeDianliang>().current_right>0f)
        {
            qudianqi.GetComponent<phy_gao_023_Qudianqi>().current_daidian = 0f;
        }
        if (GetComponent<phy_gao_023_ExchangeDianliang>().state != 0)
        {
            GetComponent<phy_gao_023_ExchangeDianliang>().ganying_right = 0f;
            GetComponent<phy_gao_023_ExchangeDianliang>().current_right = 0f;
        }
        else
        {
            GetComponent<phy_gao_023_ExchangeDianliang>().ganying_left = 0f;
            GetComponent<phy_gao_023_ExchangeDianliang>().ganying_right = 0f;
            GetComponent<phy_gao_023_ExchangeDianliang>().current_left = 0f;
            GetComponent<phy_gao_023_ExchangeDianliang>().current_right = 0f;
            GetComponent<phy_gao_023_ExchangeDianliang>().isganying = false;
        }

        daotiRight.GetComponent<phy_gao_023_RightDaoti> ().ShouMove ();
	}
}
