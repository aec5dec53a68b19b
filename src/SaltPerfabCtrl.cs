using UnityEngine;

public class SaltPerfabCtrl : MonoBehaviour
{
    float MoveSpeed;
    float LiveTime;
    private void Start()
    {
        // The script is added at run time by phy_gao_095.CreateSaltPerfab, so no inspector value
        // reaches these fields; each grain falls for one second.
        MoveSpeed = 0.1f;
        LiveTime = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        LiveTime -= Time.deltaTime;
        // Translate uses local space by default, so down follows the object's rotation.
        transform.Translate(Vector3.down * MoveSpeed * Time.deltaTime);
        // The object still moves on the frame its lifetime runs out.
        if (LiveTime <= 0)
        {
            Destroy(gameObject);
        }
    }

}
