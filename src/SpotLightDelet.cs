/*
 * Fades the green emission of the child mesh from 1 to 0 over two seconds, then deactivates the
 * object.
 */
using UnityEngine;

public class SpotLightDelet : MonoBehaviour
{
    public float LiveTime;
    private Material SelfMaterial;
    private float g;
    // Use this for initialization
    void Start()
    {
        LiveTime = 2;
        SelfMaterial = transform.Find("バウンディング").GetComponent<MeshRenderer>().material;
        SelfMaterial.EnableKeyword("_EMISSION");
    }

    void FixedUpdate()
    {
        LiveTime -= Time.deltaTime;
        g = LiveTime / 2;
        SelfMaterial.SetColor("_EmissionColor", new Color(0, g, 0.13f));

        // Restoring LiveTime and full green before deactivating lets the object start bright again
        // when reactivated, since Start runs only once.
        if (LiveTime <= 0)
        {
            LiveTime = 2;
            gameObject.SetActive(false);
            SelfMaterial.SetColor("_EmissionColor", new Color(0, 1, 0.13f));
            g = 1f;
        }
    }
}
