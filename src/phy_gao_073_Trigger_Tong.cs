/*
 * Keeps two public flags that show whether each of two specifically named objects is currently
 * inside this trigger volume. Entry sets a flag and exit clears it.
 */
using DG.Tweening;
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class phy_gao_073_Trigger_Tong : MonoBehaviour
{
    public bool isMianHuaEnter;
    public bool isHuoSaiEnter;

    private void OnTriggerEnter(Collider other)
    {
        // This is an exact name match, so an object whose name gains a suffix such as "(Clone)"
        // would not match.
        if(other.gameObject.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(76768))
        {
            isMianHuaEnter = true;
        }
        // This is a separate if rather than an else, so both names are always checked on each
        // event.
        if(other.gameObject.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(76792))
        {
            isHuoSaiEnter = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(76768))
        {
            isMianHuaEnter = false;
        }
        if (other.gameObject.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(76792))
        {
            isHuoSaiEnter = false;
        }
    }
}
