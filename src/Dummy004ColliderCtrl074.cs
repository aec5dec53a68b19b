/*
 * Calls ResetDummy004State on the linked phy_gao_074 when one specifically named collider enters
 * or stays in this trigger. It only does so while the dummy's parent sits at local x of -0.02 or
 * less and Dummy004TC.min.x equals exactly -0.5.
 */
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class Dummy004ColliderCtrl074 : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before any trigger event, since both handlers read it without a null check.
    /// </summary>
    public phy_gao_074 _phy_gao_074;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if(_phy_gao_074.Dummy004Parent.transform.localPosition.x <= -0.02f)
        {
            // This is an exact float comparison, so a value such as -0.4999 does not trigger the
            // reset.
            if(_phy_gao_074.Dummy004TC.min.x == -0.5f)
            {
                if(other.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(76814))
                {
                    _phy_gao_074.ResetDummy004State();
                }
            }
        }     
    }

    /// <summary>
    /// This runs on every physics step while the overlap lasts, so the reset repeats for as long as
    /// all three conditions hold.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        if(_phy_gao_074.Dummy004Parent.transform.localPosition.x <= -0.02f)
        {
            if(_phy_gao_074.Dummy004TC.min.x == -0.5f)
            {
                if(other.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(76814))
                {
                    _phy_gao_074.ResetDummy004State();
                }
            }
        }       
    }
}
