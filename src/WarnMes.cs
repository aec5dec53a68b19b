/*
 * Hides its GameObject after about one second, resetting the countdown so each new activation
 * waits a second again.
 */
using UnityEngine;
using DG.Tweening;
public class WarnMes : MonoBehaviour
{
    public float Pertime;
    void Start()
    {
        Pertime = 1;
      
    }

    // Update is called once per frame
    void Update()
    {
        Pertime -= Time.deltaTime;
        if (Pertime <= 0)
        {
            Pertime = 1;
            gameObject.SetActive(false);
          
        }
    }
}
