using UnityEngine;
using UnityEngine.UI;
public class WarnMessage : MonoBehaviour
{
    public float Pertime;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Hides itself when Pertime runs out, rearming one second for the next show.
        Pertime -= Time.deltaTime;
        if (Pertime <= 0)
        {
            Pertime = 1f;
            gameObject.SetActive(false);
        }
    }
}
